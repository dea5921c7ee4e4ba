/*
 * Shows a modal form for choosing one item from a list the caller supplies, together with a number
 * field and a parameter field. Every property reads or writes the controls directly, so the caller
 * can set the labels and the list, and show or enable the parameter field, at any time before
 * showing the form. After OK, the caller reads back the selection as an index or as a hex number,
 * plus the typed texts. OK, Enter and Esc only set DialogResult and close the form; no input is
 * checked here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Okno wyboru formatki (wydruku niefiskalnego): formatka z listy, numer używany w programie
    /// i parametr linii. Pole parametru jest domyślnie widoczne, ale wyłączone.
    /// </summary>
    public class oknoFormatka : System.Windows.Forms.Form
    {
        /// <summary>
        /// These fields stay null until InitializeComponent runs, so every property below can only
        /// be used after the constructor.
        /// </summary>
        private System.Windows.Forms.Label labNumerWzorca;
        private System.Windows.Forms.ComboBox cboFormatka;
        private System.Windows.Forms.Label labNumer;
        private System.Windows.Forms.TextBox txtNumer;
        private System.Windows.Forms.Label labParametr;
        private System.Windows.Forms.TextBox txtParametr;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
        private System.ComponentModel.IContainer components = null;
        //==========================================================================
                            //WŁASNOŚCI
        //==========================================================================
        public string NazwaOkna { set { Text = value; } }
        /// <summary>
        /// Label setters replace the placeholder texts that the designer puts on each label.
        /// </summary>
        public string LabelNumerWzorca { set { labNumerWzorca.Text = value; } }
        public string LabelNumer { set { labNumer.Text = value; } }
        public string LabelParametr { set { labParametr.Text = value; } }

        public string Numer
        {
            get { return txtNumer.Text; }
            set { txtNumer.Text = value; }
        }
        public string Parametr
        {
            // There is no setter, so the box starts empty and stays empty unless ParametryEnabled
            // lets the user type in it.
            get { return txtParametr.Text; }
        }
        /// <summary>
        /// Numer formatki szesnastkowo na dwóch znakach: pozycja na liście liczona od 1, więc
        /// pierwsza formatka to "01", a dziesiąta "0A".
        /// </summary>
        public string Hex
        {
            // With nothing selected, SelectedIndex is -1 and this gives "00". X2 is only a minimum
            // width, so index 255 gives 256, which is "100", three characters.
            get { return (cboFormatka.SelectedIndex + 1).ToString("X2"); }
        }
        public int ComboSelected
        {
            get { return cboFormatka.SelectedIndex; }
            // A value outside -1..Items.Count-1 makes the ComboBox throw
            // ArgumentOutOfRangeException; -1 clears the selection.
            set { cboFormatka.SelectedIndex = value; }
        }
        public bool ParametryVisible
        {
            // The label and the box are hidden or shown together.
            set { labParametr.Visible = value; txtParametr.Visible = value; }
        }
        public bool ParametryEnabled
        {
            // Only the text box changes state; its label is left as it is.
            set { txtParametr.Enabled = value; }
        }
        public bool ComboEnabled
        {
            set { cboFormatka.Enabled = value; }
        }
        //==========================================================================
                            //KONSTRUKTOR
        //==========================================================================
        public oknoFormatka(string ok, string anuluj)
        {
            // Must come first, because the buttons do not exist before InitializeComponent.
            InitializeComponent();
            btnOK.Text = ok;
            btnAnuluj.Text = anuluj;
        }

        /// <summary>
        /// Zastępuje listę formatek i wybiera pierwszą.
        /// </summary>
        public void SetCombo(string[] items)
        {
            cboFormatka.Items.Clear();
            cboFormatka.Items.AddRange(items);
            // An empty array leaves SelectedIndex at -1, so ComboSelected returns -1 and Hex
            // returns "00".
            if (cboFormatka.Items.Count > 0) cboFormatka.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            // The same result comes from Esc, through CancelButton, and from the button's own
            // DialogResult, which the designer sets.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo is a DropDownList, so only list items can be chosen, and txtParametr starts
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.labNumerWzorca = new System.Windows.Forms.Label();
            this.cboFormatka = new System.Windows.Forms.ComboBox();
            this.labNumer = new System.Windows.Forms.Label();
            this.txtNumer = new System.Windows.Forms.TextBox();
            this.labParametr = new System.Windows.Forms.Label();
            this.txtParametr = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labNumerWzorca
            //
            this.labNumerWzorca.AutoSize = true;
            this.labNumerWzorca.Location = new System.Drawing.Point(12, 9);
            this.labNumerWzorca.Name = "labNumerWzorca";
            this.labNumerWzorca.Size = new System.Drawing.Size(35, 13);
            this.labNumerWzorca.Text = "labNumerWzorca";
            //
            // cboFormatka
            //
            this.cboFormatka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFormatka.FormattingEnabled = true;
            this.cboFormatka.Location = new System.Drawing.Point(15, 25);
            this.cboFormatka.Name = "cboFormatka";
            this.cboFormatka.Size = new System.Drawing.Size(368, 21);
            this.cboFormatka.TabIndex = 0;
            //
            // labNumer
            //
            this.labNumer.AutoSize = true;
            this.labNumer.Location = new System.Drawing.Point(12, 57);
            this.labNumer.Name = "labNumer";
            this.labNumer.Size = new System.Drawing.Size(35, 13);
            this.labNumer.Text = "labNumer";
            //
            // txtNumer
            //
            this.txtNumer.Location = new System.Drawing.Point(233, 54);
            this.txtNumer.Name = "txtNumer";
            this.txtNumer.Size = new System.Drawing.Size(150, 20);
            this.txtNumer.TabIndex = 1;
            //
            // labParametr
            //
            this.labParametr.AutoSize = true;
            this.labParametr.Location = new System.Drawing.Point(12, 83);
            this.labParametr.Name = "labParametr";
            this.labParametr.Size = new System.Drawing.Size(35, 13);
            this.labParametr.Text = "labParametr";
            //
            // txtParametr
            //
            this.txtParametr.Enabled = false;
            this.txtParametr.Location = new System.Drawing.Point(15, 99);
            this.txtParametr.Name = "txtParametr";
            this.txtParametr.Size = new System.Drawing.Size(368, 20);
            this.txtParametr.TabIndex = 2;
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(139, 129);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnAnuluj
            //
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(261, 129);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(122, 23);
            this.btnAnuluj.TabIndex = 4;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            //
            // oknoFormatka
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(395, 162);
            this.Controls.Add(this.labNumerWzorca);
            this.Controls.Add(this.cboFormatka);
            this.Controls.Add(this.labNumer);
            this.Controls.Add(this.txtNumer);
            this.Controls.Add(this.labParametr);
            this.Controls.Add(this.txtParametr);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoFormatka";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "oknoFormatka";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
