/*
 * Button handlers for the main window's sales section, built on one shared pattern. Each handler
 * first checks notBusy(true), then opens a dialog filled with defaults and localized labels from
 * lang, and on OK builds a command through CmdBuilder and hands it to wyslijDoDF. A builder
 * sequence starts with ESCMFB(true), adds parameters and separators in a fixed order, and closes
 * with ESCMFE before sending. daneDrukarki picks the dialog layout and the command format per
 * country, and the poprzedni list keeps the last values entered under string IDs. The
 * example-document buttons instead start a thread on _watek that runs RunIn over CreateIN output,
 * and holding Ctrl lets the user choose how many documents to generate.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Simple_Tool
{
    public partial class GlowneOkno : Form
    {
        #region Methodss

        /// <summary>
        /// Builds a command that cancels a sale line, priced as quantity times unit price. The
        /// dialog is prefilled from the Sprz* entries in poprzedni when they exist. This handler
        /// only reads those entries and never writes them back.
        /// </summary>
        private void btnSprzedazAnulujPozycje_Click(object sender, EventArgs e)
        {
            // When notBusy(true) reports false, the handler returns before any dialog opens or
            // command is built.
            if (notBusy(true) == false) return;

            // These keys look up earlier values in poprzedni. An entry found under a key replaces
            // the matching hard-coded default set below.
            string NazwaID = "SprzTowar";
            string CenaID = "SprzCena";
            string IloscID = "SprzIlosc";
            string StawkaID = "SprzStawka";

            OKNO_POZYCJI_SPRZEDAZY okno = new OKNO_POZYCJI_SPRZEDAZY(OK, Anuluj);
            okno.Nazwa = lang.getValue(4, 24);
            okno.Ilosc = "1";
            okno.Cena = "10,00";
            okno.Komentarz1 = "";
            okno.Komentarz2 = "";
            okno.StawkaVAT = 'A';
            okno.NazwaOkna = lang.getValue(4, 31);

            // Exists followed by Find walks the list twice. Find returns the first entry with that
            // ID.
            if (poprzedni.Exists(x => x.ID == NazwaID))
            {
                PoprzednieDane pd = poprzedni.Find(x => x.ID == NazwaID);
                okno.Nazwa = pd.Value;
            }
            if (poprzedni.Exists(x => x.ID == CenaID))
            {
                PoprzednieDane pd = poprzedni.Find(x => x.ID == CenaID);
                okno.Cena = pd.Value;
            }
            if (poprzedni.Exists(x => x.ID == IloscID))
            {
                PoprzednieDane pd = poprzedni.Find(x => x.ID == IloscID);
                okno.Ilosc = pd.Value;
            }
            if (poprzedni.Exists(x => x.ID == StawkaID))
            {
                PoprzednieDane pd = poprzedni.Find(x => x.ID == StawkaID);
                // Only the first character of the stored text is used as the VAT rate letter.
                okno.StawkaVAT = pd.Value[0];
            }

            // On SK printers the dialog is switched by SetSK(false), and the first comment field
            // gets its own localized label and default text.
            if (daneDrukarki.IsSK)
            {
                okno.SetSK(false);
                okno.LabelKomentarz1 = lang.getValue(4, 202);
                okno.Komentarz1 = lang.getValue(4, 203);
            }

            // Aktualizuj_Elementy_Okna is called after all properties are set and before
            // ShowDialog.
            okno.Aktualizuj_Elementy_Okna();
            DialogResult WynikOkna = okno.ShowDialog();

            if (WynikOkna == DialogResult.OK)
            {
                double Ilosc = 0;
                double Cena = 0;

                // Alternatives are tried in order at each position, so a comma decimal wins, then
                // a dot decimal, then an integer. For example, "2,5 kg" matches "2,5", and "12"
                // matches only through the third alternative.
                Regex numeric = new Regex(@"[0-9]+\,[0-9]+|[0-9]+\.[0-9]+|[0-9]+");

                Match match2 = numeric.Match(okno.Ilosc);
                // The comma is swapped for a dot and the text is parsed with the invariant
                // culture, so "2,5" becomes 2.5. If nothing matches, the empty string fails to
                // parse and TryParse leaves Ilosc at 0.
                double.TryParse(match2.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Ilosc);
                match2 = numeric.Match(okno.Cena);
                double.TryParse(match2.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Cena);

                string kwotaAnulowania = string.Empty;
                // The SK branch sends the quantity and price as two-decimal numbers on separate LF
                // lines, plus only the first comment. The default branch sends the raw quantity
                // text, " * " and the price on one line, with both comments after LFCR breaks.
                switch (daneDrukarki.Country)
                {
                    case "SK":
                        CmdBuilder.ESCMFB(true);
                        CmdBuilder.Parameter('D' + okno.Nazwa);
                        CmdBuilder.LF(Ilosc.ToString("F2"));
                        CmdBuilder.LF(Cena.ToString("F2"));
                        CmdBuilder.LF(okno.Komentarz1);
                        CmdBuilder.ESCMFB1();
                        // The amount uses the parsed values and ToString("F2") in the current
                        // culture. For example, quantity 2 and price 10,00 give "c-20.00", or
                        // "c-20,00" under a culture that uses a comma decimal separator.
                        kwotaAnulowania = "c-" + (Ilosc * Cena).ToString("F2");
                        CmdBuilder.Parameter(kwotaAnulowania);
                        CmdBuilder.ESCMFB2();
                        CmdBuilder.Parameter(okno.StawkaVAT);
                        CmdBuilder.ESCMFE();
                        break;
                    default:
                        CmdBuilder.ESCMFB(true);
                        CmdBuilder.Parameter('D' + okno.Nazwa);
                        CmdBuilder.NUL();
                        // This sends the quantity exactly as typed, not the parsed number, so "2
                        // szt" is printed as "2 szt", while the amount below uses 2.
                        CmdBuilder.Parameter(okno.Ilosc);
                        CmdBuilder.Parameter(" * ");
                        CmdBuilder.Parameter(Cena.ToString("F2"));
                        CmdBuilder.LFCR();
                        CmdBuilder.Parameter(okno.Komentarz1);
                        CmdBuilder.LFCR();
                        CmdBuilder.Parameter(okno.Komentarz2);
                        CmdBuilder.ESCMFB1();
                        kwotaAnulowania = "c-" + (Ilosc * Cena).ToString("F2");
                        CmdBuilder.Parameter(kwotaAnulowania);
                        CmdBuilder.ESCMFB2();
                        CmdBuilder.Parameter(okno.StawkaVAT);
                        CmdBuilder.ESCMFE();
                        break;
                }
                // wyslijDoDF is called only after ESCMFE has closed the command.
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Builds a deposit command from a type letter, quantity and price, then saves the entered
        /// name, price and quantity in poprzedni. The next time it opens, the dialog is prefilled
        /// with those values.
        /// </summary>
        private void btnSprzedazKaucja_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            oknoKaucja okno = new oknoKaucja(OK, Anuluj);

            string NazwaID = "KaucjaTowar";
            string CenaID = "KaucjaCena";
            string IloscID = "KaucjaIlosc";

            okno.NazwaOkna = lang.getValue(4, 126);
            okno.LabelCombo = lang.getValue(4, 35);
            okno.LabelTextbox = lang.getValue(4, 36); ;
            // Two choices are offered, and the option shown first is the letter before each
            // localized description. The dialog's PolecenieChar supplies the letter used in the
            // command.
            okno.List = new string[] { ("a (" + lang.getValue(4, 46) + ")"), ("c (" + lang.getValue(4, 47) + ")") };
            okno.LabelNazwa = lang.getValue(4, 153);
            okno.LabelIlosc = lang.getValue(4, 154);
            okno.LabelCena = lang.getValue(4, 155);
            okno.Ilosc = "1";
            okno.Cena = "1,00";

            if (poprzedni.Exists(x => x.ID == NazwaID))
            {
                PoprzednieDane pd = poprzedni.Find(x => x.ID == NazwaID);
                okno.Nazwa = pd.Value;
            }
            if (poprzedni.Exists(x => x.ID == CenaID))
            {
                PoprzednieDane pd = poprzedni.Find(x => x.ID == CenaID);
                okno.Cena = pd.Value;
            }
            if (poprzedni.Exists(x => x.ID == IloscID))
            {
                PoprzednieDane pd = poprzedni.Find(x => x.ID == IloscID);
                okno.Ilosc = pd.Value;
            }

            DialogResult WynikOkna = okno.ShowDialog();
            if (WynikOkna == DialogResult.OK)
            {
                double Ilosc = 0;
                double Cena = 0;

                // The parsing works as in btnSprzedazAnulujPozycje_Click: the first numeric run is
                // taken and a comma decimal is accepted. Text that cannot be parsed counts as 0.
                Regex numeric = new Regex(@"[0-9]+\,[0-9]+|[0-9]+\.[0-9]+|[0-9]+");

                Match match2 = numeric.Match(okno.Ilosc);
                double.TryParse(match2.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Ilosc);
                match2 = numeric.Match(okno.Cena);
                double.TryParse(match2.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Cena);

                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter("r" + okno.PolecenieChar);
                CmdBuilder.ESCMFB1();
                // The raw quantity text and the formatted price are sent as "quantity * price".
                // The product follows after ESCMFB2, so quantity "3" and price "1,50" send the
                // product 4.50 in F2 format.
                CmdBuilder.Parameter(okno.Ilosc);
                CmdBuilder.Parameter(" * ");
                CmdBuilder.Parameter(Cena.ToString("F2"));
                CmdBuilder.ESCMFB2();
                CmdBuilder.Parameter((Ilosc * Cena).ToString("F2"));
                // The name line is added only when the field is not empty.
                if (okno.Nazwa != string.Empty)
                {
                    CmdBuilder.LF(okno.Nazwa);
                }
                CmdBuilder.ESCMFE();
                wyslijDoDF();

                // The old entry is removed before adding, so each ID holds at most one entry. The
                // raw text fields are stored as typed, not the parsed numbers.
                if (poprzedni.Exists(x => x.ID == NazwaID))
                {
                    poprzedni.Remove(poprzedni.Find(x => x.ID == NazwaID));
                }
                poprzedni.Add(new PoprzednieDane { ID = NazwaID, Value = okno.Nazwa });

                if (poprzedni.Exists(x => x.ID == CenaID))
                {
                    poprzedni.Remove(poprzedni.Find(x => x.ID == CenaID));
                }
                poprzedni.Add(new PoprzednieDane { ID = CenaID, Value = okno.Cena });

                if (poprzedni.Exists(x => x.ID == IloscID))
                {
                    poprzedni.Remove(poprzedni.Find(x => x.ID == IloscID));
                }
                poprzedni.Add(new PoprzednieDane { ID = IloscID, Value = okno.Ilosc });
            }
        }

        /// <summary>
        /// Sends a payment command. The dialog and the parameter layout depend on the printer
        /// country.
        /// </summary>
        private void btnSprzedazPlatnosc_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            switch (daneDrukarki.Country)
            {
                case "SK":
                    // The SK dialog starts with "1" and "cash" as defaults for the first two
                    // parameters. The combo offers the "a" and "c" choices.
                    Simple_Tool.SkUi.oknoSkInput o = new Simple_Tool.SkUi.oknoSkInput(OK, Anuluj);
                    o.SetPayment();
                    o.NazwaOkna = lang.getValue(4, 7);
                    o.LabParam1 = lang.getValue(4, 206);
                    o.LabParam2 = lang.getValue(4, 207);
                    o.LabParam3 = lang.getValue(4, 200);
                    o.LabParam4 = lang.getValue(4, 197);
                    o.Param1 = "1";
                    o.Param2 = "cash";
                    o.Param4 = "";
                    o.ParamValuesCombo1 = new string[] { ("a - " + lang.getValue(4, 198)), ("c - " + lang.getValue(4, 200)) };
                    // Cancelling the dialog returns from the whole handler, so nothing is built.
                    if (o.ShowDialog() != DialogResult.OK) return;

                    CmdBuilder.ESCMFB(true);
                    CmdBuilder.Parameter("R" + o.Param1);
                    CmdBuilder.LF(o.Param2);
                    CmdBuilder.ESCMFB1();
                    // Param3 and Param4 are written one after the other with no separator between
                    // them.
                    CmdBuilder.Parameter(o.Param3);
                    CmdBuilder.Parameter(o.Param4);
                    CmdBuilder.ESCMFE();
                    wyslijDoDF();
                    break;
                default:
                    OKNO_COMBO_WARTOSC okno = new OKNO_COMBO_WARTOSC(OK, Anuluj);
                    okno.NazwaOkna = lang.getValue(4, 7);
                    okno.LabelCombo = lang.getValue(4, 107);
                    okno.LabelTextbox = lang.getValue(4, 110);
                    okno.Textbox = "";
                    okno.LabelTextbox2 = lang.getValue(4, 110);
                    // There are fourteen payment entries. Each starts with its code, and
                    // CommandChar supplies the code sent after "R".
                    okno.ComboList = new string[] { "A (" + lang.getValue(4, 111) + ")",
                    "E (" + lang.getValue(4, 112) + ")",
                    "F (" + lang.getValue(4, 113) + ")",
                    "G (" + lang.getValue(4, 114) + ")",
                    "H (" + lang.getValue(4, 115) + ")",
                    "K (" + lang.getValue(4, 116) + ")",
                    "Q (" + lang.getValue(4, 142) + ")",
                    "Z (" + lang.getValue(4, 146) + ")",
                    "a (" + lang.getValue(4, 147) + ")",
                    "t (" + lang.getValue(4, 148) + ")",
                    "+A (" + lang.getValue(4, 149) + ")",
                    "+B (" + lang.getValue(4, 151) + ")",
                    "+N (" + lang.getValue(4, 150) + ")",
                    "+O (" + lang.getValue(4, 152) + ")",
                    };
                    DialogResult wynik = okno.ShowDialog();
                    if (wynik == DialogResult.OK)
                    {
                        CmdBuilder.ESCMFB(true);
                        // The command is "R" followed by the chosen code and the first text box,
                        // with no separator between them. The second text box goes on its own LF
                        // line only when it is not empty.
                        CmdBuilder.Parameter("R" + okno.CommandChar + okno.Textbox);
                        if (okno.Textbox2 != string.Empty)
                            CmdBuilder.LF(okno.Textbox2);
                        CmdBuilder.ESCMFE();
                        wyslijDoDF();
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends a footer command. SK printers get a single free-text line, and other printers get
        /// a predefined footer code with its parameters.
        /// </summary>
        private void btnSprzedazStopka_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            switch (daneDrukarki.Country)
            {
                case "SK":
                    OKNO_JEDNA_WARTOSC okno = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
                    okno.NazwaOkna = lang.getValue(4, 213);
                    okno.Label = lang.getValue(2, 136);
                    okno.Aktualizuj_Elementy_Okna();
                    if (okno.ShowDialog() != DialogResult.OK) return;

                    // BasicCommand builds the whole SK footer command from "S" and the typed text.
                    CmdBuilder.BasicCommand("S" + okno.Textbox);
                    wyslijDoDF();
                    break;
                default:

                    OKNO_STOPKA okno2 = new OKNO_STOPKA(OK, Anuluj);
                    okno2.NazwaOkna = lang.getValue(4, 58);
                    okno2.L1 = lang.getValue(4, 107);
                    okno2.L2 = lang.getValue(4, 110);
                    okno2.IsOnline = daneDrukarki.IsOnline;
                    string opisy = "";
                    // One description is collected per entry in okno2.Kody, joined with ';'. Index
                    // i below 48 uses key 59+i, so 0 gives 59 and 47 gives 106. From 48 on, key
                    // 84+i is used, so 48 gives 132 and keys 107 to 131 are skipped.
                    for (int i = 0; i < okno2.Kody.Length; i++)
                    {
                        if (i < 48)
                        {
                            opisy = opisy + lang.getValue(4, 59 + i) + ";";
                        }
                        else
                        {
                            opisy = opisy + lang.getValue(4, 84 + i) + ";";
                        }
                    }
                    // The trailing ';' makes Split return one extra empty element. Opisy therefore
                    // has okno2.Kody.Length + 1 entries.
                    okno2.Opisy = opisy.Split(new char[] { ';' });
                    okno2.Aktualizuj_Elementy_Okna();
                    DialogResult WynikOkna3 = okno2.ShowDialog();
                    if (WynikOkna3 == DialogResult.OK)
                    {
                        CmdBuilder.ESCMFB(true);
                        CmdBuilder.Parameter("R" + okno2.KodPreDef);
                        // Parameters are separated by LF. The separator is placed only between
                        // them, so three parameters produce p0 LF p1 LF p2.
                        for (int j = 0; j < okno2.Parametry.Length; j++)
                        {
                            if (j > 0)
                            {
                                CmdBuilder.LF();
                            }
                            CmdBuilder.Parameter(okno2.Parametry[j]);
                        }
                        CmdBuilder.ESCMFE();
                        wyslijDoDF();
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends a currency conversion rate. The fields are 'c', an operator, the rate, the foreign
        /// currency after LF, then '-' and the base currency.
        /// </summary>
        private void btnSprzedazPrzeliczenieWaluty_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            OKNO_WALUTA okno = new OKNO_WALUTA(OK, Anuluj);
            okno.NazwaOkna = lang.getValue(4, 117);
            okno.Przelicznik = lang.getValue(4, 120);
            okno.WalutaObca = lang.getValue(4, 119);
            okno.WalutaPodstawowa = lang.getValue(4, 118);
            okno.L1 = lang.getValue(4, 121);
            okno.L2 = lang.getValue(4, 122);
            okno.L3 = lang.getValue(4, 123);
            okno.L5 = lang.getValue(4, 125);
            // With PlatnoscWaluta false, the dialog is set up without a payment amount, and L4 is
            // not assigned.
            okno.PlatnoscWaluta = false;
            okno.Aktualizuj_Elementy_Okna();
            DialogResult WynikOkna = okno.ShowDialog();
            if (WynikOkna == DialogResult.OK)
            {
                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter('c');
                // When ZmianaPrzelicznika is set, '*' is sent, otherwise '/'. The payment handler
                // below uses the opposite mapping.
                if (okno.ZmianaPrzelicznika) { CmdBuilder.Parameter('*'); }
                else { CmdBuilder.Parameter('/'); }
                CmdBuilder.Parameter(okno.Przelicznik);
                CmdBuilder.LF(okno.WalutaObca);
                CmdBuilder.Parameter('-');
                CmdBuilder.Parameter(okno.WalutaPodstawowa);
                CmdBuilder.ESCMFE();
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Sends a payment in foreign currency. It uses the same fields as the conversion command,
        /// with the prefix "ce" and the paid amount added on its own LF line.
        /// </summary>
        private void btnSprzedazPlatnoscWalua_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            OKNO_WALUTA okno = new OKNO_WALUTA(OK, Anuluj);
            okno.NazwaOkna = lang.getValue(4, 117);
            okno.Przelicznik = lang.getValue(4, 120);
            okno.WalutaObca = lang.getValue(4, 119);
            okno.WalutaPodstawowa = lang.getValue(4, 118);
            okno.L1 = lang.getValue(4, 121);
            okno.L2 = lang.getValue(4, 122);
            okno.L3 = lang.getValue(4, 123);
            okno.L4 = lang.getValue(4, 124);
            okno.L5 = lang.getValue(4, 125);
            okno.PlatnoscWaluta = true;
            // The dialog opens with a paid amount of "100,00", and the amount is always appended
            // to the command.
            okno.Wplata = "100,00";
            okno.Aktualizuj_Elementy_Okna();
            DialogResult WynikOkna = okno.ShowDialog();
            if (WynikOkna == DialogResult.OK)
            {
                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter("ce");
                // The operator here is inverted compared with the conversion and settlement
                // handlers: ZmianaPrzelicznika sends '/', otherwise '*'.
                if (okno.ZmianaPrzelicznika) { CmdBuilder.Parameter('/'); }
                else { CmdBuilder.Parameter('*'); }
                CmdBuilder.Parameter(okno.Przelicznik);
                CmdBuilder.LF(okno.WalutaObca);
                CmdBuilder.Parameter('-');
                CmdBuilder.Parameter(okno.WalutaPodstawowa);
                CmdBuilder.LF(okno.Wplata);
                CmdBuilder.ESCMFE();
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Sends a foreign-currency settlement with the "cr" prefix. It uses the same operator
        /// mapping as the conversion handler, and the amount field starts empty.
        /// </summary>
        private void btnSprzedazRozliczenieObce_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            OKNO_WALUTA okno = new OKNO_WALUTA(OK, Anuluj);
            okno.NazwaOkna = lang.getValue(4, 159);
            okno.Przelicznik = lang.getValue(4, 120);
            okno.WalutaObca = lang.getValue(4, 119);
            okno.WalutaPodstawowa = lang.getValue(4, 118);
            okno.L1 = lang.getValue(4, 121);
            okno.L2 = lang.getValue(4, 122);
            okno.L3 = lang.getValue(4, 123);
            okno.L4 = lang.getValue(4, 158);
            okno.L5 = lang.getValue(4, 125);
            okno.PlatnoscWaluta = true;
            okno.Wplata = "";
            okno.Aktualizuj_Elementy_Okna();
            DialogResult WynikOkna = okno.ShowDialog();
            if (WynikOkna == DialogResult.OK)
            {
                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter("cr");
                if (okno.ZmianaPrzelicznika) { CmdBuilder.Parameter('*'); }
                else { CmdBuilder.Parameter('/'); }
                CmdBuilder.Parameter(okno.Przelicznik);
                CmdBuilder.LF(okno.WalutaObca);
                CmdBuilder.Parameter('-');
                CmdBuilder.Parameter(okno.WalutaPodstawowa);
                // The amount line is added only when the user entered something.
                if (okno.Wplata != "")
                    CmdBuilder.LF(okno.Wplata);
                CmdBuilder.ESCMFE();
                wyslijDoDF();
            }
        }


        /// <summary>
        /// Generates example receipts on a background thread. A plain click makes one, and a click
        /// with Ctrl asks for a count.
        /// </summary>
        private void btnSprzedazParagonPrzyklad_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            bool wcisnietyCtrl = false;

            // The test requires exactly Ctrl. If Ctrl is held together with Shift or Alt, the
            // plain single-document path runs.
            if (ModifierKeys == Keys.Control)
            {
                wcisnietyCtrl = true;
            }

            if (wcisnietyCtrl == false)
            {
                // CreateIN is called inside the lambda, so the document data is generated on the
                // new thread, not on the UI thread. _watek keeps a reference only to the most
                // recently started thread.
                _watek = new Thread(() => RunIn(string.Empty, CreateIN(1, inGenType.Paragon)));
                _watek.Start();
            }
            else
            {

                OKNO_JEDNA_WARTOSC okno = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
                okno.NazwaOkna = lang.getValue(4, 176);
                okno.Label = "";
                okno.Aktualizuj_Elementy_Okna();
                DialogResult WynikOkna = okno.ShowDialog();
                if (WynikOkna == DialogResult.OK)
                {
                    // An empty entry returns early. A value that int.TryParse rejects starts no
                    // thread. A parsed zero or negative count is passed to CreateIN unchanged.
                    if (okno.Textbox == "") { return; }
                    int count;
                    if (int.TryParse(okno.Textbox, out count))
                    {
                        _watek = new Thread(() => RunIn(string.Empty, CreateIN(count, inGenType.Paragon)));
                        _watek.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Works like btnSprzedazParagonPrzyklad_Click, but generates cancelled receipts with
        /// inGenType.ParagonAnulowany.
        /// </summary>
        private void btnSprzedazParagonPrzykladAnulowany_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            bool wcisnietyCtrl = false;

            if (ModifierKeys == Keys.Control)
            {
                wcisnietyCtrl = true;
            }

            if (wcisnietyCtrl == false)
            {
                // A plain click generates one document on a new thread, which is stored in _watek.
                _watek = new Thread(() => RunIn(string.Empty, CreateIN(1, inGenType.ParagonAnulowany)));
                _watek.Start();
            }
            else
            {
                OKNO_JEDNA_WARTOSC okno = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
                okno.NazwaOkna = lang.getValue(4, 176);
                okno.Label = "";
                okno.Aktualizuj_Elementy_Okna();
                DialogResult WynikOkna = okno.ShowDialog();
                if (WynikOkna == DialogResult.OK)
                {
                    // Empty or non-integer input starts no thread.
                    if (okno.Textbox == "") { return; }
                    int count;
                    if (int.TryParse(okno.Textbox,out count))
                    {
                        _watek = new Thread(() => RunIn(string.Empty, CreateIN(count, inGenType.ParagonAnulowany)));
                        _watek.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Sends the buyer's tax number as a single BasicCommand prefixed with "j". The dialog is
        /// prefilled with a sample number.
        /// </summary>
        private void btnSprzedazNabywcaNIP_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            OKNO_JEDNA_WARTOSC okno = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
            okno.NazwaOkna = lang.getValue(4, 52);
            okno.Label = lang.getValue(4, 53);
            okno.Textbox = "111-222-33-44";
            okno.Aktualizuj_Elementy_Okna();
            DialogResult WynikOkna = okno.ShowDialog();
            if (WynikOkna == DialogResult.OK)
            {
                // The text is sent exactly as typed, including its dashes.
                CmdBuilder.BasicCommand("j" + okno.Textbox);
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Sends the buyer's name and address block. The first three lines are prefilled with
        /// sample text.
        /// </summary>
        private void btnSprzedazNabywcaNazwa_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            OKNO_NAZWA_NABYWCY okno = new OKNO_NAZWA_NABYWCY(OK, Anuluj);
            okno.NazwaOkna = lang.getValue(4, 54);
            okno.L1 = "Przykladowa Firma Sp. z o.o.";
            okno.L2 = "ul.Przykladowa 1";
            okno.L3 = "00-000 Miasto";
            okno.Aktualizuj_Elementy_Okna();
            DialogResult WynikOkna = okno.ShowDialog();
            if (WynikOkna == DialogResult.OK)
            {
                CmdBuilder.ESCMFB(true);
                // The first line follows the "i" prefix. Lines L2 to L6 each follow an LF even
                // when empty, and one more empty LF closes the block before ESCMFE.
                CmdBuilder.Parameter("i" + okno.L1);
                CmdBuilder.LF(okno.L2);
                CmdBuilder.LF(okno.L3);
                CmdBuilder.LF(okno.L4);
                CmdBuilder.LF(okno.L5);
                CmdBuilder.LF(okno.L6);
                CmdBuilder.LF();
                CmdBuilder.ESCMFE();
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Works like the receipt example button, but generates invoices with inGenType.Faktura.
        /// The count dialog uses title key 177.
        /// </summary>
        private void btnSprzedazFVatPrzyklad_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            bool wcisnietyCtrl = false;

            if (ModifierKeys == Keys.Control)
            {
                wcisnietyCtrl = true;
            }

            if (wcisnietyCtrl == false)
            {
                // A plain click generates one invoice on a new thread, which is stored in _watek.
                _watek = new Thread(() => RunIn(string.Empty, CreateIN(1, inGenType.Faktura)));
                _watek.Start();
            }
            else
            {
                OKNO_JEDNA_WARTOSC okno = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
                okno.NazwaOkna = lang.getValue(4, 177);
                okno.Label = "";
                okno.Aktualizuj_Elementy_Okna();
                DialogResult WynikOkna = okno.ShowDialog();
                if (WynikOkna == DialogResult.OK)
                {
                    // Empty or non-integer input starts no thread. A parsed count, including zero
                    // or a negative value, goes to CreateIN as is.
                    if (okno.Textbox == "") { return; }
                    int count;
                    if (int.TryParse(okno.Textbox, out count))
                    {
                        _watek = new Thread(() => RunIn(string.Empty, CreateIN(count, inGenType.Faktura)));
                        _watek.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Works like btnSprzedazFVatPrzyklad_Click, but generates cancelled invoices with
        /// inGenType.FakturaAnulowana.
        /// </summary>
        private void btnSprzedazFVatAnulowanaPrzyklad_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            bool wcisnietyCtrl = false;

            if (ModifierKeys == Keys.Control)
            {
                wcisnietyCtrl = true;
            }

            if (wcisnietyCtrl == false)
            {
                // CreateIN runs inside the lambda on the new thread. Each click replaces the
                // thread reference held in _watek.
                _watek = new Thread(() => RunIn(string.Empty, CreateIN(1, inGenType.FakturaAnulowana)));
                _watek.Start();
            }
            else
            {
                OKNO_JEDNA_WARTOSC okno = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
                okno.NazwaOkna = lang.getValue(4, 177);
                okno.Label = "";
                okno.Aktualizuj_Elementy_Okna();
                DialogResult WynikOkna = okno.ShowDialog();
                if (WynikOkna == DialogResult.OK)
                {
                    // Empty or non-integer input starts no thread.
                    if (okno.Textbox == "") { return; }
                    int count;
                    if (int.TryParse(okno.Textbox, out count))
                    {
                        _watek = new Thread(() => RunIn(string.Empty, CreateIN(count, inGenType.FakturaAnulowana)));
                        _watek.Start();
                    }
                }
            }
        }

#endregion Methodss
    }
}
