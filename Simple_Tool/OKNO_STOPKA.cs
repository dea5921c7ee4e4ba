/*
 * Lets the user pick one predefined footer code from a drop-down and type its parameters, one per
 * line, then hands both back through properties once the dialog closes with OK. The caller sets
 * IsOnline and Opisy, then calls Aktualizuj_Elementy_Okna, which fills the list from Kody. After
 * the dialog closes, KodPreDef reads the selected code and Parametry reads the text box. Kody is
 * rebuilt from _isOnline on every read, so both the list and KodPreDef depend on that flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Okno stopki predefiniowanej: wybór kodu stopki z listy i wpisanie jej parametrów, po
    /// jednym w linii.
    /// </summary>
    public class OKNO_STOPKA : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_anuluj;
        private System.Windows.Forms.Label label_kod;
        private System.Windows.Forms.ComboBox comboBox_kod;
        private System.Windows.Forms.Label label_parametry;
        private System.Windows.Forms.TextBox textBox_parametry;
        private System.ComponentModel.IContainer components;
        //==========================================================================
                                //ZMIENNE
        //==========================================================================
        /// <summary>
        /// Drukarki online mają 10 kodów więcej niż pozostałe (opisy z 4/132 i dalej).
        /// </summary>
        const int LICZBA_KODOW = 48;
        const int LICZBA_KODOW_ONLINE = 58;
        /// <summary>
        /// Defaults to false, so unless IsOnline is set the list holds 48 codes.
        /// </summary>
        bool _isOnline;
        /// <summary>
        /// Stays null until Opisy is set; the fill loop treats null like an empty array.
        /// </summary>
        string[] _opisy;
        //==========================================================================
                            //WŁASNOŚCI
        //============================================================================
        public string NazwaOkna
        {
            set { this.Text = value; }
        }
        public string L1
        {
            set { label_kod.Text = value; }
        }
        public string L2
        {
            set { label_parametry.Text = value; }
        }
        public bool IsOnline
        {
            set { _isOnline = value; }
        }
        /// <summary>
        /// Kody stopek dwucyfrowe od "00". Ich liczba zależy od IsOnline, więc ustaw go wcześniej.
        /// </summary>
        public string[] Kody
        {
            get
            {
                // Rebuilt on each read, with 58 entries when online and 48 otherwise.
                string[] kody = new string[_isOnline ? LICZBA_KODOW_ONLINE : LICZBA_KODOW];
                // Each code is its index padded to two digits, e.g. 7 gives "07" and 47 gives
                // "47".
                for (int i = 0; i < kody.Length; i++)
                    kody[i] = i.ToString("D2");
                return kody;
            }
        }
        /// <summary>
        /// Opis dla każdego kodu w tej samej kolejności co Kody. Nadmiarowe pozycje są pomijane.
        /// </summary>
        public string[] Opisy
        {
            set { _opisy = value; }
        }
        /// <summary>
        /// Kod wybranej stopki, pusty gdy nic nie wybrano.
        /// </summary>
        public string KodPreDef
        {
            get
            {
                // SelectedIndex is -1 when no item is selected, for example before the list has
                // been filled.
                if (comboBox_kod.SelectedIndex < 0)
                    return "";
                // List positions match Kody one to one, so the index picks the code directly:
                // position 12 yields "12".
                return Kody[comboBox_kod.SelectedIndex];
            }
        }
        /// <summary>
        /// Linie pola parametrów; puste pole daje pustą tablicę.
        /// </summary>
        public string[] Parametry
        {
            // TextBox.Lines splits the text at line breaks, so each typed line becomes one
            // parameter, including empty lines in between.
            get { return textBox_parametry.Lines; }
        }
        //===========================================================================
                            //KONSTRUKTOR
        //===========================================================================
        public OKNO_STOPKA(string ok, string anuluj)
        {
            // Must run after InitializeComponent, which creates the buttons whose designer
            // captions are replaced here.
            InitializeComponent();
            button_OK.Text = ok;
            button_anuluj.Text = anuluj;
        }
        //===========================================================================
                            //METODA AKTUALIZUJĄCA
        //===========================================================================
        /// <summary>
        /// Wypełnia listę pozycjami "kod - opis". Wywołaj po ustawieniu IsOnline i Opisy.
        /// </summary>
        public void Aktualizuj_Elementy_Okna()
        {
            string[] kody = Kody;
            // Clearing first lets the method be called again without duplicating entries.
            comboBox_kod.Items.Clear();
            for (int i = 0; i < kody.Length; i++)
            {
                // A missing or too short Opisy leaves the description empty, so the entry reads
                // e.g. "50 - ".
                string opis = (_opisy != null && i < _opisy.Length) ? _opisy[i] : "";
                comboBox_kod.Items.Add(kody[i] + " - " + opis);
            }
            // Index 0 always exists because the list gets 48 or 58 items, so "00" is preselected.
            comboBox_kod.SelectedIndex = 0;
        }
        //===========================================================================
                        //Przyciski w oknie
        //===========================================================================
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        private void button_anuluj_Click(object sender, System.EventArgs e)
        {
            // Escape also reaches here, because this button is the form's CancelButton.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the combo box is a DropDownList, so only listed codes can be chosen,
        /// and the parameters box accepts Enter to start new lines.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_OK = new System.Windows.Forms.Button();
            this.button_anuluj = new System.Windows.Forms.Button();
            this.label_kod = new System.Windows.Forms.Label();
            this.comboBox_kod = new System.Windows.Forms.ComboBox();
            this.label_parametry = new System.Windows.Forms.Label();
            this.textBox_parametry = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // label_kod
            //
            this.label_kod.AutoSize = true;
            this.label_kod.Location = new System.Drawing.Point(12, 9);
            this.label_kod.Name = "label_kod";
            this.label_kod.Size = new System.Drawing.Size(25, 13);
            this.label_kod.TabIndex = 4;
            this.label_kod.Text = "Kod";
            //
            // comboBox_kod
            //
            this.comboBox_kod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_kod.FormattingEnabled = true;
            this.comboBox_kod.Location = new System.Drawing.Point(12, 25);
            this.comboBox_kod.Name = "comboBox_kod";
            this.comboBox_kod.Size = new System.Drawing.Size(380, 21);
            this.comboBox_kod.TabIndex = 0;
            //
            // label_parametry
            //
            this.label_parametry.AutoSize = true;
            this.label_parametry.Location = new System.Drawing.Point(12, 53);
            this.label_parametry.Name = "label_parametry";
            this.label_parametry.Size = new System.Drawing.Size(55, 13);
            this.label_parametry.TabIndex = 5;
            this.label_parametry.Text = "Parametry";
            //
            // textBox_parametry
            //
            this.textBox_parametry.AcceptsReturn = true;
            this.textBox_parametry.Location = new System.Drawing.Point(12, 69);
            this.textBox_parametry.Multiline = true;
            this.textBox_parametry.Name = "textBox_parametry";
            this.textBox_parametry.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_parametry.Size = new System.Drawing.Size(380, 80);
            this.textBox_parametry.TabIndex = 1;
            //
            // button_OK
            //
            this.button_OK.Location = new System.Drawing.Point(12, 157);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(188, 23);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            //
            // button_anuluj
            //
            this.button_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_anuluj.Location = new System.Drawing.Point(204, 157);
            this.button_anuluj.Name = "button_anuluj";
            this.button_anuluj.Size = new System.Drawing.Size(188, 23);
            this.button_anuluj.TabIndex = 3;
            this.button_anuluj.Text = "Anuluj";
            this.button_anuluj.UseVisualStyleBackColor = true;
            this.button_anuluj.Click += new System.EventHandler(this.button_anuluj_Click);
            //
            // OKNO_STOPKA
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_anuluj;
            this.ClientSize = new System.Drawing.Size(404, 189);
            this.Controls.Add(this.button_anuluj);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_parametry);
            this.Controls.Add(this.label_parametry);
            this.Controls.Add(this.comboBox_kod);
            this.Controls.Add(this.label_kod);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKNO_STOPKA";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OKNO_STOPKA";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
