namespace Simple_Tool
{
    partial class OKNO_COMBO_WARTOSC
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OKNO_COMBO_WARTOSC));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtParam1 = new System.Windows.Forms.TextBox();
            this.labTxt1 = new System.Windows.Forms.Label();
            this.cboParam1 = new System.Windows.Forms.ComboBox();
            this.labCbo1 = new System.Windows.Forms.Label();
            this.txtParam2 = new System.Windows.Forms.TextBox();
            this.labTxt2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(139, 59);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(122, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(15, 59);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(122, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtParam1
            // 
            this.txtParam1.Location = new System.Drawing.Point(118, 33);
            this.txtParam1.Name = "txtParam1";
            this.txtParam1.Size = new System.Drawing.Size(143, 20);
            this.txtParam1.TabIndex = 1;
            // 
            // labTxt1
            // 
            this.labTxt1.AutoSize = true;
            this.labTxt1.Location = new System.Drawing.Point(12, 36);
            this.labTxt1.Name = "labTxt1";
            this.labTxt1.Size = new System.Drawing.Size(35, 13);
            this.labTxt1.TabIndex = 14;
            this.labTxt1.Text = "label2";
            // 
            // cboParam1
            // 
            this.cboParam1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParam1.FormattingEnabled = true;
            this.cboParam1.Location = new System.Drawing.Point(118, 6);
            this.cboParam1.Name = "cboParam1";
            this.cboParam1.Size = new System.Drawing.Size(143, 21);
            this.cboParam1.TabIndex = 0;
            this.cboParam1.SelectedIndexChanged += new System.EventHandler(this.cboParam1_SelectedIndexChanged);
            // 
            // labCbo1
            // 
            this.labCbo1.AutoSize = true;
            this.labCbo1.Location = new System.Drawing.Point(12, 9);
            this.labCbo1.Name = "labCbo1";
            this.labCbo1.Size = new System.Drawing.Size(35, 13);
            this.labCbo1.TabIndex = 19;
            this.labCbo1.Text = "label1";
            // 
            // txtParam2
            // 
            this.txtParam2.Location = new System.Drawing.Point(118, 59);
            this.txtParam2.Name = "txtParam2";
            this.txtParam2.Size = new System.Drawing.Size(143, 20);
            this.txtParam2.TabIndex = 20;
            this.txtParam2.Visible = false;
            // 
            // labTxt2
            // 
            this.labTxt2.AutoSize = true;
            this.labTxt2.Location = new System.Drawing.Point(12, 62);
            this.labTxt2.Name = "labTxt2";
            this.labTxt2.Size = new System.Drawing.Size(35, 13);
            this.labTxt2.TabIndex = 21;
            this.labTxt2.Text = "label2";
            this.labTxt2.Visible = false;
            // 
            // OKNO_COMBO_WARTOSC
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 93);
            this.Controls.Add(this.labCbo1);
            this.Controls.Add(this.cboParam1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtParam1);
            this.Controls.Add(this.labTxt1);
            this.Controls.Add(this.txtParam2);
            this.Controls.Add(this.labTxt2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKNO_COMBO_WARTOSC";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OKNO_COMBO_WARTOSC";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtParam1;
        private System.Windows.Forms.Label labTxt1;
        private System.Windows.Forms.ComboBox cboParam1;
        private System.Windows.Forms.Label labCbo1;
        private System.Windows.Forms.TextBox txtParam2;
        private System.Windows.Forms.Label labTxt2;
    }
}
