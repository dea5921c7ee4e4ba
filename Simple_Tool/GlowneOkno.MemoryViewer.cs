using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MemViewer;
using Newtonsoft.Json;

namespace Simple_Tool
{
    /// <summary>
    /// Zakładka MEMORY VIEWER: lista plików pamięci chronionej (drukarki online) albo pamięci
    /// fiskalnej i e-kopii (pozostałe), pobieranie plików do kopii lokalnej i ich wizualizacja.
    /// </summary>
    public partial class GlowneOkno : Form
    {
        /// <summary>
        /// Lista plików odczytana z drukarki; zapisana w local.dat kopii lokalnej, skąd jest
        /// odtwarzana przy wejściu na zakładkę.
        /// </summary>
        private List<ProtMem.SDFile> mvPliki = new List<ProtMem.SDFile>();

        /// <summary>
        /// Kopia lokalna: folder MV\&lt;numer unikatowy&gt; obok programu.
        /// </summary>
        private string MvFolder { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MV", daneDrukarki.NumerUnikatowy ?? ""); } }

        #region Zakładka

        /// <summary>
        /// Zakładka od nowa dla podłączonej drukarki; menu cmsMV (raporty z pamięci fiskalnej,
        /// liczniki) pod prawym przyciskiem drzewa.
        /// </summary>
        private void MemoryViewer()
        {
            cmsMV.Items.Clear();
            for (int i = 28; i <= 33; i++) cmsMV.Items.Add(lang.getValue(7, i));
            trvMvProt.ContextMenuStrip = cmsMV;
            mvPliki.Clear();
            trvMvProt.Nodes.Clear();
            rtfMvOutput.Clear();
        }

        /// <summary>
        /// Wejście: grupa drukarki online (pamięć chroniona) albo pozostałych (e-kopia, pamięć
        /// fiskalna) włączona, drzewo z kopii lokalnej, dla e-kopii jej status (LeS). Wyjście:
        /// grupy wyłączone.
        /// </summary>
        private void SetUpTabMemoryViewer(bool wejscie)
        {
            grpMvProt.Visible = daneDrukarki.IsOnline;
            grpMvEj.Visible = !daneDrukarki.IsOnline;
            grpMvProt.Enabled = wejscie;
            grpMvEj.Enabled = wejscie;
            if (!wejscie) return;
            WczytajLokalnaListe();
            if (!daneDrukarki.IsOnline)
            {
                _watek = new Thread(StatusEJ);
                _watek.Start();
            }
        }

        /// <summary>
        /// Status e-kopii z LeS, linia po linii: wynik, stan serwera EJ (07 = gotowy, na to czeka
        /// też *EJWAIT), pojemność i wolne miejsce nośnika w bajtach, blok EJ 0 i blok EJ 1.
        /// </summary>
        private void StatusEJ()
        {
            CmdBuilder.BasicCommand("LeS");
            string odp = Odczytaj_zDF(paramType.NormalParam);
            if (odp == "ERROR") return;
            string[] l = odp.Split('\n');
            long rozmiar, wolne;
            // Zapełnienie nośnika (pojemność, wolne miejsce) dla raportu przeglądu technicznego.
            if (l.Length > 3 && long.TryParse(l[2], out rozmiar) && long.TryParse(l[3], out wolne) && rozmiar > 0)
                daneDrukarki.SDPrc = (rozmiar - wolne) * 100.0 / rozmiar;
            Invoke(new MethodInvoker(() =>
            {
                TextBox[] pola = { txtMvEjStatus, txtMvEjTotalSize, txtMvEjFreeSpace, txtMvEj0, txtMvEj1 };
                for (int i = 0; i < pola.Length && i + 1 < l.Length; i++)
                    pola[i].Text = (i == 1 || i == 2) && long.TryParse(l[i + 1], out rozmiar) ? FileSizeFormatter.FormatSize(rozmiar) : l[i + 1];
            }));
        }

        private void MvStatus(string tekst, long wartosc = 0, long max = 0)
        {
            Invoke(new MethodInvoker(() =>
            {
                labMvStatus.Text = tekst;
                progressBarMv.Value = max > 0 ? (int)Math.Min(100, wartosc * 100 / max) : 0;
            }));
        }

        #endregion

        #region Lista plików i drzewo

        /// <summary>
        /// Wpisy listy: "&lt;d|f&gt;ścieżka;długość hex;yyyyMMddHHmmss", jeden w linii. Drukarka
        /// offline (pamięć fiskalna, e-kopia) podaje pliki spoza obszarów pamięci chronionej, więc
        /// dla niej OldEJ dopuszcza każdy plik.
        /// </summary>
        private List<ProtMem.SDFile> ParsujListe(string tekst)
        {
            List<ProtMem.SDFile> lista = new List<ProtMem.SDFile>();
            foreach (string linia in tekst.Split('\n'))
            {
                string[] p = linia.TrimEnd('\r').Split(';');
                if (p.Length < 3 || p[0].Length < 2) continue;
                ProtMem.SDFile plik = new ProtMem.SDFile(p[0], p[1], p[2]);
                plik.OldEJ = !daneDrukarki.IsOnline;
                if (plik.IsAllowed) lista.Add(plik);
            }
            return lista;
        }

        private void WczytajLokalnaListe()
        {
            mvPliki.Clear();
            string plik = Path.Combine(MvFolder, ProtMem.localDataFilename);
            try
            {
                if (File.Exists(plik)) mvPliki = ParsujListe(File.ReadAllText(plik));
                labMvStatus.Text = lang.getValue(7, 35) + mvPliki.Count;
            }
            catch (Exception)
            {
                labMvStatus.Text = lang.getValue(7, 34);
            }
            progressBarMv.Value = 0;
            PokazDrzewo();
        }

        /// <summary>
        /// Drzewo ścieżek listy; plik ma w Tag swój SDFile, pobrany w całości jest zielony.
        /// </summary>
        private void PokazDrzewo()
        {
            trvMvProt.BeginUpdate();
            trvMvProt.Nodes.Clear();
            foreach (ProtMem.SDFile plik in mvPliki)
            {
                TreeNodeCollection galaz = trvMvProt.Nodes;
                TreeNode wezel = null;
                foreach (string czesc in plik.Filename.Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    wezel = galaz.ContainsKey(czesc) ? galaz[czesc] : galaz.Add(czesc, czesc);
                    galaz = wezel.Nodes;
                }
                if (wezel == null || !plik.IsBaseFile) continue;
                wezel.Tag = plik;
                wezel.Text = plik.LocalName + " (" + FileSizeFormatter.FormatSize(plik.AsciiLength) + ")";
                wezel.Checked = plik.ToBeLoaded;
                FileInfo lokalny = new FileInfo(SciezkaLokalna(plik));
                plik.IsLoaded = lokalny.Exists && lokalny.Length >= plik.AsciiLength;
                if (plik.IsLoaded) wezel.ForeColor = Color.Green;
            }
            trvMvProt.ExpandAll();
            trvMvProt.EndUpdate();
        }

        private string SciezkaLokalna(ProtMem.SDFile plik)
        {
            return Path.Combine(MvFolder, plik.LocalPath.Replace('\\', '/').TrimStart('/'));
        }

        /// <summary>
        /// LeI, LeLB T, potem LeLC aż do pustej odpowiedzi; lista trafia do local.dat i do drzewa.
        /// </summary>
        private bool OdczytajListe()
        {
            MvStatus(lang.getValue(7, 36));
            if (Odczytaj_zDF(ProtMem.commandInit) == "ERROR") return false;
            StringBuilder lista = new StringBuilder();
            string odp = Odczytaj_zDF(ProtMem.commandList);
            while (odp != "ERROR" && odp != "" && odp != "OK")
            {
                lista.Append(odp).Append('\n');
                odp = Odczytaj_zDF(ProtMem.commandContinueList);
            }
            if (odp == "ERROR") return false;
            Directory.CreateDirectory(MvFolder);
            File.WriteAllText(Path.Combine(MvFolder, ProtMem.localDataFilename), lista.ToString());
            Invoke(new MethodInvoker(WczytajLokalnaListe));
            return true;
        }

        private void btnMvOdczytajPchr_Click(object sender, EventArgs e)
        {
            if (!notBusy(true)) return;
            _watek = new Thread(() => { OdczytajListe(); });
            _watek.Start();
        }

        private void btnMvRefreshTree_Click(object sender, EventArgs e)
        {
            if (notBusy(true)) WczytajLokalnaListe();
        }

        /// <summary>
        /// Zaznaczenie pliku oznacza go do pobrania; zaznaczenie folderu przez użytkownika przenosi
        /// się na całą gałąź (zmiany z kodu mają Action Unknown i nie idą dalej).
        /// </summary>
        private void trvMvProt_AfterCheck(object sender, TreeViewEventArgs e)
        {
            ProtMem.SDFile plik = e.Node.Tag as ProtMem.SDFile;
            if (plik != null) plik.ToBeLoaded = e.Node.Checked;
            if (e.Action != TreeViewAction.Unknown) ZaznaczGalaz(e.Node.Nodes, e.Node.Checked);
        }

        private void ZaznaczGalaz(TreeNodeCollection wezly, bool zaznacz)
        {
            foreach (TreeNode w in wezly)
            {
                w.Checked = zaznacz;
                ZaznaczGalaz(w.Nodes, zaznacz);
            }
        }

        /// <summary>
        /// Podgląd pliku (pobieranego najpierw, jeśli go nie ma w kopii lokalnej).
        /// </summary>
        private void trvMvProt_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            ProtMem.SDFile plik = e.Node.Tag as ProtMem.SDFile;
            if (plik == null || !notBusy(true)) return;
            _watek = new Thread(() =>
            {
                if (PobierzPliki(new List<ProtMem.SDFile> { plik })) Invoke(new MethodInvoker(() => Podglad(plik)));
            });
            _watek.Start();
        }

