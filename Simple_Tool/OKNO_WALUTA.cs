/*
 * Collects a conversion rate, foreign and base currency values and a rate-change flag, plus a
 * payment amount when the dialog serves payment in foreign currency. Values are passed in and read
 * back as raw text; nothing here parses or checks them. The caller sets captions, values and
 * PlatnoscWaluta, then calls Aktualizuj_Elementy_Okna to show or hide the payment row and resize
 * the window. The fields are read after the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Okno przeliczenia waluty i płatności walutą obcą: przelicznik, waluta obca, waluta
    /// podstawowa, znacznik zmiany przelicznika i, przy płatności walutą, kwota wpłaty.
    /// </summary>
    public class OKNO_WALUTA : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_anuluj;
        private System.Windows.Forms.Label label_L1;
        private System.Windows.Forms.Label label_L2;
        private System.Windows.Forms.Label label_L3;
        private System.Windows.Forms.Label label_L4;
        private System.Windows.Forms.TextBox textBox_przelicznik;
        private System.Windows.Forms.TextBox textBox_walutaObca;
        private System.Windows.Forms.TextBox textBox_walutaPodstawowa;
        private System.Windows.Forms.TextBox textBox_wplata;
        private System.Windows.Forms.CheckBox checkBox_zmianaPrzelicznika;
        private System.ComponentModel.IContainer components;
        //==========================================================================
                                //ZMIENNE
        //==========================================================================
        bool _platnoscWaluta;
        //==========================================================================
                            //WŁASNOŚCI
        //============================================================================
        public string NazwaOkna
        {
            set { this.Text = value; }
        }
        public string L1
        {
            set { label_L1.Text = value; }
        }
        public string L2
        {
            set { label_L2.Text = value; }
        }
        public string L3
        {
            set { label_L3.Text = value; }
        }
        public string L4
        {
            set { label_L4.Text = value; }
        }
        /// <summary>
        /// Opis znacznika zmiany przelicznika.
        /// </summary>
        public string L5
        {
            set { checkBox_zmianaPrzelicznika.Text = value; }
        }
        public string Przelicznik
        {
            // Text is returned exactly as typed; no number conversion happens in this form.
            get { return textBox_przelicznik.Text; }
            set { textBox_przelicznik.Text = value; }
        }
        public string WalutaObca
        {
            get { return textBox_walutaObca.Text; }
            set { textBox_walutaObca.Text = value; }
        }
        public string WalutaPodstawowa
        {
            get { return textBox_walutaPodstawowa.Text; }
            set { textBox_walutaPodstawowa.Text = value; }
        }
        public string Wplata
        {
            get { return textBox_wplata.Text; }
            set { textBox_wplata.Text = value; }
        }
        /// <summary>
        /// Przy false pole wpłaty jest ukryte; działa po Aktualizuj_Elementy_Okna.
        /// </summary>
        public bool PlatnoscWaluta
        {
            set { _platnoscWaluta = value; }
        }
        public bool ZmianaPrzelicznika
        {
            // There is no setter, so the box starts unchecked unless the user ticks it.
            get { return checkBox_zmianaPrzelicznika.Checked; }
        }
        //===========================================================================
                            //KONSTRUKTOR
        //===========================================================================
        public OKNO_WALUTA(string ok, string anuluj)
        {
            // Captions are applied after InitializeComponent, which creates the buttons.
            InitializeComponent();
            button_OK.Text = ok;
            button_anuluj.Text = anuluj;
        }
        //===========================================================================
                            //METODA AKTUALIZUJĄCA
        //===========================================================================
        /// <summary>
        /// Pokazuje albo chowa wiersz wpłaty. Przyciski są zakotwiczone u dołu, więc idą za
        /// zmianą wysokości okna.
        /// </summary>
        public void Aktualizuj_Elementy_Okna()
        {
            // Hiding both the label and the box removes the whole payment row, at y=116 to 136,
            // from view.
            label_L4.Visible = _platnoscWaluta;
            textBox_wplata.Visible = _platnoscWaluta;
            // The 26-pixel difference equals the row spacing. The bottom-anchored buttons keep 6
            // pixels to the edge, so they sit at y=142 with height 171 and move up to y=116 with
            // height 145, into the hidden row's place. Setting an absolute height keeps repeated
            // calls from drifting.
            ClientSize = new Size(ClientSize.Width, _platnoscWaluta ? 171 : 145);
        }
        //===========================================================================
                        //Przyciski w oknie
        //===========================================================================
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // Enter also lands here, because button_OK is the form's AcceptButton.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        private void button_anuluj_Click(object sender, System.EventArgs e)
        {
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
        /// Designer layout starts at height 171 with the payment row visible. Tab order runs rate,
        /// foreign, base, checkbox, payment, OK, Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_OK = new System.Windows.Forms.Button();
            this.button_anuluj = new System.Windows.Forms.Button();
            this.label_L1 = new System.Windows.Forms.Label();
            this.label_L2 = new System.Windows.Forms.Label();
            this.label_L3 = new System.Windows.Forms.Label();
            this.label_L4 = new System.Windows.Forms.Label();
            this.textBox_przelicznik = new System.Windows.Forms.TextBox();
            this.textBox_walutaObca = new System.Windows.Forms.TextBox();
            this.textBox_walutaPodstawowa = new System.Windows.Forms.TextBox();
            this.textBox_wplata = new System.Windows.Forms.TextBox();
            this.checkBox_zmianaPrzelicznika = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            //
            // label_L1
            //
            this.label_L1.AutoSize = true;
            this.label_L1.Location = new System.Drawing.Point(12, 15);
            this.label_L1.Name = "label_L1";
            this.label_L1.Size = new System.Drawing.Size(35, 13);
            this.label_L1.TabIndex = 10;
            this.label_L1.Text = "label_L1";
            //
            // textBox_przelicznik
            //
            this.textBox_przelicznik.Location = new System.Drawing.Point(170, 12);
            this.textBox_przelicznik.Name = "textBox_przelicznik";
            this.textBox_przelicznik.Size = new System.Drawing.Size(120, 20);
            this.textBox_przelicznik.TabIndex = 0;
            //
            // label_L2
            //
            this.label_L2.AutoSize = true;
            this.label_L2.Location = new System.Drawing.Point(12, 41);
            this.label_L2.Name = "label_L2";
            this.label_L2.Size = new System.Drawing.Size(35, 13);
            this.label_L2.TabIndex = 11;
            this.label_L2.Text = "label_L2";
            //
            // textBox_walutaObca
            //
            this.textBox_walutaObca.Location = new System.Drawing.Point(170, 38);
            this.textBox_walutaObca.Name = "textBox_walutaObca";
            this.textBox_walutaObca.Size = new System.Drawing.Size(120, 20);
            this.textBox_walutaObca.TabIndex = 1;
            //
            // label_L3
            //
            this.label_L3.AutoSize = true;
            this.label_L3.Location = new System.Drawing.Point(12, 67);
            this.label_L3.Name = "label_L3";
            this.label_L3.Size = new System.Drawing.Size(35, 13);
            this.label_L3.TabIndex = 12;
            this.label_L3.Text = "label_L3";
            //
            // textBox_walutaPodstawowa
            //
            this.textBox_walutaPodstawowa.Location = new System.Drawing.Point(170, 64);
            this.textBox_walutaPodstawowa.Name = "textBox_walutaPodstawowa";
            this.textBox_walutaPodstawowa.Size = new System.Drawing.Size(120, 20);
            this.textBox_walutaPodstawowa.TabIndex = 2;
            //
            // label_L4
            //
            this.label_L4.AutoSize = true;
            this.label_L4.Location = new System.Drawing.Point(12, 119);
            this.label_L4.Name = "label_L4";
            this.label_L4.Size = new System.Drawing.Size(35, 13);
            this.label_L4.TabIndex = 13;
            this.label_L4.Text = "label_L4";
            //
            // textBox_wplata
            //
            this.textBox_wplata.Location = new System.Drawing.Point(170, 116);
            this.textBox_wplata.Name = "textBox_wplata";
            this.textBox_wplata.Size = new System.Drawing.Size(120, 20);
            this.textBox_wplata.TabIndex = 4;
            //
            // checkBox_zmianaPrzelicznika
            //
            this.checkBox_zmianaPrzelicznika.AutoSize = true;
            this.checkBox_zmianaPrzelicznika.Location = new System.Drawing.Point(15, 92);
            this.checkBox_zmianaPrzelicznika.Name = "checkBox_zmianaPrzelicznika";
            this.checkBox_zmianaPrzelicznika.Size = new System.Drawing.Size(120, 17);
            this.checkBox_zmianaPrzelicznika.TabIndex = 3;
            this.checkBox_zmianaPrzelicznika.Text = "checkBox";
            this.checkBox_zmianaPrzelicznika.UseVisualStyleBackColor = true;
            //
            // button_OK
            //
            this.button_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button_OK.Location = new System.Drawing.Point(12, 142);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(137, 23);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            //
            // button_anuluj
            //
            this.button_anuluj.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_anuluj.Location = new System.Drawing.Point(153, 142);
            this.button_anuluj.Name = "button_anuluj";
            this.button_anuluj.Size = new System.Drawing.Size(137, 23);
            this.button_anuluj.TabIndex = 6;
            this.button_anuluj.Text = "Anuluj";
            this.button_anuluj.UseVisualStyleBackColor = true;
            this.button_anuluj.Click += new System.EventHandler(this.button_anuluj_Click);
            //
            // OKNO_WALUTA
            //
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_anuluj;
            this.ClientSize = new System.Drawing.Size(302, 171);
            this.Controls.Add(this.button_anuluj);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.checkBox_zmianaPrzelicznika);
            this.Controls.Add(this.textBox_wplata);
            this.Controls.Add(this.label_L4);
            this.Controls.Add(this.textBox_walutaPodstawowa);
            this.Controls.Add(this.label_L3);
            this.Controls.Add(this.textBox_walutaObca);
            this.Controls.Add(this.label_L2);
            this.Controls.Add(this.textBox_przelicznik);
            this.Controls.Add(this.label_L1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKNO_WALUTA";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OKNO_WALUTA";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
