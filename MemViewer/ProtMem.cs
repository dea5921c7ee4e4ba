using System;
using System.Linq;
using Newtonsoft.Json;

namespace MemViewer
{
    public class ProtMem
    {
        public const string commandInit =           "ESC MFB LeI ESC MFE";
        public const string commandList =           "ESC MFB LeLB T ESC MFE";
        public const string commandContinueList =   "ESC MFB LeLC ESC MFE";
        /// <summary>
        /// &lt;nazwa_pliku&gt; is replaced by the file path when a download command is built.
        /// </summary>
        public const string commandDownload =       "ESC MFB LeB RAW LF <nazwa_pliku> ESC MFE";
        /// <summary>
        /// &lt;hex_position&gt; is replaced by the start offset in hexadecimal.
        /// </summary>
        public const string commandDownloadFromPos ="ESC MFB LeB RAW LF <nazwa_pliku> LF <hex_position> ESC MFE";
        public const string commandContinueDownload="ESC MFB LeC ESC MFE";
        public const string localDataFilename =     "local.dat";

        /// <summary>
        /// Struktura opisująca element (plik, folder)
        /// </summary>
        public class SDFile
        {
            /// <summary>
            /// Czy plik został załadowany
            /// </summary>
            public bool IsLoaded;
            /// <summary>
            /// Czy plik został wybrany na download
            /// </summary>
            public bool ToBeLoaded;
            public bool IsLast;
            /// <summary>
            /// Czy plik jest lokalny
            /// </summary>
            public bool IsLocal;

            /// <summary>
            /// These are substring markers; any path containing them matches, wherever they occur.
            /// </summary>
            private string ProtectedMemName = "pchr";
            private string CloudDataName = "cloud";
            private string EDocsCertsDataName = "certs";
            private string CrejDataName = "crej";

            private string filname;
            private int length;
            private DateTime date;
            private bool ok;
            private char keyChar;
            private bool overrideEj;

            /// <summary>
            /// Nazwa pliku
            /// </summary>
            public string Filename { get { return filname; } }
            /// <summary>
            /// Długość pliku
            /// </summary>
            public int AsciiLength { get { return length; } }
            /// <summary>
            /// Data ostatniej modyfikacji pliku
            /// </summary>
            public DateTime LastChange { get { return date; } }
            /// <summary>
            /// Czy dane pliku są poprawne
            /// </summary>
            public bool DataOK { get { return ok; } }
            /// <summary>
            /// Czy key == 'd', jest to folder
            /// </summary>
            public bool IsDirectory { get { return IsProtectedMemoryDirectory() || IsCloudDataDirectory() || IsEDocsCertsDirectory() || IsCrejDataDirectory(); } }
            /// <summary>
            /// Czy key == 'f', jest to plik
            /// </summary>
            public bool IsFile { get { return IsProtectedMemoryFile() || IsCloudDataFile() || IsEDocsCertsFile() || IsCrejDataFile(); } }
            /// <summary>
            /// Czy key == 'f', jest to plik
            /// </summary>
            public bool IsBaseFile { get { return FileFlag(); } }
            /// <summary>
            /// Czy nazwa pliku zawiera 'pchr', jest to plik RCP (Protected Memory)
            /// </summary>
            public bool IsProtMem { get { return IsProtectedMemory(); } }
            /// <summary>
            /// Czy nazwa pliku zawiera 'certs', jest to plik certyfikatów
            /// </summary>
            public bool IsCerts { get { return IsEDocsCertsData(); } }
            /// <summary>
            /// Czy nazwa pliku zawiera '.json', jest to plik JSON
            /// </summary>
            public bool IsJson { get { return IsJsonFile(); } }
            /// <summary>
            /// Czy nazwa pliku zawiera '.index', jest to plik INDEX
            /// </summary>
            public bool IsIndex { get { return IsIndexFile(); } }
            /// <summary>
            /// Czy nazwa pliku zawiera '.bmp', jest to grafika
            /// </summary>
            public bool IsGraphic { get { return IsGraphicFile(); } }
            /// <summary>
            /// Czy nazwa pliku zawiera 'cloud', jest to plik danych RCP (Protected Memory)
            /// </summary>
            public bool IsCloud { get { return IsCloudData(); } }
            /// <summary>
            /// Czy nazwa pliku zawiera "pchr", "cloud", "certs" lub "crej"
            /// </summary>
            public bool IsAllowed { get { return IsProtMem || IsCloud || IsCerts || IsCrej || overrideEj; } }

