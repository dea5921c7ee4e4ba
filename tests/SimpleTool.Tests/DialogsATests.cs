/*
 * Drives the header, currency, footer and other job dialogs the way a caller does. Input
 * properties are set first, Aktualizuj_Elementy_Okna copies them into the controls, and the form
 * is shown. The controls are then edited and OK is clicked, and the output properties the caller
 * reads (Naglowek, Poprzedni, Przelicznik, Wplata and others) are checked. Pole and LinieNaglowka
 * find controls by Name at any depth, so renaming a control in a dialog breaks the lookup here.
 */
using System.Linq;
using System.Windows.Forms;
using Simple_Tool;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>
    /// Dialogs of the header, trailer, sale and login jobs, opened for real (run under Xvfb).
    /// Fields are set through the controls as a user would, then OK is clicked.
    /// </summary>
    public class DialogsATests
    {
        /// <summary>
        /// Controls.Find with searchAllChildren true returns every match by Name. Taking element 0
        /// throws IndexOutOfRangeException when nothing matches, and the cast throws when the match
        /// is not a T.
        /// </summary>
        static T Pole<T>(Form okno, string nazwa) where T : Control
        {
            return (T)okno.Controls.Find(nazwa, true)[0];
        }

        /// <summary>
        /// All header line boxes share the name TextBox_linia, so the array has one entry per line,
        /// and index 1 is treated as the second line.
        /// </summary>
        static TextBox[] LinieNaglowka(Form okno)
        {
            return okno.Controls.Find("TextBox_linia", true).Cast<TextBox>().ToArray();
        }

        [Fact]
        public void Naglowek_ReadsAtMostItsLinesAndCutsEachToWidth()
        {
            // As the asserts below show, the first two arguments give 3 line boxes of 10
            // characters each.
            var okno = new OKNO_NAGLOWEK(3, 10, "OK", "Anuluj", "PL");
            // The printer holds more lines than the window has.
            okno.NaglowekDF = new[] { "FIRMA", "ADRES", "NIP", "CZWARTA", "" };
            okno.onlineDF = false;
            // Called after the input properties are set and before Show, so the boxes are filled
            // from NaglowekDF; the fourth and fifth printer lines find no box.
            okno.Aktualizuj_Elementy_Okna();
            okno.Show();

            Assert.Equal(3, LinieNaglowka(okno).Length);
            LinieNaglowka(okno)[1].Text = "ABCDEFGHIJKLMNOP";
            // The 16-letter text typed into line two comes back cut to its first 10 letters.
            Pole<Button>(okno, "button_OK").PerformClick();

            Assert.Equal(DialogResult.OK, okno.DialogResult);
            Assert.Equal(new[] { "FIRMA", "ABCDEFGHIJ", "NIP" }, okno.Naglowek);
            // Each Poprzedni entry holds two format numbers and the text, joined by '|'; an
            // unformatted line carries 0|0.
            Assert.Equal("0|0|ABCDEFGHIJ", okno.Poprzedni[1]);
        }

        [Fact]
        public void Naglowek_PrinterErrorKeepsPreviousLinesWithTheirFormat()
        {
            var okno = new OKNO_NAGLOWEK(2, 10, "OK", "Anuluj", "PL");
            // A single null entry stands for a failed read, so the read button falls back to
            // Poprzedni.
            okno.NaglowekDF = new string[] { null }; // the printer answered ERROR to Ln
            okno.Poprzedni = new[] { "1|2|ABC", "0|0|X" };
            okno.Aktualizuj_Elementy_Okna();
            okno.Show();

            // Reading is clicked after Show, so the lines are taken from Poprzedni, including
            // their format fields 1 and 2.
            Pole<Button>(okno, "button_odczytaj").PerformClick();
            Pole<Button>(okno, "button_OK").PerformClick();

            // Double height, right aligned to the 10-character width.
            Assert.Equal("\x01" + "       ABC", okno.Naglowek[0]);
            Assert.Equal("X", okno.Naglowek[1]);
            // The remembered text is padded as well: width 10 minus the 3 letters of ABC gives 7
            // leading spaces.
            Assert.Equal("1|2|       ABC", okno.Poprzedni[0]);
        }

        [Fact]
        public void Waluta_PaymentReturnsWhatTheUserTyped()
        {
            var okno = new OKNO_WALUTA("OK", "Anuluj");
            // Amounts and the rate are passed and returned as text with a decimal comma, exactly
            // as typed.
            okno.Przelicznik = "4,30";
            okno.WalutaObca = "EUR";
            okno.WalutaPodstawowa = "PLN";
            okno.PlatnoscWaluta = true;
            okno.Wplata = "100,00";
            okno.Aktualizuj_Elementy_Okna();
            okno.Show();

            Pole<TextBox>(okno, "textBox_przelicznik").Text = "4,25";
            Pole<TextBox>(okno, "textBox_wplata").Text = "50,00";
            // Ticking this box is what sets ZmianaPrzelicznika after OK.
            Pole<CheckBox>(okno, "checkBox_zmianaPrzelicznika").Checked = true;
            Pole<Button>(okno, "button_OK").PerformClick();

            Assert.Equal(DialogResult.OK, okno.DialogResult);
            Assert.Equal(new[] { "4,25", "EUR", "PLN", "50,00" },
                new[] { okno.Przelicznik, okno.WalutaObca, okno.WalutaPodstawowa, okno.Wplata });
            Assert.True(okno.ZmianaPrzelicznika);
        }

        [Fact]
        public void Waluta_ConversionHidesTheAmountAndLeavesItEmpty()
        {
            var okno = new OKNO_WALUTA("OK", "Anuluj");
            okno.Przelicznik = "4,30";
            okno.PlatnoscWaluta = false;
            okno.Wplata = "";
            okno.Aktualizuj_Elementy_Okna();
            okno.Show();

            // With PlatnoscWaluta false the amount box is hidden, so nothing can be typed into it.
            Assert.False(Pole<TextBox>(okno, "textBox_wplata").Visible);
            Pole<Button>(okno, "button_OK").PerformClick();

            // The "cr" sale sends the amount only when it is not empty.
            Assert.Equal("", okno.Wplata);
            Assert.False(okno.ZmianaPrzelicznika);
        }

        [Fact]
        public void EachDialogOpens()
        {
            var stopka = new OKNO_STOPKA("OK", "Anuluj") { IsOnline = true };
            // Opisy gets Kody.Length + 1 entries before the window is updated.
            stopka.Opisy = Enumerable.Range(1, stopka.Kody.Length + 1).Select(i => "Stopka " + i).ToArray();
            stopka.Aktualizuj_Elementy_Okna();
            Form[] okna =
            {
                new OKNO_LOGOWANIA("OK", "Anuluj"),
                new OKNO_NAGLOWEK(6, 40, "OK", "Anuluj", "PL"),
                new OKNO_NAZWA_NABYWCY("OK", "Anuluj"),
                stopka,
                new OKNO_TRAILER(40, "OK", "Anuluj", "Trailer", "EN"),
                new OKNO_WALUTA("OK", "Anuluj"),
                new OKNO_WCZYTAJ_GRAFIKE("OK", "Anuluj"),
                new OKNO_DATACZAS("OK", "Anuluj"),
            };
            // Each form is shown, checked for visibility with its Name as the failure text, then
            // closed before the next one opens.
            foreach (Form okno in okna)
            {
                okno.Show();
                Assert.True(okno.Visible, okno.Name);
                okno.Close();
            }
        }
    }
}
