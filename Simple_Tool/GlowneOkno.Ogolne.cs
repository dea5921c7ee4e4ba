/*
 * Event handlers of the main window that turn dialog input into fiscal printer commands for
 * returns, receipt copy, clock, header, trailer, code page, graphics and paper settings. Most
 * handlers go on only when notBusy(true) holds. They then fill a dialog with texts from
 * lang.getValue and, on OK, append fields to the shared CmdBuilder in a fixed order before calling
 * wyslijDoDF(). Handlers that need the device's reply run on a new thread kept in the shared
 * _watek field, pair each command with Odczytaj_zDF, and continue only on an expected answer.
 * Header lines live in the LiniaNaglowka controls of _naglowekGroupBox, which are read, filled and
 * cleared by index, while the goods-return handler keeps its last used values in the poprzedni
 * list by ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Telviro;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Resources;
using Simple_Tool.SkUi;
using Newtonsoft.Json;

namespace Simple_Tool
{
    public partial class GlowneOkno : Form
    {
        #region DF_UI_SPRZEDAZ_Zwrot
        /// <summary>
        /// Builds a packaging-return frame from the dialog fields. The first field is prefixed with
        /// "d", then come quantity and price with two decimals and the two free-text fields. After
        /// ESCMFB1 the line total follows with prefix "E", and after ESCMFB2 the sixth field.
        /// Nothing is sent unless the dialog closes with OK.
        /// </summary>
        private void btnSprzedazSkZwrotOpakowan_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                oknoSkInput input = new oknoSkInput(OK, Anuluj);
                input.SetReturnLine();

                input.NazwaOkna = lang.getValue(4, 184); //"Zwrot opakowań";
                input.LabParam1 = lang.getValue(4, 153);
                input.LabParam2 = lang.getValue(4, 154);
                input.LabParam3 = lang.getValue(4, 155);
                input.LabParam4 = lang.getValue(4, 202);
                input.LabParam5 = lang.getValue(4, 200);
                input.LabParam6 = lang.getValue(4, 157);
                input.Param1 = lang.getValue(4, 24);
                // Defaults use a comma as the decimal separator; the regex below accepts a comma
                // or a dot, so both forms give the same number.
                input.Param2 = "1,00";
                input.Param3 = "1,00";
                input.Param4 = lang.getValue(4, 203);
                // The two entries start with the letters "a" and "c"; the second reuses the same
                // lang text (4, 200) as LabParam5.
                input.ParamValuesCombo1 = new string[]{"a - " + lang.getValue(4, 198) + "",//zwrot a -zwrot normalny ze stawką °A°
                                "c - " + lang.getValue(4, 200)};//c - wartość opakowania ze stawką °A°
                // The rate list is fixed text; the percentages shown are literal strings, not
                // values read from the device.
                input.ParamValuesCombo2 = new string[] { "A (20,00%)", "B (10,00%)", "C (00,00%)", "D (" + lang.getValue(4, 55) + ")", "E (" + lang.getValue(4, 56) + ")" };
                if (input.ShowDialog() != DialogResult.OK) return;

                double ilosc = 0;
                double cena = 0;

                // The pattern takes the first number in the text: digits with a comma part, else
                // digits with a dot part, else plain digits. Example: "2,5 szt" matches "2,5",
                // which becomes "2.5" and parses invariantly to 2.5. Text with no digits makes
                // TryParse fail, which leaves the value at 0.
                Regex regex = new Regex(@"[0-9]+\,[0-9]+|[0-9]+\.[0-9]+|[0-9]+");
                Match m = regex.Match(input.Param2);
                double.TryParse(m.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out ilosc);
                m = regex.Match(input.Param3);
                double.TryParse(m.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out cena);

                // Call order sets field order in the frame, so reordering these lines changes what
                // the device receives.
                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter("d" + input.Param1);
                // Quantity and price are sent from the parsed numbers, so "1.5" and "1,5" give the
                // same text; "F2" uses the current culture's decimal separator.
                CmdBuilder.LF(ilosc.ToString("F2"));
                CmdBuilder.LF(cena.ToString("F2"));
                CmdBuilder.LF(input.Param4);
                CmdBuilder.LF(input.Param5);
                CmdBuilder.ESCMFB1();
                // The total is computed from the unrounded doubles, then formatted. Example:
                // quantity 2 and price 3,50 give 7, sent as "E7.00" or "E7,00" depending on the
                // current culture.
                CmdBuilder.Parameter("E" + (ilosc * cena).ToString("F2"));
                CmdBuilder.ESCMFB2();
                CmdBuilder.Parameter(input.Param6);
                CmdBuilder.ESCMFE();

                wyslijDoDF();
            }
        }

        /// <summary>
        /// Manual return with no numeric parsing: dialog texts go into a "Cr" frame as typed. The
        /// order is Param1, Param2, Param3, the literal "1;", Param5, then Param4 on the next LF,
        /// and finally "1" or "0" for the checkbox.
        /// </summary>
        private void btnSprzedazSkZwrotManualny_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                oknoSkInput input = new oknoSkInput(OK, Anuluj);

                input.NazwaOkna = lang.getValue(4,216);// "Zwrot towaru - manualny";
                input.LabParam1 = lang.getValue(4,191);
                input.LabParam2 = lang.getValue(4,192);
                input.LabParam3 = lang.getValue(4, 193);
                input.LabParam4 = lang.getValue(4, 195);
                input.LabParam5 = lang.getValue(4, 215);
                // The first combo entry is an empty text; the others pair a digit with a short
                // code.
                input.ParamValuesCombo1 = new string[] { "", "1 - ICO", "2 - DIC", "3 - IC DPH", "4 - INE" };
                // LabParam6 is blanked, and the checkbox caption becomes "Exception"; the checkbox
                // state is the last field of the frame.
                input.LabParam6 = String.Empty;
                input.Chk1ParamText = "Exception";

                if (input.ShowDialog() != DialogResult.OK) return;

                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter("Cr");
                CmdBuilder.LF(input.Param1);
                CmdBuilder.LF(input.Param2);
                CmdBuilder.LF(input.Param3);
                CmdBuilder.LF("1;");
                // Param5 is appended with Parameter right after "1;", and Param4 follows on the
                // next LF, so their frame order is the reverse of their label order.
                CmdBuilder.Parameter(input.Param5);
                CmdBuilder.LF(input.Param4);
                CmdBuilder.LF(input.Chk1Param ? "1" : "0");
                CmdBuilder.ESCMFE();

                wyslijDoDF();
            }
        }

        /// <summary>
        /// Goods return through the sale-item dialog. The last used name, price, quantity and rate
        /// are restored from poprzedni by the four IDs below before the dialog opens. They are
        /// stored back after a return is sent, so the next return starts from those values.
        /// </summary>
        private void btnSprzedazSkZwrotTowaru_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                // Keys into the shared poprzedni list; the lookup before the dialog and the
                // store-back after it both use these locals.
                string NazwaID = "ZwrSKTowar";
                string CenaID = "ZwrSKCena";
                string IloscID = "ZwrSKIlosc";
                string StawkaID = "ZwrSKStawka";

                OKNO_POZYCJI_SPRZEDAZY okno_pozycji_sprzedazy = new OKNO_POZYCJI_SPRZEDAZY(OK, Anuluj);
                okno_pozycji_sprzedazy.Nazwa = lang.getValue(4, 24);
                // These defaults stay when poprzedni holds no entry for the matching ID.
                okno_pozycji_sprzedazy.Ilosc = "1";
                okno_pozycji_sprzedazy.Cena = "10,00";
                okno_pozycji_sprzedazy.Komentarz1 = "";
                okno_pozycji_sprzedazy.Komentarz2 = "";
                okno_pozycji_sprzedazy.StawkaVAT = 'A';
                okno_pozycji_sprzedazy.NazwaOkna = lang.getValue(4, 25);
                okno_pozycji_sprzedazy.Niezdefiniowana = lang.getValue(4, 55);
                okno_pozycji_sprzedazy.Zwolniona = lang.getValue(4, 56);
                okno_pozycji_sprzedazy.LabelNazwa = lang.getValue(4, 153);
                okno_pozycji_sprzedazy.LabelIlosc = lang.getValue(4, 154);
                okno_pozycji_sprzedazy.LabelCena = lang.getValue(4, 155);
                okno_pozycji_sprzedazy.LabelKomentarz1 = lang.getValue(4, 156) + " 1";
                okno_pozycji_sprzedazy.LabelKomentarz2 = lang.getValue(4, 156) + " 2";
                okno_pozycji_sprzedazy.LabelStawkaVat = lang.getValue(4, 157);

                // Find returns the first entry with the ID; the store-back code keeps at most one
                // entry per ID by removing before adding.
                if (poprzedni.Exists(x => x.ID == NazwaID))
                {
                    PoprzednieDane p_nazwa = poprzedni.Find(x => x.ID == NazwaID);
                    okno_pozycji_sprzedazy.Nazwa = p_nazwa.Value;
                }
                if (poprzedni.Exists(x => x.ID == CenaID))
                {
                    PoprzednieDane p_cena = poprzedni.Find(x => x.ID == CenaID);
                    okno_pozycji_sprzedazy.Cena = p_cena.Value;
                }
                if (poprzedni.Exists(x => x.ID == IloscID))
                {
                    PoprzednieDane p_ilosc = poprzedni.Find(x => x.ID == IloscID);
                    okno_pozycji_sprzedazy.Ilosc = p_ilosc.Value;
                }
                if (poprzedni.Exists(x => x.ID == StawkaID))
                {
                    PoprzednieDane p_stawka = poprzedni.Find(x => x.ID == StawkaID);
                    // Only the first character of the stored text is used; it was stored from
                    // StawkaVAT.ToString(), a single char.
                    okno_pozycji_sprzedazy.StawkaVAT = p_stawka.Value[0];
                }


                // On SK devices the dialog is switched to SK mode and the two comment fields get
                // other labels, with a default for the first. All of this happens before
                // Aktualizuj_Elementy_Okna() runs.
                if (daneDrukarki.IsSK)
                {
                    okno_pozycji_sprzedazy.SetSK(true);
                    okno_pozycji_sprzedazy.LabelKomentarz1 = lang.getValue(4, 202);
                    okno_pozycji_sprzedazy.Komentarz1 = lang.getValue(4, 203);
                    okno_pozycji_sprzedazy.LabelKomentarz2 = lang.getValue(4, 220);
                }

                okno_pozycji_sprzedazy.Aktualizuj_Elementy_Okna();

                if (daneDrukarki.IsSK)
                {
                    // The SK rate list is assigned only after Aktualizuj_Elementy_Okna(), unlike
                    // the SK labels set above it.
                    okno_pozycji_sprzedazy.StawkiVatCombo = new string[] { "A (20,00%)", "B  (10,00%)", "C  (00,00%)", "D (" + lang.getValue(4, 55) + ")", "E (" + lang.getValue(4, 56) + ")" };
                }

                DialogResult odp = okno_pozycji_sprzedazy.ShowDialog();
                if (odp == DialogResult.OK)
                {
                    double ilosc = 0;
                    double cena = 0;

                    // Same parsing as in the packaging return: the first number in the text, with
                    // a comma or a dot, and 0 when none is found.
                    Regex regex = new Regex(@"[0-9]+\,[0-9]+|[0-9]+\.[0-9]+|[0-9]+");
                    Match m = regex.Match(okno_pozycji_sprzedazy.Ilosc);
                    double.TryParse(m.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out ilosc);
                    m = regex.Match(okno_pozycji_sprzedazy.Cena);
                    double.TryParse(m.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out cena);

                    CmdBuilder.ESCMFB(true);
                    // The frame starts with "D" plus the name. After ESCMFB1 the total follows
                    // with prefix "a", and after ESCMFB2 come the rate char, the literal 'y' and
                    // the second comment.
                    CmdBuilder.Parameter("D" + okno_pozycji_sprzedazy.Nazwa);
                    CmdBuilder.LF(ilosc.ToString("F2"));
                    CmdBuilder.LF(cena.ToString("F2"));
                    CmdBuilder.LF(okno_pozycji_sprzedazy.Komentarz1);
                    CmdBuilder.ESCMFB1();
                    CmdBuilder.Parameter("a" + (ilosc * cena).ToString("F2"));
                    CmdBuilder.ESCMFB2();
                    CmdBuilder.Parameter(okno_pozycji_sprzedazy.StawkaVAT);
                    CmdBuilder.LF('y');
                    CmdBuilder.LF(okno_pozycji_sprzedazy.Komentarz2);
                    CmdBuilder.ESCMFE();

                    wyslijDoDF();

                    // Removing before adding keeps a single entry per ID. This store-back runs
                    // only on OK, right after wyslijDoDF() is called.
                    if (poprzedni.Exists(x => x.ID == NazwaID))
                    {
                        poprzedni.Remove(poprzedni.Find(x => x.ID == NazwaID));
                    }
                    poprzedni.Add(new PoprzednieDane { ID = NazwaID, Value = okno_pozycji_sprzedazy.Nazwa });

                    if (poprzedni.Exists(x => x.ID == CenaID))
                    {
                        poprzedni.Remove(poprzedni.Find(x => x.ID == CenaID));
                    }
                    poprzedni.Add(new PoprzednieDane { ID = CenaID, Value = okno_pozycji_sprzedazy.Cena });

                    if (poprzedni.Exists(x => x.ID == IloscID))
                    {
                        poprzedni.Remove(poprzedni.Find(x => x.ID == IloscID));
                    }
                    poprzedni.Add(new PoprzednieDane { ID = IloscID, Value = okno_pozycji_sprzedazy.Ilosc });

                    if (poprzedni.Exists(x => x.ID == StawkaID))
                    {
                        poprzedni.Remove(poprzedni.Find(x => x.ID == StawkaID));
                    }
                    // The rate is stored as a one-character string, which Value[0] reads back the
                    // next time the dialog opens.
                    poprzedni.Add(new PoprzednieDane { ID = StawkaID, Value = okno_pozycji_sprzedazy.StawkaVAT.ToString() });
                }

            }
        }
        #endregion //DF_UI_SPRZEDAZ_Zwrot

        private void btnSprzedazSkKopiaParagonu_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                // A bare "CR" command with no dialog or parameters.
                CmdBuilder.BasicCommand("CR");
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Stores the raw text; no number check happens here.
        /// </summary>
        private void _naglowekLiczbaLinii_TextChanged(object sender, EventArgs e)
        {
            this.NumberOfLines = textBox_naglowekLiczbaLinii.Text;
        }

        private void _naglowekLiczbaZnakow_TextChanged(object sender, EventArgs e)
        {
            this.charsPerLine = textBox__naglowekLiczbaZnakow.Text;
        }

        /// <summary>
        /// A reply of "ERROR" from GetPrinterTime() ends the handler without a dialog. Otherwise
        /// the device time is appended to the dialog title.
        /// </summary>
        private void btnOgolneCzas_Click(object sender, EventArgs e)
        {
            string _czas_DF = "";

            _czas_DF = GetPrinterTime();
            if (_czas_DF != "ERROR")
            {
                // The dialog opens with the PC's current date and time.
                OKNO_DATACZAS okno = new OKNO_DATACZAS(OK, Anuluj);
                okno.LabelGodzina = lang.getValue(6, 21);
                okno.LabelData = lang.getValue(6, 20);
                okno.NazwaOkna = lang.getValue(6, 19) + _czas_DF;
                okno.Aktualizuj_Elementy_Okna();
                DialogResult rozmiar = okno.ShowDialog();
                if(rozmiar == DialogResult.OK)
                {
                    // Order is seconds, minutes, hours, then day, month and two-digit year, all
                    // from the dialog. Example: "I05,30,14;07,03,24".
                    string w_czas = "I" + okno.Sekunda.ToString("D2") + "," + okno.Minuta.ToString("D2") + "," + okno.Godzina.ToString("D2") + ";" +
                        okno.Dzien.ToString("D2") + "," + okno.Miesiac.ToString("D2") + "," + okno.Rok.ToString("D2");
                    CmdBuilder.BasicCommand(w_czas);
                    wyslijDoDF();
                }
            }
        }

        /// <summary>
        /// Writes the header lines. Text is taken from each LiniaNaglowka, interior blank lines are
        /// turned into a single space, and the lines are sent in an "h" frame that skips empty
        /// ones.
        /// </summary>
        private void btnOgolneNaglowekSet_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                // One slot per header line. The first _maxLnNaglowka controls of _naglowekGroupBox
                // are read by index, and the code relies on them being LiniaNaglowka.
                string[] naglowek = new string[_maxLnNaglowka];

                // IsOnline picks which form of the same control's text is used: LiniaDlaOnline()
                // or LiniaDlaDF().
                if (daneDrukarki.IsOnline)
                {
                    for (int i = 0; i < _maxLnNaglowka; i++)
                    {
                        LiniaNaglowka l = _naglowekGroupBox.Controls[i] as LiniaNaglowka;
                        naglowek[i] = l.LiniaDlaOnline();
                    }
                }
                else
                {
                    for (int i = 0; i < _maxLnNaglowka; i++)
                    {
                        LiniaNaglowka l = _naglowekGroupBox.Controls[i] as LiniaNaglowka;
                        naglowek[i] = l.LiniaDlaDF();
                    }
                }

                // usuwanie nadmiarowe linii
                for (int j = 0; j < 4; j++)
                {
                    for (int i = 0; i < _maxLnNaglowka; i++)
                    {
                        // pozostaw puste tylko 2 ostatnie
                        if (i < _maxLnNaglowka - 2)
                        {
                            if (naglowek[i] == "")
                            {
                                // The check above keeps i + 2 at most _maxLnNaglowka - 1, so the
                                // look-ahead stays in range, and the last two slots are never
                                // changed.
                                if (naglowek[i + 1] != "" || naglowek[i + 2] != "")
                                {
                                    naglowek[i] = " ";
                                }
                            }
                        }
                    }
                }

                // The frame holds 'h', then the first line even when it is empty, then an LF and
                // the text for each later non-empty line. Lines still empty after the filling are
                // dropped: trailing ones, and the first lines of a run of more than eight.
                CmdBuilder.ESCMFB(true);
                CmdBuilder.Char('h');
                for (int i = 0; i < _maxLnNaglowka; i++)
                {
                    if (i == 0)
                    {
                        CmdBuilder.Parameter(naglowek[i]);
                    }
                    else
                    {
                        if (naglowek[i] != "")
                        {
                            CmdBuilder.LF();
                            CmdBuilder.Parameter(naglowek[i]);
                        }
                    }
                }
                CmdBuilder.ESCMFE();
                wyslijDoDF();
            }

        }

        /// <summary>
        /// Loads header lines from an XML file chosen by the user. All lines are cleared first.
        /// Then, for each root NAGLOWEK element, LICZBA_LINII lines are read from the nodes
        /// Linia_1, Linia_2 and so on.
        /// </summary>
        private void btnOgolneNaglowekZPliku_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            DialogResult result = DialogResult.None;

            dialog.Filter = "Plik XML| *.xml";
            dialog.DefaultExt = "xml";
            result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    doc.XmlResolver = null;
                    doc.Load(dialog.FileName);
                    XmlNodeList JobElements = doc.SelectNodes("/NAGLOWEK");
                    int LiczbaLini;
                    int numerLinii;
                    LiniaNaglowka linia;
                    string liniaZDanymi;

                    // Clearing happens before parsing, so a file that fails halfway leaves earlier
                    // lines filled and the rest empty. Only the text is cleared; format and
                    // alignment keep their old values until overwritten.
                    clearAllLines();

                    foreach (XmlNode Jobs in JobElements)
                    {
                        // The count is capped at the number of controls in the group box. A
                        // missing node or a non-number throws and reaches the catch below.
                        LiczbaLini = Convert.ToInt16(Jobs.SelectSingleNode("LICZBA_LINII").InnerText);
                        if (LiczbaLini > _naglowekGroupBox.Controls.Count) LiczbaLini = _naglowekGroupBox.Controls.Count;
                        for (numerLinii = 0; numerLinii < LiczbaLini; numerLinii++)
                        {
                            linia = _naglowekGroupBox.Controls[numerLinii] as LiniaNaglowka;
                            // Each value holds the format digit at position 0, the alignment digit
                            // at position 2 and the text from position 4; positions 1 and 3 are
                            // skipped. Example: "2;1;ABC" gives FormatId 2, WyrownanieId 1 and
                            // text "ABC". A value of four characters or fewer leaves the text
                            // empty, and one shorter than three throws into the catch.
                            liniaZDanymi = Jobs.SelectSingleNode("Linia_" + (numerLinii + 1).ToString()).InnerText;
                            if (liniaZDanymi.Length > 4) linia.Linia = liniaZDanymi.Substring(4);
                            linia.FormatId = Convert.ToInt16(liniaZDanymi.Substring(0, 1));
                            linia.WyrownanieId = Convert.ToInt16(liniaZDanymi.Substring(2, 1));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while loading, parsing or converting shows one message with the
                    // exception text appended.
                    UIThreadMsg(lang.getValue(1, 27) + "\r\n " + lang.getValue(1, 18) + ex);
                }
            }
        }

        /// <summary>
        /// Empties the text of every control in the group box. Format and alignment are untouched,
        /// and the loop relies on every control being a LiniaNaglowka.
        /// </summary>
        private void clearAllLines()
        {
            foreach (Control c in _naglowekGroupBox.Controls)
            {
                LiniaNaglowka linia;
                linia = c as LiniaNaglowka;
                linia.Linia = String.Empty;
            }
        }

        private void cboCodePage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The stored Code_Page and Protocol both take the combo text; the config is written
            // only while START is false.
            Code_Page = cboCodePage.Text;
            Protocol.SetCodePage(cboCodePage.Text);
            if (!START) Zapisz_do_Config();
        }

        #region DF_UI_OGOLNE
        //------------------Ogólne

        private void btnOgolneNaglowekCentrujAll_Click(object sender, EventArgs e)
        {
            // Calls SetCenter() on every control in the group box, not only on the first
            // _maxLnNaglowka.
            int countControls = _naglowekGroupBox.Controls.Count;
            for (int i = 0; i < countControls; i++)
            {
                LiniaNaglowka linia;
                linia = _naglowekGroupBox.Controls[i] as LiniaNaglowka;
                linia.SetCenter();
            }
        }

        /// <summary>
        /// Reads the header from the device on a worker thread. "Ln" is sent and the reply is split
        /// on '\n'. The count from WypełnioneLinieNaglowka decides how many controls receive a
        /// line, each with format and alignment reset to 0.
        /// </summary>
        private void btnOgolneNaglowekLoadDF_Click(object sender, EventArgs e)
        {
            string _naglowek;
            // This starting value is replaced inside the thread by the count taken from the reply.
            int LiczbaLiniiNaglowka = Convert.ToInt16(textBox_naglowekLiczbaLinii.Text);
            OperacjeNaLinii _operacjeNaLinie = new OperacjeNaLinii();

            // Only one worker runs at a time. A live _watek shows a message and returns; a
            // finished one is joined, which returns at once, before _watek is replaced.
            if (_watek != null)             // co się stanie gdy wątek jeszcze pracuje i kliknie się ponownie?
            {
                if (_watek.IsAlive)        // jeżeli wątek się jeszcze nie zakończył - to nie można zacząć nowego
                {
                    UIThreadMsg(lang.getValue(1, 19));
                    return;
                }
                _watek.Join();          // poczekaj na zakończenie wątku i zrób porządki
            }
            _watek = new Thread(delegate ()
            {

                CmdBuilder.BasicCommand("Ln");
                _naglowek = Odczytaj_zDF(paramType.NormalParam);
                // A reply of "ERROR" leaves all header lines unchanged.
                if (_naglowek != "ERROR")
                {
                    string[] lines = _naglowek.Split(new char[] { '\n' });
                    LiczbaLiniiNaglowka = _operacjeNaLinie.WypełnioneLinieNaglowka(lines);
                    if (LiczbaLiniiNaglowka > 0)
                        for (int i = 0; i < LiczbaLiniiNaglowka; i++)
                        {
                            LiniaNaglowka linia;
                            linia = _naglowekGroupBox.Controls[i] as LiniaNaglowka;
                            // lines[i] is read by index, so the count from WypełnioneLinieNaglowka
                            // must not exceed lines.Length or the number of controls.
                            linia.Linia = lines[i];
                            linia.FormatId = 0;
                            linia.WyrownanieId = 0;
                        }
                }
            });
            _watek.Start();
        }

        /// <summary>
        /// Zmiana strony kodowej
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_zmianaStronyKodowej_Click(object sender, EventArgs e)
        {
            // Sets the device code page. Protocol switches to the same value only after both the
            // set and the save are answered "OK".
            if (notBusy(true))
            {
                int wartosc = 0;
                // The combo index maps to the number sent as "code_page"; any other index leaves
                // it at 0.
                switch (cboCodePage.SelectedIndex)
                {
                    case 0:
                        wartosc = 16;
                        break;
                    case 1:
                        wartosc = 19;
                        break;
                    case 2:
                        wartosc = 18;
                        break;
                }

                string odp = "";
                // SelectedIndex is read on the UI thread before the worker starts, so the worker
                // uses only the captured wartosc.
                _watek = new Thread(delegate ()
                {
                    CmdBuilder.ConfigSet("code_page", wartosc.ToString(), true);
                    odp = Odczytaj_zDF(paramType.NormalParam);
                    if (odp == "OK")
                    {
                        CmdBuilder.ConfigSave(true);
                        odp = Odczytaj_zDF(paramType.NormalParam);
                        if (odp == "OK")
                        {
                            // If either reply is not "OK", Protocol keeps its previous code page
                            // and no message is shown.
                            Protocol.SetCodePage(wartosc);
                            UIThreadMsg(lang.getValue(2, 39));
                        }
                    }
                });
                _watek.Start();
            }
        }

        /// <summary>
        /// Static trailer. OK sends "tS" with ten dialog lines, each followed by LF. Abort sends
        /// "tS" with three "C0" entries separated by LF. Any other result sends nothing.
        /// </summary>
        private void btnOgolneTrailerStatyczny_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                OKNO_TRAILER okno_trailer = new OKNO_TRAILER(MaxDlugLini, OK, Anuluj, lang.getValue(2, 35), _langID);
                DialogResult odp = okno_trailer.ShowDialog();
                if (odp == DialogResult.OK)
                {
                    CmdBuilder.ESCMFB(true);
                    CmdBuilder.Parameter("tS");
                    // Exactly ten entries are read from LinieTraielra, so the dialog must supply
                    // at least ten.
                    for (int i = 0; i < 10; i++)
                    {
                        CmdBuilder.Parameter(okno_trailer.LinieTraielra[i]);
                        CmdBuilder.LF();
                    }
                    CmdBuilder.ESCMFE();
                    wyslijDoDF();
                }
                if (odp == DialogResult.Abort)
                {
                    CmdBuilder.ESCMFB(true);
                    CmdBuilder.Parameter("tS");
                    CmdBuilder.Parameter("C0");
                    CmdBuilder.LF();
                    CmdBuilder.Parameter("C0");
                    CmdBuilder.LF();
                    CmdBuilder.Parameter("C0");
                    CmdBuilder.ESCMFE();
                    wyslijDoDF();
                }
            }
        }

        /// <summary>
        /// Uploads a BMP image to the device. The file is read, width and height are taken from its
        /// header, and on a worker thread the image is cut into 128-byte packets sent between "FG"
        /// and "FF".
        /// </summary>
        private void button_graf_wczytaj_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                OpenFileDialog dialog = new OpenFileDialog();
                DialogResult result = DialogResult.None;

                dialog.Filter = "Bitmap| *.bmp";
                dialog.DefaultExt = "bmp";
                result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    OKNO_WCZYTAJ_GRAFIKE _grafika = new OKNO_WCZYTAJ_GRAFIKE(OK, Anuluj);
                    DialogResult odp;
                    odp = _grafika.ShowDialog();
                    if (odp == DialogResult.OK)
                    {
                        byte[] monoBmp = File.ReadAllBytes(dialog.FileName);
                        // Offsets 18 and 22 hold the 32-bit width and height fields of the BMP
                        // info header.
                        int x = BitConverter.ToInt32(monoBmp, 18);
                        int y = BitConverter.ToInt32(monoBmp, 22);

                        // Bytes per row (a part byte holds the last x % 8 pixels), rounded up to a
                        // multiple of 4 to match BMP row padding. Four increments are always
                        // enough. Example: x = 200 gives 25, which becomes 28.
                        int stride = (x + 7) / 8;
                        for (int c = 0; c < 4; c++)
                        {
                            // DF wymaga zaokrąglenia stride do wielokrotości 4
                            if (stride % 4 != 0)
                                stride++;
                        }

                        string ODP = "";
                        _watek = new Thread(delegate ()
                        {
                            // Packets are built on the worker thread. More than 600 packets, over
                            // 76,800 bytes of image data, stops the upload with a message before
                            // anything is sent.
                            PaczkaGrafiki[] paczkaDoWyslania = przygotujGrafikeDoWysłania(monoBmp, x, y, stride);
                            int MAX_ILE_PACZEK = 600;

                            if (paczkaDoWyslania.Length > MAX_ILE_PACZEK)
                            {
                                UIThreadMsg(lang.getValue(2, 376) + "(" + paczkaDoWyslania.Length + " > " + MAX_ILE_PACZEK + ")");
                                return;
                            }

                            // "FG" must be answered "OK" before any packet is sent; otherwise the
                            // thread ends without a message.
                            CmdBuilder.BasicCommand("FG");
                            ODP = Odczytaj_zDF();
                            if (ODP == "OK")
                            {
                                int b = 0;
                                foreach (PaczkaGrafiki paczka in paczkaDoWyslania)
                                {
                                    // Wyslij() sends one packet and returns whether the reply was
                                    // good. b counts the packets accepted so far and is shown in
                                    // the message when one fails.
                                    if (!paczka.Wyslij())  // Wyślij +  Sprawdź odpowiedź 
                                    {
                                        UIThreadMsg(lang.getValue(2, 374) + b.ToString());
                                        break;
                                    }
                                    b++;
                                }
                                // FF, which closes the upload, and the optional storage in memory
                                // under a number are sent only when every packet has gone through,
                                // from this thread (wyslijDoDF would find it busy).
                                if (b == paczkaDoWyslania.Length) // jeżeli nie nastąpiło przerwanie w poprzedniej pętli
                                {
                                    CmdBuilder.BasicCommand("FF");
                                    Odczytaj_zDF();
                                    // The storage frame "#W1" is sent only when the number entered
                                    // in the second dialog is above 0. The replies to FF and to
                                    // that frame are read but not checked.
                                    if (_grafika.NrGrafikiPamNv > 0)
                                    {
                                        CmdBuilder.ESCMFB(true);
                                        CmdBuilder.Parameter("#W1");
                                        CmdBuilder.LF();
                                        CmdBuilder.Parameter(_grafika.NrGrafikiPamNv.ToString());
                                        CmdBuilder.LF();
                                        CmdBuilder.ESCMFE();
                                        Odczytaj_zDF();
                                    }
                                    UIThreadMsg(lang.getValue(2, 375));
                                }
                                else
                                    UIThreadMsg(lang.getValue(2, 374) + b.ToString());
                            }
                        });
                        _watek.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Turns a BMP file's bytes into 128-byte packets of pixel data with row padding removed,
        /// for the upload thread above.
        /// </summary>
        private PaczkaGrafiki[] przygotujGrafikeDoWysłania(byte[] monoBmp, int x, int y, int stride)
        {
            //******************  Gotowanie bmp do wysłania  *********************
            long total = (x + 7) / 8 * y;
            // total counts unpadded bytes: (x + 7) / 8 per row times y rows, e.g. 25 * 100 = 2500
            // for a 200 by 100 image. The header length is the byte at offset 10, the low byte of
            // the pixel-data offset. A monochrome file with a 40-byte info header and two palette
            // entries has 14 + 40 + 8 = 62.
            int naglLen = monoBmp[10];

            #region zapisuje do tablicy same dane obrazu
            // Everything after that offset is copied. For a file with no trailing bytes this is
            // the padded size, e.g. 28 * 100 = 2800 for the image above.
            byte[] bmpData = new byte[monoBmp.Length - naglLen];
            for (int i = 0; i < monoBmp.Length - naglLen; i++)
                bmpData[i] = monoBmp[i + naglLen];
            #endregion

            #region usuwam z tablicy danych 0 na końcu szerokości obrazka jeżeli x nie dzieli się na 8 (stride != długość danych)
            // When rows already end on a 4-byte boundary, as with x = 256 giving 32 bytes, the
            // data equals total and is kept as is.
            int xBits = (x + 7) / 8;
            // BMP rows are padded to a multiple of 4 bytes. When the file holds more data than
            // total, the padding bytes at the end of each row are dropped. Example: x = 200 gives
            // xBits = 25 and stride = 28, so 25 bytes are kept and 3 skipped per row.
            if (bmpData.Length > total) // czy dane są dłuższe niż sam obraz
            {
                #region algorytm usuwania elementów
                // remainingNr is the padding per row, and take equals xBits, the number of bytes
                // kept per row.
                int remainingNr = stride - xBits;
                int take = stride - remainingNr;
                int count = 0;
                int which = 0;
                byte[] tmp = new byte[total];

                // The inner loop copies a whole row before which is checked again; total is y rows
                // of take bytes, so tmp is filled exactly.
                while (which < total)
                {
                    for (int i = 0; i < take; i++)
                    {
                        tmp[which] = bmpData[count];
                        count++;
                        which++;
                    }
                    // count skips the padding after each copied row, so it points at the start of
                    // the next row in the file.
                    count += remainingNr;
                }
                bmpData = tmp;
                #endregion
            }
            #endregion

            // Example: 2500 bytes give 19 full packets of 2432 bytes and a last one of 68, so 20
            // packets in all.
            int iloscPelnychPaczek = bmpData.Length / 128;
            int ileZostałoWOstatniejPaczce = bmpData.Length % 128;

            int iloscPaczek = iloscPelnychPaczek;
            if (ileZostałoWOstatniejPaczce > 0)
                iloscPaczek++;  //+1 bo jedna będzie niepełna - będzie miała resztę z (d.Lenght mod 128)

            // Each packet is created with the shared Protocol before any bytes are added.
            PaczkaGrafiki[] paczkaDoWyslania = new PaczkaGrafiki[iloscPaczek];
            for (int k = 0; k < iloscPaczek; k++)
                paczkaDoWyslania[k] = new PaczkaGrafiki(Protocol);

            int iterator = 0;
            for (int d = 0; d < iloscPaczek; d++)
            {
                for (int b = 0; b < 128; b++)
                {
                    // iterator is the absolute byte index; the break fires only in the last,
                    // partial packet.
                    iterator = d * 128 + b;
                    if (iterator >= bmpData.Length)                     // zapobiegnie wyjściu poza zakres tablicy
                        break;
                    paczkaDoWyslania[d].Add(bmpData[iterator]);
                }
            }
            //******************  Gotowanie bmp do wysłania  *********************
            return paczkaDoWyslania;
        }

        /// <summary>
        /// Deletes a stored graphic by sending "(E" plus the number exactly as typed.
        /// </summary>
        private void button_graf_usun_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                oknoInput input = new oknoInput(OK, Anuluj);
                input.NazwaOkna = "Usuwanie grafiki";
                input.Labels = new string[] { "Numer" };
                input.InputCollection = new oknoInput.Type[] { oknoInput.Type.txt };
                input.SetInputText(1, "1");
                if (input.ShowDialog() == DialogResult.OK)
                {
                    CmdBuilder.BasicCommand("(E" + input.GetStringParam(1));
                    wyslijDoDF();
                }
            }
        }

        /// <summary>
        /// Prints a stored graphic with a frame of "(P" plus the number, "B", okno.CommandChar and
        /// "0", separated by LF.
        /// </summary>
        private void button_graf_wydruk_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                OKNO_COMBO_WARTOSC okno = new OKNO_COMBO_WARTOSC(OK, Anuluj);

                okno.LabelCombo = "Wyrówanie";
                okno.LabelTextbox = "Numer grafiki";
                okno.NazwaOkna = "Wydruk grafiki";
                string[] com = new string[3];
                com[0] = "C (centruj)";
                com[1] = "L (lewo)";
                com[2] = "R (prawo)";

                okno.ComboList = com;
                okno.Textbox = "1";

                DialogResult odp = okno.ShowDialog();
                if (odp == DialogResult.OK)
                {
                    CmdBuilder.ESCMFB(true);
                    CmdBuilder.Parameter("(P" + okno.Textbox);
                    CmdBuilder.LF();
                    CmdBuilder.Parameter("B");
                    CmdBuilder.LF();
                    CmdBuilder.Parameter(okno.CommandChar);
                    CmdBuilder.LF();
                    CmdBuilder.Parameter("0");
                    CmdBuilder.ESCMFE();
                    wyslijDoDF();
                }
            }
        }

        /// <summary>
        /// Clears the fiscal-print graphic setting, and on online devices also graph.bhead_inv,
        /// then saves; one wyslijDoDF() follows these calls. The first ConfigSet passes true and
        /// the later calls false, the same split as ESCMFB(true) and the calls after it.
        /// </summary>
        private void button_fisk_off_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                CmdBuilder.ConfigSet("graph.bhead_fiscal", "0", true);

                if (daneDrukarki.IsOnline)
                    CmdBuilder.ConfigSet("graph.bhead_inv", "0", false);

                CmdBuilder.ConfigSave(false);
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Same as the fiscal version but for graph.bhead_nonfiscal, with no online-only setting.
        /// </summary>
        private void button_niefisk_off_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                CmdBuilder.ConfigSet("graph.bhead_nonfiscal", "0", true);
                CmdBuilder.ConfigSave(false);
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Sends the typed graphic number to graph.bhead_fiscal and, on online devices, to
        /// graph.bhead_inv, then saves in the same send.
        /// </summary>
        private void button_fisk_on_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                oknoInput input = new oknoInput(OK, Anuluj);
                input.NazwaOkna = "Ustawanie grafiki dla wydruków fiskalnych";
                input.Labels = new string[] { "Numer" };
                input.InputCollection = new oknoInput.Type[] { oknoInput.Type.txt };
                input.SetInputText(1, "1");
                if (input.ShowDialog() == DialogResult.OK)
                {
                    CmdBuilder.ConfigSet("graph.bhead_fiscal", input.GetStringParam(1), true);

                    if (daneDrukarki.IsOnline)
                        CmdBuilder.ConfigSet("graph.bhead_inv", input.GetStringParam(1), false);

                    CmdBuilder.ConfigSave(false);
                    wyslijDoDF();
                }
            }
        }

        /// <summary>
        /// Non-fiscal counterpart: only graph.bhead_nonfiscal is set before the save.
        /// </summary>
        private void button_niefisk_on_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                oknoInput input = new oknoInput(OK, Anuluj);
                input.NazwaOkna = "Ustawanie grafiki dla wydruków niefiskalnych";
                input.Labels = new string[] { "Numer" };
                input.InputCollection = new oknoInput.Type[] { oknoInput.Type.txt };
                input.SetInputText(1, "1");
                if (input.ShowDialog() == DialogResult.OK)
                {
                    CmdBuilder.ConfigSet("graph.bhead_nonfiscal", input.GetStringParam(1), true);
                    CmdBuilder.ConfigSave(false);
                    wyslijDoDF();
                }
            }
        }

        /// <summary>
        /// Dispatches menu clicks by comparing the clicked item's text with the lang texts that
        /// btnParametryDruku_Click put in the menu. Only clicks whose source control is
        /// btnParametryDruku are handled.
        /// </summary>
        private void cmsOgolne_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ContextMenuStrip cms = sender as ContextMenuStrip;
            Control c = cms.SourceControl;
            string p = e.ClickedItem.Text;
            #region parametry_Drukowania

            if (c == btnParametryDruku)
            {
                if (p == lang.getValue(2, 29))
                    SetPaperSize();
                if (p == lang.getValue(2, 30))
                    SetPaperFont();
            }
            #endregion //parametry_Druki
        }
        /// <summary>
        /// The menu is cleared and refilled on every click, so it holds just these two items when
        /// shown.
        /// </summary>
        private void btnParametryDruku_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                cmsOgolne.Items.Clear();
                cmsOgolne.Items.Add(lang.getValue(2, 29));  //"Parametry_papieru");
                cmsOgolne.Items.Add(lang.getValue(2, 30)); // "Czcionka_papier");

                CmsShow(btnParametryDruku, cmsOgolne);
            }
        }

        /// <summary>
        /// The single-combo choice in Param1 is sent as printer.paper on a worker thread. The save
        /// follows only if the set reply is not "ERROR", and the save reply is read but not used.
        /// </summary>
        private void SetPaperSize()
        {
            oknoSkInput input = new oknoSkInput(OK, Anuluj);
            input.SetSingleCombo();
            input.NazwaOkna = lang.getValue(2, 28);
            input.LabParam1 = lang.getValue(2, 29);
            input.ParamValuesCombo1 = new string[] { "0 - " + lang.getValue(2, 31), "1 - " + lang.getValue(2, 32) };

            if (input.ShowDialog() != DialogResult.OK) return;

            _watek = new Thread(delegate ()
            {
                CmdBuilder.ConfigSet("printer.paper", input.Param1, true);
                string odpowiedz = Odczytaj_zDF(paramType.NormalParam);
                if (odpowiedz != "ERROR")
                {
                    CmdBuilder.ConfigSave(true);
                    odpowiedz = Odczytaj_zDF(paramType.NormalParam);
                }
            });
            _watek.Start();
        }
        #endregion //DF_UI_OGOLNE
    }

}
