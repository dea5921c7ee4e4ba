/*
 * Combines a borderless text box and an icon label in one bordered, window-coloured frame. Text,
 * CharacterCasing and the TextChanged event pass through to the inner text box, and the icon
 * setters change only the label. Both constructors run InitializeComponent first, because every
 * property uses controls it creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// A borderless text box beside an icon label inside one bordered control, so the pair looks
    /// like a single search field.
    /// </summary>
    public class IconTextbox : UserControl
    {
        private IContainer components;
        private TextBox textBox1;
        private Label label1;
        /// <summary>
        /// Reads and writes the inner text box, not the user control itself.
        /// </summary>
        public override string Text
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }
        /// <summary>
        /// Raised with this control as sender whenever the inner text box changes.
        /// </summary>
        public event EventHandler TextChanged;
        /// <summary>
        /// Replaces the search image assigned in InitializeComponent, and has no getter.
        /// </summary>
        public Image Icon
        {
            set { this.label1.Image = value; }
        }
        public Point IconLocation
        {
            set { this.label1.Location = value; }
        }
        public Size IconSize
        {
            set { this.label1.Size = value; }
        }
        public CharacterCasing CharacterCasing
        {
            get { return this.textBox1.CharacterCasing; }
            set { this.textBox1.CharacterCasing = value; }
        }
        /// <summary>
        /// Location, Name and Size are set after InitializeComponent, so they override its default
        /// name and its 119 by 20 size.
        /// </summary>
        public IconTextbox(Point location, string name, Size size)
        {
            InitializeComponent();
            Location = location;
            Name = name;
            Size = size;
        }
        public IconTextbox()
        {
            InitializeComponent();
        }
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (TextChanged != null)
                TextChanged(this, e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The text box starts at x 19, clear of the 16-pixel icon at x 1, and its right anchor
        /// stretches it when the control widens.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBox1.Location = new System.Drawing.Point(19, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 13);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Image = global::Simple_Tool.Properties.Resources.if_icon_ios7_search_strong_211817;
            this.label1.Location = new System.Drawing.Point(1, 1);
            this.label1.MinimumSize = new System.Drawing.Size(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 16);
            this.label1.TabIndex = 1;
            // 
            // IconTextbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Name = "IconTextbox";
            this.Size = new System.Drawing.Size(119, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
