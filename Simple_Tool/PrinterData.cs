/*
 * Holds text values read from a printer (a version string, a unique number, paper and font
 * settings, an IP address and times) and derives facts from them for the rest of the program. The
 * version checks each split WersjaProgramuKasy on dots and compare the numeric parts, while Prefix
 * takes the first three characters of NumerUnikatowy and selects the line width in
 * GetPrinterLineLength. IsOnline is a stored field rather than a computed one, so ReloadOnline
 * must be called after WersjaProgramuKasy is filled in. String dumps every value, one per line.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Simple_Tool
{
    public class PrinterData
    {
        public string NumerUnikatowy = string.Empty;
        public string WersjaProgramuKasy = string.Empty;
        public string Build = string.Empty;
        public string ModelDrukarki = string.Empty;
        public string NumerNIP = string.Empty;
        public string PrinterID = string.Empty;
        public string PrinterPaper = string.Empty;
        public string FontSize = string.Empty;
        public string NumerEwidencyjny = string.Empty;
        public string Country = "PL";
        public string PrinterIP = string.Empty;
        /// <summary>
        /// DateTime.MinValue marks a time that has not been read yet, and TimeSet tests for it.
        /// </summary>
        public DateTime PrinterTime = DateTime.MinValue;
        public double SDPrc;
        public DateTime DataFiskalizacji;

        public PrinterData()
        {
            // new DateTime() equals DateTime.MinValue, so GetDataFiskalizacji returns the short
            // date of that default until a real date is assigned.
            DataFiskalizacji = new DateTime();
        }

        public bool NotSet
        {
            // True only while the version string is still empty, so filling WersjaProgramuKasy is
            // what counts as the data being set.
            get { return WersjaProgramuKasy == string.Empty; }
        }

        public bool IsSK { get { if (Country == "SK") { return true; } else { return false; } } }
        public bool IsPL { get { if (Country == "PL") { return true; } else { return false; } } }

        public string GetDataFiskalizacji()
        {
            return DataFiskalizacji.ToShortDateString();
        }

        /// <summary>
        /// Starts true and stays true until ReloadOnline recomputes it; nothing else here updates
        /// it when the version changes.
        /// </summary>
        public bool IsOnline = true;

        public bool TimeSet
        {
            get
            {
                return PrinterTime != DateTime.MinValue;
            }
        }

        public string Prefix
        {
            get
            {
                // For example "BAE1234" gives "BAE"; anything shorter gives an empty prefix, which
                // falls to the default branch of GetPrinterLineLength.
                if (NumerUnikatowy.Length >= 3)
                    return NumerUnikatowy.Substring(0, 3);
                else return string.Empty;
            }
        }

        public bool IsTaurus
        {
            get
            {
                return PrinterID == "TA";
            }
        }

        public bool Version2_06
        {
            get
            {
                // Requiring a dot guarantees Split returns at least two parts, so revi[1] below
                // can always be indexed.
                if (WersjaProgramuKasy.Contains('.') == false)
                    return false;

                string[] revs = WersjaProgramuKasy.Split('.');
                int[] revi = new int[revs.Length];
                for (int i = 0; i < revs.Length; i++)
                {
                    // A part that fails to parse stays 0, so "2.6a" is read as 2 and 0.
                    int.TryParse(revs[i], out revi[i]);
                }

                // True for major above 2, for 2 with minor above 6, and for 2.6 with any
                // non-negative third part or none: "2.6" and "2.6.15" pass, "2.5.9999" fails.
                if (revi[0] > 2)
                    return true;
                else if (revi[0] == 2 && revi[1] > 6)
                    return true;
                else if (revi[0] == 2 && revi[1] == 6 && (revi.Length < 3 || revi[2] >= 0))
                    return true;

                return false;
            }
        }

        public bool Version2_05
        {
            get
            {
                if (WersjaProgramuKasy.Contains('.') == false)
                    return false;

                string[] revs = WersjaProgramuKasy.Split('.');
                int[] revi = new int[revs.Length];
                for (int i = 0; i < revs.Length; i++)
                {
                    int.TryParse(revs[i], out revi[i]);
                }

                // For 2.5 a third part of at least 7016 is required: "2.5.7016" passes, while
                // "2.5.7015" and plain "2.5" fail.
                if (revi[0] > 2)
                    return true;
                else if (revi[0] == 2 && revi[1] > 5)
                    return true;
                else if (revi[0] == 2 && revi[1] == 5 && revi.Length > 2 && revi[2] >= 7016)
                    return true;

                return false;
            }
        }

        public bool Version2_05_Exact
        {
            get
            {
                if (WersjaProgramuKasy.Contains('.') == false)
                    return false;

                string[] revs = WersjaProgramuKasy.Split('.');
                int[] revi = new int[revs.Length];
                for (int i = 0; i < revs.Length; i++)
                {
                    int.TryParse(revs[i], out revi[i]);
                }

                // Matches any 2.5 release regardless of the third part, unlike Version2_05.
                if (revi[0] == 2 && revi[1] == 5)
                    return true;

                return false;
            }
        }

        public bool Version2_05_Below
        {
            get
            {
                if (WersjaProgramuKasy.Contains('.') == false)
                    return false;

                string[] revs = WersjaProgramuKasy.Split('.');
                int[] revi = new int[revs.Length];
                for (int i = 0; i < revs.Length; i++)
                {
                    int.TryParse(revs[i], out revi[i]);
                }

                // True for major below 2 or for 2 with minor below 5, so "1.9" and "2.4.9999"
                // pass; a string without a dot returns false, not true.
                if (revi[0] < 2)
                    return true;
                else if (revi[0] == 2 && revi[1] < 5)
                    return true;

                return false;
            }
        }

        public bool Version2_04
        {
            get
            {
                if (WersjaProgramuKasy.Contains('.') == false)
                    return false;

                string[] revs = WersjaProgramuKasy.Split('.');
                int[] revi = new int[revs.Length];
                for (int i = 0; i < revs.Length; i++)
                {
                    int.TryParse(revs[i], out revi[i]);
                }

                // For 2.4 the third part must be at least 6187, so "2.4.6187" passes and "2.4"
                // fails.
                if (revi[0] > 2)
                    return true;
                else if (revi[0] == 2 && revi[1] > 4)
                    return true;
                else if (revi[0] == 2 && revi[1] == 4 && revi.Length > 2 && revi[2] >= 6187)
                    return true;

                return false;
            }
        }

        public int[] Version
        {
            get
            {
                int v1 = 0;
                int v2 = 0;
                int v3 = 0;
                if (WersjaProgramuKasy != string.Empty)
                {
                    string[] revs = WersjaProgramuKasy.Split('.');
                    // Unlike the checks above, fewer than three parts yields {0,0,0}, so "2.6"
                    // reports 0.0.0; parts after the third are ignored.
                    if (revs.Length >= 3)
                    {
                        int.TryParse(revs[0], out v1);
                        int.TryParse(revs[1], out v2);
                        int.TryParse(revs[2], out v3);
                    }
                }

                return new int[] { v1, v2, v3 };
            }
        }

        public void ReloadOnline()
        {
            // Without a dot the method returns early and leaves IsOnline at whatever value it
            // already had.
            if (WersjaProgramuKasy.Contains('.') == false)
                return;

            string[] revs = WersjaProgramuKasy.Split('.');
            int[] revi = new int[revs.Length];
            for (int i = 0; i < revs.Length; i++)
            {
                int.TryParse(revs[i], out revi[i]);
            }

            // Only a major version of 3 or more counts as online; for example "2.9" sets IsOnline
            // to false.
            if (revi[0] >= 3)
            {
                IsOnline = true;
                return;
            }
            IsOnline = false;
        }

        public string String()
        {
            string str = string.Empty;
            string n = Environment.NewLine;

            // Values are written in this fixed order, one per line, with the derived Prefix,
            // Version, IsOnline, IsSK, Version2_05 and TimeSet mixed in among the stored fields.
            str += NumerUnikatowy + n;
            str += Prefix + n;
            str += WersjaProgramuKasy + '_' + Build + n;
            str += Version[0].ToString() + '.' + Version[1].ToString() + '.' + Version[2].ToString() + n;
            str += ModelDrukarki + n;
            str += "Online:" + IsOnline.ToString() + n;
            str += "IsSK:" + IsSK.ToString() + n;
            str += Country + n;
            str += PrinterID + n;
            str += NumerNIP + n;
            str += Version2_05.ToString() + n;
            str += DataFiskalizacji.ToString() + n;
            str += PrinterPaper + n;
            str += FontSize + n;
            str += NumerEwidencyjny + n;
            str += PrinterIP + n;
            str += PrinterTime.ToString() + n;
            str += TimeSet.ToString() + n;
            return str;
        }

        public int GetPrinterLineLength()
        {
            // Returns the number of characters per printed line. For the prefixes that check
            // settings, PrinterPaper "1" always selects the narrower width; otherwise FontSize "0"
            // or empty selects the wider one.
            switch (Prefix)
            {
                case "BAE": return 42;
                case "BGI": return 42;
                // For example, CCO with paper "2" and an empty font size gives 56, and with font
                // size "1" gives 40.
                case "CCO":
                    if (PrinterPaper == "1")
                        return 40;
                    else
                    {
                        if (FontSize == "0" || FontSize == "")
                            return 56;
                        return 40;
                    }

                case "BFV":
                    if (PrinterPaper == "1")
                        return 40;
                    else
                    {
                        if (FontSize == "0" || FontSize == "")
                            return 56;
                        return 40;
                    }

                case "BCZ":
                    if (PrinterPaper == "1")
                        return 40;
                    else
                    {
                        if (FontSize == "0" || FontSize == "")
                            return 56;
                        return 40;
                    }

                // CAK uses 48 whatever the paper and font settings are.
                case "CAK": return 48;
                // CBH uses narrower widths than the other models: 35, or 48 with the default font.
                case "CBH":
                    if (PrinterPaper == "1")
                        return 35;
                    else
                    {
                        if (FontSize == "0" || FontSize == "")
                            return 48;
                        return 35;
                    }

                // BFU falls back to 42 rather than 40 when the paper is "1" or a non-default font
                // is set.
                case "BFU":
                    if (PrinterPaper == "1")
                        return 42;
                    else
                    {
                        if (FontSize == "0" || FontSize == "")
                            return 56;
                        return 42;
                    }

                case "BBG": return 42;

                default:
                    // Any other prefix, including an empty one, gets 40 for paper "1", otherwise
                    // 56 for the default font and 42 for any other.
                    if (PrinterPaper == "1")
                        return 40;
                    else
                    {
                        if (FontSize == "0" || FontSize == "")
                            return 56;
                        return 42;
                    }
            }
        }
    }
}
