/*
 * Holds a date and time as one count of seconds, splits it into calendar fields, and rebuilds it
 * from those fields. The second, minute and hour getters take the raw count modulo minutes, hours
 * and days. Day, month and year first pass the count through calendar_time, reduce it to whole
 * days and hand those to year_from_days, which walks the Gregorian 400-year cycle; the resulting
 * day of year is then looked up in the cumulative month tables. In the other direction, set_date
 * replaces the whole-day part and keeps the time of day, and set_time replaces only the time of
 * day. The static printerType, shared by every instance, changes the base year used on both paths.
 */
using System;

namespace MemViewer
{
    public class KTime
    {
        /// <summary>
        /// Days before the start of each month in a common year, with index 0 for January. Entry 12
        /// is the year length, so the month search always stops inside the table. Example: 59 days
        /// precede March.
        /// </summary>
        private ulong[] yMTab = new ulong[13] {
            0,
            31,
            59,
            90,
            120,
            151,
            181,
            212,
            243,
            273,
            304,
            334,
            365
        };
        /// <summary>
        /// The same table for a leap year, one higher from March on, so 60 days precede March.
        /// </summary>
        private ulong[] yMTab2 = new ulong[13] {
            0,
            31,
            60,
            91,
            121,
            152,
            182,
            213,
            244,
            274,
            305,
            335,
            366
        };

        /// <summary>
        /// Seconds count that is the only per-instance state; every getter reads it and both
        /// setters rewrite it.
        /// </summary>
        private uint dwDateTime;

        /// <summary>
        /// Static, so setPrinterType changes the behaviour of every KTime at once; only the value
        /// "V2" is tested anywhere.
        /// </summary>
        private static string printerType = "Other";

        public static void setPrinterType(string newPrinterType)
        {
            printerType = newPrinterType;
        }

        public KTime(uint data)
        {
            dwDateTime = data;
        }

		/// <summary>
		/// 0 - 59
		/// </summary>
		public int second { get
        {
            return (int)(dwDateTime % 60);
        } }

		/// <summary>
		/// 0 - 59
		/// </summary>
		public int minute { get
        {
            return (int)(dwDateTime / 60 % 60);
        } }

		/// <summary>
		/// 0 - 23
		/// </summary>
		public int hour { get
        {
            return (int)(dwDateTime / 3600 % 24);
        } }

		/// <summary>
		/// 1 - 31
		/// </summary>
		public int day { get
        {
            ulong i;
            ulong ulYear = default(ulong);
            ulong ulDays = default(ulong);
			
            {
                // Whole days in the shifted count, with the time of day dropped by integer
                // division.
                ulong ulIn = (ulong)(calendar_time() / (24L * 3600L));
                if (year_from_days(ulIn, ref ulYear, ref ulDays))
                {
                    // The loop stops at the first month whose start offset exceeds the day of
                    // year, so i is one past the month and i - 1 indexes its start. Example: day
                    // of year 59 in a common year passes yMTab[2] = 59, stops at yMTab[3] = 90,
                    // gives i = 3, and 59 - 59 + 1 = 1, the first of March.
                    for (i = 0; ulDays >= yMTab2[i]; i++)
                        ;
                    return (int)(ulDays - yMTab2[i - 1] + 1);
                }
                else
                {
                    for (i = 0; ulDays >= yMTab[i]; i++)
                        ;
                    return (int)(ulDays - yMTab[i - 1] + 1);
                }
            }
        } }

        /// <summary>
        /// 1 - 12
        /// </summary>
        public int month { get
        {
            ulong i;
            ulong ulYear = default(ulong);
            ulong ulDays = default(ulong);

            {
                ulong ulIn = (ulong)(calendar_time() / (24L * 3600L));
                if (year_from_days(ulIn, ref ulYear, ref ulDays))
                {
                    for (i = 0; ulDays >= yMTab2[i]; i++)
                        ;
                    // This is the same search as in day; here the stop index i is itself the
                    // 1-based month.
                    return (int)(i);
                }
                else
                {
                    for (i = 0; ulDays >= yMTab[i]; i++)
                        ;
                    return (int)(i);
                }
            }
        } }

        public int year { get
        {
            ulong ulYear = default(ulong);
            ulong ulDays = default(ulong);

            {
                ulong ulIn = (ulong)(calendar_time() / (24L * 3600L));
                year_from_days(ulIn, ref ulYear, ref ulDays);
                // For "V2" the base year is picked by the same threshold calendar_time uses, so
                // the year agrees with the shifted day count; every other type adds 2000.
                if (printerType == "V2")
                    return (int)(ulYear + (dwDateTime > 946684800u ? 2000u : 1900u));
                return (int)(ulYear + 2000);
            }
        } }

        /// <summary>
        /// The value that day, month and year split into days. For "V2" the raw value is shifted
        /// to count from 2000, or from 1900 for times before 2000; the time-of-day getters use
        /// dwDateTime unchanged.
        /// </summary>
        private uint calendar_time()
        {
            uint dwTime = dwDateTime;
            if (printerType == "V2")
            {
                if (dwDateTime > 946684800u)
                {
                    dwTime = dwDateTime - 946684800u;
                }
                else
                {
                    dwTime = dwDateTime + 2209075200u;
                }
            }
            return dwTime;
        }

