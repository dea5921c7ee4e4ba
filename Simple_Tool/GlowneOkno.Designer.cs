using System;
using System.Collections.Generic;
using System.Security.Policy; 
using System.ComponentModel; 
using System.Drawing; 
using System.Windows.Forms; 
using Microsoft.VisualBasic; 
using Newtonsoft.Json.Linq; 
using System.IO.Ports; 
using System.Runtime; 
using System.Net.Sockets; 

namespace Simple_Tool
{
    public partial class GlowneOkno : Form
    {
        /// <summary>
        /// Opens a scan of the network. It sits in the Ethernet group, which is shown only in place
        /// of the serial group.
        /// </summary>
        public global::System.Windows.Forms.Button btnScanLan;

        public global::System.Windows.Forms.Button btnOgolneCzas;

        public global::System.Windows.Forms.Label label1;

        /// <summary>
        /// The Leave handler runs when focus moves away, so whatever the user typed is handled then
        /// and not on each keystroke.
        /// </summary>
        public global::System.Windows.Forms.TextBox txtEthIP;

        public global::System.Windows.Forms.Button btnOgolneTrailerStatyczny;

        /// <summary>
        /// This group has exactly the same location and size as grpConnectionSerial. The two
        /// overlap, so only one should be visible at a time, or one will hide the other.
        /// </summary>
        public global::System.Windows.Forms.GroupBox grpConnectionEthernet;

        /// <summary>
        /// Starts disabled; it is meant to be enabled only while a TCP connection is open.
        /// </summary>
        public global::System.Windows.Forms.Button button_rozlaczTCP;

        public global::System.Windows.Forms.Button btnConnectEth;

        /// <summary>
        /// DropDownList style means only listed ports can be chosen; the list starts empty and must
        /// be filled at run time.
        /// </summary>
        public global::System.Windows.Forms.ComboBox cboRsCom;

        /// <summary>
        /// Same bounds as grpConnectionEthernet; see the note there.
        /// </summary>
        public global::System.Windows.Forms.GroupBox grpConnectionSerial;

        public global::System.Windows.Forms.Button btnRsDetect;

        public global::System.Windows.Forms.Label label_speed;

        /// <summary>
        /// Starts disabled, like the TCP disconnect button.
        /// </summary>
        public global::System.Windows.Forms.Button button_rozlaczRS;

        public global::System.Windows.Forms.Button btnConnectRs;

        /// <summary>
        /// Items are strings ("9600" to "115200"), so SelectedItem has to be parsed before use as a
        /// baud rate. Nothing is selected at start, so SelectedIndex is -1 until code or the user
        /// sets it.
        /// </summary>
        public global::System.Windows.Forms.ComboBox cboRsSpeed;

        public global::System.Windows.Forms.Label label6;

        public global::System.Windows.Forms.Label label5;

        public global::System.Windows.Forms.Button btnLog;

        public global::System.Windows.Forms.Button btnSaveConfig;

        public global::System.Windows.Forms.GroupBox grpConnection;

        /// <summary>
        /// Filled at run time; the designer adds no items.
        /// </summary>
        public global::System.Windows.Forms.ComboBox cboOnlineDF;

        /// <summary>
        /// Holds "PL" and "EN"; the change handler relies on the item order.
        /// </summary>
        public global::System.Windows.Forms.ComboBox cboLang;

        /// <summary>
        /// Hidden at start. It is a debug entry point and appears only if code sets Visible.
        /// </summary>
        public global::System.Windows.Forms.Button btnTest;

        /// <summary>
        /// Item order is ETHERNET, RS232, OFFLINE. Code that switches on SelectedIndex depends on
        /// this order.
        /// </summary>
        public global::System.Windows.Forms.ComboBox cboConnectionType;

        public global::System.Windows.Forms.Label label10;

        public global::System.Windows.Forms.GroupBox groupBox_StronaKodowa;

        public global::System.Windows.Forms.Label label11;

        public global::System.Windows.Forms.Button button_zmianaStronyKodowej;

        /// <summary>
        /// Holds CP852, MAZOVIA and 8859-2; code reading SelectedIndex depends on this order.
        /// </summary>
        public global::System.Windows.Forms.ComboBox cboCodePage;

        /// <summary>
        /// Shares its area with grpOffline, at the same location and nearly the same size. The
        /// offline group covers the tabs when both are visible.
        /// </summary>
        public global::System.Windows.Forms.TabControl tabControl;

        public global::System.Windows.Forms.TabPage tabPage_ogolne;

        public global::System.Windows.Forms.Button btnSetDispaly;

        public global::System.Windows.Forms.GroupBox grpFormatki;

        public global::System.Windows.Forms.Button btnFormatkaKoniec;

        public global::System.Windows.Forms.Button btnFormatkaLinia;

        public global::System.Windows.Forms.Button btnFormatkaStart;

        public global::System.Windows.Forms.Button btnZmianaWalutyEw;

        public global::System.Windows.Forms.GroupBox groupBox2;

        /// <summary>
        /// Hidden at start, like btnSumyKontrolne.
        /// </summary>
        public global::System.Windows.Forms.Button btnOgolneNetConfig;

        public global::System.Windows.Forms.Button btnSumyKontrolne;

        public global::System.Windows.Forms.GroupBox groupBox_sd;

        public global::System.Windows.Forms.Button button_SdIni;

        public global::System.Windows.Forms.Button button_SdZamk;

        public global::System.Windows.Forms.GroupBox groupBox5;

        public global::System.Windows.Forms.GroupBox groupBox7;

        public global::System.Windows.Forms.Button button_niefisk_on;

        public global::System.Windows.Forms.Button button_niefisk_off;

        public global::System.Windows.Forms.Button button_graf_wczytaj;

        public global::System.Windows.Forms.GroupBox groupBox11;

        public global::System.Windows.Forms.Button button_fisk_on;

        public global::System.Windows.Forms.Button button_fisk_off;

        public global::System.Windows.Forms.Button button_graf_usun;

        public global::System.Windows.Forms.Button button_graf_wydruk;

        public global::System.Windows.Forms.GroupBox groupBox1_naglowek;

        public global::System.Windows.Forms.Button btnOgolneNaglowekCentrujAll;

        public global::System.Windows.Forms.Button btnParametryDruku;

        public global::System.Windows.Forms.Button btnOgolneNaglowekSet;

        public global::System.Windows.Forms.Button btnOgolneNaglowekLoadDF;

        /// <summary>
        /// An empty panel; header line editors are added here at run time. It anchors to top,
        /// bottom and left, so it grows in height only.
        /// </summary>
        public global::System.Windows.Forms.Panel _naglowekGroupBox;

        public global::System.Windows.Forms.Button btnOgolneNaglowekZPliku;

        /// <summary>
        /// Read-only, with MaxLength 2 and starting at "0". Only code changes it, and MaxLength
        /// limits typing only, not values set in code.
        /// </summary>
        public global::System.Windows.Forms.TextBox textBox__naglowekLiczbaZnakow;

        public global::System.Windows.Forms.Button button_zapisz_do_Pliku;

        /// <summary>
        /// Read-only, with MaxLength 1 and starting at "0"; it is the line count shown next to the
        /// character count.
        /// </summary>
        public global::System.Windows.Forms.TextBox textBox_naglowekLiczbaLinii;

        public global::System.Windows.Forms.Label label2;

        public global::System.Windows.Forms.Label label19;

        public global::System.Windows.Forms.TabPage tabPage_sprzedaz;

        public global::System.Windows.Forms.Button btnSprzedazFVatAnulowanaPrzyklad;

        public global::System.Windows.Forms.Button btnSprzedazSkRaportZamknijTrening;

        public global::System.Windows.Forms.Button btnSprzedazSkRaportOtworzTrening;

        public global::System.Windows.Forms.Button btnSprzedazSkZwrotTowaru;

        public global::System.Windows.Forms.Button btnSprzedazSkZwrotManualny;

        public global::System.Windows.Forms.Button btnSprzedazSkKopiaParagonu;

        public global::System.Windows.Forms.Button btnSprzedazSkRaportStandard;

        public global::System.Windows.Forms.Label labSprzedazSkRaport;

        public global::System.Windows.Forms.Button btnSprzedazSkParagonManualny;

        public global::System.Windows.Forms.Button btnSprzedazSkRaportKoniec;

        public global::System.Windows.Forms.Button btnSprzedazSkRaportTekst;

        public global::System.Windows.Forms.Button btnSprzedazSkRaportNeplatnyDoklad;

        public global::System.Windows.Forms.Button btnSprzedazSkWplataWyplata;

        public global::System.Windows.Forms.Button btnSprzedazSkPlatnoscFVatExt;

        public global::System.Windows.Forms.Button btnSprzedazSkPlatnoscFVat;

        public global::System.Windows.Forms.Button btnSprzedazSkZwrotOpakowan;

        public global::System.Windows.Forms.Button btnSprzedazSkOtworzZwrot;

        public global::System.Windows.Forms.Button btnSprzedazParagonPrzykladAnulowany;

        /// <summary>
        /// Hidden at start, as is btnSprzedazParagonBezWydruku.
        /// </summary>
        public global::System.Windows.Forms.Button btnSprzedazRozliczenieZaliczki;

        public global::System.Windows.Forms.Button btnSprzedazParagonBezWydruku;

        public global::System.Windows.Forms.GroupBox grpSprzedazNiefiskKaucja;

        public global::System.Windows.Forms.Button btnSprzedazZwrotKoniec;

        public global::System.Windows.Forms.Button btnSprzedazZwrotPozycja;

        public global::System.Windows.Forms.Button btnSprzedazZwrotStart;

        public global::System.Windows.Forms.Button btnSprzedazZaliczka;

        public global::System.Windows.Forms.Button btnSprzedazRozliczenieObce;

        public global::System.Windows.Forms.Button btnSprzedazRabatPodw;

        public global::System.Windows.Forms.Button btnSprzedazZakonczenieFVat;

        public global::System.Windows.Forms.Button btnSprzedazParagonPrzyklad;

        public global::System.Windows.Forms.Button btnSprzedazFVatPrzyklad;

        public global::System.Windows.Forms.Button btnSprzedazAnulujPozycje;

        public global::System.Windows.Forms.Button btnSprzedazOtwarcieParagonu;

        public global::System.Windows.Forms.Button btnSprzedazAnuluj;

        public global::System.Windows.Forms.Button btnSprzedazZakonczenie;

        public global::System.Windows.Forms.Button btnSprzedazOtwarcieFVat;

        public global::System.Windows.Forms.Button btnSprzedazPrzeliczenieWaluty;

        public global::System.Windows.Forms.Button btnSprzedazPlatnoscWalua;

        public global::System.Windows.Forms.Button btnSprzedazNabywcaNIP;

        public global::System.Windows.Forms.Button btnSprzedazNabywcaNazwa;

        public global::System.Windows.Forms.Button btnSprzedazNowaPozycja;

        public global::System.Windows.Forms.Button btnSprzedazKaucja;

        public global::System.Windows.Forms.Button btnSprzedazStopka;

        public global::System.Windows.Forms.Button btnSprzedazPlatnosc;

        public global::System.Windows.Forms.Button btnSprzedazPodsumowanie;

        public global::System.Windows.Forms.TabPage tabPage_raporty;

        public global::System.Windows.Forms.Button btnRaportEJ;

        public global::System.Windows.Forms.Button btnTotSetting;

        public global::System.Windows.Forms.Button btnTotCounter;

        public global::System.Windows.Forms.Button btnTotFVat;

        public global::System.Windows.Forms.Button btnTotParagon;

        public global::System.Windows.Forms.Label labTotalizery;

        public global::System.Windows.Forms.Button btnStatusDaneDrukarki;

        public global::System.Windows.Forms.Button btnStatusStawki;

        public global::System.Windows.Forms.Button btnStatusCzas;

        public global::System.Windows.Forms.Button btnStatusOnline;

        public global::System.Windows.Forms.Button btnRaportZdarzen;

        public global::System.Windows.Forms.Button btnStatusWewnetrzny;

        public global::System.Windows.Forms.Button btnRaportRozliczeniowy;

        public global::System.Windows.Forms.Label labStatusy;

        public global::System.Windows.Forms.Button btnRaportZmianStawekVat;

        public global::System.Windows.Forms.Button btnStatusRozszerzony;

        public global::System.Windows.Forms.Button btnRaportKasowaniaRAM;

        public global::System.Windows.Forms.Label labRaporty;

        public global::System.Windows.Forms.Button btnRaportMiesieczny;

        public global::System.Windows.Forms.Button btnStatusDlugi;

        public global::System.Windows.Forms.Button btnRaportTowarowZablokowanych;

        public global::System.Windows.Forms.GroupBox grpRaportyZdarzen;

        public global::System.Windows.Forms.Button btnRaportSumaryczny;

        public global::System.Windows.Forms.GroupBox groupBox_Statusy;

        public global::System.Windows.Forms.Button btnRaportInformacyjny;

        public global::System.Windows.Forms.GroupBox groupBox_raporty;

        public global::System.Windows.Forms.Button btnRaportDobowyWymuszony;

        public global::System.Windows.Forms.Button btnRaportDobowy;

        public global::System.Windows.Forms.Button btnRaportSzczegolowy;

        public global::System.Windows.Forms.TabPage tabPage_serwis;

        public global::System.Windows.Forms.GroupBox grpSerwis;

        public global::System.Windows.Forms.Button btnSerwisSoftReset;

        public global::System.Windows.Forms.Button btnSerwisSkReset;

        public global::System.Windows.Forms.Button btnSerwisCFP2;

        public global::System.Windows.Forms.Button btnSerwisLocalCertArchive;

        public global::System.Windows.Forms.Button btnSerwisSftpCertyfikat;

        public global::System.Windows.Forms.Button btnSerwisSkSetMAC;

        public global::System.Windows.Forms.Button btnSerwisSkSaveRTC;

        public global::System.Windows.Forms.Button btnSerwisSkWydrukNiewyslanych;

        public global::System.Windows.Forms.Button btnSerwisSkPoprawDane;

        public global::System.Windows.Forms.Button btnSerwisSkNTP;

        public global::System.Windows.Forms.Button btnSerwisSkLokalizacja;

        public global::System.Windows.Forms.Button btnSerwisSkMail;

        public global::System.Windows.Forms.Button btnSerwisPrzeglad;

        public global::System.Windows.Forms.Button btnSerwisErrorIgnored;

        public global::System.Windows.Forms.Button btnSerwisKonfiguracja;

        public global::System.Windows.Forms.Button btnSerwisRaportTech;

        public global::System.Windows.Forms.Button btnLoadDisplayImage;

        public global::System.Windows.Forms.Button btnSerwisTestSzuflady;

        public global::System.Windows.Forms.Button btnSerwisForceSendCPD;

        public global::System.Windows.Forms.Button btnSerwisTestEnviroment;

        public global::System.Windows.Forms.Button btnSerwisSaveToTPM;

        public global::System.Windows.Forms.Button btnSerwisCPDTest;

        public global::System.Windows.Forms.Button btnSerwisRepoState;

        public global::System.Windows.Forms.Button btnSerwisCertSerwCRK;

        public global::System.Windows.Forms.Button btnSerwisColorChange;

        public global::System.Windows.Forms.Button btnSerwisPrzekazCert;

        public global::System.Windows.Forms.Button btnSerwisCertyfikat;

        public global::System.Windows.Forms.Button btnSerwisFiskalizacjaOnline;

        public global::System.Windows.Forms.Button btnSerwisAdresPunktu;

        public global::System.Windows.Forms.Button btnSerwisListaBledow;

        public global::System.Windows.Forms.Button btnSerwisZamknijNosnik;

        public global::System.Windows.Forms.Button btnSerwisInitNosnik;

        public global::System.Windows.Forms.Label labSerwis1SerInit;

        public global::System.Windows.Forms.Label labSerwis2Fisk;

        public global::System.Windows.Forms.Button btnSerwisDaneSprzetowe;

        public global::System.Windows.Forms.Button btnSerwisNrUnik;

        public global::System.Windows.Forms.Button btnSerwisInitFiskMem;

        public global::System.Windows.Forms.Button btnSerwisDaneFabryczne;

        public global::System.Windows.Forms.Button btnSerwisFormatFiskMem;

        public global::System.Windows.Forms.Button btnSerwisDataCzas;

        public global::System.Windows.Forms.Button btnSerwisSwobodnyRozkaz;

        public global::System.Windows.Forms.Button btnSerwisFpcIN;

        public global::System.Windows.Forms.Button btnSerwisKodTerminala;

        public global::System.Windows.Forms.Button btnSerwisNaglowek;

        public global::System.Windows.Forms.Button btnSerwisStawkiVat;

        public global::System.Windows.Forms.Button btnSerwisFiskalizacjaOld;

        public global::System.Windows.Forms.Button btnSerwisOdblokowanieFiskMem;

        public global::System.Windows.Forms.Button btnSerwisOdblokowanieRAM;

        public global::System.Windows.Forms.Button btnSerwisPassword;

        /// <summary>
        /// The memory viewer tab. Its two action groups, grpMvProt and grpMvEj, occupy the same
        /// spot.
        /// </summary>
        public global::System.Windows.Forms.TabPage tabPage_Mv;

        public global::System.Windows.Forms.Button btnMvRefreshTree;

        public global::System.Windows.Forms.Button btnMvOdczytajPchr;

        /// <summary>
        /// Holds the memory viewer progress bar and the label, whose designer text is an error
        /// message until code replaces it.
        /// </summary>
        public global::System.Windows.Forms.GroupBox grpMvStatus;

        public global::System.Windows.Forms.ProgressBar progressBarMv;

        public global::System.Windows.Forms.Label labMvStatus;

        public global::System.Windows.Forms.TabControl tacMV;

        public global::System.Windows.Forms.TabPage tapMvTree;

        /// <summary>
        /// Has check boxes; AfterCheck also fires when code sets Checked, so the handler must allow
        /// for that.
        /// </summary>
        public global::System.Windows.Forms.TreeView trvMvProt;

        public global::System.Windows.Forms.TabPage tapView;

        public global::System.Windows.Forms.RichTextBox rtfMvOutput;

        /// <summary>
        /// Disabled at start and placed where grpMvEj is. It is shown by default, while grpMvEj
        /// starts hidden.
        /// </summary>
        public global::System.Windows.Forms.GroupBox grpMvProt;

        public global::System.Windows.Forms.Button btnWydrukPM;

        public global::System.Windows.Forms.Button btnProtLoadAll;

        public global::System.Windows.Forms.Button btnByJpkidPM;

        public global::System.Windows.Forms.Button btnNieudanePM;

        public global::System.Windows.Forms.Button btnGrafikaPM;

        public global::System.Windows.Forms.Button btnHarmonogramPM;

        public global::System.Windows.Forms.Button btnNiefiskPM;

        public global::System.Windows.Forms.Button btnFakturaAnulPM;

        public global::System.Windows.Forms.Button btnParagonAnulPM;

        public global::System.Windows.Forms.Button btnFakturaPM;

        public global::System.Windows.Forms.Button btnParagonPM;

        public global::System.Windows.Forms.Button btnDobowyPM;

        public global::System.Windows.Forms.Button btnRapFiskPM;

        public global::System.Windows.Forms.Button btnZdarzeniaPM;

        /// <summary>
        /// Starts both hidden and disabled. Both flags must be set to make it usable.
        /// </summary>
        public global::System.Windows.Forms.GroupBox grpMvEj;

        public global::System.Windows.Forms.Button btnMvEjDrukAllDay;

        public global::System.Windows.Forms.Button btnMvEjDrukRapDob;

        public global::System.Windows.Forms.Button btnMvEjDrukFaktura;

        public global::System.Windows.Forms.Button btnMvEjDrukParagon;

        public global::System.Windows.Forms.GroupBox grpMvEjStatus;

        public global::System.Windows.Forms.TextBox txtMvEj1Info;

        public global::System.Windows.Forms.TextBox txtMvEj1;

        public global::System.Windows.Forms.Label labMvEj1;

        public global::System.Windows.Forms.TextBox txtMvEj0Info;

        public global::System.Windows.Forms.TextBox txtMvEj0;

        public global::System.Windows.Forms.Label labMvEj0;

        public global::System.Windows.Forms.Label labMvEjStatus;

        public global::System.Windows.Forms.TextBox txtMvEjFreeSpace;

        public global::System.Windows.Forms.TextBox txtMvEjStatus;

        public global::System.Windows.Forms.Label labMvEjFreeSpace;

        public global::System.Windows.Forms.TextBox txtMvEjTotalSize;

        public global::System.Windows.Forms.Label labMvEjTotalSize;

        public global::System.Windows.Forms.Button btnMvEjLoad;

        public global::System.Windows.Forms.TabPage tabPage_RD;

        public global::System.Windows.Forms.Button btnRdSaveSet;

        public global::System.Windows.Forms.Button btnRdLoadSet;

        public global::System.Windows.Forms.Button btnRdEditButton;

        public global::System.Windows.Forms.Button btnRDAddButton;

        /// <summary>
        /// Empty at design time; the user-defined command buttons are added to it at run time.
        /// </summary>
        public global::System.Windows.Forms.GroupBox grpRDButtons;

        public global::System.Windows.Forms.StatusStrip statusStrip1;

        public global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;

        public global::System.Windows.Forms.ToolStripStatusLabel Status_Bar_Text;

        public global::System.Windows.Forms.ToolStripStatusLabel Status_Bar_Liczba_Danych;

        /// <summary>
        /// Hidden and fixed at 300 px wide, because AutoSize is off. It is shown only while a long
        /// operation runs.
        /// </summary>
        public global::System.Windows.Forms.ToolStripProgressBar Status_Bar_ProgressBar;

        /// <summary>
        /// All context menus are created with the components container, so they are released along
        /// with it.
        /// </summary>
        public global::System.Windows.Forms.ContextMenuStrip cmsRabat;

        public global::System.Windows.Forms.ContextMenuStrip cmsRaporty;

        /// <summary>
        /// Ticks every 500 ms once it is enabled. The designer leaves it disabled, so code must
        /// start it.
        /// </summary>
        public global::System.Windows.Forms.Timer timerUpdateCheck;

        /// <summary>
        /// Its Name property is "cmsRaportMiesieczny", which differs from the field name. Lookups
        /// by Name must use that string.
        /// </summary>
        public global::System.Windows.Forms.ContextMenuStrip cmsRaporty2;

        public global::System.Windows.Forms.ContextMenuStrip cmsRozliczenie;

        public global::System.Windows.Forms.ContextMenuStrip cmsMV;

        public global::System.Windows.Forms.ContextMenuStrip cmsSerwis;

        public global::System.Windows.Forms.ContextMenuStrip cmsOgolne;

        public global::System.Windows.Forms.ContextMenuStrip cmsTots;

        /// <summary>
        /// Shares its location with tabControl; the OFFLINE connection type is meant to show this
        /// group instead of the tabs.
        /// </summary>
        public global::System.Windows.Forms.GroupBox grpOffline;

        public global::System.Windows.Forms.Button btnOffSumJson;

        /// <summary>
        /// Builds every control through InitializeComponent, then starts the window (InicjujOkno).
        /// </summary>
        public GlowneOkno() : 
                base()
        {
            // Must run before any field above is touched, because the fields stay null until then.
            InitializeComponent();
            InicjujOkno();
        }

