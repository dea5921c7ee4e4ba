/*
 * Shows two text boxes side by side as one value. The Text getter joins them, and the setter
 * splits the value at the first box's MaxLength. Uloz places the second box 2 pixels after the
 * first and stretches it over the rest of the width, on every control resize and every TextOneSize
 * change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Dwa pola tekstowe obok siebie edytowane jako jedna wartość, np. przedrostek i numer.
    /// Text to złączone teksty obu pól; przy ustawianiu pierwsze pole dostaje tyle znaków,
    /// ile wynosi jego MaxLength, a drugie resztę.
    /// </summary>
    public class DoubleTextbox : UserControl
    {
        private System.Windows.Forms.TextBox txtJeden;
        private System.Windows.Forms.TextBox txtDwa;

        public DoubleTextbox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Drugie pole, na którym IncDecFrame zwiększa i zmniejsza wartość.
        /// </summary>
        internal System.Windows.Forms.TextBox TextBoxDwa { get { return txtDwa; } }

        public override string Text
        {
            get { return txtJeden.Text + txtDwa.Text; }
            set
            {
                string tekst = value ?? string.Empty;
                // Example: with a first MaxLength of 3, the value "AB12345" gives "AB1" and
                // "2345"; a value no longer than the limit leaves the second box empty.
                int dl = Math.Min(txtJeden.MaxLength, tekst.Length);
                txtJeden.Text = tekst.Substring(0, dl);
                txtDwa.Text = tekst.Substring(dl);
            }
        }

        public int MaxLength
        {
            // Also moves the split point that the Text setter uses, since it sets the first box's
            // limit too.
            set { txtJeden.MaxLength = value; txtDwa.MaxLength = value; }
        }

        public CharacterCasing CharacterCasing
        {
            set { txtJeden.CharacterCasing = value; txtDwa.CharacterCasing = value; }
        }

        /// <summary>
        /// Drugie pole zaczyna się tuż za pierwszym i zajmuje resztę szerokości.
        /// </summary>
        public Size TextOneSize
        {
            set
            {
                txtJeden.Size = value;
                Uloz();
            }
        }

        public Size TextTwoSize
        {
            set { txtDwa.Size = value; }
        }

        public int TextOneMaxLength
        {
            set { txtJeden.MaxLength = value; }
        }

        public int TextTwoMaxLength
        {
            set { txtDwa.MaxLength = value; }
        }

        private void Uloz()
        {
            txtDwa.Location = new Point(txtJeden.Width + 2, 0);
            // Example: a width of 150 with a first box of 74 gives the second box x 76 and width
            // 74; Math.Max keeps the width at 0 when the first box is wider than the control.
            txtDwa.Size = new Size(Math.Max(0, Width - txtJeden.Width - 2), txtDwa.Height);
        }

        private void DoubleTextbox_Resize(object sender, EventArgs e)
        {
            Uloz();
        }

        private void InitializeComponent()
        {
            this.txtJeden = new System.Windows.Forms.TextBox();
            this.txtDwa = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // txtJeden
            //
            this.txtJeden.Location = new System.Drawing.Point(0, 0);
            this.txtJeden.Name = "txtJeden";
            this.txtJeden.Size = new System.Drawing.Size(74, 20);
            this.txtJeden.TabIndex = 0;
            //
            // txtDwa
            //
            this.txtDwa.Location = new System.Drawing.Point(76, 0);
            this.txtDwa.Name = "txtDwa";
            this.txtDwa.Size = new System.Drawing.Size(74, 20);
            this.txtDwa.TabIndex = 1;
            //
            // DoubleTextbox
            //
            this.Controls.Add(this.txtJeden);
            this.Controls.Add(this.txtDwa);
            this.Name = "DoubleTextbox";
            this.Size = new System.Drawing.Size(150, 20);
            this.Resize += new System.EventHandler(this.DoubleTextbox_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
