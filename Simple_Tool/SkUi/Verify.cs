/*
 * Checks identifier strings against fixed digit-count patterns and checks two timestamps against a
 * time window; ByType picks which identifier check applies from a one-character type code.
 */
using System;
using System.Text.RegularExpressions;

namespace Simple_Tool.SkUi
{
    class Verify
    {
        static public bool Dic(string DIC)
        {
            return Regex.IsMatch(DIC, @"^[0-9]{10}$");
        }

        static public bool IcDph(string IcDph)
        {
            // Needs uppercase "SK" followed by 8 to 10 digits, so "SK12345678" passes and
            // "sk12345678" fails.
            return Regex.IsMatch(IcDph, @"^SK[0-9]{8,10}$");
        }

        static public bool Ico(string Ico)
        {
            return Regex.IsMatch(Ico, @"^[0-9]{8,12}$");
        }

        static public bool PostCode(string PostCode)
        {
            return Regex.IsMatch(PostCode, @"^[0-9]{5}$");
        }

        static public bool CashRegisterCode(string CashRegisterCode)
        {
            return Regex.IsMatch(CashRegisterCode, @"^[0-9]{16,17}$");
        }

        static public bool TimeFrame(DateTime pritnerTime, DateTime time)
        {
            // The absolute difference makes argument order irrelevant, and the test is strictly
            // under 96 hours, so a gap of exactly 96 hours fails.
            return Math.Abs((pritnerTime - time).TotalHours) < 96;
        }

        static public bool ByType(string toVerify, string Type)
        {
            switch (Type)
            {
                // A single space and "4" both accept any value without checking it.
                case " ":
                    return true;
                case "1":
                    return Ico(toVerify);
                case "2":
                    return Dic(toVerify);
                case "3":
                    return IcDph(toVerify);
                case "4":
                    return true;
            }

            // Any other code, including null, returns false.
            return false;
        }
    }
}
