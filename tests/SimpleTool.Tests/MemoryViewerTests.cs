/*
 * Tests the memory viewer tab of the real main window against the test printer, which serves files
 * from a temporary folder. The constructor points the printer's Pchr.Folder at that folder and
 * sets a fresh NumerUnikatowy. Plik writes the files a test needs, PolaczMv connects and opens the
 * tab, and Kliknij with Zakres confirms the range dialog. Each test then checks the tree, the
 * local copy in MvFolder, the command history or the text shown in rtfMvOutput. Disposal deletes
 * the served folder and the local copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MemViewer;
using Simple_Tool;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>
    /// The MEMORY VIEWER tab of the real main window, connected to the printer stand-in, which
    /// serves the printer's memory files from a folder the test fills.
    /// </summary>
    public class MemoryViewerTests : OknoTest, IDisposable
    {
        /// <summary>
        /// A GUID in the name gives each test instance its own folder under the temp path.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "mvtest" + Guid.NewGuid().ToString("N"));

        public MemoryViewerTests()
        {
            // A new random unique number for every test instance.
            drukarka.Drukarka.NumerUnikatowy = "MVT" + Guid.NewGuid().ToString("N").Substring(0, 8);
            drukarka.Drukarka.Pchr.Folder = folder;
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// MvFolder is read through okno before the window is disposed. The unqualified Dispose
        /// call resolves to the inherited method, since this one is an explicit interface
        /// implementation.
        /// </summary>
        void IDisposable.Dispose()
        {
            string kopia = okno == null ? null : MvFolder;
            Dispose();
            Directory.Delete(folder, true);
            if (kopia != null && Directory.Exists(kopia)) Directory.Delete(kopia, true);
        }

        /// <summary>
        /// MvFolder is a non-public instance property of GlowneOkno, so it is read through
        /// reflection.
        /// </summary>
        string MvFolder { get { return (string)typeof(GlowneOkno).GetProperty("MvFolder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno); } }

        /// <summary>
        /// Creates any missing subfolders before writing, so paths such as pchr/2024/… work on an
        /// empty folder.
        /// </summary>
        void Plik(string sciezka, byte[] dane)
        {
            string p = Path.Combine(folder, sciezka);
            Directory.CreateDirectory(Path.GetDirectoryName(p));
            File.WriteAllBytes(p, dane);
        }
        void Plik(string sciezka, string tekst) { Plik(sciezka, Encoding.UTF8.GetBytes(tekst)); }

        /// <summary>Connects to the stand-in and opens the MEMORY VIEWER tab.</summary>
        void PolaczMv(bool online = true)
        {
            Polacz();
            // Index 1 of cboOnlineDF picks the non-online mode used for the binary dump test.
            if (!online) okno.cboOnlineDF.SelectedIndex = 1;
            okno.tabControl.SelectedTab = okno.tabPage_Mv;
            Czekaj();
        }

        /// <summary>
        /// Collects files at any depth; only nodes whose Tag is an SDFile count, so folder nodes
        /// are skipped.
        /// </summary>
        List<ProtMem.SDFile> PlikiDrzewa(TreeNodeCollection wezly)
        {
            var pliki = new List<ProtMem.SDFile>();
            foreach (TreeNode w in wezly)
            {
                if (w.Tag is ProtMem.SDFile) pliki.Add((ProtMem.SDFile)w.Tag);
                pliki.AddRange(PlikiDrzewa(w.Nodes));
            }
            return pliki;
        }

        /// <summary>
        /// Header and subject fields shared by every JSON document the tests write.
        /// </summary>
        const string Podmiot = "\"naglowek\":{\"wersja\":\"JPK_KASA_v2-0\"},\"podmiot1\":{\"NIP\":\"5260001111\",\"nazwaPod\":\"SKLEP TEST\","
            + "\"adresPod\":{\"kodPoczt\":\"00-001\",\"miejsc\":\"Warszawa\",\"ulica\":\"Prosta\",\"nrDomu\":\"1\"},\"nrUnik\":\"ABC12345678\"}";

        /// <summary>
        /// The minute digit is nr % 10, so receipt 11 is timed 08:01 and receipt 12 is timed 08:02.
        /// </summary>
        static string Paragon(int jpkid, int nr, string towar)
        {
            return "{\"paragon\":{\"JPKID\":" + jpkid + ",\"nrDok\":" + nr + ",\"zakSprzed\":\"2024-03-01T08:0" + nr % 10 + ":00Z\",\"nrKasy\":\"K1\",\"kasjer\":\"Jan\","
                + "\"pozycja\":[{\"towar\":{\"nazwa\":\"" + towar + "\",\"ilosc\":\"1\",\"jm\":\"szt\",\"cena\":350,\"brutto\":350,\"idStPTU\":\"A\"}}]}}";
        }

        /// <summary>A day of protected memory: global index, the day's documents and index, a graphic.</summary>
        void PamiecChroniona()
        {
            // One day spanning JPKIDs 101 to 102, the two receipts written next.
            Plik("pchr/globalindex.json", "[{\"Doba\":{\"DayNo\":1,\"DateFrom\":\"2024-03-01T06:00:00Z\",\"DateTo\":\"2024-03-01T20:00:00Z\",\"JPKIDFrom\":101,\"JPKIDTo\":102}}]");
            Plik("pchr/2024/paragon_0001.json", "{\"JPK\":{" + Podmiot + ",\"content\":[" + Paragon(101, 11, "CHLEB") + "," + Paragon(102, 12, "MASLO") + "]}}");
            // Index entry for document 101, covering bytes 0 to 300 of the receipt file.
            Plik("pchr/2024/paragon_0001.index", "[{\"Dokument\":{\"JPKID\":101,\"type\":0,\"datetime\":\"2024-03-01 08:01:00\",\"beg_pos\":0,\"end_pos\":300}}]");
            Plik("pchr/logo.bmp", new byte[] { 0x42, 0x4D, 0, 0 });
            // Written outside pchr so the test can show that it does not appear in the tree.
            Plik("other/notes.txt", "not protected memory");
        }

        /// <summary>Fills the range window (oknoPchrSelect) with a number range and confirms.</summary>
        static Action<Form> Zakres(string od, string @do)
        {
            return f =>
            {
                // Index 0 of cboZakres is the number range, which the two boxes then bound.
                W<ComboBox>(f, "cboZakres").SelectedIndex = 0;
                W<TextBox>(f, "txtNrStart").Text = od;
                W<TextBox>(f, "txtNrKoniec").Text = @do;
                W<Button>(f, "btnOK").PerformClick();
            };
        }

        [Fact]
        public void FileListIsReadIntoTheTree()
        {
            PamiecChroniona();
            // With two entries per part, the four files need more than one list request.
            drukarka.Drukarka.Pchr.WpisowNaCzesc = 2;
            PolaczMv();

            Kliknij(okno.btnMvOdczytajPchr);

            // Only the protected-memory area is listed for an online printer; the list came in parts (LeLC).
            Assert.Equal(new[] { "globalindex.json", "logo.bmp", "paragon_0001.index", "paragon_0001.json" },
                PlikiDrzewa(okno.trvMvProt.Nodes).Select(p => p.LocalName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Contains("LeLC", Historia);
            // Reading the list also leaves local.dat in the viewer's local folder.
            Assert.True(File.Exists(Path.Combine(MvFolder, "local.dat")));
        }

        [Fact]
        public void ReceiptsOfADayAreDownloadedAndShownByNumberRange()
        {
            PamiecChroniona();
            // 100 bytes per part makes the download of the receipt file take several requests.
            drukarka.Drukarka.Pchr.BajtowNaCzesc = 100;
            PolaczMv();

            Kliknij(okno.btnParagonPM, Zakres("11", "11"));

            // The local copy mirrors the path under pchr inside MvFolder.
            string zrodlo = Path.Combine(folder, "pchr/2024/paragon_0001.json"), kopia = Path.Combine(MvFolder, "2024/paragon_0001.json");
            Assert.Equal(File.ReadAllBytes(zrodlo), File.ReadAllBytes(kopia));
            Assert.Contains("PARAGON FISKALNY", okno.rtfMvOutput.Text);
            Assert.Contains("CHLEB", okno.rtfMvOutput.Text);
            Assert.DoesNotContain("MASLO", okno.rtfMvOutput.Text);

            // A local copy cut short is resumed from its length (hex), then nothing matches the range.
            File.WriteAllBytes(kopia, File.ReadAllBytes(zrodlo).Take(150).ToArray());
            // No receipt numbers fall in 50–60 (only 11 and 12 exist), so nothing is shown after
            // the resume.
            Kliknij(okno.btnParagonPM, Zakres("50", "60"));

            // The copy was cut to 150 bytes, and 150 is 96 in hex, so the read resumes at offset
            // 96.
            Assert.Contains("LeBRAW\n0:\\pchr/2024/paragon_0001.json\n96", Historia);
            Assert.Equal(File.ReadAllBytes(zrodlo), File.ReadAllBytes(kopia));
            Assert.DoesNotContain("CHLEB", okno.rtfMvOutput.Text);
            // The status label then holds Tekst(7, 40).
            Assert.Equal(Tekst(7, 40), okno.labMvStatus.Text);
        }

        [Fact]
        public void FiscalizationReportIsRenderedForTheConnectedPrintersType()
        {
            PamiecChroniona();
            Plik("pchr/2024/rapfisk_0001.json", "{\"JPK\":{" + Podmiot + ",\"content\":[{\"rapFisk\":{\"JPKID\":100,\"nrDok\":1,\"dataFisk\":\"2024-03-01T06:00:00Z\",\"katKasy\":[\"00\"]}}]}}");
            PolaczMv();

            Kliknij(okno.btnRapFiskPM, Zakres("1", "1"));

            // The stand-in identifies as a "TA" printer, whose every register category is a special one.
            Assert.Contains("RAPORT FISKALNY FISKALIZACJI", okno.rtfMvOutput.Text);
            // The category line is matched with any whitespace between label and value.
            Assert.Matches(@"Kategoria kasy:\s+kasa specjalna", okno.rtfMvOutput.Text);
        }

        /// <summary>
        /// Writes the value little-endian over the given number of bytes: 2300 over 2 bytes gives
        /// 0xFC, then 0x08.
        /// </summary>
        static void Zapisz(byte[] rekord, int offset, long wartosc, int bajtow)
        {
            for (int i = 0; i < bajtow; i++) rekord[offset + i] = (byte)(wartosc >> (8 * i));
        }

        [Fact]
        public void FiscalMemoryDumpIsReportedFromTheTreeMenu()
        {
            // events.bin: VAT change #1 (A 23 %, B 8 %); daily.bin: day 7 with receipt sales in A.
            uint czas = (uint)(new DateTime(2024, 3, 7, 9, 5, 0) - new DateTime(2000, 1, 1)).TotalSeconds;
            // czas is a number of seconds from the epoch set in this line, stored as 4 bytes.
            byte[] zdarzenia = new byte[64];
            zdarzenia[0] = 7;
            Zapisz(zdarzenia, 2, 1, 2);
            Zapisz(zdarzenia, 4, czas, 4);
            Zapisz(zdarzenia, 10, 2300, 2); Zapisz(zdarzenia, 12, 1, 2);
            Zapisz(zdarzenia, 14, 800, 2); Zapisz(zdarzenia, 16, 1, 2);
            byte[] dobowe = new byte[1024];
            Zapisz(dobowe, 2, 7, 2);
            Zapisz(dobowe, 8, czas, 4); Zapisz(dobowe, 12, czas + 3600, 4); Zapisz(dobowe, 20, czas + 3600, 4);
            Encoding.ASCII.GetBytes("PLN").CopyTo(dobowe, 160);
            Zapisz(dobowe, 188, 1, 2);
            Zapisz(dobowe, 256, 10000, 4);
            Zapisz(dobowe, 320, 2300, 4);
            // The total is stored in hundredths over 8 bytes: 12300 / 100 = 123.00, the amount the
            // report shows.
            Zapisz(dobowe, 400, 12300, 8);
            Plik("events.bin", zdarzenia);
            Plik("daily.bin", dobowe);
            // The dump is read in the offline mode.
            PolaczMv(online: false);
            // The text box shows 07 right after connecting, before any file is loaded.
            Assert.Equal("07", okno.txtMvEjStatus.Text);

            Kliknij(okno.btnMvOdczytajPchr);
            // Ticks every second-level node that has a Tag, so both .bin files are selected for
            // loading.
            foreach (TreeNode w in okno.trvMvProt.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Where(n => n.Tag != null))
                w.Checked = true;
            Kliknij(okno.btnMvEjLoad);
            // The tree's menu, first item, as a mouse click raises it (Mono's PerformClick does not).
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(okno.trvMvProt.ContextMenuStrip, new object[] { new ToolStripItemClickedEventArgs(okno.cmsMV.Items[0]) });

            Assert.Contains("RAPORT FISKALNY DOBOWY", okno.rtfMvOutput.Text);
            Assert.Contains("000007", okno.rtfMvOutput.Text);
            // Either decimal separator is accepted, as it depends on the culture.
            Assert.Matches(@"ŁĄCZNA SPRZEDAŻ BRUTTO\s+123[.,]00", okno.rtfMvOutput.Text);
        }
    }
}