            /// <summary>
            /// Czy nazwa pliku zawiera 'crej', jest to plik danych CREJ
            /// </summary>
            public bool IsCrej { get { return IsCrejData(); } }

#region Local
            /// <summary>
            /// Ścieżka lokalna do pliku, do którego należy zapisać wgrany plik
            /// </summary>
            public string LocalPath
            {
                get
                {
                    int Idx;

                    if (IsProtMem)
                    {
                        // Keeps everything after the first "pchr", so "0:\pchr/a/b.dat" gives
                        // "/a/b.dat".
                        Idx = filname.IndexOf(ProtectedMemName) + ProtectedMemName.Length;
                        return filname.Substring(Idx);
                    }
                    else
                    {
                        // Keeps everything after the first "0:\"; if the token is absent IndexOf
                        // returns -1 and the result drops the first two characters of the name.
                        string token = "0:\\";
                        Idx = filname.IndexOf(token) + token.Length;
                        return filname.Substring(Idx);
                    }
                }
            }
            /// <summary>
            /// Nazwa pliku z rozszerzeniem
            /// </summary>
            public string LocalName
            {
                get
                {
                    // Takes the part after the last '/', or the whole name when there is no '/'.
                    return filname.Substring(filname.LastIndexOf('/') + 1);
                }
            }

            public string LocalNameNoExtension
            {
                get
                {
                    // Only the last dot is removed, so "a.b.json" gives "a.b".
                    int dotIdx = LocalName.LastIndexOf('.');
                    if (dotIdx < 0)
                        return LocalName;
                    return LocalName.Substring(0, dotIdx);
                }
            }

            /// <summary>
            /// Dla plików .json i .index, numer doby
            /// </summary>
            public int FiscalDay
            {
                get
                {
                    if (IsJson || IsIndex)
                    {
                        // The day number is the text between the first '_' and the following '.',
                        // so "doc_123.json" gives 123.
                        if (LocalName.Contains('_'))
                        {
                            int fd = -1;
                            // A non-numeric part makes TryParse set fd to 0, so such names report
                            // day 0, not -1.
                            int.TryParse(LocalName.Split('_')[1].Split('.')[0], out fd);
                            return fd;
                        }
                    }
                    // -1 means the file is not a .json/.index file or has no '_' in its name.
                    return -1;
                }
            }
#endregion
#region Download
            /// <summary>
            /// Download file from memory (start with position==0)
            /// </summary>
            public string DownloadCommand { get { return ProtMem.commandDownload.Replace("<nazwa_pliku>", filname); } }
            /// <summary>
            /// Download file from memory (start with defined position)
            /// </summary>
            /// <param name="FilePos">Position in file to start (0x...)</param>
            /// <returns>Command string</returns>
            public string DownloadCommandPos(int FilePos) { return ProtMem.commandDownloadFromPos.Replace("<nazwa_pliku>", filname).Replace("<hex_position>", FilePos.ToString("X")); }
#endregion
            /// <summary>
            /// Private Access to EJ type
            /// </summary>
            public bool OldEJ
            {
                get { return overrideEj; }
                set { overrideEj = value; }
            }