        /// <summary>
        /// Dokument JPK jest wizualizowany, grafika pokazana w galerii, inne pliki jako tekst.
        /// </summary>
        private void Podglad(ProtMem.SDFile plik)
        {
            string sciezka = SciezkaLokalna(plik);
            if (plik.IsGraphic)
            {
                new oknoGrafikiPM(new string[] { Path.GetFileName(sciezka) }, Path.GetDirectoryName(sciezka)) { NazwaOkna = plik.LocalName }.ShowDialog();
                return;
            }
            rtfMvOutput.Clear();
            string tekst = File.ReadAllText(sciezka);
            JpkFileObject dokument = null;
            try { if (plik.IsJson) dokument = JsonConvert.DeserializeObject<JpkFileObject>(tekst); } catch (Exception) { }
            if (dokument != null && (dokument.JPK != null || dokument.JPK2 != null))
                new ProtWizualizacja(rtfMvOutput) { TypDrukarki = daneDrukarki.PrinterID }.CompleteDoc(dokument);
            else
                rtfMvOutput.Text = tekst;
            tacMV.SelectedTab = tapView;
        }

        #endregion

        #region Pobieranie

        /// <summary>
        /// Pobiera plik do kopii lokalnej: od początku (LeB RAW), a niepełny plik od jego długości
        /// (LeB RAW z pozycją), dalej LeC aż do pustej odpowiedzi albo pełnej długości. Pełny plik
        /// nie jest pobierany ponownie.
        /// </summary>
        private bool PobierzPlik(ProtMem.SDFile plik, long juz, long razem)
        {
            MVFile mvf = new MVFile();
            mvf.Path = SciezkaLokalna(plik);
            byte[] dane = new byte[0];
            if (mvf.Counter < plik.AsciiLength)
            {
                if (mvf.Counter == 0) mvf.NewFile();
                dane = OdczytajBin_zDF(mvf.Counter == 0 ? plik.DownloadCommand : plik.DownloadCommandPos((int)mvf.Counter));
            }
            while (dane != null && dane.Length > 0)
            {
                mvf.Append(dane);
                MvStatus(lang.getValue(7, 37) + plik.LocalName, juz + mvf.Counter, razem);
                if (mvf.Counter >= plik.AsciiLength) break;
                dane = OdczytajBin_zDF(ProtMem.commandContinueDownload);
            }
            plik.IsLoaded = mvf.Counter >= plik.AsciiLength;
            return dane != null;
        }

