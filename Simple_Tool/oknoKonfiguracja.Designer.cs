namespace Simple_Tool
{
    partial class oknoKonfiguracja
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpParam = new System.Windows.Forms.GroupBox();
            this.cboWartosc = new System.Windows.Forms.ComboBox();
            this.txtAccess = new System.Windows.Forms.TextBox();
            this.labDostep = new System.Windows.Forms.Label();
            this.labWartosc = new System.Windows.Forms.Label();
            this.txtWartosc = new System.Windows.Forms.TextBox();
            this.labParam = new System.Windows.Forms.Label();
            this.cboParametr = new System.Windows.Forms.ComboBox();
            this.labRodzaj = new System.Windows.Forms.Label();
            this.cboRodzaj = new System.Windows.Forms.ComboBox();
            this.grpParam.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(197, 153);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(122, 23);
            this.btnAnuluj.TabIndex = 6;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Location = new System.Drawing.Point(75, 153);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpParam
            // 
            this.grpParam.Controls.Add(this.txtAccess);
            this.grpParam.Controls.Add(this.labDostep);
            this.grpParam.Controls.Add(this.labWartosc);
            this.grpParam.Controls.Add(this.txtWartosc);
            this.grpParam.Controls.Add(this.labParam);
            this.grpParam.Controls.Add(this.cboParametr);
            this.grpParam.Controls.Add(this.cboWartosc);
            this.grpParam.Location = new System.Drawing.Point(12, 38);
            this.grpParam.Name = "grpParam";
            this.grpParam.Size = new System.Drawing.Size(370, 109);
            this.grpParam.TabIndex = 9;
            this.grpParam.TabStop = false;
            // 
            // cboWartosc
            // 
            this.cboWartosc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWartosc.FormattingEnabled = true;
            this.cboWartosc.Location = new System.Drawing.Point(6, 75);
            this.cboWartosc.Name = "cboWartosc";
            this.cboWartosc.Size = new System.Drawing.Size(354, 21);
            this.cboWartosc.TabIndex = 6;
            this.cboWartosc.Visible = false;
            // 
            // txtAccess
            // 
            this.txtAccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtAccess.Location = new System.Drawing.Point(260, 33);
            this.txtAccess.Name = "txtAccess";
            this.txtAccess.ReadOnly = true;
            this.txtAccess.Size = new System.Drawing.Size(100, 20);
            this.txtAccess.TabIndex = 5;
            // 
            // labDostep
            // 
            this.labDostep.AutoSize = true;
            this.labDostep.Location = new System.Drawing.Point(256, 16);
            this.labDostep.Name = "labDostep";
            this.labDostep.Size = new System.Drawing.Size(41, 13);
            this.labDostep.TabIndex = 4;
            this.labDostep.Text = "Dostęp";
            // 
            // labWartosc
            // 
            this.labWartosc.AutoSize = true;
            this.labWartosc.Location = new System.Drawing.Point(6, 59);
            this.labWartosc.Name = "labWartosc";
            this.labWartosc.Size = new System.Drawing.Size(47, 13);
            this.labWartosc.TabIndex = 3;
            this.labWartosc.Text = "Wartość";
            // 
            // txtWartosc
            // 
            this.txtWartosc.Location = new System.Drawing.Point(6, 75);
            this.txtWartosc.Name = "txtWartosc";
            this.txtWartosc.Size = new System.Drawing.Size(354, 20);
            this.txtWartosc.TabIndex = 2;
            this.txtWartosc.Enter += new System.EventHandler(this.txtWartosc_Enter);
            // 
            // labParam
            // 
            this.labParam.AutoSize = true;
            this.labParam.Location = new System.Drawing.Point(6, 16);
            this.labParam.Name = "labParam";
            this.labParam.Size = new System.Drawing.Size(49, 13);
            this.labParam.TabIndex = 1;
            this.labParam.Text = "Parametr";
            // 
            // cboParametr
            // 
            this.cboParametr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParametr.FormattingEnabled = true;
            this.cboParametr.Location = new System.Drawing.Point(6, 32);
            this.cboParametr.Name = "cboParametr";
            this.cboParametr.Size = new System.Drawing.Size(248, 21);
            this.cboParametr.TabIndex = 0;
            this.cboParametr.SelectedIndexChanged += new System.EventHandler(this.cboParametr_SelectedIndexChanged);
            // 
            // labRodzaj
            // 
            this.labRodzaj.AutoSize = true;
            this.labRodzaj.Location = new System.Drawing.Point(17, 15);
            this.labRodzaj.Name = "labRodzaj";
            this.labRodzaj.Size = new System.Drawing.Size(40, 13);
            this.labRodzaj.TabIndex = 8;
            this.labRodzaj.Text = "Rodzaj";
            // 
            // cboRodzaj
            // 
            this.cboRodzaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRodzaj.FormattingEnabled = true;
            this.cboRodzaj.Location = new System.Drawing.Point(228, 11);
            this.cboRodzaj.Name = "cboRodzaj";
            this.cboRodzaj.Size = new System.Drawing.Size(154, 21);
            this.cboRodzaj.TabIndex = 7;
            this.cboRodzaj.SelectedIndexChanged += new System.EventHandler(this.cboRodzaj_SelectedIndexChanged);
            // 
            // oknoKonfiguracja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 184);
            this.Controls.Add(this.grpParam);
            this.Controls.Add(this.labRodzaj);
            this.Controls.Add(this.cboRodzaj);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoKonfiguracja";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "oknoKonfiguracja";
            this.grpParam.ResumeLayout(false);
            this.grpParam.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpParam;
        private System.Windows.Forms.Label labParam;
        private System.Windows.Forms.ComboBox cboParametr;
        private System.Windows.Forms.Label labWartosc;
        private System.Windows.Forms.TextBox txtWartosc;
        private System.Windows.Forms.TextBox txtAccess;
        private System.Windows.Forms.Label labDostep;
        private System.Windows.Forms.Label labRodzaj;
        private System.Windows.Forms.ComboBox cboRodzaj;
        private System.Windows.Forms.ComboBox cboWartosc;
    }
}