            /// <summary>
            /// Czy folder
            /// </summary>
            public bool IsFolder { get { return keyChar == 'd'; } }

#region Constr
            /// <summary>
            /// Konstruktor
            /// </summary>
            /// <param name="fileName">Nazwa pliku poprzedzona znakiem 'd' (folder) lub 'f' (plik)</param>
            /// <param name="asciiLength">Długość pliku</param>
            /// <param name="lastChange">Data ostatniej zmiany</param>

            public SDFile(string fileName, string asciiLength, string lastChange)
            {
                ok = false;
                // The first character is the type key ('d' folder, 'f' file) and the rest is the
                // path; an empty fileName throws here, before any validation.
                keyChar = fileName[0];
                filname = fileName.Substring(1, fileName.Length - 1);
                // Length arrives as hexadecimal text, so "1A" gives 26; a non-hex value leaves ok
                // false.
                if (Int32.TryParse(asciiLength, System.Globalization.NumberStyles.HexNumber,
                    System.Globalization.CultureInfo.CurrentCulture, out length) &&
                  lastChange.Length == 14)
                {
                    string[] lch = new string[6];
                    int[] lchInt = new int[6];
                    lch[0] = lastChange.Substring(0, 4);
                    lch[1] = lastChange.Substring(4, 2);
                    lch[2] = lastChange.Substring(6, 2);
                    lch[3] = lastChange.Substring(8, 2);
                    lch[4] = lastChange.Substring(10, 2);
                    lch[5] = lastChange.Substring(12, 2);
                    if (Int32.TryParse(lch[0], out lchInt[0]) && Int32.TryParse(lch[1], out lchInt[1]) &&
                        Int32.TryParse(lch[2], out lchInt[2]) && Int32.TryParse(lch[3], out lchInt[3]) &&
                        Int32.TryParse(lch[4], out lchInt[4]) && Int32.TryParse(lch[5], out lchInt[5]))
                    {
                        // Digits that parse but are out of range (month 13, hour 25) fall back to
                        // the error state.
                        try
                        {
                            date = new DateTime(lchInt[0], lchInt[1], lchInt[2], lchInt[3], lchInt[4], lchInt[5]);
                            ok = true;
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                        }
                    }
                }
                // On any parse failure the entry stays listed but is marked: the name gets an
                // "[Err]" prefix, length -1 and DateTime.MinValue, and every Is... check returns
                // false because ok is false.
                if (!ok)
                {
                    // The prefix is put on the full input including the key character, so the name
                    // keeps the 'd' or 'f' after "[Err]".
                    filname = "[Err]" + fileName;
                    length = -1;
                    date = DateTime.MinValue;
                }
            }

            /// <summary>
            /// Konstruktor
            /// </summary>
            public SDFile(char key, string fileName, int asciiLength, DateTime lastChange)
            {
                // Here the key is passed separately and fileName is stored unchanged.
                keyChar = key;
                filname = fileName;
                length = asciiLength;
                date = lastChange;
                ok = true;
            }