        /// <summary>
        /// This is designer code, and manual edits may be overwritten. Layout is suspended while
        /// controls are built, then resumed at the end to avoid repeated relayout. KeyPreview lets
        /// GlowneOkno_KeyDown see keys before the focused control does, and AllowDrop with
        /// DragEnter and DragDrop lets files be dropped onto the form. The Selecting handler on
        /// tabControl can cancel a tab switch.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(GlowneOkno));
            this.btnScanLan = new global::System.Windows.Forms.Button();
            this.btnOgolneCzas = new global::System.Windows.Forms.Button();
            this.label1 = new global::System.Windows.Forms.Label();
            this.txtEthIP = new global::System.Windows.Forms.TextBox();
            this.btnOgolneTrailerStatyczny = new global::System.Windows.Forms.Button();
            this.grpConnectionEthernet = new global::System.Windows.Forms.GroupBox();
            this.button_rozlaczTCP = new global::System.Windows.Forms.Button();
            this.btnConnectEth = new global::System.Windows.Forms.Button();
            this.cboRsCom = new global::System.Windows.Forms.ComboBox();
            this.grpConnectionSerial = new global::System.Windows.Forms.GroupBox();
            this.btnRsDetect = new global::System.Windows.Forms.Button();
            this.label_speed = new global::System.Windows.Forms.Label();
            this.button_rozlaczRS = new global::System.Windows.Forms.Button();
            this.btnConnectRs = new global::System.Windows.Forms.Button();
            this.cboRsSpeed = new global::System.Windows.Forms.ComboBox();
            this.label6 = new global::System.Windows.Forms.Label();
            this.label5 = new global::System.Windows.Forms.Label();
            this.btnLog = new global::System.Windows.Forms.Button();
            this.btnSaveConfig = new global::System.Windows.Forms.Button();
            this.grpConnection = new global::System.Windows.Forms.GroupBox();
            this.cboOnlineDF = new global::System.Windows.Forms.ComboBox();
            this.cboLang = new global::System.Windows.Forms.ComboBox();
            this.btnTest = new global::System.Windows.Forms.Button();
            this.cboConnectionType = new global::System.Windows.Forms.ComboBox();
            this.label10 = new global::System.Windows.Forms.Label();
            this.groupBox_StronaKodowa = new global::System.Windows.Forms.GroupBox();
            this.label11 = new global::System.Windows.Forms.Label();
            this.button_zmianaStronyKodowej = new global::System.Windows.Forms.Button();
            this.cboCodePage = new global::System.Windows.Forms.ComboBox();
            this.tabControl = new global::System.Windows.Forms.TabControl();
            this.tabPage_ogolne = new global::System.Windows.Forms.TabPage();
            this.btnSetDispaly = new global::System.Windows.Forms.Button();
            this.grpFormatki = new global::System.Windows.Forms.GroupBox();
            this.btnFormatkaKoniec = new global::System.Windows.Forms.Button();
            this.btnFormatkaLinia = new global::System.Windows.Forms.Button();
            this.btnFormatkaStart = new global::System.Windows.Forms.Button();
            this.btnZmianaWalutyEw = new global::System.Windows.Forms.Button();
            this.groupBox2 = new global::System.Windows.Forms.GroupBox();
            this.btnOgolneNetConfig = new global::System.Windows.Forms.Button();
            this.btnSumyKontrolne = new global::System.Windows.Forms.Button();
            this.groupBox_sd = new global::System.Windows.Forms.GroupBox();
            this.button_SdIni = new global::System.Windows.Forms.Button();
            this.button_SdZamk = new global::System.Windows.Forms.Button();
            this.groupBox5 = new global::System.Windows.Forms.GroupBox();
            this.groupBox7 = new global::System.Windows.Forms.GroupBox();
            this.button_niefisk_on = new global::System.Windows.Forms.Button();
            this.button_niefisk_off = new global::System.Windows.Forms.Button();
            this.button_graf_wczytaj = new global::System.Windows.Forms.Button();
            this.groupBox11 = new global::System.Windows.Forms.GroupBox();
            this.button_fisk_on = new global::System.Windows.Forms.Button();
            this.button_fisk_off = new global::System.Windows.Forms.Button();
            this.button_graf_usun = new global::System.Windows.Forms.Button();
            this.button_graf_wydruk = new global::System.Windows.Forms.Button();
            this.groupBox1_naglowek = new global::System.Windows.Forms.GroupBox();
            this.btnOgolneNaglowekCentrujAll = new global::System.Windows.Forms.Button();
            this.btnParametryDruku = new global::System.Windows.Forms.Button();
            this.btnOgolneNaglowekSet = new global::System.Windows.Forms.Button();
            this.btnOgolneNaglowekLoadDF = new global::System.Windows.Forms.Button();
            this._naglowekGroupBox = new global::System.Windows.Forms.Panel();
            this.btnOgolneNaglowekZPliku = new global::System.Windows.Forms.Button();
            this.textBox__naglowekLiczbaZnakow = new global::System.Windows.Forms.TextBox();
            this.button_zapisz_do_Pliku = new global::System.Windows.Forms.Button();
            this.textBox_naglowekLiczbaLinii = new global::System.Windows.Forms.TextBox();
            this.label2 = new global::System.Windows.Forms.Label();
            this.label19 = new global::System.Windows.Forms.Label();
            this.tabPage_sprzedaz = new global::System.Windows.Forms.TabPage();
            this.btnSprzedazFVatAnulowanaPrzyklad = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkRaportZamknijTrening = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkRaportOtworzTrening = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkZwrotTowaru = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkZwrotManualny = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkKopiaParagonu = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkRaportStandard = new global::System.Windows.Forms.Button();
            this.labSprzedazSkRaport = new global::System.Windows.Forms.Label();
            this.btnSprzedazSkParagonManualny = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkRaportKoniec = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkRaportTekst = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkRaportNeplatnyDoklad = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkWplataWyplata = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkPlatnoscFVatExt = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkPlatnoscFVat = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkZwrotOpakowan = new global::System.Windows.Forms.Button();
            this.btnSprzedazSkOtworzZwrot = new global::System.Windows.Forms.Button();
            this.btnSprzedazParagonPrzykladAnulowany = new global::System.Windows.Forms.Button();
            this.btnSprzedazRozliczenieZaliczki = new global::System.Windows.Forms.Button();
            this.btnSprzedazParagonBezWydruku = new global::System.Windows.Forms.Button();
            this.grpSprzedazNiefiskKaucja = new global::System.Windows.Forms.GroupBox();
            this.btnSprzedazZwrotKoniec = new global::System.Windows.Forms.Button();
            this.btnSprzedazZwrotPozycja = new global::System.Windows.Forms.Button();
            this.btnSprzedazZwrotStart = new global::System.Windows.Forms.Button();
            this.btnSprzedazZaliczka = new global::System.Windows.Forms.Button();
            this.btnSprzedazRozliczenieObce = new global::System.Windows.Forms.Button();
            this.btnSprzedazRabatPodw = new global::System.Windows.Forms.Button();
            this.btnSprzedazZakonczenieFVat = new global::System.Windows.Forms.Button();
            this.btnSprzedazParagonPrzyklad = new global::System.Windows.Forms.Button();
            this.btnSprzedazFVatPrzyklad = new global::System.Windows.Forms.Button();
            this.btnSprzedazAnulujPozycje = new global::System.Windows.Forms.Button();
            this.btnSprzedazOtwarcieParagonu = new global::System.Windows.Forms.Button();
            this.btnSprzedazAnuluj = new global::System.Windows.Forms.Button();
            this.btnSprzedazZakonczenie = new global::System.Windows.Forms.Button();
            this.btnSprzedazOtwarcieFVat = new global::System.Windows.Forms.Button();
            this.btnSprzedazPrzeliczenieWaluty = new global::System.Windows.Forms.Button();
            this.btnSprzedazPlatnoscWalua = new global::System.Windows.Forms.Button();
            this.btnSprzedazNabywcaNIP = new global::System.Windows.Forms.Button();
            this.btnSprzedazNabywcaNazwa = new global::System.Windows.Forms.Button();
            this.btnSprzedazNowaPozycja = new global::System.Windows.Forms.Button();
            this.btnSprzedazKaucja = new global::System.Windows.Forms.Button();
            this.btnSprzedazStopka = new global::System.Windows.Forms.Button();
            this.btnSprzedazPlatnosc = new global::System.Windows.Forms.Button();
            this.btnSprzedazPodsumowanie = new global::System.Windows.Forms.Button();
            this.tabPage_raporty = new global::System.Windows.Forms.TabPage();
            this.btnRaportEJ = new global::System.Windows.Forms.Button();
            this.btnTotSetting = new global::System.Windows.Forms.Button();
            this.btnTotCounter = new global::System.Windows.Forms.Button();
            this.btnTotFVat = new global::System.Windows.Forms.Button();
            this.btnTotParagon = new global::System.Windows.Forms.Button();
            this.labTotalizery = new global::System.Windows.Forms.Label();
            this.btnStatusDaneDrukarki = new global::System.Windows.Forms.Button();
            this.btnStatusStawki = new global::System.Windows.Forms.Button();
            this.btnStatusCzas = new global::System.Windows.Forms.Button();
            this.btnStatusOnline = new global::System.Windows.Forms.Button();
            this.btnRaportZdarzen = new global::System.Windows.Forms.Button();
            this.btnStatusWewnetrzny = new global::System.Windows.Forms.Button();
            this.btnRaportRozliczeniowy = new global::System.Windows.Forms.Button();
            this.labStatusy = new global::System.Windows.Forms.Label();
            this.btnRaportZmianStawekVat = new global::System.Windows.Forms.Button();
            this.btnStatusRozszerzony = new global::System.Windows.Forms.Button();
            this.btnRaportKasowaniaRAM = new global::System.Windows.Forms.Button();
            this.labRaporty = new global::System.Windows.Forms.Label();
            this.btnRaportMiesieczny = new global::System.Windows.Forms.Button();
            this.btnStatusDlugi = new global::System.Windows.Forms.Button();
            this.btnRaportTowarowZablokowanych = new global::System.Windows.Forms.Button();
            this.grpRaportyZdarzen = new global::System.Windows.Forms.GroupBox();
            this.btnRaportSumaryczny = new global::System.Windows.Forms.Button();
            this.groupBox_Statusy = new global::System.Windows.Forms.GroupBox();
            this.btnRaportInformacyjny = new global::System.Windows.Forms.Button();
            this.groupBox_raporty = new global::System.Windows.Forms.GroupBox();
            this.btnRaportDobowyWymuszony = new global::System.Windows.Forms.Button();
            this.btnRaportDobowy = new global::System.Windows.Forms.Button();
            this.btnRaportSzczegolowy = new global::System.Windows.Forms.Button();
            this.tabPage_serwis = new global::System.Windows.Forms.TabPage();
            this.grpSerwis = new global::System.Windows.Forms.GroupBox();
            this.btnSerwisSoftReset = new global::System.Windows.Forms.Button();
            this.btnSerwisSkReset = new global::System.Windows.Forms.Button();
            this.btnSerwisCFP2 = new global::System.Windows.Forms.Button();
            this.btnSerwisLocalCertArchive = new global::System.Windows.Forms.Button();
            this.btnSerwisSftpCertyfikat = new global::System.Windows.Forms.Button();
            this.btnSerwisSkSetMAC = new global::System.Windows.Forms.Button();
            this.btnSerwisSkSaveRTC = new global::System.Windows.Forms.Button();
            this.btnSerwisSkWydrukNiewyslanych = new global::System.Windows.Forms.Button();
            this.btnSerwisSkPoprawDane = new global::System.Windows.Forms.Button();
            this.btnSerwisSkNTP = new global::System.Windows.Forms.Button();
            this.btnSerwisSkLokalizacja = new global::System.Windows.Forms.Button();
            this.btnSerwisSkMail = new global::System.Windows.Forms.Button();
            this.btnSerwisPrzeglad = new global::System.Windows.Forms.Button();
            this.btnSerwisErrorIgnored = new global::System.Windows.Forms.Button();
            this.btnSerwisKonfiguracja = new global::System.Windows.Forms.Button();
            this.btnSerwisRaportTech = new global::System.Windows.Forms.Button();
            this.btnLoadDisplayImage = new global::System.Windows.Forms.Button();
            this.btnSerwisTestSzuflady = new global::System.Windows.Forms.Button();
            this.btnSerwisForceSendCPD = new global::System.Windows.Forms.Button();
            this.btnSerwisTestEnviroment = new global::System.Windows.Forms.Button();
            this.btnSerwisSaveToTPM = new global::System.Windows.Forms.Button();
            this.btnSerwisCPDTest = new global::System.Windows.Forms.Button();
            this.btnSerwisRepoState = new global::System.Windows.Forms.Button();
            this.btnSerwisCertSerwCRK = new global::System.Windows.Forms.Button();
            this.btnSerwisColorChange = new global::System.Windows.Forms.Button();
            this.btnSerwisPrzekazCert = new global::System.Windows.Forms.Button();
            this.btnSerwisCertyfikat = new global::System.Windows.Forms.Button();
            this.btnSerwisFiskalizacjaOnline = new global::System.Windows.Forms.Button();
            this.btnSerwisAdresPunktu = new global::System.Windows.Forms.Button();
            this.btnSerwisListaBledow = new global::System.Windows.Forms.Button();
            this.btnSerwisZamknijNosnik = new global::System.Windows.Forms.Button();
            this.btnSerwisInitNosnik = new global::System.Windows.Forms.Button();
            this.labSerwis1SerInit = new global::System.Windows.Forms.Label();
            this.labSerwis2Fisk = new global::System.Windows.Forms.Label();
            this.btnSerwisDaneSprzetowe = new global::System.Windows.Forms.Button();
            this.btnSerwisNrUnik = new global::System.Windows.Forms.Button();
            this.btnSerwisInitFiskMem = new global::System.Windows.Forms.Button();
            this.btnSerwisDaneFabryczne = new global::System.Windows.Forms.Button();
            this.btnSerwisFormatFiskMem = new global::System.Windows.Forms.Button();
            this.btnSerwisDataCzas = new global::System.Windows.Forms.Button();
            this.btnSerwisSwobodnyRozkaz = new global::System.Windows.Forms.Button();
            this.btnSerwisFpcIN = new global::System.Windows.Forms.Button();
            this.btnSerwisKodTerminala = new global::System.Windows.Forms.Button();
            this.btnSerwisNaglowek = new global::System.Windows.Forms.Button();
            this.btnSerwisStawkiVat = new global::System.Windows.Forms.Button();
            this.btnSerwisFiskalizacjaOld = new global::System.Windows.Forms.Button();
            this.btnSerwisOdblokowanieFiskMem = new global::System.Windows.Forms.Button();
            this.btnSerwisOdblokowanieRAM = new global::System.Windows.Forms.Button();
            this.btnSerwisPassword = new global::System.Windows.Forms.Button();
            this.tabPage_Mv = new global::System.Windows.Forms.TabPage();
            this.btnMvRefreshTree = new global::System.Windows.Forms.Button();
            this.btnMvOdczytajPchr = new global::System.Windows.Forms.Button();
            this.grpMvStatus = new global::System.Windows.Forms.GroupBox();
            this.progressBarMv = new global::System.Windows.Forms.ProgressBar();
            this.labMvStatus = new global::System.Windows.Forms.Label();
            this.tacMV = new global::System.Windows.Forms.TabControl();
            this.tapMvTree = new global::System.Windows.Forms.TabPage();
            this.trvMvProt = new global::System.Windows.Forms.TreeView();
            this.tapView = new global::System.Windows.Forms.TabPage();
            this.rtfMvOutput = new global::System.Windows.Forms.RichTextBox();
            this.grpMvProt = new global::System.Windows.Forms.GroupBox();
            this.btnWydrukPM = new global::System.Windows.Forms.Button();
            this.btnProtLoadAll = new global::System.Windows.Forms.Button();
            this.btnByJpkidPM = new global::System.Windows.Forms.Button();
            this.btnNieudanePM = new global::System.Windows.Forms.Button();
            this.btnGrafikaPM = new global::System.Windows.Forms.Button();
            this.btnHarmonogramPM = new global::System.Windows.Forms.Button();
            this.btnNiefiskPM = new global::System.Windows.Forms.Button();
            this.btnFakturaAnulPM = new global::System.Windows.Forms.Button();
            this.btnParagonAnulPM = new global::System.Windows.Forms.Button();
            this.btnFakturaPM = new global::System.Windows.Forms.Button();
            this.btnParagonPM = new global::System.Windows.Forms.Button();
            this.btnDobowyPM = new global::System.Windows.Forms.Button();
            this.btnRapFiskPM = new global::System.Windows.Forms.Button();
            this.btnZdarzeniaPM = new global::System.Windows.Forms.Button();
            this.grpMvEj = new global::System.Windows.Forms.GroupBox();
            this.btnMvEjDrukAllDay = new global::System.Windows.Forms.Button();
            this.btnMvEjDrukRapDob = new global::System.Windows.Forms.Button();
            this.btnMvEjDrukFaktura = new global::System.Windows.Forms.Button();
            this.btnMvEjDrukParagon = new global::System.Windows.Forms.Button();
            this.grpMvEjStatus = new global::System.Windows.Forms.GroupBox();
            this.txtMvEj1Info = new global::System.Windows.Forms.TextBox();
            this.txtMvEj1 = new global::System.Windows.Forms.TextBox();
            this.labMvEj1 = new global::System.Windows.Forms.Label();
            this.txtMvEj0Info = new global::System.Windows.Forms.TextBox();
            this.txtMvEj0 = new global::System.Windows.Forms.TextBox();
            this.labMvEj0 = new global::System.Windows.Forms.Label();
            this.labMvEjStatus = new global::System.Windows.Forms.Label();
            this.txtMvEjFreeSpace = new global::System.Windows.Forms.TextBox();
            this.txtMvEjStatus = new global::System.Windows.Forms.TextBox();
            this.labMvEjFreeSpace = new global::System.Windows.Forms.Label();
            this.txtMvEjTotalSize = new global::System.Windows.Forms.TextBox();
            this.labMvEjTotalSize = new global::System.Windows.Forms.Label();
            this.btnMvEjLoad = new global::System.Windows.Forms.Button();
            this.tabPage_RD = new global::System.Windows.Forms.TabPage();
            this.btnRdSaveSet = new global::System.Windows.Forms.Button();
            this.btnRdLoadSet = new global::System.Windows.Forms.Button();
            this.btnRdEditButton = new global::System.Windows.Forms.Button();
            this.btnRDAddButton = new global::System.Windows.Forms.Button();
            this.grpRDButtons = new global::System.Windows.Forms.GroupBox();
            this.statusStrip1 = new global::System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.Status_Bar_Text = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.Status_Bar_Liczba_Danych = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.Status_Bar_ProgressBar = new global::System.Windows.Forms.ToolStripProgressBar();
            this.cmsRabat = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsRaporty = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.timerUpdateCheck = new global::System.Windows.Forms.Timer(this.components);
            this.cmsRaporty2 = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsRozliczenie = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsMV = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsSerwis = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsOgolne = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsTots = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.grpOffline = new global::System.Windows.Forms.GroupBox();
            this.btnOffSumJson = new global::System.Windows.Forms.Button();
            this.grpConnectionEthernet.SuspendLayout();
            this.grpConnectionSerial.SuspendLayout();
            this.grpConnection.SuspendLayout();
            this.groupBox_StronaKodowa.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage_ogolne.SuspendLayout();
            this.grpFormatki.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox_sd.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox1_naglowek.SuspendLayout();
            this.tabPage_sprzedaz.SuspendLayout();
            this.grpSprzedazNiefiskKaucja.SuspendLayout();
            this.tabPage_raporty.SuspendLayout();
            this.tabPage_serwis.SuspendLayout();
            this.grpSerwis.SuspendLayout();
            this.tabPage_Mv.SuspendLayout();
            this.grpMvStatus.SuspendLayout();
            this.tacMV.SuspendLayout();
            this.tapMvTree.SuspendLayout();
            this.tapView.SuspendLayout();
            this.grpMvProt.SuspendLayout();
            this.grpMvEj.SuspendLayout();
            this.grpMvEjStatus.SuspendLayout();
            this.tabPage_RD.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.grpOffline.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnScanLan
            // 
            this.btnScanLan.Location = new global::System.Drawing.Point(180, 16);
            this.btnScanLan.Name = "btnScanLan";
            this.btnScanLan.Size = new global::System.Drawing.Size(114, 24);
            this.btnScanLan.TabIndex = 0;
            this.btnScanLan.Text = "Skanuj Sieć";
            this.btnScanLan.UseVisualStyleBackColor = true;
            this.btnScanLan.Click += new global::System.EventHandler(this.btnScanLan_Click);
            // 
            // btnOgolneCzas
            // 
            this.btnOgolneCzas.Anchor = global::System.Windows.Forms.AnchorStyles.Top;
            this.btnOgolneCzas.Location = new global::System.Drawing.Point(24, 19);
            this.btnOgolneCzas.Name = "btnOgolneCzas";
            this.btnOgolneCzas.Size = new global::System.Drawing.Size(134, 23);
            this.btnOgolneCzas.TabIndex = 0;
            this.btnOgolneCzas.Text = "Ustaw Aktualny Czas";
            this.btnOgolneCzas.UseVisualStyleBackColor = true;
            this.btnOgolneCzas.Click += new global::System.EventHandler(this.btnOgolneCzas_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new global::System.Drawing.Point(5, 22);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(63, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "IP Drukarki:";
            // 
            // txtEthIP
            // 
            this.txtEthIP.Location = new global::System.Drawing.Point(69, 19);
            this.txtEthIP.Name = "txtEthIP";
            this.txtEthIP.Size = new global::System.Drawing.Size(105, 20);
            this.txtEthIP.TabIndex = 5;
            this.txtEthIP.Leave += new global::System.EventHandler(this.textBox_IP_Leave);
            // 
            // btnOgolneTrailerStatyczny
            // 
            this.btnOgolneTrailerStatyczny.Location = new global::System.Drawing.Point(24, 48);
            this.btnOgolneTrailerStatyczny.Name = "btnOgolneTrailerStatyczny";
            this.btnOgolneTrailerStatyczny.Size = new global::System.Drawing.Size(134, 23);
            this.btnOgolneTrailerStatyczny.TabIndex = 4;
            this.btnOgolneTrailerStatyczny.Text = "Definuj Trailer Statyczny";
            this.btnOgolneTrailerStatyczny.UseVisualStyleBackColor = true;
            this.btnOgolneTrailerStatyczny.Click += new global::System.EventHandler(this.btnOgolneTrailerStatyczny_Click);
            // 
            // grpConnectionEthernet
            // 
            this.grpConnectionEthernet.Controls.Add(this.button_rozlaczTCP);
            this.grpConnectionEthernet.Controls.Add(this.btnConnectEth);
            this.grpConnectionEthernet.Controls.Add(this.btnScanLan);
            this.grpConnectionEthernet.Controls.Add(this.txtEthIP);
            this.grpConnectionEthernet.Controls.Add(this.label1);
            this.grpConnectionEthernet.Location = new global::System.Drawing.Point(9, 40);
            this.grpConnectionEthernet.Name = "grpConnectionEthernet";
            this.grpConnectionEthernet.Size = new global::System.Drawing.Size(797, 50);
            this.grpConnectionEthernet.TabIndex = 12;
            this.grpConnectionEthernet.TabStop = false;
            this.grpConnectionEthernet.Text = "Parametry komunikacji Ethernet";
            // 
            // button_rozlaczTCP
            // 
            this.button_rozlaczTCP.Enabled = false;
            this.button_rozlaczTCP.Location = new global::System.Drawing.Point(466, 16);
            this.button_rozlaczTCP.Name = "button_rozlaczTCP";
            this.button_rozlaczTCP.Size = new global::System.Drawing.Size(114, 24);
            this.button_rozlaczTCP.TabIndex = 16;
            this.button_rozlaczTCP.Text = "Rozłacz";
            this.button_rozlaczTCP.UseVisualStyleBackColor = true;
            this.button_rozlaczTCP.Click += new global::System.EventHandler(this.button_rozlaczTCP_Click);
            // 
            // btnConnectEth
            // 
            this.btnConnectEth.Location = new global::System.Drawing.Point(346, 16);
            this.btnConnectEth.Name = "btnConnectEth";
            this.btnConnectEth.Size = new global::System.Drawing.Size(114, 24);
            this.btnConnectEth.TabIndex = 15;
            this.btnConnectEth.Text = "Połącz";
            this.btnConnectEth.UseVisualStyleBackColor = true;
            this.btnConnectEth.Click += new global::System.EventHandler(this.btnConnectEth_Click);
            // 
            // cboRsCom
            // 
            this.cboRsCom.BackColor = global::System.Drawing.Color.LemonChiffon;
            this.cboRsCom.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRsCom.FormattingEnabled = true;
            this.cboRsCom.Location = new global::System.Drawing.Point(40, 19);
            this.cboRsCom.Name = "cboRsCom";
            this.cboRsCom.Size = new global::System.Drawing.Size(71, 21);
            this.cboRsCom.TabIndex = 1;
            this.cboRsCom.SelectedIndexChanged += new global::System.EventHandler(this.cboRsCom_SelectedIndexChanged);
            // 
            // grpConnectionSerial
            // 
            this.grpConnectionSerial.Controls.Add(this.btnRsDetect);
            this.grpConnectionSerial.Controls.Add(this.label_speed);
            this.grpConnectionSerial.Controls.Add(this.button_rozlaczRS);
            this.grpConnectionSerial.Controls.Add(this.btnConnectRs);
            this.grpConnectionSerial.Controls.Add(this.cboRsSpeed);
            this.grpConnectionSerial.Controls.Add(this.label6);
            this.grpConnectionSerial.Controls.Add(this.label5);
            this.grpConnectionSerial.Controls.Add(this.cboRsCom);
            this.grpConnectionSerial.Location = new global::System.Drawing.Point(9, 40);
            this.grpConnectionSerial.Name = "grpConnectionSerial";
            this.grpConnectionSerial.Size = new global::System.Drawing.Size(797, 50);
            this.grpConnectionSerial.TabIndex = 13;
            this.grpConnectionSerial.TabStop = false;
            this.grpConnectionSerial.Text = "Parametry komunikacji RS232";
            // 
            // btnRsDetect
            // 
            this.btnRsDetect.Location = new global::System.Drawing.Point(586, 16);
            this.btnRsDetect.Name = "btnRsDetect";
            this.btnRsDetect.Size = new global::System.Drawing.Size(114, 24);
            this.btnRsDetect.TabIndex = 18;
            this.btnRsDetect.Text = "Wykryj";
            this.btnRsDetect.UseVisualStyleBackColor = true;
            this.btnRsDetect.Click += new global::System.EventHandler(this.btnRsDetect_Click);
            // 
            // label_speed
            // 
            this.label_speed.AutoSize = true;
            this.label_speed.Location = new global::System.Drawing.Point(260, 23);
            this.label_speed.Name = "label_speed";
            this.label_speed.Size = new global::System.Drawing.Size(24, 13);
            this.label_speed.TabIndex = 17;
            this.label_speed.Text = "bps";
            // 
            // button_rozlaczRS
            // 
            this.button_rozlaczRS.Enabled = false;
            this.button_rozlaczRS.Location = new global::System.Drawing.Point(466, 16);
            this.button_rozlaczRS.Name = "button_rozlaczRS";
            this.button_rozlaczRS.Size = new global::System.Drawing.Size(114, 24);
            this.button_rozlaczRS.TabIndex = 15;
            this.button_rozlaczRS.Text = "Rozłacz";
            this.button_rozlaczRS.UseVisualStyleBackColor = true;
            this.button_rozlaczRS.Click += new global::System.EventHandler(this.button_rozlaczRS_Click);
            // 
            // btnConnectRs
            // 
            this.btnConnectRs.Location = new global::System.Drawing.Point(346, 16);
            this.btnConnectRs.Name = "btnConnectRs";
            this.btnConnectRs.Size = new global::System.Drawing.Size(114, 24);
            this.btnConnectRs.TabIndex = 14;
            this.btnConnectRs.Text = "Połącz";
            this.btnConnectRs.UseVisualStyleBackColor = true;
            this.btnConnectRs.Click += new global::System.EventHandler(this.btnConnectRs_Click);
            // 
            // cboRsSpeed
            // 
            this.cboRsSpeed.BackColor = global::System.Drawing.Color.LemonChiffon;
            this.cboRsSpeed.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRsSpeed.FormattingEnabled = true;
            this.cboRsSpeed.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cboRsSpeed.Location = new global::System.Drawing.Point(187, 19);
            this.cboRsSpeed.Name = "cboRsSpeed";
            this.cboRsSpeed.Size = new global::System.Drawing.Size(68, 21);
            this.cboRsSpeed.TabIndex = 7;
            this.cboRsSpeed.SelectedIndexChanged += new global::System.EventHandler(this.cboRsSpeed_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new global::System.Drawing.Point(126, 22);
            this.label6.Name = "label6";
            this.label6.Size = new global::System.Drawing.Size(55, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Prędkość:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new global::System.Drawing.Point(5, 22);
            this.label5.Name = "label5";
            this.label5.Size = new global::System.Drawing.Size(29, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Port:";
            // 
            // btnLog
            // 
            this.btnLog.Location = new global::System.Drawing.Point(829, 16);
            this.btnLog.Name = "btnLog";
            this.btnLog.Size = new global::System.Drawing.Size(100, 23);
            this.btnLog.TabIndex = 15;
            this.btnLog.Text = "LOG ...";
            this.btnLog.UseVisualStyleBackColor = true;
            this.btnLog.Click += new global::System.EventHandler(this.btnLog_Click);
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.Location = new global::System.Drawing.Point(812, 45);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Size = new global::System.Drawing.Size(124, 45);
            this.btnSaveConfig.TabIndex = 13;
            this.btnSaveConfig.Text = "Zapisz Ustawienia";
            this.btnSaveConfig.UseVisualStyleBackColor = true;
            this.btnSaveConfig.Click += new global::System.EventHandler(this.btnSaveConfig_Click);
            // 
            // grpConnection
            // 
            this.grpConnection.Controls.Add(this.cboOnlineDF);
            this.grpConnection.Controls.Add(this.cboLang);
            this.grpConnection.Controls.Add(this.btnTest);
            this.grpConnection.Controls.Add(this.btnLog);
            this.grpConnection.Controls.Add(this.btnSaveConfig);
            this.grpConnection.Controls.Add(this.cboConnectionType);
            this.grpConnection.Controls.Add(this.label10);
            this.grpConnection.Controls.Add(this.grpConnectionSerial);
            this.grpConnection.Controls.Add(this.grpConnectionEthernet);
            this.grpConnection.Location = new global::System.Drawing.Point(3, 1);
            this.grpConnection.Name = "grpConnection";
            this.grpConnection.Size = new global::System.Drawing.Size(946, 97);
            this.grpConnection.TabIndex = 14;
            this.grpConnection.TabStop = false;
            this.grpConnection.Text = "Połączenie: ";
            // 
            // cboOnlineDF
            // 
            this.cboOnlineDF.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOnlineDF.FormattingEnabled = true;
            this.cboOnlineDF.Location = new global::System.Drawing.Point(646, 17);
            this.cboOnlineDF.Name = "cboOnlineDF";
            this.cboOnlineDF.Size = new global::System.Drawing.Size(131, 21);
            this.cboOnlineDF.TabIndex = 18;
            this.cboOnlineDF.SelectedIndexChanged += new global::System.EventHandler(this.cboOnlineDF_SelectedIndexChanged);
            // 
            // cboLang
            // 
            this.cboLang.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLang.FormattingEnabled = true;
            this.cboLang.Items.AddRange(new object[] {
            "PL",
            "EN"});
            this.cboLang.Location = new global::System.Drawing.Point(783, 17);
            this.cboLang.Name = "cboLang";
            this.cboLang.Size = new global::System.Drawing.Size(40, 21);
            this.cboLang.TabIndex = 17;
            this.cboLang.SelectedIndexChanged += new global::System.EventHandler(this.comboBox_Lang_SelectedIndexChanged);
            // 
            // btnTest
            // 
            this.btnTest.Location = new global::System.Drawing.Point(469, 15);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new global::System.Drawing.Size(57, 23);
            this.btnTest.TabIndex = 16;
            this.btnTest.Text = "DEBUG";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Visible = false;
            this.btnTest.Click += new global::System.EventHandler(this.button_test_Click);
            // 
            // cboConnectionType
            // 
            this.cboConnectionType.BackColor = global::System.Drawing.Color.LemonChiffon;
            this.cboConnectionType.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConnectionType.FormattingEnabled = true;
            this.cboConnectionType.Items.AddRange(new object[] {
            "ETHERNET",
            "RS232",
            "OFFLINE"});
            this.cboConnectionType.Location = new global::System.Drawing.Point(205, 13);
            this.cboConnectionType.Name = "cboConnectionType";
            this.cboConnectionType.Size = new global::System.Drawing.Size(98, 21);
            this.cboConnectionType.TabIndex = 10;
            this.cboConnectionType.SelectedIndexChanged += new global::System.EventHandler(this.cboConnectionType_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new global::System.Drawing.Point(6, 16);
            this.label10.Name = "label10";
            this.label10.Size = new global::System.Drawing.Size(202, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Rodzaj połączenia z Drukarką Fiskalną:  ";
            // 
            // groupBox_StronaKodowa
            // 
            this.groupBox_StronaKodowa.Controls.Add(this.label11);
            this.groupBox_StronaKodowa.Controls.Add(this.button_zmianaStronyKodowej);
            this.groupBox_StronaKodowa.Controls.Add(this.cboCodePage);
            this.groupBox_StronaKodowa.Location = new global::System.Drawing.Point(749, 3);
            this.groupBox_StronaKodowa.Name = "groupBox_StronaKodowa";
            this.groupBox_StronaKodowa.Size = new global::System.Drawing.Size(185, 56);
            this.groupBox_StronaKodowa.TabIndex = 16;
            this.groupBox_StronaKodowa.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new global::System.Drawing.Point(5, 13);
            this.label11.Name = "label11";
            this.label11.Size = new global::System.Drawing.Size(86, 13);
            this.label11.TabIndex = 11;
            this.label11.Text = "Strona Kodowa: ";
            // 
            // button_zmianaStronyKodowej
            // 
            this.button_zmianaStronyKodowej.Location = new global::System.Drawing.Point(97, 25);
            this.button_zmianaStronyKodowej.Name = "button_zmianaStronyKodowej";
            this.button_zmianaStronyKodowej.Size = new global::System.Drawing.Size(62, 23);
            this.button_zmianaStronyKodowej.TabIndex = 15;
            this.button_zmianaStronyKodowej.Text = "Zmień";
            this.button_zmianaStronyKodowej.UseVisualStyleBackColor = true;
            this.button_zmianaStronyKodowej.Click += new global::System.EventHandler(this.button_zmianaStronyKodowej_Click);
            // 
            // cboCodePage
            // 
            this.cboCodePage.BackColor = global::System.Drawing.Color.LemonChiffon;
            this.cboCodePage.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCodePage.FormattingEnabled = true;
            this.cboCodePage.Items.AddRange(new object[] {
            "CP852",
            "MAZOVIA",
            "8859-2"});
            this.cboCodePage.Location = new global::System.Drawing.Point(26, 26);
            this.cboCodePage.Name = "cboCodePage";
            this.cboCodePage.Size = new global::System.Drawing.Size(71, 21);
            this.cboCodePage.TabIndex = 12;
            this.cboCodePage.SelectedIndexChanged += new global::System.EventHandler(this.cboCodePage_SelectedIndexChanged);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPage_ogolne);
            this.tabControl.Controls.Add(this.tabPage_sprzedaz);
            this.tabControl.Controls.Add(this.tabPage_raporty);
            this.tabControl.Controls.Add(this.tabPage_serwis);
            this.tabControl.Controls.Add(this.tabPage_Mv);
            this.tabControl.Controls.Add(this.tabPage_RD);
            this.tabControl.Location = new global::System.Drawing.Point(3, 104);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new global::System.Drawing.Size(947, 452);
            this.tabControl.TabIndex = 15;
            this.tabControl.SelectedIndexChanged += new global::System.EventHandler(this.tabControl_SelectedIndexChanged);
            this.tabControl.Selecting += new global::System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
            // 
            // tabPage_ogolne
            // 
            this.tabPage_ogolne.BackColor = global::System.Drawing.SystemColors.Control;
            this.tabPage_ogolne.Controls.Add(this.btnSetDispaly);
            this.tabPage_ogolne.Controls.Add(this.grpFormatki);
            this.tabPage_ogolne.Controls.Add(this.btnZmianaWalutyEw);
            this.tabPage_ogolne.Controls.Add(this.groupBox2);
            this.tabPage_ogolne.Controls.Add(this.groupBox_StronaKodowa);
            this.tabPage_ogolne.Controls.Add(this.groupBox1_naglowek);
            this.tabPage_ogolne.Location = new global::System.Drawing.Point(4, 22);
            this.tabPage_ogolne.Name = "tabPage_ogolne";
            this.tabPage_ogolne.Padding = new global::System.Windows.Forms.Padding(3);
            this.tabPage_ogolne.Size = new global::System.Drawing.Size(939, 426);
            this.tabPage_ogolne.TabIndex = 0;
            this.tabPage_ogolne.Text = "OGÓLNE";
            // 
            // btnSetDispaly
            // 
            this.btnSetDispaly.Location = new global::System.Drawing.Point(489, 376);
            this.btnSetDispaly.Name = "btnSetDispaly";
            this.btnSetDispaly.Size = new global::System.Drawing.Size(124, 45);
            this.btnSetDispaly.TabIndex = 47;
            this.btnSetDispaly.Text = "Wyświetl Tekst";
            this.btnSetDispaly.UseVisualStyleBackColor = true;
            this.btnSetDispaly.Click += new global::System.EventHandler(this.btnSetDispaly_Click);
            // 
            // grpFormatki
            // 
            this.grpFormatki.Controls.Add(this.btnFormatkaKoniec);
            this.grpFormatki.Controls.Add(this.btnFormatkaLinia);
            this.grpFormatki.Controls.Add(this.btnFormatkaStart);
            this.grpFormatki.Location = new global::System.Drawing.Point(3, 371);
            this.grpFormatki.Name = "grpFormatki";
            this.grpFormatki.Size = new global::System.Drawing.Size(480, 50);
            this.grpFormatki.TabIndex = 46;
            this.grpFormatki.TabStop = false;
            this.grpFormatki.Text = "Formatki Predefiniowane";
            // 
            // btnFormatkaKoniec
            // 
            this.btnFormatkaKoniec.Location = new global::System.Drawing.Point(286, 16);
            this.btnFormatkaKoniec.Name = "btnFormatkaKoniec";
            this.btnFormatkaKoniec.Size = new global::System.Drawing.Size(134, 23);
            this.btnFormatkaKoniec.TabIndex = 47;
            this.btnFormatkaKoniec.Text = "Zakończ Wydruk ...";
            this.btnFormatkaKoniec.UseVisualStyleBackColor = true;
            this.btnFormatkaKoniec.Click += new global::System.EventHandler(this.btnFormatkaKoniec_Click);
            // 
            // btnFormatkaLinia
            // 
            this.btnFormatkaLinia.Location = new global::System.Drawing.Point(146, 16);
            this.btnFormatkaLinia.Name = "btnFormatkaLinia";
            this.btnFormatkaLinia.Size = new global::System.Drawing.Size(134, 23);
            this.btnFormatkaLinia.TabIndex = 46;
            this.btnFormatkaLinia.Text = "Linia Formatki ...";
            this.btnFormatkaLinia.UseVisualStyleBackColor = true;
            this.btnFormatkaLinia.Click += new global::System.EventHandler(this.btnFormatkaLinia_Click);
            // 
            // btnFormatkaStart
            // 
            this.btnFormatkaStart.Location = new global::System.Drawing.Point(6, 16);
            this.btnFormatkaStart.Name = "btnFormatkaStart";
            this.btnFormatkaStart.Size = new global::System.Drawing.Size(134, 23);
            this.btnFormatkaStart.TabIndex = 45;
            this.btnFormatkaStart.Text = "Otwórz Wydruk ...";
            this.btnFormatkaStart.UseVisualStyleBackColor = true;
            this.btnFormatkaStart.Click += new global::System.EventHandler(this.btnFormatkaStart_Click);
            // 
            // btnZmianaWalutyEw
            // 
            this.btnZmianaWalutyEw.Location = new global::System.Drawing.Point(619, 376);
            this.btnZmianaWalutyEw.Name = "btnZmianaWalutyEw";
            this.btnZmianaWalutyEw.Size = new global::System.Drawing.Size(124, 45);
            this.btnZmianaWalutyEw.TabIndex = 45;
            this.btnZmianaWalutyEw.Text = "Zmiana Waluty Ewidencyjnej ...";
            this.btnZmianaWalutyEw.UseVisualStyleBackColor = true;
            this.btnZmianaWalutyEw.Click += new global::System.EventHandler(this.btnZmianaWalutyEw_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnOgolneNetConfig);
            this.groupBox2.Controls.Add(this.btnSumyKontrolne);
            this.groupBox2.Controls.Add(this.groupBox_sd);
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.btnOgolneCzas);
            this.groupBox2.Controls.Add(this.btnOgolneTrailerStatyczny);
            this.groupBox2.Location = new global::System.Drawing.Point(750, 58);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new global::System.Drawing.Size(185, 367);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            // 
            // btnOgolneNetConfig
            // 
            this.btnOgolneNetConfig.Location = new global::System.Drawing.Point(29, 335);
            this.btnOgolneNetConfig.Name = "btnOgolneNetConfig";
            this.btnOgolneNetConfig.Size = new global::System.Drawing.Size(134, 23);
            this.btnOgolneNetConfig.TabIndex = 48;
            this.btnOgolneNetConfig.Text = "Konfiguracja Sieci ...";
            this.btnOgolneNetConfig.UseVisualStyleBackColor = true;
            this.btnOgolneNetConfig.Visible = false;
            this.btnOgolneNetConfig.Click += new global::System.EventHandler(this.btnOgolneNetConfig_Click);
            // 
            // btnSumyKontrolne
            // 
            this.btnSumyKontrolne.Location = new global::System.Drawing.Point(29, 306);
            this.btnSumyKontrolne.Name = "btnSumyKontrolne";
            this.btnSumyKontrolne.Size = new global::System.Drawing.Size(134, 23);
            this.btnSumyKontrolne.TabIndex = 47;
            this.btnSumyKontrolne.Text = "Wydruk SHA";
            this.btnSumyKontrolne.UseVisualStyleBackColor = true;
            this.btnSumyKontrolne.Visible = false;
            this.btnSumyKontrolne.Click += new global::System.EventHandler(this.btnSumyKontrolne_Click);
            // 
            // groupBox_sd
            // 
            this.groupBox_sd.Controls.Add(this.button_SdIni);
            this.groupBox_sd.Controls.Add(this.button_SdZamk);
            this.groupBox_sd.Location = new global::System.Drawing.Point(7, 306);
            this.groupBox_sd.Name = "groupBox_sd";
            this.groupBox_sd.Size = new global::System.Drawing.Size(172, 52);
            this.groupBox_sd.TabIndex = 45;
            this.groupBox_sd.TabStop = false;
            this.groupBox_sd.Text = "Nośnik";
            // 
            // button_SdIni
            // 
            this.button_SdIni.Location = new global::System.Drawing.Point(18, 19);
            this.button_SdIni.Name = "button_SdIni";
            this.button_SdIni.Size = new global::System.Drawing.Size(66, 23);
            this.button_SdIni.TabIndex = 0;
            this.button_SdIni.Text = "Init";
            this.button_SdIni.UseVisualStyleBackColor = true;
            this.button_SdIni.Click += new global::System.EventHandler(this.button_SdIni_Click);
            // 
            // button_SdZamk
            // 
            this.button_SdZamk.Location = new global::System.Drawing.Point(84, 19);
            this.button_SdZamk.Name = "button_SdZamk";
            this.button_SdZamk.Size = new global::System.Drawing.Size(66, 23);
            this.button_SdZamk.TabIndex = 38;
            this.button_SdZamk.Text = "Zamknij";
            this.button_SdZamk.UseVisualStyleBackColor = true;
            this.button_SdZamk.Click += new global::System.EventHandler(this.button_SdZamk_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.groupBox7);
            this.groupBox5.Controls.Add(this.button_graf_wczytaj);
            this.groupBox5.Controls.Add(this.groupBox11);
            this.groupBox5.Controls.Add(this.button_graf_usun);
            this.groupBox5.Controls.Add(this.button_graf_wydruk);
            this.groupBox5.Location = new global::System.Drawing.Point(6, 77);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new global::System.Drawing.Size(173, 223);
            this.groupBox5.TabIndex = 18;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Grafika";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.button_niefisk_on);
            this.groupBox7.Controls.Add(this.button_niefisk_off);
            this.groupBox7.Location = new global::System.Drawing.Point(13, 164);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new global::System.Drawing.Size(152, 52);
            this.groupBox7.TabIndex = 44;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Dla wydruków niefiskalnych";
            // 
            // button_niefisk_on
            // 
            this.button_niefisk_on.Location = new global::System.Drawing.Point(6, 19);
            this.button_niefisk_on.Name = "button_niefisk_on";
            this.button_niefisk_on.Size = new global::System.Drawing.Size(66, 23);
            this.button_niefisk_on.TabIndex = 0;
            this.button_niefisk_on.Text = "Włącz";
            this.button_niefisk_on.UseVisualStyleBackColor = true;
            this.button_niefisk_on.Click += new global::System.EventHandler(this.button_niefisk_on_Click);
            // 
            // button_niefisk_off
            // 
            this.button_niefisk_off.Location = new global::System.Drawing.Point(72, 19);
            this.button_niefisk_off.Name = "button_niefisk_off";
            this.button_niefisk_off.Size = new global::System.Drawing.Size(66, 23);
            this.button_niefisk_off.TabIndex = 38;
            this.button_niefisk_off.Text = "Wyłącz";
            this.button_niefisk_off.UseVisualStyleBackColor = true;
            this.button_niefisk_off.Click += new global::System.EventHandler(this.button_niefisk_off_Click);
            // 
            // button_graf_wczytaj
            // 
            this.button_graf_wczytaj.Location = new global::System.Drawing.Point(18, 19);
            this.button_graf_wczytaj.Name = "button_graf_wczytaj";
            this.button_graf_wczytaj.Size = new global::System.Drawing.Size(134, 23);
            this.button_graf_wczytaj.TabIndex = 5;
            this.button_graf_wczytaj.Text = "Wczytaj";
            this.button_graf_wczytaj.UseVisualStyleBackColor = true;
            this.button_graf_wczytaj.Click += new global::System.EventHandler(this.button_graf_wczytaj_Click);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.button_fisk_on);
            this.groupBox11.Controls.Add(this.button_fisk_off);
            this.groupBox11.Location = new global::System.Drawing.Point(13, 106);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new global::System.Drawing.Size(152, 52);
            this.groupBox11.TabIndex = 43;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Dla wydruków fiskalnych";
            // 
            // button_fisk_on
            // 
            this.button_fisk_on.Location = new global::System.Drawing.Point(6, 19);
            this.button_fisk_on.Name = "button_fisk_on";
            this.button_fisk_on.Size = new global::System.Drawing.Size(66, 23);
            this.button_fisk_on.TabIndex = 0;
            this.button_fisk_on.Text = "Włącz";
            this.button_fisk_on.UseVisualStyleBackColor = true;
            this.button_fisk_on.Click += new global::System.EventHandler(this.button_fisk_on_Click);
            // 
            // button_fisk_off
            // 
            this.button_fisk_off.Location = new global::System.Drawing.Point(72, 19);
            this.button_fisk_off.Name = "button_fisk_off";
            this.button_fisk_off.Size = new global::System.Drawing.Size(66, 23);
            this.button_fisk_off.TabIndex = 38;
            this.button_fisk_off.Text = "Wyłącz";
            this.button_fisk_off.UseVisualStyleBackColor = true;
            this.button_fisk_off.Click += new global::System.EventHandler(this.button_fisk_off_Click);
            // 
            // button_graf_usun
            // 
            this.button_graf_usun.Location = new global::System.Drawing.Point(18, 48);
            this.button_graf_usun.Name = "button_graf_usun";
            this.button_graf_usun.Size = new global::System.Drawing.Size(134, 23);
            this.button_graf_usun.TabIndex = 6;
            this.button_graf_usun.Text = "Usuń";
            this.button_graf_usun.UseVisualStyleBackColor = true;
            this.button_graf_usun.Click += new global::System.EventHandler(this.button_graf_usun_Click);
            // 
            // button_graf_wydruk
            // 
            this.button_graf_wydruk.Location = new global::System.Drawing.Point(18, 77);
            this.button_graf_wydruk.Name = "button_graf_wydruk";
            this.button_graf_wydruk.Size = new global::System.Drawing.Size(134, 23);
            this.button_graf_wydruk.TabIndex = 7;
            this.button_graf_wydruk.Text = "Drukuj";
            this.button_graf_wydruk.UseVisualStyleBackColor = true;
            this.button_graf_wydruk.Click += new global::System.EventHandler(this.button_graf_wydruk_Click);
            // 
            // groupBox1_naglowek
            // 
            this.groupBox1_naglowek.Controls.Add(this.btnOgolneNaglowekCentrujAll);
            this.groupBox1_naglowek.Controls.Add(this.btnParametryDruku);
            this.groupBox1_naglowek.Controls.Add(this.btnOgolneNaglowekSet);
            this.groupBox1_naglowek.Controls.Add(this.btnOgolneNaglowekLoadDF);
            this.groupBox1_naglowek.Controls.Add(this._naglowekGroupBox);
            this.groupBox1_naglowek.Controls.Add(this.btnOgolneNaglowekZPliku);
            this.groupBox1_naglowek.Controls.Add(this.textBox__naglowekLiczbaZnakow);
            this.groupBox1_naglowek.Controls.Add(this.button_zapisz_do_Pliku);
            this.groupBox1_naglowek.Controls.Add(this.textBox_naglowekLiczbaLinii);
            this.groupBox1_naglowek.Controls.Add(this.label2);
            this.groupBox1_naglowek.Controls.Add(this.label19);
            this.groupBox1_naglowek.Location = new global::System.Drawing.Point(3, 3);
            this.groupBox1_naglowek.Name = "groupBox1_naglowek";
            this.groupBox1_naglowek.Size = new global::System.Drawing.Size(743, 362);
            this.groupBox1_naglowek.TabIndex = 2;
            this.groupBox1_naglowek.TabStop = false;
            this.groupBox1_naglowek.Text = "Nagłówek";
            // 
            // btnOgolneNaglowekCentrujAll
            // 
            this.btnOgolneNaglowekCentrujAll.Location = new global::System.Drawing.Point(466, 11);
            this.btnOgolneNaglowekCentrujAll.Name = "btnOgolneNaglowekCentrujAll";
            this.btnOgolneNaglowekCentrujAll.Size = new global::System.Drawing.Size(134, 23);
            this.btnOgolneNaglowekCentrujAll.TabIndex = 19;
            this.btnOgolneNaglowekCentrujAll.Text = "Centruj Linie";
            this.btnOgolneNaglowekCentrujAll.UseVisualStyleBackColor = true;
            this.btnOgolneNaglowekCentrujAll.Click += new global::System.EventHandler(this.btnOgolneNaglowekCentrujAll_Click);
            // 
            // btnParametryDruku
            // 
            this.btnParametryDruku.Location = new global::System.Drawing.Point(606, 11);
            this.btnParametryDruku.Name = "btnParametryDruku";
            this.btnParametryDruku.Size = new global::System.Drawing.Size(134, 23);
            this.btnParametryDruku.TabIndex = 18;
            this.btnParametryDruku.Text = "Ustawienia Wydruku";
            this.btnParametryDruku.UseVisualStyleBackColor = true;
            this.btnParametryDruku.Click += new global::System.EventHandler(this.btnParametryDruku_Click);
            // 
            // btnOgolneNaglowekSet
            // 
            this.btnOgolneNaglowekSet.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOgolneNaglowekSet.Location = new global::System.Drawing.Point(610, 332);
            this.btnOgolneNaglowekSet.Name = "btnOgolneNaglowekSet";
            this.btnOgolneNaglowekSet.Size = new global::System.Drawing.Size(130, 24);
            this.btnOgolneNaglowekSet.TabIndex = 6;
            this.btnOgolneNaglowekSet.Text = "Zaprogramuj Nagłówek";
            this.btnOgolneNaglowekSet.UseVisualStyleBackColor = true;
            this.btnOgolneNaglowekSet.Click += new global::System.EventHandler(this.btnOgolneNaglowekSet_Click);
            // 
            // btnOgolneNaglowekLoadDF
            // 
            this.btnOgolneNaglowekLoadDF.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOgolneNaglowekLoadDF.Location = new global::System.Drawing.Point(474, 332);
            this.btnOgolneNaglowekLoadDF.Name = "btnOgolneNaglowekLoadDF";
            this.btnOgolneNaglowekLoadDF.Size = new global::System.Drawing.Size(130, 24);
            this.btnOgolneNaglowekLoadDF.TabIndex = 17;
            this.btnOgolneNaglowekLoadDF.Text = "Odczyt Nagłówka";
            this.btnOgolneNaglowekLoadDF.UseVisualStyleBackColor = true;
            this.btnOgolneNaglowekLoadDF.Click += new global::System.EventHandler(this.btnOgolneNaglowekLoadDF_Click);
            // 
            // _naglowekGroupBox
            // 
            this._naglowekGroupBox.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left)));
            this._naglowekGroupBox.Location = new global::System.Drawing.Point(4, 35);
            this._naglowekGroupBox.Name = "_naglowekGroupBox";
            this._naglowekGroupBox.Size = new global::System.Drawing.Size(738, 291);
            this._naglowekGroupBox.TabIndex = 7;
            // 
            // btnOgolneNaglowekZPliku
            // 
            this.btnOgolneNaglowekZPliku.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOgolneNaglowekZPliku.Location = new global::System.Drawing.Point(4, 332);
            this.btnOgolneNaglowekZPliku.Name = "btnOgolneNaglowekZPliku";
            this.btnOgolneNaglowekZPliku.Size = new global::System.Drawing.Size(130, 24);
            this.btnOgolneNaglowekZPliku.TabIndex = 16;
            this.btnOgolneNaglowekZPliku.Text = "Ładuj z Pliku";
            this.btnOgolneNaglowekZPliku.UseVisualStyleBackColor = true;
            this.btnOgolneNaglowekZPliku.Click += new global::System.EventHandler(this.btnOgolneNaglowekZPliku_Click);
            // 
            // textBox__naglowekLiczbaZnakow
            // 
            this.textBox__naglowekLiczbaZnakow.Location = new global::System.Drawing.Point(366, 13);
            this.textBox__naglowekLiczbaZnakow.MaxLength = 2;
            this.textBox__naglowekLiczbaZnakow.Name = "textBox__naglowekLiczbaZnakow";
            this.textBox__naglowekLiczbaZnakow.ReadOnly = true;
            this.textBox__naglowekLiczbaZnakow.Size = new global::System.Drawing.Size(37, 20);
            this.textBox__naglowekLiczbaZnakow.TabIndex = 3;
            this.textBox__naglowekLiczbaZnakow.Text = "0";
            this.textBox__naglowekLiczbaZnakow.TextChanged += new global::System.EventHandler(this._naglowekLiczbaZnakow_TextChanged);
            // 
            // button_zapisz_do_Pliku
            // 
            this.button_zapisz_do_Pliku.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
            this.button_zapisz_do_Pliku.Location = new global::System.Drawing.Point(140, 332);
            this.button_zapisz_do_Pliku.Name = "button_zapisz_do_Pliku";
            this.button_zapisz_do_Pliku.Size = new global::System.Drawing.Size(130, 24);
            this.button_zapisz_do_Pliku.TabIndex = 15;
            this.button_zapisz_do_Pliku.Text = "Zapisz do Pliku";
            this.button_zapisz_do_Pliku.UseVisualStyleBackColor = true;
            this.button_zapisz_do_Pliku.Click += new global::System.EventHandler(this.button_zapisz_do_Pliku_Click);
            // 
            // textBox_naglowekLiczbaLinii
            // 
            this.textBox_naglowekLiczbaLinii.Location = new global::System.Drawing.Point(127, 13);
            this.textBox_naglowekLiczbaLinii.MaxLength = 1;
            this.textBox_naglowekLiczbaLinii.Name = "textBox_naglowekLiczbaLinii";
            this.textBox_naglowekLiczbaLinii.ReadOnly = true;
            this.textBox_naglowekLiczbaLinii.Size = new global::System.Drawing.Size(37, 20);
            this.textBox_naglowekLiczbaLinii.TabIndex = 2;
            this.textBox_naglowekLiczbaLinii.Text = "0";
            this.textBox_naglowekLiczbaLinii.TextChanged += new global::System.EventHandler(this._naglowekLiczbaLinii_TextChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new global::System.Drawing.Point(210, 16);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(150, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Liczba Znaków w Nagłówku: ";
            this.label2.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new global::System.Drawing.Point(6, 16);
            this.label19.Name = "label19";
            this.label19.Size = new global::System.Drawing.Size(115, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Liczba Linii Nagłówka:";
            // 
            // tabPage_sprzedaz
            // 
            this.tabPage_sprzedaz.BackColor = global::System.Drawing.SystemColors.Control;
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazFVatAnulowanaPrzyklad);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkRaportZamknijTrening);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkRaportOtworzTrening);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkZwrotTowaru);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkZwrotManualny);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkKopiaParagonu);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkRaportStandard);
            this.tabPage_sprzedaz.Controls.Add(this.labSprzedazSkRaport);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkParagonManualny);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkRaportKoniec);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkRaportTekst);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkRaportNeplatnyDoklad);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkWplataWyplata);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkPlatnoscFVatExt);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkPlatnoscFVat);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkZwrotOpakowan);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazSkOtworzZwrot);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazParagonPrzykladAnulowany);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazRozliczenieZaliczki);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazParagonBezWydruku);
            this.tabPage_sprzedaz.Controls.Add(this.grpSprzedazNiefiskKaucja);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazZaliczka);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazRozliczenieObce);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazRabatPodw);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazZakonczenieFVat);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazParagonPrzyklad);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazFVatPrzyklad);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazAnulujPozycje);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazOtwarcieParagonu);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazAnuluj);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazZakonczenie);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazOtwarcieFVat);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazPrzeliczenieWaluty);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazPlatnoscWalua);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazNabywcaNIP);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazNabywcaNazwa);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazNowaPozycja);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazKaucja);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazStopka);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazPlatnosc);
            this.tabPage_sprzedaz.Controls.Add(this.btnSprzedazPodsumowanie);
            this.tabPage_sprzedaz.Location = new global::System.Drawing.Point(4, 22);
            this.tabPage_sprzedaz.Name = "tabPage_sprzedaz";
            this.tabPage_sprzedaz.Padding = new global::System.Windows.Forms.Padding(3);
            this.tabPage_sprzedaz.Size = new global::System.Drawing.Size(939, 426);
            this.tabPage_sprzedaz.TabIndex = 2;
            this.tabPage_sprzedaz.Text = "SPRZEDAŻ";
            // 
            // btnSprzedazFVatAnulowanaPrzyklad
            // 
            this.btnSprzedazFVatAnulowanaPrzyklad.Location = new global::System.Drawing.Point(727, 107);
            this.btnSprzedazFVatAnulowanaPrzyklad.Name = "btnSprzedazFVatAnulowanaPrzyklad";
            this.btnSprzedazFVatAnulowanaPrzyklad.Size = new global::System.Drawing.Size(75, 23);
            this.btnSprzedazFVatAnulowanaPrzyklad.TabIndex = 47;
            this.btnSprzedazFVatAnulowanaPrzyklad.Text = "btnSprzedazFVatAnulowanaPrzyklad";
            this.btnSprzedazFVatAnulowanaPrzyklad.UseVisualStyleBackColor = true;
            this.btnSprzedazFVatAnulowanaPrzyklad.Click += new global::System.EventHandler(this.btnSprzedazFVatAnulowanaPrzyklad_Click);
            // 
            // btnSprzedazSkRaportZamknijTrening
            // 
            this.btnSprzedazSkRaportZamknijTrening.Location = new global::System.Drawing.Point(46, 399);
            this.btnSprzedazSkRaportZamknijTrening.Name = "btnSprzedazSkRaportZamknijTrening";
            this.btnSprzedazSkRaportZamknijTrening.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkRaportZamknijTrening.TabIndex = 46;
            this.btnSprzedazSkRaportZamknijTrening.Text = "btnSprzedazSkRaportZamknijTrening";
            this.btnSprzedazSkRaportZamknijTrening.UseVisualStyleBackColor = true;
            this.btnSprzedazSkRaportZamknijTrening.Click += new global::System.EventHandler(this.btnSprzedazSkRaportZamknijTrening_Click);
            // 
            // btnSprzedazSkRaportOtworzTrening
            // 
            this.btnSprzedazSkRaportOtworzTrening.Location = new global::System.Drawing.Point(46, 372);
            this.btnSprzedazSkRaportOtworzTrening.Name = "btnSprzedazSkRaportOtworzTrening";
            this.btnSprzedazSkRaportOtworzTrening.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkRaportOtworzTrening.TabIndex = 45;
            this.btnSprzedazSkRaportOtworzTrening.Text = "btnSprzedazSkRaportOtworzTrening";
            this.btnSprzedazSkRaportOtworzTrening.UseVisualStyleBackColor = true;
            this.btnSprzedazSkRaportOtworzTrening.Click += new global::System.EventHandler(this.btnSprzedazSkRaportOtworzTrening_Click);
            // 
            // btnSprzedazSkZwrotTowaru
            // 
            this.btnSprzedazSkZwrotTowaru.Location = new global::System.Drawing.Point(269, 399);
            this.btnSprzedazSkZwrotTowaru.Name = "btnSprzedazSkZwrotTowaru";
            this.btnSprzedazSkZwrotTowaru.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkZwrotTowaru.TabIndex = 44;
            this.btnSprzedazSkZwrotTowaru.Text = "btnSprzedazSkZwrotTowaru";
            this.btnSprzedazSkZwrotTowaru.UseVisualStyleBackColor = true;
            this.btnSprzedazSkZwrotTowaru.Click += new global::System.EventHandler(this.btnSprzedazSkZwrotTowaru_Click);
            // 
            // btnSprzedazSkZwrotManualny
            // 
            this.btnSprzedazSkZwrotManualny.Location = new global::System.Drawing.Point(492, 345);
            this.btnSprzedazSkZwrotManualny.Name = "btnSprzedazSkZwrotManualny";
            this.btnSprzedazSkZwrotManualny.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkZwrotManualny.TabIndex = 43;
            this.btnSprzedazSkZwrotManualny.Text = "btnSprzedazSkZwrotManualny";
            this.btnSprzedazSkZwrotManualny.UseVisualStyleBackColor = true;
            this.btnSprzedazSkZwrotManualny.Click += new global::System.EventHandler(this.btnSprzedazSkZwrotManualny_Click);
            // 
            // btnSprzedazSkKopiaParagonu
            // 
            this.btnSprzedazSkKopiaParagonu.Location = new global::System.Drawing.Point(492, 372);
            this.btnSprzedazSkKopiaParagonu.Name = "btnSprzedazSkKopiaParagonu";
            this.btnSprzedazSkKopiaParagonu.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkKopiaParagonu.TabIndex = 42;
            this.btnSprzedazSkKopiaParagonu.Text = "btnSprzedazSkKopiaParagonu";
            this.btnSprzedazSkKopiaParagonu.UseVisualStyleBackColor = true;
            this.btnSprzedazSkKopiaParagonu.Click += new global::System.EventHandler(this.btnSprzedazSkKopiaParagonu_Click);
            // 
            // btnSprzedazSkRaportStandard
            // 
            this.btnSprzedazSkRaportStandard.Location = new global::System.Drawing.Point(492, 399);
            this.btnSprzedazSkRaportStandard.Name = "btnSprzedazSkRaportStandard";
            this.btnSprzedazSkRaportStandard.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkRaportStandard.TabIndex = 41;
            this.btnSprzedazSkRaportStandard.Text = "btnSprzedazSkRaportStandard";
            this.btnSprzedazSkRaportStandard.UseVisualStyleBackColor = true;
            this.btnSprzedazSkRaportStandard.Click += new global::System.EventHandler(this.btnSprzedazSkRaportStandard_Click);
            // 
            // labSprzedazSkRaport
            // 
            this.labSprzedazSkRaport.AutoSize = true;
            this.labSprzedazSkRaport.Location = new global::System.Drawing.Point(712, 159);
            this.labSprzedazSkRaport.Name = "labSprzedazSkRaport";
            this.labSprzedazSkRaport.Size = new global::System.Drawing.Size(110, 13);
            this.labSprzedazSkRaport.TabIndex = 40;
            this.labSprzedazSkRaport.Text = "labSprzedazSkRaport";
            // 
            // btnSprzedazSkParagonManualny
            // 
            this.btnSprzedazSkParagonManualny.Location = new global::System.Drawing.Point(715, 183);
            this.btnSprzedazSkParagonManualny.Name = "btnSprzedazSkParagonManualny";
            this.btnSprzedazSkParagonManualny.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkParagonManualny.TabIndex = 39;
            this.btnSprzedazSkParagonManualny.Text = "btnSprzedazSkParagonManualny";
            this.btnSprzedazSkParagonManualny.UseVisualStyleBackColor = true;
            this.btnSprzedazSkParagonManualny.Click += new global::System.EventHandler(this.btnSprzedazSkParagonManualny_Click);
            // 
            // btnSprzedazSkRaportKoniec
            // 
            this.btnSprzedazSkRaportKoniec.Location = new global::System.Drawing.Point(715, 399);
            this.btnSprzedazSkRaportKoniec.Name = "btnSprzedazSkRaportKoniec";
            this.btnSprzedazSkRaportKoniec.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkRaportKoniec.TabIndex = 38;
            this.btnSprzedazSkRaportKoniec.Text = "btnSprzedazSkRaportKoniec";
            this.btnSprzedazSkRaportKoniec.UseVisualStyleBackColor = true;
            this.btnSprzedazSkRaportKoniec.Click += new global::System.EventHandler(this.btnSprzedazSkRaportKoniec_Click);
            // 
            // btnSprzedazSkRaportTekst
            // 
            this.btnSprzedazSkRaportTekst.Location = new global::System.Drawing.Point(715, 372);
            this.btnSprzedazSkRaportTekst.Name = "btnSprzedazSkRaportTekst";
            this.btnSprzedazSkRaportTekst.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkRaportTekst.TabIndex = 37;
            this.btnSprzedazSkRaportTekst.Text = "btnSprzedazSkRaportTekst";
            this.btnSprzedazSkRaportTekst.UseVisualStyleBackColor = true;
            this.btnSprzedazSkRaportTekst.Click += new global::System.EventHandler(this.btnSprzedazSkRaportTekst_Click);
            // 
            // btnSprzedazSkRaportNeplatnyDoklad
            // 
            this.btnSprzedazSkRaportNeplatnyDoklad.Location = new global::System.Drawing.Point(715, 345);
            this.btnSprzedazSkRaportNeplatnyDoklad.Name = "btnSprzedazSkRaportNeplatnyDoklad";
            this.btnSprzedazSkRaportNeplatnyDoklad.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkRaportNeplatnyDoklad.TabIndex = 36;
            this.btnSprzedazSkRaportNeplatnyDoklad.Text = "btnSprzedazSkRaportNeplatnyDoklad";
            this.btnSprzedazSkRaportNeplatnyDoklad.UseVisualStyleBackColor = true;
            this.btnSprzedazSkRaportNeplatnyDoklad.Click += new global::System.EventHandler(this.btnSprzedazSkRaportNeplatnyDoklad_Click);
            // 
            // btnSprzedazSkWplataWyplata
            // 
            this.btnSprzedazSkWplataWyplata.Location = new global::System.Drawing.Point(715, 318);
            this.btnSprzedazSkWplataWyplata.Name = "btnSprzedazSkWplataWyplata";
            this.btnSprzedazSkWplataWyplata.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkWplataWyplata.TabIndex = 35;
            this.btnSprzedazSkWplataWyplata.Text = "btnSprzedazSkWplataWyplata";
            this.btnSprzedazSkWplataWyplata.UseVisualStyleBackColor = true;
            this.btnSprzedazSkWplataWyplata.Click += new global::System.EventHandler(this.btnSprzedazSkWplataWyplata_Click);
            // 
            // btnSprzedazSkPlatnoscFVatExt
            // 
            this.btnSprzedazSkPlatnoscFVatExt.Location = new global::System.Drawing.Point(715, 291);
            this.btnSprzedazSkPlatnoscFVatExt.Name = "btnSprzedazSkPlatnoscFVatExt";
            this.btnSprzedazSkPlatnoscFVatExt.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkPlatnoscFVatExt.TabIndex = 34;
            this.btnSprzedazSkPlatnoscFVatExt.Text = "btnSprzedazSkPlatnoscFVatExt";
            this.btnSprzedazSkPlatnoscFVatExt.UseVisualStyleBackColor = true;
            this.btnSprzedazSkPlatnoscFVatExt.Click += new global::System.EventHandler(this.btnSprzedazSkPlatnoscFVatExt_Click);
            // 
            // btnSprzedazSkPlatnoscFVat
            // 
            this.btnSprzedazSkPlatnoscFVat.Location = new global::System.Drawing.Point(715, 264);
            this.btnSprzedazSkPlatnoscFVat.Name = "btnSprzedazSkPlatnoscFVat";
            this.btnSprzedazSkPlatnoscFVat.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkPlatnoscFVat.TabIndex = 33;
            this.btnSprzedazSkPlatnoscFVat.Text = "btnSprzedazSkPlatnoscFVat";
            this.btnSprzedazSkPlatnoscFVat.UseVisualStyleBackColor = true;
            this.btnSprzedazSkPlatnoscFVat.Click += new global::System.EventHandler(this.btnSprzedazSkPlatnoscFVat_Click);
            // 
            // btnSprzedazSkZwrotOpakowan
            // 
            this.btnSprzedazSkZwrotOpakowan.Location = new global::System.Drawing.Point(715, 237);
            this.btnSprzedazSkZwrotOpakowan.Name = "btnSprzedazSkZwrotOpakowan";
            this.btnSprzedazSkZwrotOpakowan.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkZwrotOpakowan.TabIndex = 32;
            this.btnSprzedazSkZwrotOpakowan.Text = "btnSprzedazSkZwrotOpakowan";
            this.btnSprzedazSkZwrotOpakowan.UseVisualStyleBackColor = true;
            this.btnSprzedazSkZwrotOpakowan.Click += new global::System.EventHandler(this.btnSprzedazSkZwrotOpakowan_Click);
            // 
            // btnSprzedazSkOtworzZwrot
            // 
            this.btnSprzedazSkOtworzZwrot.Location = new global::System.Drawing.Point(715, 210);
            this.btnSprzedazSkOtworzZwrot.Name = "btnSprzedazSkOtworzZwrot";
            this.btnSprzedazSkOtworzZwrot.Size = new global::System.Drawing.Size(217, 21);
            this.btnSprzedazSkOtworzZwrot.TabIndex = 31;
            this.btnSprzedazSkOtworzZwrot.Text = "btnSprzedazSkOtworzZwrot";
            this.btnSprzedazSkOtworzZwrot.UseVisualStyleBackColor = true;
            this.btnSprzedazSkOtworzZwrot.Click += new global::System.EventHandler(this.btnSprzedazSkOtworzZwrot_Click);
            // 
            // btnSprzedazParagonPrzykladAnulowany
            // 
            this.btnSprzedazParagonPrzykladAnulowany.Location = new global::System.Drawing.Point(826, 107);
            this.btnSprzedazParagonPrzykladAnulowany.Name = "btnSprzedazParagonPrzykladAnulowany";
            this.btnSprzedazParagonPrzykladAnulowany.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazParagonPrzykladAnulowany.TabIndex = 30;
            this.btnSprzedazParagonPrzykladAnulowany.Text = "Przykładowy Paragon Anulowany";
            this.btnSprzedazParagonPrzykladAnulowany.UseVisualStyleBackColor = true;
            this.btnSprzedazParagonPrzykladAnulowany.Click += new global::System.EventHandler(this.btnSprzedazParagonPrzykladAnulowany_Click);
            // 
            // btnSprzedazRozliczenieZaliczki
            // 
            this.btnSprzedazRozliczenieZaliczki.Location = new global::System.Drawing.Point(114, 211);
            this.btnSprzedazRozliczenieZaliczki.Name = "btnSprzedazRozliczenieZaliczki";
            this.btnSprzedazRozliczenieZaliczki.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazRozliczenieZaliczki.TabIndex = 29;
            this.btnSprzedazRozliczenieZaliczki.Text = "Rozliczenie Zaliczki";
            this.btnSprzedazRozliczenieZaliczki.UseVisualStyleBackColor = true;
            this.btnSprzedazRozliczenieZaliczki.Visible = false;
            this.btnSprzedazRozliczenieZaliczki.Click += new global::System.EventHandler(this.btnSprzedazRozliczenieZaliczki_Click);
            // 
            // btnSprzedazParagonBezWydruku
            // 
            this.btnSprzedazParagonBezWydruku.Location = new global::System.Drawing.Point(3, 211);
            this.btnSprzedazParagonBezWydruku.Name = "btnSprzedazParagonBezWydruku";
            this.btnSprzedazParagonBezWydruku.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazParagonBezWydruku.TabIndex = 28;
            this.btnSprzedazParagonBezWydruku.Text = "Otwarcie Paragonu (Bez Wydruku)";
            this.btnSprzedazParagonBezWydruku.UseVisualStyleBackColor = true;
            this.btnSprzedazParagonBezWydruku.Visible = false;
            this.btnSprzedazParagonBezWydruku.Click += new global::System.EventHandler(this.btnSprzedazParagonBezWydruku_Click);
            // 
            // grpSprzedazNiefiskKaucja
            // 
            this.grpSprzedazNiefiskKaucja.Controls.Add(this.btnSprzedazZwrotKoniec);
            this.grpSprzedazNiefiskKaucja.Controls.Add(this.btnSprzedazZwrotPozycja);
            this.grpSprzedazNiefiskKaucja.Controls.Add(this.btnSprzedazZwrotStart);
            this.grpSprzedazNiefiskKaucja.Location = new global::System.Drawing.Point(-3, 296);
            this.grpSprzedazNiefiskKaucja.Name = "grpSprzedazNiefiskKaucja";
            this.grpSprzedazNiefiskKaucja.Size = new global::System.Drawing.Size(345, 77);
            this.grpSprzedazNiefiskKaucja.TabIndex = 27;
            this.grpSprzedazNiefiskKaucja.TabStop = false;
            this.grpSprzedazNiefiskKaucja.Text = "Niefiskalny Zwrot Opakowań";
            // 
            // btnSprzedazZwrotKoniec
            // 
            this.btnSprzedazZwrotKoniec.Location = new global::System.Drawing.Point(228, 19);
            this.btnSprzedazZwrotKoniec.Name = "btnSprzedazZwrotKoniec";
            this.btnSprzedazZwrotKoniec.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazZwrotKoniec.TabIndex = 30;
            this.btnSprzedazZwrotKoniec.Text = "Zamknięcie Rozliczenia";
            this.btnSprzedazZwrotKoniec.UseVisualStyleBackColor = true;
            this.btnSprzedazZwrotKoniec.Click += new global::System.EventHandler(this.btnSprzedazZwrotKoniec_Click);
            // 
            // btnSprzedazZwrotPozycja
            // 
            this.btnSprzedazZwrotPozycja.Location = new global::System.Drawing.Point(117, 19);
            this.btnSprzedazZwrotPozycja.Name = "btnSprzedazZwrotPozycja";
            this.btnSprzedazZwrotPozycja.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazZwrotPozycja.TabIndex = 29;
            this.btnSprzedazZwrotPozycja.Text = "Rozliczenie Opakowań";
            this.btnSprzedazZwrotPozycja.UseVisualStyleBackColor = true;
            this.btnSprzedazZwrotPozycja.Click += new global::System.EventHandler(this.btnSprzedazZwrotPozycja_Click);
            // 
            // btnSprzedazZwrotStart
            // 
            this.btnSprzedazZwrotStart.Location = new global::System.Drawing.Point(6, 19);
            this.btnSprzedazZwrotStart.Name = "btnSprzedazZwrotStart";
            this.btnSprzedazZwrotStart.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazZwrotStart.TabIndex = 28;
            this.btnSprzedazZwrotStart.Text = "Otwarcie Rozliczenia";
            this.btnSprzedazZwrotStart.UseVisualStyleBackColor = true;
            this.btnSprzedazZwrotStart.Click += new global::System.EventHandler(this.btnSprzedazZwrotStart_Click);
            // 
            // btnSprzedazZaliczka
            // 
            this.btnSprzedazZaliczka.Location = new global::System.Drawing.Point(114, 159);
            this.btnSprzedazZaliczka.Name = "btnSprzedazZaliczka";
            this.btnSprzedazZaliczka.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazZaliczka.TabIndex = 26;
            this.btnSprzedazZaliczka.Text = "Zaliczka";
            this.btnSprzedazZaliczka.UseVisualStyleBackColor = true;
            this.btnSprzedazZaliczka.Click += new global::System.EventHandler(this.btnSprzedazZaliczka_Click);
            // 
            // btnSprzedazRozliczenieObce
            // 
            this.btnSprzedazRozliczenieObce.Location = new global::System.Drawing.Point(447, 263);
            this.btnSprzedazRozliczenieObce.Name = "btnSprzedazRozliczenieObce";
            this.btnSprzedazRozliczenieObce.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazRozliczenieObce.TabIndex = 25;
            this.btnSprzedazRozliczenieObce.Text = "Reszta w Walucie";
            this.btnSprzedazRozliczenieObce.UseVisualStyleBackColor = true;
            this.btnSprzedazRozliczenieObce.Click += new global::System.EventHandler(this.btnSprzedazRozliczenieObce_Click);
            // 
            // btnSprzedazRabatPodw
            // 
            this.btnSprzedazRabatPodw.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSprzedazRabatPodw.Location = new global::System.Drawing.Point(225, 3);
            this.btnSprzedazRabatPodw.Name = "btnSprzedazRabatPodw";
            this.btnSprzedazRabatPodw.Size = new global::System.Drawing.Size(111, 104);
            this.btnSprzedazRabatPodw.TabIndex = 24;
            this.btnSprzedazRabatPodw.Text = "Rabat Podwyższenie";
            this.btnSprzedazRabatPodw.UseVisualStyleBackColor = true;
            this.btnSprzedazRabatPodw.Click += new global::System.EventHandler(this.btnSprzedazRabatPodw_Click);
            // 
            // btnSprzedazZakonczenieFVat
            // 
            this.btnSprzedazZakonczenieFVat.Location = new global::System.Drawing.Point(558, 55);
            this.btnSprzedazZakonczenieFVat.Name = "btnSprzedazZakonczenieFVat";
            this.btnSprzedazZakonczenieFVat.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazZakonczenieFVat.TabIndex = 20;
            this.btnSprzedazZakonczenieFVat.Text = "Zakończenie Faktury";
            this.btnSprzedazZakonczenieFVat.UseVisualStyleBackColor = true;
            this.btnSprzedazZakonczenieFVat.Click += new global::System.EventHandler(this.btnSprzedazZakonczenieFVat_Click);
            // 
            // btnSprzedazParagonPrzyklad
            // 
            this.btnSprzedazParagonPrzyklad.Location = new global::System.Drawing.Point(826, 3);
            this.btnSprzedazParagonPrzyklad.Name = "btnSprzedazParagonPrzyklad";
            this.btnSprzedazParagonPrzyklad.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazParagonPrzyklad.TabIndex = 14;
            this.btnSprzedazParagonPrzyklad.Text = "Przykładowy Paragon";
            this.btnSprzedazParagonPrzyklad.UseVisualStyleBackColor = true;
            this.btnSprzedazParagonPrzyklad.Click += new global::System.EventHandler(this.btnSprzedazParagonPrzyklad_Click);
            // 
            // btnSprzedazFVatPrzyklad
            // 
            this.btnSprzedazFVatPrzyklad.Location = new global::System.Drawing.Point(826, 55);
            this.btnSprzedazFVatPrzyklad.Name = "btnSprzedazFVatPrzyklad";
            this.btnSprzedazFVatPrzyklad.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazFVatPrzyklad.TabIndex = 16;
            this.btnSprzedazFVatPrzyklad.Text = "Przykładowa Faktura";
            this.btnSprzedazFVatPrzyklad.UseVisualStyleBackColor = true;
            this.btnSprzedazFVatPrzyklad.Click += new global::System.EventHandler(this.btnSprzedazFVatPrzyklad_Click);
            // 
            // btnSprzedazAnulujPozycje
            // 
            this.btnSprzedazAnulujPozycje.Location = new global::System.Drawing.Point(114, 107);
            this.btnSprzedazAnulujPozycje.Name = "btnSprzedazAnulujPozycje";
            this.btnSprzedazAnulujPozycje.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazAnulujPozycje.TabIndex = 2;
            this.btnSprzedazAnulujPozycje.Text = "Anulowanie Pozycji";
            this.btnSprzedazAnulujPozycje.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.btnSprzedazAnulujPozycje.UseVisualStyleBackColor = true;
            this.btnSprzedazAnulujPozycje.Click += new global::System.EventHandler(this.btnSprzedazAnulujPozycje_Click);
            // 
            // btnSprzedazOtwarcieParagonu
            // 
            this.btnSprzedazOtwarcieParagonu.Location = new global::System.Drawing.Point(3, 3);
            this.btnSprzedazOtwarcieParagonu.Name = "btnSprzedazOtwarcieParagonu";
            this.btnSprzedazOtwarcieParagonu.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazOtwarcieParagonu.TabIndex = 0;
            this.btnSprzedazOtwarcieParagonu.Text = "Otwarcie Paragonu";
            this.btnSprzedazOtwarcieParagonu.UseVisualStyleBackColor = true;
            this.btnSprzedazOtwarcieParagonu.Click += new global::System.EventHandler(this.btnSprzedazOtwarcieParagonu_Click);
            // 
            // btnSprzedazAnuluj
            // 
            this.btnSprzedazAnuluj.Location = new global::System.Drawing.Point(558, 107);
            this.btnSprzedazAnuluj.Name = "btnSprzedazAnuluj";
            this.btnSprzedazAnuluj.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazAnuluj.TabIndex = 9;
            this.btnSprzedazAnuluj.Text = "Anulowanie Paragonu/Faktury";
            this.btnSprzedazAnuluj.UseVisualStyleBackColor = true;
            this.btnSprzedazAnuluj.Click += new global::System.EventHandler(this.btnSprzedazAnuluj_Click);
            // 
            // btnSprzedazZakonczenie
            // 
            this.btnSprzedazZakonczenie.Location = new global::System.Drawing.Point(558, 3);
            this.btnSprzedazZakonczenie.Name = "btnSprzedazZakonczenie";
            this.btnSprzedazZakonczenie.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazZakonczenie.TabIndex = 13;
            this.btnSprzedazZakonczenie.Text = "Zakończenie Paragonu";
            this.btnSprzedazZakonczenie.UseVisualStyleBackColor = true;
            this.btnSprzedazZakonczenie.Click += new global::System.EventHandler(this.btnSprzedazZakonczenie_Click);
            // 
            // btnSprzedazOtwarcieFVat
            // 
            this.btnSprzedazOtwarcieFVat.Location = new global::System.Drawing.Point(3, 55);
            this.btnSprzedazOtwarcieFVat.Name = "btnSprzedazOtwarcieFVat";
            this.btnSprzedazOtwarcieFVat.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazOtwarcieFVat.TabIndex = 0;
            this.btnSprzedazOtwarcieFVat.Text = "Otwarcie Faktury";
            this.btnSprzedazOtwarcieFVat.UseVisualStyleBackColor = true;
            this.btnSprzedazOtwarcieFVat.Click += new global::System.EventHandler(this.btnSprzedazOtwarcieFVat_Click);
            // 
            // btnSprzedazPrzeliczenieWaluty
            // 
            this.btnSprzedazPrzeliczenieWaluty.Location = new global::System.Drawing.Point(447, 107);
            this.btnSprzedazPrzeliczenieWaluty.Name = "btnSprzedazPrzeliczenieWaluty";
            this.btnSprzedazPrzeliczenieWaluty.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazPrzeliczenieWaluty.TabIndex = 11;
            this.btnSprzedazPrzeliczenieWaluty.Text = "Przeliczenie Waluty";
            this.btnSprzedazPrzeliczenieWaluty.UseVisualStyleBackColor = true;
            this.btnSprzedazPrzeliczenieWaluty.Click += new global::System.EventHandler(this.btnSprzedazPrzeliczenieWaluty_Click);
            // 
            // btnSprzedazPlatnoscWalua
            // 
            this.btnSprzedazPlatnoscWalua.Location = new global::System.Drawing.Point(447, 55);
            this.btnSprzedazPlatnoscWalua.Name = "btnSprzedazPlatnoscWalua";
            this.btnSprzedazPlatnoscWalua.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazPlatnoscWalua.TabIndex = 12;
            this.btnSprzedazPlatnoscWalua.Text = "Płatność Walutą";
            this.btnSprzedazPlatnoscWalua.UseVisualStyleBackColor = true;
            this.btnSprzedazPlatnoscWalua.Click += new global::System.EventHandler(this.btnSprzedazPlatnoscWalua_Click);
            // 
            // btnSprzedazNabywcaNIP
            // 
            this.btnSprzedazNabywcaNIP.Location = new global::System.Drawing.Point(3, 107);
            this.btnSprzedazNabywcaNIP.Name = "btnSprzedazNabywcaNIP";
            this.btnSprzedazNabywcaNIP.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazNabywcaNIP.TabIndex = 19;
            this.btnSprzedazNabywcaNIP.Text = "NIP Nabywcy";
            this.btnSprzedazNabywcaNIP.UseVisualStyleBackColor = true;
            this.btnSprzedazNabywcaNIP.Click += new global::System.EventHandler(this.btnSprzedazNabywcaNIP_Click);
            // 
            // btnSprzedazNabywcaNazwa
            // 
            this.btnSprzedazNabywcaNazwa.Location = new global::System.Drawing.Point(3, 159);
            this.btnSprzedazNabywcaNazwa.Name = "btnSprzedazNabywcaNazwa";
            this.btnSprzedazNabywcaNazwa.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazNabywcaNazwa.TabIndex = 18;
            this.btnSprzedazNabywcaNazwa.Text = "Dane Nabywcy";
            this.btnSprzedazNabywcaNazwa.UseVisualStyleBackColor = true;
            this.btnSprzedazNabywcaNazwa.Click += new global::System.EventHandler(this.btnSprzedazNabywcaNazwa_Click);
            // 
            // btnSprzedazNowaPozycja
            // 
            this.btnSprzedazNowaPozycja.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSprzedazNowaPozycja.Location = new global::System.Drawing.Point(114, 3);
            this.btnSprzedazNowaPozycja.Name = "btnSprzedazNowaPozycja";
            this.btnSprzedazNowaPozycja.Size = new global::System.Drawing.Size(111, 104);
            this.btnSprzedazNowaPozycja.TabIndex = 16;
            this.btnSprzedazNowaPozycja.Text = "Pozycja Sprzedaży";
            this.btnSprzedazNowaPozycja.UseVisualStyleBackColor = true;
            this.btnSprzedazNowaPozycja.Click += new global::System.EventHandler(this.btnSprzedazNowaPozycja_Click);
            // 
            // btnSprzedazKaucja
            // 
            this.btnSprzedazKaucja.Location = new global::System.Drawing.Point(447, 159);
            this.btnSprzedazKaucja.Name = "btnSprzedazKaucja";
            this.btnSprzedazKaucja.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazKaucja.TabIndex = 3;
            this.btnSprzedazKaucja.Text = "Kaucja";
            this.btnSprzedazKaucja.UseVisualStyleBackColor = true;
            this.btnSprzedazKaucja.Click += new global::System.EventHandler(this.btnSprzedazKaucja_Click);
            // 
            // btnSprzedazStopka
            // 
            this.btnSprzedazStopka.Location = new global::System.Drawing.Point(447, 211);
            this.btnSprzedazStopka.Name = "btnSprzedazStopka";
            this.btnSprzedazStopka.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazStopka.TabIndex = 10;
            this.btnSprzedazStopka.Text = "Stopka";
            this.btnSprzedazStopka.UseVisualStyleBackColor = true;
            this.btnSprzedazStopka.Click += new global::System.EventHandler(this.btnSprzedazStopka_Click);
            // 
            // btnSprzedazPlatnosc
            // 
            this.btnSprzedazPlatnosc.Location = new global::System.Drawing.Point(447, 3);
            this.btnSprzedazPlatnosc.Name = "btnSprzedazPlatnosc";
            this.btnSprzedazPlatnosc.Size = new global::System.Drawing.Size(111, 52);
            this.btnSprzedazPlatnosc.TabIndex = 8;
            this.btnSprzedazPlatnosc.Text = "Płatność";
            this.btnSprzedazPlatnosc.UseVisualStyleBackColor = true;
            this.btnSprzedazPlatnosc.Click += new global::System.EventHandler(this.btnSprzedazPlatnosc_Click);
            // 
            // btnSprzedazPodsumowanie
            // 
            this.btnSprzedazPodsumowanie.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSprzedazPodsumowanie.Location = new global::System.Drawing.Point(336, 3);
            this.btnSprzedazPodsumowanie.Name = "btnSprzedazPodsumowanie";
            this.btnSprzedazPodsumowanie.Size = new global::System.Drawing.Size(111, 104);
            this.btnSprzedazPodsumowanie.TabIndex = 7;
            this.btnSprzedazPodsumowanie.Text = "Podsumowanie";
            this.btnSprzedazPodsumowanie.UseVisualStyleBackColor = true;
            this.btnSprzedazPodsumowanie.Click += new global::System.EventHandler(this.btnSprzedazPodsumowanie_Click);
            // 
            // tabPage_raporty
            // 
            this.tabPage_raporty.BackColor = global::System.Drawing.SystemColors.Control;
            this.tabPage_raporty.Controls.Add(this.btnRaportEJ);
            this.tabPage_raporty.Controls.Add(this.btnTotSetting);
            this.tabPage_raporty.Controls.Add(this.btnTotCounter);
            this.tabPage_raporty.Controls.Add(this.btnTotFVat);
            this.tabPage_raporty.Controls.Add(this.btnTotParagon);
            this.tabPage_raporty.Controls.Add(this.labTotalizery);
            this.tabPage_raporty.Controls.Add(this.btnStatusDaneDrukarki);
            this.tabPage_raporty.Controls.Add(this.btnStatusStawki);
            this.tabPage_raporty.Controls.Add(this.btnStatusCzas);
            this.tabPage_raporty.Controls.Add(this.btnStatusOnline);
            this.tabPage_raporty.Controls.Add(this.btnRaportZdarzen);
            this.tabPage_raporty.Controls.Add(this.btnStatusWewnetrzny);
            this.tabPage_raporty.Controls.Add(this.btnRaportRozliczeniowy);
            this.tabPage_raporty.Controls.Add(this.labStatusy);
            this.tabPage_raporty.Controls.Add(this.btnRaportZmianStawekVat);
            this.tabPage_raporty.Controls.Add(this.btnStatusRozszerzony);
            this.tabPage_raporty.Controls.Add(this.btnRaportKasowaniaRAM);
            this.tabPage_raporty.Controls.Add(this.labRaporty);
            this.tabPage_raporty.Controls.Add(this.btnRaportMiesieczny);
            this.tabPage_raporty.Controls.Add(this.btnStatusDlugi);
            this.tabPage_raporty.Controls.Add(this.btnRaportTowarowZablokowanych);
            this.tabPage_raporty.Controls.Add(this.grpRaportyZdarzen);
            this.tabPage_raporty.Controls.Add(this.btnRaportSumaryczny);
            this.tabPage_raporty.Controls.Add(this.groupBox_Statusy);
            this.tabPage_raporty.Controls.Add(this.btnRaportInformacyjny);
            this.tabPage_raporty.Controls.Add(this.groupBox_raporty);
            this.tabPage_raporty.Controls.Add(this.btnRaportDobowyWymuszony);
            this.tabPage_raporty.Controls.Add(this.btnRaportDobowy);
            this.tabPage_raporty.Controls.Add(this.btnRaportSzczegolowy);
            this.tabPage_raporty.Location = new global::System.Drawing.Point(4, 22);
            this.tabPage_raporty.Name = "tabPage_raporty";
            this.tabPage_raporty.Size = new global::System.Drawing.Size(939, 426);
            this.tabPage_raporty.TabIndex = 3;
            this.tabPage_raporty.Text = "RAPORTY I STATUSY";
            // 
            // btnRaportEJ
            // 
            this.btnRaportEJ.Location = new global::System.Drawing.Point(573, 76);
            this.btnRaportEJ.Name = "btnRaportEJ";
            this.btnRaportEJ.Size = new global::System.Drawing.Size(75, 23);
            this.btnRaportEJ.TabIndex = 22;
            this.btnRaportEJ.Text = "btnRaportEJ";
            this.btnRaportEJ.UseVisualStyleBackColor = true;
            this.btnRaportEJ.Click += new global::System.EventHandler(this.btnRaportEJ_Click);
            // 
            // btnTotSetting
            // 
            this.btnTotSetting.Location = new global::System.Drawing.Point(453, 396);
            this.btnTotSetting.Name = "btnTotSetting";
            this.btnTotSetting.Size = new global::System.Drawing.Size(75, 23);
            this.btnTotSetting.TabIndex = 21;
            this.btnTotSetting.Text = "btnTotSetting";
            this.btnTotSetting.UseVisualStyleBackColor = true;
            this.btnTotSetting.Click += new global::System.EventHandler(this.btnTotSetting_Click);
            // 
            // btnTotCounter
            // 
            this.btnTotCounter.Location = new global::System.Drawing.Point(372, 396);
            this.btnTotCounter.Name = "btnTotCounter";
            this.btnTotCounter.Size = new global::System.Drawing.Size(75, 23);
            this.btnTotCounter.TabIndex = 20;
            this.btnTotCounter.Text = "btnTotCounter";
            this.btnTotCounter.UseVisualStyleBackColor = true;
            this.btnTotCounter.Click += new global::System.EventHandler(this.btnTotCounter_Click);
            // 
            // btnTotFVat
            // 
            this.btnTotFVat.Location = new global::System.Drawing.Point(453, 367);
            this.btnTotFVat.Name = "btnTotFVat";
            this.btnTotFVat.Size = new global::System.Drawing.Size(75, 23);
            this.btnTotFVat.TabIndex = 19;
            this.btnTotFVat.Text = "btnTotFVat";
            this.btnTotFVat.UseVisualStyleBackColor = true;
            this.btnTotFVat.Click += new global::System.EventHandler(this.btnTotFVat_Click);
            // 
            // btnTotParagon
            // 
            this.btnTotParagon.Location = new global::System.Drawing.Point(372, 367);
            this.btnTotParagon.Name = "btnTotParagon";
            this.btnTotParagon.Size = new global::System.Drawing.Size(75, 23);
            this.btnTotParagon.TabIndex = 18;
            this.btnTotParagon.Text = "btnTotParagon";
            this.btnTotParagon.UseVisualStyleBackColor = true;
            this.btnTotParagon.Click += new global::System.EventHandler(this.btnTotParagon_Click);
            // 
            // labTotalizery
            // 
            this.labTotalizery.AutoSize = true;
            this.labTotalizery.Location = new global::System.Drawing.Point(468, 324);
            this.labTotalizery.Name = "labTotalizery";
            this.labTotalizery.Size = new global::System.Drawing.Size(66, 13);
            this.labTotalizery.TabIndex = 17;
            this.labTotalizery.Text = "labTotalizery";
            // 
            // btnStatusDaneDrukarki
            // 
            this.btnStatusDaneDrukarki.Location = new global::System.Drawing.Point(235, 288);
            this.btnStatusDaneDrukarki.Name = "btnStatusDaneDrukarki";
            this.btnStatusDaneDrukarki.Size = new global::System.Drawing.Size(111, 23);
            this.btnStatusDaneDrukarki.TabIndex = 16;
            this.btnStatusDaneDrukarki.Text = "btnStatusDaneDrukarki";
            this.btnStatusDaneDrukarki.UseVisualStyleBackColor = true;
            this.btnStatusDaneDrukarki.Click += new global::System.EventHandler(this.btnStatusDaneDrukarki_Click);
            // 
            // btnStatusStawki
            // 
            this.btnStatusStawki.Location = new global::System.Drawing.Point(124, 288);
            this.btnStatusStawki.Name = "btnStatusStawki";
            this.btnStatusStawki.Size = new global::System.Drawing.Size(111, 23);
            this.btnStatusStawki.TabIndex = 15;
            this.btnStatusStawki.Text = "btnStatusStawki";
            this.btnStatusStawki.UseVisualStyleBackColor = true;
            this.btnStatusStawki.Click += new global::System.EventHandler(this.btnStatusStawki_Click);
            // 
            // btnStatusCzas
            // 
            this.btnStatusCzas.Location = new global::System.Drawing.Point(13, 288);
            this.btnStatusCzas.Name = "btnStatusCzas";
            this.btnStatusCzas.Size = new global::System.Drawing.Size(111, 23);
            this.btnStatusCzas.TabIndex = 14;
            this.btnStatusCzas.Text = "btnStatusCzas";
            this.btnStatusCzas.UseVisualStyleBackColor = true;
            this.btnStatusCzas.Click += new global::System.EventHandler(this.btnStatusCzas_Click);
            // 
            // btnStatusOnline
            // 
            this.btnStatusOnline.Location = new global::System.Drawing.Point(346, 215);
            this.btnStatusOnline.Name = "btnStatusOnline";
            this.btnStatusOnline.Size = new global::System.Drawing.Size(111, 23);
            this.btnStatusOnline.TabIndex = 13;
            this.btnStatusOnline.Text = "btnStatusOnline";
            this.btnStatusOnline.UseVisualStyleBackColor = true;
            this.btnStatusOnline.Click += new global::System.EventHandler(this.btnStatusOnline_Click);
            // 
            // btnRaportZdarzen
            // 
            this.btnRaportZdarzen.Location = new global::System.Drawing.Point(567, 18);
            this.btnRaportZdarzen.Name = "btnRaportZdarzen";
            this.btnRaportZdarzen.Size = new global::System.Drawing.Size(111, 52);
            this.btnRaportZdarzen.TabIndex = 7;
            this.btnRaportZdarzen.Text = "Raport Zdarzeń";
            this.btnRaportZdarzen.UseVisualStyleBackColor = true;
            this.btnRaportZdarzen.Click += new global::System.EventHandler(this.btnRaportZdarzen_Click);
            // 
            // btnStatusWewnetrzny
            // 
            this.btnStatusWewnetrzny.Location = new global::System.Drawing.Point(235, 215);
            this.btnStatusWewnetrzny.Name = "btnStatusWewnetrzny";
            this.btnStatusWewnetrzny.Size = new global::System.Drawing.Size(111, 52);
            this.btnStatusWewnetrzny.TabIndex = 9;
            this.btnStatusWewnetrzny.Text = "Status Wewnętrzny";
            this.btnStatusWewnetrzny.UseVisualStyleBackColor = true;
            this.btnStatusWewnetrzny.Click += new global::System.EventHandler(this.btnStatusWewnetrzny_Click);
            // 
            // btnRaportRozliczeniowy
            // 
            this.btnRaportRozliczeniowy.Location = new global::System.Drawing.Point(457, 76);
            this.btnRaportRozliczeniowy.Name = "btnRaportRozliczeniowy";
            this.btnRaportRozliczeniowy.Size = new global::System.Drawing.Size(110, 52);
            this.btnRaportRozliczeniowy.TabIndex = 8;
            this.btnRaportRozliczeniowy.Text = "Raport Rozliczeniowy";
            this.btnRaportRozliczeniowy.UseVisualStyleBackColor = true;
            this.btnRaportRozliczeniowy.Click += new global::System.EventHandler(this.btnRaportRozliczeniowy_Click);
            // 
            // labStatusy
            // 
            this.labStatusy.AutoSize = true;
            this.labStatusy.Location = new global::System.Drawing.Point(468, 298);
            this.labStatusy.Name = "labStatusy";
            this.labStatusy.Size = new global::System.Drawing.Size(56, 13);
            this.labStatusy.TabIndex = 12;
            this.labStatusy.Text = "labStatusy";
            // 
            // btnRaportZmianStawekVat
            // 
            this.btnRaportZmianStawekVat.Location = new global::System.Drawing.Point(346, 76);
            this.btnRaportZmianStawekVat.Name = "btnRaportZmianStawekVat";
            this.btnRaportZmianStawekVat.Size = new global::System.Drawing.Size(111, 52);
            this.btnRaportZmianStawekVat.TabIndex = 7;
            this.btnRaportZmianStawekVat.Text = "Raport Zmian Stawek Vat";
            this.btnRaportZmianStawekVat.UseVisualStyleBackColor = true;
            this.btnRaportZmianStawekVat.Click += new global::System.EventHandler(this.btnRaportZmianStawekVat_Click);
            // 
            // btnStatusRozszerzony
            // 
            this.btnStatusRozszerzony.Location = new global::System.Drawing.Point(124, 215);
            this.btnStatusRozszerzony.Name = "btnStatusRozszerzony";
            this.btnStatusRozszerzony.Size = new global::System.Drawing.Size(111, 52);
            this.btnStatusRozszerzony.TabIndex = 8;
            this.btnStatusRozszerzony.Text = "Status Rozszerzony";
            this.btnStatusRozszerzony.UseVisualStyleBackColor = true;
            this.btnStatusRozszerzony.Click += new global::System.EventHandler(this.btnStatusRozszerzony_Click);
            // 
            // btnRaportKasowaniaRAM
            // 
            this.btnRaportKasowaniaRAM.Location = new global::System.Drawing.Point(235, 76);
            this.btnRaportKasowaniaRAM.Name = "btnRaportKasowaniaRAM";
            this.btnRaportKasowaniaRAM.Size = new global::System.Drawing.Size(111, 52);
            this.btnRaportKasowaniaRAM.TabIndex = 6;
            this.btnRaportKasowaniaRAM.Text = "Kasowania RAM";
            this.btnRaportKasowaniaRAM.UseVisualStyleBackColor = true;
            this.btnRaportKasowaniaRAM.Click += new global::System.EventHandler(this.btnRaportKasowaniaRAM_Click);
            // 
            // labRaporty
            // 
            this.labRaporty.AutoSize = true;
            this.labRaporty.Location = new global::System.Drawing.Point(468, 276);
            this.labRaporty.Name = "labRaporty";
            this.labRaporty.Size = new global::System.Drawing.Size(58, 13);
            this.labRaporty.TabIndex = 11;
            this.labRaporty.Text = "labRaporty";
            // 
            // btnRaportMiesieczny
            // 
            this.btnRaportMiesieczny.Location = new global::System.Drawing.Point(346, 18);
            this.btnRaportMiesieczny.Name = "btnRaportMiesieczny";
            this.btnRaportMiesieczny.Size = new global::System.Drawing.Size(111, 52);
            this.btnRaportMiesieczny.TabIndex = 3;
            this.btnRaportMiesieczny.Text = "Raport Miesięczny";
            this.btnRaportMiesieczny.UseVisualStyleBackColor = true;
            this.btnRaportMiesieczny.Click += new global::System.EventHandler(this.btnRaportMiesieczny_Click);
            // 
            // btnStatusDlugi
            // 
            this.btnStatusDlugi.Location = new global::System.Drawing.Point(13, 215);
            this.btnStatusDlugi.Name = "btnStatusDlugi";
            this.btnStatusDlugi.Size = new global::System.Drawing.Size(111, 52);
            this.btnStatusDlugi.TabIndex = 7;
            this.btnStatusDlugi.Text = "Status Długi";
            this.btnStatusDlugi.UseVisualStyleBackColor = true;
            this.btnStatusDlugi.Click += new global::System.EventHandler(this.btnStatusDlugi_Click);
            // 
            // btnRaportTowarowZablokowanych
            // 
            this.btnRaportTowarowZablokowanych.Location = new global::System.Drawing.Point(124, 76);
            this.btnRaportTowarowZablokowanych.Name = "btnRaportTowarowZablokowanych";
            this.btnRaportTowarowZablokowanych.Size = new global::System.Drawing.Size(111, 52);
            this.btnRaportTowarowZablokowanych.TabIndex = 5;
            this.btnRaportTowarowZablokowanych.Text = "Towarów Zablokowanych";
            this.btnRaportTowarowZablokowanych.UseVisualStyleBackColor = true;
            this.btnRaportTowarowZablokowanych.Click += new global::System.EventHandler(this.btnRaportTowarowZablokowanych_Click);
            // 
            // grpRaportyZdarzen
            // 
            this.grpRaportyZdarzen.Location = new global::System.Drawing.Point(542, 258);
            this.grpRaportyZdarzen.Name = "grpRaportyZdarzen";
            this.grpRaportyZdarzen.Size = new global::System.Drawing.Size(122, 139);
            this.grpRaportyZdarzen.TabIndex = 10;
            this.grpRaportyZdarzen.TabStop = false;
            this.grpRaportyZdarzen.Text = "Raporty Fiskalne";
            this.grpRaportyZdarzen.Visible = false;
            // 
            // btnRaportSumaryczny
            // 
            this.btnRaportSumaryczny.Location = new global::System.Drawing.Point(457, 18);
            this.btnRaportSumaryczny.Name = "btnRaportSumaryczny";
            this.btnRaportSumaryczny.Size = new global::System.Drawing.Size(110, 52);
            this.btnRaportSumaryczny.TabIndex = 4;
            this.btnRaportSumaryczny.Text = "Raport Sumaryczny";
            this.btnRaportSumaryczny.UseVisualStyleBackColor = true;
            this.btnRaportSumaryczny.Click += new global::System.EventHandler(this.btnRaportSumaryczny_Click);
            // 
            // groupBox_Statusy
            // 
            this.groupBox_Statusy.Location = new global::System.Drawing.Point(642, 198);
            this.groupBox_Statusy.Name = "groupBox_Statusy";
            this.groupBox_Statusy.Size = new global::System.Drawing.Size(295, 29);
            this.groupBox_Statusy.TabIndex = 5;
            this.groupBox_Statusy.TabStop = false;
            this.groupBox_Statusy.Text = "Statusy";
            // 
            // btnRaportInformacyjny
            // 
            this.btnRaportInformacyjny.Location = new global::System.Drawing.Point(13, 76);
            this.btnRaportInformacyjny.Name = "btnRaportInformacyjny";
            this.btnRaportInformacyjny.Size = new global::System.Drawing.Size(111, 52);
            this.btnRaportInformacyjny.TabIndex = 1;
            this.btnRaportInformacyjny.Text = "Informacyjny";
            this.btnRaportInformacyjny.UseVisualStyleBackColor = true;
            this.btnRaportInformacyjny.Click += new global::System.EventHandler(this.btnRaportInformacyjny_Click);
            // 
            // groupBox_raporty
            // 
            this.groupBox_raporty.Location = new global::System.Drawing.Point(634, 118);
            this.groupBox_raporty.Name = "groupBox_raporty";
            this.groupBox_raporty.Size = new global::System.Drawing.Size(315, 24);
            this.groupBox_raporty.TabIndex = 4;
            this.groupBox_raporty.TabStop = false;
            this.groupBox_raporty.Text = "Raporty";
            // 
            // btnRaportDobowyWymuszony
            // 
            this.btnRaportDobowyWymuszony.Location = new global::System.Drawing.Point(124, 18);
            this.btnRaportDobowyWymuszony.Name = "btnRaportDobowyWymuszony";
            this.btnRaportDobowyWymuszony.Size = new global::System.Drawing.Size(111, 52);
            this.btnRaportDobowyWymuszony.TabIndex = 1;
            this.btnRaportDobowyWymuszony.Text = "Dobowy (Wymuszony)";
            this.btnRaportDobowyWymuszony.UseVisualStyleBackColor = true;
            this.btnRaportDobowyWymuszony.Click += new global::System.EventHandler(this.btnRaportDobowyWymuszony_Click);
            // 
            // btnRaportDobowy
            // 
            this.btnRaportDobowy.Location = new global::System.Drawing.Point(13, 18);
            this.btnRaportDobowy.Name = "btnRaportDobowy";
            this.btnRaportDobowy.Size = new global::System.Drawing.Size(111, 52);
            this.btnRaportDobowy.TabIndex = 0;
            this.btnRaportDobowy.Text = "Dobowy";
            this.btnRaportDobowy.UseVisualStyleBackColor = true;
            this.btnRaportDobowy.Click += new global::System.EventHandler(this.btnRaportDobowy_Click);
            // 
            // btnRaportSzczegolowy
            // 
            this.btnRaportSzczegolowy.Location = new global::System.Drawing.Point(235, 18);
            this.btnRaportSzczegolowy.Name = "btnRaportSzczegolowy";
            this.btnRaportSzczegolowy.Size = new global::System.Drawing.Size(111, 52);
            this.btnRaportSzczegolowy.TabIndex = 2;
            this.btnRaportSzczegolowy.Text = "Raport Szegółowy";
            this.btnRaportSzczegolowy.UseVisualStyleBackColor = true;
            this.btnRaportSzczegolowy.Click += new global::System.EventHandler(this.btnRaportSzczegolowy_Click);
            // 
            // tabPage_serwis
            // 
            this.tabPage_serwis.BackColor = global::System.Drawing.SystemColors.Control;
            this.tabPage_serwis.Controls.Add(this.grpSerwis);
            this.tabPage_serwis.Location = new global::System.Drawing.Point(4, 22);
            this.tabPage_serwis.Name = "tabPage_serwis";
            this.tabPage_serwis.Size = new global::System.Drawing.Size(939, 426);
            this.tabPage_serwis.TabIndex = 4;
            this.tabPage_serwis.Text = "SERWIS";
            // 
            // grpSerwis
            // 
            this.grpSerwis.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.grpSerwis.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("grpSerwis.BackgroundImage")));
            this.grpSerwis.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.grpSerwis.Controls.Add(this.btnSerwisSoftReset);
            this.grpSerwis.Controls.Add(this.btnSerwisSkReset);
            this.grpSerwis.Controls.Add(this.btnSerwisCFP2);
            this.grpSerwis.Controls.Add(this.btnSerwisLocalCertArchive);
            this.grpSerwis.Controls.Add(this.btnSerwisSftpCertyfikat);
            this.grpSerwis.Controls.Add(this.btnSerwisSkSetMAC);
            this.grpSerwis.Controls.Add(this.btnSerwisSkSaveRTC);
            this.grpSerwis.Controls.Add(this.btnSerwisSkWydrukNiewyslanych);
            this.grpSerwis.Controls.Add(this.btnSerwisSkPoprawDane);
            this.grpSerwis.Controls.Add(this.btnSerwisSkNTP);
            this.grpSerwis.Controls.Add(this.btnSerwisSkLokalizacja);
            this.grpSerwis.Controls.Add(this.btnSerwisSkMail);
            this.grpSerwis.Controls.Add(this.btnSerwisPrzeglad);
            this.grpSerwis.Controls.Add(this.btnSerwisErrorIgnored);
            this.grpSerwis.Controls.Add(this.btnSerwisKonfiguracja);
            this.grpSerwis.Controls.Add(this.btnSerwisRaportTech);
            this.grpSerwis.Controls.Add(this.btnLoadDisplayImage);
            this.grpSerwis.Controls.Add(this.btnSerwisTestSzuflady);
            this.grpSerwis.Controls.Add(this.btnSerwisForceSendCPD);
            this.grpSerwis.Controls.Add(this.btnSerwisTestEnviroment);
            this.grpSerwis.Controls.Add(this.btnSerwisSaveToTPM);
            this.grpSerwis.Controls.Add(this.btnSerwisCPDTest);
            this.grpSerwis.Controls.Add(this.btnSerwisRepoState);
            this.grpSerwis.Controls.Add(this.btnSerwisCertSerwCRK);
            this.grpSerwis.Controls.Add(this.btnSerwisColorChange);
            this.grpSerwis.Controls.Add(this.btnSerwisPrzekazCert);
            this.grpSerwis.Controls.Add(this.btnSerwisCertyfikat);
            this.grpSerwis.Controls.Add(this.btnSerwisFiskalizacjaOnline);
            this.grpSerwis.Controls.Add(this.btnSerwisAdresPunktu);
            this.grpSerwis.Controls.Add(this.btnSerwisListaBledow);
            this.grpSerwis.Controls.Add(this.btnSerwisZamknijNosnik);
            this.grpSerwis.Controls.Add(this.btnSerwisInitNosnik);
            this.grpSerwis.Controls.Add(this.labSerwis1SerInit);
            this.grpSerwis.Controls.Add(this.labSerwis2Fisk);
            this.grpSerwis.Controls.Add(this.btnSerwisDaneSprzetowe);
            this.grpSerwis.Controls.Add(this.btnSerwisNrUnik);
            this.grpSerwis.Controls.Add(this.btnSerwisInitFiskMem);
            this.grpSerwis.Controls.Add(this.btnSerwisDaneFabryczne);
            this.grpSerwis.Controls.Add(this.btnSerwisFormatFiskMem);
            this.grpSerwis.Controls.Add(this.btnSerwisDataCzas);
            this.grpSerwis.Controls.Add(this.btnSerwisSwobodnyRozkaz);
            this.grpSerwis.Controls.Add(this.btnSerwisFpcIN);
            this.grpSerwis.Controls.Add(this.btnSerwisKodTerminala);
            this.grpSerwis.Controls.Add(this.btnSerwisNaglowek);
            this.grpSerwis.Controls.Add(this.btnSerwisStawkiVat);
            this.grpSerwis.Controls.Add(this.btnSerwisFiskalizacjaOld);
            this.grpSerwis.Controls.Add(this.btnSerwisOdblokowanieFiskMem);
            this.grpSerwis.Controls.Add(this.btnSerwisOdblokowanieRAM);
            this.grpSerwis.Controls.Add(this.btnSerwisPassword);
            this.grpSerwis.Location = new global::System.Drawing.Point(3, 3);
            this.grpSerwis.Name = "grpSerwis";
            this.grpSerwis.Size = new global::System.Drawing.Size(939, 423);
            this.grpSerwis.TabIndex = 6;
            this.grpSerwis.TabStop = false;
            // 
            // btnSerwisSoftReset
            // 
            this.btnSerwisSoftReset.Location = new global::System.Drawing.Point(693, 289);
            this.btnSerwisSoftReset.Name = "btnSerwisSoftReset";
            this.btnSerwisSoftReset.Size = new global::System.Drawing.Size(109, 23);
            this.btnSerwisSoftReset.TabIndex = 67;
            this.btnSerwisSoftReset.Text = "btnSerwisSoftReset";
            this.btnSerwisSoftReset.UseVisualStyleBackColor = true;
            this.btnSerwisSoftReset.Click += new global::System.EventHandler(this.btnSerwisSoftReset_Click);
            // 
            // btnSerwisSkReset
            // 
            this.btnSerwisSkReset.Location = new global::System.Drawing.Point(488, 153);
            this.btnSerwisSkReset.Name = "btnSerwisSkReset";
            this.btnSerwisSkReset.Size = new global::System.Drawing.Size(137, 23);
            this.btnSerwisSkReset.TabIndex = 66;
            this.btnSerwisSkReset.Text = "btnSerwisSkReset";
            this.btnSerwisSkReset.UseVisualStyleBackColor = true;
            this.btnSerwisSkReset.Click += new global::System.EventHandler(this.btnSerwisSkReset_Click);
            // 
            // btnSerwisCFP2
            // 
            this.btnSerwisCFP2.Location = new global::System.Drawing.Point(674, 181);
            this.btnSerwisCFP2.Name = "btnSerwisCFP2";
            this.btnSerwisCFP2.Size = new global::System.Drawing.Size(128, 23);
            this.btnSerwisCFP2.TabIndex = 65;
            this.btnSerwisCFP2.Text = "CFP 2.0";
            this.btnSerwisCFP2.UseVisualStyleBackColor = true;
            this.btnSerwisCFP2.Click += new global::System.EventHandler(this.btnSerwisCFP2_Click);
            // 
            // btnSerwisLocalCertArchive
            // 
            this.btnSerwisLocalCertArchive.Location = new global::System.Drawing.Point(708, 153);
            this.btnSerwisLocalCertArchive.Name = "btnSerwisLocalCertArchive";
            this.btnSerwisLocalCertArchive.Size = new global::System.Drawing.Size(75, 23);
            this.btnSerwisLocalCertArchive.TabIndex = 64;
            this.btnSerwisLocalCertArchive.Text = "Local Cert Archive";
            this.btnSerwisLocalCertArchive.UseVisualStyleBackColor = true;
            this.btnSerwisLocalCertArchive.Click += new global::System.EventHandler(this.btnSerwisLocalCertArchive_Click);
            // 
            // btnSerwisSftpCertyfikat
            // 
            this.btnSerwisSftpCertyfikat.Location = new global::System.Drawing.Point(693, 338);
            this.btnSerwisSftpCertyfikat.Name = "btnSerwisSftpCertyfikat";
            this.btnSerwisSftpCertyfikat.Size = new global::System.Drawing.Size(109, 23);
            this.btnSerwisSftpCertyfikat.TabIndex = 63;
            this.btnSerwisSftpCertyfikat.Text = "btnSerwisSftpCertyfikat";
            this.btnSerwisSftpCertyfikat.UseVisualStyleBackColor = true;
            this.btnSerwisSftpCertyfikat.Click += new global::System.EventHandler(this.btnSerwisSftpCertyfikat_Click);
            // 
            // btnSerwisSkSetMAC
            // 
            this.btnSerwisSkSetMAC.Location = new global::System.Drawing.Point(488, 182);
            this.btnSerwisSkSetMAC.Name = "btnSerwisSkSetMAC";
            this.btnSerwisSkSetMAC.Size = new global::System.Drawing.Size(137, 23);
            this.btnSerwisSkSetMAC.TabIndex = 62;
            this.btnSerwisSkSetMAC.Text = "btnSerwisSkSetMAC";
            this.btnSerwisSkSetMAC.UseVisualStyleBackColor = true;
            this.btnSerwisSkSetMAC.Click += new global::System.EventHandler(this.btnSerwisSkSetMAC_Click);
            // 
            // btnSerwisSkSaveRTC
            // 
            this.btnSerwisSkSaveRTC.Location = new global::System.Drawing.Point(345, 182);
            this.btnSerwisSkSaveRTC.Name = "btnSerwisSkSaveRTC";
            this.btnSerwisSkSaveRTC.Size = new global::System.Drawing.Size(137, 23);
            this.btnSerwisSkSaveRTC.TabIndex = 61;
            this.btnSerwisSkSaveRTC.Text = "btnSerwisSkSaveRTC";
            this.btnSerwisSkSaveRTC.UseVisualStyleBackColor = true;
            this.btnSerwisSkSaveRTC.Click += new global::System.EventHandler(this.btnSerwisSkSaveRTC_Click);
            // 
            // btnSerwisSkWydrukNiewyslanych
            // 
            this.btnSerwisSkWydrukNiewyslanych.Location = new global::System.Drawing.Point(39, 206);
            this.btnSerwisSkWydrukNiewyslanych.Name = "btnSerwisSkWydrukNiewyslanych";
            this.btnSerwisSkWydrukNiewyslanych.Size = new global::System.Drawing.Size(137, 23);
            this.btnSerwisSkWydrukNiewyslanych.TabIndex = 60;
            this.btnSerwisSkWydrukNiewyslanych.Text = "btnSerwisSkWydrukNiewyslanych";
            this.btnSerwisSkWydrukNiewyslanych.UseVisualStyleBackColor = true;
            this.btnSerwisSkWydrukNiewyslanych.Click += new global::System.EventHandler(this.btnSerwisSkWydrukNiewyslanych_Click);
            // 
            // btnSerwisSkPoprawDane
            // 
            this.btnSerwisSkPoprawDane.Location = new global::System.Drawing.Point(39, 230);
            this.btnSerwisSkPoprawDane.Name = "btnSerwisSkPoprawDane";
            this.btnSerwisSkPoprawDane.Size = new global::System.Drawing.Size(137, 23);
            this.btnSerwisSkPoprawDane.TabIndex = 59;
            this.btnSerwisSkPoprawDane.Text = "btnSerwisSkPoprawDane";
            this.btnSerwisSkPoprawDane.UseVisualStyleBackColor = true;
            this.btnSerwisSkPoprawDane.Click += new global::System.EventHandler(this.btnSerwisSkPoprawDane_Click);
            // 
            // btnSerwisSkNTP
            // 
            this.btnSerwisSkNTP.Location = new global::System.Drawing.Point(39, 259);
            this.btnSerwisSkNTP.Name = "btnSerwisSkNTP";
            this.btnSerwisSkNTP.Size = new global::System.Drawing.Size(137, 23);
            this.btnSerwisSkNTP.TabIndex = 58;
            this.btnSerwisSkNTP.Text = "btnSerwisSkNTP";
            this.btnSerwisSkNTP.UseVisualStyleBackColor = true;
            this.btnSerwisSkNTP.Click += new global::System.EventHandler(this.btnSerwisSkNTP_Click);
            // 
            // btnSerwisSkLokalizacja
            // 
            this.btnSerwisSkLokalizacja.Location = new global::System.Drawing.Point(182, 259);
            this.btnSerwisSkLokalizacja.Name = "btnSerwisSkLokalizacja";
            this.btnSerwisSkLokalizacja.Size = new global::System.Drawing.Size(137, 23);
            this.btnSerwisSkLokalizacja.TabIndex = 57;
            this.btnSerwisSkLokalizacja.Text = "btnSerwisSkLokalizacja";
            this.btnSerwisSkLokalizacja.UseVisualStyleBackColor = true;
            this.btnSerwisSkLokalizacja.Click += new global::System.EventHandler(this.btnSerwisSkLokalizacja_Click);
            // 
            // btnSerwisSkMail
            // 
            this.btnSerwisSkMail.Location = new global::System.Drawing.Point(182, 230);
            this.btnSerwisSkMail.Name = "btnSerwisSkMail";
            this.btnSerwisSkMail.Size = new global::System.Drawing.Size(137, 23);
            this.btnSerwisSkMail.TabIndex = 56;
            this.btnSerwisSkMail.Text = "btnSerwisSkMail";
            this.btnSerwisSkMail.UseVisualStyleBackColor = true;
            this.btnSerwisSkMail.Click += new global::System.EventHandler(this.btnSerwisSkMail_Click);
            // 
            // btnSerwisPrzeglad
            // 
            this.btnSerwisPrzeglad.Location = new global::System.Drawing.Point(561, 362);
            this.btnSerwisPrzeglad.Name = "btnSerwisPrzeglad";
            this.btnSerwisPrzeglad.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisPrzeglad.TabIndex = 55;
            this.btnSerwisPrzeglad.Text = "Przegląd Serwisowy";
            this.btnSerwisPrzeglad.UseVisualStyleBackColor = true;
            this.btnSerwisPrzeglad.Click += new global::System.EventHandler(this.btnSerwisPrzeglad_Click);
            // 
            // btnSerwisErrorIgnored
            // 
            this.btnSerwisErrorIgnored.Location = new global::System.Drawing.Point(561, 310);
            this.btnSerwisErrorIgnored.Name = "btnSerwisErrorIgnored";
            this.btnSerwisErrorIgnored.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisErrorIgnored.TabIndex = 54;
            this.btnSerwisErrorIgnored.Text = "Ignorowane Błędy";
            this.btnSerwisErrorIgnored.UseVisualStyleBackColor = true;
            this.btnSerwisErrorIgnored.Click += new global::System.EventHandler(this.btnSerwisErrorIgnored_Click);
            // 
            // btnSerwisKonfiguracja
            // 
            this.btnSerwisKonfiguracja.Location = new global::System.Drawing.Point(228, 362);
            this.btnSerwisKonfiguracja.Name = "btnSerwisKonfiguracja";
            this.btnSerwisKonfiguracja.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisKonfiguracja.TabIndex = 51;
            this.btnSerwisKonfiguracja.Text = "Parametry Konfiguracyjne";
            this.btnSerwisKonfiguracja.UseVisualStyleBackColor = true;
            this.btnSerwisKonfiguracja.Click += new global::System.EventHandler(this.btnSerwisKonfiguracja_Click);
            // 
            // btnSerwisRaportTech
            // 
            this.btnSerwisRaportTech.Location = new global::System.Drawing.Point(117, 362);
            this.btnSerwisRaportTech.Name = "btnSerwisRaportTech";
            this.btnSerwisRaportTech.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisRaportTech.TabIndex = 49;
            this.btnSerwisRaportTech.Text = "Raport Techniczny";
            this.btnSerwisRaportTech.UseVisualStyleBackColor = true;
            this.btnSerwisRaportTech.Click += new global::System.EventHandler(this.btnSerwisRaportTech_Click);
            // 
            // btnLoadDisplayImage
            // 
            this.btnLoadDisplayImage.Location = new global::System.Drawing.Point(817, 310);
            this.btnLoadDisplayImage.Name = "btnLoadDisplayImage";
            this.btnLoadDisplayImage.Size = new global::System.Drawing.Size(111, 52);
            this.btnLoadDisplayImage.TabIndex = 48;
            this.btnLoadDisplayImage.Text = "Wczytanie Grafiki Wyświetlacza";
            this.btnLoadDisplayImage.UseVisualStyleBackColor = true;
            this.btnLoadDisplayImage.Visible = false;
            this.btnLoadDisplayImage.Click += new global::System.EventHandler(this.btnLoadDisplayImage_Click);
            // 
            // btnSerwisTestSzuflady
            // 
            this.btnSerwisTestSzuflady.Location = new global::System.Drawing.Point(6, 362);
            this.btnSerwisTestSzuflady.Name = "btnSerwisTestSzuflady";
            this.btnSerwisTestSzuflady.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisTestSzuflady.TabIndex = 47;
            this.btnSerwisTestSzuflady.Text = "Test Szuflady";
            this.btnSerwisTestSzuflady.UseVisualStyleBackColor = true;
            this.btnSerwisTestSzuflady.Click += new global::System.EventHandler(this.btnSerwisTestSzuflady_Click);
            // 
            // btnSerwisForceSendCPD
            // 
            this.btnSerwisForceSendCPD.Location = new global::System.Drawing.Point(817, 132);
            this.btnSerwisForceSendCPD.Name = "btnSerwisForceSendCPD";
            this.btnSerwisForceSendCPD.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisForceSendCPD.TabIndex = 46;
            this.btnSerwisForceSendCPD.Text = "Wyśli wszystko do CPD";
            this.btnSerwisForceSendCPD.UseVisualStyleBackColor = true;
            this.btnSerwisForceSendCPD.Visible = false;
            this.btnSerwisForceSendCPD.Click += new global::System.EventHandler(this.btnSerwisForceSendCPD_Click);
            // 
            // btnSerwisTestEnviroment
            // 
            this.btnSerwisTestEnviroment.Location = new global::System.Drawing.Point(817, 80);
            this.btnSerwisTestEnviroment.Name = "btnSerwisTestEnviroment";
            this.btnSerwisTestEnviroment.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisTestEnviroment.TabIndex = 45;
            this.btnSerwisTestEnviroment.Text = "Definiuj Środowisko Testowe";
            this.btnSerwisTestEnviroment.UseVisualStyleBackColor = true;
            this.btnSerwisTestEnviroment.Visible = false;
            this.btnSerwisTestEnviroment.Click += new global::System.EventHandler(this.btnSerwisTestEnviroment_Click);
            // 
            // btnSerwisSaveToTPM
            // 
            this.btnSerwisSaveToTPM.Location = new global::System.Drawing.Point(339, 362);
            this.btnSerwisSaveToTPM.Name = "btnSerwisSaveToTPM";
            this.btnSerwisSaveToTPM.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisSaveToTPM.TabIndex = 44;
            this.btnSerwisSaveToTPM.Text = "Zapisz certyfikat w TPM";
            this.btnSerwisSaveToTPM.UseVisualStyleBackColor = true;
            this.btnSerwisSaveToTPM.Visible = false;
            this.btnSerwisSaveToTPM.Click += new global::System.EventHandler(this.btnSerwisSaveToTPM_Click);
            // 
            // btnSerwisCPDTest
            // 
            this.btnSerwisCPDTest.Location = new global::System.Drawing.Point(817, 236);
            this.btnSerwisCPDTest.Name = "btnSerwisCPDTest";
            this.btnSerwisCPDTest.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisCPDTest.TabIndex = 43;
            this.btnSerwisCPDTest.Text = "Test komunikacji z CPD";
            this.btnSerwisCPDTest.UseVisualStyleBackColor = true;
            this.btnSerwisCPDTest.Visible = false;
            this.btnSerwisCPDTest.Click += new global::System.EventHandler(this.btnSerwisCPDTest_Click);
            // 
            // btnSerwisRepoState
            // 
            this.btnSerwisRepoState.Location = new global::System.Drawing.Point(817, 184);
            this.btnSerwisRepoState.Name = "btnSerwisRepoState";
            this.btnSerwisRepoState.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisRepoState.TabIndex = 42;
            this.btnSerwisRepoState.Text = "Pobierz ostatni stan Repozytorium";
            this.btnSerwisRepoState.UseVisualStyleBackColor = true;
            this.btnSerwisRepoState.Visible = false;
            this.btnSerwisRepoState.Click += new global::System.EventHandler(this.brnSerwisRepoState_Click);
            // 
            // btnSerwisCertSerwCRK
            // 
            this.btnSerwisCertSerwCRK.Location = new global::System.Drawing.Point(450, 310);
            this.btnSerwisCertSerwCRK.Name = "btnSerwisCertSerwCRK";
            this.btnSerwisCertSerwCRK.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisCertSerwCRK.TabIndex = 41;
            this.btnSerwisCertSerwCRK.Text = "Pobranie Certyfikatu serwerów CPD";
            this.btnSerwisCertSerwCRK.UseVisualStyleBackColor = true;
            this.btnSerwisCertSerwCRK.Visible = false;
            this.btnSerwisCertSerwCRK.Click += new global::System.EventHandler(this.btnSerwisCertSerwCRK_Click);
            // 
            // btnSerwisColorChange
            // 
            this.btnSerwisColorChange.Location = new global::System.Drawing.Point(708, 390);
            this.btnSerwisColorChange.Name = "btnSerwisColorChange";
            this.btnSerwisColorChange.Size = new global::System.Drawing.Size(108, 24);
            this.btnSerwisColorChange.TabIndex = 50;
            this.btnSerwisColorChange.Text = "Zmiana Kolorów";
            this.btnSerwisColorChange.UseVisualStyleBackColor = true;
            this.btnSerwisColorChange.Click += new global::System.EventHandler(this.btnSerwisColorChange_Click);
            // 
            // btnSerwisPrzekazCert
            // 
            this.btnSerwisPrzekazCert.Location = new global::System.Drawing.Point(450, 362);
            this.btnSerwisPrzekazCert.Name = "btnSerwisPrzekazCert";
            this.btnSerwisPrzekazCert.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisPrzekazCert.TabIndex = 40;
            this.btnSerwisPrzekazCert.Text = "Przekaż Certyfikat na Serwer";
            this.btnSerwisPrzekazCert.UseVisualStyleBackColor = true;
            this.btnSerwisPrzekazCert.Visible = false;
            this.btnSerwisPrzekazCert.Click += new global::System.EventHandler(this.btnPrzekazCert_Click);
            // 
            // btnSerwisCertyfikat
            // 
            this.btnSerwisCertyfikat.Location = new global::System.Drawing.Point(450, 310);
            this.btnSerwisCertyfikat.Name = "btnSerwisCertyfikat";
            this.btnSerwisCertyfikat.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisCertyfikat.TabIndex = 38;
            this.btnSerwisCertyfikat.Text = "Ładuj Certyfikat";
            this.btnSerwisCertyfikat.UseVisualStyleBackColor = true;
            this.btnSerwisCertyfikat.Visible = false;
            this.btnSerwisCertyfikat.Click += new global::System.EventHandler(this.btnSerwisCertyfikat_Click);
            // 
            // btnSerwisFiskalizacjaOnline
            // 
            this.btnSerwisFiskalizacjaOnline.Location = new global::System.Drawing.Point(561, 80);
            this.btnSerwisFiskalizacjaOnline.Name = "btnSerwisFiskalizacjaOnline";
            this.btnSerwisFiskalizacjaOnline.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisFiskalizacjaOnline.TabIndex = 37;
            this.btnSerwisFiskalizacjaOnline.Text = "Fiskalizacja Online";
            this.btnSerwisFiskalizacjaOnline.UseVisualStyleBackColor = true;
            this.btnSerwisFiskalizacjaOnline.Click += new global::System.EventHandler(this.btnSerwisFiskalizacjaOnline_Click);
            // 
            // btnSerwisAdresPunktu
            // 
            this.btnSerwisAdresPunktu.Location = new global::System.Drawing.Point(117, 80);
            this.btnSerwisAdresPunktu.Name = "btnSerwisAdresPunktu";
            this.btnSerwisAdresPunktu.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisAdresPunktu.TabIndex = 36;
            this.btnSerwisAdresPunktu.Text = "Adres Punktu Sprzedaży";
            this.btnSerwisAdresPunktu.UseVisualStyleBackColor = true;
            this.btnSerwisAdresPunktu.Click += new global::System.EventHandler(this.btnSerwisAdresPunktu_Click);
            // 
            // btnSerwisListaBledow
            // 
            this.btnSerwisListaBledow.Location = new global::System.Drawing.Point(817, 362);
            this.btnSerwisListaBledow.Name = "btnSerwisListaBledow";
            this.btnSerwisListaBledow.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisListaBledow.TabIndex = 34;
            this.btnSerwisListaBledow.Text = "Lista Błędów";
            this.btnSerwisListaBledow.UseVisualStyleBackColor = true;
            this.btnSerwisListaBledow.Click += new global::System.EventHandler(this.btnSerwisListaBledow_Click);
            // 
            // btnSerwisZamknijNosnik
            // 
            this.btnSerwisZamknijNosnik.Location = new global::System.Drawing.Point(339, 310);
            this.btnSerwisZamknijNosnik.Name = "btnSerwisZamknijNosnik";
            this.btnSerwisZamknijNosnik.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisZamknijNosnik.TabIndex = 32;
            this.btnSerwisZamknijNosnik.Text = "Zamknij Nośnik";
            this.btnSerwisZamknijNosnik.UseVisualStyleBackColor = true;
            this.btnSerwisZamknijNosnik.Click += new global::System.EventHandler(this.btnSerwisZamknijNosnik_Click);
            // 
            // btnSerwisInitNosnik
            // 
            this.btnSerwisInitNosnik.Location = new global::System.Drawing.Point(228, 310);
            this.btnSerwisInitNosnik.Name = "btnSerwisInitNosnik";
            this.btnSerwisInitNosnik.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisInitNosnik.TabIndex = 31;
            this.btnSerwisInitNosnik.Text = "Inicjuj Nośnik";
            this.btnSerwisInitNosnik.UseVisualStyleBackColor = true;
            this.btnSerwisInitNosnik.Click += new global::System.EventHandler(this.btnSerwisInitNosnik_Click);
            // 
            // labSerwis1SerInit
            // 
            this.labSerwis1SerInit.AutoSize = true;
            this.labSerwis1SerInit.Font = new global::System.Drawing.Font("Calibri", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labSerwis1SerInit.Location = new global::System.Drawing.Point(3, 7);
            this.labSerwis1SerInit.Name = "labSerwis1SerInit";
            this.labSerwis1SerInit.Size = new global::System.Drawing.Size(75, 13);
            this.labSerwis1SerInit.TabIndex = 30;
            this.labSerwis1SerInit.Text = "Inicjalizacja >>";
            // 
            // labSerwis2Fisk
            // 
            this.labSerwis2Fisk.AutoSize = true;
            this.labSerwis2Fisk.Font = new global::System.Drawing.Font("Calibri", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labSerwis2Fisk.Location = new global::System.Drawing.Point(3, 141);
            this.labSerwis2Fisk.Name = "labSerwis2Fisk";
            this.labSerwis2Fisk.Size = new global::System.Drawing.Size(73, 13);
            this.labSerwis2Fisk.TabIndex = 29;
            this.labSerwis2Fisk.Text = "Fiskalizacja >>";
            // 
            // btnSerwisDaneSprzetowe
            // 
            this.btnSerwisDaneSprzetowe.Location = new global::System.Drawing.Point(557, 230);
            this.btnSerwisDaneSprzetowe.Name = "btnSerwisDaneSprzetowe";
            this.btnSerwisDaneSprzetowe.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisDaneSprzetowe.TabIndex = 27;
            this.btnSerwisDaneSprzetowe.Text = "Dane Sprzętowe";
            this.btnSerwisDaneSprzetowe.UseVisualStyleBackColor = true;
            this.btnSerwisDaneSprzetowe.Visible = false;
            this.btnSerwisDaneSprzetowe.Click += new global::System.EventHandler(this.btnSerwisDaneSprzetowe_Click);
            // 
            // btnSerwisNrUnik
            // 
            this.btnSerwisNrUnik.Location = new global::System.Drawing.Point(791, 230);
            this.btnSerwisNrUnik.Name = "btnSerwisNrUnik";
            this.btnSerwisNrUnik.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisNrUnik.TabIndex = 26;
            this.btnSerwisNrUnik.Text = "Numer Unikatowy";
            this.btnSerwisNrUnik.UseVisualStyleBackColor = true;
            this.btnSerwisNrUnik.Visible = false;
            this.btnSerwisNrUnik.Click += new global::System.EventHandler(this.btnSerwisNrUnik_Click);
            // 
            // btnSerwisInitFiskMem
            // 
            this.btnSerwisInitFiskMem.Location = new global::System.Drawing.Point(674, 230);
            this.btnSerwisInitFiskMem.Name = "btnSerwisInitFiskMem";
            this.btnSerwisInitFiskMem.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisInitFiskMem.TabIndex = 25;
            this.btnSerwisInitFiskMem.Text = "Inicjowanie pam. fisk.";
            this.btnSerwisInitFiskMem.UseVisualStyleBackColor = true;
            this.btnSerwisInitFiskMem.Visible = false;
            this.btnSerwisInitFiskMem.Click += new global::System.EventHandler(this.btnSerwisInitFiskMem_Click);
            // 
            // btnSerwisDaneFabryczne
            // 
            this.btnSerwisDaneFabryczne.Location = new global::System.Drawing.Point(440, 230);
            this.btnSerwisDaneFabryczne.Name = "btnSerwisDaneFabryczne";
            this.btnSerwisDaneFabryczne.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisDaneFabryczne.TabIndex = 24;
            this.btnSerwisDaneFabryczne.Text = "Dane Fabryczne";
            this.btnSerwisDaneFabryczne.UseVisualStyleBackColor = true;
            this.btnSerwisDaneFabryczne.Visible = false;
            this.btnSerwisDaneFabryczne.Click += new global::System.EventHandler(this.btnSerwisDaneFabryczne_Click);
            // 
            // btnSerwisFormatFiskMem
            // 
            this.btnSerwisFormatFiskMem.Location = new global::System.Drawing.Point(323, 230);
            this.btnSerwisFormatFiskMem.Name = "btnSerwisFormatFiskMem";
            this.btnSerwisFormatFiskMem.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisFormatFiskMem.TabIndex = 23;
            this.btnSerwisFormatFiskMem.Text = "Formatowanie pam. fisk.";
            this.btnSerwisFormatFiskMem.UseVisualStyleBackColor = true;
            this.btnSerwisFormatFiskMem.Visible = false;
            this.btnSerwisFormatFiskMem.Click += new global::System.EventHandler(this.btnSerwisFormatFiskMem_Click);
            // 
            // btnSerwisDataCzas
            // 
            this.btnSerwisDataCzas.Location = new global::System.Drawing.Point(6, 28);
            this.btnSerwisDataCzas.Name = "btnSerwisDataCzas";
            this.btnSerwisDataCzas.Size = new global::System.Drawing.Size(111, 104);
            this.btnSerwisDataCzas.TabIndex = 22;
            this.btnSerwisDataCzas.Text = "Ustawianie Czasu i Daty";
            this.btnSerwisDataCzas.UseVisualStyleBackColor = true;
            this.btnSerwisDataCzas.Click += new global::System.EventHandler(this.btnSerwisDataCzas_Click);
            // 
            // btnSerwisSwobodnyRozkaz
            // 
            this.btnSerwisSwobodnyRozkaz.Location = new global::System.Drawing.Point(6, 310);
            this.btnSerwisSwobodnyRozkaz.Name = "btnSerwisSwobodnyRozkaz";
            this.btnSerwisSwobodnyRozkaz.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisSwobodnyRozkaz.TabIndex = 21;
            this.btnSerwisSwobodnyRozkaz.Text = "Swobodny Rozkaz";
            this.btnSerwisSwobodnyRozkaz.UseVisualStyleBackColor = true;
            this.btnSerwisSwobodnyRozkaz.Click += new global::System.EventHandler(this.btnSerwisSwobodnyRozkaz_Click);
            // 
            // btnSerwisFpcIN
            // 
            this.btnSerwisFpcIN.Location = new global::System.Drawing.Point(117, 310);
            this.btnSerwisFpcIN.Name = "btnSerwisFpcIN";
            this.btnSerwisFpcIN.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisFpcIN.TabIndex = 20;
            this.btnSerwisFpcIN.Text = "FPC .in";
            this.btnSerwisFpcIN.UseVisualStyleBackColor = true;
            this.btnSerwisFpcIN.Click += new global::System.EventHandler(this.btnSerwisFpcIN_Click);
            // 
            // btnSerwisKodTerminala
            // 
            this.btnSerwisKodTerminala.Location = new global::System.Drawing.Point(450, 28);
            this.btnSerwisKodTerminala.Name = "btnSerwisKodTerminala";
            this.btnSerwisKodTerminala.Size = new global::System.Drawing.Size(111, 104);
            this.btnSerwisKodTerminala.TabIndex = 19;
            this.btnSerwisKodTerminala.Text = "Kod Terminala i Operatora";
            this.btnSerwisKodTerminala.UseVisualStyleBackColor = true;
            this.btnSerwisKodTerminala.Click += new global::System.EventHandler(this.btnSerwisKodTerminala_Click);
            // 
            // btnSerwisNaglowek
            // 
            this.btnSerwisNaglowek.Location = new global::System.Drawing.Point(339, 28);
            this.btnSerwisNaglowek.Name = "btnSerwisNaglowek";
            this.btnSerwisNaglowek.Size = new global::System.Drawing.Size(111, 104);
            this.btnSerwisNaglowek.TabIndex = 18;
            this.btnSerwisNaglowek.Text = "Nagłówek";
            this.btnSerwisNaglowek.UseVisualStyleBackColor = true;
            this.btnSerwisNaglowek.Click += new global::System.EventHandler(this.btnSerwisNaglowek_Click);
            // 
            // btnSerwisStawkiVat
            // 
            this.btnSerwisStawkiVat.Location = new global::System.Drawing.Point(228, 80);
            this.btnSerwisStawkiVat.Name = "btnSerwisStawkiVat";
            this.btnSerwisStawkiVat.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisStawkiVat.TabIndex = 17;
            this.btnSerwisStawkiVat.Text = "Wpisanie Stawek VAT";
            this.btnSerwisStawkiVat.UseVisualStyleBackColor = true;
            this.btnSerwisStawkiVat.Click += new global::System.EventHandler(this.btnSerwisStawkiVat_Click);
            // 
            // btnSerwisFiskalizacjaOld
            // 
            this.btnSerwisFiskalizacjaOld.Location = new global::System.Drawing.Point(117, 153);
            this.btnSerwisFiskalizacjaOld.Name = "btnSerwisFiskalizacjaOld";
            this.btnSerwisFiskalizacjaOld.Size = new global::System.Drawing.Size(222, 52);
            this.btnSerwisFiskalizacjaOld.TabIndex = 9;
            this.btnSerwisFiskalizacjaOld.Text = "Fiskalizacja";
            this.btnSerwisFiskalizacjaOld.UseVisualStyleBackColor = true;
            this.btnSerwisFiskalizacjaOld.Click += new global::System.EventHandler(this.btnSerwisFiskalizacjaOld_Click);
            // 
            // btnSerwisOdblokowanieFiskMem
            // 
            this.btnSerwisOdblokowanieFiskMem.Location = new global::System.Drawing.Point(228, 28);
            this.btnSerwisOdblokowanieFiskMem.Name = "btnSerwisOdblokowanieFiskMem";
            this.btnSerwisOdblokowanieFiskMem.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisOdblokowanieFiskMem.TabIndex = 8;
            this.btnSerwisOdblokowanieFiskMem.Text = "Odblokowanie Pamięci Fiskalnej";
            this.btnSerwisOdblokowanieFiskMem.UseVisualStyleBackColor = true;
            this.btnSerwisOdblokowanieFiskMem.Click += new global::System.EventHandler(this.btnSerwisOdblokowanieFiskMem_Click);
            // 
            // btnSerwisOdblokowanieRAM
            // 
            this.btnSerwisOdblokowanieRAM.Location = new global::System.Drawing.Point(117, 28);
            this.btnSerwisOdblokowanieRAM.Name = "btnSerwisOdblokowanieRAM";
            this.btnSerwisOdblokowanieRAM.Size = new global::System.Drawing.Size(111, 52);
            this.btnSerwisOdblokowanieRAM.TabIndex = 7;
            this.btnSerwisOdblokowanieRAM.Text = "Odblokowanie RAM";
            this.btnSerwisOdblokowanieRAM.UseVisualStyleBackColor = true;
            this.btnSerwisOdblokowanieRAM.Click += new global::System.EventHandler(this.btnSerwisOdblokowanieRAM_Click);
            // 
            // btnSerwisPassword
            // 
            this.btnSerwisPassword.Location = new global::System.Drawing.Point(817, 28);
            this.btnSerwisPassword.Name = "btnSerwisPassword";
            this.btnSerwisPassword.Size = new global::System.Drawing.Size(111, 24);
            this.btnSerwisPassword.TabIndex = 53;
            this.btnSerwisPassword.Text = "Wpisz Hasło";
            this.btnSerwisPassword.UseVisualStyleBackColor = true;
            this.btnSerwisPassword.Click += new global::System.EventHandler(this.btnPassword_Click);
            // 
            // tabPage_Mv
            // 
            this.tabPage_Mv.BackColor = global::System.Drawing.SystemColors.Control;
            this.tabPage_Mv.Controls.Add(this.btnMvRefreshTree);
            this.tabPage_Mv.Controls.Add(this.btnMvOdczytajPchr);
            this.tabPage_Mv.Controls.Add(this.grpMvStatus);
            this.tabPage_Mv.Controls.Add(this.tacMV);
            this.tabPage_Mv.Controls.Add(this.grpMvProt);
            this.tabPage_Mv.Controls.Add(this.grpMvEj);
            this.tabPage_Mv.Location = new global::System.Drawing.Point(4, 22);
            this.tabPage_Mv.Name = "tabPage_Mv";
            this.tabPage_Mv.Size = new global::System.Drawing.Size(939, 426);
            this.tabPage_Mv.TabIndex = 5;
            this.tabPage_Mv.Text = "MEMORY VIEWER";
            // 
            // btnMvRefreshTree
            // 
            this.btnMvRefreshTree.Location = new global::System.Drawing.Point(374, 25);
            this.btnMvRefreshTree.Name = "btnMvRefreshTree";
            this.btnMvRefreshTree.Size = new global::System.Drawing.Size(272, 34);
            this.btnMvRefreshTree.TabIndex = 5;
            this.btnMvRefreshTree.Text = "O d ś w i e ż   W i d o k";
            this.btnMvRefreshTree.UseVisualStyleBackColor = true;
            this.btnMvRefreshTree.Click += new global::System.EventHandler(this.btnMvRefreshTree_Click);
            // 
            // btnMvOdczytajPchr
            // 
            this.btnMvOdczytajPchr.Location = new global::System.Drawing.Point(652, 25);
            this.btnMvOdczytajPchr.Name = "btnMvOdczytajPchr";
            this.btnMvOdczytajPchr.Size = new global::System.Drawing.Size(280, 34);
            this.btnMvOdczytajPchr.TabIndex = 3;
            this.btnMvOdczytajPchr.Text = "O d c z y t a j   P a m i ę ć   C h r o n i o n ą";
            this.btnMvOdczytajPchr.UseVisualStyleBackColor = true;
            this.btnMvOdczytajPchr.Click += new global::System.EventHandler(this.btnMvOdczytajPchr_Click);
            // 
            // grpMvStatus
            // 
            this.grpMvStatus.Controls.Add(this.progressBarMv);
            this.grpMvStatus.Controls.Add(this.labMvStatus);
            this.grpMvStatus.Location = new global::System.Drawing.Point(374, 394);
            this.grpMvStatus.Name = "grpMvStatus";
            this.grpMvStatus.Size = new global::System.Drawing.Size(558, 25);
            this.grpMvStatus.TabIndex = 4;
            this.grpMvStatus.TabStop = false;
            // 
            // progressBarMv
            // 
            this.progressBarMv.Location = new global::System.Drawing.Point(250, 7);
            this.progressBarMv.Name = "progressBarMv";
            this.progressBarMv.Size = new global::System.Drawing.Size(308, 16);
            this.progressBarMv.TabIndex = 0;
            // 
            // labMvStatus
            // 
            this.labMvStatus.AutoSize = true;
            this.labMvStatus.Location = new global::System.Drawing.Point(2, 9);
            this.labMvStatus.Name = "labMvStatus";
            this.labMvStatus.Size = new global::System.Drawing.Size(242, 13);
            this.labMvStatus.TabIndex = 1;
            this.labMvStatus.Text = "Błąd odczytu lokalnych plików pamięci chronionej";
            // 
            // tacMV
            // 
            this.tacMV.Controls.Add(this.tapMvTree);
            this.tacMV.Controls.Add(this.tapView);
            this.tacMV.Location = new global::System.Drawing.Point(3, 3);
            this.tacMV.Name = "tacMV";
            this.tacMV.SelectedIndex = 0;
            this.tacMV.Size = new global::System.Drawing.Size(369, 420);
            this.tacMV.TabIndex = 1;
            // 
            // tapMvTree
            // 
            this.tapMvTree.BackColor = global::System.Drawing.SystemColors.Control;
            this.tapMvTree.Controls.Add(this.trvMvProt);
            this.tapMvTree.Location = new global::System.Drawing.Point(4, 22);
            this.tapMvTree.Name = "tapMvTree";
            this.tapMvTree.Padding = new global::System.Windows.Forms.Padding(3);
            this.tapMvTree.Size = new global::System.Drawing.Size(361, 394);
            this.tapMvTree.TabIndex = 0;
            this.tapMvTree.Text = "Widok Drzewa";
            // 
            // trvMvProt
            // 
            this.trvMvProt.BackColor = global::System.Drawing.SystemColors.Info;
            this.trvMvProt.CheckBoxes = true;
            this.trvMvProt.Location = new global::System.Drawing.Point(1, 1);
            this.trvMvProt.Name = "trvMvProt";
            this.trvMvProt.Size = new global::System.Drawing.Size(360, 392);
            this.trvMvProt.TabIndex = 0;
            this.trvMvProt.AfterCheck += new global::System.Windows.Forms.TreeViewEventHandler(this.trvMvProt_AfterCheck);
            this.trvMvProt.NodeMouseDoubleClick += new global::System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvMvProt_NodeMouseDoubleClick);
            // 
            // tapView
            // 
            this.tapView.BackColor = global::System.Drawing.SystemColors.Control;
            this.tapView.Controls.Add(this.rtfMvOutput);
            this.tapView.Location = new global::System.Drawing.Point(4, 22);
            this.tapView.Name = "tapView";
            this.tapView.Padding = new global::System.Windows.Forms.Padding(3);
            this.tapView.Size = new global::System.Drawing.Size(361, 394);
            this.tapView.TabIndex = 1;
            this.tapView.Text = "Podgląd";
            // 
            // rtfMvOutput
            // 
            this.rtfMvOutput.BackColor = global::System.Drawing.Color.White;
            this.rtfMvOutput.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.rtfMvOutput.DetectUrls = false;
            this.rtfMvOutput.Font = new global::System.Drawing.Font("Consolas", 8.25F);
            this.rtfMvOutput.Location = new global::System.Drawing.Point(2, 2);
            this.rtfMvOutput.Name = "rtfMvOutput";
            this.rtfMvOutput.ReadOnly = true;
            this.rtfMvOutput.Size = new global::System.Drawing.Size(356, 388);
            this.rtfMvOutput.TabIndex = 0;
            this.rtfMvOutput.Text = "";
            // 
            // grpMvProt
            // 
            this.grpMvProt.Controls.Add(this.btnWydrukPM);
            this.grpMvProt.Controls.Add(this.btnProtLoadAll);
            this.grpMvProt.Controls.Add(this.btnByJpkidPM);
            this.grpMvProt.Controls.Add(this.btnNieudanePM);
            this.grpMvProt.Controls.Add(this.btnGrafikaPM);
            this.grpMvProt.Controls.Add(this.btnHarmonogramPM);
            this.grpMvProt.Controls.Add(this.btnNiefiskPM);
            this.grpMvProt.Controls.Add(this.btnFakturaAnulPM);
            this.grpMvProt.Controls.Add(this.btnParagonAnulPM);
            this.grpMvProt.Controls.Add(this.btnFakturaPM);
            this.grpMvProt.Controls.Add(this.btnParagonPM);
            this.grpMvProt.Controls.Add(this.btnDobowyPM);
            this.grpMvProt.Controls.Add(this.btnRapFiskPM);
            this.grpMvProt.Controls.Add(this.btnZdarzeniaPM);
            this.grpMvProt.Enabled = false;
            this.grpMvProt.Location = new global::System.Drawing.Point(374, 57);
            this.grpMvProt.Name = "grpMvProt";
            this.grpMvProt.Size = new global::System.Drawing.Size(558, 338);
            this.grpMvProt.TabIndex = 2;
            this.grpMvProt.TabStop = false;
            // 
            // btnWydrukPM
            // 
            this.btnWydrukPM.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.btnWydrukPM.Location = new global::System.Drawing.Point(6, 264);
            this.btnWydrukPM.Name = "btnWydrukPM";
            this.btnWydrukPM.Size = new global::System.Drawing.Size(85, 43);
            this.btnWydrukPM.TabIndex = 28;
            this.btnWydrukPM.Text = "Wydruk Dokumentu";
            this.btnWydrukPM.UseVisualStyleBackColor = true;
            this.btnWydrukPM.Click += new global::System.EventHandler(this.btnWydrukPM_Click);
            // 
            // btnProtLoadAll
            // 
            this.btnProtLoadAll.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.btnProtLoadAll.Location = new global::System.Drawing.Point(6, 215);
            this.btnProtLoadAll.Name = "btnProtLoadAll";
            this.btnProtLoadAll.Size = new global::System.Drawing.Size(85, 43);
            this.btnProtLoadAll.TabIndex = 27;
            this.btnProtLoadAll.Text = "Zrzut Pamięci";
            this.btnProtLoadAll.UseVisualStyleBackColor = true;
            this.btnProtLoadAll.Click += new global::System.EventHandler(this.btnProtLoadAll_Click);
            // 
            // btnByJpkidPM
            // 
            this.btnByJpkidPM.Location = new global::System.Drawing.Point(6, 117);
            this.btnByJpkidPM.Name = "btnByJpkidPM";
            this.btnByJpkidPM.Size = new global::System.Drawing.Size(85, 43);
            this.btnByJpkidPM.TabIndex = 26;
            this.btnByJpkidPM.Text = "Szukaj JPKID";
            this.btnByJpkidPM.UseVisualStyleBackColor = true;
            this.btnByJpkidPM.Click += new global::System.EventHandler(this.btnByJpkidPM_Click);
            // 
            // btnNieudanePM
            // 
            this.btnNieudanePM.Location = new global::System.Drawing.Point(6, 166);
            this.btnNieudanePM.Name = "btnNieudanePM";
            this.btnNieudanePM.Size = new global::System.Drawing.Size(85, 43);
            this.btnNieudanePM.TabIndex = 25;
            this.btnNieudanePM.Text = "Wysyłki";
            this.btnNieudanePM.UseVisualStyleBackColor = true;
            this.btnNieudanePM.Click += new global::System.EventHandler(this.btnNieudanePM_Click);
            // 
            // btnGrafikaPM
            // 
            this.btnGrafikaPM.Location = new global::System.Drawing.Point(188, 166);
            this.btnGrafikaPM.Name = "btnGrafikaPM";
            this.btnGrafikaPM.Size = new global::System.Drawing.Size(85, 43);
            this.btnGrafikaPM.TabIndex = 24;
            this.btnGrafikaPM.Text = "Pokaż Grafiki";
            this.btnGrafikaPM.UseVisualStyleBackColor = true;
            this.btnGrafikaPM.Click += new global::System.EventHandler(this.btnGrafikaPM_Click);
            // 
            // btnHarmonogramPM
            // 
            this.btnHarmonogramPM.Location = new global::System.Drawing.Point(97, 166);
            this.btnHarmonogramPM.Name = "btnHarmonogramPM";
            this.btnHarmonogramPM.Size = new global::System.Drawing.Size(85, 43);
            this.btnHarmonogramPM.TabIndex = 23;
            this.btnHarmonogramPM.Text = "Pokaż Harmonogram";
            this.btnHarmonogramPM.UseVisualStyleBackColor = true;
            this.btnHarmonogramPM.Click += new global::System.EventHandler(this.btnHarmonogramPM_Click);
            // 
            // btnNiefiskPM
            // 
            this.btnNiefiskPM.Location = new global::System.Drawing.Point(460, 19);
            this.btnNiefiskPM.Name = "btnNiefiskPM";
            this.btnNiefiskPM.Size = new global::System.Drawing.Size(85, 43);
            this.btnNiefiskPM.TabIndex = 22;
            this.btnNiefiskPM.Text = "Wydruk Niefiskalny";
            this.btnNiefiskPM.UseVisualStyleBackColor = true;
            this.btnNiefiskPM.Click += new global::System.EventHandler(this.btnNiefiskPM_Click);
            // 
            // btnFakturaAnulPM
            // 
            this.btnFakturaAnulPM.Location = new global::System.Drawing.Point(369, 68);
            this.btnFakturaAnulPM.Name = "btnFakturaAnulPM";
            this.btnFakturaAnulPM.Size = new global::System.Drawing.Size(85, 43);
            this.btnFakturaAnulPM.TabIndex = 21;
            this.btnFakturaAnulPM.Text = "Faktura Anulowana";
            this.btnFakturaAnulPM.UseVisualStyleBackColor = true;
            this.btnFakturaAnulPM.Click += new global::System.EventHandler(this.btnFakturaAnulPM_Click);
            // 
            // btnParagonAnulPM
            // 
            this.btnParagonAnulPM.Location = new global::System.Drawing.Point(278, 68);
            this.btnParagonAnulPM.Name = "btnParagonAnulPM";
            this.btnParagonAnulPM.Size = new global::System.Drawing.Size(85, 43);
            this.btnParagonAnulPM.TabIndex = 20;
            this.btnParagonAnulPM.Text = "Paragon Anulowany";
            this.btnParagonAnulPM.UseVisualStyleBackColor = true;
            this.btnParagonAnulPM.Click += new global::System.EventHandler(this.btnParagonAnulPM_Click);
            // 
            // btnFakturaPM
            // 
            this.btnFakturaPM.Location = new global::System.Drawing.Point(369, 19);
            this.btnFakturaPM.Name = "btnFakturaPM";
            this.btnFakturaPM.Size = new global::System.Drawing.Size(85, 43);
            this.btnFakturaPM.TabIndex = 19;
            this.btnFakturaPM.Text = "Faktura";
            this.btnFakturaPM.UseVisualStyleBackColor = true;
            this.btnFakturaPM.Click += new global::System.EventHandler(this.btnFakturaPM_Click);
            // 
            // btnParagonPM
            // 
            this.btnParagonPM.Location = new global::System.Drawing.Point(278, 19);
            this.btnParagonPM.Name = "btnParagonPM";
            this.btnParagonPM.Size = new global::System.Drawing.Size(85, 43);
            this.btnParagonPM.TabIndex = 18;
            this.btnParagonPM.Text = "Paragon";
            this.btnParagonPM.UseVisualStyleBackColor = true;
            this.btnParagonPM.Click += new global::System.EventHandler(this.btnParagonPM_Click);
            // 
            // btnDobowyPM
            // 
            this.btnDobowyPM.Location = new global::System.Drawing.Point(187, 19);
            this.btnDobowyPM.Name = "btnDobowyPM";
            this.btnDobowyPM.Size = new global::System.Drawing.Size(85, 43);
            this.btnDobowyPM.TabIndex = 17;
            this.btnDobowyPM.Text = "Raport Dobowy";
            this.btnDobowyPM.UseVisualStyleBackColor = true;
            this.btnDobowyPM.Click += new global::System.EventHandler(this.btnDobowyPM_Click);
            // 
            // btnRapFiskPM
            // 
            this.btnRapFiskPM.Location = new global::System.Drawing.Point(97, 19);
            this.btnRapFiskPM.Name = "btnRapFiskPM";
            this.btnRapFiskPM.Size = new global::System.Drawing.Size(85, 43);
            this.btnRapFiskPM.TabIndex = 16;
            this.btnRapFiskPM.Text = "Raport Fiskalizacji";
            this.btnRapFiskPM.UseVisualStyleBackColor = true;
            this.btnRapFiskPM.Click += new global::System.EventHandler(this.btnRapFiskPM_Click);
            // 
            // btnZdarzeniaPM
            // 
            this.btnZdarzeniaPM.Location = new global::System.Drawing.Point(6, 19);
            this.btnZdarzeniaPM.Name = "btnZdarzeniaPM";
            this.btnZdarzeniaPM.Size = new global::System.Drawing.Size(85, 43);
            this.btnZdarzeniaPM.TabIndex = 15;
            this.btnZdarzeniaPM.Text = "Zdarzenia";
            this.btnZdarzeniaPM.UseVisualStyleBackColor = true;
            this.btnZdarzeniaPM.Click += new global::System.EventHandler(this.btnZdarzeniaPM_Click);
            // 
            // grpMvEj
            // 
            this.grpMvEj.Controls.Add(this.btnMvEjDrukAllDay);
            this.grpMvEj.Controls.Add(this.btnMvEjDrukRapDob);
            this.grpMvEj.Controls.Add(this.btnMvEjDrukFaktura);
            this.grpMvEj.Controls.Add(this.btnMvEjDrukParagon);
            this.grpMvEj.Controls.Add(this.grpMvEjStatus);
            this.grpMvEj.Controls.Add(this.btnMvEjLoad);
            this.grpMvEj.Enabled = false;
            this.grpMvEj.Location = new global::System.Drawing.Point(374, 57);
            this.grpMvEj.Name = "grpMvEj";
            this.grpMvEj.Size = new global::System.Drawing.Size(558, 340);
            this.grpMvEj.TabIndex = 6;
            this.grpMvEj.TabStop = false;
            this.grpMvEj.Visible = false;
            // 
            // btnMvEjDrukAllDay
            // 
            this.btnMvEjDrukAllDay.Location = new global::System.Drawing.Point(420, 171);
            this.btnMvEjDrukAllDay.Name = "btnMvEjDrukAllDay";
            this.btnMvEjDrukAllDay.Size = new global::System.Drawing.Size(135, 43);
            this.btnMvEjDrukAllDay.TabIndex = 11;
            this.btnMvEjDrukAllDay.Text = "Wydruk Całej Doby";
            this.btnMvEjDrukAllDay.UseVisualStyleBackColor = true;
            this.btnMvEjDrukAllDay.Click += new global::System.EventHandler(this.btnMvEjDrukAllDay_Click);
            // 
            // btnMvEjDrukRapDob
            // 
            this.btnMvEjDrukRapDob.Location = new global::System.Drawing.Point(420, 117);
            this.btnMvEjDrukRapDob.Name = "btnMvEjDrukRapDob";
            this.btnMvEjDrukRapDob.Size = new global::System.Drawing.Size(135, 43);
            this.btnMvEjDrukRapDob.TabIndex = 10;
            this.btnMvEjDrukRapDob.Text = "Wydruk Rap. Dobowego";
            this.btnMvEjDrukRapDob.UseVisualStyleBackColor = true;
            this.btnMvEjDrukRapDob.Click += new global::System.EventHandler(this.btnMvEjDrukRapDob_Click);
            // 
            // btnMvEjDrukFaktura
            // 
            this.btnMvEjDrukFaktura.Location = new global::System.Drawing.Point(420, 68);
            this.btnMvEjDrukFaktura.Name = "btnMvEjDrukFaktura";
            this.btnMvEjDrukFaktura.Size = new global::System.Drawing.Size(135, 43);
            this.btnMvEjDrukFaktura.TabIndex = 9;
            this.btnMvEjDrukFaktura.Text = "Wydruk Faktury";
            this.btnMvEjDrukFaktura.UseVisualStyleBackColor = true;
            this.btnMvEjDrukFaktura.Click += new global::System.EventHandler(this.btnMvEjDrukFaktura_Click);
            // 
            // btnMvEjDrukParagon
            // 
            this.btnMvEjDrukParagon.Location = new global::System.Drawing.Point(420, 15);
            this.btnMvEjDrukParagon.Name = "btnMvEjDrukParagon";
            this.btnMvEjDrukParagon.Size = new global::System.Drawing.Size(135, 43);
            this.btnMvEjDrukParagon.TabIndex = 8;
            this.btnMvEjDrukParagon.Text = "Wydruk Paragonu";
            this.btnMvEjDrukParagon.UseVisualStyleBackColor = true;
            this.btnMvEjDrukParagon.Click += new global::System.EventHandler(this.btnMvEjDrukParagon_Click);
            // 
            // grpMvEjStatus
            // 
            this.grpMvEjStatus.Controls.Add(this.txtMvEj1Info);
            this.grpMvEjStatus.Controls.Add(this.txtMvEj1);
            this.grpMvEjStatus.Controls.Add(this.labMvEj1);
            this.grpMvEjStatus.Controls.Add(this.txtMvEj0Info);
            this.grpMvEjStatus.Controls.Add(this.txtMvEj0);
            this.grpMvEjStatus.Controls.Add(this.labMvEj0);
            this.grpMvEjStatus.Controls.Add(this.labMvEjStatus);
            this.grpMvEjStatus.Controls.Add(this.txtMvEjFreeSpace);
            this.grpMvEjStatus.Controls.Add(this.txtMvEjStatus);
            this.grpMvEjStatus.Controls.Add(this.labMvEjFreeSpace);
            this.grpMvEjStatus.Controls.Add(this.txtMvEjTotalSize);
            this.grpMvEjStatus.Controls.Add(this.labMvEjTotalSize);
            this.grpMvEjStatus.Location = new global::System.Drawing.Point(6, 10);
            this.grpMvEjStatus.Name = "grpMvEjStatus";
            this.grpMvEjStatus.Size = new global::System.Drawing.Size(411, 155);
            this.grpMvEjStatus.TabIndex = 7;
            this.grpMvEjStatus.TabStop = false;
            // 
            // txtMvEj1Info
            // 
            this.txtMvEj1Info.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 6.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtMvEj1Info.Location = new global::System.Drawing.Point(210, 127);
            this.txtMvEj1Info.Name = "txtMvEj1Info";
            this.txtMvEj1Info.ReadOnly = true;
            this.txtMvEj1Info.Size = new global::System.Drawing.Size(195, 18);
            this.txtMvEj1Info.TabIndex = 12;
            // 
            // txtMvEj1
            // 
            this.txtMvEj1.Location = new global::System.Drawing.Point(268, 101);
            this.txtMvEj1.Name = "txtMvEj1";
            this.txtMvEj1.ReadOnly = true;
            this.txtMvEj1.Size = new global::System.Drawing.Size(137, 20);
            this.txtMvEj1.TabIndex = 11;
            // 
            // labMvEj1
            // 
            this.labMvEj1.AutoSize = true;
            this.labMvEj1.Location = new global::System.Drawing.Point(207, 104);
            this.labMvEj1.Name = "labMvEj1";
            this.labMvEj1.Size = new global::System.Drawing.Size(55, 13);
            this.labMvEj1.TabIndex = 10;
            this.labMvEj1.Text = "Blok EJ 1:";
            // 
            // txtMvEj0Info
            // 
            this.txtMvEj0Info.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 6.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtMvEj0Info.Location = new global::System.Drawing.Point(9, 127);
            this.txtMvEj0Info.Name = "txtMvEj0Info";
            this.txtMvEj0Info.ReadOnly = true;
            this.txtMvEj0Info.Size = new global::System.Drawing.Size(195, 18);
            this.txtMvEj0Info.TabIndex = 9;
            // 
            // txtMvEj0
            // 
            this.txtMvEj0.Location = new global::System.Drawing.Point(67, 101);
            this.txtMvEj0.Name = "txtMvEj0";
            this.txtMvEj0.ReadOnly = true;
            this.txtMvEj0.Size = new global::System.Drawing.Size(137, 20);
            this.txtMvEj0.TabIndex = 8;
            // 
            // labMvEj0
            // 
            this.labMvEj0.AutoSize = true;
            this.labMvEj0.Location = new global::System.Drawing.Point(6, 104);
            this.labMvEj0.Name = "labMvEj0";
            this.labMvEj0.Size = new global::System.Drawing.Size(55, 13);
            this.labMvEj0.TabIndex = 7;
            this.labMvEj0.Text = "Blok EJ 0:";
            // 
            // labMvEjStatus
            // 
            this.labMvEjStatus.AutoSize = true;
            this.labMvEjStatus.Location = new global::System.Drawing.Point(6, 17);
            this.labMvEjStatus.Name = "labMvEjStatus";
            this.labMvEjStatus.Size = new global::System.Drawing.Size(95, 13);
            this.labMvEjStatus.TabIndex = 1;
            this.labMvEjStatus.Text = "Status serwera EJ:";
            // 
            // txtMvEjFreeSpace
            // 
            this.txtMvEjFreeSpace.Location = new global::System.Drawing.Point(189, 75);
            this.txtMvEjFreeSpace.Name = "txtMvEjFreeSpace";
            this.txtMvEjFreeSpace.ReadOnly = true;
            this.txtMvEjFreeSpace.Size = new global::System.Drawing.Size(216, 20);
            this.txtMvEjFreeSpace.TabIndex = 6;
            // 
            // txtMvEjStatus
            // 
            this.txtMvEjStatus.Location = new global::System.Drawing.Point(189, 14);
            this.txtMvEjStatus.Name = "txtMvEjStatus";
            this.txtMvEjStatus.ReadOnly = true;
            this.txtMvEjStatus.Size = new global::System.Drawing.Size(216, 20);
            this.txtMvEjStatus.TabIndex = 2;
            // 
            // labMvEjFreeSpace
            // 
            this.labMvEjFreeSpace.AutoSize = true;
            this.labMvEjFreeSpace.Location = new global::System.Drawing.Point(6, 78);
            this.labMvEjFreeSpace.Name = "labMvEjFreeSpace";
            this.labMvEjFreeSpace.Size = new global::System.Drawing.Size(134, 13);
            this.labMvEjFreeSpace.TabIndex = 4;
            this.labMvEjFreeSpace.Text = "Wolne miejsce na nośniku:";
            // 
            // txtMvEjTotalSize
            // 
            this.txtMvEjTotalSize.Location = new global::System.Drawing.Point(189, 44);
            this.txtMvEjTotalSize.Name = "txtMvEjTotalSize";
            this.txtMvEjTotalSize.ReadOnly = true;
            this.txtMvEjTotalSize.Size = new global::System.Drawing.Size(216, 20);
            this.txtMvEjTotalSize.TabIndex = 5;
            // 
            // labMvEjTotalSize
            // 
            this.labMvEjTotalSize.AutoSize = true;
            this.labMvEjTotalSize.Location = new global::System.Drawing.Point(6, 47);
            this.labMvEjTotalSize.Name = "labMvEjTotalSize";
            this.labMvEjTotalSize.Size = new global::System.Drawing.Size(102, 13);
            this.labMvEjTotalSize.TabIndex = 3;
            this.labMvEjTotalSize.Text = "Pojemność nośnika:";
            // 
            // btnMvEjLoad
            // 
            this.btnMvEjLoad.Location = new global::System.Drawing.Point(6, 171);
            this.btnMvEjLoad.Name = "btnMvEjLoad";
            this.btnMvEjLoad.Size = new global::System.Drawing.Size(411, 43);
            this.btnMvEjLoad.TabIndex = 0;
            this.btnMvEjLoad.Text = "Pobierz Wybrane Pliki";
            this.btnMvEjLoad.UseVisualStyleBackColor = true;
            this.btnMvEjLoad.Click += new global::System.EventHandler(this.btnMvEjLoad_Click);
            // 
            // tabPage_RD
            // 
            this.tabPage_RD.BackColor = global::System.Drawing.SystemColors.Control;
            this.tabPage_RD.Controls.Add(this.btnRdSaveSet);
            this.tabPage_RD.Controls.Add(this.btnRdLoadSet);
            this.tabPage_RD.Controls.Add(this.btnRdEditButton);
            this.tabPage_RD.Controls.Add(this.btnRDAddButton);
            this.tabPage_RD.Controls.Add(this.grpRDButtons);
            this.tabPage_RD.Location = new global::System.Drawing.Point(4, 22);
            this.tabPage_RD.Name = "tabPage_RD";
            this.tabPage_RD.Size = new global::System.Drawing.Size(939, 426);
            this.tabPage_RD.TabIndex = 6;
            this.tabPage_RD.Text = "  RD";
            // 
            // btnRdSaveSet
            // 
            this.btnRdSaveSet.Location = new global::System.Drawing.Point(528, 17);
            this.btnRdSaveSet.Name = "btnRdSaveSet";
            this.btnRdSaveSet.Size = new global::System.Drawing.Size(75, 23);
            this.btnRdSaveSet.TabIndex = 16;
            this.btnRdSaveSet.Text = "Zapisz Przyciski";
            this.btnRdSaveSet.UseVisualStyleBackColor = true;
            this.btnRdSaveSet.Visible = false;
            this.btnRdSaveSet.Click += new global::System.EventHandler(this.btnRdSaveSet_Click);
            // 
            // btnRdLoadSet
            // 
            this.btnRdLoadSet.Location = new global::System.Drawing.Point(615, 4);
            this.btnRdLoadSet.Name = "btnRdLoadSet";
            this.btnRdLoadSet.Size = new global::System.Drawing.Size(106, 23);
            this.btnRdLoadSet.TabIndex = 15;
            this.btnRdLoadSet.Text = "Wczytaj Przyciski";
            this.btnRdLoadSet.UseVisualStyleBackColor = true;
            this.btnRdLoadSet.Visible = false;
            this.btnRdLoadSet.Click += new global::System.EventHandler(this.btnRdLoadSet_Click);
            // 
            // btnRdEditButton
            // 
            this.btnRdEditButton.Location = new global::System.Drawing.Point(727, 18);
            this.btnRdEditButton.Name = "btnRdEditButton";
            this.btnRdEditButton.Size = new global::System.Drawing.Size(75, 23);
            this.btnRdEditButton.TabIndex = 14;
            this.btnRdEditButton.Text = "Edytuj Przycisk";
            this.btnRdEditButton.UseVisualStyleBackColor = true;
            this.btnRdEditButton.Click += new global::System.EventHandler(this.btnRdEditButton_Click);
            // 
            // btnRDAddButton
            // 
            this.btnRDAddButton.Location = new global::System.Drawing.Point(843, 3);
            this.btnRDAddButton.Name = "btnRDAddButton";
            this.btnRDAddButton.Size = new global::System.Drawing.Size(93, 53);
            this.btnRDAddButton.TabIndex = 13;
            this.btnRDAddButton.Text = "Dodaj Nowy Przycisk";
            this.btnRDAddButton.UseVisualStyleBackColor = true;
            this.btnRDAddButton.Click += new global::System.EventHandler(this.btnRDAddButton_Click);
            // 
            // grpRDButtons
            // 
            this.grpRDButtons.Location = new global::System.Drawing.Point(0, 51);
            this.grpRDButtons.Name = "grpRDButtons";
            this.grpRDButtons.Size = new global::System.Drawing.Size(936, 375);
            this.grpRDButtons.TabIndex = 12;
            this.grpRDButtons.TabStop = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.Status_Bar_Text,
            this.Status_Bar_Liczba_Danych,
            this.Status_Bar_ProgressBar});
            this.statusStrip1.Location = new global::System.Drawing.Point(0, 559);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new global::System.Drawing.Size(956, 22);
            this.statusStrip1.TabIndex = 16;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new global::System.Drawing.Size(0, 17);
            // 
            // Status_Bar_Text
            // 
            this.Status_Bar_Text.Name = "Status_Bar_Text";
            this.Status_Bar_Text.Size = new global::System.Drawing.Size(941, 17);
            this.Status_Bar_Text.Spring = true;
            this.Status_Bar_Text.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Status_Bar_Liczba_Danych
            // 
            this.Status_Bar_Liczba_Danych.Name = "Status_Bar_Liczba_Danych";
            this.Status_Bar_Liczba_Danych.Size = new global::System.Drawing.Size(0, 17);
            this.Status_Bar_Liczba_Danych.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Status_Bar_ProgressBar
            // 
            this.Status_Bar_ProgressBar.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.Status_Bar_ProgressBar.AutoSize = false;
            this.Status_Bar_ProgressBar.Name = "Status_Bar_ProgressBar";
            this.Status_Bar_ProgressBar.Size = new global::System.Drawing.Size(300, 16);
            this.Status_Bar_ProgressBar.Visible = false;
            // 
            // cmsRabat
            // 
            this.cmsRabat.Name = "contextMenuStrip_rabat";
            this.cmsRabat.Size = new global::System.Drawing.Size(61, 4);
            this.cmsRabat.ItemClicked += new global::System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsRabat_ItemClicked);
            // 
            // cmsRaporty
            // 
            this.cmsRaporty.Name = "contextMenuStrip_raporty";
            this.cmsRaporty.Size = new global::System.Drawing.Size(61, 4);
            this.cmsRaporty.ItemClicked += new global::System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsRaporty_ItemClicked);
            // 
            // timerUpdateCheck
            // 
            this.timerUpdateCheck.Interval = 500;
            this.timerUpdateCheck.Tick += new global::System.EventHandler(this.timerUpdateCheck_Tick);
            // 
            // cmsRaporty2
            // 
            this.cmsRaporty2.Name = "cmsRaportMiesieczny";
            this.cmsRaporty2.Size = new global::System.Drawing.Size(61, 4);
            this.cmsRaporty2.ItemClicked += new global::System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsRaporty2_ItemClicked);
            // 
            // cmsRozliczenie
            // 
            this.cmsRozliczenie.Name = "cmsRozliczenie";
            this.cmsRozliczenie.Size = new global::System.Drawing.Size(61, 4);
            this.cmsRozliczenie.ItemClicked += new global::System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsRozliczenie_ItemClicked);
            // 
            // cmsMV
            // 
            this.cmsMV.Name = "cmsMV";
            this.cmsMV.Size = new global::System.Drawing.Size(61, 4);
            this.cmsMV.ItemClicked += new global::System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsMV_ItemClicked);
            // 
            // cmsSerwis
            // 
            this.cmsSerwis.Name = "cmsSerwis";
            this.cmsSerwis.Size = new global::System.Drawing.Size(61, 4);
            this.cmsSerwis.ItemClicked += new global::System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsSerwis_ItemClicked);
            // 
            // cmsOgolne
            // 
            this.cmsOgolne.Name = "cmsOgolne";
            this.cmsOgolne.Size = new global::System.Drawing.Size(61, 4);
            this.cmsOgolne.ItemClicked += new global::System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsOgolne_ItemClicked);
            // 
            // cmsTots
            // 
            this.cmsTots.Name = "cmsTots";
            this.cmsTots.Size = new global::System.Drawing.Size(61, 4);
            this.cmsTots.ItemClicked += new global::System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsTots_ItemClicked);
            // 
            // grpOffline
            // 
            this.grpOffline.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.grpOffline.Controls.Add(this.btnOffSumJson);
            this.grpOffline.Location = new global::System.Drawing.Point(3, 104);
            this.grpOffline.Name = "grpOffline";
            this.grpOffline.Size = new global::System.Drawing.Size(946, 452);
            this.grpOffline.TabIndex = 17;
            this.grpOffline.TabStop = false;
            this.grpOffline.Text = "OFFLINE";
            // 
            // btnOffSumJson
            // 
            this.btnOffSumJson.Location = new global::System.Drawing.Point(114, 89);
            this.btnOffSumJson.Name = "btnOffSumJson";
            this.btnOffSumJson.Size = new global::System.Drawing.Size(122, 23);
            this.btnOffSumJson.TabIndex = 0;
            this.btnOffSumJson.Text = "btnOffSumJson";
            this.btnOffSumJson.UseVisualStyleBackColor = true;
            this.btnOffSumJson.Click += new global::System.EventHandler(this.btnOffSumJson_Click);
            // 
            // GlowneOkno
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new global::System.Drawing.Size(900, 550);
            this.ClientSize = new global::System.Drawing.Size(956, 581);
            this.Controls.Add(this.grpConnection);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.grpOffline);
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "GlowneOkno";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ST";
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.GLOWNE_OKNO_FormClosing);
            this.DragDrop += new global::System.Windows.Forms.DragEventHandler(this.GLOWNE_OKNO_DragDrop);
            this.DragEnter += new global::System.Windows.Forms.DragEventHandler(this.GLOWNE_OKNO_DragEnter);
            this.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.GlowneOkno_KeyDown);
            this.grpConnectionEthernet.ResumeLayout(false);
            this.grpConnectionEthernet.PerformLayout();
            this.grpConnectionSerial.ResumeLayout(false);
            this.grpConnectionSerial.PerformLayout();
            this.grpConnection.ResumeLayout(false);
            this.grpConnection.PerformLayout();
            this.groupBox_StronaKodowa.ResumeLayout(false);
            this.groupBox_StronaKodowa.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPage_ogolne.ResumeLayout(false);
            this.grpFormatki.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox_sd.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox1_naglowek.ResumeLayout(false);
            this.groupBox1_naglowek.PerformLayout();
            this.tabPage_sprzedaz.ResumeLayout(false);
            this.tabPage_sprzedaz.PerformLayout();
            this.grpSprzedazNiefiskKaucja.ResumeLayout(false);
            this.tabPage_raporty.ResumeLayout(false);
            this.tabPage_raporty.PerformLayout();
            this.tabPage_serwis.ResumeLayout(false);
            this.grpSerwis.ResumeLayout(false);
            this.grpSerwis.PerformLayout();
            this.tabPage_Mv.ResumeLayout(false);
            this.grpMvStatus.ResumeLayout(false);
            this.grpMvStatus.PerformLayout();
            this.tacMV.ResumeLayout(false);
            this.tapMvTree.ResumeLayout(false);
            this.tapView.ResumeLayout(false);
            this.grpMvProt.ResumeLayout(false);
            this.grpMvEj.ResumeLayout(false);
            this.grpMvEjStatus.ResumeLayout(false);
            this.grpMvEjStatus.PerformLayout();
            this.tabPage_RD.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.grpOffline.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
