using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PrinterStandIn;
using Simple_Tool;
using Xunit;

// Every test that opens windows runs on its own; Windows Forms state is not shared between threads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SimpleTool.Tests
{
    /// <summary>
    /// The real main window, connected over TCP to the printer stand-in on 127.0.0.1 (run under Xvfb).
    /// Dialogs the window opens with ShowDialog are filled and confirmed by a timer that runs inside
    /// their modal loop; message boxes are closed and their texts kept in Komunikaty.
    /// </summary>
    public abstract class OknoTest : IDisposable
    {
        protected readonly Serwer drukarka = new Serwer();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        protected readonly List<string> komunikaty = new List<string>();
        protected GlowneOkno okno;
        /// <summary>Fills and closes the next modal dialog (once).</summary>
        protected Action<Form> dialog;
        /// <summary>The next Yes/No message box is answered Yes (once); otherwise it is closed.</summary>
        protected bool tak;

        protected OknoTest()
        {
            // Each test starts from the defaults: no config.xml or lastSession.dat left by another test.
            string config = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            System.IO.File.Delete(System.IO.Path.Combine(config, "config.xml"));
            System.IO.File.Delete(System.IO.Path.Combine(config, "lastSession.dat"));
            drukarka.Start(0);
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        komunikaty.Add(Convert.ToString(f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f)));
                        var przycisk = f.Controls.OfType<Button>().FirstOrDefault(b => tak && b.Text == "Yes");
                        tak = tak && przycisk == null;
                        if (przycisk != null) przycisk.PerformClick(); else f.Close();
                    }
                    else if (dialog != null)
                    {
                        var d = dialog;
                        dialog = null;
                        d(f);
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            if (okno != null) okno.Dispose();
            drukarka.Stop();
            // Mono's drawing library is not thread-safe: the finalizers of the window's drawing
            // objects run now, while this (UI) thread waits, not later beside the next test's drawing.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        protected object Pole(string nazwa) { return typeof(GlowneOkno).GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno); }
        protected string Tekst(int sekcja, int indeks) { return ((Language)Pole("lang")).getValue(sekcja, indeks); }
        protected static T W<T>(Control f, string nazwa) where T : Control { return (T)f.Controls.Find(nazwa, true)[0]; }
        /// <summary>The commands the stand-in received, as text.</summary>
        protected List<string> Historia { get { lock (drukarka.Drukarka) return drukarka.Drukarka.Historia.ToList(); } }

        /// <summary>Waits for the window's printer thread, letting the UI thread run meanwhile.</summary>
        protected void Czekaj()
        {
            DateTime koniec = DateTime.Now.AddSeconds(30);
            Thread w;
            while ((w = (Thread)Pole("_watek")) != null && w.IsAlive)
            {
                Assert.True(DateTime.Now < koniec, "printer thread still running");
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        /// <summary>Picks a file in the (Mono) file dialog: types its name and presses Open/Save.</summary>
        protected static void WybierzPlik(Form f, string sciezka)
        {
            f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = sciezka;
            f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        }

        protected void Kliknij(Button przycisk, Action<Form> wypelnij = null)
        {
            dialog = wypelnij;
            Assert.True(przycisk.Visible, przycisk.Name + " is not laid out");
            przycisk.PerformClick();
            Czekaj();
        }

        /// <summary>
        /// Clicks the button and then the menu item it shows, as a mouse click raises ItemClicked
        /// (Mono's PerformClick does not); the item's dialog is filled by wypelnij.
        /// </summary>
        protected void Wybierz(Button przycisk, ContextMenuStrip menu, string pozycja, Action<Form> wypelnij = null)
        {
            Kliknij(przycisk);
            Assert.True(menu.Visible && menu.SourceControl == przycisk, menu.Name + " is not shown");
            dialog = wypelnij;
            var p = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == pozycja);
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(p) });
            menu.Close();
            Czekaj();
        }

        /// <summary>Starts the window and connects it over TCP to the stand-in of the given country.</summary>
        protected void Polacz(string kraj = "PL")
        {
            drukarka.Drukarka.Kraj = kraj;
            okno = new GlowneOkno();
            okno.Show();
            ((Telviro.Protocol)Pole("Protocol")).EthernetConfig.Port = drukarka.Port;
            okno.cboConnectionType.SelectedIndex = 0;
            okno.txtEthIP.Text = "127.0.0.1";
            Kliknij(okno.btnConnectEth);
            Assert.True(okno.tabControl.Enabled, string.Join("|", komunikaty));
            komunikaty.Clear();
        }

        /// <summary>
        /// The service tab asks for a password and, since no password grants a level, sends the
        /// user back; the test then sets the service level itself.
        /// </summary>
        protected void ZakladkaSerwisowa()
        {
            dialog = f => { W<TextBox>(f, "textBox_haslo").Text = "serwis"; W<Button>(f, "button_OK").PerformClick(); };
            okno.tabControl.SelectedTab = okno.tabPage_serwis;
            Czekaj();
            Assert.Equal(new[] { Tekst((int)Lang.kod.Common, (int)Lang.ComKey.AccessDeniedInstru) }, komunikaty);
            Assert.Equal(0, okno.tabControl.SelectedIndex);
            komunikaty.Clear();

            var poziom = (AccessControl)Pole("AccessLevel");
            typeof(AccessControl).GetProperty("CurrentLevel").SetValue(poziom, AccessControl.AccessLevel.Service);
            okno.tabControl.SelectedTab = okno.tabPage_serwis;
            Czekaj();
        }
    }
}
