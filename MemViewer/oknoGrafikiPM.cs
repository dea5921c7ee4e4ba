/*
 * A fixed-size dialog that shows a gallery of images. The constructor passes the image paths and
 * the second path to the gallery control and then builds it, so the gallery is built once, on
 * construction. Assigning ImagePaths later does not rebuild it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MemViewer
{
    public class oknoGrafikiPM : Form
    {
        public string NazwaOkna
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string[] ImagePaths;

        private IContainer components;
        private Button btnOK;
        private ProtGallery protGallery;

        public oknoGrafikiPM(string[] imagePaths, string protPath)
        {
            InitializeComponent();
            ImagePaths = imagePaths;
            protGallery.ImagePaths = imagePaths;
            protGallery.SubPathProt = protPath;
            // Both paths are set first so the gallery is built from them and not from the
            // control's defaults.
            protGallery.CreateGallery();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This overrides the Cancel result given to the button in the designer, so closing
            // through OK returns OK to the caller.
            DialogResult = DialogResult.OK;
            Close();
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
            this.protGallery = new ProtGallery();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnOK.DialogResult = DialogResult.Cancel;
            this.btnOK.Location = new Point(81, 233);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(122, 23);
            this.btnOK.TabIndex = 20;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // protGallery
            // 
            this.protGallery.AutoScroll = true;
            this.protGallery.Location = new Point(3, 3);
            this.protGallery.Name = "protGallery";
            this.protGallery.Size = new Size(277, 227);
            this.protGallery.TabIndex = 21;
            // 
            // oknoGrafikiPM
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 261);
            this.Controls.Add(this.protGallery);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoGrafikiPM";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "oknoGrafikiPM";
            this.ResumeLayout(false);
        }
    }
}
