/*
 * Builds the sale tab of the main window and turns each sale button into a printer command. When
 * the tab is entered, SaleEnterTab lays out the buttons for either the "SK" country layout or the
 * general layout. Each click handler first checks notBusy(true), then fills the shared CmdBuilder
 * and sends it with wyslijDoDF. Two pieces of state carry between clicks. _czyFaktura is set when
 * an invoice is opened and cleared when a receipt is opened or a sale ends; RefreshCmsRabat reads
 * it to choose the discount and surcharge menu. The poprzedni list stores the last values entered
 * for a sale item so the next item dialog starts with them.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Simple_Tool {
    partial class GlowneOkno {

        /// <summary>
        /// Only a country of exactly "SK" gets the SK layout. Null and any other value fall through
        /// to the general layout.
        /// </summary>
        private void SaleEnterTab() {
            string country = daneDrukarki.Country;
            if (country != null && country == "SK") {
                AlignSaleSk();
            } else {
                AlignSale();
            }
        }

        /// <summary>
        /// Lays out the general sale tab. HideAll runs on the tab's controls before any button is
        /// placed. In each AlignButton call, the second index steps past a slot after a
        /// DoubleHeight button. For example, NowaPozycja at (1,0) is followed by AnulujPozycje at
        /// (1,2).
        /// </summary>
        private void AlignSale() {
            ButtonAligment buttonAligment = new ButtonAligment(3, 3);
            buttonAligment.SetHorizontalGapValue = 6;
            buttonAligment.HideAll(tabPage_sprzedaz.Controls);
            buttonAligment.AlignButton(btnSprzedazOtwarcieParagonu, 0, 0, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazOtwarcieFVat, 0, 1, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazNabywcaNIP, 0, 2, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazNabywcaNazwa, 0, 3, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazNowaPozycja, 1, 0, ButtonAligment.ButtonSize.DoubleHeight, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazAnulujPozycje, 1, 2, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazRabatPodw, 2, 0, ButtonAligment.ButtonSize.DoubleHeight, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazPodsumowanie, 3, 0, ButtonAligment.ButtonSize.DoubleHeight, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazPlatnosc, 4, 0, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazPlatnoscWalua, 4, 1, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazPrzeliczenieWaluty, 4, 2, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazKaucja, 4, 3, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazStopka, 4, 4, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazZakonczenie, 5, 0, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazZakonczenieFVat, 5, 1, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazAnuluj, 5, 2, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazParagonPrzyklad, 7, 0, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazFVatPrzyklad, 7, 1, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazParagonPrzykladAnulowany, 7, 2, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazFVatAnulowanaPrzyklad, 7, 3, isDoubleHeight: false);
            // The advance, advance settlement and foreign settlement buttons, and the kaucja
            // group, are placed or shown only for an online printer.
            if (daneDrukarki.IsOnline) {
                buttonAligment.AlignButton(btnSprzedazZaliczka, 1, 3, isDoubleHeight: false);
                buttonAligment.AlignButton(btnSprzedazRozliczenieZaliczki, 1, 4, isDoubleHeight: false);
                buttonAligment.AlignButton(btnSprzedazRozliczenieObce, 4, 5, isDoubleHeight: false);
                grpSprzedazNiefiskKaucja.Visible = true;
                // The receipt-without-printout button needs all three conditions: the printer is
                // online, it is a Taurus, and the access level is RnD.
                if (daneDrukarki.IsTaurus && AccessLevel.IsRnD) {
                    buttonAligment.AlignButton(btnSprzedazParagonBezWydruku, 0, 4, isDoubleHeight: false);
                }
            }
            // At the exact service level, the Enabled state of every control listed below follows
            // serviceSale. Controls not listed keep whatever Enabled state they already had. These
            // include btnSprzedazAnuluj and the two cancelled-example buttons.
            if (AccessLevel.IsServiceExact) {
                btnSprzedazOtwarcieParagonu.Enabled = serviceSale;
                btnSprzedazOtwarcieFVat.Enabled = serviceSale;
                btnSprzedazNabywcaNIP.Enabled = serviceSale;
                btnSprzedazNabywcaNazwa.Enabled = serviceSale;
                btnSprzedazNowaPozycja.Enabled = serviceSale;
                btnSprzedazAnulujPozycje.Enabled = serviceSale;
                btnSprzedazRabatPodw.Enabled = serviceSale;
                btnSprzedazPodsumowanie.Enabled = serviceSale;
                btnSprzedazPlatnosc.Enabled = serviceSale;
                btnSprzedazPlatnoscWalua.Enabled = serviceSale;
                btnSprzedazPrzeliczenieWaluty.Enabled = serviceSale;
                btnSprzedazKaucja.Enabled = serviceSale;
                btnSprzedazStopka.Enabled = serviceSale;
                btnSprzedazZakonczenie.Enabled = serviceSale;
                btnSprzedazZakonczenieFVat.Enabled = serviceSale;
                btnSprzedazParagonPrzyklad.Enabled = serviceSale;
                btnSprzedazFVatPrzyklad.Enabled = serviceSale;
                btnSprzedazZaliczka.Enabled = serviceSale;
                btnSprzedazRozliczenieZaliczki.Enabled = serviceSale;
                btnSprzedazRozliczenieObce.Enabled = serviceSale;
                grpSprzedazNiefiskKaucja.Enabled = serviceSale;
                btnSprzedazParagonBezWydruku.Enabled = serviceSale;
            }
        }

        /// <summary>
        /// Lays out the SK sale tab. It uses a wider horizontal gap (8 instead of 6) and adds the
        /// return, report and training buttons. Unlike AlignSale, it has no serviceSale gating.
        /// </summary>
        private void AlignSaleSk() {
            ButtonAligment buttonAligment = new ButtonAligment(3, 3);
            buttonAligment.SetHorizontalGapValue = 8;
            buttonAligment.HideAll(tabPage_sprzedaz.Controls);

            buttonAligment.AlignButton(btnSprzedazOtwarcieParagonu, 0, 0, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazSkParagonManualny, 0, 1, isDoubleHeight: false);

            buttonAligment.AlignButton(btnSprzedazNowaPozycja, 1, 0, ButtonAligment.ButtonSize.DoubleHeight, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazAnulujPozycje, 1, 2, isDoubleHeight: false);

            buttonAligment.AlignButton(btnSprzedazRabatPodw, 2, 0, ButtonAligment.ButtonSize.DoubleHeight, isDoubleHeight: false);

            buttonAligment.AlignButton(btnSprzedazPodsumowanie, 3, 0, ButtonAligment.ButtonSize.DoubleHeight, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazSkWplataWyplata, 3, 2, isDoubleHeight: false);


            buttonAligment.AlignButton(btnSprzedazPlatnosc, 4, 0, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazSkPlatnoscFVat, 4, 1, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazSkPlatnoscFVatExt, 4, 2, isDoubleHeight: false); 
            buttonAligment.AlignButton(btnSprzedazStopka, 4, 3, isDoubleHeight: false);

            // Here Zakonczenie and Anuluj are DoubleHeight, so the Anuluj slot index is 2 rather
            // than the 1 used for the invoice end button in AlignSale.
            buttonAligment.AlignButton(btnSprzedazZakonczenie, 5, 0, ButtonAligment.ButtonSize.DoubleHeight, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazAnuluj, 5, 2, ButtonAligment.ButtonSize.DoubleHeight, isDoubleHeight: false);

            buttonAligment.AlignButton(btnSprzedazParagonPrzyklad, 7, 0, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazSkKopiaParagonu, 7, 1, isDoubleHeight: false);

            buttonAligment.AlignButton(btnSprzedazSkOtworzZwrot, 0, 3, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazSkZwrotTowaru, 1, 3, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazSkZwrotOpakowan, 2, 3, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazSkZwrotManualny, 0, 4, isDoubleHeight: false);

            buttonAligment.AlignButton(btnSprzedazSkRaportStandard, 0, 6, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazSkRaportNeplatnyDoklad, 1, 6, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazSkRaportTekst, 2, 6, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazSkRaportKoniec, 3, 6, isDoubleHeight: false);

            // The report label is given the same slot indices (0,6) as
            // btnSprzedazSkRaportStandard.
            buttonAligment.AlignLabel(labSprzedazSkRaport, 0, 6, isDoubleHeight: false);

            buttonAligment.AlignButton(btnSprzedazSkRaportOtworzTrening, 1, 7, isDoubleHeight: false);
            buttonAligment.AlignButton(btnSprzedazSkRaportZamknijTrening, 2, 7, isDoubleHeight: false);
        }

        /// <summary>
        /// Opens a receipt. Every path that sends a command then clears _czyFaktura and calls
        /// RefreshCmsRabat, so the full receipt menu replaces any invoice menu left from an earlier
        /// sale.
        /// </summary>
        private void btnSprzedazOtwarcieParagonu_Click(object sender, EventArgs e) {
            if (notBusy(true)) {
                string country = daneDrukarki.Country;
                Simple_Tool.SkUi.oknoSkInput oknoSkInput;
                if (country != null && country == "SK") {
                    // Only an online SK printer shows the parameter dialog. An offline SK printer
                    // sends the same plain "C" command as other countries.
                    if (daneDrukarki.IsOnline) {
                        oknoSkInput = new Simple_Tool.SkUi.oknoSkInput(OK, Anuluj);
                        oknoSkInput.SetReceiptLite();
                        oknoSkInput.NazwaOkna = lang.getValue(4, 0);
                        oknoSkInput.LabParam1 = lang.getValue(4, 191);
                        oknoSkInput.LabParam2 = lang.getValue(4, 192);
                        oknoSkInput.LabParam3 = lang.getValue(4, 193);
                        oknoSkInput.ParamValuesCombo1 = new string[] {
                            "",
                            "1 - ICO",
                            "2 - DIC",
                            "3 - IC DPH",
                            "4 - INE"
                        };
                        oknoSkInput.LabParam4 = string.Empty;
                        
                        oknoSkInput.Chk1ParamText = "Exception";
                        // Cancelling the dialog returns before anything is written to CmdBuilder,
                        // so nothing is sent and _czyFaktura is left unchanged.
                        if (oknoSkInput.ShowDialog() != System.Windows.Forms.DialogResult.OK) {
                            return;
                        }
                       
                        // The command begins with "C" and puts each field on its own line in this
                        // order: the three dialog parameters, a fixed "0", an empty line, and then
                        // the checkbox as "1" or "0".
                        CmdBuilder.ESCMFB(true);
                        CmdBuilder.Parameter("C");
                        CmdBuilder.LF(oknoSkInput.Param1);
                        CmdBuilder.LF(oknoSkInput.Param2);
                        CmdBuilder.LF(oknoSkInput.Param3);
                        CmdBuilder.LF("0");
                        CmdBuilder.LF();
                        CmdBuilder.LF(oknoSkInput.Chk1Param ? "1" : "0");

                        CmdBuilder.ESCMFE();

                        wyslijDoDF();
                        _czyFaktura = false;
                        RefreshCmsRabat();
                        return;
                    }
                    CmdBuilder.BasicCommand("C");
                    wyslijDoDF();
                    _czyFaktura = false;
                    RefreshCmsRabat();
                    return;
                }

                CmdBuilder.BasicCommand("C");
                wyslijDoDF();
                _czyFaktura = false;
                RefreshCmsRabat();
            }
        }

        /// <summary>
        /// Opens an invoice. The dialog text is appended directly to "C" without any checking. For
        /// example, an entry of 123 sends "C123".
        /// </summary>
        private void btnSprzedazOtwarcieFVat_Click(object sender, EventArgs e) {
            if (notBusy(true)) {
                OKNO_JEDNA_WARTOSC oKNO_JEDNA_WARTOSC = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
                oKNO_JEDNA_WARTOSC.NazwaOkna = lang.getValue(4, 50);
                oKNO_JEDNA_WARTOSC.Label = lang.getValue(4, 51);
                oKNO_JEDNA_WARTOSC.Aktualizuj_Elementy_Okna();
                DialogResult dialogResult = oKNO_JEDNA_WARTOSC.ShowDialog();
                if (dialogResult == DialogResult.OK) {
                    CmdBuilder.BasicCommand("C" + oKNO_JEDNA_WARTOSC.Textbox);
                    wyslijDoDF();
                    // _czyFaktura is set before RefreshCmsRabat, so outside SK the menu shrinks to
                    // the single item-discount entry.
                    _czyFaktura = true;
                    RefreshCmsRabat();
                    // Outside SK, RefreshCmsRabat has already hidden this button. In the SK
                    // branch, RefreshCmsRabat leaves visibility alone, so this line is what hides
                    // it there.
                    btnSprzedazAnulujPozycje.Visible = false;
                }
            }
        }

        /// <summary>
        /// This handler's button is placed only when the printer is online, is a Taurus, and the
        /// access level is RnD. It sends "C" with the extra "c" argument and resets the menu in the
        /// same way as a plain receipt opening.
        /// </summary>
        private void btnSprzedazParagonBezWydruku_Click(object sender, EventArgs e) {
            if (notBusy(true)) {
                CmdBuilder.BasicCommand("C", "c");
                wyslijDoDF();
                _czyFaktura = false;
                RefreshCmsRabat();
            }
        }

        /// <summary>
        /// Adds a sale item. These four IDs are the keys in poprzedni that link the values shown in
        /// this dialog to the values stored after a successful send.
        /// </summary>
        private void btnSprzedazNowaPozycja_Click(object sender, EventArgs e) {
            if (notBusy(true)) {
                string nazwaID = "SprzTowar";
                string cenaID = "SprzCena";
                string iloscID = "SprzIlosc";
                string stawkaID = "SprzStawka";
                OKNO_POZYCJI_SPRZEDAZY oKNO_POZYCJI_SPRZEDAZY = new OKNO_POZYCJI_SPRZEDAZY(OK, Anuluj);
                oKNO_POZYCJI_SPRZEDAZY.Nazwa = lang.getValue(4, 24);
                oKNO_POZYCJI_SPRZEDAZY.Ilosc = "1";
                oKNO_POZYCJI_SPRZEDAZY.Cena = "10,00";
                oKNO_POZYCJI_SPRZEDAZY.Komentarz1 = "";
                oKNO_POZYCJI_SPRZEDAZY.Komentarz2 = "";
                oKNO_POZYCJI_SPRZEDAZY.StawkaVAT = 'A';
                oKNO_POZYCJI_SPRZEDAZY.NazwaOkna = lang.getValue(4, 25);
                oKNO_POZYCJI_SPRZEDAZY.Niezdefiniowana = lang.getValue(4, 55);
                oKNO_POZYCJI_SPRZEDAZY.Zwolniona = lang.getValue(4, 56);
                oKNO_POZYCJI_SPRZEDAZY.LabelNazwa = lang.getValue(4, 153);
                oKNO_POZYCJI_SPRZEDAZY.LabelIlosc = lang.getValue(4, 154);
                oKNO_POZYCJI_SPRZEDAZY.LabelCena = lang.getValue(4, 155);
                oKNO_POZYCJI_SPRZEDAZY.LabelKomentarz1 = lang.getValue(4, 156) + " 1";
                oKNO_POZYCJI_SPRZEDAZY.LabelKomentarz2 = lang.getValue(4, 156) + " 2";
                oKNO_POZYCJI_SPRZEDAZY.LabelStawkaVat = lang.getValue(4, 157);
                // Each stored value replaces the matching default set above, so the dialog opens
                // with the last entry instead of the fixed defaults.
                if (poprzedni.Exists((x => x.ID == nazwaID))) {
                    PoprzednieDane poprzednieDane = poprzedni.Find((x => x.ID == nazwaID));
                    oKNO_POZYCJI_SPRZEDAZY.Nazwa = poprzednieDane.Value;
                }
                if (poprzedni.Exists((x => x.ID == cenaID))) {
                    PoprzednieDane poprzednieDane2 = poprzedni.Find((x => x.ID == cenaID));
                    oKNO_POZYCJI_SPRZEDAZY.Cena = poprzednieDane2.Value;
                }
                if (poprzedni.Exists((x => x.ID == iloscID))) {
                    PoprzednieDane poprzednieDane3 = poprzedni.Find((x => x.ID == iloscID));
                    oKNO_POZYCJI_SPRZEDAZY.Ilosc = poprzednieDane3.Value;
                }
                if (poprzedni.Exists((x => x.ID == stawkaID))) {
                    PoprzednieDane poprzednieDane4 = poprzedni.Find((x => x.ID == stawkaID));
                    // Only the first character is used. The stored value is written below from
                    // StawkaVAT.ToString(), so it is that single character.
                    oKNO_POZYCJI_SPRZEDAZY.StawkaVAT = poprzednieDane4.Value[0];
                }
                // For SK, the first comment field is relabelled and pre-filled with its own text,
                // and the second comment is not sent.
                if (daneDrukarki.IsSK) {
                    oKNO_POZYCJI_SPRZEDAZY.SetSK(false);
                    oKNO_POZYCJI_SPRZEDAZY.LabelKomentarz1 = lang.getValue(4, 202);
                    oKNO_POZYCJI_SPRZEDAZY.Komentarz1 = lang.getValue(4, 203);
                }
                oKNO_POZYCJI_SPRZEDAZY.Aktualizuj_Elementy_Okna();
                if (daneDrukarki.IsSK) {
                    // For SK, the rate list is replaced after Aktualizuj_Elementy_Okna has run.
                    // Its entries D and E reuse the same texts as Niezdefiniowana and Zwolniona.
                    oKNO_POZYCJI_SPRZEDAZY.StawkiVatCombo = new string[5] {
                        "A (20,00%)",
                        "B  (10,00%)",
                        "C  (00,00%)",
                        "D (" + lang.getValue(4, 55) + ")",
                        "E (" + lang.getValue(4, 56) + ")"
                    };
                }
                DialogResult dialogResult = oKNO_POZYCJI_SPRZEDAZY.ShowDialog();
                if (dialogResult == DialogResult.OK) {
                    double ilosc = 0.0;
                    double cena = 0.0;
                    // Takes the first number in the text, with either a comma or a dot as decimal
                    // mark. For example, "2,5 kg" matches "2,5", which becomes "2.5" and parses as
                    // 2.5. If the text has no digits, the match is empty, TryParse fails, and the
                    // value stays 0.0.
                    Regex regex = new Regex("[0-9]+\\,[0-9]+|[0-9]+\\.[0-9]+|[0-9]+");
                    System.Text.RegularExpressions.Match match = regex.Match(oKNO_POZYCJI_SPRZEDAZY.Ilosc);
                    double.TryParse(match.Value.Replace(',', '.'), System.Globalization.NumberStyles.Float, 
                        System.Globalization.CultureInfo.InvariantCulture, out ilosc);
                    match = regex.Match(oKNO_POZYCJI_SPRZEDAZY.Cena);
                    double.TryParse(match.Value.Replace(',', '.'), System.Globalization.NumberStyles.Float, 
                        System.Globalization.CultureInfo.InvariantCulture, out cena);
                    string country = daneDrukarki.Country;
                    if (country != null && country == "SK") {
                        // The SK line sends the parsed quantity and price, each formatted "F2" in
                        // the current culture, followed by comment 1. The total is "a" plus
                        // quantity times price; for example, 2.5 and 4 give "a" plus 10.00. The
                        // command ends with the VAT rate character.
                        CmdBuilder.ESCMFB(true);
                        CmdBuilder.Parameter("D" + oKNO_POZYCJI_SPRZEDAZY.Nazwa);
                        CmdBuilder.LF(ilosc.ToString("F2"));
                        CmdBuilder.LF(cena.ToString("F2"));
                        CmdBuilder.LF(oKNO_POZYCJI_SPRZEDAZY.Komentarz1);
                        CmdBuilder.ESCMFB1();
                        CmdBuilder.Parameter("a" + (ilosc * cena).ToString("F2"));
                        CmdBuilder.ESCMFB2();
                        CmdBuilder.Parameter(oKNO_POZYCJI_SPRZEDAZY.StawkaVAT);
                        CmdBuilder.ESCMFE();
                    } else {
                        // The general line sends the quantity exactly as typed, then " * " and the
                        // parsed price. The total still uses the parsed quantity. For example, "2
                        // szt" at price 3 prints "2 szt * 3.00", while the total is "a" plus 6.00
                        // (both numbers formatted in the current culture).
                        CmdBuilder.ESCMFB(true);
                        CmdBuilder.Parameter("D" + oKNO_POZYCJI_SPRZEDAZY.Nazwa);
                        CmdBuilder.LF(oKNO_POZYCJI_SPRZEDAZY.Ilosc);
                        CmdBuilder.Parameter(" * ");
                        CmdBuilder.Parameter(cena.ToString("F2"));
                        CmdBuilder.LFCR();
                        CmdBuilder.Parameter(oKNO_POZYCJI_SPRZEDAZY.Komentarz1);
                        CmdBuilder.LFCR();
                        CmdBuilder.Parameter(oKNO_POZYCJI_SPRZEDAZY.Komentarz2);
                        CmdBuilder.ESCMFB1();
                        CmdBuilder.Parameter("a" + (ilosc * cena).ToString("F2"));
                        CmdBuilder.ESCMFB2();
                        CmdBuilder.Char(oKNO_POZYCJI_SPRZEDAZY.StawkaVAT);
                        CmdBuilder.ESCMFE();
                    }

                    wyslijDoDF();
                    // Each key is removed before it is added again, so poprzedni holds at most one
                    // entry per ID. The stored value is the raw dialog text, not the parsed
                    // number. This runs after wyslijDoDF no matter how that send went.
                    if (poprzedni.Exists((x => x.ID == nazwaID))) {
                        poprzedni.Remove(poprzedni.Find((x => x.ID == nazwaID)));
                    }
                    PoprzednieDane item = new PoprzednieDane {
                        ID = nazwaID,
                        Value = oKNO_POZYCJI_SPRZEDAZY.Nazwa
                    };
                    poprzedni.Add(item);
                    if (poprzedni.Exists((x => x.ID == cenaID))) {
                        poprzedni.Remove(poprzedni.Find((x => x.ID == cenaID)));
                    }
                    item = new PoprzednieDane {
                        ID = cenaID,
                        Value = oKNO_POZYCJI_SPRZEDAZY.Cena
                    };
                    poprzedni.Add(item);
                    if (poprzedni.Exists((x => x.ID == iloscID))) {
                        poprzedni.Remove(poprzedni.Find((x => x.ID == iloscID)));
                    }
                    item = new PoprzednieDane {
                        ID = iloscID,
                        Value = oKNO_POZYCJI_SPRZEDAZY.Ilosc
                    };
                    poprzedni.Add(item);
                    if (poprzedni.Exists((x => x.ID == stawkaID))) {
                        poprzedni.Remove(poprzedni.Find((x => x.ID == stawkaID)));
                    }
                    item = new PoprzednieDane {
                        ID = stawkaID,
                        Value = oKNO_POZYCJI_SPRZEDAZY.StawkaVAT.ToString()
                    };
                    poprzedni.Add(item);
                }
            }
        }

        /// <summary>
        /// Asks the printer for the transaction total and reads the reply with Odczytaj_zDF(5). If
        /// the reply is anything other than "ERROR", it is parsed with a comma or dot as decimal
        /// mark and shown in the dialog.
        /// </summary>
        private void btnSprzedazPodsumowanie_Click(object sender, EventArgs e) {
            if (notBusy(true)) {
                string text = "";
                double result = 0.0;
                CmdBuilder.BasicCommand("LTtra.tot");
                text = Odczytaj_zDF(5);
                OKNO_JEDNA_WARTOSC oKNO_JEDNA_WARTOSC = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
                oKNO_JEDNA_WARTOSC.NazwaOkna = lang.getValue(4, 26);
                oKNO_JEDNA_WARTOSC.Label = lang.getValue(4, 27);
                if (text != "ERROR") {
                    double.TryParse(text.Replace(',', '.'), System.Globalization.NumberStyles.Float, 
                        System.Globalization.CultureInfo.InvariantCulture, out result);
                    // The total is displayed with the current culture, and it is parsed back with
                    // the current culture as well. For example, under Polish settings 12.5
                    // round-trips through "12,5".
                    oKNO_JEDNA_WARTOSC.Textbox = result.ToString();
                }
                oKNO_JEDNA_WARTOSC.Aktualizuj_Elementy_Okna();
                DialogResult dialogResult = oKNO_JEDNA_WARTOSC.ShowDialog();
                if (dialogResult == DialogResult.OK) {
                    result = 0.0;
                    // If the edited text does not parse, result stays 0.0 and the command carries
                    // "a" plus 0.00.
                    double.TryParse(oKNO_JEDNA_WARTOSC.Textbox, out result);
                    CmdBuilder.ESCMFB(true);
                    CmdBuilder.Parameter('T');
                    CmdBuilder.ESCMFB1();
                    CmdBuilder.Parameter("a" + result.ToString("F2"));
                    CmdBuilder.ESCMFE();
                    wyslijDoDF();
                }
            }
        }

        /// <summary>
        /// Ends the sale with a plain "E" and clears the invoice flag. It neither rebuilds the
        /// discount menu nor changes the visibility of AnulujPozycje.
        /// </summary>
        private void btnSprzedazZakonczenie_Click(object sender, EventArgs e) {
            if (notBusy(true)) {
                CmdBuilder.BasicCommand('E');
                wyslijDoDF();
                _czyFaktura = false;
            }
        }

        /// <summary>
        /// Ends an invoice. On Version2_04 printers the dialog is pre-filled with the printer time
        /// minus its first 9 characters, and the entered date is sent with its parts reversed.
        /// Other printers get a plain "E".
        /// </summary>
        private void btnSprzedazZakonczenieFVat_Click(object sender, EventArgs e) {
            if (notBusy(true)) {
                 if (daneDrukarki.Version2_04) {
                    OKNO_JEDNA_WARTOSC oKNO_JEDNA_WARTOSC = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
                    oKNO_JEDNA_WARTOSC.NazwaOkna = lang.getValue(4, 28);
                    oKNO_JEDNA_WARTOSC.Label = lang.getValue(4, 29);
                    oKNO_JEDNA_WARTOSC.Textbox = GetPrinterTime().Remove(0, 9);
                    oKNO_JEDNA_WARTOSC.Aktualizuj_Elementy_Okna();
                    DialogResult dialogResult = oKNO_JEDNA_WARTOSC.ShowDialog();
                    if (dialogResult == DialogResult.OK) {
                        // Any letter in the entry shows message (4,30) and adds nothing to
                        // CmdBuilder, so the IsEmpty check below skips sending and the invoice
                        // flag is kept.
                        if (System.Text.RegularExpressions.Regex.IsMatch(oKNO_JEDNA_WARTOSC.Textbox, "[a-zA-Z]")) {
                            UIThreadMsg(lang.getValue(4, 30));
                        } else {
                            try {
                                // Separators '.', ',', '/' and '\' all become '-'. The first three
                                // parts are then sent in reverse order. For example, "01.02.03"
                                // becomes "03-02-01" and is sent as "E03-02-01". Any parts after
                                // the third are ignored.
                                oKNO_JEDNA_WARTOSC.Textbox = oKNO_JEDNA_WARTOSC.Textbox.Replace('.', '-');
                                oKNO_JEDNA_WARTOSC.Textbox = oKNO_JEDNA_WARTOSC.Textbox.Replace(',', '-');
                                oKNO_JEDNA_WARTOSC.Textbox = oKNO_JEDNA_WARTOSC.Textbox.Replace('/', '-');
                                oKNO_JEDNA_WARTOSC.Textbox = oKNO_JEDNA_WARTOSC.Textbox.Replace('\\', '-');
                                string textbox = oKNO_JEDNA_WARTOSC.Textbox.Split(new char[1] {
                                    '-'
                                })[2] + "-" + oKNO_JEDNA_WARTOSC.Textbox.Split(new char[1] {
                                    '-'
                                })[1] + "-" + oKNO_JEDNA_WARTOSC.Textbox.Split(new char[1] {
                                    '-'
                                })[0];
                                CmdBuilder.BasicCommand("E" + textbox);
                            } catch (Exception) {
                                UIThreadMsg(lang.getValue(4, 30));
                                _czyFaktura = false;
                                btnSprzedazAnulujPozycje.Visible = true;
                                return;
                            }
                        }
                    }
                } else {
                    CmdBuilder.BasicCommand('E');
                }
                // A cancelled dialog also leaves CmdBuilder empty, so this guard skips the send
                // and leaves the invoice flag and button state untouched.
                if (!CmdBuilder.IsEmpty) {
                    wyslijDoDF();
                    _czyFaktura = false;
                    btnSprzedazAnulujPozycje.Visible = true;
                }
            }
        }

        /// <summary>
        /// The menu is rebuilt just before it is shown, so it matches the current _czyFaktura,
        /// country and online state.
        /// </summary>
        private void btnSprzedazRabatPodw_Click(object sender, EventArgs e) {
            RefreshCmsRabat();
            CmsShow(btnSprzedazRabatPodw, cmsRabat);
        }

        /// <summary>
        /// Items are matched by their visible text against the same lang.getValue entries that
        /// RefreshCmsRabat uses to create them. The separator matches no entry.
        /// </summary>
        private void cmsRabat_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            string text = e.ClickedItem.Text;
            if (text == lang.getValue(4, 16)) {
                rabatKwotowyPozycji();
            }
            if (text == lang.getValue(4, 17)) {
                rabatProcentowyPozycji();
            }
            if (text == lang.getValue(4, 18)) {
                rabatKwotowySumy();
            }
            if (text == lang.getValue(4, 19)) {
                rabatProcentowySumy();
            }
            if (text == lang.getValue(4, 20)) {
                podwyzKwotowePozycji();
            }
            if (text == lang.getValue(4, 21)) {
                podwyzProcentowePozycji();
            }
            if (text == lang.getValue(4, 22)) {
                podwyzKwotoweSumy();
            }
            if (text == lang.getValue(4, 23)) {
                podwyzProcentoweSumy();
            }

            if (text == lang.getValue(4, 221)) {
                rabatKwotowyStawki();
            }
            if (text == lang.getValue(4, 222)) {
                rabatProcentowyStawki();
            }
            if (text == lang.getValue(4, 223)) {
                podwyzKwotoweStawki();
            }
            if (text == lang.getValue(4, 224)) {
                podwyzProcentoweStawki();
            }
        }

        /// <summary>
        /// The SK menu always has the four discount items (4,16–19), whatever the invoice flag
        /// says, and it does not change the button text or AnulujPozycje.
        /// </summary>
        private void RefreshCmsRabat() {
            cmsRabat.Items.Clear();
            string country = daneDrukarki.Country;
            if (country != null && country == "SK") {
                cmsRabat.Items.Add(lang.getValue(4, 16));
                cmsRabat.Items.Add(lang.getValue(4, 17));
                cmsRabat.Items.Add(lang.getValue(4, 18));
                cmsRabat.Items.Add(lang.getValue(4, 19));
            } else {
                // A receipt gets the four discounts, a separator and the four surcharges. An
                // online printer also gets the per-rate entries (4,221–224), with two added to
                // each group. The button shows two lines of text, and AnulujPozycje is shown.
                if (!_czyFaktura) {
                    cmsRabat.Items.Add(lang.getValue(4, 16));
                    cmsRabat.Items.Add(lang.getValue(4, 17));
                    cmsRabat.Items.Add(lang.getValue(4, 18));
                    cmsRabat.Items.Add(lang.getValue(4, 19));

                    if (daneDrukarki.IsOnline) {
                        cmsRabat.Items.Add(lang.getValue(4, 221));
                        cmsRabat.Items.Add(lang.getValue(4, 222));
                    }

                    cmsRabat.Items.Add(new ToolStripSeparator());
                    cmsRabat.Items.Add(lang.getValue(4, 20));
                    cmsRabat.Items.Add(lang.getValue(4, 21));
                    cmsRabat.Items.Add(lang.getValue(4, 22));
                    cmsRabat.Items.Add(lang.getValue(4, 23));

                    if (daneDrukarki.IsOnline) {
                        cmsRabat.Items.Add(lang.getValue(4, 223));
                        cmsRabat.Items.Add(lang.getValue(4, 224));
                    }

                    btnSprzedazRabatPodw.Text = lang.getValue(4, 129) + "\n" + lang.getValue(4, 130) + dots;
                    btnSprzedazAnulujPozycje.Visible = true;
                } else {
                    cmsRabat.Items.Add(lang.getValue(4, 16));
                    btnSprzedazRabatPodw.Text = lang.getValue(4, 129) + dots;
                    btnSprzedazAnulujPozycje.Visible = false;
                }
            }
        }
    }
}
