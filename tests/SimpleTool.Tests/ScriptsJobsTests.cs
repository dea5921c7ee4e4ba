/*
 * Drives the real main window through its script, free-command, RD-button, CFP2 and offline JSON
 * jobs. It checks the commands recorded in Historia, the log text and the messages shown. Each
 * test writes its input files into a fresh folder and clicks a button through Kliknij, passing a
 * handler that fills whichever dialog opens. Gdy builds handlers that wait for a matching form by
 * putting themselves back into dialog. Potem defers steps onto the dialog's message queue, so
 * nested dialogs can be filled in turn. Private members are reached by reflection to raise the
 * access level, fire key and drop events, and read CFP worker threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PrinterStandIn;
using Simple_Tool;
using Simple_Tool.CFP2;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>
    /// Scripts (.in files, dropped files), the free command with history and favourites, the RD
    /// custom buttons and CFP2, run from the real main window against the printer stand-in.
    /// </summary>
    public class ScriptsJobsTests : OknoTest
    {
        /// <summary>
        /// Scratch folder next to the test binaries; every file a test writes or exports goes here.
        /// </summary>
        readonly string katalog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScriptsJobs");

        public ScriptsJobsTests()
        {
            // xUnit builds a new instance for each test, so deleting and recreating the folder
            // here gives each test an empty folder. Without this, leftovers such as an earlier
            // zestaw.stbts would remain.
            if (Directory.Exists(katalog)) Directory.Delete(katalog, true);
            Directory.CreateDirectory(katalog);
        }

        /// <summary>
        /// Writes the text to katalog/nazwa, replacing any earlier file, and returns the full path
        /// for file dialogs.
        /// </summary>
        string Plik(string nazwa, string tresc) { string p = Path.Combine(katalog, nazwa); File.WriteAllText(p, tresc); return p; }

        /// <summary>
        /// Text of the rtfLog box on the form held in the window's private _Log field; the InTool
        /// tests look for its FINISH and ERROR lines.
        /// </summary>
        string Log { get { return W<RichTextBox>((Form)Pole("_Log"), "rtfLog").Text; } }

        /// <summary>
        /// Runs steps that open nested dialogs after the current timer tick, so that the timer
        /// (which does not fire again while its tick runs) can fill those dialogs.
        /// </summary>
        static void Potem(Form f, Action kroki) { f.BeginInvoke(kroki); }

        /// <summary>Fills the next dialog of type T (the dialog under it stays open).</summary>
        Action<Form> Dla<T>(Action<Form> wypelnij) { return Gdy(f => f is T, wypelnij); }
        /// <summary>
        /// The returned handler fills a form only when jaki accepts it. For any other form it puts
        /// itself back into dialog, so it keeps waiting, for example past a message box, until the
        /// wanted dialog appears. d is declared null first so the lambda can refer to itself.
        /// </summary>
        Action<Form> Gdy(Func<Form, bool> jaki, Action<Form> wypelnij)
        {
            Action<Form> d = null;
            d = f => { if (jaki(f)) wypelnij(f); else dialog = d; };
            return d;
        }

        /// <summary>Picks the file in the next file dialog.</summary>
        Action<Form> Plikiem(string sciezka) { return Gdy(g => g.GetType().Name == "DialogForm", g => WybierzPlik(g, sciezka)); }

        /// <summary>
        /// Sets the text, then calls the protected OnKeyUp through reflection so the box's KeyUp
        /// handlers run as if a key had been released. The RD button dialog checks its name this
        /// way.
        /// </summary>
        static void Wpisz(TextBox t, string tekst)
        {
            t.Text = tekst;
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(t, new object[] { new KeyEventArgs(Keys.A) });
        }

        /// <summary>The RD tab: shown only at the R&D level, which the test sets itself.</summary>
        void ZakladkaRd()
        {
            ZakladkaSerwisowa();
            // The level is set through the CurrentLevel setter, reached by reflection, on the
            // window's AccessLevel object.
            typeof(AccessControl).GetProperty("CurrentLevel").SetValue(Pole("AccessLevel"), AccessControl.AccessLevel.RnD);
            // Going to index 0, then the service tab, then RD makes each assignment an actual
            // change of selection, so the selection handlers run after the level is raised.
            okno.tabControl.SelectedIndex = 0;
            okno.tabControl.SelectedTab = okno.tabPage_serwis;
            okno.tabControl.SelectedTab = okno.tabPage_RD;
            Czekaj();
        }

        /// <summary>
        /// Single fails the test if no button, or more than one, has that name.
        /// </summary>
        Button Przycisk(string nazwa) { return okno.grpRDButtons.Controls.OfType<Button>().Single(b => b.Name == nazwa); }

        /// <summary>Waits, pumping the UI thread, until every CFP row has run its script.</summary>
        static List<CFP_Printer> PoSkrypcie(Form cfp)
        {
            // The rows are the CFP_Printer controls in flpPrinters, in list order.
            var wiersze = W<FlowLayoutPanel>(cfp, "flpPrinters").Controls.Cast<CFP_Printer>().ToList();
            // One 30 second deadline is shared by all rows, not one per row.
            DateTime koniec = DateTime.Now.AddSeconds(30);
            foreach (var w in wiersze)
            {
                // The private workThread is read once per row; a null thread means the row never
                // started, and the row is passed over.
                var watek = (System.Threading.Thread)typeof(CFP_Printer).GetField("workThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w);
                // DoEvents keeps the UI thread pumping so work sent back to the form can run. The
                // assertion ends the wait with a failure once the deadline has passed.
                while (watek != null && watek.IsAlive) { Assert.True(DateTime.Now < koniec); Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            }
            return wiersze;
        }

        /// <summary>A stand-in on the given loopback address and the port CFP connects to.</summary>
        static Serwer DrukarkaNa(string adres, int udp = -1)
        {
            var s = new Serwer { Adres = System.Net.IPAddress.Parse(adres) };
            // TCP 6090 is the port CFP connects to. udp is handed on unchanged; the one test that
            // scans the LAN passes 6000.
            s.Start(6090, udp);
            return s;
        }

        [Fact]
        public void InScriptFromTheServiceButtonRunsItsLoopsAndAutoSum()
        {
            Polacz("PL");
            ZakladkaSerwisowa();
            // [Par] marks where the loop goes back to. Quoted text keeps its space, and ESC MFB1
            // and MFB2 become ^, so the D line arrives as DChleb razowy2*1.50^a3.00^A. *STOP ends
            // the script, which is why B never reaches the printer.
            string skrypt = Plik("paragon.in", "[Par]\nC\n\n  D'Chleb razowy' 2*1.50 ESC MFB1 a3.00 ESC MFB2 A\n*TOWAR\n*SUMM\nE\n*EJWAIT 1\n*LOOP [Par] 2\n*STOP\nB\n");
            int przed = Historia.Count;

            Kliknij(okno.btnSerwisFpcIN, Plikiem(skrypt));

            var h = Historia.Skip(przed).ToList();
            // Fourteen commands fit two passes of the seven checked from h[0] to h[6].
            Assert.Equal(14, h.Count);
            Assert.Equal("C", h[0]);
            Assert.Equal("DChleb razowy2*1.50^a3.00^A", h[1]);
            Assert.Equal("LTtra.tot", h[3]);
            Assert.StartsWith("Q^", h[4]); // the stand-in refuses a Q below the receipt's total
            Assert.Equal("E", h[5]);
            Assert.Equal("LeS", h[6]);
            Assert.DoesNotContain("B", h);
            Assert.Contains("InTool FINISH", Log);
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void InScriptLoopWithACountOfZeroRunsItsBodyOnce()
        {
            var skrypt = new Telviro.InTool.InTool();
            // PassFile takes the lines directly. NextLine returns each command wrapped in ESC MFB
            // and ESC MFE, and the empty strings it gives are dropped before comparing.
            Assert.True(skrypt.PassFile(new[] { "[A]", "Ks1", "*LOOP [A] 0", "Ks2" }));
            var linie = new List<string>();
            // The cap of 20 calls keeps the test from hanging if the loop never ends; with a count
            // of 0, Ks1 still comes out once.
            for (int i = 0; i < 20 && skrypt.CurrentLine < skrypt.LineCount; i++) linie.Add(skrypt.NextLine());
            Assert.Equal(new[] { "ESC MFB Ks1 ESC MFE", "ESC MFB Ks2 ESC MFE" }, linie.Where(l => l != ""));
        }

        [Fact]
        public void InScriptStopsAtANakAndShowsThePrinterError()
        {
            Polacz("PL");
            ZakladkaSerwisowa();
            // The second C is refused because a document is already open. The script stops on that
            // NAK and never sends B.
            string skrypt = Plik("blad.IN", "C\nC\nB\n");
            int przed = Historia.Count;

            Kliknij(okno.btnSerwisFpcIN, Plikiem(skrypt));

            Assert.Equal(new[] { "C", "C" }, Historia.Skip(przed));
            // The message is Tekst(1, 21), then the printer's own error text on a new line.
            Assert.Equal(new[] { Tekst(1, 21) + "\nDokument juz otwarty!" }, komunikaty);
            Assert.Contains("InTool ERROR: NAK", Log);
            Assert.DoesNotContain("InTool FINISH", Log);
        }

        [Fact]
        public void DroppedInFilesRunInOrderAndOtherFilesAreSkipped()
        {
            Polacz("PL");
            // 2.txt is skipped by its extension, and 3.IN shows the check ignores case. 'A B'=0x43
            // arrives as KsA BC: the quoted space is kept and the hex byte becomes C.
            string[] pliki = { Plik("1.in", "Ks0001\n"), Plik("2.txt", "Ks0002\n"), Plik("3.IN", "*WAIT 10\nKs'A B'=0x43\n") };
            int przed = Historia.Count;

            // OnDragDrop is protected, so it is raised through reflection with a FileDrop data
            // object holding the three paths in order.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(okno, new object[] {
                new DragEventArgs(new DataObject(DataFormats.FileDrop, pliki), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            Czekaj();

            Assert.Equal(new[] { "Ks0001", "KsA BC" }, Historia.Skip(przed));
            Assert.Empty(komunikaty);
        }

        [Fact]
        public void FreeCommandIsSentWithHexBytesAndKeptInTheHistory()
        {
            Polacz("PL");
            ZakladkaSerwisowa();
            Action<Form> wyslij = f => W<Button>(f, "button_OK").PerformClick();

            // An empty command is refused with the dialog's message and nothing is sent.
            int przed = Historia.Count;
            // The refusal shows a message while the dialog is open, so these steps go through
            // Potem. The dialog stays open after the refused OK and is closed with Cancel.
            Kliknij(okno.btnSerwisSwobodnyRozkaz, f => Potem(f, () => { W<TextBox>(f, "textBox_rozkaz").Text = ""; wyslij(f); W<Button>(f, "button_anuluj").PerformClick(); }));
            Assert.Equal(new[] { Tekst(6, 43) }, komunikaty);
            Assert.Equal(przed, Historia.Count);

            Kliknij(okno.btnSerwisSwobodnyRozkaz, f => { W<TextBox>(f, "textBox_rozkaz").Text = "ESC MFB LP ESC MFE"; wyslij(f); });
            Kliknij(okno.btnSerwisSwobodnyRozkaz, f => { W<TextBox>(f, "textBox_rozkaz").Text = "ESC MFB KsXY0x5A ESC MFE"; wyslij(f); });
            // The ESC MFB and MFE frame is stripped and 0x5A becomes Z, giving KsXYZ; the printer
            // keeps XYZ as its unique number.
            Assert.Equal(new[] { "LP", "KsXYZ" }, Historia.Skip(przed));
            Assert.Equal("XYZ", drukarka.Drukarka.NumerUnikatowy);

            // The dialog opens with the last command and lists the earlier ones.
            string[] lista = null;
            Kliknij(okno.btnSerwisSwobodnyRozkaz, f =>
            {
                // The history menu is a private field read by reflection; its items run newest
                // first.
                lista = ((ContextMenuStrip)typeof(OKNO_ROZKAZ).GetField("contextMenuStrip_Rozkazy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f))
                    .Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                Assert.Equal("ESC MFB KsXY0x5A ESC MFE", W<TextBox>(f, "textBox_rozkaz").Text);
                Assert.False(W<Button>(f, "btnFavorites").Visible); // favourites: R&D level only
                W<Button>(f, "button_anuluj").PerformClick();
            });
            Assert.Equal(new[] { "ESC MFB KsXY0x5A ESC MFE", "ESC MFB LP ESC MFE" }, lista);
        }

        [Fact]
        public void FavouriteCommandIsStoredAndPickedAtRdLevel()
        {
            Polacz("PL");
            ZakladkaSerwisowa();
            string fav = Path.Combine(GlowneOkno.configFolderName, "fav");
            // fav lives in the config folder; deleting it first leaves the file holding only this
            // test's entry.
            File.Delete(fav);
            // Only at R&D level does the command dialog show the favourites buttons.
            typeof(AccessControl).GetProperty("CurrentLevel").SetValue(Pole("AccessLevel"), AccessControl.AccessLevel.RnD);

            Kliknij(okno.btnSerwisSwobodnyRozkaz, f => Potem(f, () =>
            {
                W<TextBox>(f, "textBox_rozkaz").Text = "ESC MFB LP ESC MFE";
                // Adding a favourite opens oknoInput for a description. The handler is armed
                // before btnAddFav is clicked because that click shows the dialog at once.
                dialog = Dla<oknoInput>(o => { W<TextBox>(o, "param1").Text = "numer unikatowy"; W<Button>(o, "btnOK").PerformClick(); });
                W<Button>(f, "btnAddFav").PerformClick();
                W<Button>(f, "button_anuluj").PerformClick();
            }));
            // Favourites are stored one per line as command;description.
            Assert.Equal(new[] { "ESC MFB LP ESC MFE;numer unikatowy" }, File.ReadAllLines(fav));

            int przed = Historia.Count;
            Kliknij(okno.btnSerwisSwobodnyRozkaz, f => Potem(f, () =>
            {
                // The box is cleared so the command that is sent can only come from the picked
                // favourite, the first in the list.
                W<TextBox>(f, "textBox_rozkaz").Text = "";
                dialog = Dla<oknoUlubioneRozkazy>(o => { W<ListBox>(o, "lstRozkazy").SelectedIndex = 0; W<Button>(o, "btnOK").PerformClick(); });
                W<Button>(f, "btnFavorites").PerformClick();
                W<Button>(f, "button_OK").PerformClick();
            }));
            Assert.Equal(new[] { "LP" }, Historia.Skip(przed));
        }

        [Fact]
        public void RdButtonsAreDefinedRunExportedDeletedAndImported()
        {
            Polacz("PL");
            string bts = GlowneOkno.configFolderName + CustomButton.ButtonFolderName;
            // Removing the button folder leaves only the buttons made here; with none defined,
            // editing starts disabled.
            if (Directory.Exists(bts)) Directory.Delete(bts, true);
            ZakladkaRd();
            Assert.False(okno.btnRdEditButton.Enabled);

            // A command button with a parameter; a name with "btn" in it is refused.
            bool odrzucona = false;
            Kliknij(okno.btnRDAddButton, f =>
            {
                // A name containing btn disables grpContent. Wpisz is needed so that the KeyUp
                // check runs; the name is then changed to one that is accepted.
                Wpisz(W<TextBox>(f, "txtNazwa"), "btnKasa");
                odrzucona = !W<GroupBox>(f, "grpContent").Enabled;
                Wpisz(W<TextBox>(f, "txtNazwa"), "Kasa");
                W<TextBox>(f, "txtButtonText").Text = "Numer stały";
                W<TextBox>(f, "txtRozkaz").Text = "ESC MFB Ks<numer> ESC MFE";
                W<NumericUpDown>(f, "nupX").Value = 2;
                W<Button>(f, "btnOK").PerformClick();
            });
            Assert.True(odrzucona);
            // The typed value replaces <numer> and its 0x43 becomes C, so the unique number turns
            // into ABC.
            Kliknij(Przycisk("Kasa"), f => { W<TextBox>(f, "param1").Text = "AB0x43"; W<Button>(f, "btnOK").PerformClick(); });
            Assert.Equal("ABC", drukarka.Drukarka.NumerUnikatowy);

            // A button that runs an attached .in file.
            string skrypt = Plik("rd.in", "Ks0007\n");
            // btnLoadIN opens a file dialog inside the button dialog, so the steps go through
            // Potem, with the file handler armed before that click.
            Kliknij(okno.btnRDAddButton, f => Potem(f, () =>
            {
                Wpisz(W<TextBox>(f, "txtNazwa"), "Skrypt");
                W<TextBox>(f, "txtButtonText").Text = "Skrypt";
                dialog = Plikiem(skrypt);
                W<Button>(f, "btnLoadIN").PerformClick();
                W<Button>(f, "btnOK").PerformClick();
            }));
            Kliknij(Przycisk("Skrypt"));
            Assert.Equal("0007", drukarka.Drukarka.NumerUnikatowy);

            string zestaw = Path.Combine(katalog, "zestaw.stbts");
            // The set is exported before the buttons are deleted, so it can bring them back later.
            Kliknij(okno.btnRdSaveSet, Plikiem(zestaw));
            foreach (string n in new[] { "Kasa", "Skrypt" })
                Kliknij(okno.btnRdEditButton, f => { W<ComboBox>(f, "cboNazwa").SelectedItem = n; W<Button>(f, "btnDelete").PerformClick(); });
            Assert.Empty(okno.grpRDButtons.Controls);
            Assert.Empty(Directory.GetFiles(bts));

            // A file that is not a button set is refused; the exported set brings both back, Polish letters too.
            string zly = Plik("zly.stbts", "btnKasa.xml");
            // A text file with the .stbts extension but no set in it is refused with a message.
            Kliknij(okno.btnRdLoadSet, Plikiem(zly));
            Assert.Equal(new[] { "Niepoprawny zestaw przycisków" }, komunikaty);
            Kliknij(okno.btnRdLoadSet, Plikiem(zestaw));
            // The sorted texts include Numer stały, so its Polish letter survives export and
            // import.
            Assert.Equal(new[] { "Numer stały", "Skrypt" }, okno.grpRDButtons.Controls.Cast<Control>().Select(c => c.Text).OrderBy(t => t));
            // The reloaded Kasa still asks for its parameter, and XY is sent unchanged.
            Kliknij(Przycisk("Kasa"), f => { W<TextBox>(f, "param1").Text = "XY"; W<Button>(f, "btnOK").PerformClick(); });
            Assert.Equal("KsXY", Historia.Last());
        }

        [Fact]
        public void Cfp2FromTheServiceTabFindsThePrinterAndRunsTheScript()
        {
            // A second server on loopback, given UDP port 6000; finally stops it even when an
            // assertion fails.
            var druga = DrukarkaNa("127.0.0.1", 6000);
            try
            {
                Polacz("PL");
                ZakladkaSerwisowa();
                Assert.False(okno.btnSerwisCFP2.Visible);
                // The CFP2 button stays hidden below R&D. After the level is raised, the tab is
                // selected again from index 0 so the selection handlers run once more.
                typeof(AccessControl).GetProperty("CurrentLevel").SetValue(Pole("AccessLevel"), AccessControl.AccessLevel.RnD);
                okno.tabControl.SelectedIndex = 0;
                okno.tabControl.SelectedTab = okno.tabPage_serwis;

                string skrypt = Plik("cfp.in", "C\n*TOWAR\n*SUMM\nE\n");
                List<CFP_Printer> wiersze = null;
                // Scanning, loading and starting all happen inside the CFP2 window, so they go
                // through Potem. PoSkrypcie waits there for the row threads before the window
                // closes.
                Kliknij(okno.btnSerwisCFP2, f => Potem(f, () =>
                {
                    W<Button>(f, "btnScanLan").PerformClick();
                    dialog = Plikiem(skrypt);
                    W<Button>(f, "btnLoadIn").PerformClick();
                    W<CheckBox>(f, "chkSelectAll").Checked = true;
                    W<Button>(f, "btnStart").PerformClick();
                    wiersze = PoSkrypcie(f);
                    f.Close();
                }));

                var w = Assert.Single(wiersze);
                Assert.Equal(new[] { "127.0.0.1", "STANDIN", "SN0000001", "ZZZ00000001" }, new[] { w.IP, w.Model, w.Serial, w.UnikID });
                // *TOWAR expands to a single item line, and *SUMM to the LTtra.tot query followed
                // by a payment of 10.00.
                Assert.Equal(new[] { "C", "DTowar-TestowyA\0" + "1  * 10.00 ^a10.00^A", "LTtra.tot", "Q^10.00", "E" }, druga.Drukarka.Historia);
                // A full progress bar shows the whole file was sent.
                Assert.Equal(W<ProgressBar>(w, "prgFile").Maximum, W<ProgressBar>(w, "prgFile").Value);
            }
            finally { druga.Stop(); }
        }

        [Fact]
        public void Cfp2RunsTheScriptOnEveryTickedPrinterOfItsList()
        {
            // Loopback addresses of their own, so that another test run's stand-ins do not hold them.
            string siec = "127.1." + new Random().Next(1, 255) + ".";
            // Printers run only at .2 and .3, so the list's .4 row has nothing to connect to.
            var a = DrukarkaNa(siec + "2");
            var b = DrukarkaNa(siec + "3");
            var cfp = new CFPWindow(false, true);
            try
            {
                cfp.Show();
                // The list of a standalone CFP: "IP;Model" lines, lines without an IP are skipped.
                string lista = Plik("drukarki.csv", siec + "2;FP-A\nnie IP;FP-X\n" + siec + "3;FP-B\n" + siec + "4;FP-C\n");
                // A file handler is armed before each click that opens a file dialog.
                dialog = Plikiem(lista);
                W<Button>(cfp, "btnLoadPrinters").PerformClick();
                // {nr;+;1;1} acts as a counter: the first pass sends Ks1 and the loop pass sends
                // Ks2. The exact histories show B after *HOLD is never sent.
                string skrypt = Plik("cfp.in", "[Start]\nKs{nr;+;1;1}\n*LOOP [Start] 2\n*HOLD\nB\n");
                dialog = Plikiem(skrypt);
                W<Button>(cfp, "btnLoadIn").PerformClick();
                W<CheckBox>(cfp, "chkSelectAll").Checked = true;
                W<Button>(cfp, "btnStart").PerformClick();
                var wiersze = PoSkrypcie(cfp);

                // The line without an IP was skipped, leaving three rows in file order.
                Assert.Equal(new[] { "FP-A", "FP-B", "FP-C" }, wiersze.Select(w => w.Model));
                Assert.Equal(new[] { "Ks1", "Ks2" }, a.Drukarka.Historia);
                Assert.Equal(new[] { "Ks1", "Ks2" }, b.Drukarka.Historia);
                // No printer at the third address: that row turns red (purple while selected) and shows why.
                var bledne = new[] { Color.LightCoral, Color.MediumPurple };
                Assert.Equal(new[] { false, false, true }, wiersze.Select(w => bledne.Contains(w.BackColor)));
                Assert.Equal("NoConnection", W<TextBox>(wiersze[2], "txtCommand").Text);
            }
            finally { a.Stop(); b.Stop(); cfp.Dispose(); }
        }

        // A day exported as JPK JSON: a RAM clear, then one receipt.
        const string Dzien = @"[{'JPK':{'naglowek':{'wersja':'JPK_KASA_v2-0'},
 'podmiot1':{'NIP':'5250000001','nazwaPod':'Sklep Testowy','adresPod':{'kodPoczt':'00-001','miejsc':'Warszawa','ulica':'Prosta','nrDomu':'1'},'nrUnik':'ABC12345678'},
 'content':[{'zdarzenie':{'JPKID':100,'dataCzas':'2024-03-07T09:00:00Z','typ':{'01':{'info':''}}}},
  {'paragon':{'JPKID':101,'pamiecChr':1,'nrDok':5,'nrParag':3,'nrKasy':'K1','kasjer':'Anna','zakSprzed':'2024-03-07T10:00:00Z',
     'pozycja':[{'towar':{'nazwa':'Kawa','ilosc':'1','jm':'szt','cena':1230,'brutto':1230,'idStPTU':'A'}}],
     'stPTU':[{'id':'A','wart':'2300'}],
     'podsum':{'sumaNetto':[{'idStPTU':'A','brutto':1230,'vat':230}],'sumaPod':230,'sumaBrutto':1230,'waluta':'PLN'},
     'platnosc':{'forma':'1','wart':1230}}}]}}]";

        [Fact]
        public void OfflineJsonDaySummaryIsSavedAsRtf()
        {
            okno = new GlowneOkno();
            okno.Show();
            // A fresh window with connection type index 2 and no Polacz call, so the JSON job runs
            // without a connected printer.
            okno.cboConnectionType.SelectedIndex = 2;
            string json = Plik("dzien.json", Dzien), rtf = Path.Combine(katalog, "suma.rtf");
            string proponowana = null;

            // The second option counts past the RAM clear.
            Kliknij(okno.btnOffSumJson, f =>
            {
                WybierzPlik(f, json);
                // The handlers form a chain: file dialog, then options dialog, then save dialog.
                // Each handler arms the next one before the click that opens it.
                dialog = g =>
                {
                    W<RadioButton>(g, "param2").Checked = true;
                    // The save dialog's editable combo box holds the proposed name, which for
                    // dzien.json is dzien.rtf.
                    dialog = h => { proponowana = h.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text; WybierzPlik(h, rtf); };
                    W<Button>(g, "btnOK").PerformClick();
                };
            });

            Assert.Equal("dzien.rtf", proponowana);
            var t = new RichTextBox();
            t.LoadFile(rtf);
            Assert.Contains("RAPORT DOBOWY", t.Text);
            Assert.Matches(@"Paragony\s+1\s", t.Text);
            // The receipt's brutto of 1230 in hundredths shows as 12.30, with either decimal
            // separator accepted.
            Assert.Matches(@"Brutto\s+12[.,]30", t.Text);
            Assert.Empty(komunikaty);

            // A file with no documents is refused.
            string pusty = Plik("pusty.json", "[]");
            // With [] there is no document, so after the options dialog the job stops with
            // Tekst(1, 26).
            Kliknij(okno.btnOffSumJson, f => { WybierzPlik(f, pusty); dialog = g => W<Button>(g, "btnOK").PerformClick(); });
            Assert.Equal(new[] { Tekst(1, 26) }, komunikaty);
        }
    }
}