        /// <summary>
        /// Pobiera pliki po kolei z postępem; przerywa na pierwszym błędzie drukarki.
        /// </summary>
        private bool PobierzPliki(List<ProtMem.SDFile> pliki)
        {
            pliki = pliki.Where(p => p.IsBaseFile).ToList();
            long razem = pliki.Sum(p => (long)p.AsciiLength), juz = 0;
            foreach (ProtMem.SDFile plik in pliki)
            {
                if (!PobierzPlik(plik, juz, razem))
                {
                    MvStatus(lang.getValue(7, 41));
                    return false;
                }
                juz += plik.AsciiLength;
            }
            MvStatus(lang.getValue(7, 38) + pliki.Count, razem, razem);
            Invoke(new MethodInvoker(PokazDrzewo));
            return true;
        }

        /// <summary>
        /// Zrzut pamięci: lista z drukarki, potem wszystkie jej pliki.
        /// </summary>
        private void btnProtLoadAll_Click(object sender, EventArgs e)
        {
            if (!notBusy(true)) return;
            _watek = new Thread(() => { if (OdczytajListe()) PobierzPliki(mvPliki); });
            _watek.Start();
        }

        private void btnMvEjLoad_Click(object sender, EventArgs e)
        {
            if (!notBusy(true)) return;
            List<ProtMem.SDFile> wybrane = mvPliki.Where(p => p.ToBeLoaded).ToList();
            _watek = new Thread(() => { PobierzPliki(wybrane); });
            _watek.Start();
        }

