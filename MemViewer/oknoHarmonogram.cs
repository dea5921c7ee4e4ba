/*
 * A dialog that shows lines of a schedule in a read-only rich text box. The caller must fill
 * Harmonogram before the user picks a range in the combo box. Picking a range rewrites the text
 * and sets the form height to fit. Nothing is selected at start, so the box stays empty until a
 * choice is made. SetLanguageStrings swaps the combo texts for translated ones but keeps their
 * order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MemViewer
{
    public class oknoHarmonogram : Form
    {
        public string NazwaOkna
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string[] Harmonogram;

        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Label labelZakres;
        private ComboBox cboZakres;
        private RichTextBox rtfHarmonogram;

        public oknoHarmonogram()
        {
            InitializeComponent();
        }

        private void cboZakres_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = cboZakres.SelectedIndex;
            switch (index)
            {
                case 0:
                    rtfHarmonogram.Clear();
                    // The first choice shows only the last array element. An empty array throws
                    // IndexOutOfRangeException here, and a null array throws
                    // NullReferenceException.
                    rtfHarmonogram.AppendText(Harmonogram[Harmonogram.Length - 1] + Environment.NewLine);
                    this.Size = new System.Drawing.Size(this.Size.Width, 156);
                    break;
                case 1:
                    rtfHarmonogram.Clear();
                    foreach (string line in Harmonogram)
                    {
                        rtfHarmonogram.AppendText(line + Environment.NewLine);
                    }
                    // The height allows 15 pixels per line plus 117 for the fixed parts and is
                    // clamped to 156–400. For example, 5 lines give 192; 2 lines give 147, which
                    // is raised to 156; and 20 lines give 417, which is cut to 400.
                    int opt = Harmonogram.Length * 15 + 112 + 5;
                    if (opt < 156) this.Size = new System.Drawing.Size(this.Size.Width, 156);
                    else if (opt > 400) this.Size = new System.Drawing.Size(this.Size.Width, 400);
                    else this.Size = new System.Drawing.Size(this.Size.Width, opt);
                    break;
                // An index of -1 (no selection, as after the items are cleared) leaves the text
                // and size unchanged.
                default:
                    break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        public void SetLanguageStrings(string[] LangArray) {
            // Index 0 is the label text and indexes 1 and 2 are the two range choices, in the
            // order the switch above expects. The empty catch hides a short array. With only two
            // elements, the label is set and the combo keeps one item, because the items were
            // cleared before the third element was read.
            try
            {
                labelZakres.Text = LangArray[0];
                cboZakres.Items.Clear();
                cboZakres.Items.Add(LangArray[1]);
                cboZakres.Items.Add(LangArray[2]);
            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.labelZakres = new Label();
            this.cboZakres = new ComboBox();
            this.rtfHarmonogram = new RichTextBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom;
            this.btnOK.DialogResult = DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(121, 87);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 23);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // labelZakres
            // 
            this.labelZakres.AutoSize = true;
            this.labelZakres.Location = new System.Drawing.Point(12, 13);
            this.labelZakres.Name = "labelZakres";
            this.labelZakres.Size = new System.Drawing.Size(115, 13);
            this.labelZakres.TabIndex = 22;
            this.labelZakres.Text = "Zakres Harmonogramu";
            // 
            // cboZakres
            // 
            this.cboZakres.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cboZakres.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboZakres.FormattingEnabled = true;
            this.cboZakres.Items.AddRange(new object[] {
                "Bieżący Harmonogram",
                "Pełny Zakres"});
            this.cboZakres.Location = new System.Drawing.Point(214, 10);
            this.cboZakres.Name = "cboZakres";
            this.cboZakres.Size = new System.Drawing.Size(139, 21);
            this.cboZakres.TabIndex = 21;
            this.cboZakres.SelectedIndexChanged += new EventHandler(this.cboZakres_SelectedIndexChanged);
            // 
            // rtfHarmonogram
            // 
            this.rtfHarmonogram.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rtfHarmonogram.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.rtfHarmonogram.BorderStyle = BorderStyle.None;
            this.rtfHarmonogram.Location = new System.Drawing.Point(12, 37);
            this.rtfHarmonogram.Name = "rtfHarmonogram";
            this.rtfHarmonogram.ReadOnly = true;
            this.rtfHarmonogram.Size = new System.Drawing.Size(341, 44);
            this.rtfHarmonogram.TabIndex = 23;
            this.rtfHarmonogram.Text = "";
            // 
            // oknoHarmonogram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 117);
            this.Controls.Add(this.rtfHarmonogram);
            this.Controls.Add(this.labelZakres);
            this.Controls.Add(this.cboZakres);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoHarmonogram";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "oknoHarmonogram";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
