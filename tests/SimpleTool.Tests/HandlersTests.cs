/*
 * Exercises button handlers of the real main window against the test printer. Each test connects
 * with Polacz and a country code, opens the needed tab and clicks through Kliknij, which also
 * takes an optional action for filling the dialog the click opens. It then checks Historia for the
 * command strings the printer received, in order, and komunikaty for the texts the window showed.
 * Printer state such as Zworka and Fiskalizacja is set or read directly on drukarka.Drukarka.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Simple_Tool;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>
    /// Report, service and SK handlers of the real main window, connected to the printer stand-in.
    /// </summary>
    public class HandlersTests : OknoTest
    {
        [Fact]
        public void DailyReportSendsBAndGetsAck()
        {
            Polacz("PL");
            // The report button is clicked only after its tab is selected.
            okno.tabControl.SelectedTab = okno.tabPage_raporty;

            Kliknij(okno.btnRaportDobowy);

            Assert.Equal("B", Historia.Last());
            // LastError is read by name and must hold ACK after the B command.
            Assert.Equal("ACK", Pole("LastError").ToString());
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void ConfigurationEditorSetsAndReadsBackAParameter()
        {
            Polacz("PL");
            // The PL service tab is opened through ZakladkaSerwisowa, unlike SK below.
            ZakladkaSerwisowa();

            Kliknij(okno.btnSerwisKonfiguracja, f =>
            {
                // In cboRodzaj, index 0 writes a value and index 2 reads it (see the second
                // dialog).
                W<ComboBox>(f, "cboRodzaj").SelectedIndex = 0;
                W<ComboBox>(f, "cboParametr").SelectedItem = "net.ip";
                W<TextBox>(f, "txtWartosc").Text = "10.1.2.3";
                W<Button>(f, "btnOK").PerformClick();
            });
            // A write sends two commands, the parameter with its value on a new line and then
            // %c^s, so the last two history entries are compared.
            Assert.Equal(new[] { "%s^net.ip\n10.1.2.3", "%c^s" }, Historia.Skip(Historia.Count - 2));

            Kliknij(okno.btnSerwisKonfiguracja, f =>
            {
                W<ComboBox>(f, "cboRodzaj").SelectedIndex = 2;
                W<ComboBox>(f, "cboParametr").SelectedItem = "net.ip";
                W<Button>(f, "btnOK").PerformClick();
            });
            Assert.Equal("%r^net.ip", Historia.Last());
            // The value read back is shown as the only message.
            Assert.Equal(new[] { "10.1.2.3" }, komunikaty);
        }

        [Fact]
        public void SkMacAndNtpDialogValuesReachThePrinterAsSavedSettings()
        {
            Polacz("SK");
            // SK printers open the service tab without a password.
            okno.tabControl.SelectedTab = okno.tabPage_serwis;
            // Waits after the tab change before any button is clicked.
            Czekaj();

            Kliknij(okno.btnSerwisSkSetMAC, f =>
            {
                W<TextBox>(f, "txtParam1").Text = "0A:1B:2C:3D:4E:5F";
                W<Button>(f, "btnOK").PerformClick();
            });

            Assert.Equal(new[] { "%s^net.mac\n0A:1B:2C:3D:4E:5F", "%c^s" }, Historia.Skip(Historia.Count - 2));
            // NTP goes the same way as MAC: a write of net.ntp, then %c^s.
            Kliknij(okno.btnSerwisSkNTP, f => { W<TextBox>(f, "txtParam1").Text = "ntp.lan"; W<Button>(f, "btnOK").PerformClick(); });
            Assert.Equal(new[] { "%s^net.ntp\nntp.lan", "%c^s" }, Historia.Skip(Historia.Count - 2));
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void OnlineFiscalizationSendsTheDialogDataAndShowsTheRefusal()
        {
            Polacz("PL");
            ZakladkaSerwisowa();

            // Without the service jumper the dialog does not open.
            Kliknij(okno.btnSerwisFiskalizacjaOnline, f => f.Close());
            // Exactly one message, Tekst(1, 40), is expected when the jumper is off.
            Assert.Equal(new[] { Tekst(1, 40) }, komunikaty);
            // With no dialog data sent, the printer's Fiskalizacja stays null.
            Assert.Null(drukarka.Drukarka.Fiskalizacja);
            komunikaty.Clear();

            // The jumper is set on the printer object itself before the second click.
            drukarka.Drukarka.Zworka = true;
            Action<Form> zatwierdz = f => W<Button>(f, "btnOK").PerformClick();
            Kliknij(okno.btnSerwisFiskalizacjaOnline, f =>
            {
                W<TextBox>(f, "txtNip").Text = "5260250274";
                W<TextBox>(f, "txtKodUrzedu").Text = "1471";
                W<TextBox>(f, "txtIdFisk").Text = "F01";
                W<TextBox>(f, "txtFiskalizowal").Text = "Jan Nowak";
                W<TextBox>(f, "txtSerwis").Text = "Serwis Kasy";
                W<ComboBox>(f, "cboTypWlasnosci").SelectedIndex = 0;
                W<ComboBox>(f, "cboTypUzytkowania").SelectedIndex = 1;
                zatwierdz(f);
            });
            // The seven fields are joined by newlines; the zero-based combo indexes 0 and 1 are
            // sent as 1 and 2.
            Assert.Equal("5260250274\n1471\nF01\nJan Nowak\nSerwis Kasy\n1\n2", drukarka.Drukarka.Fiskalizacja);
            Assert.Empty(komunikaty);

            // The dialog comes back with the remembered data; a fiscal printer refuses it.
            string nip = null;
            // The NIP box is read before confirming, to check that the dialog was filled from the
            // earlier call.
            Kliknij(okno.btnSerwisFiskalizacjaOnline, f => { nip = W<TextBox>(f, "txtNip").Text; zatwierdz(f); });
            Assert.Equal("5260250274", nip);
            // The refusal message is Tekst(1, 21) followed on a new line by the printer's own
            // text.
            Assert.Equal(new[] { Tekst(1, 21) + "\nDrukarka jest juz fiskalna!" }, komunikaty);
        }
    }
}
