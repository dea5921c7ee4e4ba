/*
 * Click handlers for the main window's report, service, medium, SK and update buttons. The
 * handlers that build printer commands here first check notBusy or Busy. They then either fill the
 * shared CmdBuilder and send at once with wyslijDoDF, or start a worker in _watek, where an
 * "ERROR" reply from Odczytaj_zDF stops the remaining steps. Dialog handlers prefill fields with
 * PreviousValue and store the accepted input with PreviousSave, under keys made of a fixed prefix
 * plus a field name, so the next dialog reopens with the last entries. Dialog values are copied
 * into locals on the UI thread before a worker captures them.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Simple_Tool.SkUi;

namespace Simple_Tool
{
    public partial class GlowneOkno : Form
    {
        #region Raporty
        /// <summary>
        /// Daily report: the one-letter command "B" goes straight through CmdBuilder and wyslijDoDF
        /// on the UI thread, with no worker.
        /// </summary>
        private void btnRaportDobowy_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                CmdBuilder.BasicCommand("B");
                wyslijDoDF();
            }
        }

        private void btnRaportInformacyjny_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                // CreateIN and RunIn run on the worker stored in _watek, so the window keeps
                // handling events while the report is exchanged.
                _watek = new Thread(() => RunIn(string.Empty, CreateIN(1, inGenType.RaportInformacyjny)));
                _watek.Start();
            }
        }
        #endregion

        #region Parametry konfiguracyjne
        private void btnSerwisKonfiguracja_Click(object sender, EventArgs e)
        {
            if (Busy())
                return;

            // All labels come from the language table; IsRnD hands the current access level to the
            // dialog.
            var _okno = new oknoKonfiguracja(OK, Anuluj)
            {
                NazwaOkna = lang.getValue(6, 145),
                Rodzaj = new[] { lang.getValue(6, 146), lang.getValue(6, 147), lang.getValue(6, 148), lang.getValue(6, 149) },
                ErrorNoList = lang.getValue(6, 150),
                DefaultWarningMsg = lang.getValue(6, 151),
                AccessUser = lang.getValue(6, 152),
                AccessService = lang.getValue(6, 153),
                AccessProducer = lang.getValue(6, 154),
                IsRnD = AccessLevel.IsRnD
            };
            _okno.LoadParams(daneDrukarki);

            // Cancelling sends nothing; LoadParams above has already filled the dialog from
            // daneDrukarki.
            if (_okno.ShowDialog() != DialogResult.OK) return;

            // CommandList is read here on the UI thread; the worker only walks this array, in
            // order.
            string[] _rozkazy = _okno.CommandList;
            // Rozkazy idą po kolei, do pierwszego błędu; odczytana wartość (%r) jest pokazywana jak w btnTotSetting_Click.
            _watek = new Thread(() =>
            {
                foreach (string _rozkaz in _rozkazy)
                {
                    string _odp = Odczytaj_zDF(_rozkaz, paramType.NormalParam);
                    if (_odp == "ERROR") return;
                    if (_rozkaz.Contains("%r")) UIThreadMsg(_odp);
                }
            });
            _watek.Start();
        }
        #endregion

        #region Fiskalizacja online, adres punktu, pamięć fiskalna
        private void btnSerwisFiskalizacjaOnline_Click(object sender, EventArgs e)
        {
            if (Busy())
                return;

            // Jak przy fiskalizacji starszych drukarek: bez gotowości (zworki) okno się nie otwiera.
            string _blad;
            // When the printer is not ready, the out text from GetStatusFiscalReady is shown and
            // no dialog opens.
            if (!GetStatusFiscalReady(out _blad))
            {
                UIThreadMsg(_blad);
                return;
            }

            // Key prefix for remembered values, e.g. "SerwisFisk" + "Nip" gives the key
            // "SerwisFiskNip".
            const string prv = "SerwisFisk";
            var _okno = new oknoFiskalizacja(OK, Anuluj)
            {
                NazwaOkna = lang.getValue(6, 63),
                Laduj = lang.getValue(1, 38),
                Zapisz = lang.getValue(1, 39),
                errorMsg0 = lang.getValue(1, 18),
                errorMsg1 = lang.getValue(1, 27),
                errorMsg2 = lang.getValue(1, 28),
                errorMsg4 = lang.getValue(6, 155),
                accessRD = AccessLevel.IsRnD,
                // Previous values
                NIP = PreviousValue(prv + "Nip"),
                KodUrzedu = PreviousValue(prv + "KodUS"),
                IdFiskalizujacego = PreviousValue(prv + "IdFisk"),
                Fiskalizowal = PreviousValue(prv + "Fisk"),
                Serwis = PreviousValue(prv + "Serwis")
            };
            int _typ;
            // TypWlasnosci and TypUzytkowania are restored only if the saved text parses as an
            // int; otherwise the dialog keeps its own default. They are saved below via ToString,
            // so 3 round-trips as "3".
            if (int.TryParse(PreviousValue(prv + "TypWlas"), out _typ)) _okno.TypWlasnosci = _typ;
            if (int.TryParse(PreviousValue(prv + "TypUzyt"), out _typ)) _okno.TypUzytkowania = _typ;

            if (_okno.ShowDialog() != DialogResult.OK) return;

            // Kf jak w btnSerwisFiskalizacjaOld_Click, dalsze dane okna po LF.
            CmdBuilder.ESCMFB(true);
            // After the NIP, fields follow in a fixed order: KodUrzedu, IdFiskalizujacego,
            // Fiskalizowal, Serwis, TypWlasnosci, TypUzytkowania, then Ewidencyjny only when
            // EwidencyjnyOpcja is set.
            CmdBuilder.Parameter("Kf" + _okno.NIP);
            CmdBuilder.LF(_okno.KodUrzedu);
            CmdBuilder.LF(_okno.IdFiskalizujacego);
            CmdBuilder.LF(_okno.Fiskalizowal);
            CmdBuilder.LF(_okno.Serwis);
            CmdBuilder.LF(_okno.TypWlasnosci.ToString());
            CmdBuilder.LF(_okno.TypUzytkowania.ToString());
            if (_okno.EwidencyjnyOpcja) CmdBuilder.LF(_okno.Ewidencyjny);
            CmdBuilder.ESCMFE();
            // The frame is chosen before the worker starts: CommandNot64 when Protocol.IsRS,
            // otherwise Command.
            byte[] _rozkaz = Protocol.IsRS ? CmdBuilder.CommandNot64 : CmdBuilder.Command;

            // Przyjęte dane fiskalizacji trafiają do raportu przeglądu technicznego (CreateIN).
            string _nip = _okno.NIP, _ewidencyjny = _okno.EwidencyjnyOpcja ? _okno.Ewidencyjny : string.Empty;
            _watek = new Thread(() =>
            {
                // daneDrukarki is updated only after a reply other than "ERROR". The fiscalization
                // date is the computer's DateTime.Today, not a value read back from the printer.
                if (Odczytaj_zDF(_rozkaz) == "ERROR") return;
                daneDrukarki.NumerNIP = _nip;
                daneDrukarki.NumerEwidencyjny = _ewidencyjny;
                daneDrukarki.DataFiskalizacji = DateTime.Today;
            });
            _watek.Start();

            // Previous save
            PreviousSave(_okno.NIP, prv + "Nip");
            // These saves run on the UI thread right after the worker starts, so they keep the
            // entered values even if the printer later answers "ERROR".
            PreviousSave(_okno.KodUrzedu, prv + "KodUS");
            PreviousSave(_okno.IdFiskalizujacego, prv + "IdFisk");
            PreviousSave(_okno.Fiskalizowal, prv + "Fisk");
            PreviousSave(_okno.Serwis, prv + "Serwis");
            PreviousSave(_okno.TypWlasnosci.ToString(), prv + "TypWlas");
            PreviousSave(_okno.TypUzytkowania.ToString(), prv + "TypUzyt");
        }

        private void btnSerwisAdresPunktu_Click(object sender, EventArgs e)
        {
            if (Busy())
                return;

            // Keys become e.g. "SerwisAdresKod" for KodPocztowy; the same keys feed the dialog
            // above and the saves below.
            const string prv = "SerwisAdres";
            var _okno = new oknoAdresPunktu(OK, Anuluj)
            {
                NazwaOkna = lang.getValue(6, 55),
                Laduj = lang.getValue(1, 38),
                Zapisz = lang.getValue(1, 39),
                errorMsg0 = lang.getValue(1, 18),
                errorMsg1 = lang.getValue(1, 27),
                errorMsg2 = lang.getValue(1, 28),
                // Previous values
                Miejscowosc = PreviousValue(prv + "Miejscowosc"),
                Poczta = PreviousValue(prv + "Poczta"),
                KodPocztowy = PreviousValue(prv + "Kod"),
                Ulica = PreviousValue(prv + "Ulica"),
                NrBudynku = PreviousValue(prv + "NrBud"),
                NrLokalu = PreviousValue(prv + "NrLok")
            };

            if (_okno.ShowDialog() != DialogResult.OK) return;

            // Kształt jak Kf: kod i pola okna po LF.
            CmdBuilder.ESCMFB(true);
            // Field order after "Ka": Miejscowosc, then Poczta, KodPocztowy, Ulica, NrBudynku and
            // NrLokalu.
            CmdBuilder.Parameter("Ka" + _okno.Miejscowosc);
            CmdBuilder.LF(_okno.Poczta);
            CmdBuilder.LF(_okno.KodPocztowy);
            CmdBuilder.LF(_okno.Ulica);
            CmdBuilder.LF(_okno.NrBudynku);
            CmdBuilder.LF(_okno.NrLokalu);
            CmdBuilder.ESCMFE();
            wyslijDoDF();

            // Previous save
            PreviousSave(_okno.Miejscowosc, prv + "Miejscowosc");
            // The address is remembered whatever wyslijDoDF gets back from the printer.
            PreviousSave(_okno.Poczta, prv + "Poczta");
            PreviousSave(_okno.KodPocztowy, prv + "Kod");
            PreviousSave(_okno.Ulica, prv + "Ulica");
            PreviousSave(_okno.NrBudynku, prv + "NrBud");
            PreviousSave(_okno.NrLokalu, prv + "NrLok");
        }

        private void btnSerwisInitFiskMem_Click(object sender, EventArgs e)
        {
            // jak formatowanie pamięci fiskalnej (Kq)
            if (notBusy())
            {
                CmdBuilder.BasicCommand("Ki");
                wyslijDoDF();
            }
        }
        #endregion

        #region Przegląd techniczny
        private void btnSerwisPrzeglad_Click(object sender, EventArgs e)
        {
            if (notBusy())
            {
                // Najpierw status nośnika (LeS, StatusEJ) dla zapełnienia w raporcie.
                _watek = new Thread(() => { StatusEJ(); RunIn(string.Empty, CreateIN(1, inGenType.RaportPrzegladuTechnicznego)); });
                // StatusEJ and the report run in order on one worker. CreateIN therefore sees the
                // SDPrc fill level that StatusEJ sets when LeS answers without "ERROR"; otherwise
                // SDPrc keeps its earlier value.
                _watek.Start();
            }
        }

        private void btnSerwisRaportTech_Click(object sender, EventArgs e)
        {
            // ten sam raport co przegląd (ten sam napis, lang 6/141)
            btnSerwisPrzeglad_Click(sender, e);
        }
        #endregion

        #region Nośnik, lista błędów, kolory
        private void btnSerwisInitNosnik_Click(object sender, EventArgs e)
        {
            InicjujNosnik();
        }

        private void btnSerwisZamknijNosnik_Click(object sender, EventArgs e)
        {
            // Reuses the SD-close handler, passing on the same sender and event arguments.
            button_SdZamk_Click(sender, e);
        }

        private void btnSerwisListaBledow_Click(object sender, EventArgs e)
        {
            // No busy check here: the error list opens modally even while a printer job runs.
            var _okno = new oknoErrorList(OK, lang.Country) { NazwaOkna = lang.getValue(6, 53) };
            _okno.ShowDialog();
        }

        private void btnSerwisColorChange_Click(object sender, EventArgs e)
        {
            // The shared menu is refilled on every click; cmsSerwis_ItemClicked then identifies
            // the source by SourceControl and the chosen item by its text.
            cmsSerwis.Items.Clear();
            cmsSerwis.Items.Add(lang.getValue(6, 156)); // kolor tekstu
            cmsSerwis.Items.Add(lang.getValue(6, 157)); // kolor tła
            CmsShow(btnSerwisColorChange, cmsSerwis);
        }

        private void cmsSerwis_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ContextMenuStrip cms = sender as ContextMenuStrip;
            string opt = e.ClickedItem.Text;

            // Items are matched by text against the same language entries, so the two entries must
            // differ for the choice to be unambiguous. Both ifs are checked, not if/else.
            if (cms.SourceControl == btnSerwisColorChange)
            {
                var _kolor = new ColorDialog();
                // Cancelling the color dialog changes nothing and saves nothing.
                if (_kolor.ShowDialog() != DialogResult.OK) return;

                // Kolory zapamiętane jak je czyta loadLastSession (BtnFore / BtnBack, ARGB).
                if (opt == lang.getValue(6, 156))
                {
                    ChangeButtonColors(_kolor.Color, this.Controls, ChangeColors.Text);
                    // Example: opaque red, ARGB 0xFFFF0000, is stored as the signed text "-65536".
                    PreviousSave(_kolor.Color.ToArgb().ToString(), "BtnFore");
                }
                if (opt == lang.getValue(6, 157))
                {
                    ChangeButtonColors(_kolor.Color, this.Controls, ChangeColors.BackGround);
                    PreviousSave(_kolor.Color.ToArgb().ToString(), "BtnBack");
                }
            }
        }
        #endregion

        #region SK
        private void btnSerwisSkSetMAC_Click(object sender, EventArgs e)
        {
            // Parameter name, dialog title, field label and remembered-value key for the shared
            // UstawParametrSk flow.
            UstawParametrSk("net.mac", lang.getValue(6, 218), "MAC:", "SerwisSkMac");
        }

        private void btnSerwisSkNTP_Click(object sender, EventArgs e)
        {
            UstawParametrSk("net.ntp", lang.getValue(6, 207), lang.getValue(6, 207) + ":", "SerwisSkNtp");
        }

        /// <summary>
        /// Jedna wartość z oknoSkInput (SetSingleText) ustawiana i zapisywana jak w SetPaperSize.
        /// </summary>
        private void UstawParametrSk(string parametr, string nazwaOkna, string etykieta, string prv)
        {
            if (!notBusy(true)) return;

            var _okno = new oknoSkInput(OK, Anuluj);
            _okno.SetSingleText();
            _okno.NazwaOkna = nazwaOkna;
            _okno.LabParam1 = etykieta;
            _okno.Param1 = PreviousValue(prv);

            if (_okno.ShowDialog() != DialogResult.OK) return;

            string _wartosc = _okno.Param1;
            _watek = new Thread(() =>
            {
                // ConfigSet and ConfigSave reuse the shared builder on the worker. The save is
                // sent only when the set command got no "ERROR" reply, and its own reply is
                // ignored.
                CmdBuilder.ConfigSet(parametr, _wartosc, true);
                if (Odczytaj_zDF(paramType.NormalParam) != "ERROR")
                {
                    CmdBuilder.ConfigSave(true);
                    Odczytaj_zDF(paramType.NormalParam);
                }
            });
            // PreviousSave below runs right after the worker starts, so the value is remembered
            // even if the printer rejects it.
            _watek.Start();

            // Previous save
            PreviousSave(_wartosc, prv);
        }

        private void btnSerwisSkSaveRTC_Click(object sender, EventArgs e)
        {
            // zegar drukarki z zegara komputera, rozkaz jak w btnSerwisDataCzas_Click
            if (notBusy(true))
            {
                // DateTime.Now is read once, so all six fields come from the same instant.
                DateTime _teraz = DateTime.Now;
                // Order is seconds, minutes and hours, then day, month and two-digit year, each
                // zero-padded to two digits. For example, 14:05:09 gives "I09,05,14;" before the
                // date part.
                CmdBuilder.BasicCommand($"I{_teraz:ss},{_teraz:mm},{_teraz:HH};{_teraz:dd},{_teraz:MM},{_teraz:yy}");
                wyslijDoDF();
            }
        }
        #endregion

        #region Aktualizacja
        private void timerUpdateCheck_Tick(object sender, EventArgs e)
        {
            // Stopped before checking, so the automatic check runs once per timer start; false
            // keeps it silent when no newer version is found.
            timerUpdateCheck.Stop();
            UpdateSimpleTool(false);
        }

        /// <summary>
        /// Mówi, co znalazł nowaWersja; bez nowszej wersji tylko na żądanie (Ctrl+Alt+U).
        /// </summary>
        private void UpdateSimpleTool(bool naZadanie)
        {
            string _wersja = string.Empty;
            // Whatever text nowaWersja leaves in _wersja is appended to the update message.
            if (nowaWersja(ref _wersja))
                UIThreadMsg(lang.getValue(1, 61) + _wersja);
            else if (naZadanie)
                UIThreadMsg(lang.getValue(1, 57));
        }
        #endregion

        #region Bez rozkazu
        // Kod nie podaje, co te przyciski wysyłają ani jak (README, "Inferred commands").
        private void btnSerwisErrorIgnored_Click(object sender, EventArgs e) { }
        private void btnSerwisTestEnviroment_Click(object sender, EventArgs e) { }
        private void btnSerwisCertyfikat_Click(object sender, EventArgs e) { }
        private void btnSerwisSaveToTPM_Click(object sender, EventArgs e) { }
        private void btnPrzekazCert_Click(object sender, EventArgs e) { }
        private void btnSerwisCertSerwCRK_Click(object sender, EventArgs e) { }
        private void btnSerwisSftpCertyfikat_Click(object sender, EventArgs e) { }
        private void btnSerwisLocalCertArchive_Click(object sender, EventArgs e) { }
        private void btnSerwisCPDTest_Click(object sender, EventArgs e) { }
        private void btnSerwisForceSendCPD_Click(object sender, EventArgs e) { }
        private void brnSerwisRepoState_Click(object sender, EventArgs e) { }
        private void btnSerwisTestSzuflady_Click(object sender, EventArgs e) { }
        private void btnSerwisSoftReset_Click(object sender, EventArgs e) { }
        private void btnLoadDisplayImage_Click(object sender, EventArgs e) { }
        private void btnSerwisSkMail_Click(object sender, EventArgs e) { }
        private void btnSerwisSkLokalizacja_Click(object sender, EventArgs e) { }
        private void btnSerwisSkPoprawDane_Click(object sender, EventArgs e) { }
        private void btnSerwisSkWydrukNiewyslanych_Click(object sender, EventArgs e) { }
        private void btnSerwisSkReset_Click(object sender, EventArgs e) { }
        #endregion
    }
}
