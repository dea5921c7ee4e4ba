/*
 * A small modal dialog that asks for a whole number from 0 to 99 in a spinner, starting at 1, and
 * returns it through NrGrafikiPamNv. The caller passes the captions for the two buttons, shows the
 * form, and reads the number once the dialog closes with OK. Both buttons set DialogResult and
 * close the form, and the Enter and Escape keys map to them through AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Okno wyboru numeru, pod którym wczytana grafika zostaje zapisana w pamięci drukarki.
    /// Plik BMP wybiera wcześniej wywołujący. Numer 0 oznacza samo wczytanie, bez zapisu.
    /// </summary>
    public class OKNO_WCZYTAJ_GRAFIKE : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_anuluj;
        private System.Windows.Forms.Label label_numer;
        private System.Windows.Forms.NumericUpDown _NrGrafiki;
        private System.ComponentModel.IContainer components;
        //==========================================================================
                            //WŁASNOŚCI
        //============================================================================
        public int NrGrafikiPamNv
        {
            // Convert.ToInt16 rounds the decimal and cannot overflow here, because the spinner is
            // limited to 0..99; the short result is widened to int.
            get { return Convert.ToInt16(_NrGrafiki.Value); }
        }
        //===========================================================================
                            //KONSTRUKTOR
        //===========================================================================
        public OKNO_WCZYTAJ_GRAFIKE(string ok, string anuluj)
        {
            // InitializeComponent must run first, because it creates the buttons whose captions
            // are replaced on the next lines.
            InitializeComponent();
            button_OK.Text = ok;
            button_anuluj.Text = anuluj;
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
            // The cancel button also has DialogResult.Cancel set in InitializeComponent, so this
            // handler sets the same result explicitly before closing.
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

        private void InitializeComponent()
        {
            this.button_OK = new System.Windows.Forms.Button();
            this.button_anuluj = new System.Windows.Forms.Button();
            this.label_numer = new System.Windows.Forms.Label();
            this._NrGrafiki = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)this._NrGrafiki).BeginInit();
            this.SuspendLayout();
            //
            // label_numer
            //
            this.label_numer.AutoSize = true;
            this.label_numer.Location = new System.Drawing.Point(12, 14);
            this.label_numer.Name = "label_numer";
            this.label_numer.Size = new System.Drawing.Size(170, 13);
            this.label_numer.TabIndex = 3;
            this.label_numer.Text = "Numer grafiki w pamięci (0 - bez zapisu):";
            //
            // _NrGrafiki
            //
            this._NrGrafiki.Location = new System.Drawing.Point(210, 12);
            this._NrGrafiki.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this._NrGrafiki.Name = "_NrGrafiki";
            this._NrGrafiki.Size = new System.Drawing.Size(48, 20);
            this._NrGrafiki.TabIndex = 0;
            this._NrGrafiki.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._NrGrafiki.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // button_OK
            //
            this.button_OK.Location = new System.Drawing.Point(12, 44);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(122, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            //
            // button_anuluj
            //
            this.button_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_anuluj.Location = new System.Drawing.Point(136, 44);
            this.button_anuluj.Name = "button_anuluj";
            this.button_anuluj.Size = new System.Drawing.Size(122, 23);
            this.button_anuluj.TabIndex = 2;
            this.button_anuluj.Text = "Anuluj";
            this.button_anuluj.UseVisualStyleBackColor = true;
            this.button_anuluj.Click += new System.EventHandler(this.button_anuluj_Click);
            //
            // OKNO_WCZYTAJ_GRAFIKE
            //
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_anuluj;
            this.ClientSize = new System.Drawing.Size(270, 76);
            this.Controls.Add(this.button_anuluj);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this._NrGrafiki);
            this.Controls.Add(this.label_numer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKNO_WCZYTAJ_GRAFIKE";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OKNO_WCZYTAJ_GRAFIKE";
            ((System.ComponentModel.ISupportInitialize)this._NrGrafiki).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
