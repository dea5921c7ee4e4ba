namespace Simple_Tool
{
    partial class OKNO_LOG
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OKNO_LOG));
            this.rtfLog = new System.Windows.Forms.RichTextBox();
            this.button_zapisz = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_kasujLog = new System.Windows.Forms.Button();
            this.rbtAscii = new System.Windows.Forms.RadioButton();
            this.rbtHex = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rtfLog
            // 
            this.rtfLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtfLog.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.rtfLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfLog.DetectUrls = false;
            this.rtfLog.ForeColor = System.Drawing.Color.White;
            this.rtfLog.Location = new System.Drawing.Point(12, 1);
            this.rtfLog.Name = "rtfLog";
            this.rtfLog.ReadOnly = true;
            this.rtfLog.Size = new System.Drawing.Size(611, 350);
            this.rtfLog.TabIndex = 0;
            this.rtfLog.Text = "";
            // 
            // button_zapisz
            // 
            this.button_zapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_zapisz.Location = new System.Drawing.Point(501, 357);
            this.button_zapisz.Name = "button_zapisz";
            this.button_zapisz.Size = new System.Drawing.Size(122, 23);
            this.button_zapisz.TabIndex = 2;
            this.button_zapisz.Text = "Zapisz Log";
            this.button_zapisz.UseVisualStyleBackColor = true;
            this.button_zapisz.Click += new System.EventHandler(this.button_zapisz_Click);
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.Location = new System.Drawing.Point(377, 357);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(122, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_kasujLog
            // 
            this.button_kasujLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_kasujLog.Location = new System.Drawing.Point(12, 357);
            this.button_kasujLog.Name = "button_kasujLog";
            this.button_kasujLog.Size = new System.Drawing.Size(122, 23);
            this.button_kasujLog.TabIndex = 3;
            this.button_kasujLog.Text = "Kasuj";
            this.button_kasujLog.UseVisualStyleBackColor = true;
            this.button_kasujLog.Click += new System.EventHandler(this.button_kasujLog_Click);
            // 
            // rbtAscii
            // 
            this.rbtAscii.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtAscii.AutoSize = true;
            this.rbtAscii.Checked = true;
            this.rbtAscii.Location = new System.Drawing.Point(140, 360);
            this.rbtAscii.Name = "rbtAscii";
            this.rbtAscii.Size = new System.Drawing.Size(52, 17);
            this.rbtAscii.TabIndex = 4;
            this.rbtAscii.TabStop = true;
            this.rbtAscii.Text = "ASCII";
            this.rbtAscii.UseVisualStyleBackColor = true;
            // 
            // rbtHex
            // 
            this.rbtHex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtHex.AutoSize = true;
            this.rbtHex.Location = new System.Drawing.Point(198, 360);
            this.rbtHex.Name = "rbtHex";
            this.rbtHex.Size = new System.Drawing.Size(47, 17);
            this.rbtHex.TabIndex = 5;
            this.rbtHex.Text = "HEX";
            this.rbtHex.UseVisualStyleBackColor = true;
            // 
            // OKNO_LOG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ClientSize = new System.Drawing.Size(635, 392);
            this.Controls.Add(this.button_kasujLog);
            this.Controls.Add(this.button_zapisz);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.rtfLog);
            this.Controls.Add(this.rbtHex);
            this.Controls.Add(this.rbtAscii);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "OKNO_LOG";
            this.Text = "Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OKNO_LOG_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtfLog;
        private System.Windows.Forms.Button button_zapisz;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_kasujLog;
        private System.Windows.Forms.RadioButton rbtAscii;
        private System.Windows.Forms.RadioButton rbtHex;
    }
}
