/*
 * Drives the sales tab and the predefined forms of a connected main window. Each receipt or
 * invoice is built as a chain of button clicks whose dialogs are filled by callbacks; the tests
 * then compare the newest server commands (Ostatnie) and the message-box texts. Sprzedaz connects
 * and opens the tab; Pozycja and Wartosc fill the item and one-value dialogs. Podsuma captures the
 * subtotal the window proposes after asking the printer, so totals are checked through the window.
 * Menu and Ctrl reach what a plain PerformClick cannot, and Poziom forces an access level and
 * re-enters the tab so its buttons are laid out again.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Simple_Tool;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>Jobs of the SPRZEDAŻ tab (receipts, invoices) and the predefined forms, against the printer stand-in.</summary>
    public class SalesJobsTests : OknoTest
    {
        void Sprzedaz()
        {
            Polacz();
            okno.tabControl.SelectedTab = okno.tabPage_sprzedaz;
            // Lets what the tab change started finish before the test's first click.
            Czekaj();
        }

        static Action<Form> Pozycja(string nazwa, string ilosc, string cena, int stawka = 0)
        {
            return f =>
            {
                W<TextBox>(f, "textBox_spz_nazwa").Text = nazwa;
                W<TextBox>(f, "textBox_spz_ilosc").Text = ilosc;
                W<TextBox>(f, "textBox_spz_cena").Text = cena;
                // stawka is the index in the rate list: 0 goes out as rate A and 1 as rate B.
                W<ComboBox>(f, "comboBox_spz_stawkaVAT").SelectedIndex = stawka;
                W<Button>(f, "button_spz_OK").PerformClick();
            };
        }

        /// <summary>Types into the one-value dialog (null: keeps what it proposes) and confirms it.</summary>
        static Action<Form> Wartosc(string tekst)
        {
            // Passing null keeps the dialog's proposed value, for example the buyer's tax number.
            return f => { if (tekst != null) W<MaskedTextBox>(f, "textBox_ojw").Text = tekst; W<Button>(f, "button_ojw_OK").PerformClick(); };
        }

        /// <summary>The subtotal dialog opens with the total the printer reports; it is confirmed as shown.</summary>
        string Podsuma()
        {
            string podsuma = null;
            // The dialog opens filled with the total the window read from the printer, so the
            // captured text is that total.
            Kliknij(okno.btnSprzedazPodsumowanie, f => { podsuma = W<MaskedTextBox>(f, "textBox_ojw").Text; W<Button>(f, "button_ojw_OK").PerformClick(); });
            return podsuma;
        }

        /// <summary>
        /// The last n commands the server received, oldest first.
        /// </summary>
        string[] Ostatnie(int n) { return Historia.Skip(Historia.Count - n).ToArray(); }

        void Menu(int tekst, Action<Form> wypelnij)
        {
            // This click shows cmsRabat; n in Tekst(4, n) picks the menu item by its text.
            okno.btnSprzedazRabatPodw.PerformClick();
            dialog = wypelnij;
            // A mouse click on an item raises the menu's ItemClicked; PerformClick would raise only the item's Click.
            var pozycja = okno.cmsRabat.Items.Cast<ToolStripItem>().First(i => i.Text == Tekst(4, tekst));
            // The menu is closed before the item's handler runs, and dialog is already set, so the
            // timer fills whatever dialog the handler opens.
            okno.cmsRabat.Close();
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(okno.cmsRabat, new object[] { new ToolStripItemClickedEventArgs(pozycja) });
            Czekaj();
        }

        [Fact]
        public void ReceiptStepByStep()
        {
            Sprzedaz();
            Kliknij(okno.btnSprzedazOtwarcieParagonu);
            Kliknij(okno.btnSprzedazNowaPozycja, Pozycja("Chleb", "2", "12,50"));
            Kliknij(okno.btnSprzedazNowaPozycja, Pozycja("Maslo", "1", "7,00", 1));
            Kliknij(okno.btnSprzedazAnulujPozycje, Pozycja("Maslo", "1", "7,00", 1));
            string podsuma = Podsuma();
            Kliknij(okno.btnSprzedazPlatnosc, f => { W<TextBox>(f, "txtParam1").Text = "30,00"; W<Button>(f, "btnOk").PerformClick(); });
            Kliknij(okno.btnSprzedazStopka, f => { W<ComboBox>(f, "comboBox_kod").SelectedIndex = 1; W<TextBox>(f, "textBox_parametry").Text = "123"; W<Button>(f, "button_OK").PerformClick(); });
            Kliknij(okno.btnSprzedazZakonczenie);

            // The total is 25: Chleb 2 × 12,50 = 25,00, while Maslo's 7,00 was added and then
            // cancelled.
            Assert.Equal("25", podsuma);
            Assert.Empty(komunikaty);
            // Items go out as name, quantity × price with a dot, value and rate letter. The
            // cancellation has a NUL after the name and a negative "c" amount. "LTtra.tot" is the
            // total read for Podsuma, then "T^a25.00" sends it. The payment keeps the typed comma.
            Assert.Equal(new[] { "C", "DChleb\n2 * 12.50\n\r\n\r^a25.00^A", "DMaslo\n1 * 7.00\n\r\n\r^a7.00^B",
                "DMaslo\01 * 7.00\n\r\n\r^c-7.00^B", "LTtra.tot", "T^a25.00", "RA30,00", "R01123", "E" }, Ostatnie(9));
        }

        void Poziom(AccessControl.AccessLevel poziom)
        {
            // CurrentLevel is set through reflection.
            typeof(AccessControl).GetProperty("CurrentLevel").SetValue(Pole("AccessLevel"), poziom);
            okno.tabControl.SelectedTab = okno.tabPage_ogolne;
            // Leaving the tab and returning makes the window lay out the sales buttons again for
            // the new level.
            okno.tabControl.SelectedTab = okno.tabPage_sprzedaz;
            Czekaj();
        }

        [Fact]
        public void ReceiptWithoutPrintoutOnlyForRnDAndServiceSalesOnlyWhenAllowed()
        {
            Sprzedaz();
            // At the default level the no-printout receipt button is hidden.
            Assert.False(okno.btnSprzedazParagonBezWydruku.Visible);

            Poziom(AccessControl.AccessLevel.RnD);
            Kliknij(okno.btnSprzedazParagonBezWydruku);
            Assert.Equal("C\nc", Historia.Last());

            // The service level sells only when the configuration allows it (ServiceSale).
            Poziom(AccessControl.AccessLevel.Service);
            // The service level leaves receipt opening disabled.
            Assert.False(okno.btnSprzedazOtwarcieParagonu.Enabled);
        }

        [Fact]
        public void WrongSubtotalShowsThePrinterErrorAndCancelEndsTheReceipt()
        {
            Sprzedaz();
            Kliknij(okno.btnSprzedazOtwarcieParagonu);
            Kliknij(okno.btnSprzedazNowaPozycja, Pozycja("Chleb", "1", "3,50"));
            // The subtotal 9 replaces the proposed 3,50; the printer refuses it, and its text
            // holds both amounts.
            Kliknij(okno.btnSprzedazPodsumowanie, Wartosc("9"));
            Assert.Single(komunikaty);
            Assert.Contains("Podsuma 9.00 rozna od sumy 3,50", komunikaty[0]);
            komunikaty.Clear();

            Kliknij(okno.btnSprzedazAnuluj);
            Kliknij(okno.btnSprzedazOtwarcieParagonu);
            // Cancel sends "T^c", after which a new receipt opens with no error.
            Assert.Equal(new[] { "T^c", "C" }, Ostatnie(2));
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void DiscountsAndSurchargesChangeTheTotal()
        {
            Sprzedaz();
            Kliknij(okno.btnSprzedazOtwarcieParagonu);
            Kliknij(okno.btnSprzedazNowaPozycja, Pozycja("Kawa", "2", "50,00"));
            Kliknij(okno.btnSprzedazNowaPozycja, Pozycja("Ser", "1", "100,00", 1));
            // Item (the dialog proposes the last one): 10% off and 5,00 surcharge on B.
            Menu(17, f => { W<TextBox>(f, "WarProc").Text = "10"; W<ComboBox>(f, "comboBox_stawkaVat").SelectedIndex = 1; W<Button>(f, "button_ocw_OK").PerformClick(); });
            Menu(20, f => { W<TextBox>(f, "textBox_wartosc").Text = "5,00"; W<ComboBox>(f, "comboBox_stawkaVat").SelectedIndex = 1; W<Button>(f, "button_ocw_OK").PerformClick(); });
            // 195 = Kawa 2 × 50,00 = 100 on A, plus Ser 100 on B less 10% = 90, plus 5,00 on B =
            // 95.
            Assert.Equal("195", Podsuma());
            // Subtotal: 10% surcharge, 5,00 off A and 4,50 off B.
            Menu(23, Wartosc("10"));
            Menu(18, f => { W<TextBox>(f, "textBox_kds_A").Text = "5,00"; W<TextBox>(f, "textBox_kds_B").Text = "4,50"; W<Button>(f, "button_kds_OK").PerformClick(); });
            // A 10% surcharge on 195 gives 214,50; less 5,00 and 4,50 this leaves 205, with A at
            // 105 and B at 100.
            Assert.Equal("205", Podsuma());
            // Per rate: 20% off B, 2,00 surcharge on A.
            Menu(222, f => { W<ComboBox>(f, "cboParam1").SelectedIndex = 1; W<TextBox>(f, "txtParam1").Text = "20"; W<Button>(f, "btnOk").PerformClick(); });
            Menu(223, f => { W<TextBox>(f, "txtParam1").Text = "2,00"; W<Button>(f, "btnOk").PerformClick(); });

            // 20% off B's 100 takes 20,00, and 2,00 is added on A: 205 − 20 + 2 = 187.
            Assert.Equal("187", Podsuma());
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void ForeignCurrencyConversionPaymentAndChange()
        {
            Sprzedaz();
            Action<Form> ok = f => W<Button>(f, "button_OK").PerformClick();
            Kliknij(okno.btnSprzedazOtwarcieParagonu);
            Kliknij(okno.btnSprzedazNowaPozycja, Pozycja("Kawa", "1", "100"));
            // A payment with no rate is refused.
            Kliknij(okno.btnSprzedazPlatnoscWalua, f => { W<TextBox>(f, "textBox_przelicznik").Text = ""; W<TextBox>(f, "textBox_wplata").Text = "10"; ok(f); });
            Assert.Equal(new[] { Tekst(1, 21) + "\nNiepoprawna kwota!" }, komunikaty);
            komunikaty.Clear();
            // The conversion dialog is confirmed as proposed, sending rate 4.3000 for EUR-PLN.
            Kliknij(okno.btnSprzedazPrzeliczenieWaluty, ok);
            // 10 EUR at 4.3 pay 43,00; the rest in cash.
            Kliknij(okno.btnSprzedazPlatnoscWalua, f => { W<TextBox>(f, "textBox_wplata").Text = "10"; ok(f); });
            // 10 EUR × 4.3 = 43,00, and 57 in cash covers the rest of the 100 total.
            Kliknij(okno.btnSprzedazPlatnosc, f => { W<TextBox>(f, "txtParam1").Text = "57"; W<Button>(f, "btnOk").PerformClick(); });
            // Settling the foreign change with 0 sends the rate and currency pair followed by 0.
            Kliknij(okno.btnSprzedazRozliczenieObce, f => { W<TextBox>(f, "textBox_wplata").Text = "0"; ok(f); });
            Kliknij(okno.btnSprzedazZakonczenie);

            Assert.Equal(new[] { "c/4.3000\nEUR-PLN", "ce*4.3000\nEUR-PLN\n10", "RA57", "cr/4.3000\nEUR-PLN\n0", "E" }, Ostatnie(5));
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void DepositOnAReceipt()
        {
            Sprzedaz();
            Kliknij(okno.btnSprzedazKaucja, f => { W<TextBox>(f, "txtNazwa").Text = "Butelka"; W<TextBox>(f, "txtIlosc").Text = "3"; W<TextBox>(f, "txtCena").Text = "0,50"; W<Button>(f, "button_ocw_OK").PerformClick(); });

            // 3 × 0,50 = 1.50; amounts go out with a dot and two decimals, and the name follows a
            // newline.
            Assert.Equal("ra^3 * 0.50^1.50\nButelka", Historia.Last());
        }

        [Fact]
        public void PackagingReturnSettlement()
        {
            Sprzedaz();
            Kliknij(okno.btnSprzedazZwrotStart);
            Kliknij(okno.btnSprzedazZwrotPozycja, f => { W<TextBox>(f, "txtNazwa").Text = "Skrzynka"; W<TextBox>(f, "txtIlosc").Text = "2"; W<TextBox>(f, "txtCena").Text = "8"; W<Button>(f, "button_ocw_OK").PerformClick(); });
            Kliknij(okno.btnSprzedazZwrotKoniec);

            // The return opens with "C\ne", carries its 2 × 8.00 = 16.00 line and ends with "E".
            Assert.Equal(new[] { "C\ne", "ra^2 * 8.00^16.00\nSkrzynka", "E" }, Ostatnie(3));
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void AdvanceAndItsSettlement()
        {
            Sprzedaz();
            Kliknij(okno.btnSprzedazOtwarcieParagonu);
            Kliknij(okno.btnSprzedazZaliczka, f => W<Button>(f, "btnOK").PerformClick());
            Kliknij(okno.btnSprzedazRozliczenieZaliczki, f => W<Button>(f, "btnOK").PerformClick());

            // Both commands carry a 10.00 item with 5,00; the subtotal read afterwards is 10.
            Assert.Equal(new[] { "DTowar\n1 * 10.00\n\rzaliczka10.00\n\r^a5,00^A", "DTowar\n1 * 10.00\n\rrozliczenie10.00\n\r\n\r5,00^a5,00^A" }, Ostatnie(2));
            Assert.Equal("10", Podsuma());
            Assert.Empty(komunikaty);
        }

        /// <summary>Holds Ctrl down as Control.ModifierKeys reads it from Mono's X11 keyboard state.</summary>
        static void Ctrl(bool wcisniety)
        {
            var klawiatura = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var stan = (byte[])klawiatura.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(klawiatura);
            // Index is Keys.ControlKey; 0x80 marks the key held, and 0 releases it.
            stan[(int)Keys.ControlKey] = (byte)(wcisniety ? 0x80 : 0);
        }

        [Fact]
        public void SampleReceiptsNTimesAndCancelledSampleReceipt()
        {
            Sprzedaz();
            Ctrl(true);
            // With Ctrl held the window asks for a count, and 2 runs the sample receipt twice; the
            // finally releases Ctrl even if the click fails.
            try { Kliknij(okno.btnSprzedazParagonPrzyklad, Wartosc("2")); }
            finally { Ctrl(false); }
            Kliknij(okno.btnSprzedazParagonPrzykladAnulowany);

            var h = Historia;
            // Each sample receipt sends seven commands (C D D D L Q E); two make 14, and the
            // cancelled one adds C D D D T, giving 19.
            Assert.Equal("C D D D L Q E C D D D L Q E C D D D T", string.Join(" ", h.Skip(h.Count - 19).Select(k => k.Substring(0, 1))));
            Assert.Equal("T^c", h.Last());
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void PredefinedFormOpenLineClose()
        {
            Polacz();
            Kliknij(okno.btnFormatkaStart, f => { W<ComboBox>(f, "cboFormatka").SelectedIndex = 10; W<Button>(f, "btnOK").PerformClick(); });
            string numer = null;
            Kliknij(okno.btnFormatkaLinia, f => { numer = W<TextBox>(f, "txtNumer").Text; W<TextBox>(f, "txtParametr").Text = "Linia"; W<Button>(f, "btnOK").PerformClick(); });
            Kliknij(okno.btnFormatkaKoniec);

            // After the form opens, the line dialog proposes line number 02.
            Assert.Equal("02", numer);
            Assert.Equal(new[] { "Z0B01", "Z0B02Linia", "N" }, Ostatnie(3));
        }

        [Fact]
        public void InvoiceWithBuyerAndPaymentDate()
        {
            Sprzedaz();
            Kliknij(okno.btnSprzedazOtwarcieFVat, Wartosc("FV/1"));
            // The tax number is sent as proposed.
            Kliknij(okno.btnSprzedazNabywcaNIP, Wartosc(null));
            Kliknij(okno.btnSprzedazNabywcaNazwa, f => W<Button>(f, "button_OK").PerformClick());
            Kliknij(okno.btnSprzedazNowaPozycja, Pozycja("Usluga", "1", "100"));
            string data = null;
            // The payment-date dialog proposes today as dd-MM-yyyy; it is sent after E as
            // yyyy-MM-dd.
            Kliknij(okno.btnSprzedazZakonczenieFVat, f => { data = W<MaskedTextBox>(f, "textBox_ojw").Text; W<Button>(f, "button_ojw_OK").PerformClick(); });

            string dzis = DateTime.Now.ToString("dd-MM-yyyy");
            Assert.Equal(dzis, data);
            // The invoice's opening, buyer tax number and buyer name are the 6th to 4th newest
            // commands.
            Assert.Equal(new[] { "CFV/1", "j111-222-33-44", "iPrzykladowa Firma Sp. z o.o.\nul.Przykladowa 1\n00-000 Miasto\n\n\n\n" }, Historia.Skip(Historia.Count - 6).Take(3));
            Assert.Equal("E" + DateTime.Now.ToString("yyyy-MM-dd"), Historia.Last());
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void InvoicePaymentDateWithLettersIsRefused()
        {
            Sprzedaz();
            Kliknij(okno.btnSprzedazOtwarcieFVat, Wartosc("FV/2"));
            // A date in letters is refused with Tekst(4, 30), and no closing command follows the
            // last query.
            Kliknij(okno.btnSprzedazZakonczenieFVat, Wartosc("jutro"));

            Assert.Equal(new[] { Tekst(4, 30) }, komunikaty);
            Assert.Equal("LG", Historia.Last());
        }

        [Fact]
        public void SampleInvoiceAndCancelledSampleInvoice()
        {
            Sprzedaz();
            Kliknij(okno.btnSprzedazFVatPrzyklad);
            Kliknij(okno.btnSprzedazFVatAnulowanaPrzyklad);

            var h = Historia;
            // The sample invoice opens with a four-digit number, 16 commands from the end of the
            // history.
            Assert.Matches(@"^CFV/\d{4}$", h[h.Count - 16]);
            Assert.Equal(new[] { "j111-22-33-444", "iLanmezo-Telviro Sp. z o.o.\nul.Przykladowa 1\n00-000 Miasto\n\n\n\n" }, h.Skip(h.Count - 15).Take(2));
            // The last ten commands are the sample invoice's L Q E, then the cancelled invoice's
            // opening, buyer, three items and T.
            Assert.Equal(new[] { "L", "Q", "E", "C", "j", "i", "D", "D", "D", "T" }, h.Skip(h.Count - 10).Select(k => k.Substring(0, 1)));
            Assert.Empty(komunikaty);
        }
    }
}
