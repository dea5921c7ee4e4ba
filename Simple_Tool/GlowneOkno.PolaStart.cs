/*
 * Holds the main window's state fields and its startup, message, wait-indicator, language,
 * tab-layout and helper routines. InicjujOkno wires the command builder and log to the one shared
 * Protocol, loads config.xml and the last session, fills the combos, and only then clears START.
 * The message and wait helpers marshal onto the UI thread, so worker threads can call them. The
 * STOP button stops nothing itself; it only raises the flags that match the active mode. The
 * language setters map fixed indexes of the lang table onto controls, and online/offline printer
 * data decides which buttons are shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Simple_Tool.Properties;

namespace Simple_Tool
{
    public partial class GlowneOkno : Form
    {
        #region Pola

        private System.ComponentModel.IContainer components = null;

        // Protocol is handed by ref to CommandBuilder and OKNO_LOG, so it is a field, not a property.
        private Telviro.Protocol Protocol = new Telviro.Protocol();
        /// <summary>
        /// Null until InicjujOkno builds it, so nothing that sends commands may run before that
        /// method.
        /// </summary>
        private Telviro.CommandBuilder CmdBuilder;
        /// <summary>
        /// Also null until InicjujOkno runs; InicjujOkno sets AsciiMode on it later, so the
        /// creation order there matters.
        /// </summary>
        private OKNO_LOG _Log;
        private AccessControl AccessLevel = new AccessControl();
        private PrinterData daneDrukarki = new PrinterData();
        private List<PoprzednieDane> poprzedni = new List<PoprzednieDane>();
        private Thread _watek;

        private Language lang;
        /// <summary>
        /// Default language; InicjujOkno writes it into cboLang, and if the text is not among the
        /// items the first language is chosen instead.
        /// </summary>
        private string _langID = "PL";
        private string OK = "OK";
        private string Anuluj = "Anuluj";
        private string dots = " ...";
        private string dotsLine = "\n...";

        /// <summary>
        /// Folder Config obok pliku programu; kończy się separatorem, bo nazwy plików są doklejane.
        /// </summary>
        private string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFolderName.Replace('\\', Path.DirectorySeparatorChar));

        /// <summary>
        /// Ustawione na czas inicjalizacji okna (sessionIP, cboCodePage_SelectedIndexChanged).
        /// </summary>
        private bool START = true;

        // bieżące ustawienia połączenia i ich kopie zapisane w config.xml
        private string port, speed, data_bits, stop_bits, parity, UDP_Port, TCP_Port, Code_Page, NumberOfLines, charsPerLine, textFormat;
        /// <summary>
        /// Underscored copies of the connection settings listed above, as kept for config.xml.
        /// </summary>
        private string _port, _speed, _data_bits, _stop_bits, _parity, _TCP_Port, _UDP_Port, _code_page, _numberOfLines, _charsPerLine, _textFormat;
        private int _passHash = 0;
        private string _poprzedniePołączenie = "RS";
        private string _splashSetting = "1";
        private bool _ConfigLogAscii = true;
        private bool _ConfigLogVisibility = true;
        private bool serviceSale = false;
        private bool singleConnection = true;

        /// <summary>
        /// "TCP" albo "RS", ustawiane przez cboConnectionType.
        /// </summary>
        private string RODZAJ_POLACZENIA = "";
        /// <summary>
        /// Filled right after sessionIP, so it holds the IP that was on screen when the window
        /// opened.
        /// </summary>
        private string previousIp = "";
        private TabPage previousTab;
        private bool _tabLock = false;
        private bool runningAtRD = false;
        private int lastFormatkaSelected = 0;
        private bool _czyFaktura = false;
        private string[] _listaRozkazow;

        private int _maxLnNaglowka = 0;
        private int _maxDlNaglowka = 0;
        /// <summary>
        /// Write-only setter: the value lands in _maxLnNaglowka and cannot be read through this
        /// property.
        /// </summary>
        private int MaxLnNaglowka { set { _maxLnNaglowka = value; } }
        /// <summary>
        /// Backed by _maxDlNaglowka, the second header limit field.
        /// </summary>
        private int MaxDlugLini { get { return _maxDlNaglowka; } set { _maxDlNaglowka = value; } }

        // stan pętli wysyłania (Odczytaj_zDF)
        private bool autoCzekaj = true;
        /// <summary>
        /// While true, a STOP click sets autoStopPressed.
        /// </summary>
        private bool autoStop = false;
        private bool autoStopPressed = false;
        private bool stopCommand = false;
        /// <summary>
        /// While true, StartCzekaj always shows STOP, and a STOP click sets stopCommand.
        /// </summary>
        private bool timeoutDisabled = false;
        private bool dontWaitForAck = false;
        private bool skipErrorMsg = false;
        private bool skipStatusCheck = false;
        private bool CheckErrorCodes = false;
        // stan skryptu InTool
        private bool inRunning = false;
        /// <summary>
        /// Set by a STOP click only while inRunning is true.
        /// </summary>
        private bool inForceStop = false;

        /// <summary>
        /// Starts as Undefined, with LastErrorCode 0, until an error is recorded.
        /// </summary>
        private ConnectionErrorType LastError = ConnectionErrorType.Undefined;
        private int LastErrorCode = 0;

        /// <summary>
        /// Przycisk STOP na pasku stanu, widoczny podczas oczekiwania na drukarkę.
        /// </summary>
        private ToolStripButton btnCzekajStop;

        /// <summary>
        /// Liczba bajtów nagłówka odpowiedzi pomijanych przez Odczytaj_zDF.
        /// </summary>
        private static class paramType
        {
            public const int NormalParam = 4;
        }

        #endregion

        #region Start

        /// <summary>
        /// Start okna po InitializeComponent: obiekty drukarki i logu, config.xml (tworzony z
        /// wartościami domyślnymi, gdy go brak), ostatnia sesja, język, rodzaj połączenia.
        /// </summary>
        private void InicjujOkno()
        {
            // Both objects get the same Protocol by ref and must exist before later steps touch
            // _Log, such as setting AsciiMode.
            CmdBuilder = new Telviro.CommandBuilder(ref Protocol);
            _Log = new OKNO_LOG(ref Protocol);

            // Created in code rather than the designer and hidden at first; UstawCzekaj and
            // SetCzekajStopButton toggle its visibility.
            btnCzekajStop = new ToolStripButton("STOP", Resources.stop4, btnCzekajStop_Click) { Visible = false };
            statusStrip1.Items.Add(btnCzekajStop);
            cboOnlineDF.Items.AddRange(new object[] { "ONLINE", "OFFLINE" });

            // CreateDirectory does nothing if the folder already exists; it has to run before the
            // config file is read or written there.
            Directory.CreateDirectory(configPath);
            LoadFromConfigFile();
            loadLastSession();
            sessionIP();
            // Read only after sessionIP, so it captures the restored session IP and not the
            // designer default.
            previousIp = txtEthIP.Text;

            cboLang.Text = _langID;
            // A language text not found in the list leaves SelectedIndex at -1; falling back to 0
            // keeps a valid language selected.
            if (cboLang.SelectedIndex < 0) cboLang.SelectedIndex = 0;
            setComboOnlineDF();

            cboCodePage.Text = Code_Page;
            // Only the exact string "TCP" selects index 0; anything else, including an empty
            // value, selects the serial entry at index 1.
            cboConnectionType.SelectedIndex = _poprzedniePołączenie == "TCP" ? 0 : 1;

            _Log.AsciiMode = _ConfigLogAscii;
            if (_ConfigLogVisibility) _Log.Show();
            timerUpdateCheck.Start();

            // Cleared last, so the change handlers fired by the combo assignments above still see
            // initialization mode.
            START = false;
        }

        /// <summary>
        /// Przenosi ustawienia z config.xml do protokołu.
        /// </summary>
        private void initProtocol()
        {
            // Serial settings are copied as strings straight from the config fields, with no
            // checks here.
            Protocol.SerialConfig.Port = port;
            Protocol.SerialConfig.BaudRate = speed;
            Protocol.SerialConfig.DataBits = data_bits;
            Protocol.SerialConfig.StopBits = stop_bits;
            Protocol.SerialConfig.Parity = parity;
            int tcp;
            // Assigned only when the text parses as an int; for example "" or "abc" leaves
            // EthernetConfig.Port at its previous value.
            if (int.TryParse(TCP_Port, out tcp)) Protocol.EthernetConfig.Port = tcp;
            // The code page is applied to the protocol last, after the serial and TCP settings.
            Protocol.SetCodePage(Code_Page);
        }

        #endregion

        #region Komunikaty

        private void UIThreadMsg(string msg)
        {
            // Invoke is synchronous, so a worker thread calling this waits until the user closes
            // the box.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { MessageBox.Show(this, msg); }));
            }
            else
            {
                MessageBox.Show(this, msg);
            }
        }

        private DialogResult UIThredMsgYesNo(string msg, string caption)
        {
            // None is returned only if the dialog never set a result; because Invoke blocks, the
            // lambda has already written odp before the return.
            DialogResult odp = DialogResult.None;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { odp = MessageBox.Show(this, msg, caption, MessageBoxButtons.YesNo); }));
            }
            else
            {
                odp = MessageBox.Show(this, msg, caption, MessageBoxButtons.YesNo);
            }
            return odp;
        }

        #endregion

        #region Czekaj

        /// <summary>
        /// Pokazuje pasek postępu; z stopButton (albo przy wyłączonym timeoucie) także przycisk STOP.
        /// </summary>
        private void StartCzekaj(bool stopButton)
        {
            // For example, StartCzekaj(false) while timeoutDisabled is true still shows STOP,
            // since otherwise an unlimited wait could not be cut short.
            UstawCzekaj(true, stopButton || timeoutDisabled);
        }

        private void StopCzekaj()
        {
            UstawCzekaj(false, false);
        }

        private void SetCzekajStopButton(bool widoczny)
        {
            if (statusStrip1.InvokeRequired)
            {
                // Changes only the button's visibility; the progress bar and cursor are left as
                // they are.
                statusStrip1.Invoke(new MethodInvoker(() => { btnCzekajStop.Visible = widoczny; }));
            }
            else
            {
                btnCzekajStop.Visible = widoczny;
            }
        }

        private void UstawCzekaj(bool czekaj, bool stopButton)
        {
            if (statusStrip1.InvokeRequired)
            {
                // Re-enters itself on the UI thread and returns, so the control changes below
                // always run on the thread that owns them.
                statusStrip1.Invoke(new MethodInvoker(() => { UstawCzekaj(czekaj, stopButton); }));
                return;
            }
            // The style is set on every call, so the bar always shows as an animated marquee with
            // no progress value.
            Status_Bar_ProgressBar.Style = ProgressBarStyle.Marquee;
            Status_Bar_ProgressBar.Visible = czekaj;
            btnCzekajStop.Visible = stopButton;
            // Hiding the indicator also restores the default cursor.
            Cursor = czekaj ? Cursors.AppStarting : Cursors.Default;
        }

        /// <summary>
        /// STOP przerywa skrypt InTool, oczekiwanie na odpowiedź albo odczyt bez timeoutu.
        /// </summary>
        private void btnCzekajStop_Click(object sender, EventArgs e)
        {
            // The three checks are independent, so one click can set several flags when several
            // modes are active at once.
            if (inRunning) inForceStop = true;
            if (autoStop) autoStopPressed = true;
            if (timeoutDisabled) stopCommand = true;
        }

        #endregion

        #region Język

        private void setLangGlobal()
        {
            // x walks consecutive indexes of section 1: entries 0–2 here, then the count jumps to
            // 7.
            int x = 0;
            grpConnection.Text = lang.getValue(1, x); x++;
            label10.Text = lang.getValue(1, x); x++;
            grpConnectionEthernet.Text = lang.getValue(1, x); x++;

            // 3 - 6 to teksty okna skanowania sieci
            x = 7;
            label1.Text = lang.getValue(1, x); x++;
            // Both connect buttons share one text, and x advances only once for the pair; the
            // disconnect pair below works the same way.
            btnConnectEth.Text = lang.getValue(1, x);
            btnConnectRs.Text = lang.getValue(1, x); x++;
            button_rozlaczTCP.Text = lang.getValue(1, x);
            button_rozlaczRS.Text = lang.getValue(1, x); x++;
            grpConnectionSerial.Text = lang.getValue(1, x); x++;
            btnRsDetect.Text = lang.getValue(1, x); x++;
            btnSaveConfig.Text = lang.getValue(1, x); x++;
            label11.Text = lang.getValue(1, x); x++;
            button_zmianaStronyKodowej.Text = lang.getValue(1, x); x++;
            tabPage_ogolne.Text = lang.getValue(1, x); x++;
            tabPage_sprzedaz.Text = lang.getValue(1, x); x++;
            tabPage_raporty.Text = lang.getValue(1, x); x++;
            // The running count ends at 17 for tabPage_raporty; the service tab takes fixed index
            // 20, so 18 and 19 are not used here.
            tabPage_serwis.Text = lang.getValue(1, 20);

            // Index 5 comes from the 3–6 range kept for the network-scan window.
            btnScanLan.Text = lang.getValue(1, 5);
            label5.Text = lang.getValue(1, 47);
            label6.Text = lang.getValue(1, 48);
        }

        private void setLangOgolne()
        {
            // 0 - 8 to teksty linii nagłówka (LiniaNaglowka)
            int x = 9;
            // Section 2 starts at 9; the FormatkaStart text at 13 ends the run, and the sequence
            // resumes at 15.
            btnOgolneCzas.Text = lang.getValue(2, x); x++;
            btnOgolneTrailerStatyczny.Text = lang.getValue(2, x); x++;
            btnSetDispaly.Text = lang.getValue(2, x); x++;
            grpFormatki.Text = lang.getValue(2, x); x++;
            btnFormatkaStart.Text = lang.getValue(2, x) + dots; x++;

            x = 15;
            btnFormatkaLinia.Text = lang.getValue(2, x) + dots; x++;
            btnFormatkaKoniec.Text = lang.getValue(2, x) + dots; x++;
            btnZmianaWalutyEw.Text = lang.getValue(2, x) + dots; x++;
            btnOgolneNetConfig.Text = lang.getValue(2, x) + dots; x++;
            btnSumyKontrolne.Text = lang.getValue(2, x); x++;
            groupBox_sd.Text = lang.getValue(2, x); x++;
            button_SdIni.Text = lang.getValue(2, x); x++;
            button_SdZamk.Text = lang.getValue(2, x); x++;
            groupBox5.Text = lang.getValue(2, x); x++;
            groupBox7.Text = lang.getValue(2, x); x++;
            groupBox11.Text = lang.getValue(2, x); x++;
            // The non-fiscal and fiscal "on" buttons share index 26, and the "off" pair shares 27.
            button_niefisk_on.Text = lang.getValue(2, x);
            button_fisk_on.Text = lang.getValue(2, x); x++;
            button_niefisk_off.Text = lang.getValue(2, x);
            button_fisk_off.Text = lang.getValue(2, x); x++;

            x = 46;
            // Graphics buttons use indexes 46–48 of section 2.
            button_graf_wczytaj.Text = lang.getValue(2, x); x++;
            button_graf_usun.Text = lang.getValue(2, x); x++;
            button_graf_wydruk.Text = lang.getValue(2, x); x++;

            x = 123;
            // Header group texts use indexes 123–126; label2 uses the separate index 145.
            groupBox1_naglowek.Text = lang.getValue(2, x); x++;
            btnParametryDruku.Text = lang.getValue(2, x); x++;
            btnOgolneNaglowekSet.Text = lang.getValue(2, x); x++;
            label19.Text = lang.getValue(2, x); x++;
            label2.Text = lang.getValue(2, 145);

            // te same teksty co w oknie nagłówka serwisowego
            btnOgolneNaglowekLoadDF.Text = lang.getValue(2, 14);
            // Load and save-to-file take section 1 texts (38, 39), not section 2.
            btnOgolneNaglowekZPliku.Text = lang.getValue(1, 38);
            button_zapisz_do_Pliku.Text = lang.getValue(1, 39);
            btnOgolneNaglowekCentrujAll.Text = lang.getValue(2, 137);

            // drukarki online: konfiguracja sieci i wydruk SHA w miejscu grupy nośnika (offline)
            btnOgolneNetConfig.Visible = daneDrukarki.IsOnline;
            // Online printers show network config and checksums; offline ones show the
            // storage-card group in their place.
            btnSumyKontrolne.Visible = daneDrukarki.IsOnline;
            groupBox_sd.Visible = !daneDrukarki.IsOnline;
        }

        #endregion

        #region Zakładki

        private void ReportsEnterTab()
        {
            // Each call rebuilds the layout; the grid arguments are taken as they stand.
            ButtonAligment buttonAligment = new ButtonAligment(13, 24);
            // HideAll is called first, so the Align calls below place only the controls for the
            // current printer mode: btnRaportEJ is placed only offline, and btnStatusOnline only
            // online.
            buttonAligment.HideAll(tabPage_raporty.Controls);

            buttonAligment.AlignLabel(labRaporty, 0, 0);
            buttonAligment.AlignButton(btnRaportDobowy, 0, 0);
            buttonAligment.AlignButton(btnRaportDobowyWymuszony, 1, 0);
            buttonAligment.AlignButton(btnRaportSzczegolowy, 2, 0);
            buttonAligment.AlignButton(btnRaportMiesieczny, 3, 0);
            buttonAligment.AlignButton(btnRaportSumaryczny, 4, 0);
            buttonAligment.AlignButton(btnRaportZdarzen, 5, 0);
            buttonAligment.AlignButton(btnRaportInformacyjny, 0, 1);
            buttonAligment.AlignButton(btnRaportTowarowZablokowanych, 1, 1);
            buttonAligment.AlignButton(btnRaportKasowaniaRAM, 2, 1);
            buttonAligment.AlignButton(btnRaportZmianStawekVat, 3, 1);
            buttonAligment.AlignButton(btnRaportRozliczeniowy, 4, 1);
            // raporty nośnika EJ tylko offline, status online tylko online
            if (!daneDrukarki.IsOnline)
                buttonAligment.AlignButton(btnRaportEJ, 5, 1);

            buttonAligment.AlignLabel(labStatusy, 0, 3);
            buttonAligment.AlignButton(btnStatusDlugi, 0, 3, ButtonAligment.ButtonSize.Narrow);
            buttonAligment.AlignButton(btnStatusRozszerzony, 1, 3, ButtonAligment.ButtonSize.Narrow);
            buttonAligment.AlignButton(btnStatusWewnetrzny, 2, 3, ButtonAligment.ButtonSize.Narrow);
            if (daneDrukarki.IsOnline)
                buttonAligment.AlignButton(btnStatusOnline, 3, 3, ButtonAligment.ButtonSize.Narrow);
            // These reuse columns 0–2 of group 3 with the NarrowLow size rather than Narrow.
            buttonAligment.AlignButton(btnStatusCzas, 0, 3, ButtonAligment.ButtonSize.NarrowLow);
            buttonAligment.AlignButton(btnStatusStawki, 1, 3, ButtonAligment.ButtonSize.NarrowLow);
            buttonAligment.AlignButton(btnStatusDaneDrukarki, 2, 3, ButtonAligment.ButtonSize.NarrowLow);

            buttonAligment.AlignLabel(labTotalizery, 0, 5);
            buttonAligment.AlignButton(btnTotParagon, 0, 5, ButtonAligment.ButtonSize.Narrow);
            buttonAligment.AlignButton(btnTotFVat, 1, 5, ButtonAligment.ButtonSize.Narrow);
            buttonAligment.AlignButton(btnTotCounter, 2, 5, ButtonAligment.ButtonSize.Narrow);
            buttonAligment.AlignButton(btnTotSetting, 3, 5, ButtonAligment.ButtonSize.Narrow);
        }

        /// <summary>
        /// Zakładka RD jest tylko dla poziomu RnD.
        /// </summary>
        private void TabRd()
        {
            // The RD tab is shown or removed on each call, according to the current access level.
            if (AccessLevel.IsRnD)
            {
                // The Contains check keeps the page from being added twice when TabRd is called
                // repeatedly.
                if (!tabControl.TabPages.Contains(tabPage_RD)) tabControl.TabPages.Add(tabPage_RD);
            }
            else
            {
                tabControl.TabPages.Remove(tabPage_RD);
            }
        }

        #endregion

        #region Pomocnicze

        private bool IsNumeric(string tekst)
        {
            short liczba;
            // Accepts only values in the Int16 range: "-5" passes, "40000" and "" do not.
            return Int16.TryParse(tekst, out liczba);
        }

        /// <summary>
        /// Zmienia kolor tekstu albo tła wszystkich przycisków kolekcji, także w kontrolkach zagnieżdżonych.
        /// </summary>
        private void ChangeButtonColors(Color kolor, Control.ControlCollection controls, ChangeColors co)
        {
            // Walks the tree recursively, so buttons inside group boxes, panels and even other
            // buttons are recoloured.
            foreach (Control c in controls)
            {
                if (c is Button)
                {
                    // Any ChangeColors value other than Text or BackGround leaves the colours
                    // unchanged.
                    if (co == ChangeColors.Text) c.ForeColor = kolor;
                    if (co == ChangeColors.BackGround) c.BackColor = kolor;
                }
                ChangeButtonColors(kolor, c.Controls, co);
            }
        }

        private string GetCboRsComText()
        {
            string tekst = "";
            // Always goes through Invoke, which blocks until the UI thread has read the text, so
            // the local holds the value on return.
            cboRsCom.Invoke(new MethodInvoker(() => { tekst = cboRsCom.Text; }));
            return tekst;
        }

        private void SetCboRsComText(string tekst)
        {
            // Blocking Invoke, so the combo already shows the new text when this returns.
            cboRsCom.Invoke(new MethodInvoker(() => { cboRsCom.Text = tekst; }));
        }

        private string GetCboRsSpeedText()
        {
            string tekst = "";
            cboRsSpeed.Invoke(new MethodInvoker(() => { tekst = cboRsSpeed.Text; }));
            return tekst;
        }

        private void SetCboRsSpeedText(string tekst)
        {
            cboRsSpeed.Invoke(new MethodInvoker(() => { cboRsSpeed.Text = tekst; }));
        }

        private void InicjujNosnik()
        {
            // When notBusy(true) is false, nothing is built or sent; otherwise the command is
            // placed in CmdBuilder before wyslijDoDF sends it.
            if (notBusy(true))
            {
                CmdBuilder.BasicCommand("pI");
                wyslijDoDF();
            }
        }

        private void ZamknijNosnik()
        {
            // Same gate and build-then-send order as InicjujNosnik, with a different command.
            if (notBusy(true))
            {
                CmdBuilder.BasicCommand("pZ");
                wyslijDoDF();
            }
        }

        #endregion
    }
}
