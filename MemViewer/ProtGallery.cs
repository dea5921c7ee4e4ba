using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MemViewer
{
    /// <summary>
    /// Galeria miniatur grafik z pamięci chronionej. Each path in ImagePaths is taken relative to
    /// SubPathProt and shown as one thumbnail, in the order given.
    /// </summary>
    public class ProtGallery : UserControl
    {
        public string[] ImagePaths;
        public string SubPathProt;

        private IContainer components;
        private FlowLayoutPanel flpMiniatury;

        public ProtGallery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the thumbnails with one per entry of ImagePaths. The image is copied, so the
        /// file is not kept open.
        /// </summary>
        public void CreateGallery()
        {
            flpMiniatury.Controls.Clear();
            if (ImagePaths == null)
                return;

            foreach (string sciezka in ImagePaths)
            {
                string plik = Path.Combine(SubPathProt ?? "", sciezka.TrimStart('/', '\\'));
                PictureBox miniatura = new PictureBox();
                using (Image obraz = Image.FromFile(plik))
                {
                    miniatura.Image = new Bitmap(obraz);
                }
                miniatura.Name = Path.GetFileName(plik);
                miniatura.Size = new Size(120, 90);
                miniatura.SizeMode = PictureBoxSizeMode.Zoom;
                miniatura.BorderStyle = BorderStyle.FixedSingle;
                flpMiniatury.Controls.Add(miniatura);
            }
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
            this.flpMiniatury = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flpMiniatury
            // 
            this.flpMiniatury.AutoScroll = true;
            this.flpMiniatury.Dock = DockStyle.Fill;
            this.flpMiniatury.Name = "flpMiniatury";
            this.flpMiniatury.TabIndex = 0;
            // 
            // ProtGallery
            // 
            this.Controls.Add(this.flpMiniatury);
            this.Name = "ProtGallery";
            this.ResumeLayout(false);
        }
    }
}