            /// <summary>
            /// Konstruktor
            /// </summary>
            public SDFile(string fileName, int asciiLength, DateTime lastChange)
            {
                // Like the text constructor, the first character is taken as the key and removed
                // from the name, so fileName must not be empty; unlike it, no validation is done
                // and ok is always true.
                keyChar = fileName[0];
                filname = fileName.Substring(1, fileName.Length - 1);
                length = asciiLength;
                date = lastChange;
                ok = true;
            }
#endregion
#region SDFile methods
            /// <summary>
            /// Directory and file checks depend on the key character, not on the name's extension.
            /// </summary>
            private bool IsProtectedMemoryDirectory() { return ok && (filname.Contains(ProtectedMemName) && keyChar == 'd'); }
            private bool IsProtectedMemoryFile() { return ok && (filname.Contains(ProtectedMemName) && keyChar == 'f'); }
            /// <summary>
            /// Names carrying the "[Err]" prefix are excluded here as well as by ok.
            /// </summary>
            private bool IsProtectedMemory() { return ok && (filname.Contains(ProtectedMemName) && !filname.Contains("[Err]")); }
            /// <summary>
            /// Global index JSON files are excluded so they are not treated as per-document files.
            /// </summary>
            private bool IsJsonFile() { return ok && IsFile && filname.Contains(".json") && !filname.Contains("globalindex"); }
            private bool IsIndexFile() { return ok && IsFile && filname.Contains(".index"); }
            private bool IsGraphicFile() { return ok && IsFile && filname.Contains(".bmp"); }
            private bool IsCloudData() { return ok && (filname.Contains(CloudDataName) && !filname.Contains("[Err]")); }
            private bool IsCloudDataDirectory() { return ok && (filname.Contains(CloudDataName) && keyChar == 'd'); }
            private bool IsCloudDataFile() { return ok && (filname.Contains(CloudDataName) && keyChar == 'f'); }
            private bool IsEDocsCertsData() { return ok && (filname.Contains(EDocsCertsDataName) && !filname.Contains("[Err]")); }
            private bool FileFlag() { return ok && keyChar == 'f';}
            private bool IsEDocsCertsDirectory() { return ok && (filname.Contains(EDocsCertsDataName) && keyChar == 'd'); }
            private bool IsCrejData() { return ok && (filname.Contains(CrejDataName) && !filname.Contains("[Err]")); }

            private bool IsEDocsCertsFile() { return ok && (filname.Contains(EDocsCertsDataName) && keyChar == 'f'); }
            private bool IsCrejDataDirectory() { return ok && (filname.Contains(CrejDataName) && keyChar == 'd'); }
            private bool IsCrejDataFile() { return ok && (filname.Contains(CrejDataName) && keyChar == 'f'); }
#endregion
        }

        /// <summary>
        /// Indeks globalny
        /// </summary>
        public class GlobalIndex
        {
            public int DayNo { get; set; }
            public DateTime DateFrom { get; set; }
            public DateTime DateTo { get; set; }
            public long JPKIDFrom { get; set; }
            public long JPKIDTo { get; set; }
            /// <summary>
            /// These members are private, so Json.NET does not fill them when deserializing by
            /// default.
            /// </summary>
            private int RcptFrom { get; set; }
            private int RcptTo { get; set; }
            private int InvFrom { get; set; }
            private int InvTo { get; set; }
            private int NonfisFrom { get; set; }
            private int NonfisTo { get; set; }
            private int EventFrom { get; set; }
            private int EventTo { get; set; }
        }

        /// <summary>
        /// Wrapper dla GlobalIndex
        /// </summary>
        public class GlobalIndexFile
        {
            public GlobalIndex Doba { get; set; }
        }

        /// <summary>
        /// Indeks JSON
        /// </summary>
        public class JsonIndex
        {
            public long JPKID { get; set; }
            /// <summary>
            /// Holds the numeric value of JsonIndexType, so the enum order must not change.
            /// </summary>
            public int type { get; set; } // ProtMem.JsonIndexType
            /// <summary>
            /// Private, so not populated from JSON by default and not readable outside the class.
            /// </summary>
            private int no { get; set; }
            public string datetime { get; set; }
            public int beg_pos { get; set; }
            public int end_pos { get; set; }

            public DateTime GetDateTime
            {
                get
                {
                    try
                    {
                        // Parsed with the current culture; unparsable or null text yields
                        // DateTime.MinValue instead of an exception.
                        return DateTime.Parse(this.datetime);
                    }
                    catch
                    {
                        return DateTime.MinValue;
                    } 
                }
            }
        }

        /// <summary>
        /// Wrapper dla JsonIndex
        /// </summary>
        public class JsonIndexFile
        {
            public JsonIndex Dokument { get; set; }
        }

