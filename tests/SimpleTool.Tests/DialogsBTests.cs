/*
 * Opens dialogs used by the main window, fills their controls by name, confirms them through the
 * shared OK helper and checks the properties the caller takes afterwards. The scan test also
 * starts a PrinterStandIn server, so the dialog's network search has a reply to find. Pole works
 * on any Control, so it can search inside a composite control such as IncDecFrame as well as
 * inside a form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Simple_Tool;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>
    /// Dialogs opened for real (Show, under Xvfb), filled in as a user would, confirmed with OK;
    /// then the values the caller reads are checked.
    /// </summary>
    public class DialogsBTests
    {
        /// <summary>
        /// Searches nested controls by Name; a missing name throws IndexOutOfRangeException and a
        /// wrong control type throws InvalidCastException.
        /// </summary>
        static T Pole<T>(Control f, string nazwa) where T : Control { return (T)f.Controls.Find(nazwa, true)[0]; }

        /// <summary>
        /// Every dialog in this file names its confirm button btnOK; the DialogResult is read after
        /// the click has set it.
        /// </summary>
        static DialogResult OK(Form f)
        {
            Pole<Button>(f, "btnOK").PerformClick();
            return f.DialogResult;
        }

        [Fact]
        public void DateRangeComesBackInThePrintersReportFormat()
        {
            // The caller puts Data_Poczatkowa and Data_Koncowa into "Hi", "Hk", "Hd".
            var okno = new oknoDoubleCalendarPicker("OK", "Anuluj") { LabelStart = "Od", LabelStop = "Do" };
            okno.Show();
            Pole<DateTimePicker>(okno, "dtpStart").Value = new DateTime(2024, 3, 5);
            Pole<DateTimePicker>(okno, "dtpStop").Value = new DateTime(2024, 12, 31);

            Assert.Equal(DialogResult.OK, OK(okno));
            // Both dates come back as two-digit day, month and year joined by dashes.
            Assert.Equal("05-03-24", okno.Data_Poczatkowa);
            Assert.Equal("31-12-24", okno.Data_Koncowa);
        }

        [Fact]
        public void UniqueNumberFieldStepsTheNumberPartKeepingItsDigits()
        {
            // Service "Numer Unikatowy" in production mode (GlowneOkno.SerwisFunkcje.cs): a split box 3 + 10 with +/-.
            var okno = new oknoInput("OK", "Anuluj");
            // Inputs are numbered from 1, as SetInputText(1, …), GetStringParam(1) and the control
            // name param1 show.
            okno.InputCollection = new[] { oknoInput.Type.IncDecDTextbox };
            okno.SetDoubleTextboxSize(1, 30, -1);
            okno.SetDTxtTextLengthOne(1, 3);
            okno.SetDTxtTextLengthTwo(1, 10);
            // The 13 characters fill both parts: 3 letters, then 10 digits.
            okno.SetInputText(1, "ABC0000000009");
            okno.Show();

            var ramka = Pole<IncDecFrame>(okno, "param1");
            // Plus raises the number part from 9 to 10 and pads it back to 10 digits; the ABC part
            // is left alone.
            Pole<Button>(ramka, "btnPlus").PerformClick();
            Assert.Equal("ABC0000000010", okno.GetStringParam(1));

            // Below zero is refused: the frame is built with negatives off.
            okno.SetInputText(1, "ABC0000000000");
            // At zero, minus leaves the text unchanged.
            Pole<Button>(ramka, "btnMinus").PerformClick();
            Assert.Equal("ABC0000000000", okno.GetStringParam(1));

            Assert.Equal(DialogResult.OK, OK(okno));
        }

        [Fact]
        public void FavouriteIsPickedAndDeletedEntriesLeaveTheList()
        {
            // OKNO_ROZKAZ writes oUR.lista back to Config\fav and puts kodRozkazu in the command box.
            var lista = new List<string> { "LP;numer unikatowy", "%r code_page;strona kodowa", "LG;zegar" };
            var okno = new oknoUlubioneRozkazy(lista);
            okno.Show();
            var lst = Pole<ListBox>(okno, "lstRozkazy");
            lst.SelectedIndex = 0;
            // Deleting entry 0 removes it from the list, so index 0 now selects what was the
            // second entry.
            Pole<Button>(okno, "btnUsun").PerformClick();
            lst.SelectedIndex = 0;

            Assert.Equal(DialogResult.OK, OK(okno));
            // kodRozkazu is the part before the semicolon.
            Assert.Equal("%r code_page", okno.kodRozkazu);
            Assert.Equal(new[] { "%r code_page;strona kodowa", "LG;zegar" }, okno.lista);
        }

        [Fact]
        public void FormTemplateGivesItsHexNumber()
        {
            // "Z" + Hex + Numer; Hex is the template's place on the list, from 01.
            var okno = new oknoFormatka("OK", "Anuluj");
            // 74 template names, numbered from 1.
            var nazwy = new string[74];
            for (int i = 0; i < nazwy.Length; i++) nazwy[i] = "Formatka " + (i + 1);
            okno.SetCombo(nazwy);
            okno.Numer = "01";
            okno.ParametryVisible = false;
            okno.Show();
            // Index 9 is the tenth place on the list, which is 0A in two-digit hex.
            Pole<ComboBox>(okno, "cboFormatka").SelectedIndex = 9;

            Assert.Equal(DialogResult.OK, OK(okno));
            Assert.Equal("Z0A01", "Z" + okno.Hex + okno.Numer);
            // ComboSelected stays the zero-based index, not the hex place.
            Assert.Equal(9, okno.ComboSelected);
        }

        [Fact]
        public void LanScanFindsTheStandInAndReturnsItsAddressAndTcpPort()
        {
            // The caller takes IP into txtEthIP and TcpPort into TCP_Port. The scan address
            // comes from the setting LanScanAddress (App.config of the tests: 127.0.0.1).
            var drukarka = new PrinterStandIn.Serwer();
            // Started before the dialog and stopped in finally, so a failing assert does not leave
            // the server running.
            drukarka.Start(0, 0);
            try
            {
                // The 6090 typed here is not what comes back: after OK, TcpPort holds the port the
                // found printer reports.
                var okno = new oknoScanLan("OK", "Anuluj") { UdpPort = drukarka.UdpPort.ToString(), TcpPort = "6090" };
                okno.Show();
                Pole<Button>(okno, "btnScan").PerformClick();
                var lista = Pole<ListView>(okno, "lvDrukarki");
                Assert.Single(lista.Items);
                lista.Items[0].Selected = true;

                Assert.Equal(DialogResult.OK, OK(okno));
                Assert.Equal("127.0.0.1", okno.IP);
                Assert.Equal(drukarka.Port.ToString(), okno.TcpPort);
            }
            finally { drukarka.Stop(); }
        }

        [Fact]
        public void EveryDialogOpens()
        {
            var config = new oknoConfig("OK", "Anuluj");
            config.SetCom(new[] { "COM1", "COM2" });
            // SetSpeed takes a ComboBox.ObjectCollection, so a temporary ComboBox is built just to
            // supply one.
            config.SetSpeed(new ComboBox { Items = { "9600", "115200" } }.Items);

            // Both length limits are set before Set2 is called.
            var dwie = new OKNO_JEDNA_WARTOSC("OK", "Anuluj") { maxLength1 = 2, maxLength2 = 4 };  // oknoDwieWartosci's callers
            dwie.Set2();

            var parametry = new oknoInput("OK", "Anuluj") { Labels = new[] { "<a>", "<b>" } };
            parametry.InputCollection = new[] { oknoInput.Type.txt, oknoInput.Type.txt };

            // The configured instances are opened alongside bare ones, including an oknoInput with
            // three other input kinds.
            var okna = new Form[] {
                config, dwie, parametry, new oknoDoubleCalendarPicker("OK", "Anuluj"), new oknoFormatka("OK", "Anuluj"),
                new oknoScanLan("OK", "Anuluj") { UdpPort = "6000", TcpPort = "6090" },
                new oknoUlubioneRozkazy(new List<string>()),
                new oknoInput("OK", "Anuluj") { InputCollection = new[] { oknoInput.Type.dtxt, oknoInput.Type.IncDecTextbox, oknoInput.Type.IncDecDTextboxHex } } };
            foreach (var f in okna)
            {
                f.Show();
                Assert.True(f.Visible, f.Name);
                f.Close();
            }
        }
    }
}
