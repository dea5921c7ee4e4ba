/*
 * Runs the SK layout of the sale tab against an SK printer and checks the exact command each
 * button sends, with its fields joined by newlines. SprzedazSk connects and opens the tab. Each
 * test then stores the history length in przed and reads only later commands through Nowe. Sk
 * turns name and value pairs into a dialog handler that sets each control according to its type
 * and then presses OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>
    /// The SK variant (stand-in with Kraj "SK"): its sale, return, report, training, copy and payment
    /// buttons on the sale tab, run from the real main window.
    /// </summary>
    public class SkJobsTests : OknoTest
    {
        /// <summary>Connects to the SK stand-in and opens the sale tab in its SK layout.</summary>
        void SprzedazSk()
        {
            Polacz("SK");
            okno.tabControl.SelectedTab = okno.tabPage_sprzedaz;
            Czekaj();
        }

        /// <summary>
        /// The start of this test's history; xUnit makes a new instance per test, so the value
        /// never carries over.
        /// </summary>
        int przed;
        string[] Nowe { get { return Historia.Skip(przed).ToArray(); } }

        /// <summary>Fills the oknoSkInput fields by control name (TextBox text, ComboBox index, CheckBox tick) and confirms.</summary>
        static Action<Form> Sk(params object[] pola)
        {
            return f =>
            {
                // Names and values alternate, so the list needs an even length. Each value must
                // match its control: an int index for a ComboBox, a bool for a CheckBox, a
                // DateTime for a picker, and a string otherwise.
                for (int i = 0; i < pola.Length; i += 2)
                {
                    // Find searches nested containers too; [0] throws when no control has the
                    // name.
                    var c = f.Controls.Find((string)pola[i], true)[0];
                    if (c is ComboBox) ((ComboBox)c).SelectedIndex = (int)pola[i + 1];
                    else if (c is CheckBox) ((CheckBox)c).Checked = (bool)pola[i + 1];
                    else if (c is DateTimePicker) ((DateTimePicker)c).Value = (DateTime)pola[i + 1];
                    else c.Text = (string)pola[i + 1];
                }
                W<Button>(f, "btnOK").PerformClick();
            };
        }

        [Fact]
        public void SkReceiptRunsThroughTheSharedSaleButtonsInItsSkForm()
        {
            SprzedazSk();
            przed = Historia.Count;

            // The combo index 2 is sent as 2 and the ticked box as the closing 1 of the C command.
            Kliknij(okno.btnSprzedazOtwarcieParagonu, Sk("txtParam1", "Jan", "cboParam1", 2, "txtParam2", "1234567890", "chkParam1", true));
            Kliknij(okno.btnSprzedazNowaPozycja, f =>
            {
                W<TextBox>(f, "textBox_spz_nazwa").Text = "Chlieb";
                W<TextBox>(f, "textBox_spz_ilosc").Text = "2";
                // 1,50 typed with a comma goes out as 1.50, quantity 2 as 2.00, and the line total
                // as a3.00.
                W<TextBox>(f, "textBox_spz_cena").Text = "1,50";
                W<TextBox>(f, "textBox_spz_komentarz1").Text = "ks";
                W<Button>(f, "button_spz_OK").PerformClick();
            });
            Kliknij(okno.btnSprzedazPlatnosc, Sk("txtParam3", "3.00"));
            Kliknij(okno.btnSprzedazStopka, f => { W<Control>(f, "textBox_ojw").Text = "Dakujeme"; W<Button>(f, "button_ojw_OK").PerformClick(); });
            Kliknij(okno.btnSprzedazZakonczenie);

            Assert.Equal(new[] { "C\nJan\n2\n1234567890\n0\n\n1", "DChlieb\n2.00\n1.50\nks^a3.00^A", "R1\ncash^a3.00", "SDakujeme", "E" }, Nowe);
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void SkItemWithoutAnOpenReceiptShowsThePrinterRefusal()
        {
            SprzedazSk();
            // OK with the default fields and no open receipt: the printer refuses, and its text
            // follows Tekst(1, 21) on a new line.
            Kliknij(okno.btnSprzedazNowaPozycja, f => W<Button>(f, "button_spz_OK").PerformClick());
            Assert.Equal(new[] { Tekst(1, 21) + "\nBrak otwartego paragonu!" }, komunikaty);
        }

        static readonly DateTime Wystawiono = new DateTime(2026, 12, 14, 9, 30, 5);

        [Fact]
        public void SkManualReceiptCarriesItsIssueDate()
        {
            SprzedazSk();
            przed = Historia.Count;
            // The picked date and time follow 1; as day.month.year;hours:minutes:seconds.
            Kliknij(okno.btnSprzedazSkParagonManualny, Sk("txtParam1", "17", "cboParam1", 1, "txtParam2", "12345678", "txtParam3", "X1", "dtpParam1", Wystawiono));
            Assert.Equal(new[] { "C\n17\n1\n12345678\n1;14.12.2026;09:30:05\nX1\n0" }, Nowe);
        }

        [Fact]
        public void SkInvoicePaymentShortAndFull()
        {
            SprzedazSk();
            przed = Historia.Count;
            Kliknij(okno.btnSprzedazSkPlatnoscFVat, Sk("txtParam1", "FV1", "txtParam2", "12.50", "cboParam1", 1, "cboParam2", 0, "txtParam3", "5", "cboParam3", 2, "txtParam4", "2023456789"));
            // The short form sends no date, so that slot is 0 and then empty. The extended one
            // carries 1; with the date, and its ticked box becomes the final 1.
            Kliknij(okno.btnSprzedazSkPlatnoscFVatExt, Sk("txtParam1", "FV2", "txtParam2", "7.00", "cboParam1", 0, "cboParam2", 1, "txtParam3", "6", "cboParam3", 3,
                "txtParam4", "SK2023456789", "txtParam5", "Q", "dtpParam1", Wystawiono, "chkParam1", true));
            Assert.Equal(new[] { "VFV1\n12.50\nc\nN\n5\n2\n2023456789\n0\n\n0", "VFV2\n7.00\na\n\n6\n3\nSK2023456789\n1;14.12.2026;09:30:05\nQ\n1" }, Nowe);
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void SkCashPayInAndOut()
        {
            SprzedazSk();
            przed = Historia.Count;
            // Combo index 0 gives the pI command and index 1 gives pO.
            Kliknij(okno.btnSprzedazSkWplataWyplata, Sk("cboParam1", 0, "txtParam1", "hotovost", "txtParam2", "-20.00", "txtParam3", "Vklad"));
            Kliknij(okno.btnSprzedazSkWplataWyplata, Sk("cboParam1", 1, "txtParam1", "hotovost", "txtParam2", "5.00"));
            // The amount goes without its minus sign; the description follows MFB1.
            Assert.Equal(new[] { "pIhotovost\na20.00\n0^\nVklad", "pOhotovost\na5.00\n0^\n" }, Nowe);
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void SkReturnReceiptWithGoodsAndPackaging()
        {
            SprzedazSk();
            przed = Historia.Count;
            // Cr opens a return receipt.
            Kliknij(okno.btnSprzedazSkOtworzZwrot, Sk("txtParam1", "21", "cboParam1", 0));
            Kliknij(okno.btnSprzedazSkZwrotTowaru, f =>
            {
                W<TextBox>(f, "textBox_spz_nazwa").Text = "Mlieko";
                W<TextBox>(f, "textBox_spz_ilosc").Text = "2";
                W<TextBox>(f, "textBox_spz_cena").Text = "1,20";
                W<TextBox>(f, "textBox_spz_komentarz2").Text = "P-0001";
                W<Button>(f, "button_spz_OK").PerformClick();
            });
            // The packaging line gives 2 × 0,50 = E1.00. The goods line above gave 2 × 1,20 =
            // a2.40, with P-0001 on its own line.
            Kliknij(okno.btnSprzedazSkZwrotOpakowan, Sk("txtParam1", "Flasa", "txtParam2", "2", "txtParam3", "0,50", "cboParam1", 1, "cboParam2", 0));
            // E closes the return, so the manual return opens its own Cr.
            Kliknij(okno.btnSprzedazZakonczenie);
            Kliknij(okno.btnSprzedazSkZwrotManualny, Sk("txtParam1", "22", "cboParam1", 3, "txtParam2", "SK1234567890", "txtParam3", "R2", "dtpParam1", Wystawiono));
            Assert.Equal(new[] { "Cr\n21\n\n\n0\n\n0", "DMlieko\n2.00\n1.20\n" + Tekst(4, 203) + "^a2.40^A\ny\nP-0001",
                "dFlasa\n2.00\n0.50\n" + Tekst(4, 203) + "\nc^E1.00^A", "E", "Cr\n22\n3\nSK1234567890\n1;14.12.2026;09:30:05\nR2\n0" }, Nowe);
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void SkReportDocumentTrainingModeAndReceiptCopy()
        {
            SprzedazSk();
            przed = Historia.Count;
            // KTe opens training mode and KTd closes it. Each report is ended with za^c, the
            // unpaid document is sent as za^a^C, and the receipt copy sends CR.
            Kliknij(okno.btnSprzedazSkRaportOtworzTrening);
            Kliknij(okno.btnSprzedazSkRaportStandard);
            Kliknij(okno.btnSprzedazSkRaportTekst, f => { W<Control>(f, "textBox_ojw").Text = "Kontrola"; W<Button>(f, "button_ojw_OK").PerformClick(); });
            Kliknij(okno.btnSprzedazSkRaportKoniec);
            Kliknij(okno.btnSprzedazSkRaportNeplatnyDoklad);
            Kliknij(okno.btnSprzedazSkRaportKoniec);
            Kliknij(okno.btnSprzedazSkRaportZamknijTrening);
            Kliknij(okno.btnSprzedazSkKopiaParagonu);
            Assert.Equal(new[] { "KTe", "za^a", "za^b^Kontrola", "za^c", "za^a^C", "za^c", "KTd", "CR" }, Nowe);
            Assert.Empty(komunikaty);
        }
    }
}
