/*
 * Dialog form that collects a range of records: a combo box offers up to four modes (numbers,
 * dates, full range, JPKID), and its change handler shows only the input group for the chosen
 * mode. The setup methods move these groups to one shared spot. The constructors pick one of three
 * setups, which fill captions, the mode list and default times, so they must run after
 * InitializeComponent has created the controls. Zakres and the range properties (NrStart/NrKoniec,
 * DataStart/DataKoniec, JpkIdStart/JpkIdKoniec) expose the result when OK closes the form. An
 * optional search panel, shown by chkSzukaj once Wyszukiwanie is set, filters by rate, item name
 * or buyer NIP and changes the window height by a fixed step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MemViewer
{
	public class oknoPchrSelect : Form
	{
		#region <Designer>
		/// <summary>
		/// Disposed in Dispose only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private GroupBox grpDaty;
        private DateTimePicker dtpKoniec;
        private DateTimePicker dtpStart;
        private Label labelDataKoniec;
        private Label labelDataStart;
        private Label labelZakres;
        private GroupBox grpNumery;
        private Label labelNrKoniec;
        private TextBox txtNrKoniec;
        private Label labelNrStart;
        private TextBox txtNrStart;
        private ComboBox cboZakres;
        private Button btnAnuluj;
        private Button btnOK;
        /// <summary>
        /// Disabled frame with no children; it is added to the form last, so at the shared location
        /// it lies beneath the other groups and shows only where they are hidden.
        /// </summary>
        private GroupBox grpEmpty;
        private GroupBox grpJPKID;
        private Label labelJpkKoniec;
        private TextBox txtJpkKoniec;
        private Label labelJpkStart;
        private TextBox txtJpkStart;
        /// <summary>
        /// Time-only pickers (HH:mm format); only their TimeOfDay is read by DataStart and
        /// DataKoniec, so their date part never matters.
        /// </summary>
        private DateTimePicker dtpKoniecTime;
        private DateTimePicker dtpStartTime;
        #endregion

        public string NazwaOkna { get { return this.Text; } set { this.Text = value; } }
        /// <summary>
        /// Write-only caption setters, used by the setup methods and SetLanguageStrings to relabel
        /// designer controls.
        /// </summary>
        public string LabelZakres { set { this.labelZakres.Text = value; } }
        public string LabelNrStart { set { this.labelNrStart.Text = value; } }
        public string LabelNrKoniec { set { this.labelNrKoniec.Text = value; } }
        public string LabelDataStart { set { this.labelDataStart.Text = value; } }
        public string LabelDataKoniec { set { this.labelDataKoniec.Text = value; } }
        public string LabelGrpNumery { set { this.grpNumery.Text = value; } }
        public string LabelGrpDaty { set { this.grpDaty.Text = value; } }

        /// <summary>
        /// Replaces the whole mode list, so the item order fixes what each SelectedIndex means in
        /// the handlers and in Zakres: 0 numbers, 1 dates, 2 full range, 3 JPKID.
        /// </summary>
        public void SetComboZakres(string[] lista)
        {
            this.cboZakres.Items.Clear();
            this.cboZakres.Items.AddRange(lista);
        }

        /// <summary>
        /// Switches the visible input group for the chosen mode; the groups overlap at one
        /// location, so showing one and hiding the others keeps a single group on screen.
        /// </summary>
        private void cboZakres_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.cboZakres.SelectedIndex)
            {
                // Full range only disables the groups and leaves Visible as it was, so a group
                // shown for an earlier choice stays on screen but greyed out.
                case 2:
                    {  
                        this.grpDaty.Enabled = false;
                        this.grpNumery.Enabled = false;
                        this.grpJPKID.Enabled = false;
                        break;
                    }
                case 0:
                    {
                        this.grpDaty.Visible = false;
                        this.grpNumery.Visible = true;
                        this.grpNumery.Enabled = true;
                        this.grpJPKID.Visible = false;
                        this.grpJPKID.Enabled = false;
                        break;
                    }
                case 1:
                    {
                        this.grpNumery.Visible = false;
                        this.grpDaty.Enabled = true;
                        this.grpDaty.Visible = true;
                        this.grpJPKID.Visible = false;
                        this.grpJPKID.Enabled = false;
                        break;
                    }
                // Reachable only after a setup that added a fourth item, or through
                // SetForJPKIDOnly.
                case 3:
                    {
                        this.grpNumery.Visible = false;
                        this.grpDaty.Visible = false;
                        this.grpJPKID.Visible = true;
                        this.grpJPKID.Enabled = true;
                        break;
                    }
            }
        }

		/// <summary>
		/// Parameterless form: daily-report setup with three modes and no JPKID option.
		/// </summary>
		public oknoPchrSelect()
		{
			InitializeComponent();
            setUpRaporty();
        }

		private void setUpRaporty()
		{
            this.btnOK.Text = "OK";
            this.btnAnuluj.Text = "Anuluj";
            // Stacks the date group and the empty frame on the number group's spot; their designer
            // positions lie outside the 300-pixel width that Wyszukiwanie sets.
            this.grpDaty.Location = this.grpNumery.Location;
            this.grpEmpty.Location = this.grpNumery.Location;
            // Both dates default to today, while the time pickers get 00:00:00 and 23:59:59, so
            // the default range covers the whole current day; the seconds are not shown in HH:mm
            // but still reach DataKoniec.
            this.dtpKoniec.Value = DateTime.Now;
            this.dtpStart.Value = DateTime.Now;
            this.dtpStartTime.Value = new DateTime(this.dtpStart.Value.Year, this.dtpStart.Value.Month, this.dtpStart.Value.Day, 0, 0, 0);
            this.dtpKoniecTime.Value = new DateTime(this.dtpKoniecTime.Value.Year, this.dtpKoniecTime.Value.Month, this.dtpKoniecTime.Value.Day, 23, 59, 59);


            this.NazwaOkna = "Raporty Dobowe";
            this.LabelZakres = "Zakres Raportów";
            this.LabelNrStart = "Od numeru";
            this.LabelNrKoniec = "Do numeru";
            this.LabelDataStart = "Od daty";
            this.LabelDataKoniec = "Do daty";
            this.LabelGrpNumery = "Numery dób fiskalnych";
            this.LabelGrpDaty = "Daty";
            this.SetComboZakres(new string[] { "Według numerów dób fiskalnych", "Według dat", "Pełny Zakres Raportów" });


            // Hides the search checkbox and sets the window to 300 by 209.
            this.Wyszukiwanie = false;
		}

        /// <summary>
        /// Maps the mode index to a keyword; with nothing selected it returns an empty string.
        /// </summary>
        public string Zakres
        {
            get
            {
                string a = "";
                switch (this.cboZakres.SelectedIndex)
                {
                    case 2:
                        a = "all";
                        break;
                    case 0:
                        a = "numery";
                        break;
                    case 1:
                        a = "daty";
                        break;
                    case 3:
                        a = "jpkid";
                        break;
                }
                return a;
            }
        }

        /// <summary>
        /// Raw text, limited to 9 characters by the designer and not checked for digits here.
        /// </summary>
        public string NrStart { get { return this.txtNrStart.Text; } }
        public string NrKoniec { get { return this.txtNrKoniec.Text; } }

        /// <summary>
        /// Joins the date of one picker with the time of the other, e.g. date D from dtpStart and
        /// 00:00:00 from dtpStartTime give D at midnight; DataKoniec gives D at 23:59:59 by
        /// default.
        /// </summary>
        public DateTime DataStart { get { return (this.dtpStart.Value.Date + this.dtpStartTime.Value.TimeOfDay); } }
        public DateTime DataKoniec { get { return (this.dtpKoniec.Value.Date + this.dtpKoniecTime.Value.TimeOfDay); } }


        /// <summary>
        /// The designer gives this button DialogResult.Cancel, which the button applies before this
        /// handler runs, so with no mode chosen the form still reports Cancel.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if ((this.cboZakres.SelectedIndex == -1))
            {
            }
            else
            {
                // A lone start value becomes a one-item range, e.g. start "15" with an empty end
                // gives 15 to 15; an end with an empty start is left unchanged. Both groups are
                // handled whatever mode is chosen.
                if (this.txtJpkStart.Text != "" && this.txtJpkKoniec.Text == "")
                {
                    this.txtJpkKoniec.Text = this.txtJpkStart.Text;
                }

                if (this.txtNrStart.Text != "" && this.txtNrKoniec.Text == "")
                {
                    this.txtNrKoniec.Text = this.txtNrStart.Text;
                }

                // Overrides the Cancel that the button itself set.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

            
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Raw text of up to 19 characters, read when Zakres is "jpkid".
        /// </summary>
        public string JpkIdStart { get { return this.txtJpkStart.Text; } }

        public string JpkIdKoniec { get { return this.txtJpkKoniec.Text; } }

        /// <summary>
        /// false gives the three-mode daily-report setup, true gives the four-mode setup with
        /// JPKID.
        /// </summary>
        public oknoPchrSelect(bool JPK)
        {
            InitializeComponent();
            if (!JPK)
            {
                this.setUpRaporty();
            }
            else
            {
                this.setUpDobowePM();
            }
        }
        private void setUpDobowePM()
        {
            this.btnOK.Text = "OK";
            this.btnAnuluj.Text = "Anuluj";
            this.grpDaty.Location = this.grpNumery.Location;
            this.grpEmpty.Location = this.grpNumery.Location;
            this.grpJPKID.Location = this.grpNumery.Location;
            this.dtpKoniec.Value = DateTime.Now;
            this.dtpStart.Value = DateTime.Now;
            this.dtpStartTime.Value = new DateTime(this.dtpStart.Value.Year, this.dtpStart.Value.Month, this.dtpStart.Value.Day, 0, 0, 0);
            this.dtpKoniecTime.Value = new DateTime(this.dtpKoniecTime.Value.Year, this.dtpKoniecTime.Value.Month, this.dtpKoniecTime.Value.Day, 23, 59, 59);
            // Clears hours, minutes and seconds one by one, e.g. 14:35:12 becomes 00:35:12, then
            // 00:00:12, then 00:00:00; fractions of a second remain. DataStart and DataKoniec use
            // .Date anyway.
            this.dtpStart.Value = dtpStart.Value.AddHours(-dtpStart.Value.Hour);
            this.dtpStart.Value = dtpStart.Value.AddMinutes(-dtpStart.Value.Minute);
            this.dtpStart.Value = dtpStart.Value.AddSeconds(-dtpStart.Value.Second);
            this.dtpKoniec.Value = dtpKoniec.Value.AddHours(-dtpKoniec.Value.Hour);
            this.dtpKoniec.Value = dtpKoniec.Value.AddMinutes(-dtpKoniec.Value.Minute);
            this.dtpKoniec.Value = dtpKoniec.Value.AddSeconds(-dtpKoniec.Value.Second);

            this.NazwaOkna = "Raporty Dobowe";
            this.LabelZakres = "Zakres Raportów";
            this.LabelNrStart = "Od numeru";
            this.LabelNrKoniec = "Do numeru";
            this.LabelDataStart = "Od daty";
            this.LabelDataKoniec = "Do daty";
            this.LabelGrpNumery = "Numery dób fiskalnych";
            this.LabelGrpDaty = "Daty";
            this.SetComboZakres(new string[] { "Według numerów dób fiskalnych", "Według dat", "Pełny Zakres", "Według JPKID" });
            this.Wyszukiwanie = false;
        }

        /// <summary>
        /// nrDok matters only when JPK is true; its branch repeats setUpDobowePM but labels the
        /// number group and first mode as document numbers and leaves the title at the designer
        /// text.
        /// </summary>
        public oknoPchrSelect(bool JPK, bool nrDok)
        {
            InitializeComponent();
            if (!JPK)
            {
                this.setUpRaporty();
            }
            else
            {
                if (nrDok)
                {
                    this.btnOK.Text = "OK";
                    this.btnAnuluj.Text = "Anuluj";
                    this.grpDaty.Location = this.grpNumery.Location;
                    this.grpEmpty.Location = this.grpNumery.Location;
                    this.grpJPKID.Location = this.grpNumery.Location;
                    this.dtpKoniec.Value = DateTime.Now;
                    this.dtpStart.Value = DateTime.Now;
                    this.dtpStartTime.Value = new DateTime(this.dtpStart.Value.Year, this.dtpStart.Value.Month, this.dtpStart.Value.Day, 0, 0, 0);
                    this.dtpKoniecTime.Value = new DateTime(this.dtpKoniecTime.Value.Year, this.dtpKoniecTime.Value.Month, this.dtpKoniecTime.Value.Day, 23, 59, 59);
                    this.dtpStart.Value = dtpStart.Value.AddHours(-dtpStart.Value.Hour);
                    this.dtpStart.Value = dtpStart.Value.AddMinutes(-dtpStart.Value.Minute);
                    this.dtpStart.Value = dtpStart.Value.AddSeconds(-dtpStart.Value.Second);
                    this.dtpKoniec.Value = dtpKoniec.Value.AddHours(-dtpKoniec.Value.Hour);
                    this.dtpKoniec.Value = dtpKoniec.Value.AddMinutes(-dtpKoniec.Value.Minute);
                    this.dtpKoniec.Value = dtpKoniec.Value.AddSeconds(-dtpKoniec.Value.Second);
                    this.LabelZakres = "Zakres Raportów";
                    this.LabelNrStart = "Od numeru";
                    this.LabelNrKoniec = "Do numeru";
                    this.LabelDataStart = "Od daty";
                    this.LabelDataKoniec = "Do daty";
                    this.LabelGrpNumery = "Numery dokumentów";
                    this.LabelGrpDaty = "Daty";
                    this.SetComboZakres(new string[] { "Według numerów dokumentów", "Według dat", "Pełny Zakres", "Według JPKID" });
                    this.Wyszukiwanie = false;
                }
                else
                {
                    this.setUpDobowePM();
                }
            }
        }


        /// <summary>
        /// Expects at least 16 entries in the order listed below; an exception, such as from a
        /// shorter array, is swallowed, so entries before the first missing index are applied and
        /// later controls keep their text.
        /// </summary>
        public void SetLanguageStrings(string[] LangArray)
        {
            try
            {
                //0 OK
                //1 Anuluj
                //2 Zakres Raportów...
                //3 Od numeru
                //4 Do numeru
                //5 Od daty
                //6 Do daty
                //7 Numery dób fiskalnych
                //8 Daty
                //9 Stawka
                //10 Nazwa
                //11 Wyszukiwanie Zaawansowane
                //12 Szukaj
                //13 Rodzaj Wyszukiwania
                //14 Stawka
                //15 Nazwa

                this.btnOK.Text = LangArray[0];
                this.btnAnuluj.Text = LangArray[1];
                this.LabelZakres = LangArray[2];
                this.LabelNrStart = LangArray[3];
                this.LabelNrKoniec = LangArray[4];
                this.LabelDataStart = LangArray[5];
                this.LabelDataKoniec = LangArray[6];
                this.LabelGrpNumery = LangArray[7];
                this.LabelGrpDaty = LangArray[8];
                // Rebuilds the search-type list with two entries, so the third option (NIP search,
                // index 2) is no longer offered.
                this.cboSzukajTyp.Items.Clear();
                this.cboSzukajTyp.Items.Add(LangArray[9]);
                this.cboSzukajTyp.Items.Add(LangArray[10]);
                this.chkSzukaj.Text = LangArray[11];
                this.grpSzukaj.Text = LangArray[12];
                this.labSzukajRodzaj.Text = LangArray[13];
                this.labSzukajStawki.Text = LangArray[14];
                this.labSzukajNazwa.Text = LangArray[15];
            }
            catch
            {
            }
        }
        private GroupBox grpSzukaj;
        private ComboBox cboSzukajTyp;
        private Label labSzukajNazwa;
        private TextBox txtSzukajNazwa;
        private Label labSzukajRodzaj;
        private ComboBox cboSzukajStawki;
        private Label labSzukajStawki;
        private CheckBox chkSzukaj;
        private CheckBox chkAnyNIP;
        private Label labSearchNIP;
        private TextBox txtSearchNIP;
        
        /// <summary>
        /// Reading returns whether search is checked; setting only shows or hides the checkbox and
        /// resets the height to 228 (shown) or 209 (hidden), without changing Checked or grpSzukaj.
        /// </summary>
        public bool Wyszukiwanie
        {
            get { return chkSzukaj.Checked; }
            set
            {
                chkSzukaj.Visible = value;
                if (value == true)
                {
                    this.Size = new Size(300, 228);
                }
                else
                {
                    this.Size = new Size(300, 209);
                }
            }
        }

        /// <summary>
        /// 0 rate, 1 item name, 2 buyer NIP, -1 when nothing is chosen.
        /// </summary>
        public int SzukajSelectedIndex { get { return cboSzukajTyp.SelectedIndex;  } }
        /// <summary>
        /// Index into the designer list A–G then ZW, so 7 means ZW; -1 when nothing is chosen.
        /// </summary>
        public int SzukajStawkaId { get { return cboSzukajStawki.SelectedIndex;} }
        public string SzukajNazwa { get { return txtSzukajNazwa.Text; } }
        /// <summary>
        /// null means any NIP is accepted (the "all NIP" box is checked); otherwise the typed text,
        /// which may be empty.
        /// </summary>
        public string SzukajNIP { get { return (chkAnyNIP.Checked == false ? txtSearchNIP.Text : null); } }

        /// <summary>
        /// Shows only the input that matches the search type; -1 hides all of them.
        /// </summary>
        private void cboSzukajTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cboSzukajTyp.SelectedIndex)
            {
                case -1:
                    {
                        this.labSzukajNazwa.Visible = false;
                        this.txtSzukajNazwa.Visible = false;
                        this.labSzukajStawki.Visible = false;
                        this.cboSzukajStawki.Visible = false;
                        this.chkAnyNIP.Visible = false;
                        this.labSearchNIP.Visible = false;
                        this.txtSearchNIP.Visible = false;
                        break;
                    }
                case 0:
                    {
                        this.labSzukajNazwa.Visible = false;
                        this.txtSzukajNazwa.Visible = false;
                        this.labSzukajStawki.Visible = true;
                        this.cboSzukajStawki.Visible = true;
                        this.chkAnyNIP.Visible = false;
                        this.labSearchNIP.Visible = false;
                        this.txtSearchNIP.Visible = false;
                        break;
                    }
                case 1:
                    {
                        this.labSzukajNazwa.Visible = true;
                        this.txtSzukajNazwa.Visible = true;
                        this.labSzukajStawki.Visible = false;
                        this.cboSzukajStawki.Visible = false;
                        this.chkAnyNIP.Visible = false;
                        this.labSearchNIP.Visible = false;
                        this.txtSearchNIP.Visible = false;
                        break;
                    }
                case 2:
                    {
                        this.labSzukajNazwa.Visible = false;
                        this.txtSzukajNazwa.Visible = false;
                        this.labSzukajStawki.Visible = false;
                        this.cboSzukajStawki.Visible = false;
                        this.chkAnyNIP.Visible = true;
                        this.labSearchNIP.Visible = true;
                        this.txtSearchNIP.Visible = true;
                        break;
                    }
            }
         }

        /// <summary>
        /// Grows or shrinks from the current height by 110, just over the panel's 103-pixel height,
        /// e.g. 228 becomes 338 and returns to 228; the change is relative, so a later Wyszukiwanie
        /// set replaces it with a fixed height.
        /// </summary>
        private void chkSzukaj_CheckedChanged(object sender, EventArgs e)
        {
            grpSzukaj.Visible = chkSzukaj.Checked;
            if (chkSzukaj.Checked == true)
            {
                this.Size = new Size(this.Size.Width,this.Size.Height + 110);
            }
            else
            {
                this.Size = new Size(this.Size.Width, this.Size.Height - 110);
            }
        }

        /// <summary>
        /// Setting index 3 needs a four-item mode list, as from setUpDobowePM or the
        /// document-number branch; with the three-item list from setUpRaporty the combo box rejects
        /// it. Setting the index runs the change handler, which shows the JPKID group, and then the
        /// list is locked.
        /// </summary>
        public void SetForJPKIDOnly()
        {
            this.cboZakres.SelectedIndex = 3;
            this.cboZakres.Enabled = false;
            this.LabelZakres = "Wszystkie Dokumenty";
            // Nudges the label left 4 and down 1 pixel to fit the new caption.
            this.labelZakres.Location = new Point(this.labelZakres.Location.X - 4, this.labelZakres.Location.Y + 1);
        }

        /// <summary>
        /// Checking "all NIP" greys out the NIP box, and SzukajNIP then returns null.
        /// </summary>
        private void chkAnyNIP_CheckedChanged(object sender, EventArgs e)
        {
            txtSearchNIP.Enabled = (chkAnyNIP.Checked == false);
        }


		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base form
		/// release the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Creates and places every control. The range groups and the search panel start hidden or
		/// disabled, so nothing is shown until a mode or search type is chosen. btnOK and btnAnuluj
		/// are set as the form's Accept and Cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
            this.grpDaty = new System.Windows.Forms.GroupBox();
            this.dtpKoniecTime = new System.Windows.Forms.DateTimePicker();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtpKoniec = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.labelDataKoniec = new System.Windows.Forms.Label();
            this.labelDataStart = new System.Windows.Forms.Label();
            this.labelZakres = new System.Windows.Forms.Label();
            this.grpNumery = new System.Windows.Forms.GroupBox();
            this.labelNrKoniec = new System.Windows.Forms.Label();
            this.txtNrKoniec = new System.Windows.Forms.TextBox();
            this.labelNrStart = new System.Windows.Forms.Label();
            this.txtNrStart = new System.Windows.Forms.TextBox();
            this.cboZakres = new System.Windows.Forms.ComboBox();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpEmpty = new System.Windows.Forms.GroupBox();
            this.grpJPKID = new System.Windows.Forms.GroupBox();
            this.labelJpkKoniec = new System.Windows.Forms.Label();
            this.txtJpkKoniec = new System.Windows.Forms.TextBox();
            this.labelJpkStart = new System.Windows.Forms.Label();
            this.txtJpkStart = new System.Windows.Forms.TextBox();
            this.grpSzukaj = new System.Windows.Forms.GroupBox();
            this.txtSearchNIP = new System.Windows.Forms.TextBox();
            this.labSearchNIP = new System.Windows.Forms.Label();
            this.chkAnyNIP = new System.Windows.Forms.CheckBox();
            this.cboSzukajStawki = new System.Windows.Forms.ComboBox();
            this.cboSzukajTyp = new System.Windows.Forms.ComboBox();
            this.labSzukajStawki = new System.Windows.Forms.Label();
            this.labSzukajNazwa = new System.Windows.Forms.Label();
            this.txtSzukajNazwa = new System.Windows.Forms.TextBox();
            this.labSzukajRodzaj = new System.Windows.Forms.Label();
            this.chkSzukaj = new System.Windows.Forms.CheckBox();
            this.grpDaty.SuspendLayout();
            this.grpNumery.SuspendLayout();
            this.grpJPKID.SuspendLayout();
            this.grpSzukaj.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDaty
            // 
            this.grpDaty.Controls.Add(this.dtpKoniecTime);
            this.grpDaty.Controls.Add(this.dtpStartTime);
            this.grpDaty.Controls.Add(this.dtpKoniec);
            this.grpDaty.Controls.Add(this.dtpStart);
            this.grpDaty.Controls.Add(this.labelDataKoniec);
            this.grpDaty.Controls.Add(this.labelDataStart);
            this.grpDaty.Enabled = false;
            this.grpDaty.Location = new System.Drawing.Point(280, 12);
            this.grpDaty.Name = "grpDaty";
            this.grpDaty.Size = new System.Drawing.Size(260, 101);
            this.grpDaty.TabIndex = 18;
            this.grpDaty.TabStop = false;
            this.grpDaty.Text = "Daty";
            this.grpDaty.Visible = false;
            // 
            // dtpKoniecTime
            // 
            this.dtpKoniecTime.CustomFormat = "HH:mm";
            this.dtpKoniecTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpKoniecTime.Location = new System.Drawing.Point(154, 71);
            this.dtpKoniecTime.Name = "dtpKoniecTime";
            this.dtpKoniecTime.ShowUpDown = true;
            this.dtpKoniecTime.Size = new System.Drawing.Size(83, 20);
            this.dtpKoniecTime.TabIndex = 5;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "HH:mm";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(154, 32);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(83, 20);
            this.dtpStartTime.TabIndex = 4;
            // 
            // dtpKoniec
            // 
            this.dtpKoniec.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpKoniec.Location = new System.Drawing.Point(52, 71);
            this.dtpKoniec.Name = "dtpKoniec";
            this.dtpKoniec.Size = new System.Drawing.Size(96, 20);
            this.dtpKoniec.TabIndex = 1;
            // 
            // dtpStart
            // 
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStart.Location = new System.Drawing.Point(52, 32);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(96, 20);
            this.dtpStart.TabIndex = 0;
            // 
            // labelDataKoniec
            // 
            this.labelDataKoniec.AutoSize = true;
            this.labelDataKoniec.Location = new System.Drawing.Point(6, 55);
            this.labelDataKoniec.Name = "labelDataKoniec";
            this.labelDataKoniec.Size = new System.Drawing.Size(44, 13);
            this.labelDataKoniec.TabIndex = 3;
            this.labelDataKoniec.Text = "Do daty";
            // 
            // labelDataStart
            // 
            this.labelDataStart.AutoSize = true;
            this.labelDataStart.Location = new System.Drawing.Point(6, 16);
            this.labelDataStart.Name = "labelDataStart";
            this.labelDataStart.Size = new System.Drawing.Size(44, 13);
            this.labelDataStart.TabIndex = 1;
            this.labelDataStart.Text = "Od daty";
            // 
            // labelZakres
            // 
            this.labelZakres.AutoSize = true;
            this.labelZakres.Location = new System.Drawing.Point(10, 9);
            this.labelZakres.Name = "labelZakres";
            this.labelZakres.Size = new System.Drawing.Size(89, 13);
            this.labelZakres.TabIndex = 21;
            this.labelZakres.Text = "Zakres Raportów";
            // 
            // grpNumery
            // 
            this.grpNumery.Controls.Add(this.labelNrKoniec);
            this.grpNumery.Controls.Add(this.txtNrKoniec);
            this.grpNumery.Controls.Add(this.labelNrStart);
            this.grpNumery.Controls.Add(this.txtNrStart);
            this.grpNumery.Enabled = false;
            this.grpNumery.Location = new System.Drawing.Point(12, 33);
            this.grpNumery.Name = "grpNumery";
            this.grpNumery.Size = new System.Drawing.Size(262, 101);
            this.grpNumery.TabIndex = 17;
            this.grpNumery.TabStop = false;
            this.grpNumery.Text = "Numery dób fiskalnych";
            this.grpNumery.Visible = false;
            // 
            // labelNrKoniec
            // 
            this.labelNrKoniec.AutoSize = true;
            this.labelNrKoniec.Location = new System.Drawing.Point(6, 48);
            this.labelNrKoniec.Name = "labelNrKoniec";
            this.labelNrKoniec.Size = new System.Drawing.Size(59, 13);
            this.labelNrKoniec.TabIndex = 3;
            this.labelNrKoniec.Text = "Do numeru";
            // 
            // txtNrKoniec
            // 
            this.txtNrKoniec.Location = new System.Drawing.Point(91, 45);
            this.txtNrKoniec.MaxLength = 9;
            this.txtNrKoniec.Name = "txtNrKoniec";
            this.txtNrKoniec.Size = new System.Drawing.Size(100, 20);
            this.txtNrKoniec.TabIndex = 1;
            // 
            // labelNrStart
            // 
            this.labelNrStart.AutoSize = true;
            this.labelNrStart.Location = new System.Drawing.Point(6, 22);
            this.labelNrStart.Name = "labelNrStart";
            this.labelNrStart.Size = new System.Drawing.Size(59, 13);
            this.labelNrStart.TabIndex = 1;
            this.labelNrStart.Text = "Od numeru";
            // 
            // txtNrStart
            // 
            this.txtNrStart.Location = new System.Drawing.Point(91, 19);
            this.txtNrStart.MaxLength = 9;
            this.txtNrStart.Name = "txtNrStart";
            this.txtNrStart.Size = new System.Drawing.Size(100, 20);
            this.txtNrStart.TabIndex = 0;
            // 
            // cboZakres
            // 
            this.cboZakres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZakres.FormattingEnabled = true;
            this.cboZakres.Location = new System.Drawing.Point(119, 6);
            this.cboZakres.Name = "cboZakres";
            this.cboZakres.Size = new System.Drawing.Size(155, 21);
            this.cboZakres.TabIndex = 16;
            this.cboZakres.SelectedIndexChanged += new System.EventHandler(this.cboZakres_SelectedIndexChanged);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(143, 271);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(122, 23);
            this.btnAnuluj.TabIndex = 20;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(21, 271);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 23);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpEmpty
            // 
            this.grpEmpty.Enabled = false;
            this.grpEmpty.Location = new System.Drawing.Point(280, 119);
            this.grpEmpty.Name = "grpEmpty";
            this.grpEmpty.Size = new System.Drawing.Size(260, 101);
            this.grpEmpty.TabIndex = 22;
            this.grpEmpty.TabStop = false;
            // 
            // grpJPKID
            // 
            this.grpJPKID.Controls.Add(this.labelJpkKoniec);
            this.grpJPKID.Controls.Add(this.txtJpkKoniec);
            this.grpJPKID.Controls.Add(this.labelJpkStart);
            this.grpJPKID.Controls.Add(this.txtJpkStart);
            this.grpJPKID.Enabled = false;
            this.grpJPKID.Location = new System.Drawing.Point(280, 227);
            this.grpJPKID.Name = "grpJPKID";
            this.grpJPKID.Size = new System.Drawing.Size(260, 101);
            this.grpJPKID.TabIndex = 23;
            this.grpJPKID.TabStop = false;
            this.grpJPKID.Text = "Numery JPKID";
            this.grpJPKID.Visible = false;
            // 
            // labelJpkKoniec
            // 
            this.labelJpkKoniec.AutoSize = true;
            this.labelJpkKoniec.Location = new System.Drawing.Point(6, 48);
            this.labelJpkKoniec.Name = "labelJpkKoniec";
            this.labelJpkKoniec.Size = new System.Drawing.Size(59, 13);
            this.labelJpkKoniec.TabIndex = 3;
            this.labelJpkKoniec.Text = "Do numeru";
            // 
            // txtJpkKoniec
            // 
            this.txtJpkKoniec.Location = new System.Drawing.Point(91, 45);
            this.txtJpkKoniec.MaxLength = 19;
            this.txtJpkKoniec.Name = "txtJpkKoniec";
            this.txtJpkKoniec.Size = new System.Drawing.Size(100, 20);
            this.txtJpkKoniec.TabIndex = 1;
            // 
            // labelJpkStart
            // 
            this.labelJpkStart.AutoSize = true;
            this.labelJpkStart.Location = new System.Drawing.Point(6, 22);
            this.labelJpkStart.Name = "labelJpkStart";
            this.labelJpkStart.Size = new System.Drawing.Size(59, 13);
            this.labelJpkStart.TabIndex = 1;
            this.labelJpkStart.Text = "Od numeru";
            // 
            // txtJpkStart
            // 
            this.txtJpkStart.Location = new System.Drawing.Point(91, 19);
            this.txtJpkStart.MaxLength = 19;
            this.txtJpkStart.Name = "txtJpkStart";
            this.txtJpkStart.Size = new System.Drawing.Size(100, 20);
            this.txtJpkStart.TabIndex = 0;
            // 
            // grpSzukaj
            // 
            this.grpSzukaj.Controls.Add(this.txtSearchNIP);
            this.grpSzukaj.Controls.Add(this.labSearchNIP);
            this.grpSzukaj.Controls.Add(this.chkAnyNIP);
            this.grpSzukaj.Controls.Add(this.cboSzukajStawki);
            this.grpSzukaj.Controls.Add(this.cboSzukajTyp);
            this.grpSzukaj.Controls.Add(this.labSzukajStawki);
            this.grpSzukaj.Controls.Add(this.labSzukajNazwa);
            this.grpSzukaj.Controls.Add(this.txtSzukajNazwa);
            this.grpSzukaj.Controls.Add(this.labSzukajRodzaj);
            this.grpSzukaj.Location = new System.Drawing.Point(12, 163);
            this.grpSzukaj.Name = "grpSzukaj";
            this.grpSzukaj.Size = new System.Drawing.Size(262, 103);
            this.grpSzukaj.TabIndex = 18;
            this.grpSzukaj.TabStop = false;
            this.grpSzukaj.Text = "Szukaj";
            this.grpSzukaj.Visible = false;
            // 
            // txtSearchNIP
            // 
            this.txtSearchNIP.Location = new System.Drawing.Point(135, 75);
            this.txtSearchNIP.MaxLength = 15;
            this.txtSearchNIP.Name = "txtSearchNIP";
            this.txtSearchNIP.Size = new System.Drawing.Size(121, 20);
            this.txtSearchNIP.TabIndex = 8;
            this.txtSearchNIP.Visible = false;
            // 
            // labSearchNIP
            // 
            this.labSearchNIP.AutoSize = true;
            this.labSearchNIP.Location = new System.Drawing.Point(6, 78);
            this.labSearchNIP.Name = "labSearchNIP";
            this.labSearchNIP.Size = new System.Drawing.Size(72, 13);
            this.labSearchNIP.TabIndex = 7;
            this.labSearchNIP.Text = "Szukany NIP:";
            this.labSearchNIP.Visible = false;
            // 
            // chkAnyNIP
            // 
            this.chkAnyNIP.AutoSize = true;
            this.chkAnyNIP.Location = new System.Drawing.Point(9, 50);
            this.chkAnyNIP.Name = "chkAnyNIP";
            this.chkAnyNIP.Size = new System.Drawing.Size(132, 17);
            this.chkAnyNIP.TabIndex = 6;
            this.chkAnyNIP.Text = "Wszystkie numery NIP";
            this.chkAnyNIP.UseVisualStyleBackColor = true;
            this.chkAnyNIP.Visible = false;
            this.chkAnyNIP.CheckedChanged += new System.EventHandler(this.chkAnyNIP_CheckedChanged);
            // 
            // cboSzukajStawki
            // 
            this.cboSzukajStawki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSzukajStawki.FormattingEnabled = true;
            this.cboSzukajStawki.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "ZW"});
            this.cboSzukajStawki.Location = new System.Drawing.Point(135, 48);
            this.cboSzukajStawki.Name = "cboSzukajStawki";
            this.cboSzukajStawki.Size = new System.Drawing.Size(121, 21);
            this.cboSzukajStawki.TabIndex = 5;
            this.cboSzukajStawki.Visible = false;
            // 
            // cboSzukajTyp
            // 
            this.cboSzukajTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSzukajTyp.FormattingEnabled = true;
            this.cboSzukajTyp.Items.AddRange(new object[] {
            "Stawka",
            "Nazwa Pozycji",
            "NIP Nabywcy"});
            this.cboSzukajTyp.Location = new System.Drawing.Point(135, 19);
            this.cboSzukajTyp.Name = "cboSzukajTyp";
            this.cboSzukajTyp.Size = new System.Drawing.Size(121, 21);
            this.cboSzukajTyp.TabIndex = 4;
            this.cboSzukajTyp.SelectedIndexChanged += new System.EventHandler(this.cboSzukajTyp_SelectedIndexChanged);
            // 
            // labSzukajStawki
            // 
            this.labSzukajStawki.AutoSize = true;
            this.labSzukajStawki.Location = new System.Drawing.Point(10, 51);
            this.labSzukajStawki.Name = "labSzukajStawki";
            this.labSzukajStawki.Size = new System.Drawing.Size(43, 13);
            this.labSzukajStawki.TabIndex = 3;
            this.labSzukajStawki.Text = "Stawka";
            this.labSzukajStawki.Visible = false;
            // 
            // labSzukajNazwa
            // 
            this.labSzukajNazwa.AutoSize = true;
            this.labSzukajNazwa.Location = new System.Drawing.Point(6, 48);
            this.labSzukajNazwa.Name = "labSzukajNazwa";
            this.labSzukajNazwa.Size = new System.Drawing.Size(40, 13);
            this.labSzukajNazwa.TabIndex = 3;
            this.labSzukajNazwa.Text = "Nazwa";
            this.labSzukajNazwa.Visible = false;
            // 
            // txtSzukajNazwa
            // 
            this.txtSzukajNazwa.Location = new System.Drawing.Point(9, 64);
            this.txtSzukajNazwa.MaxLength = 58;
            this.txtSzukajNazwa.Name = "txtSzukajNazwa";
            this.txtSzukajNazwa.Size = new System.Drawing.Size(247, 20);
            this.txtSzukajNazwa.TabIndex = 1;
            this.txtSzukajNazwa.Visible = false;
            // 
            // labSzukajRodzaj
            // 
            this.labSzukajRodzaj.AutoSize = true;
            this.labSzukajRodzaj.Location = new System.Drawing.Point(6, 22);
            this.labSzukajRodzaj.Name = "labSzukajRodzaj";
            this.labSzukajRodzaj.Size = new System.Drawing.Size(111, 13);
            this.labSzukajRodzaj.TabIndex = 1;
            this.labSzukajRodzaj.Text = "Rodzaj wyszukiwania:";
            // 
            // chkSzukaj
            // 
            this.chkSzukaj.AutoSize = true;
            this.chkSzukaj.Location = new System.Drawing.Point(12, 140);
            this.chkSzukaj.Name = "chkSzukaj";
            this.chkSzukaj.Size = new System.Drawing.Size(167, 17);
            this.chkSzukaj.TabIndex = 24;
            this.chkSzukaj.Text = "Wyszukiwanie Zawansowane";
            this.chkSzukaj.UseVisualStyleBackColor = true;
            this.chkSzukaj.Visible = false;
            this.chkSzukaj.CheckedChanged += new System.EventHandler(this.chkSzukaj_CheckedChanged);
            // 
            // oknoPchrSelect
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(656, 301);
            this.Controls.Add(this.cboZakres);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.chkSzukaj);
            this.Controls.Add(this.grpSzukaj);
            this.Controls.Add(this.grpJPKID);
            this.Controls.Add(this.grpDaty);
            this.Controls.Add(this.labelZakres);
            this.Controls.Add(this.grpNumery);
            this.Controls.Add(this.grpEmpty);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoPchrSelect";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "oknoRaportyDobowe";
            this.grpDaty.ResumeLayout(false);
            this.grpDaty.PerformLayout();
            this.grpNumery.ResumeLayout(false);
            this.grpNumery.PerformLayout();
            this.grpJPKID.ResumeLayout(false);
            this.grpJPKID.PerformLayout();
            this.grpSzukaj.ResumeLayout(false);
            this.grpSzukaj.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
