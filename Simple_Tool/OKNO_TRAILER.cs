/*
 * Shows ten trailer line editors stacked in a panel and returns their contents as strings once the
 * dialog closes. The constructor creates one LiniaNaglowka per line, all with the same maximum
 * length and language, and LinieTraielra reads each back through LiniaTrailer in creation order.
 * The dialog result tells the caller how it closed: OK, Cancel, or Abort from the Kasuj button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Okno trailera statycznego: 10 linii LiniaNaglowka w trybie trailera. Przycisk Kasuj zamyka
    /// okno z wynikiem Abort, na który wywołujący kasuje trailer w drukarce.
    /// </summary>
    public class OKNO_TRAILER : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_anuluj;
        private System.Windows.Forms.Button button_kasuj;
        private System.Windows.Forms.Panel panel_linie;
        private System.ComponentModel.IContainer components;
        //==========================================================================
                                //ZMIENNE
        //==========================================================================
        const int LICZBA_LINII = 10;
        /// <summary>
        /// Filled in the constructor with exactly LICZBA_LINII rows; LinieTraielra reads every one
        /// of them.
        /// </summary>
        LiniaNaglowka[] _linie;
        //==========================================================================
                            //WŁASNOŚCI
        //============================================================================
        /// <summary>
        /// Linie w postaci LiniaTrailer: litera wyrównania, numer formatu i tekst, np. "C1TEKST".
        /// </summary>
        public string[] LinieTraielra
        {
            get
            {
                string[] linie = new string[LICZBA_LINII];
                // Entry i of the result comes from the row created with index i, so the on-screen
                // order matches the array order.
                for (int i = 0; i < LICZBA_LINII; i++)
                    linie[i] = _linie[i].LiniaTrailer();
                return linie;
            }
        }
        //===========================================================================
                            //KONSTRUKTOR
        //===========================================================================
        public OKNO_TRAILER(int maxLineLength, string ok, string anuluj, string title, string langId)
        {
            InitializeComponent();
            button_OK.Text = ok;
            button_anuluj.Text = anuluj;
            this.Text = title;
            // Kasuj: czwarty od końca tekst sekcji 1, jak w oknie logu.
            Language lang = new Language(langId, false);
            // The index counts back from the end of section 1, so it follows that section's
            // current length.
            button_kasuj.Text = lang.getValue(1, lang.getLength(1) - 4);

            _linie = new LiniaNaglowka[LICZBA_LINII];
            for (int i = 0; i < LICZBA_LINII; i++)
            {
                _linie[i] = new LiniaNaglowka(i, maxLineLength, true, langId);
                // Tab order inside the panel follows line order, starting at 0 for the first row.
                _linie[i].TabIndexTextbox = i;
                panel_linie.Controls.Add(_linie[i]);
            }
        }
        //===========================================================================
                        //Przyciski w oknie
        //===========================================================================
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        private void button_kasuj_Click(object sender, System.EventArgs e)
        {
            // Abort is distinct from Cancel, so the caller can tell a delete request apart from
            // simply dismissing the dialog.
            DialogResult = System.Windows.Forms.DialogResult.Abort;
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
        /// Designer layout: Kasuj sits alone at the left, OK and Anuluj at the right, and Anuluj is
        /// the CancelButton, so Escape closes with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_OK = new System.Windows.Forms.Button();
            this.button_anuluj = new System.Windows.Forms.Button();
            this.button_kasuj = new System.Windows.Forms.Button();
            this.panel_linie = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            //
            // panel_linie
            //
            this.panel_linie.Location = new System.Drawing.Point(6, 6);
            this.panel_linie.Name = "panel_linie";
            this.panel_linie.Size = new System.Drawing.Size(737, 265);
            this.panel_linie.TabIndex = 0;
            //
            // button_kasuj
            //
            this.button_kasuj.Location = new System.Drawing.Point(8, 280);
            this.button_kasuj.Name = "button_kasuj";
            this.button_kasuj.Size = new System.Drawing.Size(118, 23);
            this.button_kasuj.TabIndex = 3;
            this.button_kasuj.Text = "Kasuj";
            this.button_kasuj.UseVisualStyleBackColor = true;
            this.button_kasuj.Click += new System.EventHandler(this.button_kasuj_Click);
            //
            // button_OK
            //
            this.button_OK.Location = new System.Drawing.Point(502, 280);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(118, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            //
            // button_anuluj
            //
            this.button_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_anuluj.Location = new System.Drawing.Point(624, 280);
            this.button_anuluj.Name = "button_anuluj";
            this.button_anuluj.Size = new System.Drawing.Size(118, 23);
            this.button_anuluj.TabIndex = 2;
            this.button_anuluj.Text = "Anuluj";
            this.button_anuluj.UseVisualStyleBackColor = true;
            this.button_anuluj.Click += new System.EventHandler(this.button_anuluj_Click);
            //
            // OKNO_TRAILER
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_anuluj;
            this.ClientSize = new System.Drawing.Size(749, 312);
            this.Controls.Add(this.button_anuluj);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_kasuj);
            this.Controls.Add(this.panel_linie);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKNO_TRAILER";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OKNO_TRAILER";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