        #endregion

        #region Dokumenty z pamięci chronionej

        /// <summary>
        /// Indeks globalny (tablica GlobalIndexFile) z kopii lokalnej, pobrany albo uzupełniony
        /// z drukarki; bez listy plików najpierw odczytuje listę.
        /// </summary>
        private List<ProtMem.GlobalIndexFile> IndeksGlobalny()
        {
            if (mvPliki.Count == 0 && !OdczytajListe()) return null;
            ProtMem.SDFile indeks = mvPliki.FirstOrDefault(p => p.IsProtMem && p.IsBaseFile && p.Filename.Contains("globalindex"));
            if (indeks == null || !PobierzPliki(new List<ProtMem.SDFile> { indeks })) return null;
            return JsonConvert.DeserializeObject<List<ProtMem.GlobalIndexFile>>(File.ReadAllText(SciezkaLokalna(indeks)));
        }

        /// <summary>
        /// Dokumenty z plików JSON wybranych dób (pobieranych, gdy ich brak w kopii lokalnej).
        /// </summary>
        private List<jpkContent> DokumentyDob(List<int> doby)
        {
            List<ProtMem.SDFile> pliki = mvPliki.Where(p => p.IsProtMem && p.IsJson && doby.Contains(p.FiscalDay)).ToList();
            if (!PobierzPliki(pliki)) return null;
            List<jpkContent> dokumenty = new List<jpkContent>();
            foreach (ProtMem.SDFile plik in pliki)
            {
                JpkFileObject jpk = JsonConvert.DeserializeObject<JpkFileObject>(File.ReadAllText(SciezkaLokalna(plik)));
                if (jpk != null) dokumenty.AddRange(jpk.RepackJPK());
            }
            return dokumenty;
        }

