/*
 * Wraps a given TextBox or DoubleTextbox in a UserControl and adds minus and plus buttons to its
 * right. The constructor takes over the field's name, position and size, moves the field into the
 * frame, and narrows it to make room. Text, MaxLength and CharacterCasing are passed through to
 * the field. Both buttons call Zmien, which parses the number as decimal or hexadecimal according
 * to TextValueType and writes it back at the same width.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Ramka z przyciskami + i - wokół pola TextBox lub DoubleTextbox. Ramka przejmuje nazwę i
    /// położenie pola, więc okno znajduje ją pod nazwą pola, a Text czyta i ustawia tekst pola.
    /// Przyciski zmieniają liczbę o 1 (w DoubleTextbox liczbę w drugim polu), zachowując liczbę
    /// cyfr, np. "0009" + 1 = "0010".
    /// </summary>
    public class IncDecFrame : UserControl
    {
        public enum ValueType
        {
            Decimal,
            Hexadecimal
        }

        private System.Windows.Forms.Button btnPlus;
        private System.Windows.Forms.Button btnMinus;
        private Control inner;
        /// <summary>
        /// When false, a step that would go below zero is ignored.
        /// </summary>
        private bool ujemne;

        public ValueType TextValueType { get; set; }

        public Control InnerControl { get { return inner; } }

        /// <param name="innerControl">pole TextBox lub DoubleTextbox</param>
        /// <param name="ujemneWartosci">czy - może zejść poniżej zera</param>
        public IncDecFrame(Control innerControl, bool ujemneWartosci)
        {
            InitializeComponent();
            inner = innerControl;
            ujemne = ujemneWartosci;

            // Ramka zajmuje miejsce pola, a pole zwęża się o szerokość przycisków.
            Name = inner.Name;
            Location = inner.Location;
            Size = new Size(inner.Width, inner.Height);
            inner.Location = new Point(0, 0);
            // For example, a field 100 pixels wide becomes 60 pixels, with the minus button at x
            // 60 and the plus button at x 80, since both buttons are 20 pixels wide.
            inner.Width = Width - btnPlus.Width - btnMinus.Width;
            btnMinus.Location = new Point(inner.Width, 0);
            btnPlus.Location = new Point(inner.Width + btnMinus.Width, 0);
            Controls.Add(inner);
        }

        public override string Text
        {
            get { return inner.Text; }
            set { inner.Text = value; }
        }

        public int MaxLength
        {
            set
            {
                // An inner control of any other type ignores these setters.
                if (inner is System.Windows.Forms.TextBox) (inner as System.Windows.Forms.TextBox).MaxLength = value;
                if (inner is DoubleTextbox) (inner as DoubleTextbox).MaxLength = value;
            }
        }

        public CharacterCasing CharacterCasing
        {
            set
            {
                if (inner is System.Windows.Forms.TextBox) (inner as System.Windows.Forms.TextBox).CharacterCasing = value;
                if (inner is DoubleTextbox) (inner as DoubleTextbox).CharacterCasing = value;
            }
        }

        /// <summary>
        /// Tekst, który nie jest liczbą (lub liczbą szesnastkową), zostaje bez zmian.
        /// </summary>
        private void Zmien(int krok)
        {
            // A DoubleTextbox steps its second box. Any inner control that is not a TextBox makes
            // the step do nothing.
            System.Windows.Forms.TextBox pole = inner is DoubleTextbox ? (inner as DoubleTextbox).TextBoxDwa : inner as System.Windows.Forms.TextBox;
            if (pole == null) return;

            bool hex = TextValueType == ValueType.Hexadecimal;
            long wartosc;
            // In hexadecimal mode, AllowHexSpecifier permits neither a sign nor a "0x" prefix, so
            // such text fails to parse and is left as it is.
            if (!long.TryParse(pole.Text, hex ? NumberStyles.AllowHexSpecifier : NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out wartosc))
                return;

            wartosc += krok;
            if (wartosc < 0 && !ujemne) return;
            // The width comes from the old text without its '-'. For example, "-05" + 1 gives
            // "-04", and hexadecimal "0F" + 1 gives "10".
            pole.Text = wartosc.ToString((hex ? "X" : "D") + pole.Text.TrimStart('-').Length);
        }

        private void btnPlus_Click(object sender, EventArgs e)
        {
            Zmien(1);
        }

        private void btnMinus_Click(object sender, EventArgs e)
        {
            Zmien(-1);
        }

        private void InitializeComponent()
        {
            this.btnPlus = new System.Windows.Forms.Button();
            this.btnMinus = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // btnPlus
            //
            this.btnPlus.Name = "btnPlus";
            this.btnPlus.Size = new System.Drawing.Size(20, 20);
            this.btnPlus.TabIndex = 2;
            this.btnPlus.Text = "+";
            this.btnPlus.UseVisualStyleBackColor = true;
            this.btnPlus.Click += new System.EventHandler(this.btnPlus_Click);
            //
            // btnMinus
            //
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.Size = new System.Drawing.Size(20, 20);
            this.btnMinus.TabIndex = 1;
            this.btnMinus.Text = "-";
            this.btnMinus.UseVisualStyleBackColor = true;
            this.btnMinus.Click += new System.EventHandler(this.btnMinus_Click);
            //
            // IncDecFrame
            //
            this.Controls.Add(this.btnPlus);
            this.Controls.Add(this.btnMinus);
            this.Name = "IncDecFrame";
            this.ResumeLayout(false);
        }
    }
}