        /// <summary>
        /// Values start at 0 and rise by one in declaration order; inserting a member shifts all
        /// later values.
        /// </summary>
        public enum JsonIndexType
        {
            NEJ_DFI_TYPE_RECEIPT = 0,
            NEJ_DFI_TYPE_RECEIPT_CANC,
            NEJ_DFI_TYPE_INVOICE,
            NEJ_DFI_TYPE_INVOICE_CANC,
            NEJ_DFI_TYPE_NONFISC,
            NEJ_DFI_TYPE_EVENT,
            NEJ_DFI_TYPE_DAY_REP,
            NEJ_DFI_TYPE_FISC_REP,
            NEJ_DFI_TYPE_OTHER,
            NEJ_DFI_TYPE_NOT_DEFINED,
            // Kinds of document list asked for in a Request; placed last so the values above stay as stored.
            INVOICESLIST, INVOICESLIST_FULL, PASSEDDOCUMENTSLIST, PASSEDDOCUMENTSLIST_FULL, CORRECTEDDOCUMENTSLIST, CORRECTEDDOCUMENTSLIST_FULL,
        }

        /// <summary>
        /// Sctruktura opisująca rządanie utworzenia wykazu
        /// </summary>
        public class Request
        {
            public enum AdvancedSearch
            {
                TAX_RATE = 0,
                TAX_ITEM,
                NIP,
                skip
            }

            public class AdvancedSearchParameters
            {
                public int searchRate;
                public string searchName;
                public string searchNIP;

                /// <summary>
                /// -1 and empty strings mean no advanced criterion is set.
                /// </summary>
                public AdvancedSearchParameters()
                {
                    searchRate = -1;
                    searchName = "";
                    searchNIP = "";
                }
            }

            public enum RequestType
            {
                ALL = 0,
                DATE,
                FISCAL_DAY,
                JPKID,
                DOC_NR,
                skip
            }

            public JsonIndexType JsonType;
            public RequestType Type;

            /// <summary>
            /// -1 and DateTime.MinValue mark criteria that the request does not use.
            /// </summary>
            public DateTime StartDate = DateTime.MinValue;
            public DateTime EndDate = DateTime.MinValue;
            public long JPKIDFrom = -1;
            public long JPKIDTo = -1;
            public long FiskalDayStart = -1;
            public long FiskalDayEnd = -1;
            public long DocNrFrom = -1;
            public long DocNrTo = -1;
            public int EventType = -1;
            public AdvancedSearch advSearch = AdvancedSearch.skip;
            public AdvancedSearchParameters advParams = new AdvancedSearchParameters();

            /// <summary>
            /// Constructor for date selection
            /// </summary>
            public Request(JsonIndexType jsonType, RequestType type, DateTime Start, DateTime End)
            {
                JsonType = jsonType;
                Type = type;
                StartDate = Start;
                EndDate = End;
            }
            /// <summary>
            /// Constructor for ID selection
            /// </summary>
            public Request(JsonIndexType jsonType, RequestType type, long Start, long End)
            {
                JsonType = jsonType;
                Type = type;
                // Only fiscal day, JPK ID and document number ranges are stored; any other type
                // leaves all ranges at -1.
                switch (type)
                {
                    case RequestType.FISCAL_DAY:
                        FiskalDayStart = Start;
                        FiskalDayEnd = End;
                        break;
                    case RequestType.JPKID:
                        JPKIDFrom = Start;
                        JPKIDTo = End;
                        break;
                    case RequestType.DOC_NR:
                        DocNrFrom = Start;
                        DocNrTo = End;
                        break;
                    default:
                        break;
                }
            }
            /// <summary>
            /// Constructor for ALL selection
            /// </summary>
            public Request(JsonIndexType jsonType, RequestType type)
            {
                JsonType = jsonType;
                Type = type;
            }
            /// <summary>
            /// Skip constructor
            /// </summary>
            public Request()
            { }
        }

#region ProtMem methods
        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        public ProtMem()
        {
        }
#endregion
    }
}
