/*
 * Collects six lines of buyer name and address for an invoice in plain text boxes. The caller may
 * preset any line through L1 to L6, show the form, and after an OK result read the same properties
 * back. Each property reads or writes its text box directly, and the form keeps no copy. Enter
 * acts as OK and Escape as Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Okno danych nabywcy na fakturze: nazwa i adres w sześciu liniach. Puste linie też są
    /// zwracane, wywołujący wysyła je wszystkie.
    /// </summary>
    public class OKNO_NAZWA_NABYWCY : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_anuluj;
        private System.Windows.Forms.TextBox textBox_L1;
        private System.Windows.Forms.TextBox textBox_L2;
        private System.Windows.Forms.TextBox textBox_L3;
        private System.Windows.Forms.TextBox textBox_L4;
        private System.Windows.Forms.TextBox textBox_L5;
        private System.Windows.Forms.TextBox textBox_L6;
        private System.ComponentModel.IContainer components;
        //==========================================================================
                            //WŁASNOŚCI
        //============================================================================
        public string NazwaOkna
        {
            set { this.Text = value; }
        }
        public string L1
        {
            // Returns the box as typed, or an empty string for a blank line; the other five lines
            // work the same way.
            get { return textBox_L1.Text; }
            set { textBox_L1.Text = value; }
        }
        public string L2
        {
            get { return textBox_L2.Text; }
            set { textBox_L2.Text = value; }
        }
        public string L3
        {
            get { return textBox_L3.Text; }
            set { textBox_L3.Text = value; }
        }
        public string L4
        {
            get { return textBox_L4.Text; }
            set { textBox_L4.Text = value; }
        }
        public string L5
        {
            get { return textBox_L5.Text; }
            set { textBox_L5.Text = value; }
        }
        public string L6
        {
            get { return textBox_L6.Text; }
            set { textBox_L6.Text = value; }
        }
        //===========================================================================
                            //KONSTRUKTOR
        //===========================================================================
        public OKNO_NAZWA_NABYWCY(string ok, string anuluj)
        {
            // Captions are set after InitializeComponent, which creates the buttons.
            InitializeComponent();
            button_OK.Text = ok;
            button_anuluj.Text = anuluj;
        }
        //===========================================================================
                            //METODA AKTUALIZUJĄCA
        //===========================================================================
        public void Aktualizuj_Elementy_Okna()
        {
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
            // The properties still return whatever was typed after Cancel, so the caller has to
            // check the dialog result before using them.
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
        /// The boxes stand 26 px apart from y = 12, with tab order 0 to 5 followed by OK and
        /// Cancel. No MaxLength is set, so this form does not limit line length.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_OK = new System.Windows.Forms.Button();
            this.button_anuluj = new System.Windows.Forms.Button();
            this.textBox_L1 = new System.Windows.Forms.TextBox();
            this.textBox_L2 = new System.Windows.Forms.TextBox();
            this.textBox_L3 = new System.Windows.Forms.TextBox();
            this.textBox_L4 = new System.Windows.Forms.TextBox();
            this.textBox_L5 = new System.Windows.Forms.TextBox();
            this.textBox_L6 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // textBox_L1
            //
            this.textBox_L1.Location = new System.Drawing.Point(12, 12);
            this.textBox_L1.Name = "textBox_L1";
            this.textBox_L1.Size = new System.Drawing.Size(300, 20);
            this.textBox_L1.TabIndex = 0;
            //
            // textBox_L2
            //
            this.textBox_L2.Location = new System.Drawing.Point(12, 38);
            this.textBox_L2.Name = "textBox_L2";
            this.textBox_L2.Size = new System.Drawing.Size(300, 20);
            this.textBox_L2.TabIndex = 1;
            //
            // textBox_L3
            //
            this.textBox_L3.Location = new System.Drawing.Point(12, 64);
            this.textBox_L3.Name = "textBox_L3";
            this.textBox_L3.Size = new System.Drawing.Size(300, 20);
            this.textBox_L3.TabIndex = 2;
            //
            // textBox_L4
            //
            this.textBox_L4.Location = new System.Drawing.Point(12, 90);
            this.textBox_L4.Name = "textBox_L4";
            this.textBox_L4.Size = new System.Drawing.Size(300, 20);
            this.textBox_L4.TabIndex = 3;
            //
            // textBox_L5
            //
            this.textBox_L5.Location = new System.Drawing.Point(12, 116);
            this.textBox_L5.Name = "textBox_L5";
            this.textBox_L5.Size = new System.Drawing.Size(300, 20);
            this.textBox_L5.TabIndex = 4;
            //
            // textBox_L6
            //
            this.textBox_L6.Location = new System.Drawing.Point(12, 142);
            this.textBox_L6.Name = "textBox_L6";
            this.textBox_L6.Size = new System.Drawing.Size(300, 20);
            this.textBox_L6.TabIndex = 5;
            //
            // button_OK
            //
            this.button_OK.Location = new System.Drawing.Point(12, 172);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(148, 23);
            this.button_OK.TabIndex = 6;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            //
            // button_anuluj
            //
            this.button_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_anuluj.Location = new System.Drawing.Point(164, 172);
            this.button_anuluj.Name = "button_anuluj";
            this.button_anuluj.Size = new System.Drawing.Size(148, 23);
            this.button_anuluj.TabIndex = 7;
            this.button_anuluj.Text = "Anuluj";
            this.button_anuluj.UseVisualStyleBackColor = true;
            this.button_anuluj.Click += new System.EventHandler(this.button_anuluj_Click);
            //
            // OKNO_NAZWA_NABYWCY
            //
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_anuluj;
            this.ClientSize = new System.Drawing.Size(324, 204);
            this.Controls.Add(this.button_anuluj);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_L6);
            this.Controls.Add(this.textBox_L5);
            this.Controls.Add(this.textBox_L4);
            this.Controls.Add(this.textBox_L3);
            this.Controls.Add(this.textBox_L2);
            this.Controls.Add(this.textBox_L1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKNO_NAZWA_NABYWCY";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OKNO_NAZWA_NABYWCY";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
