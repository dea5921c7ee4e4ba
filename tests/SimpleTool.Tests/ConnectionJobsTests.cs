/*
 * Exercises the main window's connection and session controls and its log window against Serwer
 * instances reached over TCP, over a pseudo serial port created by socat, and through UDP
 * discovery. Tests that need no connection open a fresh window through Otworz, while the others
 * call Polacz. Key presses, file drops and leaving the address box are raised by invoking the
 * protected Control handlers through reflection, and the access level is forced through reflection
 * as well. Jobs that write the log to disk run inside WKatalogu, so the Log folder is created in a
 * temporary folder of the test's own.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using PrinterStandIn;
using Simple_Tool;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>
    /// Connection and session jobs of the main window (type, TCP, serial over a socat pty,
    /// auto-detect, LAN scan, disconnect, settings, hotkeys, online/offline, language, close) and
    /// the log window, against the stand-in.
    /// </summary>
    public class ConnectionJobsTests : OknoTest
    {
        /// <summary>
        /// The pseudo port path is fixed, so every test that calls SerwerRs uses the same device
        /// name.
        /// </summary>
        const string Pty = "/tmp/ttyFPconn";
        /// <summary>
        /// xUnit builds one instance per test, so every test gets its own folder.
        /// </summary>
        readonly string katalog = Path.Combine(Path.GetTempPath(), "st-conn-" + Guid.NewGuid().ToString("N"));

        public ConnectionJobsTests() { Directory.CreateDirectory(katalog); }

        /// <summary>Starts the window with no connection made yet.</summary>
        void Otworz()
        {
            // Unlike Polacz, nothing is connected; DoEvents lets the window finish showing, and
            // the messages raised at start are dropped.
            okno = new GlowneOkno();
            okno.Show();
            Application.DoEvents();
            komunikaty.Clear();
        }

        /// <summary>A stand-in reached over the pseudo serial port (socat).</summary>
        static Serwer SerwerRs()
        {
            var rs = new Serwer();
            // The pty appears only once socat has started, so the loop waits up to 10 seconds for
            // it; after that the server is returned anyway and a connection test would fail.
            rs.Start(0, -1, Pty);
            var koniec = DateTime.Now.AddSeconds(10);
            while (!File.Exists(Pty) && DateTime.Now < koniec) System.Threading.Thread.Sleep(20);
            return rs;
        }

        /// <summary>The settings dialog names the pseudo port; choosing RS232 again lists it.</summary>
        void PortRsWUstawieniach()
        {
            // The port name is typed into the settings dialog, since the pseudo device may not
            // appear among the listed ports.
            Kliknij(okno.btnSaveConfig, f => { W<ComboBox>(f, "cboCom").Text = Pty; W<Button>(f, "btnOK").PerformClick(); });
            // The type is switched away and back, because setting SelectedIndex to 1 when it is
            // already 1 raises no change and the port list would not be refilled.
            okno.cboConnectionType.SelectedIndex = 0;
            okno.cboConnectionType.SelectedIndex = 1;
        }

        /// <summary>Ctrl+Alt+key on the main window, as the keyboard raises KeyDown.</summary>
        void Klawisz(Keys k)
        {
            // OnKeyDown is protected, so it is called through reflection with Control and Alt
            // added to the key.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(okno, new object[] { new KeyEventArgs(Keys.Control | Keys.Alt | k) });
            Czekaj();
        }

        void Poziom(AccessControl.AccessLevel p) { typeof(AccessControl).GetProperty("CurrentLevel").SetValue(Pole("AccessLevel"), p); }

        OKNO_LOG Log { get { return (OKNO_LOG)Pole("_Log"); } }
        string TekstLogu { get { return W<RichTextBox>(Log, "rtfLog").Text; } }

        /// <summary>Files dropped on the main window, as a drag from the file manager.</summary>
        void Upusc(string plik)
        {
            // A DataObject in FileDrop format holding one path, as a drop from a file manager
            // delivers it.
            var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { plik }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(okno, new object[] { e });
            Czekaj();
        }

        /// <summary>Runs a job with the current directory (where the log is archived) in a temporary folder.</summary>
        void WKatalogu(Action praca)
        {
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = katalog;
            // The previous directory is restored even when the job throws, so later tests are not
            // affected.
            try { praca(); } finally { Environment.CurrentDirectory = cwd; }
        }

        [Fact]
        public void TcpConnectIdentifiesThePrinter()
        {
            Polacz();
            // These four commands are the first a connection sends; they identify the model, the
            // code page and the header line limit.
            Assert.Equal(new[] { "%r^protocol.fp210.model", "LP", "%r^code_page", "Lclimit.header.maxln" }, Historia.Take(4));
            // The status bar shows the transport and address, then the model and serial number
            // reported by the printer.
            Assert.Equal("TCP:127.0.0.1 " + Tekst(1, 31) + "STANDIN - ZZZ00000001", okno.toolStripStatusLabel.Text);
        }

        [Fact]
        public void ConnectWithoutAnAddressIsRefused()
        {
            Otworz();
            okno.cboConnectionType.SelectedIndex = 0;
            okno.txtEthIP.Text = "";
            Kliknij(okno.btnConnectEth);
            // An empty address gives Tekst(1, 23) and leaves the tabs locked.
            Assert.Equal(new[] { Tekst(1, 23) }, komunikaty);
            Assert.False(okno.tabControl.Enabled);
        }

        [Fact]
        public void ConnectionTypeSwitchesTheGroupsAndDisconnects()
        {
            Polacz();
            // Index 2 is offline: the tabs lock, the offline group with its JSON button is shown,
            // and the Ethernet group is disabled.
            okno.cboConnectionType.SelectedIndex = 2;
            Assert.False(okno.tabControl.Enabled);
            Assert.True(okno.grpOffline.Visible && okno.btnOffSumJson.Visible);
            Assert.False(okno.grpConnectionEthernet.Enabled);
            // Choosing serial shows and enables its group and hides the Ethernet one.
            okno.cboConnectionType.SelectedIndex = 1;
            Assert.True(okno.grpConnectionSerial.Visible && okno.grpConnectionSerial.Enabled);
            Assert.False(okno.grpConnectionEthernet.Visible);
        }

        [Fact]
        public void SerialPortSetInSettingsConnectsOverThePseudoPort()
        {
            var rs = SerwerRs();
            try
            {
                Otworz();
                PortRsWUstawieniach();
                Assert.Equal(Pty, okno.cboRsCom.Text);
                Kliknij(okno.btnConnectRs);
                // The messages are joined into the failure text so that a refused connection
                // explains itself.
                Assert.True(okno.tabControl.Enabled, string.Join("|", komunikaty));
                Assert.Equal("RS:" + Pty + " " + Tekst(1, 31) + "STANDIN - ZZZ00000001", okno.toolStripStatusLabel.Text);
                Assert.Contains("LP", rs.Drukarka.Historia);
            }
            finally { rs.Stop(); }
        }

        [Fact]
        public void RsDetectFindsThePrinterOnTheConfiguredPortAndConnects()
        {
            var rs = SerwerRs();
            try
            {
                Otworz();
                PortRsWUstawieniach();
                // The speed is chosen before detection, and the test checks that detection keeps
                // it.
                okno.cboRsSpeed.SelectedItem = "9600";
                Kliknij(okno.btnRsDetect);
                Assert.True(okno.tabControl.Enabled, string.Join("|", komunikaty));
                Assert.Equal(new[] { Pty, "9600" }, new[] { okno.cboRsCom.Text, okno.cboRsSpeed.Text });
            }
            finally { rs.Stop(); }
        }

        [Fact]
        public void LanScanFillsTheAddressAndPortOfTheAnsweringPrinter()
        {
            var lan = new Serwer();
            // Unlike the other servers, this one also answers UDP, on the port read from UdpPort.
            lan.Start(0, 0);
            try
            {
                Otworz();
                okno.cboConnectionType.SelectedIndex = 0;
                Kliknij(okno.btnScanLan, f =>
                {
                    // The scan dialog is pointed at the server's UDP port and the first printer
                    // found is chosen.
                    W<TextBox>(f, "txtUdp").Text = lan.UdpPort.ToString();
                    W<Button>(f, "btnScan").PerformClick();
                    W<ListView>(f, "lvDrukarki").Items[0].Selected = true;
                    W<Button>(f, "btnOK").PerformClick();
                });
                Assert.Equal("127.0.0.1", okno.txtEthIP.Text);
                Kliknij(okno.btnConnectEth);
                Assert.True(okno.tabControl.Enabled, string.Join("|", komunikaty));
                Assert.Contains("LP", lan.Drukarka.Historia);
            }
            finally { lan.Stop(); }
        }

        [Fact]
        public void DisconnectLocksTheTabsExceptForRnD()
        {
            Polacz();
            okno.button_rozlaczTCP.PerformClick();
            Assert.False(okno.tabControl.Enabled);
            Assert.False(okno.button_rozlaczTCP.Enabled);

            // Leaving the address box with another address disconnects too.
            Kliknij(okno.btnConnectEth);
            okno.txtEthIP.Text = "127.0.0.2";
            // The box is given another address and then left, as when focus moves away, which
            // disconnects.
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(okno.txtEthIP, new object[] { EventArgs.Empty });
            Assert.False(okno.tabControl.Enabled);

            okno.txtEthIP.Text = "127.0.0.1";
            Kliknij(okno.btnConnectEth);
            // At RnD level a disconnect leaves the tabs enabled.
            Poziom(AccessControl.AccessLevel.RnD);
            okno.button_rozlaczTCP.PerformClick();
            Assert.True(okno.tabControl.Enabled);
        }

        [Fact]
        public void SettingsDialogIsSavedToConfigXmlAndUsedForTheNextConnection()
        {
            Otworz();
            okno.cboConnectionType.SelectedIndex = 0;
            Kliknij(okno.btnSaveConfig, f =>
            {
                // The TCP port saved here is the server's, so the connection below succeeds only
                // if the saved settings are used.
                W<TextBox>(f, "txtTcp").Text = drukarka.Port.ToString();
                W<TextBox>(f, "txtUdp").Text = "6001";
                W<ComboBox>(f, "cboStopBits").Text = "One";
                W<CheckBox>(f, "chkKeepConnection").Checked = true;
                W<CheckBox>(f, "chkSplash").Checked = false;
                W<Button>(f, "btnOK").PerformClick();
            });
            var xml = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "config.xml"));
            // Check boxes are stored as "1" and "0"; Single also fails the test if an element is
            // written twice.
            Assert.Equal(new[] { drukarka.Port.ToString(), "6001", "One", "1", "0" },
                new[] { "TCP_PORT", "UDP_PORT", "StopBits", "KeepConnection", "Splash" }.Select(n => xml.Descendants(n).Single().Value));

            okno.txtEthIP.Text = "127.0.0.1";
            Kliknij(okno.btnConnectEth);
            Assert.True(okno.tabControl.Enabled, string.Join("|", komunikaty));
        }

        [Fact]
        public void HotkeysTimeoutAndAlwaysAckNeedRnDTimeoutOffDoesNot()
        {
            Polacz();
            var protokol = (Telviro.Protocol)Pole("Protocol");
            // The dialog that the Y hotkey opens is answered with 1234 and OK.
            dialog = f => { W<TextBox>(f, "param1").Text = "1234"; W<Button>(f, "btnOK").PerformClick(); };
            // At the level below RnD, A and Y change nothing: the status bar stays empty and the
            // timeout keeps 5000.
            Klawisz(Keys.A);
            Klawisz(Keys.Y);
            Assert.Equal("", okno.Status_Bar_Text.Text);
            Assert.Equal(5000, protokol.EthernetConfig.Timeout);

            // T needs no RnD level: it switches timeouts off and, pressed again, back on.
            Klawisz(Keys.T);
            Assert.Equal("TIMEOUT DISABLED", okno.Status_Bar_Text.Text);
            Assert.True((bool)Pole("timeoutDisabled"));
            Klawisz(Keys.T);
            Assert.Equal("", okno.Status_Bar_Text.Text);

            Poziom(AccessControl.AccessLevel.RnD);
            Klawisz(Keys.A);
            Assert.Equal("ALWAYS ACK", okno.Status_Bar_Text.Text);
            Klawisz(Keys.Y);
            // The timeout from Y is applied to both Ethernet and serial settings.
            Assert.Equal(new[] { 1234, 1234 }, new[] { protokol.EthernetConfig.Timeout, protokol.SerialConfig.Timeout });

            Klawisz(Keys.R);
            // R sets KeySwitch on the access object.
            Assert.True(((AccessControl)Pole("AccessLevel")).KeySwitch);
        }

        [Fact]
        public void PresenceHotkeyTellsWhetherTheServiceJumperIsFitted()
        {
            Polacz();
            // The first press is made without Zworka and gives Tekst(1, 40); the second, with
            // Zworka set, gives Tekst(1, 58).
            Klawisz(Keys.S);
            drukarka.Drukarka.Zworka = true;
            Klawisz(Keys.S);
            Assert.Equal(new[] { Tekst(1, 40), Tekst(1, 58) }, komunikaty);
        }

        [Fact]
        public void OfflineGenerationSwitchChangesTheOfferedButtons()
        {
            Polacz();
            // A fresh connection starts on the online generation, index 0.
            Assert.Equal(0, okno.cboOnlineDF.SelectedIndex);
            Assert.True(okno.btnOgolneNetConfig.Visible);
            okno.cboOnlineDF.SelectedIndex = 1;
            Assert.False(okno.btnOgolneNetConfig.Visible);
            Assert.True(okno.groupBox_sd.Visible);
        }

        [Fact]
        public void LanguageSwitchRecaptionsAndIsSavedOnClose()
        {
            WKatalogu(() =>
            {
                Polacz();
                // Choosing EN recaptions the controls at once.
                okno.cboLang.SelectedItem = "EN";
                Assert.Equal(new[] { "Connect", "GENERAL" }, new[] { okno.btnConnectEth.Text, okno.tabPage_ogolne.Text });
                // Closing inside WKatalogu saves the language to config.xml and writes lastLOG.txt
                // under the temporary folder.
                okno.Close();
            });
            var xml = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "config.xml"));
            Assert.Equal("EN", xml.Descendants("Language").Single().Value);
            Assert.Contains("LP", File.ReadAllText(Path.Combine(katalog, "Log", "lastLOG.txt")));
        }

        [Fact]
        public void LogButtonHidesAndShowsTheLogAndHexModeShowsTheBytes()
        {
            Polacz();
            // The log window is visible after connecting, and each press of btnLog toggles it.
            Assert.True(Log.Visible);
            okno.btnLog.PerformClick();
            Assert.False(Log.Visible);
            okno.btnLog.PerformClick();
            Assert.True(Log.Visible);
            Assert.Contains("[DF] : ", TekstLogu);

            W<RadioButton>(Log, "rbtHex").Checked = true;
            // S is pressed only so that a fresh entry reaches the log in hex mode.
            Klawisz(Keys.S);
            Assert.Contains("[ST] : 1B 2B 66 ", TekstLogu);
        }

        [Fact]
        public void LogSavedAsInReplaysWhenDroppedAndAsTextKeepsEverything()
        {
            Polacz();
            string plikIn = Path.Combine(katalog, "log.in"), plikTxt = Path.Combine(katalog, "log.txt");
            // The first drop-down list of the save dialog, at index 1, chooses the .IN format
            // before the file name is given.
            dialog = f => { f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = 1; WybierzPlik(f, plikIn); };
            W<Button>(Log, "button_zapisz").PerformClick();
            dialog = f => WybierzPlik(f, plikTxt);
            W<Button>(Log, "button_zapisz").PerformClick();

            // Runs of spaces are collapsed so that the check does not depend on column padding.
            var linie = File.ReadAllLines(plikIn).Select(l => Regex.Replace(l.Trim(), " +", " ")).ToList();
            Assert.StartsWith("* SimpleTool .IN Log", linie[0]);
            Assert.Contains("ESC MFB LP ESC MFE", linie);
            Assert.DoesNotContain(linie, l => l.Contains("[DF]"));
            Assert.Contains("[DF] : ", File.ReadAllText(plikTxt));

            // Dropping the .IN file replays its commands, so LP is sent exactly once more.
            int przed = Historia.Count(h => h == "LP");
            Upusc(plikIn);
            Assert.Equal(przed + 1, Historia.Count(h => h == "LP"));
        }

        [Fact]
        public void LogLinesFromTheConnectionThreadAndTheWindowAtOnceDoNotLockUp()
        {
            // The log window on a thread of its own, so that a lock-up fails the test instead of hanging it.
            string tekst = null;
            // The log window gets its own STA thread so that a lock-up fails the Join below
            // instead of hanging the run; IsBackground keeps a stuck thread from holding the
            // process open.
            var ui = new System.Threading.Thread(() =>
            {
                var protokol = new Telviro.Protocol();
                var log = new OKNO_LOG(ref protokol);
                log.Show();
                // The second thread adds a line while the window's thread adds another; the loop
                // waits until the second thread is blocked or finished before the window's own
                // line is added.
                var watek = new System.Threading.Thread(() => log.AddToLog("LP", 1));
                watek.Start();
                while ((watek.ThreadState & (System.Threading.ThreadState.WaitSleepJoin | System.Threading.ThreadState.Stopped)) == 0)
                    System.Threading.Thread.Sleep(10);
                log.AddToLog("+v", 0);
                watek.Join();
                // Messages are pumped for up to about a second until the line from the other
                // thread shows.
                for (int i = 0; i < 100 && !W<RichTextBox>(log, "rtfLog").Text.Contains("[DF]"); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                tekst = W<RichTextBox>(log, "rtfLog").Text;
                log.Dispose();
            }) { IsBackground = true };
            ui.SetApartmentState(System.Threading.ApartmentState.STA);
            ui.Start();

            // Join returns false if the thread is still running after 10 seconds.
            Assert.True(ui.Join(10000));
            Assert.Contains("[ST] : +v", tekst);
            Assert.Contains("[DF] : 'LP'", tekst);
        }

        [Fact]
        public void ClearLogAsksFirst()
        {
            Polacz();
            // tak is false, so the first click answers No and the log keeps its text.
            W<Button>(Log, "button_kasujLog").PerformClick();
            Assert.NotEqual("", TekstLogu);
            tak = true;
            W<Button>(Log, "button_kasujLog").PerformClick();
            Assert.Equal("", TekstLogu);
            // The question is asked on both clicks.
            Assert.Equal(new[] { Tekst(1, 36), Tekst(1, 36) }, komunikaty);
        }

        [Fact]
        public void LogPastItsSizeIsArchivedToTheLogFolder()
        {
            // 5001 lines of 99 characters, enough to make the log be archived at the next entry.
            string dlugi = string.Join("\n", Enumerable.Repeat(new string('x', 99), 5001));
            WKatalogu(() =>
            {
                // The log hidden at close stays hidden at the next start (Mono's text box would
                // take long to fill once shown beside coloured lines).
                Otworz();
                // The log is hidden before closing, so that the next window starts with it hidden.
                okno.btnLog.PerformClick();
                okno.Close();
                okno.Dispose();
                Otworz();
                Assert.False(Log.Visible);
                W<RichTextBox>(Log, "rtfLog").Text = dlugi;
                ((Telviro.Protocol)Pole("Protocol")).EthernetConfig.Port = drukarka.Port;
                okno.cboConnectionType.SelectedIndex = 0;
                okno.txtEthIP.Text = "127.0.0.1";
                Kliknij(okno.btnConnectEth);
                string skrypt = Path.Combine(katalog, "lp.in");
                File.WriteAllText(skrypt, "ESC MFB LP ESC MFE\n");
                // Dropping a one-command script adds a log entry, which archives the long text and
                // starts a new log.
                Upusc(skrypt);
                Assert.StartsWith("[", TekstLogu);
            });
            // Exactly one archive file is expected; it holds the old text followed by the first
            // new entry.
            string archiwum = Directory.GetFiles(Path.Combine(katalog, "Log"), "SimpleTool_Log_*.txt").Single();
            Assert.StartsWith(dlugi + "[", File.ReadAllText(archiwum));
        }
    }
}
