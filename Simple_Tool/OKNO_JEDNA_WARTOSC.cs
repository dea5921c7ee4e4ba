/*
 * Collects one to three free-text values and an optional list choice in a small dialog. The caller
 * builds it with the two button captions and sets the caption, labels, texts and list through the
 * properties. It then calls one of the Set methods to reveal more rows, calls setNarrow to shrink
 * the boxes if wanted, and shows the dialog. After it closes, the same properties read the entered
 * values back. The properties pass straight through to the controls, so the form keeps no state of
 * its own.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Dialog for one to three masked text values plus an optional list choice. Extra rows stay
    /// hidden until Set2, Set3 or Set4Combo is called.
    /// </summary>
    public class OKNO_JEDNA_WARTOSC : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label_ojw;
        private System.Windows.Forms.Button button_ojw_anuluj;
        private System.Windows.Forms.Button button_ojw_OK;
        /// <summary>
        /// No Mask is set on this box or the other two, so each takes free text.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox textBox_ojw;
        private System.Windows.Forms.MaskedTextBox mtxt2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MaskedTextBox mtxt3;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// DropDownList style: the user can only pick one of the items, not type.
        /// </summary>
        private System.Windows.Forms.ComboBox cbo1;
        private System.Windows.Forms.Label label4;
        private System.ComponentModel.IContainer components;
        //==========================================================================
                            //WŁASNOŚCI
        //============================================================================
        public string NazwaOkna
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
        public string Label
        {
            get { return label_ojw.Text; }
            set { label_ojw.Text = value; }
        }
        public string Textbox
        {
            get { return textBox_ojw.Text; }
            set { textBox_ojw.Text = value; }
        }
        public string Label2
        {
            get { return label2.Text; }
            set { label2.Text = value; }
        }
        public string Textbox2
        {
            get { return mtxt2.Text; }
            set { mtxt2.Text = value; }
        }
        public int maxLength1
        {
            set { textBox_ojw.MaxLength = value; }
        }
        public int maxLength2
        {
            set { mtxt2.MaxLength = value; }
        }
        public string Label3
        {
            get { return label3.Text; }
            set { label3.Text = value; }
        }
        public string Textbox3
        {
            get { return mtxt3.Text; }
            set { mtxt3.Text = value; }
        }
        public string Label4
        {
            get { return label4.Text; }
            set { label4.Text = value; }
        }
        public string SetCboText
        {
            get { return cbo1.Text; }
            set { cbo1.Text = value; }
        }
        /// <summary>
        /// Replaces all items. A null array makes AddRange throw. With the DropDownList style the
        /// shown text must match an item, so fill this before SetCboText.
        /// </summary>
        public string[] SetCboList
        {
            set { cbo1.Items.Clear(); cbo1.Items.AddRange(value); }
        }
        
        //===========================================================================
                            //KONSTRUKTOR
        //===========================================================================
        
        public OKNO_JEDNA_WARTOSC(string ok, string anuluj)
        {
            // Must come first, since the buttons exist only after it runs. The captions passed in
            // replace the designer's text.
            InitializeComponent();
            button_ojw_anuluj.Text = anuluj;
            button_ojw_OK.Text = ok;

            // A height of 101 shows only the first row. The buttons are anchored bottom-left, so
            // they follow the bottom edge as the form grows or shrinks.
            Size = new Size(288, 101);
        }
        //===========================================================================
                            //METODA AKTUALIZUJĄCA
        //===========================================================================        
        public void Aktualizuj_Elementy_Okna()
        {
        }
        /// <summary>
        /// Call these after the constructor, since it sets the height. Each row adds about 27 px,
        /// matching the 26 px spacing of the boxes.
        /// </summary>
        public void Set2()
        {
            // Heights are absolute, not added, so the last Set call decides the size. A smaller
            // call after a larger one shrinks the form while the rows already shown stay visible.
            Size = new Size(288, 128);

            label2.Visible = true;
            mtxt2.Visible = true;
        }

        public void Set3()
        {
            // Set2 runs first so the second row is shown as well. Its height is replaced on the
            // next line.
            Set2();
            Size = new Size(288, 155);

            label3.Visible = true;
            mtxt3.Visible = true;
        }
        /// <summary>
        /// Runs Set3 and Set2 first. Their heights are overwritten, ending at 187 so the 21 px
        /// combo fits.
        /// </summary>
        public void Set4Combo()
        {
            Set3();
            Size = new Size(288, 187);

            label4.Visible = true;
            cbo1.Visible = true;
        }
        /// <summary>
        /// Narrows the text boxes while keeping their right edge at 260. With the default 80, X
        /// moves from 82 to 180. cbo1 keeps its full width.
        /// </summary>
        public void setNarrow(int narrowSize = 80)
        {
            // Only the first box's width is read, so all three must share it. A second call shifts
            // the boxes by the difference from the current width.
            int oldSize = textBox_ojw.Size.Width;
            // Heights are kept. A width above the current one widens the boxes and moves them
            // left, so 200 from 178 puts X at 60.
            textBox_ojw.Size = new Size(narrowSize, textBox_ojw.Size.Height);
            textBox_ojw.Location = new Point(textBox_ojw.Location.X + (oldSize - narrowSize), textBox_ojw.Location.Y);
            mtxt2.Size = new Size(narrowSize, mtxt2.Size.Height);
            mtxt2.Location = new Point (mtxt2.Location.X + (oldSize - narrowSize), mtxt2.Location.Y);
            mtxt3.Size = new Size(narrowSize, mtxt3.Size.Height);
            mtxt3.Location = new Point (mtxt3.Location.X + (oldSize - narrowSize), mtxt3.Location.Y);

        }
        //===========================================================================
                        //Przyciski w oknie
        //===========================================================================
        private void button_ojw_OK_Click(object sender, System.EventArgs e)
        {
            // Unlike the cancel button, button_ojw_OK has no DialogResult from the designer, so
            // this line alone makes the dialog return OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        private void button_ojw_anuluj_Click(object sender, System.EventArgs e)
        {
            // This is the same value the designer already gives this button.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so it stays null and the base
            // call alone disposes the controls.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The icon comes from the form's resources, but ShowIcon is off, so the title bar shows
        /// none. With a FixedSingle border and no maximize or minimize box, the user cannot resize
        /// the form; within this class only the constructor and the Set methods set its size.
        /// Through AcceptButton and CancelButton, Enter presses OK and Esc presses cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OKNO_JEDNA_WARTOSC));
            this.label_ojw = new System.Windows.Forms.Label();
            this.button_ojw_anuluj = new System.Windows.Forms.Button();
            this.button_ojw_OK = new System.Windows.Forms.Button();
            this.textBox_ojw = new System.Windows.Forms.MaskedTextBox();
            this.mtxt2 = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mtxt3 = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbo1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // label_ojw
            //
            this.label_ojw.AutoSize = true;
            this.label_ojw.Location = new System.Drawing.Point(12, 9);
            this.label_ojw.Name = "label_ojw";
            this.label_ojw.Size = new System.Drawing.Size(35, 13);
            this.label_ojw.TabIndex = 1;
            this.label_ojw.Text = "label1";
            //
            // button_ojw_anuluj
            //
            this.button_ojw_anuluj.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button_ojw_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_ojw_anuluj.Location = new System.Drawing.Point(139, 118);
            this.button_ojw_anuluj.Name = "button_ojw_anuluj";
            this.button_ojw_anuluj.Size = new System.Drawing.Size(122, 23);
            this.button_ojw_anuluj.TabIndex = 2;
            this.button_ojw_anuluj.Text = "Anuluj";
            this.button_ojw_anuluj.UseVisualStyleBackColor = true;
            this.button_ojw_anuluj.Click += new System.EventHandler(this.button_ojw_anuluj_Click);
            //
            // button_ojw_OK
            //
            this.button_ojw_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button_ojw_OK.Location = new System.Drawing.Point(15, 118);
            this.button_ojw_OK.Name = "button_ojw_OK";
            this.button_ojw_OK.Size = new System.Drawing.Size(122, 23);
            this.button_ojw_OK.TabIndex = 1;
            this.button_ojw_OK.Text = "OK";
            this.button_ojw_OK.UseVisualStyleBackColor = true;
            this.button_ojw_OK.Click += new System.EventHandler(this.button_ojw_OK_Click);
            //
            // textBox_ojw
            //
            this.textBox_ojw.Location = new System.Drawing.Point(82, 6);
            this.textBox_ojw.Name = "textBox_ojw";
            this.textBox_ojw.Size = new System.Drawing.Size(178, 20);
            this.textBox_ojw.TabIndex = 0;
            //
            // mtxt2
            //
            this.mtxt2.Location = new System.Drawing.Point(82, 32);
            this.mtxt2.Name = "mtxt2";
            this.mtxt2.Size = new System.Drawing.Size(178, 20);
            this.mtxt2.TabIndex = 3;
            this.mtxt2.Visible = false;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "label1";
            this.label2.Visible = false;
            //
            // mtxt3
            //
            this.mtxt3.Location = new System.Drawing.Point(82, 58);
            this.mtxt3.Name = "mtxt3";
            this.mtxt3.Size = new System.Drawing.Size(178, 20);
            this.mtxt3.TabIndex = 5;
            this.mtxt3.Visible = false;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "label1";
            this.label3.Visible = false;
            //
            // cbo1
            //
            this.cbo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo1.FormattingEnabled = true;
            this.cbo1.Location = new System.Drawing.Point(82, 84);
            this.cbo1.Name = "cbo1";
            this.cbo1.Size = new System.Drawing.Size(178, 21);
            this.cbo1.TabIndex = 7;
            this.cbo1.Visible = false;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "label1";
            this.label4.Visible = false;
            //
            // OKNO_JEDNA_WARTOSC
            //
            this.AcceptButton = this.button_ojw_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_ojw_anuluj;
            this.ClientSize = new System.Drawing.Size(272, 148);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbo1);
            this.Controls.Add(this.mtxt3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.mtxt2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_ojw);
            this.Controls.Add(this.button_ojw_anuluj);
            this.Controls.Add(this.button_ojw_OK);
            this.Controls.Add(this.label_ojw);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKNO_JEDNA_WARTOSC";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OKNO_JEDNA_WARTOSC";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
