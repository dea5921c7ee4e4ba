namespace Simple_Tool.SkUi
{
    partial class oknoSkInput
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cboParam1 = new System.Windows.Forms.ComboBox();
            this.txtParam2 = new System.Windows.Forms.TextBox();
            this.txtParam1 = new System.Windows.Forms.TextBox();
            this.labParam2 = new System.Windows.Forms.Label();
            this.labParam3 = new System.Windows.Forms.Label();
            this.labParam1 = new System.Windows.Forms.Label();
            this.cboParam2 = new System.Windows.Forms.ComboBox();
            this.txtParam3 = new System.Windows.Forms.TextBox();
            this.labParam4 = new System.Windows.Forms.Label();
            this.labParam5 = new System.Windows.Forms.Label();
            this.labParam7 = new System.Windows.Forms.Label();
            this.labParam8 = new System.Windows.Forms.Label();
            this.labParam9 = new System.Windows.Forms.Label();
            this.cboParam3 = new System.Windows.Forms.ComboBox();
            this.cboParam4 = new System.Windows.Forms.ComboBox();
            this.txtParam4 = new System.Windows.Forms.TextBox();
            this.txtParam5 = new System.Windows.Forms.TextBox();
            this.labParam6 = new System.Windows.Forms.Label();
            this.labParam10 = new System.Windows.Forms.Label();
            this.txtParam6 = new System.Windows.Forms.TextBox();
            this.txtParam7 = new System.Windows.Forms.TextBox();
            this.txtParam8 = new System.Windows.Forms.TextBox();
            this.txtParam9 = new System.Windows.Forms.TextBox();
            this.txtParam10 = new System.Windows.Forms.TextBox();
            this.dtpParam1 = new System.Windows.Forms.DateTimePicker();
            this.chkParam1 = new System.Windows.Forms.CheckBox();
            this.dtpParam2 = new System.Windows.Forms.DateTimePicker();
            this.chkParam2 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(137, 488);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(122, 23);
            this.btnAnuluj.TabIndex = 15;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Location = new System.Drawing.Point(15, 488);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cboParam1
            // 
            this.cboParam1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParam1.FormattingEnabled = true;
            this.cboParam1.Items.AddRange(new object[] {
            "A (23.00%)",
            "B (08.00%)",
            "C (05.00%)",
            "D (00.00%)",
            "E (zwolniona)",
            "F (niezdefiniowana)",
            "G (niezdefiniowana)"});
            this.cboParam1.Location = new System.Drawing.Point(109, 32);
            this.cboParam1.Name = "cboParam1";
            this.cboParam1.Size = new System.Drawing.Size(149, 21);
            this.cboParam1.TabIndex = 11;
            // 
            // txtParam2
            // 
            this.txtParam2.Location = new System.Drawing.Point(109, 59);
            this.txtParam2.Name = "txtParam2";
            this.txtParam2.Size = new System.Drawing.Size(150, 20);
            this.txtParam2.TabIndex = 12;
            // 
            // txtParam1
            // 
            this.txtParam1.Location = new System.Drawing.Point(109, 6);
            this.txtParam1.Name = "txtParam1";
            this.txtParam1.Size = new System.Drawing.Size(150, 20);
            this.txtParam1.TabIndex = 10;
            // 
            // labParam2
            // 
            this.labParam2.AutoSize = true;
            this.labParam2.Location = new System.Drawing.Point(12, 35);
            this.labParam2.Name = "labParam2";
            this.labParam2.Size = new System.Drawing.Size(57, 13);
            this.labParam2.TabIndex = 14;
            this.labParam2.Text = "labParam2";
            // 
            // labParam3
            // 
            this.labParam3.AutoSize = true;
            this.labParam3.Location = new System.Drawing.Point(12, 62);
            this.labParam3.Name = "labParam3";
            this.labParam3.Size = new System.Drawing.Size(57, 13);
            this.labParam3.TabIndex = 12;
            this.labParam3.Text = "labParam3";
            // 
            // labParam1
            // 
            this.labParam1.AutoSize = true;
            this.labParam1.Location = new System.Drawing.Point(12, 9);
            this.labParam1.Name = "labParam1";
            this.labParam1.Size = new System.Drawing.Size(57, 13);
            this.labParam1.TabIndex = 10;
            this.labParam1.Text = "labParam1";
            // 
            // cboParam2
            // 
            this.cboParam2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParam2.FormattingEnabled = true;
            this.cboParam2.Items.AddRange(new object[] {
            "A (23.00%)",
            "B (08.00%)",
            "C (05.00%)",
            "D (00.00%)",
            "E (zwolniona)",
            "F (niezdefiniowana)",
            "G (niezdefiniowana)"});
            this.cboParam2.Location = new System.Drawing.Point(109, 85);
            this.cboParam2.Name = "cboParam2";
            this.cboParam2.Size = new System.Drawing.Size(149, 21);
            this.cboParam2.TabIndex = 13;
            // 
            // txtParam3
            // 
            this.txtParam3.Location = new System.Drawing.Point(109, 112);
            this.txtParam3.Name = "txtParam3";
            this.txtParam3.Size = new System.Drawing.Size(150, 20);
            this.txtParam3.TabIndex = 14;
            // 
            // labParam4
            // 
            this.labParam4.AutoSize = true;
            this.labParam4.Location = new System.Drawing.Point(12, 88);
            this.labParam4.Name = "labParam4";
            this.labParam4.Size = new System.Drawing.Size(57, 13);
            this.labParam4.TabIndex = 19;
            this.labParam4.Text = "labParam4";
            // 
            // labParam5
            // 
            this.labParam5.AutoSize = true;
            this.labParam5.Location = new System.Drawing.Point(12, 115);
            this.labParam5.Name = "labParam5";
            this.labParam5.Size = new System.Drawing.Size(57, 13);
            this.labParam5.TabIndex = 18;
            this.labParam5.Text = "labParam5";
            // 
            // labParam7
            // 
            this.labParam7.AutoSize = true;
            this.labParam7.Location = new System.Drawing.Point(12, 168);
            this.labParam7.Name = "labParam7";
            this.labParam7.Size = new System.Drawing.Size(57, 13);
            this.labParam7.TabIndex = 22;
            this.labParam7.Text = "labParam7";
            this.labParam7.Visible = false;
            // 
            // labParam8
            // 
            this.labParam8.AutoSize = true;
            this.labParam8.Location = new System.Drawing.Point(12, 195);
            this.labParam8.Name = "labParam8";
            this.labParam8.Size = new System.Drawing.Size(57, 13);
            this.labParam8.TabIndex = 21;
            this.labParam8.Text = "labParam8";
            this.labParam8.Visible = false;
            // 
            // labParam9
            // 
            this.labParam9.AutoSize = true;
            this.labParam9.Location = new System.Drawing.Point(12, 221);
            this.labParam9.Name = "labParam9";
            this.labParam9.Size = new System.Drawing.Size(57, 13);
            this.labParam9.TabIndex = 23;
            this.labParam9.Text = "labParam9";
            this.labParam9.Visible = false;
            // 
            // cboParam3
            // 
            this.cboParam3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParam3.FormattingEnabled = true;
            this.cboParam3.Items.AddRange(new object[] {
            "A (23.00%)",
            "B (08.00%)",
            "C (05.00%)",
            "D (00.00%)",
            "E (zwolniona)",
            "F (niezdefiniowana)",
            "G (niezdefiniowana)"});
            this.cboParam3.Location = new System.Drawing.Point(109, 138);
            this.cboParam3.Name = "cboParam3";
            this.cboParam3.Size = new System.Drawing.Size(149, 21);
            this.cboParam3.TabIndex = 15;
            // 
            // cboParam4
            // 
            this.cboParam4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParam4.FormattingEnabled = true;
            this.cboParam4.Items.AddRange(new object[] {
            "A (23.00%)",
            "B (08.00%)",
            "C (05.00%)",
            "D (00.00%)",
            "E (zwolniona)",
            "F (niezdefiniowana)",
            "G (niezdefiniowana)"});
            this.cboParam4.Location = new System.Drawing.Point(109, 165);
            this.cboParam4.Name = "cboParam4";
            this.cboParam4.Size = new System.Drawing.Size(149, 21);
            this.cboParam4.TabIndex = 16;
            // 
            // txtParam4
            // 
            this.txtParam4.Location = new System.Drawing.Point(109, 192);
            this.txtParam4.Name = "txtParam4";
            this.txtParam4.Size = new System.Drawing.Size(150, 20);
            this.txtParam4.TabIndex = 17;
            // 
            // txtParam5
            // 
            this.txtParam5.Location = new System.Drawing.Point(109, 218);
            this.txtParam5.Name = "txtParam5";
            this.txtParam5.Size = new System.Drawing.Size(150, 20);
            this.txtParam5.TabIndex = 18;
            // 
            // labParam6
            // 
            this.labParam6.AutoSize = true;
            this.labParam6.Location = new System.Drawing.Point(12, 141);
            this.labParam6.Name = "labParam6";
            this.labParam6.Size = new System.Drawing.Size(57, 13);
            this.labParam6.TabIndex = 20;
            this.labParam6.Text = "labParam6";
            this.labParam6.Visible = false;
            // 
            // labParam10
            // 
            this.labParam10.AutoSize = true;
            this.labParam10.Location = new System.Drawing.Point(12, 247);
            this.labParam10.Name = "labParam10";
            this.labParam10.Size = new System.Drawing.Size(63, 13);
            this.labParam10.TabIndex = 24;
            this.labParam10.Text = "labParam10";
            this.labParam10.Visible = false;
            // 
            // txtParam6
            // 
            this.txtParam6.Location = new System.Drawing.Point(109, 244);
            this.txtParam6.Name = "txtParam6";
            this.txtParam6.Size = new System.Drawing.Size(150, 20);
            this.txtParam6.TabIndex = 25;
            // 
            // txtParam7
            // 
            this.txtParam7.Location = new System.Drawing.Point(108, 270);
            this.txtParam7.Name = "txtParam7";
            this.txtParam7.Size = new System.Drawing.Size(150, 20);
            this.txtParam7.TabIndex = 26;
            // 
            // txtParam8
            // 
            this.txtParam8.Location = new System.Drawing.Point(108, 296);
            this.txtParam8.Name = "txtParam8";
            this.txtParam8.Size = new System.Drawing.Size(150, 20);
            this.txtParam8.TabIndex = 27;
            // 
            // txtParam9
            // 
            this.txtParam9.Location = new System.Drawing.Point(108, 322);
            this.txtParam9.Name = "txtParam9";
            this.txtParam9.Size = new System.Drawing.Size(150, 20);
            this.txtParam9.TabIndex = 28;
            // 
            // txtParam10
            // 
            this.txtParam10.Location = new System.Drawing.Point(109, 348);
            this.txtParam10.Name = "txtParam10";
            this.txtParam10.Size = new System.Drawing.Size(150, 20);
            this.txtParam10.TabIndex = 29;
            // 
            // dtpParam1
            // 
            this.dtpParam1.CustomFormat = "dd-MM-yyyy HH:mm";
            this.dtpParam1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpParam1.Location = new System.Drawing.Point(109, 374);
            this.dtpParam1.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dtpParam1.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpParam1.Name = "dtpParam1";
            this.dtpParam1.Size = new System.Drawing.Size(150, 20);
            this.dtpParam1.TabIndex = 30;
            // 
            // chkParam1
            // 
            this.chkParam1.AutoSize = true;
            this.chkParam1.Location = new System.Drawing.Point(109, 400);
            this.chkParam1.Name = "chkParam1";
            this.chkParam1.Size = new System.Drawing.Size(80, 17);
            this.chkParam1.TabIndex = 31;
            this.chkParam1.Text = "chkParam1";
            this.chkParam1.UseVisualStyleBackColor = true;
            this.chkParam1.CheckedChanged += new System.EventHandler(this.chkParam1_CheckedChanged);
            // 
            // dtpParam2
            // 
            this.dtpParam2.CustomFormat = "dd-MM-yyyy HH:mm";
            this.dtpParam2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpParam2.Location = new System.Drawing.Point(109, 423);
            this.dtpParam2.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dtpParam2.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpParam2.Name = "dtpParam2";
            this.dtpParam2.Size = new System.Drawing.Size(150, 20);
            this.dtpParam2.TabIndex = 32;
            // 
            // chkParam2
            // 
            this.chkParam2.AutoSize = true;
            this.chkParam2.Location = new System.Drawing.Point(109, 449);
            this.chkParam2.Name = "chkParam2";
            this.chkParam2.Size = new System.Drawing.Size(80, 17);
            this.chkParam2.TabIndex = 33;
            this.chkParam2.Text = "chkParam2";
            this.chkParam2.UseVisualStyleBackColor = true;
            this.chkParam2.CheckedChanged += new System.EventHandler(this.chkParam2_CheckedChanged);
            // 
            // oknoSkInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(271, 523);
            this.Controls.Add(this.chkParam2);
            this.Controls.Add(this.dtpParam2);
            this.Controls.Add(this.chkParam1);
            this.Controls.Add(this.dtpParam1);
            this.Controls.Add(this.txtParam10);
            this.Controls.Add(this.txtParam9);
            this.Controls.Add(this.txtParam8);
            this.Controls.Add(this.txtParam7);
            this.Controls.Add(this.txtParam6);
            this.Controls.Add(this.labParam10);
            this.Controls.Add(this.txtParam5);
            this.Controls.Add(this.txtParam4);
            this.Controls.Add(this.cboParam4);
            this.Controls.Add(this.cboParam3);
            this.Controls.Add(this.labParam9);
            this.Controls.Add(this.labParam7);
            this.Controls.Add(this.labParam8);
            this.Controls.Add(this.labParam6);
            this.Controls.Add(this.cboParam2);
            this.Controls.Add(this.txtParam3);
            this.Controls.Add(this.labParam4);
            this.Controls.Add(this.labParam5);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cboParam1);
            this.Controls.Add(this.txtParam2);
            this.Controls.Add(this.txtParam1);
            this.Controls.Add(this.labParam2);
            this.Controls.Add(this.labParam3);
            this.Controls.Add(this.labParam1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoSkInput";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "oknoOpenSale";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cboParam1;
        private System.Windows.Forms.TextBox txtParam2;
        private System.Windows.Forms.TextBox txtParam1;
        private System.Windows.Forms.Label labParam2;
        private System.Windows.Forms.Label labParam3;
        private System.Windows.Forms.Label labParam1;
        private System.Windows.Forms.ComboBox cboParam2;
        private System.Windows.Forms.TextBox txtParam3;
        private System.Windows.Forms.Label labParam4;
        private System.Windows.Forms.Label labParam5;
        private System.Windows.Forms.Label labParam7;
        private System.Windows.Forms.Label labParam8;
        private System.Windows.Forms.Label labParam9;
        private System.Windows.Forms.ComboBox cboParam3;
        private System.Windows.Forms.ComboBox cboParam4;
        private System.Windows.Forms.TextBox txtParam4;
        private System.Windows.Forms.TextBox txtParam5;
        private System.Windows.Forms.Label labParam6;
        private System.Windows.Forms.Label labParam10;
        private System.Windows.Forms.TextBox txtParam6;
        private System.Windows.Forms.TextBox txtParam7;
        private System.Windows.Forms.TextBox txtParam8;
        private System.Windows.Forms.TextBox txtParam9;
        private System.Windows.Forms.TextBox txtParam10;
        private System.Windows.Forms.DateTimePicker dtpParam1;
        private System.Windows.Forms.CheckBox chkParam1;
        private System.Windows.Forms.DateTimePicker dtpParam2;
        private System.Windows.Forms.CheckBox chkParam2;
    }
}
