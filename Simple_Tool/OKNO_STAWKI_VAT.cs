/*
 * A dialog for editing seven VAT rates, A to G, as free text. The rates live only in the text
 * boxes. The Stawka* properties turn each box's current text into a four-character hundredths code
 * or a placeholder, using StawkaDlaDF. The plain A to G properties read or prefill the raw text.
 * The title and labels come from NazwaOkna and Label through Aktualizuj_Elementy_Okna, and OK or
 * Cancel set DialogResult before the form closes.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// okno Ustawianie Stawek VAT
    /// </summary>
    public class OKNO_STAWKI_VAT : Form
    {
        #region Properties
        /// <summary>
        /// podstawowa stawka 
        /// </summary>
        public string StawkaA
        {
            // Each getter converts the box text as it is at the moment of reading. Nothing is
            // cached.
            get
            {
                // With the designer default "23,00%" this returns "2300". The conversion gives the
                // same result whether the culture uses a comma or a dot.
                return StawkaDlaDF(textBox_A.Text);
            }
        }
        public string StawkaB
        {
            get
            {
                return StawkaDlaDF(textBox_B.Text);
            }
        }
        /// <summary>
        /// The default "05,00%" gives "0500".
        /// </summary>
        public string StawkaC
        {
            get
            {
                return StawkaDlaDF(textBox_C.Text);
            }
        }
        /// <summary>
        /// The default "00,00%" gives "0000".
        /// </summary>
        public string StawkaD
        {
            get
            {
                return StawkaDlaDF(textBox_D.Text);
            }
        }
        /// <summary>
        /// The default "=" gives "====".
        /// </summary>
        public string StawkaE
        {
            get
            {
                return StawkaDlaDF(textBox_E.Text);
            }
        }
        /// <summary>
        /// The default "-" gives "????", because the text has no digits.
        /// </summary>
        public string StawkaF
        {
            get
            {
                return StawkaDlaDF(textBox_F.Text);
            }
        }
        public string StawkaG
        {
            get
            {
                return StawkaDlaDF(textBox_G.Text);
            }
        }

        /// <summary>
        /// These raw accessors skip StawkaDlaDF entirely. A value set here is not limited by
        /// MaxLength 8, since that limit applies only to typing.
        /// </summary>
        public string A
        {
            get { return textBox_A.Text; }
            set { textBox_A.Text = value; }
        }
        public string B
        {
            get
            {
                return textBox_B.Text;
            }
            set
            {
                textBox_B.Text = value;
            }
        }
        public string C
        {
            get
            {
                return textBox_C.Text;
            }
            set
            {
                textBox_C.Text = value;
            }
        }
        public string D
        {
            get
            {
                return textBox_D.Text;
            }
            set
            {
                textBox_D.Text = value;
            }
        }
        public string E
        {
            get
            {
                return textBox_E.Text;
            }
            set
            {
                textBox_E.Text = value;
            }
        }
        public string F
        {
            get
            {
                return textBox_F.Text;
            }
            set
            {
                textBox_F.Text = value;
            }
        }
        public string G
        {
            get
            {
                return textBox_G.Text;
            }
            set
            {
                textBox_G.Text = value;
            }
        }

        /// <summary>
        /// Only stored here. It reaches the title bar only when Aktualizuj_Elementy_Okna copies it
        /// to Text.
        /// </summary>
        private string _nazwaOkna;
        public string NazwaOkna
        {
            get
            {
                return _nazwaOkna;
            }
            set
            {
                _nazwaOkna = value;
            }
        }

        /// <summary>
        /// The field is write-only from outside. If it is never set, null concatenates as empty, so
        /// the labels become " A", " B" and so on.
        /// </summary>
        private string _label;
        public string Label
        {
            set
            {
                _label = value;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// metoda używana do ustawiania nazwy okna
        /// </summary>
        public void Aktualizuj_Elementy_Okna()
        {
            // The name and label take effect only when this method runs, so set NazwaOkna and
            // Label before calling it.
            this.Text = NazwaOkna;
            // With Label set to "Stawka", this produces "Stawka A", which matches the designer
            // text.
            labelA.Text = _label + " " + "A";
            labelB.Text = _label + " " + "B";
            labelC.Text = _label + " " + "C";
            labelD.Text = _label + " " + "D";
            labelE.Text = _label + " " + "E";
            labelF.Text = _label + " " + "F";
            labelG.Text = _label + " " + "G";
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        public OKNO_STAWKI_VAT(string ok, string anuluj)
        {
            // InitializeComponent must run first because it creates the buttons. Setting their
            // Text before it would dereference null fields.
            InitializeComponent();

            // These texts replace the designer defaults "OK" and "Anuluj".
            button_OK.Text = ok;
            button_anuluj.Text = anuluj;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// metoda wykorzystywana do ustawienia wartości stawki
        /// </summary>
        string StawkaDlaDF(string stawka)
        {
            // Where the current culture reads '.' as the decimal point, commas become dots before
            // the match.
            if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                stawka = stawka.Replace(',', '.');
            }


            // Only the first run of digits is used, optionally with a comma or dot and more digits, so
            // "23,00%" gives "23,00" and the percent sign is dropped.
            Regex regex = new Regex(@"[0-9]+[\,\.][0-9]+|[0-9]+");
            // Match returns the leftmost hit, and the alternation tries the decimal form first. So
            // "12.5" yields "12.5", not "12", and "1,2,3" yields "1,2".
            var match= regex.Match(stawka);
            
            if (match.Value != "")
            {
                // The rate is turned into hundredths, parsed with the invariant culture after a
                // comma becomes a dot, and formatted with the current culture. For example, "8,00"
                // becomes 800. The result is four digits only for
                // rates below 100 with at most two decimals.
                stawka = ((Convert.ToDouble(match.Value.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture))*100).ToString();

                // Shorter results are padded with zeros on the left, so 500 becomes "0500" and 0
                // becomes "0000". Longer results are returned as they are.
                if (stawka.Length < 4)
                {
                    // The count i is fixed once before the loop starts. Inserting a zero changes
                    // stawka.Length, so it cannot be used as the loop bound.
                    for (int i = 4 - stawka.Length, j = 0; j < i; j++)
                    {
                        stawka = stawka.Insert(0, "0");
                    }
                }      
            }

            // Placeholders are used only when no digit was found. If the text has both '-' and
            // '=', the later check wins and the result is "====".
            if (match.Value =="" && stawka.IndexOf('-') >-1)
            {
                stawka = "????";
            }
            if (match.Value =="" && stawka.IndexOf('=') > -1)
            {
                stawka = "====";              
            }

            // Text with no digits, '-' or '=' is returned unchanged, so an empty box gives an
            // empty string.
            return stawka;
        }
        #endregion

        #region "Eventy TextBoxy i inne"
        /// <summary>
        /// obsługa kliknięcia buttona OK
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // The OK button has no DialogResult set in the designer, so the result is set here
            // before closing.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            // OK is the form's AcceptButton, so pressing Enter in a text box also runs this
            // handler.
            this.Close();
        }
        /// <summary>
        /// obsługa kliknięcia buttona Anuluj 
        /// </summary>
        private void button_anuluj_Click(object sender, EventArgs e)
        {
            // The designer already gives this button DialogResult.Cancel and makes it the
            // CancelButton, so Esc also reaches this handler.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region Designer methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form disposes the controls added to Controls, including the text boxes and
            // buttons.
            base.Dispose(disposing);
        }


        /// <summary>
        /// The text boxes get a MaxLength of 8 and preset rates. Tab order runs through boxes 0 to
        /// 6, then OK, then Cancel. The fixed-border dialog opens centred on its parent with no
        /// maximize or minimize box.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelG = new System.Windows.Forms.Label();
            this.labelF = new System.Windows.Forms.Label();
            this.labelE = new System.Windows.Forms.Label();
            this.labelD = new System.Windows.Forms.Label();
            this.labelC = new System.Windows.Forms.Label();
            this.labelB = new System.Windows.Forms.Label();
            this.textBox_A = new System.Windows.Forms.TextBox();
            this.textBox_B = new System.Windows.Forms.TextBox();
            this.textBox_C = new System.Windows.Forms.TextBox();
            this.textBox_D = new System.Windows.Forms.TextBox();
            this.textBox_E = new System.Windows.Forms.TextBox();
            this.textBox_F = new System.Windows.Forms.TextBox();
            this.textBox_G = new System.Windows.Forms.TextBox();
            this.labelA = new System.Windows.Forms.Label();
            this.button_anuluj = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelG
            // 
            this.labelG.AutoSize = true;
            this.labelG.Location = new System.Drawing.Point(12, 165);
            this.labelG.Name = "labelG";
            this.labelG.Size = new System.Drawing.Size(54, 13);
            this.labelG.TabIndex = 63;
            this.labelG.Text = "Stawka G";
            // 
            // labelF
            // 
            this.labelF.AutoSize = true;
            this.labelF.Location = new System.Drawing.Point(12, 139);
            this.labelF.Name = "labelF";
            this.labelF.Size = new System.Drawing.Size(52, 13);
            this.labelF.TabIndex = 62;
            this.labelF.Text = "Stawka F";
            // 
            // labelE
            // 
            this.labelE.AutoSize = true;
            this.labelE.Location = new System.Drawing.Point(12, 113);
            this.labelE.Name = "labelE";
            this.labelE.Size = new System.Drawing.Size(53, 13);
            this.labelE.TabIndex = 61;
            this.labelE.Text = "Stawka E";
            // 
            // labelD
            // 
            this.labelD.AutoSize = true;
            this.labelD.Location = new System.Drawing.Point(12, 87);
            this.labelD.Name = "labelD";
            this.labelD.Size = new System.Drawing.Size(54, 13);
            this.labelD.TabIndex = 60;
            this.labelD.Text = "Stawka D";
            // 
            // labelC
            // 
            this.labelC.AutoSize = true;
            this.labelC.Location = new System.Drawing.Point(12, 61);
            this.labelC.Name = "labelC";
            this.labelC.Size = new System.Drawing.Size(53, 13);
            this.labelC.TabIndex = 59;
            this.labelC.Text = "Stawka C";
            // 
            // labelB
            // 
            this.labelB.AutoSize = true;
            this.labelB.Location = new System.Drawing.Point(12, 35);
            this.labelB.Name = "labelB";
            this.labelB.Size = new System.Drawing.Size(53, 13);
            this.labelB.TabIndex = 58;
            this.labelB.Text = "Stawka B";
            // 
            // textBox_A
            // 
            this.textBox_A.Location = new System.Drawing.Point(85, 6);
            this.textBox_A.MaxLength = 8;
            this.textBox_A.Name = "textBox_A";
            this.textBox_A.Size = new System.Drawing.Size(176, 20);
            this.textBox_A.TabIndex = 0;
            this.textBox_A.Text = "23,00%";
            // 
            // textBox_B
            // 
            this.textBox_B.Location = new System.Drawing.Point(85, 32);
            this.textBox_B.MaxLength = 8;
            this.textBox_B.Name = "textBox_B";
            this.textBox_B.Size = new System.Drawing.Size(176, 20);
            this.textBox_B.TabIndex = 1;
            this.textBox_B.Text = "8,00%";
            // 
            // textBox_C
            // 
            this.textBox_C.Location = new System.Drawing.Point(85, 58);
            this.textBox_C.MaxLength = 8;
            this.textBox_C.Name = "textBox_C";
            this.textBox_C.Size = new System.Drawing.Size(176, 20);
            this.textBox_C.TabIndex = 2;
            this.textBox_C.Text = "05,00%";
            // 
            // textBox_D
            // 
            this.textBox_D.Location = new System.Drawing.Point(85, 84);
            this.textBox_D.MaxLength = 8;
            this.textBox_D.Name = "textBox_D";
            this.textBox_D.Size = new System.Drawing.Size(176, 20);
            this.textBox_D.TabIndex = 3;
            this.textBox_D.Text = "00,00%";
            // 
            // textBox_E
            // 
            this.textBox_E.Location = new System.Drawing.Point(85, 110);
            this.textBox_E.MaxLength = 8;
            this.textBox_E.Name = "textBox_E";
            this.textBox_E.Size = new System.Drawing.Size(176, 20);
            this.textBox_E.TabIndex = 4;
            this.textBox_E.Text = "=";
            // 
            // textBox_F
            // 
            this.textBox_F.Location = new System.Drawing.Point(85, 136);
            this.textBox_F.MaxLength = 8;
            this.textBox_F.Name = "textBox_F";
            this.textBox_F.Size = new System.Drawing.Size(176, 20);
            this.textBox_F.TabIndex = 5;
            this.textBox_F.Text = "-";
            // 
            // textBox_G
            // 
            this.textBox_G.Location = new System.Drawing.Point(85, 162);
            this.textBox_G.MaxLength = 8;
            this.textBox_G.Name = "textBox_G";
            this.textBox_G.Size = new System.Drawing.Size(176, 20);
            this.textBox_G.TabIndex = 6;
            this.textBox_G.Text = "-";
            // 
            // labelA
            // 
            this.labelA.AutoSize = true;
            this.labelA.Location = new System.Drawing.Point(12, 9);
            this.labelA.Name = "labelA";
            this.labelA.Size = new System.Drawing.Size(53, 13);
            this.labelA.TabIndex = 50;
            this.labelA.Text = "Stawka A";
            // 
            // button_anuluj
            // 
            this.button_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_anuluj.Location = new System.Drawing.Point(139, 194);
            this.button_anuluj.Name = "button_anuluj";
            this.button_anuluj.Size = new System.Drawing.Size(122, 23);
            this.button_anuluj.TabIndex = 8;
            this.button_anuluj.Text = "Anuluj";
            this.button_anuluj.UseVisualStyleBackColor = true;
            this.button_anuluj.Click += new System.EventHandler(this.button_anuluj_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(15, 194);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(122, 23);
            this.button_OK.TabIndex = 7;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // OKNO_STAWKI_VAT
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_anuluj;
            this.ClientSize = new System.Drawing.Size(270, 225);
            this.Controls.Add(this.labelG);
            this.Controls.Add(this.labelF);
            this.Controls.Add(this.labelE);
            this.Controls.Add(this.labelD);
            this.Controls.Add(this.labelC);
            this.Controls.Add(this.labelB);
            this.Controls.Add(this.textBox_A);
            this.Controls.Add(this.textBox_B);
            this.Controls.Add(this.textBox_C);
            this.Controls.Add(this.textBox_D);
            this.Controls.Add(this.textBox_E);
            this.Controls.Add(this.textBox_F);
            this.Controls.Add(this.textBox_G);
            this.Controls.Add(this.labelA);
            this.Controls.Add(this.button_anuluj);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKNO_STAWKI_VAT";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawianie Stawek VAT";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelG;
        private System.Windows.Forms.Label labelF;
        private System.Windows.Forms.Label labelE;
        private System.Windows.Forms.Label labelD;
        private System.Windows.Forms.Label labelC;
        private System.Windows.Forms.Label labelB;
        /// <summary>
        /// These seven boxes hold all rate state. Both the Stawka* and the A to G properties read
        /// them directly.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_A;
        private System.Windows.Forms.TextBox textBox_B;
        private System.Windows.Forms.TextBox textBox_C;
        private System.Windows.Forms.TextBox textBox_D;
        private System.Windows.Forms.TextBox textBox_E;
        private System.Windows.Forms.TextBox textBox_F;
        private System.Windows.Forms.TextBox textBox_G;
        private System.Windows.Forms.Label labelA;
        private System.Windows.Forms.Button button_anuluj;
        private System.Windows.Forms.Button button_OK;
        #endregion
    }

}
