/*
 * Starts GlowneOkno twice against config.xml in the Config folder beside the test binaries, with a
 * PrinterStandIn server listening locally. The constructor deletes config.xml and lastSession.dat,
 * so the first start has to write its defaults. Ustawienie and Ustaw read and change single
 * settings in that file between the two starts. The second start connects over TCP and checks the
 * status line, the saved connection type and the session file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using PrinterStandIn;
using Simple_Tool;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>
    /// The main window started as Program.Main starts it (run under Xvfb), with the Config folder
    /// beside the program, against the printer stand-in on 127.0.0.1.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// BaseDirectory is the folder holding the test binaries, where the program looks for its
        /// Config folder.
        /// </summary>
        static readonly string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own server, stopped in
        /// Dispose.
        /// </summary>
        readonly Serwer drukarka = new Serwer();

        public MainWindowTests()
        {
            // File.Delete does nothing when the file is absent, so a clean folder is fine.
            File.Delete(Path.Combine(config, "config.xml"));
            File.Delete(Path.Combine(config, "lastSession.dat"));
            drukarka.Start(0);
        }

        public void Dispose()
        {
            drukarka.Stop();
        }

        static string Ustawienie(string nazwa)
        {
            var xml = new XmlDocument();
            xml.Load(Path.Combine(config, "config.xml"));
            // "//name" selects the first element of that name at any depth; a name not in the file
            // gives null and a NullReferenceException.
            return xml.SelectSingleNode("//" + nazwa).InnerText;
        }

        static void Ustaw(string nazwa, string wartosc)
        {
            var xml = new XmlDocument();
            xml.Load(Path.Combine(config, "config.xml"));
            // The edited document is saved over the same file, so the next GlowneOkno reads the
            // change.
            xml.SelectSingleNode("//" + nazwa).InnerText = wartosc;
            xml.Save(Path.Combine(config, "config.xml"));
        }

        [Fact]
        public void StartsWithDefaultConfigThenInItsLanguageAndIdentifiesThePrinter()
        {
            using (var okno = new GlowneOkno())
            {
                okno.Show();
                Assert.True(okno.Visible);
                // Defaults written by the first start: language PL, RS connection, speed 115200,
                // TCP port 6090.
                Assert.Equal(new[] { "PL", "RS", "115200", "6090" },
                    new[] { Ustawienie("Language"), Ustawienie("CONNECTION"), Ustawienie("Speed"), Ustawienie("TCP_PORT") });
                Assert.Equal("RS232", okno.cboConnectionType.Text);
                Assert.Equal("Połącz", okno.btnConnectRs.Text);
                okno.Close();
            }

            // The next start reads what the first one wrote and what was changed in between.
            Ustaw("Language", "EN");
            Ustaw("CONNECTION", "TCP");
            // The port the server actually listens on replaces 6090 before the second start.
            Ustaw("TCP_PORT", drukarka.Port.ToString());
            using (var okno = new GlowneOkno())
            {
                okno.Show();
                Assert.Equal("EN", okno.cboLang.Text);
                Assert.Equal(new[] { "Connect", "GENERAL" }, new[] { okno.btnConnectEth.Text, okno.tabPage_ogolne.Text });
                // The tabs stay disabled until a connection succeeds.
                Assert.False(okno.tabControl.Enabled);

                okno.txtEthIP.Text = "127.0.0.1";
                // The success message is closed as soon as it opens.
                var zamykacz = new Timer { Interval = 100 };
                zamykacz.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != okno && !(f is OKNO_LOG)).ToList()) f.Close();
                };
                zamykacz.Start();
                okno.btnConnectEth.PerformClick();
                // Waits at most 20 seconds, pumping messages so the connect work and the timer can
                // run.
                var koniec = DateTime.Now.AddSeconds(20);
                while (!okno.tabControl.Enabled && DateTime.Now < koniec) Application.DoEvents();
                zamykacz.Stop();

                Assert.True(okno.tabControl.Enabled);
                // The status line names the connection, the IP and the printer's reply.
                Assert.Equal("TCP:127.0.0.1 Printer: STANDIN - ZZZ00000001", okno.toolStripStatusLabel.Text);
                okno.Close();
            }
            Assert.Equal("TCP", Ustawienie("CONNECTION"));
            // The IP is stored in lastSession.dat as a "PolaczenieIP;" line.
            Assert.Contains("PolaczenieIP;127.0.0.1", File.ReadAllLines(Path.Combine(config, "lastSession.dat")));
        }
    }
}