        /// <summary>
        /// Wspólna droga przycisków dokumentów: po OK okna wyboru (wątek drukarki) indeks globalny,
        /// wybór dób i żądania przez SwitchDataBy (w wątku okna, bo czyta okno), pliki dób, dokumenty
        /// danego rodzaju, SwitchDataBy.Filter.Content i ProtWizualizacja w rtfMvOutput.
        /// </summary>
        private void PokazDokumentyPM(ProtMem.JsonIndexType rodzaj, Func<jpkContent, bool> jestRodzaju,
            Action<List<ProtMem.GlobalIndexFile>, List<int>, ProtMem.Request> wybor)
        {
            _watek = new Thread(() =>
            {
                try
                {
                    List<ProtMem.GlobalIndexFile> indeks = IndeksGlobalny();
                    if (indeks == null) return;
                    List<int> doby = new List<int>();
                    ProtMem.Request zadanie = new ProtMem.Request(rodzaj, ProtMem.Request.RequestType.skip);
                    Invoke(new MethodInvoker(() => wybor(indeks, doby, zadanie)));
                    List<jpkContent> dokumenty = DokumentyDob(doby);
                    if (dokumenty == null) return;
                    dokumenty = dokumenty.Where(jestRodzaju).ToList();
                    SwitchDataBy.Filter.Content(ref zadanie, ref dokumenty);
                    Invoke(new MethodInvoker(() =>
                    {
                        ProtWizualizacja wizualizacja = new ProtWizualizacja(rtfMvOutput) { TypDrukarki = daneDrukarki.PrinterID };
                        wizualizacja.Clear();
                        wizualizacja.Content(dokumenty);
                        tacMV.SelectedTab = tapView;
                        labMvStatus.Text = dokumenty.Count == 0 ? lang.getValue(7, 40) : lang.getValue(7, 39) + dokumenty.Count;
                    }));
                }
                catch (Exception ex)
                {
                    MvStatus(lang.getValue(7, 34) + ": " + ex.Message);
                }
            });
            _watek.Start();
        }

        /// <summary>
        /// Okno oknoPchrSelect (numery dokumentów albo dób, daty, pełny zakres, JPKID) dla
        /// dokumentów jednego rodzaju; wyszukiwanie zaawansowane dla list dokumentów przekazanych
        /// i skorygowanych.
        /// </summary>
        private void PchrSelectPM(Button przycisk, ProtMem.JsonIndexType rodzaj, bool nrDok, Func<jpkContent, bool> jestRodzaju, bool tylkoJpkid = false)
        {
            if (!notBusy(true)) return;
            oknoPchrSelect okno = new oknoPchrSelect(true, nrDok);
            okno.NazwaOkna = przycisk.Text;
            okno.Wyszukiwanie = rodzaj == ProtMem.JsonIndexType.PASSEDDOCUMENTSLIST || rodzaj == ProtMem.JsonIndexType.CORRECTEDDOCUMENTSLIST;
            if (tylkoJpkid) okno.SetForJPKIDOnly();
            if (okno.ShowDialog() != DialogResult.OK) return;
            PokazDokumentyPM(rodzaj, jestRodzaju, (indeks, doby, zadanie) =>
            {
                string status = "";
                SwitchDataBy.PchrSelect(okno, indeks, ref doby, ref zadanie, ref status);
                if (status != "") labMvStatus.Text = status;
            });
        }

        private void btnZdarzeniaPM_Click(object sender, EventArgs e)
        {
            if (!notBusy(true)) return;
            oknoRaportyZdarzen okno = new oknoRaportyZdarzen(true);
            okno.SetLanguageStrings(new string[] { OK, Anuluj, lang.getValue(5, 260), lang.getValue(5, 261), lang.getValue(5, 262), lang.getValue(5, 263),
                lang.getValue(5, 264), lang.getValue(5, 265), lang.getValue(5, 266), lang.getValue(5, 291), lang.getValue(5, 292) });
            if (okno.ShowDialog() != DialogResult.OK) return;
            // Raport fiskalizacji jest w oknie jednym z typów zdarzeń (EventType 14).
            PokazDokumentyPM(ProtMem.JsonIndexType.NEJ_DFI_TYPE_EVENT, d => d.zdarzenie != null || d.rapFisk != null, (indeks, doby, zadanie) =>
            {
                string status = "";
                SwitchDataBy.Zdarzenia(okno, indeks, ref doby, ref zadanie, ref status);
                zadanie.EventType = okno.EventType;
                if (status != "") labMvStatus.Text = status;
            });
        }