        /// <summary>
        /// Returns the year offset, the zero-based day of year and whether that offset year is
        /// leap. Offset 0 counts as a year divisible by 400, so the first century of each
        /// 146097-day cycle has 36525 days and later centuries have 36524.
        /// </summary>
        private bool year_from_days(ulong ulIn, ref ulong ulYear, ref ulong ulDays)
        {
            ulong i;
            ulong v;
            ulong w;
            ulong x;

            // i counts whole 400-year cycles, and x is the day within the current cycle.
            i = ulIn / 146097;
            x = ulIn % 146097;
            v = 0;
            w = x;
            // The first century is one day longer because it keeps the leap day of the cycle's
            // opening year.
            if (w >= 365 * 100 + 25)
            {
                v++;
                w -= 365 * 100 + 25;
            }

            if (v != 0)
            {
                for (; w >= (365 * 100 + 24); w -= 365 * 100 + 24)
                {
                    v++;
                }
            }
            ulong y = 0;
            ulong z = w;
            if (v == 0)
            {
                // In the first century every four-year block has 1461 days. In a later century the
                // first block has 1460 because its century year is not leap.
                if (z >= (365 * 4 + 1))
                {
                    y++;
                    z -= (365 * 4 + 1);
                }
            }
            else if (z >= (365 * 4))
            {
                y++;
                z -= (365 * 4);
            }
            if (y != 0)
            {
                for (; z >= (365 * 4 + 1); z -= (365 * 4 + 1))
                {
                    y++;
                }
            }

            ulong ab = 0;
            ulong ac = z;
            // A block's first year has 366 days, except the century year of a non-first century,
            // which has 365.
            if ((v != 0) && (y == 0))
            {
                if (ac >= 365)
                {
                    ab++;
                    ac -= 365;
                }
            }
            else if (ac >= 366)
            {
                ab++;
                ac -= 366;
            }
            if (ab != 0)
            {
                for (; ac >= 365; ac -= 365)
                {
                    ab++;
                }
            }
            // Example: ulIn = 366 gives i = 0, v = 0, y = 0, ab = 1 and ac = 0, which is offset
            // year 1, day 0, not leap.
            ulYear = ((i * 400ul) + (v * 100ul)) + (y * 4ul) + ab;
            ulDays = ac;
            return (((ulYear % 4) == 0 && (((ulYear % 100) != 0) || ((ulYear % 400) == 0))));
        }

        /// <summary>
        /// The day check runs first; if it fails, the method returns false and dwDateTime is left
        /// unchanged. yMonth indexes yMTab directly, so 1 to 12 stay inside the table.
        /// </summary>
        public bool set_date(ushort wYear, byte yMonth, byte yDay)
        {
            ushort wLen;
            ushort i;

            byte newyDay = yDay;

            // The day is compared against yMTab[yMonth], raised by one when yMonth > 1 in a leap
            // wYear.
            wLen = (ushort)yMTab[yMonth];
            if ((wYear % 4) == 0)
            {
                if (((wYear % 100) != 0) || ((wYear % 400) == 0))
                {
                    if (yMonth > 1)
                    {
                        wLen++;
                    }
                }
            }

            if (newyDay > wLen)
                return false;

            {
                int w;
                int x;

                // The time of day is saved before the count is cleared and is added back at the
                // end.
                w = (int)(dwDateTime % (24 * 3600));
                dwDateTime = 0;
                // The base year subtracted depends on printerType. wYear is a ushort, so the
                // subtraction is done in that type.
                if (printerType == "V2")
                {
                    wYear -= 1970;
                }
                else
                {
                    wYear -= 2000;
                }
                // Days before the offset year: 365 each, plus one for every leap year among
                // offsets 0 to wYear - 1. Example: wYear = 5 gives 1825 + 2 - 1 + 1 = 1827,
                // counting years 0 and 4.
                dwDateTime = (uint)(wYear * 365 + (wYear + 3) / 4 - (wYear + 99) / 100 + (wYear + 399) / 400);
                x = (int)yMTab[yMonth - 1];
                // The leap test uses the offset year, as year_from_days does. The extra day applies
                // only from March onward.
                if ((wYear % 4) == 0)
                {
                    if (((wYear % 100) != 0) || ((wYear % 400) == 0))
                    {
                        if (yMonth > 2)
                        {
                            x++;
                        }
                    }
                }
                dwDateTime += (uint)x;
                dwDateTime += (uint)(newyDay - 1);
                // Whole days become seconds here, and the saved time of day is then added back.
                dwDateTime *= 24 * 3600;
                dwDateTime += (uint)w;
                return true;
            }
        }

        /// <summary>
        /// Out-of-range values return false and leave the count untouched; otherwise the date part
        /// is kept and only the time of day is replaced.
        /// </summary>
        public bool set_time(byte yHour, byte yMinute, byte ySecond)
        {
            if ((yHour > 23)
                    || (yMinute > 59)
                    || (ySecond > 59)
                    )
            {
                return false;
            }
            // Rounds down to midnight of the current day.
            dwDateTime -= (uint)(dwDateTime % (1 * 3600 * 24));
            dwDateTime += (uint)(((yHour * 60 * 60)));
            dwDateTime += (uint)(((yMinute * 60)));
            dwDateTime += (ySecond);
            return true;
        }

        public bool set_date(int year, int month, int day)
        {
            return set_date((ushort)year, (byte)month, (byte)day);
        }

        /// <summary>
        /// Because of &amp;&amp;, set_time runs only when set_date accepted the date.
        /// </summary>
        public bool set_date(DateTime date)
        {
            return set_date((ushort)date.Year, (byte)date.Month, (byte)date.Day) &&
                set_time((byte)date.Hour, (byte)date.Minute, (byte)date.Second);
        }

        /// <summary>
        /// Returns the raw seconds count, as passed to the constructor or as built by the setters.
        /// </summary>
        public uint getTime() { return dwDateTime; }

    }
}
