/*
 * Drives the main window's configuration and service buttons through the OknoTest helpers, then
 * checks the last commands recorded in Historia and the messages in komunikaty. The constructor
 * connects before each test, so every job runs against a live session. Buttons that open a dialog
 * are clicked through Kliknij with a callback that fills the opened form and confirms it; Wpisz
 * builds such callbacks for dialogs whose fields are named param1, param2 and so on. Service jobs
 * first reach the service tab through ZakladkaSerwisowa, or through Serwis when the access level
 * and generation must be forced. Some tests change drukarka.Drukarka, such as its Zworka flag or
 * EJ folder, before a job so that the printer's answer changes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Simple_Tool;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>
    /// Jobs that configure the printer (general and service tab) and the fiscal-memory service
    /// commands, from their buttons, against the printer stand-in.
    /// </summary>
    public class ConfigJobsTests : OknoTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts from its own fresh
        /// connection.
        /// </summary>
        public ConfigJobsTests()
        {
            Polacz();
        }

        /// <summary>
        /// Returns a dialog callback that writes the values into param1, param2, … in order and
        /// presses btnOK; for example Wpisz("002", "Anna Nowak") fills param1 and param2. A null
        /// entry leaves that field as the dialog filled it.
        /// </summary>
        static Action<Form> Wpisz(params string[] wartosci)
        {
            return f =>
            {
                // The field index is i + 1 because the dialog numbers its fields from 1.
                for (int i = 0; i < wartosci.Length; i++) if (wartosci[i] != null) W<Control>(f, "param" + (i + 1)).Text = wartosci[i];
                W<Button>(f, "btnOK").PerformClick();
            };
        }

        [Fact]
        public void DateAndTimeFromTheGeneralTabReachThePrinterClock()
        {
            // The general-tab dialog takes hours, minutes, seconds, day, month and a four-digit
            // year in separate NumericUpDown boxes.
            Kliknij(okno.btnOgolneCzas, f =>
            {
                W<NumericUpDown>(f, "_Godzina").Value = 14; W<NumericUpDown>(f, "_Minuty").Value = 30; W<NumericUpDown>(f, "_Sekundy").Value = 5;
                W<NumericUpDown>(f, "_Dzien").Value = 7; W<NumericUpDown>(f, "_Miesiac").Value = 3; W<NumericUpDown>(f, "_Rok").Value = 2026;
                W<Button>(f, "button_OK").PerformClick();
            });
            // The set command is preceded by LG. Its fields run seconds, minutes, hours, then day,
            // month and two-digit year: 5 s becomes "05", 14 h stays "14", and 2026 becomes "26".
            Assert.Equal(new[] { "LG", "I05,30,14;07,03,26" }, Historia.Skip(Historia.Count - 2));
            Assert.Empty(komunikaty);

            // The service variant shows the printer's (now changed) clock in its title.
            ZakladkaSerwisowa();
            // The title is captured inside the callback, before OK closes the form.
            string tytul = null;
            Kliknij(okno.btnSerwisDataCzas, f => { tytul = f.Text; W<Button>(f, "button_OK").PerformClick(); });
            // Only "14:30:" is matched, because the seconds may have advanced by the time the
            // printer's clock is read back.
            Assert.StartsWith(Tekst(6, 19) + "14:30:", tytul);
            Assert.EndsWith("07-03-2026", tytul);
            Assert.StartsWith("I", Historia.Last());
        }

        [Fact]
        public void HeaderIsReadEditedAndProgrammed()
        {
            // The button is clicked directly rather than through Kliknij, and Czekaj runs before
            // the header lines are inspected.
            okno.btnOgolneNaglowekLoadDF.PerformClick();
            Czekaj();
            // The header lines are the LiniaNaglowka controls of the group box, in order, so index
            // 0 is the first printed line.
            var linie = okno._naglowekGroupBox.Controls.Cast<LiniaNaglowka>().ToArray();
            Assert.Equal("STAND-IN", linie[0].Linia);

            // Only the second line is edited; the first keeps what the printer returned.
            linie[1].Linia = "ul. Prosta 1";
            Kliknij(okno.btnOgolneNaglowekSet);
            // Online printers get each line's format and alignment as 0x10 and one byte before it.
            Assert.Equal("h\x10\0STAND-IN\n\x10\0ul. Prosta 1", Historia.Last());
            Assert.Empty(komunikaty);

            // The service dialog opens with what the printer now holds.
            ZakladkaSerwisowa();
            string[] odczyt = null;
            Kliknij(okno.btnSerwisNaglowek, f =>
            {
                // Controls.Find searches recursively, so pola holds every line box of the service
                // header dialog in order.
                var pola = f.Controls.Find("TextBox_linia", true).Cast<TextBox>().ToArray();
                odczyt = pola.Take(2).Select(t => t.Text).ToArray();
                // The fourth box is filled while the third stays empty, which shows below how a
                // blank line in the middle is sent.
                pola[3].Text = "NIP 123";
                W<Button>(f, "button_OK").PerformClick();
            });
            Assert.Equal(new[] { "STAND-IN", "ul. Prosta 1" }, odczyt);
            // The blank third line goes out as a single space without the 0x10 and format byte
            // that the other lines carry.
            Assert.Equal("h\x10\0STAND-IN\n\x10\0ul. Prosta 1\n \n\x10\0NIP 123", Historia.Last());
        }

        [Fact]
        public void HeaderIsLoadedFromAFile()
        {
            // A GUID in the name keeps the file apart from other runs; the finally block removes
            // it.
            string plik = Path.Combine(Path.GetTempPath(), "naglowek_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // The file as "Zapisz do Pliku" writes it: format|alignment|text a line.
                new XElement("NAGLOWEK", new XElement("LICZBA_ZNAKOW", "40"), new XElement("LICZBA_LINII", "2"),
                    new XElement("Linia_1", "1|1|SKLEP"), new XElement("Linia_2", "0|2|ul. Prosta 1")).Save(plik);
                var linie = okno._naglowekGroupBox.Controls.Cast<LiniaNaglowka>().ToArray();
                linie[2].Linia = "X";
                Kliknij(okno.btnOgolneNaglowekZPliku, f => WybierzPlik(f, plik));
                // The text is trimmed because the loaded Linia may carry padding; the format and
                // alignment come from the first two fields of "1|1|SKLEP".
                Assert.Equal(new[] { "SKLEP", "1", "1" }, new[] { linie[0].Linia.Trim(), linie[0].FormatId.ToString(), linie[0].WyrownanieId.ToString() });
                Assert.Equal(new[] { "ul. Prosta 1", "0", "2" }, new[] { linie[1].Linia.Trim(), linie[1].FormatId.ToString(), linie[1].WyrownanieId.ToString() });
                // Lines the file does not list are cleared.
                Assert.Equal("", linie[2].Linia);
                Assert.Empty(komunikaty);
            }
            finally { File.Delete(plik); }
        }

        [Fact]
        public void StaticTrailerIsProgrammedAndCleared()
        {
            // Only the first line box of the static trailer dialog is filled before OK.
            Kliknij(okno.btnOgolneTrailerStatyczny, f =>
            {
                f.Controls.Find("TextBox_linia", true).Cast<TextBox>().First().Text = "DZIEKUJEMY";
                W<Button>(f, "button_OK").PerformClick();
            });
            Assert.StartsWith("tS", Historia.Last());
            Assert.Contains("DZIEKUJEMY", Historia.Last());
            // Ten newlines mean eleven lines are sent, including the empty ones.
            Assert.Equal(10, Historia.Last().Count(c => c == '\n'));

            // button_kasuj clears instead of programming, and the clear always sends three C0
            // entries.
            Kliknij(okno.btnOgolneTrailerStatyczny, f => W<Button>(f, "button_kasuj").PerformClick());
            Assert.Equal("tSC0\nC0\nC0", Historia.Last());
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void CodePageIsChangedAndSaved()
        {
            // Changing the combo alone already writes CODE_PAGE to config.xml, before the button
            // is pressed; index 1 is MAZOVIA.
            okno.cboCodePage.SelectedIndex = 1;
            Assert.Equal("MAZOVIA", XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "config.xml")).Root.Element("GLOBAL").Element("CODE_PAGE").Value);
            Kliknij(okno.button_zmianaStronyKodowej);
            // The button sends the setting and then "%c^s", the same pair seen for the paper, font
            // and network settings.
            Assert.Equal(new[] { "%s^code_page\n19", "%c^s" }, Historia.Skip(Historia.Count - 2));
            // Unlike most jobs here, this one ends with a message, Tekst(2, 39).
            Assert.Equal(new[] { Tekst(2, 39) }, komunikaty);
        }

        [Fact]
        public void PaperWidthAndFontSizeAreSetAndSaved()
        {
            // One callback serves both menu items; it picks the second entry of cboParam1, so each
            // command carries the value 1.
            Action<Form> drugi = f => { W<ComboBox>(f, "cboParam1").SelectedIndex = 1; W<Button>(f, "btnOK").PerformClick(); };
            // Wybierz is given the button, its context menu and the text of the item to choose.
            Wybierz(okno.btnParametryDruku, okno.cmsOgolne, Tekst(2, 29), drugi);
            Assert.Equal(new[] { "%s^printer.paper\n1", "%c^s" }, Historia.Skip(Historia.Count - 2));
            Wybierz(okno.btnParametryDruku, okno.cmsOgolne, Tekst(2, 30), drugi);
            Assert.Equal(new[] { "%s^printer.font.size\n1", "%c^s" }, Historia.Skip(Historia.Count - 2));
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void NetworkSettingsAreReadAndWrittenUntilTheFirstRefusal()
        {
            // The address shown when the dialog opens is read before it is overwritten.
            string ip = null;
            Kliknij(okno.btnOgolneNetConfig, f =>
            {
                ip = W<TextBox>(f, "param2").Text;
                W<TextBox>(f, "param2").Text = "192.168.1.20";
                W<TextBox>(f, "param4").Text = "";
                W<Button>(f, "btnOK").PerformClick();
            });
            Assert.Equal("127.0.0.1", ip);
            // With param4 emptied, its setting is missing from the sequence, while the untouched
            // gateway and secondary DNS are written again as 127.0.0.1.
            Assert.Equal(new[] { "%s^net.dhcp\n0", "%s^net.ip\n192.168.1.20", "%s^net.gateway\n127.0.0.1", "%s^net.secondary.dns\n127.0.0.1", "%c^s" },
                Historia.Skip(Historia.Count - 5));
            Assert.Empty(komunikaty);

            // A refused address stops the sequence; nothing after it is sent or saved.
            Kliknij(okno.btnOgolneNetConfig, f => { W<TextBox>(f, "param3").Text = "10.0.0"; W<Button>(f, "btnOK").PerformClick(); });
            // The gateway command carrying "10.0.0" is the last one sent; no "%c^s" follows it.
            Assert.Equal(new[] { "%s^net.dhcp\n0", "%s^net.ip\n192.168.1.20", "%s^net.gateway\n10.0.0" }, Historia.Skip(Historia.Count - 3));
            // The printer's refusal text is appended on a new line after Tekst(1, 21).
            Assert.Equal(new[] { Tekst(1, 21) + "\nNiepoprawny adres 10.0.0!" }, komunikaty);
            // The list is emptied so that the DHCP step below starts without the earlier refusal.
            komunikaty.Clear();

            // DHCP on: only the flag is set and saved.
            Kliknij(okno.btnOgolneNetConfig, f => { W<CheckBox>(f, "param1").Checked = true; W<Button>(f, "btnOK").PerformClick(); });
            Assert.Equal(new[] { "%s^net.dhcp\n1", "%c^s" }, Historia.Skip(Historia.Count - 2));
        }

        [Fact]
        public void DisplayTextIsSent()
        {
            // The command is "G^", then the chosen index (1), then the typed text ("5"), giving
            // "G^15".
            Kliknij(okno.btnSetDispaly, f => { W<ComboBox>(f, "cboParam1").SelectedIndex = 1; W<TextBox>(f, "txtParam1").Text = "5"; W<Button>(f, "btnOk").PerformClick(); });
            Assert.Equal("G^15", Historia.Last());
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void VatRatesAreProgrammedAndAWrongOneIsRefused()
        {
            ZakladkaSerwisowa();
            Action<Form> stawki = f =>
            {
                // The seven rates fill textBox_A to textBox_G in order.
                string[] s = { "23,00", "8", "5", "0", "=", "-", "-" };
                for (int i = 0; i < 7; i++) W<TextBox>(f, "textBox_" + (char)('A' + i)).Text = s[i];
                W<Button>(f, "button_OK").PerformClick();
            };
            Kliknij(okno.btnSerwisStawkiVat, stawki);
            // Each rate takes four characters: "23,00" becomes 2300, "8" becomes 0800 and "0"
            // becomes 0000, while "=" becomes "====" and each "-" becomes "????".
            Assert.Equal("KD230008000500" + "0000====????????", Historia.Last());
            Assert.Empty(komunikaty);

            // A box with no digits goes out as typed; the printer refuses it and its error is shown.
            Kliknij(okno.btnSerwisStawkiVat, f => { W<TextBox>(f, "textBox_B").Text = "osiem"; W<Button>(f, "button_OK").PerformClick(); });
            // "osiem" takes the place of 0800 unchanged, and the other rates keep their earlier
            // values.
            Assert.Equal("KD2300osiem05000000====????????", Historia.Last());
            Assert.Equal(new[] { Tekst(1, 21) + "\nNiepoprawne stawki VAT!" }, komunikaty);
        }

        [Fact]
        public void TerminalAndOperatorAreSentAndRemembered()
        {
            ZakladkaSerwisowa();
            // The terminal code and operator name are joined with no separator after J.
            Kliknij(okno.btnSerwisKodTerminala, Wpisz("002", "Anna Nowak"));
            Assert.Equal("J002Anna Nowak", Historia.Last());

            string[] poprzednie = null;
            // Reopening shows the values sent before; f.Close() leaves the dialog without sending
            // anything.
            Kliknij(okno.btnSerwisKodTerminala, f => { poprzednie = new[] { W<TextBox>(f, "param1").Text, W<TextBox>(f, "param2").Text }; f.Close(); });
            Assert.Equal(new[] { "002", "Anna Nowak" }, poprzednie);
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void AccountingCurrencyIsChanged()
        {
            // Online printers: the param2 checkbox is ticked and the currency code goes into
            // param5.
            Kliknij(okno.btnZmianaWalutyEw, f =>
            {
                W<CheckBox>(f, "param2").Checked = true;
                W<DateTimePicker>(f, "param1").Value = new DateTime(2027, 1, 1);
                W<TextBox>(f, "param5").Text = "EUR";
                W<Button>(f, "btnOK").PerformClick();
            });
            // The date is sent as dd-MM-yy, so 1 January 2027 becomes 01-01-27.
            Assert.Equal("KE01-01-27\nEUR\n-2", Historia.Last());

            // Older printers: the date always, and the decimal places chosen.
            okno.cboOnlineDF.SelectedIndex = 1;
            Kliknij(okno.btnZmianaWalutyEw, f =>
            {
                W<DateTimePicker>(f, "param1").Value = new DateTime(2027, 1, 1);
                W<TextBox>(f, "param2").Text = "USD";
                W<ComboBox>(f, "param3").SelectedIndex = 5;
                W<Button>(f, "btnOK").PerformClick();
            });
            // The third line comes from the param3 choice, index 5.
            Assert.Equal("KE01-01-27\nUSD\n1", Historia.Last());
            Assert.Empty(komunikaty);
        }

        /// <summary>Behind the password check: the level, and online/offline generation chosen as a user chooses it.</summary>
        void Serwis(AccessControl.AccessLevel poziom, bool online = true)
        {
            // The service tab is opened once, then left for tab 0, so that selecting it again
            // below raises a tab change; WinForms raises none when the same tab is selected twice.
            ZakladkaSerwisowa();
            okno.tabControl.SelectedIndex = 0;
            okno.cboOnlineDF.SelectedIndex = online ? 0 : 1;
            // The level is written straight into CurrentLevel on the window's AccessLevel object
            // through reflection, bypassing SetLevel.
            typeof(AccessControl).GetProperty("CurrentLevel").SetValue(Pole("AccessLevel"), poziom);
            okno.tabControl.SelectedTab = okno.tabPage_serwis;
            Czekaj();
        }

        [Fact]
        public void EjMediumIsInitialisedAndClosedOnlyAfterYes()
        {
            // The offline generation is chosen because the EJ medium buttons are offered for it.
            okno.cboOnlineDF.SelectedIndex = 1;
            Kliknij(okno.button_SdIni);
            Assert.Equal("pI", Historia.Last());
            // tak is still false, so the close question is answered No and nothing is sent; pI
            // stays the last command.
            Kliknij(okno.button_SdZamk);
            Assert.Equal("pI", Historia.Last());
            Assert.Equal(new[] { Tekst(2, 40) }, komunikaty);
            komunikaty.Clear();

            // The same from the service tab.
            Serwis(AccessControl.AccessLevel.Service, false);
            Kliknij(okno.btnSerwisInitNosnik);
            Assert.Equal("pI", Historia.Last());
            // Setting tak answers the next question Yes, so pZ is sent.
            tak = true;
            Kliknij(okno.btnSerwisZamknijNosnik);
            Assert.Equal("pZ", Historia.Last());
            // The message is seen once here, because the list was cleared after the first part.
            Assert.Equal(new[] { Tekst(2, 40) }, komunikaty);
        }

        [Fact]
        public void FiscalMemoryUnlockIsRefusedWithoutAKey()
        {
            Serwis(AccessControl.AccessLevel.Service);
            Kliknij(okno.btnSerwisOdblokowanieFiskMem);
            // No key is made: Km goes out empty and the printer's refusal is shown.
            Assert.Equal(new[] { "Kg", "Km" }, Historia.Skip(Historia.Count - 2));
            Assert.Equal(new[] { Tekst(1, 21) + "\nOdmowa odblokowania pamieci fiskalnej!" }, komunikaty);
        }

        [Fact]
        public void RamIsUnlocked()
        {
            Serwis(AccessControl.AccessLevel.Service);
            Kliknij(okno.btnSerwisOdblokowanieRAM);
            Assert.Equal("Kv", Historia.Last());
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void SalesPointAddressIsSent()
        {
            Serwis(AccessControl.AccessLevel.Service);
            Kliknij(okno.btnSerwisAdresPunktu, f =>
            {
                W<TextBox>(f, "txtMiejscowosc").Text = "Lublin"; W<TextBox>(f, "txtPoczta").Text = "Lublin";
                W<MaskedTextBox>(f, "txtKodPocztowy").Text = "20-001"; W<TextBox>(f, "txtUlica").Text = "Prosta";
                W<TextBox>(f, "txtBudynek").Text = "1";
                W<Button>(f, "btnOK").PerformClick();
            });
            // An empty flat number goes out as a space.
            Assert.Equal("KaLublin\nLublin\n20-001\nProsta\n1\n ", Historia.Last());
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void OfflineFiscalizationNeedsTheServiceJumper()
        {
            Serwis(AccessControl.AccessLevel.Service, false);
            // Without Zworka the job stops with Tekst(1, 40), and the printer records no
            // fiscalization.
            Kliknij(okno.btnSerwisFiskalizacjaOld, Wpisz("5260250274"));
            Assert.Equal(new[] { Tekst(1, 40) }, komunikaty);
            Assert.Null(drukarka.Drukarka.Fiskalizacja);
            komunikaty.Clear();

            // With Zworka set, the same number is sent after Kf and stored by the printer.
            drukarka.Drukarka.Zworka = true;
            Kliknij(okno.btnSerwisFiskalizacjaOld, Wpisz("5260250274"));
            Assert.Equal("Kf5260250274", Historia.Last());
            Assert.Equal("5260250274", drukarka.Drukarka.Fiskalizacja);
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void ProductionWritesFactoryHardwareDataAndFormatsTheFiscalMemory()
        {
            // Production level on the offline generation, where these three buttons are used.
            Serwis(AccessControl.AccessLevel.Production, false);
            Kliknij(okno.btnSerwisFormatFiskMem);
            Assert.Equal("Kq", Historia.Last());
            Kliknij(okno.btnSerwisDaneFabryczne, Wpisz("Fabryka Sp. z o.o."));
            Assert.Equal("KpFabryka Sp. z o.o.", Historia.Last());
            Kliknij(okno.btnSerwisDaneSprzetowe, Wpisz("HW01"));
            Assert.Equal("KhHW01", Historia.Last());
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void ProductionInitialisesTheFiscalMemoryAndWritesTheUniqueNumber()
        {
            Serwis(AccessControl.AccessLevel.Production);
            // Online generation: Ki is sent with no dialog.
            Kliknij(okno.btnSerwisInitFiskMem);
            Assert.Equal("Ki", Historia.Last());

            // The number is typed as a prefix and a number; "+" steps the number up by one.
            Kliknij(okno.btnSerwisNrUnik, f =>
            {
                var pole = W<IncDecFrame>(f, "param1");
                pole.Text = "ABC0000000041";
                // "+" raises the numeric part by one and keeps the prefix and zero padding:
                // ABC0000000041 becomes ABC0000000042.
                pole.Controls.OfType<Button>().Single(b => b.Text == "+").PerformClick();
                W<Button>(f, "btnOK").PerformClick();
            });
            Assert.Equal("KsABC0000000042", Historia.Last());
            Assert.Equal("ABC0000000042", drukarka.Drukarka.NumerUnikatowy);
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void TechnicalInspectionReportIsPrinted()
        {
            // After an offline fiscalization, with a quarter of the EJ medium in use.
            string folder = Path.Combine(Path.GetTempPath(), "przeglad" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // A 250-byte file in a folder whose Pojemnosc is 1000 puts the used share at 25%.
            File.WriteAllBytes(Path.Combine(folder, "ej.bin"), new byte[250]);
            drukarka.Drukarka.Pchr.Folder = folder;
            drukarka.Drukarka.Pchr.Pojemnosc = 1000;
            drukarka.Drukarka.Zworka = true;
            Serwis(AccessControl.AccessLevel.Service, false);
            Kliknij(okno.btnSerwisFiskalizacjaOld, Wpisz("5260250274"));
            Kliknij(okno.btnSerwisPrzeglad);
            // The folder is removed before the assertions so that a failing assertion does not
            // leave it behind.
            Directory.Delete(folder, true);

            // Z5001 is the first Z50 command of the report.
            Assert.Equal("Z5001", Historia.First(h => h.StartsWith("Z50")));
            Assert.Contains(Historia, h => h.Contains("ZZZ00000001") && h.StartsWith("Z505B"));
            Assert.Contains("Z505BNumer NIP: 5260250274", Historia);
            // The percentage is formatted with F3 in the current culture, so the expected decimal
            // separator follows it.
            Assert.Contains(Historia, h => h.StartsWith("Z505BZap") && h.EndsWith(" " + 25.0.ToString("F3") + "%"));
            // The report ends with N.
            Assert.Equal("N", Historia.Last());
            Assert.Empty(komunikaty);
        }
    }
}