        private void btnRapFiskPM_Click(object sender, EventArgs e)
        {
            PchrSelectPM(btnRapFiskPM, ProtMem.JsonIndexType.NEJ_DFI_TYPE_FISC_REP, true, d => d.rapFisk != null);
        }

        private void btnDobowyPM_Click(object sender, EventArgs e)
        {
            PchrSelectPM(btnDobowyPM, ProtMem.JsonIndexType.NEJ_DFI_TYPE_DAY_REP, false, d => d.rapDob != null);
        }

        private void btnParagonPM_Click(object sender, EventArgs e)
        {
            PchrSelectPM(btnParagonPM, ProtMem.JsonIndexType.PASSEDDOCUMENTSLIST, true, d => d.paragon != null);
        }

        private void btnParagonAnulPM_Click(object sender, EventArgs e)
        {
            PchrSelectPM(btnParagonAnulPM, ProtMem.JsonIndexType.CORRECTEDDOCUMENTSLIST, true, d => d.paragAnul != null);
        }

        /// <summary>
        /// Faktury wybiera się numerami dób (SwitchDataBy: lista faktur).
        /// </summary>
        private void btnFakturaPM_Click(object sender, EventArgs e)
        {
            PchrSelectPM(btnFakturaPM, ProtMem.JsonIndexType.INVOICESLIST, false, d => d.faktura != null);
        }

        private void btnFakturaAnulPM_Click(object sender, EventArgs e)
        {
            PchrSelectPM(btnFakturaAnulPM, ProtMem.JsonIndexType.CORRECTEDDOCUMENTSLIST, true, d => d.faAnul != null);
        }

        private void btnNiefiskPM_Click(object sender, EventArgs e)
        {
            PchrSelectPM(btnNiefiskPM, ProtMem.JsonIndexType.NEJ_DFI_TYPE_NONFISC, true, d => d.wydrNiefisk != null);
        }

        /// <summary>
        /// Wszystkie dokumenty z zakresu JPKID.
        /// </summary>
        private void btnByJpkidPM_Click(object sender, EventArgs e)
        {
            PchrSelectPM(btnByJpkidPM, ProtMem.JsonIndexType.PASSEDDOCUMENTSLIST_FULL, true, d => true, true);
        }

        /// <summary>
        /// Nieudane wysyłki: pliki JSON obszaru cloud (dokumenty czekające na wysłanie do
        /// repozytorium) policzone dla każdej doby, jako "liczba doba".
        /// </summary>
        private void btnNieudanePM_Click(object sender, EventArgs e)
        {
            if (!notBusy(true)) return;
            oknoNieudane okno = new oknoNieudane();
            okno.NazwaOkna = btnNieudanePM.Text;
            okno.nieudaneWysylki = mvPliki.Where(p => p.IsCloud && p.IsJson).GroupBy(p => p.FiscalDay).OrderBy(g => g.Key)
                .Select(g => g.Count() + " " + g.Key).ToArray();
            okno.LoadData();
            okno.ShowDialog();
        }

