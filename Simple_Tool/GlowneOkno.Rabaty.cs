/*
 * Builds the fiscal-printer command frames for discounts and surcharges and hands each one to
 * wyslijDoDF. A frame can be by amount or by percent, and can apply to one item, the receipt total
 * or one tax-rate group; a cancel button sends its own frame. Each method first asks notBusy(true)
 * and then shows a modal dialog whose texts come from lang.getValue(4, n). Only on OK does it
 * append a frame to the shared CmdBuilder: ESCMFB, a command parameter, ESCMFB1, the values,
 * optionally ESCMFB2 with a rate, and ESCMFE. wyslijDoDF is called only after ESCMFE, so each
 * frame is complete before it is sent. Item dialogs are prefilled from the shared poprzedni list,
 * and several methods build a different frame when daneDrukarki.Country is "SK".
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Globalization;

namespace Simple_Tool
{
    public partial class GlowneOkno : System.Windows.Forms.Form
    {
        /// <summary>
        /// Percentage discount on an item. The dialog is prefilled with the remembered item name
        /// and price from poprzedni. On OK the frame carries the name, Korekta, the amount
        /// (prefixed "d" for SK or "A" elsewhere), WartoscProc and StawkaVat. Cancel or any other
        /// dialog result builds and sends nothing.
        /// </summary>
        private void rabatProcentowyPozycji()
        {
            // When notBusy(true) is false, nothing is shown or sent; the same gate opens every
            // method here.
            if (notBusy(true) == true)
            {
                // Keys into poprzedni. The two percentage item methods read both keys, while the
                // two amount item methods read only the name key.
                string NazwaID   = "SprzTowar";
                string CenaID    = "SprzCena";

                // Every dialog in this file is built with the same OK and Anuluj arguments.
                OKNO_KWOTOWE_DO_POZYCJI popUp = new OKNO_KWOTOWE_DO_POZYCJI(OK, Anuluj);

                popUp.NazwaOkna  = lang.getValue(4, 40);
                popUp.NazwaPozycji = lang.getValue(4, 24);
                // Both defaults use a comma as decimal separator. Wartosc is replaced below when a
                // remembered price exists, while WartoscProc always starts as "10,00".
                popUp.Wartosc = "10,00";
                popUp.WartoscProc = "10,00";
                popUp.LabelProc = lang.getValue(4, 38);
                popUp.Label1 = lang.getValue(4, 34);
                popUp.Label2 = lang.getValue(4, 35);
                popUp.Label3 = lang.getValue(4, 36);
                popUp.Label4 = lang.getValue(4, 37);
                popUp.ZastosujC = lang.getValue(4, 46);
                popUp.KorektaC = lang.getValue(4, 47);
                popUp.Niezdefiniowana = lang.getValue(4, 55);
                popUp.Zwolniona = lang.getValue(4, 56);

                // Exists guards the Find, so PD is never null here; if several entries share the
                // ID, Find returns the first.
                if (poprzedni.Exists(x => x.ID == NazwaID) == true)
                {
                    PoprzednieDane PD = poprzedni.Find(x => x.ID == NazwaID);
                    popUp.NazwaPozycji = PD.Value;
                }

                if (poprzedni.Exists(x => x.ID == CenaID) == true)
                {
                    PoprzednieDane PD = poprzedni.Find(x => x.ID == CenaID);
                    popUp.Wartosc = PD.Value;
                }

                // Both calls run after every property, including the remembered name and price,
                // has been set. The amount item methods skip Konwertuj_Do_Procentowego.
                popUp.Aktualizuj_Elementy_Okna();
                popUp.Konwertuj_Do_Procentowego();
                DialogResult dialogResult = popUp.ShowDialog();

                // Only OK reaches CmdBuilder, so a cancelled dialog starts no frame and nothing is
                // passed to wyslijDoDF.
                if (dialogResult == DialogResult.OK)
                {
                    // ---------------------------------------------------------------
                    // Z + Item + CR + Quantity + FS + Price
                    // [ESC] [‘MFB’] [Price] [FS] [Quantity] [Sign or %] [Department] [‘MFE’]
                    // ---------------------------------------------------------------
                    if (daneDrukarki.Country == "SK")
                    {
                        // The SK frame puts Korekta through LF right after the name and
                        // WartoscProc right after the amount, then ends with StawkaVat alone after
                        // ESCMFB2.
                        CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                        // The item name goes out with a leading "d" in both branches, so an empty
                        // name still sends "d".
                        CmdBuilder.Parameter("d" + popUp.NazwaPozycji);
                        CmdBuilder.LF(popUp.Korekta);

                        CmdBuilder.ESCMFB1();

                        // In the SK branch the amount takes the same "d" prefix as the name.
                        CmdBuilder.Parameter("d" + popUp.Wartosc);
                        CmdBuilder.LF(popUp.WartoscProc);

                        CmdBuilder.ESCMFB2();

                        CmdBuilder.Parameter(popUp.StawkaVat);

                        CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy   
                    }
                    else
                    {
                        // Outside SK, a NUL separates the name from Korekta with a "p" suffix, the
                        // amount is prefixed "A", and WartoscProc is passed through LF after
                        // StawkaVat rather than after the amount.
                        CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                        CmdBuilder.Parameter("d" + popUp.NazwaPozycji);
                        CmdBuilder.NUL();
                        CmdBuilder.Parameter(popUp.Korekta + "p");
                        
                        CmdBuilder.ESCMFB1();

                        CmdBuilder.Parameter("A" + popUp.Wartosc);
                        
                        CmdBuilder.ESCMFB2();

                        CmdBuilder.Parameter(popUp.StawkaVat);
                        CmdBuilder.LF(popUp.WartoscProc);

                        CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy
                    }

                    // Runs only after ESCMFE, so the whole frame is in CmdBuilder when it is sent.
                    wyslijDoDF();
                }
            }
        }
        /// <summary>
        /// Percentage surcharge on an item. It uses the same dialog, keys and prefill as
        /// rabatProcentowyPozycji and differs only in the title and percent label strings and the
        /// amount prefix: "u" for SK and "U" elsewhere, where the discount uses "d" and "A".
        /// </summary>
        private void podwyzProcentowePozycji()
        {
            if (notBusy(true) == true)
            {
                string NazwaID   = "SprzTowar";
                string CenaID    = "SprzCena";

                OKNO_KWOTOWE_DO_POZYCJI popUp = new OKNO_KWOTOWE_DO_POZYCJI(OK, Anuluj);

                popUp.NazwaOkna = lang.getValue(4, 41);
                popUp.NazwaPozycji = lang.getValue(4, 24);
                popUp.Wartosc = "10,00";
                popUp.WartoscProc = "10,00";
                popUp.LabelProc = lang.getValue(4, 39);
                popUp.Label1 = lang.getValue(4, 34);
                popUp.Label2 = lang.getValue(4, 35);
                popUp.Label3 = lang.getValue(4, 36);
                popUp.Label4 = lang.getValue(4, 37);
                popUp.ZastosujC = lang.getValue(4, 46);
                popUp.KorektaC = lang.getValue(4, 47);
                popUp.Niezdefiniowana = lang.getValue(4, 55);
                popUp.Zwolniona = lang.getValue(4, 56);

                if (poprzedni.Exists(x => x.ID == NazwaID) == true)
                {
                    PoprzednieDane PD = poprzedni.Find(x => x.ID == NazwaID);
                    popUp.NazwaPozycji = PD.Value;
                }

                if (poprzedni.Exists(x => x.ID == CenaID) == true)
                {
                    PoprzednieDane PD = poprzedni.Find(x => x.ID == CenaID);
                    popUp.Wartosc = PD.Value;
                }

                popUp.Aktualizuj_Elementy_Okna();
                popUp.Konwertuj_Do_Procentowego();
                DialogResult dialogResult = popUp.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    // ---------------------------------------------------------------
                    // Z + Item + CR + Quantity + FS + Price
                    // [ESC] [‘MFB’] [Price] [FS] [Quantity] [Sign or %] [Department] [‘MFE’]
                    // ---------------------------------------------------------------
                    if (daneDrukarki.Country == "SK")
                    {
                        CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                        CmdBuilder.Parameter("d" + popUp.NazwaPozycji);
                        CmdBuilder.LF(popUp.Korekta);

                        CmdBuilder.ESCMFB1();

                        // Lowercase "u" here, while the non-SK branch below uses uppercase "U".
                        CmdBuilder.Parameter("u" + popUp.Wartosc);
                        CmdBuilder.LF(popUp.WartoscProc);

                        CmdBuilder.ESCMFB2();

                        CmdBuilder.Parameter(popUp.StawkaVat);

                        CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy                    
                    }
                    else
                    {
                        CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                        CmdBuilder.Parameter("d" + popUp.NazwaPozycji);
                        CmdBuilder.NUL();
                        CmdBuilder.Parameter(popUp.Korekta + "p");

                        CmdBuilder.ESCMFB1();

                        CmdBuilder.Parameter("U" + popUp.Wartosc);

                        CmdBuilder.ESCMFB2();

                        CmdBuilder.Parameter(popUp.StawkaVat);
                        CmdBuilder.LF(popUp.WartoscProc);

                        CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy
                    }

                    wyslijDoDF();
                }
            }
        }
        /// <summary>
        /// Percentage discount on the receipt total. One text field, default "20,00", is parsed to
        /// a double and sent with a trailing "%" after the command parameter "FD" for SK or "FA"
        /// elsewhere.
        /// </summary>
        private void rabatProcentowySumy()
        {
            if (notBusy(true) == true)
            {
                OKNO_JEDNA_WARTOSC popUp = new OKNO_JEDNA_WARTOSC(OK, Anuluj);

                popUp.NazwaOkna = lang.getValue(4, 48);
                popUp.Label = "                [%]";
                popUp.Textbox = "20,00";

                popUp.Aktualizuj_Elementy_Okna();
                DialogResult dialogResult = popUp.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    double Wyliczone = 0;
                    // Commas become dots before parsing with the invariant culture, so "12,5"
                    // gives 12.5. A failed parse leaves Wyliczone at 0, and the frame is still
                    // sent with that 0.
                    double.TryParse(popUp.Textbox.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Wyliczone);
                   
                    if (daneDrukarki.Country == "SK")
                    {
                        // ---------------------------------------------------------------
                        // Z + Total + FS + Quantity + Sign or %
                        // [ESC] [‘MFP’] [Quantity] [Sign or %] [FS] [C] [‘MFE’] 
                        // ---------------------------------------------------------------

                        CmdBuilder.ESCMFB();//skrot do rejestrowania sales

                        CmdBuilder.Parameter("FD");

                        CmdBuilder.ESCMFB1();

                        // F2 pads to two decimals using the current culture's separator, so 12.5
                        // becomes "12.50%" under a dot culture or "12,50%" under a comma culture.
                        CmdBuilder.Parameter(Wyliczone.ToString("F2") + "%");

                        CmdBuilder.ESCMFE();//skrot do rejestrowania sales
                    }
                    else
                    {
                        // ---------------------------------------------------------------
                        // Z + Total + CR + Quantity + Sign or %
                        // [ESC] [‘MFP’] [Quantity] [Sign or %] [CR] [C] [‘MFE’] 
                        // ---------------------------------------------------------------
                        
                        CmdBuilder.ESCMFB();//skrot do rejestrowania sales

                        CmdBuilder.Parameter("FA");

                        CmdBuilder.ESCMFB1();

                        // Outside SK the default double-to-string conversion is used, so 12.5 goes
                        // out as "12.5%" (separator again from the current culture) and 20 as
                        // "20%" with no decimals.
                        CmdBuilder.Parameter(Wyliczone + "%");

                        CmdBuilder.ESCMFE();//skrot do rejestrowania sales
                    }

                    wyslijDoDF();
                }
            }
        }
        /// <summary>
        /// Percentage surcharge on the total. Unlike the discount it has no SK branch: it builds
        /// the "FU" frame with the unformatted value for every country.
        /// </summary>
        private void podwyzProcentoweSumy()
        {
            if (notBusy(true) == true)
            {
                OKNO_JEDNA_WARTOSC popUp = new OKNO_JEDNA_WARTOSC(OK, Anuluj);

                popUp.NazwaOkna = lang.getValue(4, 49);
                // The label is a literal rather than a lang string.
                popUp.Label = "                [%]";
                popUp.Textbox = "20,00";

                popUp.Aktualizuj_Elementy_Okna();
                DialogResult dialogResult = popUp.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    double Wyliczone = 0;
                    double.TryParse(popUp.Textbox.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Wyliczone);

                    CmdBuilder.ESCMFB();//skrot do rejestrowania sales

                    CmdBuilder.Parameter("FU");

                    CmdBuilder.ESCMFB1();

                    CmdBuilder.Parameter(Wyliczone + "%");

                    CmdBuilder.ESCMFE();//skrot do rejestrowania sales

                    wyslijDoDF();
                }
            }
        }
        /// <summary>
        /// Amount discount on an item. Only the item name is prefilled from poprzedni, the amount
        /// starts at "05,50", and neither Konwertuj_Do_Procentowego nor WartoscProc is involved.
        /// </summary>
        private void rabatKwotowyPozycji()
        {
            if (notBusy(true) == true)
            {
                string NazwaID = "SprzTowar";

                OKNO_KWOTOWE_DO_POZYCJI popUp = new OKNO_KWOTOWE_DO_POZYCJI(OK, Anuluj);

                popUp.NazwaOkna  = lang.getValue(4, 32);
                popUp.NazwaPozycji = lang.getValue(4, 24);
                // The price stored under "SprzCena" is not read here, so Wartosc always starts
                // from this default.
                popUp.Wartosc = "05,50";
                popUp.Label1 = lang.getValue(4, 34);
                popUp.Label2 = lang.getValue(4, 35);
                popUp.Label3 = lang.getValue(4, 36);
                popUp.Label4 = lang.getValue(4, 37);
                popUp.ZastosujC = lang.getValue(4, 46);
                popUp.KorektaC = lang.getValue(4, 47);
                popUp.Niezdefiniowana = lang.getValue(4, 55);
                popUp.Zwolniona = lang.getValue(4, 56);

                if (poprzedni.Exists(x => x.ID == NazwaID) == true)
                {
                    PoprzednieDane PD = poprzedni.Find(x => x.ID == NazwaID);
                    popUp.NazwaPozycji = PD.Value;
                }

                popUp.Aktualizuj_Elementy_Okna();
                DialogResult dialogResult = popUp.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    // ---------------------------------------------------------------
                    // Z + Item + CR + Quantity + FS + Price
                    // [ESC] [‘MFB’] [Price] [FS] [Quantity] [Sign or %] [Department] [‘MFE’]
                    // ---------------------------------------------------------------
                    if (daneDrukarki.Country == "SK")
                    {
                        CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                        CmdBuilder.Parameter("d" + popUp.NazwaPozycji);
                        CmdBuilder.LF(popUp.Korekta);

                        CmdBuilder.ESCMFB1();

                        // SK prefixes the amount with "D"; the non-SK branch uses "A", the same
                        // prefix as the percentage discount there.
                        CmdBuilder.Parameter("D" + popUp.Wartosc);

                        CmdBuilder.ESCMFB2();

                        CmdBuilder.Parameter(popUp.StawkaVat);

                        CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy
                    }
                    else
                    {
                        CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                        CmdBuilder.Parameter("d" + popUp.NazwaPozycji);
                        CmdBuilder.NUL();
                        // Unlike the percentage item methods, Korekta goes out without the "p"
                        // suffix.
                        CmdBuilder.Parameter(popUp.Korekta);

                        CmdBuilder.ESCMFB1();

                        CmdBuilder.Parameter("A" + popUp.Wartosc);

                        CmdBuilder.ESCMFB2();

                        CmdBuilder.Parameter(popUp.StawkaVat);
                        CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy
                    }

                    wyslijDoDF();
                }
            }
        }
        /// <summary>
        /// Amount surcharge on an item. It mirrors rabatKwotowyPozycji with its own title and
        /// prefixes the amount with "U" in both country branches.
        /// </summary>
        private void podwyzKwotowePozycji()
        {
            if (notBusy(true) == true)
            {
                string NazwaID = "SprzTowar";

                OKNO_KWOTOWE_DO_POZYCJI popUp = new OKNO_KWOTOWE_DO_POZYCJI(OK, Anuluj);

                popUp.NazwaOkna  = lang.getValue(4, 33);
                popUp.NazwaPozycji = lang.getValue(4, 24);
                popUp.Wartosc = "05,50";
                popUp.Label1 = lang.getValue(4, 34);
                popUp.Label2 = lang.getValue(4, 35);
                popUp.Label3 = lang.getValue(4, 36);
                popUp.Label4 = lang.getValue(4, 37);
                popUp.ZastosujC = lang.getValue(4, 46);
                popUp.KorektaC = lang.getValue(4, 47);
                popUp.Niezdefiniowana = lang.getValue(4, 55);
                popUp.Zwolniona = lang.getValue(4, 56);

                if (poprzedni.Exists(x => x.ID == NazwaID) == true)
                {
                    PoprzednieDane PD = poprzedni.Find(x => x.ID == NazwaID);
                    popUp.NazwaPozycji = PD.Value;
                }

                popUp.Aktualizuj_Elementy_Okna();


                DialogResult dialogResult = popUp.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    // ---------------------------------------------------------------
                    // Z + Item + CR + Quantity + FS + Price
                    // [ESC] [‘MFB’] [Price] [FS] [Quantity] [Sign or %] [Department] [‘MFE’]
                    // ---------------------------------------------------------------

                    if (daneDrukarki.Country == "SK")
                    {
                        CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                        CmdBuilder.Parameter("d" + popUp.NazwaPozycji);
                        CmdBuilder.LF(popUp.Korekta);

                        CmdBuilder.ESCMFB1();

                        CmdBuilder.Parameter("U" + popUp.Wartosc);

                        CmdBuilder.ESCMFB2();

                        CmdBuilder.Parameter(popUp.StawkaVat);

                        CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy
                    }
                    else
                    {
                        CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                        CmdBuilder.Parameter("d" + popUp.NazwaPozycji);
                        CmdBuilder.NUL();
                        CmdBuilder.Parameter(popUp.Korekta);

                        CmdBuilder.ESCMFB1();

                        CmdBuilder.Parameter("U" + popUp.Wartosc);

                        CmdBuilder.ESCMFB2();

                        CmdBuilder.Parameter(popUp.StawkaVat);
                        CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy
                    }

                    wyslijDoDF();
                }
            }
        }
        /// <summary>
        /// Amount discount on the total. For SK, a single-field dialog is used and its text goes
        /// out unparsed after "a". Elsewhere a seven-field dialog, A to G, is summed, and both the
        /// raw fields and the sum are sent.
        /// </summary>
        private void rabatKwotowySumy()
        {
            if (notBusy(true) == true)
            {
                if (daneDrukarki.Country == "SK")
                {
                    OKNO_JEDNA_WARTOSC popUp = new OKNO_JEDNA_WARTOSC(OK, Anuluj);

                    popUp.NazwaOkna  = lang.getValue(4, 42);
                    popUp.Label = lang.getValue(4, 36);
                    // This default uses a dot where the other dialogs here use a comma. The text
                    // reaches the printer as typed, so "1.00" becomes "a1.00".
                    popUp.Textbox = "1.00";

                    // This dialog is shown without Aktualizuj_Elementy_Okna, which the non-SK
                    // dialog calls before ShowDialog.
                    DialogResult dialogResult = popUp.ShowDialog();

                    // Any result other than OK returns before a frame is started.
                    if (dialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                    CmdBuilder.Parameter("fD");

                    CmdBuilder.ESCMFB1();

                    CmdBuilder.Parameter("a" + popUp.Textbox);

                    CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy

                    wyslijDoDF();
                }
                else
                {
                    OKNO_KWOTOWE_DO_SUMY popUp = new OKNO_KWOTOWE_DO_SUMY(OK, Anuluj);

                    // Both branches use title string 42; the label differs, string 43 here and 36
                    // in the SK branch.
                    popUp.NazwaOkna  = lang.getValue(4, 42);
                    popUp.Label = lang.getValue(4, 43);
                    popUp.ZastosujC = lang.getValue(4, 46);
                    popUp.KorektaC = lang.getValue(4, 47);

                    popUp.Aktualizuj_Elementy_Okna();
                    DialogResult dialogResult = popUp.ShowDialog();

                    if (dialogResult == DialogResult.OK)
                    {
                        double Wyliczone = 0;
                        double kwotaStawki = 0;
                        // Each field is parsed the same way: "1,50" becomes 1.5. A blank or
                        // unparsable field sets kwotaStawki to 0, so it adds nothing. For example,
                        // A="1,50", B="2", C..G empty gives Wyliczone = 3.5.
                        double.TryParse(popUp.A.Replace(',','.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;
                        double.TryParse(popUp.B.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;
                        double.TryParse(popUp.C.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;
                        double.TryParse(popUp.D.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;
                        double.TryParse(popUp.E.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;
                        double.TryParse(popUp.F.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;
                        double.TryParse(popUp.G.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;

                        // ---------------------------------------------------------------
                        // Z + Total + CR + Quantity_a + ... + Quantity_g + Sign or %
                        // [ESC] [‘MFP’] [Quantity_a] [CR] … [CR] [Quantity_g] [Sign or %] [CR] [C] [‘MFE’]
                        // ---------------------------------------------------------------

                        CmdBuilder.ESCMFB();//skrot do rejestrowania sales

                        // "fA" here, against "fD" in the SK branch.
                        CmdBuilder.Parameter("fA");

                        CmdBuilder.ESCMFB1();

                        // The raw field texts are sent, not the parsed values. A goes as the first
                        // parameter and B to G each go through LF, in that fixed order, blanks
                        // included.
                        CmdBuilder.Parameter(popUp.A);
                        CmdBuilder.LF(popUp.B);
                        CmdBuilder.LF(popUp.C);
                        CmdBuilder.LF(popUp.D);
                        CmdBuilder.LF(popUp.E);
                        CmdBuilder.LF(popUp.F);
                        CmdBuilder.LF(popUp.G);

                        CmdBuilder.ESCMFB2();

                        // After ESCMFB2 come Korekta and then the sum as a string. The sum is
                        // converted with the current culture, so 3.5 may appear as "3,5", and a
                        // whole sum such as 3 appears as "3".
                        CmdBuilder.Parameter(popUp.Korekta);
                        CmdBuilder.Parameter(Wyliczone + "");
                        CmdBuilder.ESCMFE();//skrot do rejestrowania sales

                        wyslijDoDF();
                    }
                }
            }
        }
        /// <summary>
        /// Amount surcharge on the total. It has the same structure as rabatKwotowySumy but uses
        /// "fU" as the command parameter in both branches, with its own title and label strings.
        /// </summary>
        private void podwyzKwotoweSumy()
        {
            if (notBusy(true) == true)
            {
                if (daneDrukarki.Country == "SK")
                {
                    OKNO_JEDNA_WARTOSC popUp = new OKNO_JEDNA_WARTOSC(OK, Anuluj);

                    popUp.NazwaOkna  = lang.getValue(4, 44);
                    popUp.Label = lang.getValue(4, 36);
                    popUp.Textbox = "1.00";

                    DialogResult dialogResult = popUp.ShowDialog();

                    if (dialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                    CmdBuilder.Parameter("fU");

                    CmdBuilder.ESCMFB1();

                    CmdBuilder.Parameter("a" + popUp.Textbox);

                    CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy

                    wyslijDoDF();
                }
                else
                {
                    OKNO_KWOTOWE_DO_SUMY popUp = new OKNO_KWOTOWE_DO_SUMY(OK, Anuluj);

                    popUp.NazwaOkna  = lang.getValue(4, 44);
                    popUp.Label = lang.getValue(4, 45);
                    popUp.ZastosujC = lang.getValue(4, 46);
                    popUp.KorektaC = lang.getValue(4, 47);

                    popUp.Aktualizuj_Elementy_Okna();
                    DialogResult dialogResult = popUp.ShowDialog();

                    if (dialogResult == DialogResult.OK)
                    {
                        double Wyliczone = 0;
                        double kwotaStawki = 0;
                        // Same comma-to-dot parse and summation as in rabatKwotowySumy; unparsable
                        // or blank fields add 0.
                        double.TryParse(popUp.A.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;
                        double.TryParse(popUp.B.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;
                        double.TryParse(popUp.C.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;
                        double.TryParse(popUp.D.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;
                        double.TryParse(popUp.E.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;
                        double.TryParse(popUp.F.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;
                        double.TryParse(popUp.G.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out kwotaStawki);
                        Wyliczone += kwotaStawki;

                        // ---------------------------------------------------------------
                        // Z + Total + CR + Quantity_a + ... + Quantity_g + Sign or %
                        // [ESC] [‘MFP’] [Quantity_a] [CR] … [CR] [Quantity_g] [Sign or %] [CR] [C] [‘MFE’]
                        // ---------------------------------------------------------------

                        CmdBuilder.ESCMFB();//skrot do rejestrowania sales

                        CmdBuilder.Parameter("fU");

                        CmdBuilder.ESCMFB1();

                        CmdBuilder.Parameter(popUp.A);
                        CmdBuilder.LF(popUp.B);
                        CmdBuilder.LF(popUp.C);
                        CmdBuilder.LF(popUp.D);
                        CmdBuilder.LF(popUp.E);
                        CmdBuilder.LF(popUp.F);
                        CmdBuilder.LF(popUp.G);

                        CmdBuilder.ESCMFB2();

                        CmdBuilder.Parameter(popUp.Korekta);
                        CmdBuilder.Parameter(Wyliczone + "");
                        CmdBuilder.ESCMFE();//skrot do rejestrowania sales

                        wyslijDoDF();
                    }
                }
            }
        }
        /// <summary>
        /// Amount discount on one tax-rate group. The dialog has a combo of seven labelled entries,
        /// A to G, plus a value field. The field text goes out as typed after "vA", and the
        /// dialog's CommandChar goes after ESCMFB2.
        /// </summary>
        private void rabatKwotowyStawki()
        {
            if (notBusy(true) == true)
            {
                OKNO_COMBO_WARTOSC popUp = new OKNO_COMBO_WARTOSC(OK, Anuluj);

                popUp.NazwaOkna = lang.getValue(4, 221);

                // The rates in these labels are fixed text. E uses lang string 56, and F and G use
                // string 55, the same strings given to the item dialogs as Zwolniona and
                // Niezdefiniowana.
                popUp.ComboList = new string[]
                {
                    "A (23.00%)",
                    "B (08.00%)",
                    "C (05.00%)",
                    "D (00.00%)",
                    "E (" + lang.getValue(4, 56) + ")",
                    "F (" + lang.getValue(4, 55) + ")",
                    "G (" + lang.getValue(4, 55) + ")",
                };

                popUp.LabelCombo = lang.getValue(4, 157);
                popUp.LabelTextbox = lang.getValue(4, 36);
                popUp.Textbox = "10,00";

                DialogResult dialogResult = popUp.ShowDialog();

                if (dialogResult != DialogResult.OK)
                {
                    return;
                }

                CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                CmdBuilder.Parameter("vA");

                CmdBuilder.ESCMFB1();

                // No parsing or validation happens here, so "10,00" reaches the printer with its
                // comma.
                CmdBuilder.Parameter(popUp.Textbox);

                CmdBuilder.ESCMFB2();

                // Read from the dialog after it closes; it is the only value besides the text
                // field that goes into this frame.
                CmdBuilder.Parameter(popUp.CommandChar);
                 
                CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy

                wyslijDoDF();
            }
        }
        /// <summary>
        /// Percentage discount on one tax-rate group. It uses the same dialog as
        /// rabatKwotowyStawki, with "VA", a "[%]" label, default "20,00" and a '%' appended to the
        /// raw text.
        /// </summary>
        private void rabatProcentowyStawki()
        {
            if (notBusy(true) == true)
            {
                OKNO_COMBO_WARTOSC popUp = new OKNO_COMBO_WARTOSC(OK, Anuluj);

                popUp.NazwaOkna = lang.getValue(4, 222);

                popUp.ComboList = new string[]
                {
                    "A (23.00%)",
                    "B (08.00%)",
                    "C (05.00%)",
                    "D (00.00%)",
                    "E (" + lang.getValue(4, 56) + ")",
                    "F (" + lang.getValue(4, 55) + ")",
                    "G (" + lang.getValue(4, 55) + ")",
                };

                popUp.LabelCombo = lang.getValue(4, 157);
                popUp.LabelTextbox = lang.getValue(4, 36) + " [%]";
                popUp.Textbox = "20,00";

                DialogResult dialogResult = popUp.ShowDialog();

                if (dialogResult != DialogResult.OK)
                {
                    return;
                }

                CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                CmdBuilder.Parameter("VA");

                CmdBuilder.ESCMFB1();

                // Adding a char appends it, so "20,00" becomes "20,00%". The text is not parsed,
                // unlike in the total-percentage methods.
                CmdBuilder.Parameter(popUp.Textbox + '%');

                CmdBuilder.ESCMFB2();

                CmdBuilder.Parameter(popUp.CommandChar);

                CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy

                wyslijDoDF();
            }
        }
        /// <summary>
        /// Amount surcharge on one tax-rate group; identical to rabatKwotowyStawki except for the
        /// title and the "vU" parameter.
        /// </summary>
        private void podwyzKwotoweStawki()
        {
            if (notBusy(true) == true)
            {
                OKNO_COMBO_WARTOSC popUp = new OKNO_COMBO_WARTOSC(OK, Anuluj);

                popUp.NazwaOkna = lang.getValue(4, 223);

                popUp.ComboList = new string[]
                {
                    "A (23.00%)",
                    "B (08.00%)",
                    "C (05.00%)",
                    "D (00.00%)",
                    "E (" + lang.getValue(4, 56) + ")",
                    "F (" + lang.getValue(4, 55) + ")",
                    "G (" + lang.getValue(4, 55) + ")",
                };

                popUp.LabelCombo = lang.getValue(4, 157);
                popUp.LabelTextbox = lang.getValue(4, 36);
                popUp.Textbox = "10,00";

                DialogResult dialogResult = popUp.ShowDialog();

                if (dialogResult != DialogResult.OK)
                {
                    return;
                }

                CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                CmdBuilder.Parameter("vU");

                CmdBuilder.ESCMFB1();

                CmdBuilder.Parameter(popUp.Textbox);

                CmdBuilder.ESCMFB2();

                CmdBuilder.Parameter(popUp.CommandChar);

                CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy

                wyslijDoDF();
            }
        }
        /// <summary>
        /// Percentage surcharge on one tax-rate group; identical to rabatProcentowyStawki except
        /// for the title and the "VU" parameter.
        /// </summary>
        private void podwyzProcentoweStawki()
        {
            if (notBusy(true) == true)
            {
                OKNO_COMBO_WARTOSC popUp = new OKNO_COMBO_WARTOSC(OK, Anuluj);

                popUp.NazwaOkna = lang.getValue(4, 224);

                popUp.ComboList = new string[]
                {
                    "A (23.00%)",
                    "B (08.00%)",
                    "C (05.00%)",
                    "D (00.00%)",
                    "E (" + lang.getValue(4, 56) + ")",
                    "F (" + lang.getValue(4, 55) + ")",
                    "G (" + lang.getValue(4, 55) + ")",
                };

                popUp.LabelCombo = lang.getValue(4, 157);
                popUp.LabelTextbox = lang.getValue(4, 36) + " [%]";
                popUp.Textbox = "20,00";

                DialogResult dialogResult = popUp.ShowDialog();

                if (dialogResult != DialogResult.OK)
                {
                    return;
                }

                CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                CmdBuilder.Parameter("VU");

                CmdBuilder.ESCMFB1();

                CmdBuilder.Parameter(popUp.Textbox + '%');

                CmdBuilder.ESCMFB2();

                CmdBuilder.Parameter(popUp.CommandChar);

                CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy

                wyslijDoDF();
            }
        }

        /// <summary>
        /// Click handler that sends a fixed frame, 'T' then 'c', with no dialog, then clears
        /// _czyFaktura and calls RefreshCmsRabat.
        /// </summary>
        private void btnSprzedazAnuluj_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == true)
            {
                CmdBuilder.ESCMFB();//skrot do rejestrowania sprzedazy

                // The char overload of Parameter is used here, where the other methods pass
                // strings.
                CmdBuilder.Parameter('T');

                CmdBuilder.ESCMFB1();

                CmdBuilder.Parameter('c');

                CmdBuilder.ESCMFE();//skrot do rejestrowania sprzedazy

                wyslijDoDF();

                // Cleared only after wyslijDoDF has been called, and only when notBusy allowed the
                // frame.
                _czyFaktura = false;

                // Runs after _czyFaktura is cleared, so anything it reads sees false.
                RefreshCmsRabat();
            }
        }
    }
}
