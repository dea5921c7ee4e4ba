using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Simple_Tool
{
    public partial class GlowneOkno : Form
    {
        /// <summary>
        /// Asks for the text-print font size in a single-combo dialog and, only after OK, applies
        /// it on a new thread kept in _watek, so the printer round trips run off the UI thread. The
        /// new value is set first and saved only after its reply passes the check.
        /// </summary>
        private void SetPaperFont()
        {
            SkUi.oknoSkInput oknoCzcionki = new SkUi.oknoSkInput(OK, Anuluj);
            oknoCzcionki.SetSingleCombo();
            oknoCzcionki.NazwaOkna = lang.getValue(2, 28); //Ustaw rozmiar czcionki dla wydruków tekstowych
            oknoCzcionki.LabParam1 = lang.getValue(2, 30); //Rozmiar czcionki:
            // Each entry starts with its choice number, "0 - " or "1 - ", followed by the
            // translated description.
            oknoCzcionki.ParamValuesCombo1 = new string[] { "0 - " + lang.getValue(2, 33), "1 - " + lang.getValue(2, 34) }; //Standardowy (małe liter/duże cyfry), Wysoki (duże litery - komunikaty serwisowe)

            // Cancelling returns before the thread is created, so nothing is sent to the printer.
            if (oknoCzcionki.ShowDialog() != DialogResult.OK) return;

            _watek = new Thread(
            () =>
            {
                CmdBuilder.ConfigSet("printer.font.size", oknoCzcionki.Param1, true);
                // ConfigSave is sent only when the reply to the set is not "ERROR"; the second
                // Odczytaj_zDF collects the reply to the save, and its result is not checked.
                if (Odczytaj_zDF(paramType.NormalParam) != "ERROR")
                {
                    CmdBuilder.ConfigSave(true);
                    Odczytaj_zDF(paramType.NormalParam);
                }
            }
            );
            _watek.Start();
        }
        private void button_SdIni_Click(object sender, EventArgs e)
        {
            InicjujNosnik();
        }

        /// <summary>
        /// ZamknijNosnik runs only on an explicit Yes; any other answer from the box leaves the
        /// handler without sending anything.
        /// </summary>
        private void button_SdZamk_Click(object sender, EventArgs e)
        {
            DialogResult odp = UIThredMsgYesNo(lang.getValue(2, 40), "");
            if (odp == System.Windows.Forms.DialogResult.Yes)
                ZamknijNosnik();
        }



        /// <summary>
        /// Builds one of two dialogs and command layouts for the currency change. An online printer
        /// with IsPL gets optional date and time plus a fixed decimal parameter; any other printer
        /// always sends the date and lets the user choose the decimal shift from a combo.
        /// </summary>
        private void btnZmianaWalutyEw_Click(object sender, EventArgs e)
        {
            if (!notBusy(true)) return; //czy jest wolna?
            if (daneDrukarki.IsOnline && daneDrukarki.IsPL)
            {
                oknoInput oknoKurs = new oknoInput(OK, Anuluj);
                oknoKurs.NazwaOkna = lang.getValue(2, 42);
                // The five inputs map by position to these labels, and the getters below address
                // them 1-based: 1 date picker, 2 date checkbox, 3 time picker, 4 time checkbox, 5
                // currency text.
                oknoKurs.Labels = new string[] { lang.getValue(2, 43), lang.getValue(2, 140), lang.getValue(2, 138), lang.getValue(2, 139), lang.getValue(2, 44) }; //        Data: , Ustaw datę bieżącą, Godzina:, Ustaw godzinę z kasy, Symbol waluty:
                oknoKurs.InputCollection = new oknoInput.Type[] { oknoInput.Type.dp, oknoInput.Type.chkInt, oknoInput.Type.tp, oknoInput.Type.chkInt, oknoInput.Type.txt };
                oknoKurs.SetInputText(5, "EUR");
                // The date and time pickers start disabled and the currency box is pre-filled with
                // "EUR", so confirming without changes sends no date and the currency EUR.
                oknoKurs.SetInputEnabled(1, false);
                oknoKurs.SetInputEnabled(3, false);

                if (DialogResult.OK == oknoKurs.ShowDialog())
                {
                    // Frame layout: ESCMFB, "KE", an optional date, an optional time, LF, currency
                    // symbol, LF, "-2", ESCMFE.
                    CmdBuilder.ESCMFB(true);
                    CmdBuilder.Parameter("KE");
                    // The time is nested inside the date branch, so it is sent only when the date
                    // is sent too; ticking the time box alone adds nothing.
                    if (oknoKurs.GetBoolParam(2))
                    {
                        DateTime data = oknoKurs.GetDateTimeParam(1);
                        // The date goes out as DD-MM-YY: day 5 and month 9 become "05" and "09",
                        // and Remove(0, 2) strips the first two characters of the four-digit year,
                        // leaving its last two digits.
                        string dateString = data.Day.ToString("D2") + "-" + data.Month.ToString("D2") + "-" + data.Year.ToString().Remove(0, 2);
                        CmdBuilder.Parameter(dateString);
                        if (oknoKurs.GetBoolParam(4))
                        {
                            data = oknoKurs.GetDateTimeParam(3);
                            // The leading space separates the time from the date that precedes it
                            // in the same parameter, e.g. hour 8 and minute 5 give " 08:05".
                            string timeString = " " + data.Hour.ToString("D2") + ":" + data.Minute.ToString("D2");
                            CmdBuilder.Parameter(timeString);
                        }
                    }
                    CmdBuilder.LF();
                    CmdBuilder.Parameter(oknoKurs.GetStringParam(5));
                    CmdBuilder.LF();
                    // This branch always sends the fixed value "-2", unlike the other branch,
                    // which takes it from the combo.
                    CmdBuilder.Parameter("-2");
                    CmdBuilder.ESCMFE();
                    wyslijDoDF();
                }
            }
            else
            {
                // Fallback dialog: date, currency symbol and a nine-entry combo for the decimal
                // shift, with no date or time checkboxes.
                oknoInput oknoKurs = new oknoInput(OK, Anuluj);
                oknoKurs.NazwaOkna = lang.getValue(2, 42);
                oknoKurs.Labels = new string[] { lang.getValue(2, 43), lang.getValue(2, 44), lang.getValue(2, 45) };            //        Data: , Symbol waluty:, Miejsca po przecinku:
                oknoKurs.InputCollection = new oknoInput.Type[] { oknoInput.Type.dp, oknoInput.Type.txt, oknoInput.Type.cbo };
                // Entries run from -4 to 4 in order, so an entry's index minus 4 equals the number
                // it shows; the default "-2 (0,01)" sits at index 2.
                oknoKurs.SetComboList(3, new string[] { "-4 (0,0001)", "-3 (0,001)", "-2 (0,01)", "-1 (0,1)", " 0 (1)", " 1 (10)", " 2 (100)", " 3 (1000)", " 4 (10000)" });
                oknoKurs.SetInputText(2, "EUR");
                oknoKurs.SetInputText(3, "-2 (0,01)");

                if (DialogResult.OK == oknoKurs.ShowDialog())
                {
                    DateTime data = oknoKurs.GetDateTimeParam(1);

                    string dateString = data.Day.ToString("D2") + "-" + data.Month.ToString("D2") + "-" + data.Year.ToString().Remove(0, 2);
                    // Converts the combo index into the shift value: index 2 gives -2 and index 6
                    // gives 2.
                    int minusValue = (oknoKurs.GetComboSelectedIndex(3) - 4);

                    CmdBuilder.ESCMFB(true);
                    // Here the date is always sent and joined straight to "KE" with no separator,
                    // e.g. "KE05-09-" followed by the two-digit year.
                    CmdBuilder.Parameter("KE" + dateString);
                    CmdBuilder.LF();
                    CmdBuilder.Parameter(oknoKurs.GetStringParam(2));
                    CmdBuilder.LF();
                    CmdBuilder.Parameter(minusValue.ToString());
                    CmdBuilder.ESCMFE();
                    wyslijDoDF();
                }
            }
        }

        /// <summary>
        /// Starts a form template: the user picks a template from the combo and a number, "Z" + Hex
        /// + Numer is sent, and the number is stored so the line handler can continue from it.
        /// </summary>
        private void btnFormatkaStart_Click(object sender, EventArgs e)
        {
            if (!notBusy(true)) return; //czy jest wolna?
            string nrLiniID = "nrLiniFormatkiID";
            List<string> Combolist = new List<string>();
            // Combo texts come from language entries 49 through 122 inclusive, 74 in total; their
            // order has to match whatever oknoFormatka maps to Hex.
            for (int i = 49; i <= 122; i++)
            {
                Combolist.Add(lang.getValue(2, i));
            }

            oknoFormatka formatka = new oknoFormatka(OK, Anuluj);
            formatka.NazwaOkna = lang.getValue(2, 130); //Lista formatek
            formatka.LabelNumerWzorca = lang.getValue(2, 127); //Wskaż linię formatki:
            formatka.LabelNumer = lang.getValue(2, 128); //Numer używany w programie:
            formatka.LabelParametr = lang.getValue(2, 129); //Nagłówek linii formatki:
            formatka.SetCombo(Combolist.ToArray());
            // A new template always proposes number "01", and the parameter fields stay hidden
            // because the start command carries no header text.
            formatka.Numer = "01";
            formatka.ParametryVisible = false;
            if (formatka.ShowDialog() == DialogResult.OK)
            {
                // Remembered so the line handler can pre-select the same template and lock the
                // combo.
                lastFormatkaSelected = formatka.ComboSelected;
                CmdBuilder.BasicCommand("Z" + formatka.Hex + formatka.Numer);
                wyslijDoDF();
                // Keeps at most one entry under this ID. The old entry is removed before the new
                // one is added, and the number is stored whether or not the send succeeded.
                if (poprzedni.Exists(x => x.ID == nrLiniID))
                    poprzedni.Remove(poprzedni.Find(x => x.ID == nrLiniID));
                poprzedni.Add(new PoprzednieDane() { ID = nrLiniID, Value = formatka.Numer });
            }
        }

        /// <summary>
        /// Adds one line to the current template. It proposes the next line number from poprzedni,
        /// reuses the template chosen at start, and sends "Z" + Hex + Numer + Parametr.
        /// </summary>
        private void btnFormatkaLinia_Click(object sender, EventArgs e)
        {
            if (!notBusy(true)) return; //czy jest wolna?
            string nrLiniID = "nrLiniFormatkiID";
            List<string> Combolist = new List<string>();
            for (int i = 49; i <= 122; i++)
            {
                Combolist.Add(lang.getValue(2, i));
            }

            oknoFormatka formatka = new oknoFormatka(OK,Anuluj);
            formatka.NazwaOkna = lang.getValue(2, 131); //Lista linii formatek
            formatka.LabelNumerWzorca = lang.getValue(2, 127); //Wskaż linię formatki:
            formatka.LabelNumer = lang.getValue(2, 128); //Numer używany w programie:
            formatka.LabelParametr = lang.getValue(2, 129); //Nagłówek linii formatki:
            formatka.SetCombo(Combolist.ToArray());
            // Proposes the next number: a stored "01" becomes "02" and "09" becomes "10". A value
            // that does not parse as an int is offered unchanged, and with no stored entry Numer
            // keeps the dialog's default.
            if (poprzedni.Exists(x => x.ID == nrLiniID))
            {
                PoprzednieDane pomocnicza = poprzedni.Find(x => x.ID == nrLiniID);
                int nrKolejnej = 0;
                if (int.TryParse(pomocnicza.Value, out nrKolejnej))
                    formatka.Numer = (nrKolejnej + 1).ToString("D2");
                else
                    formatka.Numer = pomocnicza.Value;
            }
            formatka.ParametryEnabled = true;
            // The combo is fixed to the template from the last start so that lines cannot be sent
            // under a different template; before any start it holds the field's initial value.
            formatka.ComboSelected = lastFormatkaSelected;
            formatka.ComboEnabled = false;

            if (formatka.ShowDialog() == DialogResult.OK)
            {
                // Unlike the start command, the line command appends the header text typed in
                // Parametr after the number.
                CmdBuilder.BasicCommand("Z" + formatka.Hex + formatka.Numer + formatka.Parametr);
                wyslijDoDF();
                if (poprzedni.Exists(x => x.ID == nrLiniID))
                    poprzedni.Remove(poprzedni.Find(x => x.ID == nrLiniID));
                // Storing the number just sent makes the next press of this button propose the
                // following number.
                poprzedni.Add(new PoprzednieDane() { ID = nrLiniID, Value = formatka.Numer });
            }
        }

        private void btnFormatkaKoniec_Click(object sender, EventArgs e)
        {
            // Sends the single command "N" with no dialog, but only when notBusy allows it.
            if (notBusy(true))//czy jest wolna?
            {
                CmdBuilder.BasicCommand("N");
                wyslijDoDF();
            } 
        }

        private void btnSumyKontrolne_Click(object sender, EventArgs e)
        {
            // Sends the single command "af" with no dialog or reply handling of its own;
            // wyslijDoDF does the sending.
            if (notBusy(true))//czy jest wolna?
            {
                CmdBuilder.BasicCommand("af");
                wyslijDoDF();
            } 
        }

        /// <summary>
        /// Sends a display setting. The user picks type "0" or "1" and types a value, and both go
        /// into one parameter between ESCMFB1 and ESCMFE after a fixed command character.
        /// </summary>
        private void btnSetDispaly_Click(object sender, EventArgs e)
        {
            if (!notBusy(true)) return; //czy jest wolna?
            OKNO_COMBO_WARTOSC oknoCombo = new OKNO_COMBO_WARTOSC(OK,Anuluj);
            oknoCombo.NazwaOkna = lang.getValue(2, 134); //Ustawianie jasności wyświetlacza
            oknoCombo.LabelCombo = lang.getValue(2, 135); //Wskaż rodzaj:
            oknoCombo.LabelTextbox = lang.getValue(2, 136); //Wpisz wartość:
            oknoCombo.ComboList = new string[] { "0", "1" };

            if (oknoCombo.ShowDialog() == DialogResult.OK)
            {
                CmdBuilder.ESCMFB(true);
                CmdBuilder.Char(Convert.ToChar(71));
                CmdBuilder.ESCMFB1();
                // CommandChar and the typed text are joined as-is; this method does no range or
                // format check on the value.
                CmdBuilder.Parameter(oknoCombo.CommandChar + oknoCombo.Textbox);
                CmdBuilder.ESCMFE();
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Shows the current network settings read from the printer and writes back what the user
        /// confirms. Checking DHCP sends a single set plus save; otherwise the static fields are
        /// written one by one, and the settings are saved only if every write succeeded.
        /// </summary>
        private void btnOgolneNetConfig_Click(object sender, EventArgs e)
        {
            if (!notBusy(true)) return; //czy jest wolna?
            // This read runs its own wait indicator and returns only after all five queries have
            // finished or one has failed.
            string[] zwrot = GetPrinterNetConfig();

            oknoInput oknoInput = new oknoInput(OK, Anuluj);
            oknoInput.NazwaOkna = lang.getValue(2, 141); //Ogólne parametry sieciowe
            oknoInput.SpecialCommands = new string[] { "allNeg" };
            oknoInput.Labels = new string[] { "DHCP", "IP/Mask:", "Gateway:", "DNS 1:", "DNS 2:" };
            oknoInput.InputCollection = new oknoInput.Type[] { oknoInput.Type.chkInt, oknoInput.Type.txt, oknoInput.Type.txt, oknoInput.Type.txt, oknoInput.Type.txt, };
            // Fields are pre-filled only when all five values were read; after a partial read
            // every field stays empty and DHCP is checked by default.
            if (zwrot[0] == "OK")
            {
                // Only a reply of exactly "1" checks the box; any other text, including an empty
                // one, leaves DHCP unchecked.
                oknoInput.SetInputChecked(1, zwrot[1] == "1" ? true : false);
                oknoInput.SetInputText(2, zwrot[2]);
                oknoInput.SetInputText(3, zwrot[3]);
                oknoInput.SetInputText(4, zwrot[4]);
                oknoInput.SetInputText(5, zwrot[5]);
            }
            else
            {
                oknoInput.SetInputChecked(1, true);
            }
            if (oknoInput.ShowDialog() != DialogResult.OK) return;

            // In DHCP mode the IP, gateway and DNS fields are ignored; the set and save are queued
            // and sent together by wyslijDoDF with no per-step reply check.
            if (oknoInput.GetBoolParam(1))
            {
                CmdBuilder.ConfigSet("net.dhcp", "1", true);
                CmdBuilder.ConfigSave(false);
                wyslijDoDF();
            }
            else
            {
                // Turning off autoCzekaj lets this method keep one wait indicator open across
                // several Odczytaj_zDF calls; both flags are restored at the end whether the steps
                // succeeded or not.
                autoCzekaj = false;
                StartCzekaj(false);
                string odp;
                // DHCP is switched off first, and the static fields are written only if that step
                // did not answer "ERROR".
                CmdBuilder.ConfigSet("net.dhcp", "0", true);
                odp = Odczytaj_zDF(paramType.NormalParam);
                if (odp != "ERROR")
                {
                    bool blad = false;
                    // An empty field is skipped, so the printer keeps its current value for that
                    // setting.
                    if (oknoInput.GetStringParam(2) != string.Empty)
                    {
                        CmdBuilder.ConfigSet("net.ip", oknoInput.GetStringParam(2), true);
                        odp = Odczytaj_zDF(paramType.NormalParam);
                        if (odp == "ERROR")
                            blad = true;
                    }
                    // Each further write is attempted only while blad is false, so the first
                    // "ERROR" skips every later field and the save.
                    if (!blad && oknoInput.GetStringParam(3) != string.Empty)
                    {
                        CmdBuilder.ConfigSet("net.gateway", oknoInput.GetStringParam(3), true);
                        odp = Odczytaj_zDF(paramType.NormalParam);
                        if (odp == "ERROR")
                            blad = true;
                    }
                    if (!blad && oknoInput.GetStringParam(4) != string.Empty)
                    {
                        CmdBuilder.ConfigSet("net.primary.dns", oknoInput.GetStringParam(4), true);
                        odp = Odczytaj_zDF(paramType.NormalParam);
                        if (odp == "ERROR")
                            blad = true;
                    }
                        
                    if (!blad && oknoInput.GetStringParam(5) != string.Empty)
                    {
                        CmdBuilder.ConfigSet("net.secondary.dns", oknoInput.GetStringParam(5), true);
                        odp = Odczytaj_zDF(paramType.NormalParam);
                        if (odp == "ERROR")
                            blad = true;
                    }

                    // ConfigSave runs only after every write succeeded; after a failure the writes
                    // already accepted remain set but are not saved by this method.
                    if (!blad)
                    {
                        CmdBuilder.ConfigSave(true);
                        odp = Odczytaj_zDF(paramType.NormalParam);
                    }
                }
                StopCzekaj();
                autoCzekaj = true;
            }
        }
        /// <summary>
        /// Reads the five network values one query at a time and returns them in a six-slot array,
        /// with "OK" in slot 0 only when all five succeeded. The queries are nested, so the first
        /// "ERROR" stops the rest; values already read stay in their slots and the later slots stay
        /// empty.
        /// </summary>
        private string[] GetPrinterNetConfig()
        {
            //0 - OK/error
            //1 - dhcp
            //2 - adres IP
            //3 - gateway
            //4 - dns1
            //5 - dns2
            string[] zwrot = new string[6];
            // Every slot starts as an empty string so the caller never sees null, even for values
            // that were never read.
            for (int i = 0; i < zwrot.Length; i++)
            {
                zwrot[i] = string.Empty;
            }

            bool odczytanoWszystko = false;
            // Shows the wait indicator by hand for the whole sequence and restores autoCzekaj
            // before returning.
            autoCzekaj = false;
            StartCzekaj(false);
            string odp;
            CmdBuilder.ConfigRead("net.dhcp", true);
            odp = Odczytaj_zDF(paramType.NormalParam);
            // Order of queries: DHCP, IP, gateway, primary DNS, secondary DNS; each needs the one
            // before it to succeed.
            if (odp != "ERROR")
            {
                zwrot[1] = odp;
                CmdBuilder.ConfigRead("net.ip", true);
                odp = Odczytaj_zDF(paramType.NormalParam);
                if (odp != "ERROR")
                {
                    zwrot[2] = odp;
                    CmdBuilder.ConfigRead("net.gateway", true);
                    odp = Odczytaj_zDF(paramType.NormalParam);
                    if (odp != "ERROR")
                    {
                        zwrot[3] = odp;
                        CmdBuilder.ConfigRead("net.primary.dns", true);
                        odp = Odczytaj_zDF(paramType.NormalParam);
                        if (odp != "ERROR")
                        {
                            zwrot[4] = odp;
                            CmdBuilder.ConfigRead("net.secondary.dns", true);
                            odp = Odczytaj_zDF(paramType.NormalParam);
                            if (odp != "ERROR")
                            {
                                zwrot[5] = odp;
                                odczytanoWszystko = true;
                            }
                        }
                    }
                }
            }
            // Slot 0 stays empty after any failure, and the caller treats anything other than "OK"
            // as an incomplete read.
            if (odczytanoWszystko) zwrot[0] = "OK";
            StopCzekaj();
            autoCzekaj = true;
            return zwrot;
        }

        /// <summary>
        /// Relative folder name ending in the platform's directory separator, so a file name can be
        /// appended to it directly; StatusText combines it with the application base directory.
        /// </summary>
        public static string configFolderName = "Config" + System.IO.Path.DirectorySeparatorChar;
        /// <summary>
        /// Same form as configFolderName: a folder name followed by the directory separator.
        /// </summary>
        public static string logFolderName = "Log" + System.IO.Path.DirectorySeparatorChar;

        /// <summary>
        /// Funkcje do obsługi plików MV PROT
        /// </summary>
        public class MVFile
        {
            /// <summary>
            /// Konstruktor domyślny
            /// </summary>
            public MVFile()
            {
                // The default name is relative and so resolves against the process's current
                // directory. The constructor does not read the file's size, so Counter stays 0
                // until Path is assigned or NewFile runs.
                path = "MVFile.mvf";
            }

            /// <summary>
            /// Ścieżka zapisu pliku MV PROT
            /// </summary>
            public string Path
            {
                get { return path; }
                set
                {
                    path = value;
                    // Assigning a path resyncs the counter with the size of the file already on
                    // disk, so later appends keep counting from there; a missing or unreadable
                    // file counts as 0.
                    counter = FileSize();
                }
            }

            /// <summary>
            /// Licznik bajtów wpisanych do pliku
            /// </summary>
            public long Counter
            {
                get { return counter; }
            }

            /// <summary>
            /// Ścieżka zapisu pliku MV PROT
            /// </summary>
            private string path
            {
                get;
                set;
            }

            /// <summary>
            /// Licznik bajtów wpisanych do pliku
            /// </summary>
            private long counter
            {
                get;
                set;
            }

            /// <summary>
            /// Tworzenie ścieżki w strukturze katalogów - jeżeli nie istnieje
            /// </summary>
            private void MkDir()
            {
                try
                {
                    // Failures are swallowed, so a directory that cannot be created surfaces only
                    // later, when writing to the file fails.
                    System.IO.FileInfo plik = new System.IO.FileInfo(path);
                    if (!plik.Directory.Exists)
                    {
                        plik.Directory.Create();
                    }
                }
                catch (Exception)
                { }
            }

            /// <summary>
            /// Tworzenie nowego pliku dla MV PROT. Pusty plik nie ma dodawanych znaków 0x00
            /// </summary>
            public void NewFile()
            {
                try
                {
                    MkDir();
                    // Writing an empty string creates the file or truncates an existing one to
                    // zero length, and the counter is reset to match. Any error is swallowed and
                    // leaves the counter unchanged.
                    System.IO.File.WriteAllText(path, String.Empty);
                    counter = 0;
                }
                catch (Exception)
                { }
            }

            /// <summary>
            /// Dopisywanie danych do pliku MV PROT
            /// </summary>
            /// <param name="bytes">Tablica bajtów do zapisu</param>
            public void Append(byte[] bytes)
            {
                // FileMode.Append creates a missing file but not a missing directory; only NewFile
                // calls MkDir. Unlike the other members, exceptions here reach the caller, and the
                // counter grows only after Write returns.
                using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Append))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    counter += bytes.Length;
                }
            }

            /// <summary>
            /// Rozmiar pliku MV PROT
            /// </summary>
            /// <returns>Długość pliku w bajtach</returns>
            public long FileSize()
            {
                // Reads the length from disk, independent of counter; a missing file or any error
                // while reading gives 0.
                if (!System.IO.File.Exists(path)) return 0;
                try
                {
                    System.IO.FileInfo info = new System.IO.FileInfo(path);
                    return info.Length;
                }
                catch (Exception)
                {
                    return 0;
                }
            }

            /// <summary>
            /// Kasowanie bieżącego pliku MV PROT
            /// </summary>
            public void Delete()
            {
                // Removes the file but leaves counter untouched, and delete errors are swallowed.
                if (!System.IO.File.Exists(path)) return;
                try
                {
                    System.IO.File.Delete(path);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Formatowanie wielkości pliku na rozmiar czytelny dla człowieka
        /// </summary>
        public static class FileSizeFormatter
        {
            // Load all suffixes in an array  
            static readonly string[] suffixes ={ "B", "KB", "MB", "GB", "TB", "PB" };

            /// <summary>
            /// Formatowanie wielkości pliku na rozmiar czytelny dla człowieka
            /// </summary>
            public static string FormatSize(long bytes)
            {
                // Divides by 1024 until the rounded quotient drops below 1 and uses the number of
                // divisions as the index into suffixes.
                int counter = 0;
                decimal number = (decimal)bytes;
                // Math.Round on decimal rounds halves to even. 512 bytes gives 0.5, rounded to 0,
                // and stays "512.0 B", while 600 bytes gives 0.586, rounded to 1, and becomes "0.6
                // KB". 1536 bytes gives 1.5, rounded to 2, divides once, then stops at "1.5 KB".
                while (Math.Round(number / 1024) >= 1)
                {
                    number /= 1024;
                    counter++;
                }
                // "n1" prints one decimal place with the current culture's group and decimal
                // separators.
                return string.Format("{0:n1} {1}", number, suffixes[counter]);
            }
        }

        /// <summary>
        /// Pojedyncza pozycja w standardzie tekstu statusu
        /// </summary>
        private class OpisStatusu
        {
            /// <summary>
            /// Pairs a bit number with the texts shown when that bit is 0 or 1; the constructor
            /// always overwrites the -1 default.
            /// </summary>
            public int numerBitu = -1;
            public string opisNa0 = string.Empty;
            public string opisNa1 = string.Empty;
            public OpisStatusu(int Numer, string Dla0, string Dla1)
            {
                numerBitu = Numer;
                opisNa0 = Dla0;
                opisNa1 = Dla1;
            }
        }

        /// <summary>
        /// Definicje tekstu statusu dla poszczególnych standardów
        /// </summary>
        private class StatusText
        {
            /// <summary>
            /// Typy statusów
            /// </summary>
            public enum Type { Dlugi, Rozszerzony, Wewnetrzny };

            /// <summary>
            /// Ścieżka dostępu do pliku
            /// </summary>
            private string path { get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFolderName + fileName); } }

            /// <summary>
            /// Czy jest wersja wewnętrzna
            /// </summary>
            public bool IsWew
            {
                get
                {
                    // Only the Wewnetrzny type counts as the internal variant.
                    if (StatusType == Type.Wewnetrzny)
                        return true;
                    return false;
                }
            }

            /// <summary>
            /// Nazwa pliku w folderze aplikacji
            /// </summary>
            public string fileName = string.Empty;

            /// <summary>
            /// Rodzaj statusu
            /// </summary>
            public Type StatusType;

            /// <summary>
            /// Preferowany konstruktor
            /// </summary>
            /// <param name="langID">Identyfikator językowy</param>
            /// <param name="type">Standard statusu</param>
            public StatusText(string langID, Type type)
            {
                // The list is created before LoadXML so that a missing or empty file leaves an
                // empty base rather than null, and GetOpis then returns "".
                textBase = new List<OpisStatusu>();
                StatusType = type;
                switch (type)
                {
                    case Type.Wewnetrzny:
                        // The file name is a type prefix plus langID plus ".xml", e.g. langID "EN"
                        // with Rozszerzony gives "statusRozEN.xml" in the Config folder under the
                        // application base directory.
                        fileName = "statusWew" + langID + @".xml";
                        break;
                    case Type.Rozszerzony:
                        fileName = "statusRoz" + langID + @".xml";
                        break;
                    case Type.Dlugi:
                        fileName = "statusDlu" + langID + @".xml";
                        break;
                }
                // Loading happens once, here; later changes to the file are not picked up by this
                // instance.
                LoadXML();
            }

            /// <summary>
            /// Baza tekstów do opisu bitów
            /// </summary>
            private List<OpisStatusu> textBase;

            /// <summary>
            /// Załadowanie do schowka opisów statusu z pliku XML
            /// </summary>
            private void LoadXML()
            {
                // A missing file returns quietly, but a file that exists and is not well-formed
                // XML makes doc.Load throw, and the exception leaves the constructor.
                if (!System.IO.File.Exists(path)) return;
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With a null XmlResolver, external DTDs and entities referenced by the file are
                // not fetched while loading.
                doc.XmlResolver = null;
                doc.Load(path);
                // Expects a root element named Status; each child element describes one bit.
                System.Xml.XmlNode baseOpis = doc["Status"];
                if (baseOpis == null) return;
                foreach (System.Xml.XmlNode o in baseOpis.ChildNodes)
                {
                    int k = (-1);
                    // Children lacking any of NumerBitu, OpisNa0 or OpisNa1 are skipped without
                    // error.
                    if (o["NumerBitu"] != null && o["OpisNa0"] != null && o["OpisNa1"] != null)
                    {
                        // int.TryParse sets k to 0 when it fails, so a non-numeric NumerBitu is
                        // stored as bit 0, not -1.
                        int.TryParse(o["NumerBitu"].InnerText, out k);
                        textBase.Add(new OpisStatusu(k, o["OpisNa0"].InnerText, o["OpisNa1"].InnerText));
                    }
                }
            }

            /// <summary>
            /// Pobieranie opisu na podstawie numeru bitu i jego wartości w statusie
            /// </summary>
            /// <param name="bitNumer">Numer bitu</param>
            /// <param name="bitValue">Wartość bitu</param>
            /// <returns>Tekstowy opis stanu bitu</returns>
            public string GetOpis(int bitNumer, int bitValue)
            {
                // Only exactly 1 counts as set; 0, 2 or -1 all return the text for 0.
                if (bitValue == 1)
                    return GetOpis(bitNumer, true);
                return GetOpis(bitNumer, false);
            }

            /// <summary>
            /// Pobieranie opisu na podstawie numeru bitu i jego wartości w statusie
            /// </summary>
            /// <param name="bitNumer">Numer bitu</param>
            /// <param name="bitValue">Wartość bitu</param>
            /// <returns>Tekstowy opis stanu bitu</returns>
            public string GetOpis(int bitNumer, bool bitValue)
            {
                if (textBase.Count == 0) return "";

                // When several entries share a bit number, Find returns the first one loaded from
                // the file; an unknown bit gives "".
                if (textBase.Exists(st => st.numerBitu == bitNumer))
                {
                    OpisStatusu s = textBase.Find(st => st.numerBitu == bitNumer);
                    if (bitValue) return s.opisNa1;
                    return s.opisNa0;
                }
                return "";
            }
        }

        /// <summary>
        /// Struktura do obsługi align button
        /// </summary>
        public class ButtonAligment
        {
            /// <summary>
            /// Położenie przycisku o współrzędnych 0.0
            /// </summary>
            private int baseX = 0;
            /// <summary>
            /// Położenie przycisku o współrzędnych 0.0
            /// </summary>
            private int baseY = 0;
            /// <summary>
            /// Odstęp między przyciskami w poziomie i pionie
            /// </summary>
            private int buttonGap;

            /// <summary>
            /// Rozmiar przycisków
            /// </summary>
            private Size baseButtonSize = new Size(111, 52);

            /// <summary>
            /// Rozmiar wąskich przycisków
            /// </summary>
            private Size narrowButtonSize = new Size(111, 26);

            /// <summary>
            /// Podwójna wysokość przycisku
            /// </summary>
            private Size doubleHightButton
            {
                get
                {
                    // Derived on every read from baseButtonSize, so changing SetBaseButtonSize
                    // also changes the double sizes: the default 111x52 gives 111x104.
                    return new Size(baseButtonSize.Width, (baseButtonSize.Height * 2));
                }
            }

            /// <summary>
            /// Podwójna szerokość przycisku
            /// </summary>
            private Size doubleWidthButton
            {
                get
                {
                    return new Size((baseButtonSize.Width * 2), baseButtonSize.Height);
                }
            }

            /// <summary>
            /// Extra offsets used in the grid math: GapHeight is added to Y once GridY exceeds
            /// HorizontalGapValue, and GapWidth is added to X once GridX exceeds VerticalGapValue,
            /// which splits the grid into blocks. The label offsets move a label up and left of its
            /// cell origin.
            /// </summary>
            private int GapHeight = 28;
            private int GapWidth = 34;
            private int VerticalGapValue = 6;
            private int HorizontalGapValue = 4;
            private int labelOffsetX = -3;
            private int labelOffsetY = -21;

            /// <summary>
            /// Konstruktor bezparametryczny
            /// </summary>
            public ButtonAligment()
            { }

            /// <summary>
            /// Konstruktor z ustawieniem punktu zerowego (bazowego) - liczone od lewego brzegu przycisku
            /// </summary>
            /// <param name="BaseX">Bazowa współrzędna pozioma</param>
            /// <param name="BaseY">Bazowa współrzędna pionowa</param>
            public ButtonAligment(int BaseX, int BaseY)
            {
                // Sets the pixel origin of grid cell (0,0); the parameterless constructor leaves
                // it at 0,0.
                baseX = BaseX;
                baseY = BaseY;
            }

            /// <summary>
            /// Konstruktor z ustawieniem punktu zerowego (bazowego) - liczone od lewego brzegu przycisku
            /// </summary>
            /// <param name="ZeroCoords">Bazowe współrzędne elementu</param>
            public ButtonAligment(Point ZeroCoords)
            {
                baseX = ZeroCoords.X;
                baseY = ZeroCoords.Y;
            }

            /// <summary>
            /// Ustawia bazowy rozmiar wysokości przycisków
            /// </summary>
            public Size SetBaseButtonSize { set { baseButtonSize = value; } }

            /// <summary>
            /// Ustawia wartość odstępu między przyciskami w poziomie i pionie
            /// </summary>
            public int SetButtonGap { set { buttonGap = value; } }

            /// <summary>
            /// Ustawia wartość odstępu między przyciskami w poziomie i pionie
            /// </summary>
            public int SetGapHeight { set { GapHeight = value; } }

            /// <summary>
            /// Ustawia wartość odstępu między przyciskami w poziomie i pionie
            /// </summary>
            public int SetGapWidth { set { GapWidth = value; } }

            /// <summary>
            /// Ustawia wartość odstępu między przyciskami w poziomie i pionie
            /// </summary>
            public int SetVerticalGapValue { set { VerticalGapValue = value; } }

            /// <summary>
            /// Ustawia wartość odstępu między przyciskami w poziomie i pionie
            /// </summary>
            public int SetHorizontalGapValue { set { HorizontalGapValue = value; } }

            /// <summary>
            /// Ustawia koordynat poziomy tekstu etykiety
            /// </summary>
            public int SetLabelOffsetX { set { labelOffsetX = value; } }
            /// <summary>
            /// Ustawia koordynat pionowy tekstu etykiety
            /// </summary>
            public int SetLabelOffsetY { set { labelOffsetY = value; } }

            /// <summary>
            /// Lista rozmiarów przycisku
            /// </summary>
            public enum ButtonSize { Normal, DoubleHeight, DoubleWidth, DoubleWidthHeight, Narrow, NarrowLow }

            /// <summary>
            /// Wyrównanie do siatki a następnie dopasowanie pozycji
            /// </summary>
            /// <param name="btn">Przycisk do ustawienia</param>
            /// <param name="GridX">Pozycja w siatce pozioma</param>
            /// <param name="GridY">Pozycja w siatce pionowa</param>
            /// <param name="btnSize">Rozmiar wyrównywanego przycisku</param>
            /// <param name="addGapHorizontal">Dodaj przerwę poziomą mimo, że poza zasięgiem</param>
            /// <param name="addGapVertical">Dodaj przerwę pionową mimo, że poza zasięgiem</param>
            public void AlignButton(Button btn, int GridX, int GridY, ButtonSize BtnSize = ButtonSize.Normal, bool addGapHorizontal = false, bool addGapVertical = false, bool isDoubleHeight = false)
            {
                //ustawienie rozmiaru
                switch (BtnSize)
                {
                    // Only the size changes here; every size is placed by the normal cell pitch,
                    // so a double button spans two cells and can cover its neighbour.
                    case ButtonSize.DoubleHeight:
                        btn.Size = doubleHightButton;
                        break;
                    case ButtonSize.DoubleWidth:
                        btn.Size = doubleWidthButton;
                        break;
                    case ButtonSize.Narrow:
                        btn.Size = narrowButtonSize;
                        break;
                    case ButtonSize.NarrowLow:
                        btn.Size = narrowButtonSize;
                        break;
                    case ButtonSize.DoubleWidthHeight:
                        btn.Size = new Size(doubleWidthButton.Width, doubleHightButton.Height);
                        break;
                    default:
                        btn.Size = baseButtonSize;
                        break;
                }
                //ustawienie pozycji
                int positionX = GridX * (baseButtonSize.Width + buttonGap) + baseX;
                int positionY = GridY * (baseButtonSize.Height + buttonGap) + baseY;
                // With defaults (111x52, buttonGap 0, origin 0,0), cell (7,5) gives X 7*111 = 777
                // plus 34 because 7 > 6, i.e. 811, and Y 5*52 = 260 plus 28 because 5 > 4, i.e.
                // 288. The add flags force the same offsets for cells before the threshold.
                if (GridY > HorizontalGapValue || addGapHorizontal) positionY += GapHeight;
                if (GridX > VerticalGapValue || addGapVertical) positionX += GapWidth;

                // NarrowLow has the same 26-pixel height as Narrow but is pushed down 26 pixels,
                // into the lower half of a normal 52-pixel cell.
                if (BtnSize == ButtonSize.NarrowLow)
                    positionY += 26;

                btn.Location = new Point(positionX, positionY);

                // Placing a button also shows it, so callers can hide everything first and then
                // align only the buttons they need.
                btn.Visible = true;
            }
            /// <summary>
            /// Wyrównanie do siatki a następnie dopasowanie pozycji
            /// </summary>
            /// <param name="lab">Etykieta do ustawienia</param>
            /// <param name="GridX">Pozycja w siatce pozioma</param>
            /// <param name="GridY">Pozycja w siatce pionowa</param>
            /// <param name="addGap">Dodaj przerwę poziomą i pionową mimo, że poza zasięgiem</param>
            public void AlignLabel(Label lab, int GridX, int GridY, bool addGap = false, bool isDoubleHeight = false)
            {
                //ustawienie pozycji
                int positionX = GridX * (baseButtonSize.Width + buttonGap) + baseX;
                int positionY = GridY * (baseButtonSize.Height + buttonGap) + baseY;
                // Uses the same cell math as AlignButton, except that one addGap flag forces both
                // the horizontal and the vertical offset.
                if (GridY > HorizontalGapValue || addGap) positionY += GapHeight;
                if (GridX > VerticalGapValue || addGap) positionX += GapWidth;

                // Default offsets put the label 3 pixels left of and 21 pixels above its cell
                // origin, i.e. just above the button placed in the same cell.
                lab.Location = new Point(positionX + labelOffsetX, positionY + labelOffsetY);

                lab.Visible = true;
            }
            /// <summary>
            /// Ukrywa wszystkie przyciski podanej kolekcji
            /// </summary>
            /// <param name="controls">Kolekcja dla sprawdzenia</param>
            public void HideAllButtons(Control.ControlCollection controls)
            {
                // Only Button controls are hidden; other controls in the collection keep their
                // visibility.
                foreach (Control c in controls)
                {
                    Button k = c as Button;
                    if (k != null)
                        k.Visible = false;
                }
            }
            /// <summary>
            /// Ukrywa wszystkie elementy podanej kolekcji
            /// </summary>
            /// <param name="controls">Kolekcja dla sprawdzenia</param>
            public void HideAll(Control.ControlCollection controls)
            {
                // Hides every direct child of the collection; nested controls are hidden only
                // through their parent.
                foreach (Control c in controls)
                {
                    c.Visible = false;
                }
            }
            /// <summary>
            /// Ukrywa podany przycisk
            /// </summary>
            /// <param name="btn">Przycisk do ukrycia</param>
            public void HideButton(Button btn)
            {
                btn.Visible = false;
            }
            /// <summary>
            /// Pokazuje podany przycisk
            /// </summary>
            /// <param name="btn">Przycisk do pokazania</param>
            public void ShowButton(Button btn)
            {
                btn.Visible = true;
            }
            /// <summary>
            /// Pobiera logiczne położenie tablicowe przycisku
            /// </summary>
            /// <param name="GridX">Pozycja w siatce pozioma</param>
            /// <param name="GridY">Pozycja w siatce pionowa</param>
            /// <returns>Współrzędne przycisku</returns>
            public Point GetAlignedLocation(int GridX, int GridY)
            {
                // Runs AlignButton on a temporary button with Normal size and no forced gaps and
                // returns where it landed, so the result always matches the grid math above.
                Button b = new Button();
                AlignButton(b, GridX, GridY, ButtonSize.Normal, false, false);
                return b.Location;
            }
        }

        /// <summary>
        /// Collects a payload of bytes and wraps it in a command frame for the protocol passed to
        /// the constructor; the frame's start and end bytes depend on that protocol's IsSK flag.
        /// </summary>
        private class PaczkaGrafiki
        {
            /// <summary>
            /// Holds the payload only; the frame bytes are added each time Rozkaz is read, and the
            /// list is not copied.
            /// </summary>
            private List<byte> paczka;
            private bool czySK;
            private Telviro.Protocol protokol;

            public int Length
            {
                get { return paczka.Count; }
            }

            public byte[] Rozkaz
            {
                get { return getBinRozkaz(); }
            }

            public PaczkaGrafiki()
            {
                paczka = new List<byte>();
            }
            /// <summary>
            /// Only this constructor sets the protocol used by Wyslij and the IsSK flag; the
            /// parameterless one leaves czySK false and protokol unset.
            /// </summary>
            public PaczkaGrafiki(Telviro.Protocol dfP)
            {
                paczka = new List<byte>();
                czySK = dfP.IsSK;
                protokol = dfP;
            }

            /// <summary>
            /// Sends the packet through the protocol given to the constructor; true when the
            /// printer acknowledged it with ACK.
            /// </summary>
            public bool Wyslij()
            {
                return protokol.SendCommand(Rozkaz, Telviro.Protocol.Interface.Default) == Telviro.Protocol.Result.ACK;
            }

            public void Add(byte Byte)
            {
                paczka.Add(Byte);
            }
            public void AddRange(byte[] Byte)
            {
                paczka.AddRange(Byte);
            }
            public void Clear()
            {
                paczka.Clear();
            }

            public byte[] ToArray()
            {
                return paczka.ToArray();
            }
            /// <summary>
            /// Returns the live list, not a copy, so changes made by the caller alter the packet;
            /// ToArray returns a copy instead.
            /// </summary>
            public List<byte> Get()
            {
                return paczka;
            }
            /// <summary>
            /// Replaces the buffer by reference, so the caller's list and this packet stay the same
            /// object.
            /// </summary>
            public void Set(List<byte> Paczka)
            {
                paczka = Paczka;
            }

            /// <summary>
            /// Frame layout: ESC, MFB, three fixed bytes, 0x00, a payload-length byte, the payload,
            /// then ESC and MFE. The 7 header bytes plus 2 trailer bytes explain Length + 9: a
            /// 3-byte payload gives a 12-byte array, with the payload at indices 7-9, ESC at 10 and
            /// MFE at 11.
            /// </summary>
            private byte[] getBinRozkaz()
            {
                byte[] rozkaz = new byte[Length + 9];

                byte ESC = 0x1B;
                byte MFB = 0x80;
                byte MFE = 0x83;

                // An SK protocol uses 0xB0/0xB3 as start and end markers instead of 0x80/0x83; ESC
                // stays the same.
                if (czySK)
                {
                    MFB = 0xB0;
                    MFE = 0xB3;
                }

                rozkaz[0] = ESC;
                rozkaz[1] = MFB;
                rozkaz[2] = (byte)0x28;
                rozkaz[3] = (byte)0x4C;
                rozkaz[4] = (byte)0x44;
                rozkaz[5] = (byte)0x00;
                // The length is stored in a single byte taken from paczka.Count.
                rozkaz[6] = (byte)paczka.Count;
                for (int i = 0; i < paczka.Count; i++)
                {
                    rozkaz[i + 7] = paczka[i];
                }
                // The trailer is written from the end of the array, so its position follows the
                // payload length automatically.
                rozkaz[rozkaz.Length - 2] = ESC;
                rozkaz[rozkaz.Length - 1] = MFE;

                return rozkaz;
            }
        }

        #region UIThreadMsg
        private enum ChangeColors { Undefined, Text, BackGround }
        #endregion

        private enum ConnectionErrorType { Undefined, ACK, NAK, DfPresenceCheckFailed, DfConnectFailed, StUiFail, PortOpenFail, None, OutOfPaper, UnknownByte, InRunning }

        private enum MvTabs { TreeView, Preview }

        /// <summary>
        /// Wyliczanie typu paragonu
        /// </summary>
        private enum inGenType { Paragon, Faktura, ParagonAnulowany, FakturaAnulowana, Dobowy, DobowyBezDruku, RaportPrzegladuTechnicznego, RaportInformacyjny };
    }
}