        /// <summary>
        /// Harmonogram transmisji: zdarzenia 21 (zapis harmonogramu) ze wszystkich dób.
        /// </summary>
        private void btnHarmonogramPM_Click(object sender, EventArgs e)
        {
            if (!notBusy(true)) return;
            _watek = new Thread(() =>
            {
                List<ProtMem.GlobalIndexFile> indeks = IndeksGlobalny();
                if (indeks == null) return;
                List<jpkContent> dokumenty = DokumentyDob(indeks.Select(d => d.Doba.DayNo).ToList());
                if (dokumenty == null) return;
                string[] harmonogram = dokumenty.Where(d => d.zdarzenie != null && d.zdarzenie.typ != null && d.zdarzenie.typ._21 != null)
                    .Select(d => d.zdarzenie.dataCzas.ToLocalTime().ToString("yyyy-MM-dd HH:mm") + "  " + d.zdarzenie.typ._21.atrybuty.sendFreqEventHub
                        + " / " + d.zdarzenie.typ._21.atrybuty.checkFreqWebApi + " / " + d.zdarzenie.typ._21.atrybuty.shippmentType).ToArray();
                if (harmonogram.Length == 0)
                {
                    MvStatus(lang.getValue(7, 40));
                    return;
                }
                Invoke(new MethodInvoker(() => new oknoHarmonogram { NazwaOkna = btnHarmonogramPM.Text, Harmonogram = harmonogram }.ShowDialog()));
            });
            _watek.Start();
        }

        /// <summary>
        /// Grafiki (.bmp) pamięci chronionej, pobrane do kopii lokalnej, w galerii.
        /// </summary>
        private void btnGrafikaPM_Click(object sender, EventArgs e)
        {
            if (!notBusy(true)) return;
            List<ProtMem.SDFile> grafiki = mvPliki.Where(p => p.IsGraphic).ToList();
            _watek = new Thread(() =>
            {
                if (!PobierzPliki(grafiki)) return;
                string[] sciezki = grafiki.Select(p => p.LocalPath).ToArray();
                Invoke(new MethodInvoker(() => new oknoGrafikiPM(sciezki, MvFolder) { NazwaOkna = btnGrafikaPM.Text }.ShowDialog()));
            });
            _watek.Start();
        }

        #endregion

        #region Wydruki

        /// <summary>
        /// Wydruk na drukarce: ⟦pW&lt;rodzaj&gt;&lt;od&gt;^1&lt;do&gt;⟧, rodzaj p paragony, f faktury,
        /// d raporty dobowe (numery), a cała doba (jeden numer doby), j dokument z pamięci
        /// chronionej (JPKID).
        /// </summary>
        private void WydrukPM(char rodzaj, string tytul, bool zakres)
        {
            if (!notBusy(true)) return;
            OKNO_JEDNA_WARTOSC okno = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
            okno.NazwaOkna = tytul;
            if (zakres)
            {
                okno.Set2();
                okno.Label = lang.getValue(5, 255);
                okno.Label2 = lang.getValue(5, 256);
            }
            else okno.Label = lang.getValue(7, 42);
            if (okno.ShowDialog() != DialogResult.OK) return;
            CmdBuilder.ESCMFB(true);
            CmdBuilder.Parameter("pW" + rodzaj);
            CmdBuilder.Parameter(okno.Textbox);
            if (zakres)
            {
                CmdBuilder.ESCMFB1();
                CmdBuilder.Parameter(okno.Textbox2);
            }
            CmdBuilder.ESCMFE();
            wyslijDoDF();
        }

        private void btnWydrukPM_Click(object sender, EventArgs e)
        {
            WydrukPM('j', btnWydrukPM.Text, true);
        }

        private void btnMvEjDrukParagon_Click(object sender, EventArgs e)
        {
            WydrukPM('p', btnMvEjDrukParagon.Text, true);
        }

        private void btnMvEjDrukFaktura_Click(object sender, EventArgs e)
        {
            WydrukPM('f', btnMvEjDrukFaktura.Text, true);
        }

        private void btnMvEjDrukRapDob_Click(object sender, EventArgs e)
        {
            WydrukPM('d', btnMvEjDrukRapDob.Text, true);
        }

        private void btnMvEjDrukAllDay_Click(object sender, EventArgs e)
        {
            WydrukPM('a', btnMvEjDrukAllDay.Text, false);
        }

        #endregion

