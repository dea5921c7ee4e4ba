/*
 * Two Windows Forms dialogs collect amount data and return it through their own properties. The
 * caller builds a dialog with the two button captions, sets the input properties and calls
 * Aktualizuj_Elementy_Okna to copy them into the controls, then shows the dialog. The OK handler
 * copies the control contents back into the same properties, and the caller reads them there. The
 * first dialog edits one item: its name, value, correction code and VAT rate letter, plus an
 * optional percentage row added at run time. The second dialog takes seven amounts, one per rate
 * letter A to G, and a correction code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Okno do zmiennych pozycji kwotowych
    /// </summary>
    public class OKNO_KWOTOWE_DO_POZYCJI : Form
    {
        private String _nazwaOkna;
        private String _nazwaPoz;
        private String _wartosc;
        /// <summary>
        /// Single-letter codes. An unset char is '\0', which Aktualizuj_Elementy_Okna maps to the
        /// first entry of each combo.
        /// </summary>
        private char _korekta;
        private char _stawkaVat;
        private String _wartoscProc;
        /// <summary>
        /// Starts false in the constructor and becomes true after Konwertuj_Do_Procentowego.
        /// Nothing in this class sets it back to false.
        /// </summary>
        private bool _czyProc;
        private String _labelProc;

        /// <summary>
        /// The four write-only texts below fill the parentheses of the combo entries and are read
        /// only by Aktualizuj_Elementy_Okna. A null leaves empty parentheses, for example "a ()".
        /// </summary>
        private String _zastosujC;
        public String ZastosujC
        {
            set { _zastosujC = value; }
        }
        private String _korektaC;
        public String KorektaC
        {
            set { _korektaC = value; }
        }
        private String _niezdef;
        public String Niezdefiniowana
        {
            set { _niezdef = value; }
        }
        private String _zwol;
        public String Zwolniona
        {
            set { _zwol = value; }
        }

        private IContainer components;
        private Label label_ojw_1;
        private ComboBox comboBox_stawkaVat;
        private Button button_ocw_anuluj;
        private Button button_ocw_OK;
        private TextBox textBox_nazwa;
        private Label label_ojw_2;
        private Label label1;
        private ComboBox comboBox_korekta;
        private TextBox textBox_wartosc;
        private Label label2;

        #region Get,Set
        /// <summary>
        /// Inputs and results share these properties. After OK, NazwaPozycji, Wartosc, Korekta and
        /// StawkaVat hold what the user entered. After Cancel they keep the caller's values.
        /// </summary>
        public String NazwaOkna { get { return _nazwaOkna; } set { _nazwaOkna = value; } }
        public String NazwaPozycji { get { return _nazwaPoz; } set { _nazwaPoz = value; } }
        public String Wartosc { get { return _wartosc; } set { _wartosc = value; } }
        public char Korekta { get { return _korekta; } set { _korekta = value; } }
        public char StawkaVat { get { return _stawkaVat; } set { _stawkaVat = value; } }
        public String WartoscProc { get { return _wartoscProc; } set { _wartoscProc = value; } }
        public String LabelProc { set { _labelProc = value; } }
        /// <summary>
        /// Label1 to Label4 write straight into the designer labels, so they take effect at once
        /// without Aktualizuj_Elementy_Okna. Label1 is the name row, Label2 the correction row,
        /// Label3 (label_ojw_1) the value row and Label4 (label_ojw_2) the VAT row.
        /// </summary>
        public String Label1 { set { label1.Text = value; } }
        public String Label2 { set { label2.Text = value; } }
        public String Label3 { set { label_ojw_1.Text = value; } }
        public String Label4 { set { label_ojw_2.Text = value; } }
        #endregion

        public OKNO_KWOTOWE_DO_POZYCJI(String ok, String anuluj)
        {
            // Creates every control used below, so it must run before any member touches a
            // control.
            InitializeComponent();
            // Caller-given captions replace the designer's button texts.
            button_ocw_anuluj.Text = anuluj;
            button_ocw_OK.Text = ok;
            _czyProc = false;
        }

        /// <summary>
        /// Aktualizuj elementy okna
        /// </summary>
        public void Aktualizuj_Elementy_Okna()
        {
            // Copies the caller's values into the controls. Call this after setting the properties
            // and before showing the window.
            this.Text = NazwaOkna;
            textBox_nazwa.Text = NazwaPozycji;
            textBox_wartosc.Text = Wartosc;
            // The designer entries are replaced so that texts given through ZastosujC and KorektaC
            // show up. Set those properties before this call. The leading letter of each entry
            // must stay, because OK reads it.
            comboBox_korekta.Items.Clear();
            //a (Zastosuj), c (Korekta)
            comboBox_korekta.Items.Add("a" + " (" + _zastosujC + ")");
            comboBox_korekta.Items.Add("c" + " (" + _korektaC + ")");
            // Entry order must match the letters: index = letter - 'A', so 'C' maps to index 2.
            comboBox_stawkaVat.Items.Clear();
            //A (23.00%), B (08.00%), C (05.00%), D (00.00%), E (niezdefiniowana), F (niezdefiniowana), G (zwolniona)
            comboBox_stawkaVat.Items.AddRange(new Object[] { "A (23.00%)", "B (08.00%)", "C (05.00%)", "D (00.00%)", "E (" + _niezdef + ")", "F (" + _niezdef + ")", "G (" + _zwol + ")" });
            // 'c' selects the second entry. Any other value, such as 'x' or '\0', selects the
            // first, and OK then returns 'a'.
            comboBox_korekta.SelectedIndex = (Korekta == 'c') ? 1 : 0;
            comboBox_stawkaVat.SelectedIndex = 0;
            // Matching is case-sensitive: a lowercase 'b' is not matched and shows A.
            switch (StawkaVat)
            {
                case 'A':
                    comboBox_stawkaVat.SelectedIndex = 0;
                    break;
                case 'B':
                    comboBox_stawkaVat.SelectedIndex = 1;
                    break;
                case 'C':
                    comboBox_stawkaVat.SelectedIndex = 2;
                    break;
                case 'D':
                    comboBox_stawkaVat.SelectedIndex = 3;
                    break;
                case 'E':
                    comboBox_stawkaVat.SelectedIndex = 4;
                    break;
                case 'F':
                    comboBox_stawkaVat.SelectedIndex = 5;
                    break;
                case 'G':
                    comboBox_stawkaVat.SelectedIndex = 6;
                    break;
                // Any other code, including the default '\0' of an unset StawkaVat, falls back to
                // A.
                default:
                    comboBox_stawkaVat.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Konwersja do okna procentowych
        /// </summary>
        public void Konwertuj_Do_Procentowego()
        {
            // The 27 pixels make room for one extra row. For example, OK moves from Y 115 to 142,
            // and the new label and box take Y 119 and 115. Each call adds another row and moves
            // the buttons a further 27 pixels.
            this.Height += 27;
            // Point is a struct, so the location is copied, shifted and assigned back. Changing
            // the copy alone would not move the button.
            Point tmpP = this.button_ocw_OK.Location;
            tmpP.Y += 27;
            button_ocw_OK.Location = tmpP;
            tmpP = this.button_ocw_anuluj.Location;
            tmpP.Y += 27;
            button_ocw_anuluj.Location = tmpP;

            // The label and the text box are created on every call and are not kept in fields. The
            // OK handler finds the box again by its Name.
            Label _procentLabel = new Label();
            this.Controls.Add(_procentLabel);
            // tmpP is reused here, so both X and Y are overwritten.
            tmpP.X = 12;
            tmpP.Y = 119;
            _procentLabel.Location = tmpP;
            // LabelProc and WartoscProc are read only at this point, so set them before calling
            // this method.
            _procentLabel.Text = _labelProc;
            _procentLabel.AutoSize = true;

            TextBox _wartoscProcTextBox = new TextBox();
            this.Controls.Add(_wartoscProcTextBox);

            tmpP.X = 123;
            tmpP.Y = 115;
            _wartoscProcTextBox.Location = tmpP;
            // Uses the same X and size as textBox_wartosc (123, 176 by 20), so the new row lines
            // up with the designer rows.
            _wartoscProcTextBox.Size = new Size(176, 20);
            _wartoscProcTextBox.Name = "WarProc";
            _wartoscProcTextBox.Text = _wartoscProc;
            // This flag tells the OK handler that the percentage field exists.
            _czyProc = true;
        }

        /// <summary>
        /// Przycisk anuluj
        /// </summary>
        private void button_ocw_anuluj_Click(object sender, EventArgs e)
        {
            // Setting Cancel again here also covers the Esc key, which goes through CancelButton.
            this.DialogResult = DialogResult.Cancel;
            // Nothing is copied back from the controls, so the properties keep the values the
            // caller set.
            this.Close();
        }

        /// <summary>
        /// Przycisk OK
        /// </summary>
        private void button_ocw_OK_Click(object sender, EventArgs e)
        {
            // The text is taken as typed, with no trimming or number check. An empty box gives an
            // empty string.
            NazwaPozycji = textBox_nazwa.Text;
            Wartosc = textBox_wartosc.Text;
            // The first character of the selected entry is the returned code. Entries always start
            // with their letter, so Korekta gets 'a' or 'c' and StawkaVat gets 'A' to 'G'.
            // Aktualizuj_Elementy_Okna must run before the dialog is shown so that a selection
            // exists and Text is not empty.
            Korekta = comboBox_korekta.Text[0];
            StawkaVat = comboBox_stawkaVat.Text[0];
            // Only a window converted to the percentage layout has the extra field. Otherwise
            // WartoscProc keeps whatever value the caller set.
            if (_czyProc)
            {
                // "WarProc" is the name Konwertuj_Do_Procentowego gives the added text box. The
                // two strings must stay equal, or Find returns no match.
                TextBox tmpT = (TextBox)this.Controls.Find("WarProc", true)[0];
                if (tmpT != null)
                {
                    WartoscProc = tmpT.Text;
                }
            }
            // The result is set before Close so that ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // When called with disposing true, the designer container is released before the base
            // Form disposes itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Rows sit at Y 10, 36, 63 and 89, with labels at X 12 and inputs at X
        /// 123, and the buttons sit at Y 115. The combo entries set here are replaced by
        /// Aktualizuj_Elementy_Okna. Enter triggers OK through AcceptButton, and Esc triggers
        /// Anuluj through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OKNO_KWOTOWE_DO_POZYCJI));
            this.label_ojw_1 = new Label();
            this.comboBox_stawkaVat = new ComboBox();
            this.button_ocw_anuluj = new Button();
            this.button_ocw_OK = new Button();
            this.textBox_nazwa = new TextBox();
            this.label_ojw_2 = new Label();
            this.label1 = new Label();
            this.comboBox_korekta = new ComboBox();
            this.textBox_wartosc = new TextBox();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // label_ojw_1
            // 
            this.label_ojw_1.AutoSize = true;
            this.label_ojw_1.Location = new Point(12, 66);
            this.label_ojw_1.Name = "label_ojw_1";
            this.label_ojw_1.Size = new Size(47, 13);
            this.label_ojw_1.TabIndex = 25;
            this.label_ojw_1.Text = "Wartość";
            // 
            // comboBox_stawkaVat
            // 
            this.comboBox_stawkaVat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_stawkaVat.FormattingEnabled = true;
            this.comboBox_stawkaVat.Items.AddRange(new object[] { "A (23.00%)", "B (08.00%)", "C (05.00%)", "D (00.00%)", "E (niezdefiniowana)", "F (niezdefiniowana)", "G (zwolniona)" });
            this.comboBox_stawkaVat.Location = new Point(123, 89);
            this.comboBox_stawkaVat.Name = "comboBox_stawkaVat";
            this.comboBox_stawkaVat.Size = new Size(176, 21);
            this.comboBox_stawkaVat.TabIndex = 3;
            // 
            // button_ocw_anuluj
            // 
            this.button_ocw_anuluj.DialogResult = DialogResult.Cancel;
            this.button_ocw_anuluj.Location = new Point(156, 115);
            this.button_ocw_anuluj.Name = "button_ocw_anuluj";
            this.button_ocw_anuluj.Size = new Size(122, 23);
            this.button_ocw_anuluj.TabIndex = 5;
            this.button_ocw_anuluj.Text = "Anuluj";
            this.button_ocw_anuluj.UseVisualStyleBackColor = true;
            this.button_ocw_anuluj.Click += new EventHandler(this.button_ocw_anuluj_Click);
            // 
            // button_ocw_OK
            // 
            this.button_ocw_OK.Location = new Point(32, 115);
            this.button_ocw_OK.Name = "button_ocw_OK";
            this.button_ocw_OK.Size = new Size(122, 23);
            this.button_ocw_OK.TabIndex = 4;
            this.button_ocw_OK.Text = "OK";
            this.button_ocw_OK.UseVisualStyleBackColor = true;
            this.button_ocw_OK.Click += new EventHandler(this.button_ocw_OK_Click);
            // 
            // textBox_nazwa
            // 
            this.textBox_nazwa.Location = new Point(123, 10);
            this.textBox_nazwa.Name = "textBox_nazwa";
            this.textBox_nazwa.Size = new Size(176, 20);
            this.textBox_nazwa.TabIndex = 0;
            // 
            // label_ojw_2
            // 
            this.label_ojw_2.AutoSize = true;
            this.label_ojw_2.Location = new Point(12, 92);
            this.label_ojw_2.Name = "label_ojw_2";
            this.label_ojw_2.Size = new Size(67, 13);
            this.label_ojw_2.TabIndex = 20;
            this.label_ojw_2.Text = "Stawka VAT";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "Nazwa";
            // 
            // comboBox_korekta
            // 
            this.comboBox_korekta.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_korekta.FormattingEnabled = true;
            this.comboBox_korekta.Items.AddRange(new object[] { "a (Zastosuj)", "c (Korekta)" });
            this.comboBox_korekta.Location = new Point(123, 36);
            this.comboBox_korekta.Name = "comboBox_korekta";
            this.comboBox_korekta.Size = new Size(176, 21);
            this.comboBox_korekta.TabIndex = 1;
            // 
            // textBox_wartosc
            // 
            this.textBox_wartosc.Location = new Point(123, 63);
            this.textBox_wartosc.Name = "textBox_wartosc";
            this.textBox_wartosc.Size = new Size(176, 20);
            this.textBox_wartosc.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 39);
            this.label2.Name = "label2";
            this.label2.Size = new Size(44, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "Korekta";
            // 
            // OKNO_KWOTOWE_DO_POZYCJI
            // 
            this.AcceptButton = this.button_ocw_OK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_ocw_anuluj;
            this.ClientSize = new Size(311, 145);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_korekta);
            this.Controls.Add(this.textBox_wartosc);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label_ojw_1);
            this.Controls.Add(this.comboBox_stawkaVat);
            this.Controls.Add(this.button_ocw_anuluj);
            this.Controls.Add(this.button_ocw_OK);
            this.Controls.Add(this.textBox_nazwa);
            this.Controls.Add(this.label_ojw_2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKNO_KWOTOWE_DO_POZYCJI";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "OKNO_KWOTOWE_DO_POZYCJI";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Okno do sumy pozycji kwotowych
    /// </summary>
    public class OKNO_KWOTOWE_DO_SUMY : Form
    {
        private String _nazwaOkna;
        private String _label;
        /// <summary>
        /// Seven amount slots, one per rate letter A to G, filled as text by the OK handler.
        /// </summary>
        private String _a;
        private String _b;
        private String _c;
        private String _d;
        private String _e;
        private String _f;
        private String _g;
        private char _korekta;

        /// <summary>
        /// Texts for the two correction entries, used as in the single-item window and read only by
        /// Aktualizuj_Elementy_Okna.
        /// </summary>
        private String _zastosujC;
        public String ZastosujC
        {
            set { _zastosujC = value; }
        }
        private String _korektaC;
        public String KorektaC
        {
            set { _korektaC = value; }
        }

        private IContainer components;
        private TextBox textBox_kds_G;
        private Label labelA;
        private ComboBox comboBox_korekta;
        private Button button_kds_anuluj;
        private Button button_kds_OK;
        private TextBox textBox_kds_F;
        private TextBox textBox_kds_E;
        private TextBox textBox_kds_D;
        private TextBox textBox_kds_C;
        private TextBox textBox_kds_B;
        private TextBox textBox_kds_A;
        private Label labelB;
        private Label labelD;
        private Label labelC;
        private Label label_korekta;
        private Label labelG;
        private Label labelF;
        private Label labelE;

        #region Get,Set
        public String NazwaOkna { get { return _nazwaOkna; } set { _nazwaOkna = value; } }
        /// <summary>
        /// Prefix for the seven row captions. With null, the captions read just " A", " B" and so
        /// on.
        /// </summary>
        public String Label { get { return _label; } set { _label = value; } }
        public String A { get { return _a; } set { _a = value; } }
        public String B { get { return _b; } set { _b = value; } }
        public String C { get { return _c; } set { _c = value; } }
        public String D { get { return _d; } set { _d = value; } }
        public String E { get { return _e; } set { _e = value; } }
        public String F { get { return _f; } set { _f = value; } }
        public String G { get { return _g; } set { _g = value; } }
        public char Korekta { get { return _korekta; } set { _korekta = value; } }
        #endregion

        public OKNO_KWOTOWE_DO_SUMY(String ok, String anuluj)
        {
            // The designer gives the correction combo no selection. Aktualizuj_Elementy_Okna must
            // run before the dialog is shown so that the OK handler finds a non-empty Text.
            InitializeComponent();
            button_kds_OK.Text = ok;
            button_kds_anuluj.Text = anuluj;
        }

        /// <summary>
        /// Aktualizacja elementów okna
        /// </summary>
        public void Aktualizuj_Elementy_Okna()
        {
            // Without this call the title stays the designer default, the class name.
            this.Text = NazwaOkna;
            comboBox_korekta.Items.Clear();
            //a (Zastosuj), c (Korekta)
            comboBox_korekta.Items.Add("a" + " (" + _zastosujC + ")");
            comboBox_korekta.Items.Add("c" + " (" + _korektaC + ")");
            // A code 'c' set by the caller is shown; otherwise the first entry makes the returned
            // code 'a'. Either way Text is not empty.
            comboBox_korekta.SelectedIndex = (Korekta == 'c') ? 1 : 0;
            // Each label is the caller's Label text plus the rate letter. Set Label before this
            // call.
            labelA.Text = _label + " A";
            labelB.Text = _label + " B";
            labelC.Text = _label + " C";
            labelD.Text = _label + " D";
            labelE.Text = _label + " E";
            labelF.Text = _label + " F";
            labelG.Text = _label + " G";
        }

        /// <summary>
        /// Przycisk anuluj
        /// </summary>
        private void button_kds_anuluj_Click(object sender, EventArgs e)
        {
            // A to G and Korekta keep their earlier values, because nothing is read from the
            // controls.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Przycisk OK
        /// </summary>
        private void button_kds_OK_Click(object sender, EventArgs e)
        {
            // Amounts come back as the raw text entered, with no parsing. The boxes start from the
            // designer text "00,00", not from the A to G properties.
            A = textBox_kds_A.Text;
            B = textBox_kds_B.Text;
            C = textBox_kds_C.Text;
            D = textBox_kds_D.Text;
            E = textBox_kds_E.Text;
            F = textBox_kds_F.Text;
            G = textBox_kds_G.Text;
            // Same first-character rule as in the single-item window: the result is 'a' or 'c'.
            Korekta = comboBox_korekta.Text[0];
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // When called with disposing true, the designer container is released before the base
            // Form disposes itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The seven rows run about 26 pixels apart, from Y 12 for A to Y 169 for
        /// G, with labels at X 11 and boxes at X 184. The correction combo is at Y 195 and the
        /// buttons at Y 222. Tab order goes from the A box (0) through G (6), then the combo (7),
        /// OK (8) and Anuluj (9).
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_kds_G = new TextBox();
            this.labelA = new Label();
            this.comboBox_korekta = new ComboBox();
            this.button_kds_anuluj = new Button();
            this.button_kds_OK = new Button();
            this.textBox_kds_F = new TextBox();
            this.textBox_kds_E = new TextBox();
            this.textBox_kds_D = new TextBox();
            this.textBox_kds_C = new TextBox();
            this.textBox_kds_B = new TextBox();
            this.textBox_kds_A = new TextBox();
            this.labelB = new Label();
            this.labelD = new Label();
            this.labelC = new Label();
            this.label_korekta = new Label();
            this.labelG = new Label();
            this.labelF = new Label();
            this.labelE = new Label();
            this.SuspendLayout();
            // 
            // textBox_kds_G
            // 
            this.textBox_kds_G.Location = new Point(184, 169);
            this.textBox_kds_G.Name = "textBox_kds_G";
            this.textBox_kds_G.Size = new Size(176, 20);
            this.textBox_kds_G.TabIndex = 6;
            this.textBox_kds_G.Text = "00,00";
            // 
            // labelA
            // 
            this.labelA.AutoSize = true;
            this.labelA.Location = new Point(11, 15);
            this.labelA.Name = "labelA";
            this.labelA.Size = new Size(98, 13);
            this.labelA.TabIndex = 34;
            this.labelA.Text = "Kwota  w stawce A";
            // 
            // comboBox_korekta
            // 
            this.comboBox_korekta.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_korekta.FormattingEnabled = true;
            this.comboBox_korekta.Items.AddRange(new object[] { "a (zastosuj)", "c (korekta)" });
            this.comboBox_korekta.Location = new Point(184, 195);
            this.comboBox_korekta.Name = "comboBox_korekta";
            this.comboBox_korekta.Size = new Size(176, 21);
            this.comboBox_korekta.TabIndex = 7;
            // 
            // button_kds_anuluj
            // 
            this.button_kds_anuluj.DialogResult = DialogResult.Cancel;
            this.button_kds_anuluj.Location = new Point(184, 222);
            this.button_kds_anuluj.Name = "button_kds_anuluj";
            this.button_kds_anuluj.Size = new Size(122, 23);
            this.button_kds_anuluj.TabIndex = 9;
            this.button_kds_anuluj.Text = "Anuluj";
            this.button_kds_anuluj.UseVisualStyleBackColor = true;
            this.button_kds_anuluj.Click += new EventHandler(this.button_kds_anuluj_Click);
            // 
            // button_kds_OK
            // 
            this.button_kds_OK.Location = new Point(60, 222);
            this.button_kds_OK.Name = "button_kds_OK";
            this.button_kds_OK.Size = new Size(122, 23);
            this.button_kds_OK.TabIndex = 8;
            this.button_kds_OK.Text = "OK";
            this.button_kds_OK.UseVisualStyleBackColor = true;
            this.button_kds_OK.Click += new EventHandler(this.button_kds_OK_Click);
            // 
            // textBox_kds_F
            // 
            this.textBox_kds_F.Location = new Point(184, 142);
            this.textBox_kds_F.Name = "textBox_kds_F";
            this.textBox_kds_F.Size = new Size(176, 20);
            this.textBox_kds_F.TabIndex = 5;
            this.textBox_kds_F.Text = "00,00";
            // 
            // textBox_kds_E
            // 
            this.textBox_kds_E.Location = new Point(184, 116);
            this.textBox_kds_E.Name = "textBox_kds_E";
            this.textBox_kds_E.Size = new Size(176, 20);
            this.textBox_kds_E.TabIndex = 4;
            this.textBox_kds_E.Text = "00,00";
            // 
            // textBox_kds_D
            // 
            this.textBox_kds_D.Location = new Point(184, 90);
            this.textBox_kds_D.Name = "textBox_kds_D";
            this.textBox_kds_D.Size = new Size(176, 20);
            this.textBox_kds_D.TabIndex = 3;
            this.textBox_kds_D.Text = "00,00";
            // 
            // textBox_kds_C
            // 
            this.textBox_kds_C.Location = new Point(184, 64);
            this.textBox_kds_C.Name = "textBox_kds_C";
            this.textBox_kds_C.Size = new Size(176, 20);
            this.textBox_kds_C.TabIndex = 2;
            this.textBox_kds_C.Text = "00,00";
            // 
            // textBox_kds_B
            // 
            this.textBox_kds_B.Location = new Point(184, 38);
            this.textBox_kds_B.Name = "textBox_kds_B";
            this.textBox_kds_B.Size = new Size(176, 20);
            this.textBox_kds_B.TabIndex = 1;
            this.textBox_kds_B.Text = "00,00";
            // 
            // textBox_kds_A
            // 
            this.textBox_kds_A.Location = new Point(184, 12);
            this.textBox_kds_A.Name = "textBox_kds_A";
            this.textBox_kds_A.Size = new Size(176, 20);
            this.textBox_kds_A.TabIndex = 0;
            this.textBox_kds_A.Text = "00,00";
            // 
            // labelB
            // 
            this.labelB.AutoSize = true;
            this.labelB.Location = new Point(11, 41);
            this.labelB.Name = "labelB";
            this.labelB.Size = new Size(98, 13);
            this.labelB.TabIndex = 42;
            this.labelB.Text = "Kwota  w stawce B";
            // 
            // labelD
            // 
            this.labelD.AutoSize = true;
            this.labelD.Location = new Point(11, 93);
            this.labelD.Name = "labelD";
            this.labelD.Size = new Size(99, 13);
            this.labelD.TabIndex = 44;
            this.labelD.Text = "Kwota  w stawce D";
            // 
            // labelC
            // 
            this.labelC.AutoSize = true;
            this.labelC.Location = new Point(11, 67);
            this.labelC.Name = "labelC";
            this.labelC.Size = new Size(98, 13);
            this.labelC.TabIndex = 43;
            this.labelC.Text = "Kwota  w stawce C";
            // 
            // label_korekta
            // 
            this.label_korekta.AutoSize = true;
            this.label_korekta.Location = new Point(11, 197);
            this.label_korekta.Name = "label_korekta";
            this.label_korekta.Size = new Size(44, 13);
            this.label_korekta.TabIndex = 48;
            this.label_korekta.Text = "Korekta";
            // 
            // labelG
            // 
            this.labelG.AutoSize = true;
            this.labelG.Location = new Point(11, 171);
            this.labelG.Name = "labelG";
            this.labelG.Size = new Size(99, 13);
            this.labelG.TabIndex = 47;
            this.labelG.Text = "Kwota  w stawce G";
            // 
            // labelF
            // 
            this.labelF.AutoSize = true;
            this.labelF.Location = new Point(11, 145);
            this.labelF.Name = "labelF";
            this.labelF.Size = new Size(97, 13);
            this.labelF.TabIndex = 46;
            this.labelF.Text = "Kwota  w stawce F";
            // 
            // labelE
            // 
            this.labelE.AutoSize = true;
            this.labelE.Location = new Point(11, 119);
            this.labelE.Name = "labelE";
            this.labelE.Size = new Size(98, 13);
            this.labelE.TabIndex = 45;
            this.labelE.Text = "Kwota  w stawce E";
            // 
            // OKNO_KWOTOWE_DO_SUMY
            // 
            this.AcceptButton = this.button_kds_OK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_kds_anuluj;
            this.ClientSize = new Size(372, 255);
            this.Controls.Add(this.label_korekta);
            this.Controls.Add(this.labelG);
            this.Controls.Add(this.labelF);
            this.Controls.Add(this.labelE);
            this.Controls.Add(this.labelD);
            this.Controls.Add(this.labelC);
            this.Controls.Add(this.labelB);
            this.Controls.Add(this.textBox_kds_A);
            this.Controls.Add(this.textBox_kds_B);
            this.Controls.Add(this.textBox_kds_C);
            this.Controls.Add(this.textBox_kds_D);
            this.Controls.Add(this.textBox_kds_E);
            this.Controls.Add(this.textBox_kds_F);
            this.Controls.Add(this.textBox_kds_G);
            this.Controls.Add(this.labelA);
            this.Controls.Add(this.comboBox_korekta);
            this.Controls.Add(this.button_kds_anuluj);
            this.Controls.Add(this.button_kds_OK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKNO_KWOTOWE_DO_SUMY";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "OKNO_KWOTOWE_DO_SUMY";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
