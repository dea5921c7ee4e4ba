/*
 * Drives the reports and statuses tab of a connected main window: the constructor connects and
 * selects the tab. Each test clicks a button, or a button and then its menu item, fills any dialog
 * with a callback, then checks the newest commands in Historia and the message-box texts in
 * komunikaty. Some tests first feed frames straight into the server's printer model, under its
 * lock, to give it receipts or reports before reading totals or statuses. Status and Zakres build
 * the dialog callbacks shared by tests: one captures a status window's text, the other fills a
 * two-field range dialog.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PrinterStandIn;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>Jobs of the reports and statuses tab, from their buttons and menus, against the printer stand-in.</summary>
    public class ReportsJobsTests : OknoTest
    {
        /// <summary>
        /// Text captured by the last Status call.
        /// </summary>
        string status;

        public ReportsJobsTests()
        {
            Polacz();
            okno.tabControl.SelectedTab = okno.tabPage_raporty;
        }

        /// <summary>Keeps the text of the status window and closes it.</summary>
        void Status(Button przycisk)
        {
            // Cleared first, so a value from an earlier call cannot satisfy NotNull if this click
            // opens no status window.
            status = null;
            Kliknij(przycisk, f => { status = W<RichTextBox>(f, "rtfStatus").Text; f.Close(); });
            Assert.NotNull(status);
        }

        static Action<Form> Zakres(string od, string doo)
        {
            // Used for month/year and number ranges alike; for example ("05", "2026") ends as
            // "Hm05-26", the year cut to two digits.
            return f => { W<MaskedTextBox>(f, "textBox_ojw").Text = od; W<MaskedTextBox>(f, "mtxt2").Text = doo; W<Button>(f, "button_ojw_OK").PerformClick(); };
        }

        [Fact]
        public void ForcedDailyReportRunsWithoutPrintoutAndCountsTheDay()
        {
            Kliknij(okno.btnRaportDobowyWymuszony);
            // A plain click sends one forced daily report, with no printout.
            Assert.Equal("B\nc", Historia.Last());

            // Ctrl+click asks how many times to run it (Mono keeps the held keys in its X11 keyboard).
            var klawisze = (byte[])typeof(Form).Assembly.GetType("System.Windows.Forms.X11Keyboard").GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            // 0x11 is Keys.ControlKey and 0x80 marks it held; the finally releases it so later
            // clicks in the test are not read as Ctrl+clicks.
            klawisze[0x11] = 0x80;
            try { Kliknij(okno.btnRaportDobowyWymuszony, f => { W<TextBox>(f, "param1").Text = "2"; W<Button>(f, "btnOK").PerformClick(); }); }
            finally { klawisze[0x11] = 0; }
            // The plain click above plus two runs from the Ctrl+click with count 2 give the last
            // three commands.
            Assert.Equal(new[] { "B\nc", "B\nc", "B\nc" }, Historia.Skip(Historia.Count - 3));

            Kliknij(okno.btnTotCounter, f => { W<ComboBox>(f, "param1").SelectedItem = "grn_n.day_clos"; W<Button>(f, "btnOK").PerformClick(); });
            Assert.Equal("LTgrn_n.day_clos", Historia.Last());
            // The day-closure counter reads the three reports just run, shown as the only message.
            Assert.Equal("3", komunikaty.Single().Trim());
        }

        [Fact]
        public void OfflinePrinterGetsTheOfflineDailyReportAndTheFullMonthlyReportWithoutAMenu()
        {
            // Index 1 marks the printer offline. The daily report button then sends "BF", and the
            // monthly button opens the range dialog directly, without its menu.
            okno.cboOnlineDF.SelectedIndex = 1;
            Kliknij(okno.btnRaportDobowyWymuszony);
            Kliknij(okno.btnRaportMiesieczny, Zakres("05", "2026"));
            Assert.Equal(new[] { "BF", "Hm05-26" }, Historia.Skip(Historia.Count - 2));
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void PeriodicReportsByDatesNumbersAndFullRange()
        {
            // Menu items are found by their texts in the shipped language table. The dates go out
            // as dd-MM-yy, start and end joined by ^.
            Wybierz(okno.btnRaportSzczegolowy, okno.cmsRaporty, Tekst(5, 253), f =>
            {
                W<DateTimePicker>(f, "dtpStart").Value = new DateTime(2026, 11, 1);
                W<DateTimePicker>(f, "dtpStop").Value = new DateTime(2026, 11, 30);
                W<Button>(f, "btnOK").PerformClick();
            });
            Wybierz(okno.btnRaportSumaryczny, okno.cmsRaporty, Tekst(5, 254), Zakres("3", "7"));
            // The full-range item opens no dialog, so only "Hb" is sent.
            Wybierz(okno.btnRaportSumaryczny, okno.cmsRaporty, Tekst(5, 294));
            Assert.Equal(new[] { "Hi01-11-26^30-11-26", "Hj3^7", "Hb" }, Historia.Skip(Historia.Count - 3));
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void MonthlyReportSendsMonthAndYearAndRefusesAYearThatIsNoNumber()
        {
            // This item sends "Hms" where the offline path sent "Hm"; the year 2026 again goes out
            // as 26.
            Wybierz(okno.btnRaportMiesieczny, okno.cmsRaporty2, Tekst(5, 296), Zakres("05", "2026"));
            Assert.Equal("Hms05-26", Historia.Last());

            int wyslane = Historia.Count;
            Wybierz(okno.btnRaportMiesieczny, okno.cmsRaporty2, Tekst(5, 295), Zakres("05", "20x6"));
            // A year with a letter sends nothing; the window shows only the text Tekst(1, 26).
            Assert.Equal(wyslane, Historia.Count);
            Assert.Equal(new[] { Tekst(1, 26) }, komunikaty);
        }

        [Fact]
        public void SettlementReportRunsOnlyWhenConfirmed()
        {
            // The confirmation dialog comes first, and Continue works only with the checkbox set.
            Wybierz(okno.btnRaportRozliczeniowy, okno.cmsRozliczenie, Tekst(5, 254) + " (" + Tekst(5, 296) + ")", f =>
            {
                W<CheckBox>(f, "chkConfirm").Checked = true;
                // The timer clears dialog before calling it, so setting it again here arms the
                // range dialog that opens after Continue.
                dialog = Zakres("1", "2");
                W<Button>(f, "btnContinue").PerformClick();
            });
            // The range 1 to 2 goes out as 1^2 with a further value after it.
            Assert.Equal("Hls1^2^123456", Historia.Last());

            int wyslane = Historia.Count;
            // Abort on the confirmation dialog sends nothing and shows no message.
            Wybierz(okno.btnRaportRozliczeniowy, okno.cmsRozliczenie, Tekst(5, 294) + " (" + Tekst(5, 295) + ")", f => W<Button>(f, "btnAbort").PerformClick());
            Assert.Equal(wyslane, Historia.Count);
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void BlockedGoodsRamClearVatChangeAndChecksumReports()
        {
            Kliknij(okno.btnRaportTowarowZablokowanych);
            Kliknij(okno.btnRaportKasowaniaRAM);
            Kliknij(okno.btnRaportZmianStawekVat);
            // The checksum button is on the general tab, and Kliknij requires a visible button, so
            // that tab is selected first.
            okno.tabControl.SelectedTab = okno.tabPage_ogolne;
            Kliknij(okno.btnSumyKontrolne);
            Assert.Equal(new[] { "Y", "aR", "KG", "af" }, Historia.Skip(Historia.Count - 4));
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void EventReportNeedsARangeAndSendsDayNumbersAndType()
        {
            bool otwarte = false;
            Kliknij(okno.btnRaportZdarzen, f =>
            {
                // Confirming before a range is chosen must leave the dialog open, which otwarte
                // records.
                W<Button>(f, "btnOK").PerformClick();
                otwarte = f.Visible;
                W<ComboBox>(f, "cboZakres").SelectedIndex = 1;
                W<TextBox>(f, "txtNrStart").Text = "4";
                W<ComboBox>(f, "cboTypZdarzen").SelectedIndex = 6;
                W<Button>(f, "btnOK").PerformClick();
            });
            Assert.True(otwarte);
            // With only the start number typed, both bounds go out as 4; type index 6 maps to
            // err_ram_clear.
            Assert.Equal("Un4^4^err_ram_clear", Historia.Last());
        }

        [Fact]
        public void StatusFlagsAreDecodedWithTheShippedTexts()
        {
            // Two daily reports run straight in the model, so the long status shows a report count
            // of 00002 and today's date.
            lock (drukarka.Drukarka)
                for (int i = 0; i < 2; i++) drukarka.Drukarka.Wykonaj(new Drukarka.Ramka { Pola = new[] { "B", null, null } });
            Status(okno.btnStatusDlugi);
            Assert.Contains("bit   0  =  0   Brak otwartego dokumentu", status);
            Assert.Contains(Tekst(5, 38) + ": 00002", status);
            Assert.Contains(Tekst(5, 39) + ": " + DateTime.Now.ToString("dd-MM-yy"), status);

            drukarka.Drukarka.Zworka = true;
            Status(okno.btnStatusWewnetrzny);
            Assert.Contains("bit   2  =  1   Zworka serwisowa jest założona", status);
            Assert.Contains(Tekst(5, 81) + " 10", status);

            Status(okno.btnStatusRozszerzony);
            // The extended status lists 64 bit lines.
            Assert.Equal(64, status.Split('\n').Count(l => l.StartsWith("bit")));
        }

        [Fact]
        public void OnlineStatusListsNamesWithValues()
        {
            Status(okno.btnStatusOnline);
            Assert.Equal("Lx", Historia.Last());
            // Online status names are padded so their values line up.
            Assert.Contains("fiskalna  0", status);
            Assert.Contains("papier    1", status);
        }

        [Fact]
        public void PrinterClockIsShown()
        {
            Kliknij(okno.btnStatusCzas);
            // The printer's clock arrives as one message box in this exact format and must be
            // within a minute of local time.
            var czas = DateTime.ParseExact(komunikaty.Single(), "HH:mm:ss dd-MM-yyyy", CultureInfo.InvariantCulture);
            Assert.True(Math.Abs((czas - DateTime.Now).TotalMinutes) < 1);
        }

        [Fact]
        public void VatRatesAreListedByLetter()
        {
            Status(okno.btnStatusStawki);
            // Rates show with a comma and two decimals; letters E and G show language-table texts
            // instead of a percentage.
            Assert.Contains(" A         23,00%", status);
            Assert.Contains(" E         " + Tekst(4, 56), status);
            Assert.Contains(" G         " + Tekst(4, 55), status);
        }

        [Fact]
        public void PrinterDataShowsWhatTheConnectionRead()
        {
            Status(okno.btnStatusDaneDrukarki);
            Assert.Contains(Tekst(5, 248) + " : STANDIN", status);
            Assert.Contains(Tekst(5, 244) + " : ZZZ00000001", status);
        }

        [Fact]
        public void DailyTotalsOfReceiptsAndInvoicesPerRate()
        {
            // Setup: a receipt with 12,34 on B, closed with E, then a receipt with 4,00 on A,
            // cancelled with "T c". LO0 therefore shows B 12,34 and A 00,00, and LO1 shows A 04,00
            // and B 00,00.
            lock (drukarka.Drukarka)
                foreach (var pola in new[] { new[] { "C", null, null }, new[] { "D", "a12,34", "B" }, new[] { "E", null, null },
                    new[] { "C", null, null }, new[] { "D", "a4,00", "A" }, new[] { "T", "c", null } })
                    drukarka.Drukarka.Wykonaj(new Drukarka.Ramka { Pola = pola });

            Wybierz(okno.btnTotParagon, okno.cmsTots, Tekst(5, 92));
            Assert.Equal("LO0", Historia.Last());
            Assert.Contains(Tekst(6, 27) + " B  12,34", komunikaty.Single());
            Assert.Contains(Tekst(6, 27) + " A  00,00", komunikaty.Single());

            Wybierz(okno.btnTotFVat, okno.cmsTots, Tekst(5, 94));
            Assert.Equal("LO2", Historia.Last());
            // The invoice totals add one more message, making two.
            Assert.Equal(2, komunikaty.Count);

            // Cancelled receipts of the day, per rate.
            Wybierz(okno.btnTotParagon, okno.cmsTots, Tekst(5, 93));
            // The cancelled receipts' totals are checked in the newest message.
            Assert.Equal("LO1", Historia.Last());
            Assert.Contains(Tekst(6, 27) + " A  04,00", komunikaty.Last());
            Assert.Contains(Tekst(6, 27) + " B  00,00", komunikaty.Last());
        }

        [Fact]
        public void SettingIsReadAndAnUnknownOneShowsThePrinterError()
        {
            // A known setting shows only its value.
            Kliknij(okno.btnTotSetting, f => { W<ComboBox>(f, "param1").SelectedItem = "software.version"; W<Button>(f, "btnOK").PerformClick(); });
            Assert.Equal(new[] { "3.0.1" }, komunikaty);
            komunikaty.Clear();

            // Confirmed unchanged, the dialog sends software.debug. The printer refuses it, and
            // its text follows Tekst(1, 21) and a newline.
            Kliknij(okno.btnTotSetting, f => W<Button>(f, "btnOK").PerformClick());
            Assert.Equal("Lcsoftware.debug", Historia.Last());
            Assert.Equal(new[] { Tekst(1, 21) + "\nNieznany parametr software.debug!" }, komunikaty);
        }
    }
}