        #region Pamięć fiskalna (cmsMV)

        /// <summary>
        /// Rekordy zrzutu pamięci fiskalnej z kopii lokalnej (pliki nazwane w Memory); sloty
        /// skasowane (0xFF) są pomijane, brak pliku daje pustą listę.
        /// </summary>
        private List<T> RekordyFM<T>(string nazwa, int rozmiar) where T : struct
        {
            List<T> rekordy = new List<T>();
            string sciezka = Path.Combine(MvFolder, nazwa);
            if (!File.Exists(sciezka)) return rekordy;
            byte[] dane = File.ReadAllBytes(sciezka);
            for (int i = 0; i + rozmiar <= dane.Length; i += rozmiar)
            {
                if (dane[i] != 0xFF) rekordy.Add(FMStructs.Deserialize<T>(Program.SubArray(dane, i, rozmiar)));
            }
            return rekordy;
        }

        /// <summary>
        /// Menu drzewa: raporty z pobranego zrzutu pamięci fiskalnej (dobowe, zdarzeń, okresowy,
        /// szczegółowy, skróty dokumentów e-kopii) i liczniki NEJ z zaznaczonego pliku.
        /// </summary>
        private void cmsMV_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int wybor = cmsMV.Items.IndexOf(e.ClickedItem);
            rtfMvOutput.Clear();
            try
            {
                if (wybor == 5)
                {
                    ProtMem.SDFile plik = trvMvProt.SelectedNode == null ? null : trvMvProt.SelectedNode.Tag as ProtMem.SDFile;
                    OperacjeNaLini op = new OperacjeNaLini(rtfMvOutput);
                    if (plik != null && File.Exists(SciezkaLokalna(plik))) MV.NEJCounters.Show(ref op, File.ReadAllBytes(SciezkaLokalna(plik)));
                }
                else
                {
                    List<FMStructs.NFMDailyRecord> dobowe = RekordyFM<FMStructs.NFMDailyRecord>(Memory.Daily.Filename, Memory.Daily.recordSize);
                    List<FMStructs.Events.NFMEventRecord> zdarzenia = RekordyFM<FMStructs.Events.NFMEventRecord>(Memory.Event.Filename, Memory.Event.recordSize);
                    FMWizualizacja fm = new FMWizualizacja(rtfMvOutput) { TypDrukarki = daneDrukarki.PrinterID };
                    fm.allEvents = zdarzenia;
                    fm.extensions = RekordyFM<FMStructs.Extensions.NFMExtension>(Memory.Extension.Filename, Memory.Extension.recordSize);
                    fm.keyExtensions = RekordyFM<FMStructs.Extensions.NFMSpecialKeyExtension>(Memory.KeyExtension.Filename, Memory.KeyExtension.recordSize);
                    fm.NumerUnikatowy = fm.GetDFId(zdarzenia);
                    fm.NumerFabryczny = fm.GetFactoryNr(zdarzenia);
                    fm.fwVerAtFiscal = fm.GetFwVerAtFiscal(zdarzenia);
                    switch (wybor)
                    {
                        case 0: fm.RekordyDobowe(dobowe, zdarzenia); break;
                        case 1: fm.RaportZdarzen(zdarzenia, -1); break;
                        case 2: fm.RaportSumaryczny(dobowe, zdarzenia); break;
                        case 3: fm.RaportSzczegolowy(dobowe, zdarzenia); break;
                        case 4: fm.SkrotyDokumentow(RekordyFM<FMStructs.Journal.NFMJournal>(Memory.Journal.Filename, Memory.Journal.recordSize)); break;
                    }
                }
                labMvStatus.Text = rtfMvOutput.TextLength == 0 ? lang.getValue(7, 34) : e.ClickedItem.Text;
            }
            catch (Exception ex)
            {
                labMvStatus.Text = lang.getValue(7, 34) + ": " + ex.Message;
            }
            tacMV.SelectedTab = tapView;
        }

        #endregion
    }
}
