/*
 * Asks for an access password in a small fixed dialog. The text box masks what is typed, and a
 * check box lets the user ask for the password to be remembered. The caller sets the title and the
 * check box label through write-only properties, shows the form, and after an OK result reads
 * Haslo and Zapamietaj straight from the controls. Enter acts as OK and Escape as Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Okno wpisania hasła poziomu dostępu. Hasło jest tylko zwracane; poziom ustala
    /// wywołujący (AccessLevel.SetLevel).
    /// </summary>
    public class OKNO_LOGOWANIA : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_anuluj;
        private System.Windows.Forms.TextBox textBox_haslo;
        private System.Windows.Forms.CheckBox checkBox_zapamietaj;
        private System.ComponentModel.IContainer components;
        //==========================================================================
                            //WŁASNOŚCI
        //============================================================================
        public string NazwaOkna
        {
            set { this.Text = value; }
        }
        public string CheckBoxLabel
        {
            set { checkBox_zapamietaj.Text = value; }
        }
        public bool Zapamietaj
        {
            get { return checkBox_zapamietaj.Checked; }
        }
        public string Haslo
        {
            // Returns the text box contents as typed, with no trimming, so an empty entry gives an
            // empty string.
            get { return textBox_haslo.Text; }
        }
        //===========================================================================
                            //KONSTRUKTOR
        //===========================================================================
        public OKNO_LOGOWANIA(string ok, string anuluj)
        {
            // The buttons exist only after InitializeComponent, so their captions must be set
            // after it.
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
            // Escape also lands here, because the form's CancelButton is this button.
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
            this.textBox_haslo = new System.Windows.Forms.TextBox();
            this.checkBox_zapamietaj = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            //
            // textBox_haslo
            //
            this.textBox_haslo.Location = new System.Drawing.Point(12, 12);
            this.textBox_haslo.Name = "textBox_haslo";
            this.textBox_haslo.Size = new System.Drawing.Size(246, 20);
            this.textBox_haslo.TabIndex = 0;
            this.textBox_haslo.UseSystemPasswordChar = true;
            //
            // checkBox_zapamietaj
            //
            this.checkBox_zapamietaj.AutoSize = true;
            this.checkBox_zapamietaj.Location = new System.Drawing.Point(12, 38);
            this.checkBox_zapamietaj.Name = "checkBox_zapamietaj";
            this.checkBox_zapamietaj.Size = new System.Drawing.Size(80, 17);
            this.checkBox_zapamietaj.TabIndex = 1;
            this.checkBox_zapamietaj.Text = "Zapamiętaj";
            this.checkBox_zapamietaj.UseVisualStyleBackColor = true;
            //
            // button_OK
            //
            this.button_OK.Location = new System.Drawing.Point(12, 64);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(122, 23);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            //
            // button_anuluj
            //
            this.button_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_anuluj.Location = new System.Drawing.Point(136, 64);
            this.button_anuluj.Name = "button_anuluj";
            this.button_anuluj.Size = new System.Drawing.Size(122, 23);
            this.button_anuluj.TabIndex = 3;
            this.button_anuluj.Text = "Anuluj";
            this.button_anuluj.UseVisualStyleBackColor = true;
            this.button_anuluj.Click += new System.EventHandler(this.button_anuluj_Click);
            //
            // OKNO_LOGOWANIA
            //
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_anuluj;
            this.ClientSize = new System.Drawing.Size(270, 96);
            this.Controls.Add(this.button_anuluj);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.checkBox_zapamietaj);
            this.Controls.Add(this.textBox_haslo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKNO_LOGOWANIA";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OKNO_LOGOWANIA";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
