namespace Simple_Tool.CFP2 {
    partial class CFP_Printer {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            this.chkSelect = new System.Windows.Forms.CheckBox();
            this.labIP = new System.Windows.Forms.Label();
            this.txtCommand = new System.Windows.Forms.TextBox();
            this.labModel = new System.Windows.Forms.Label();
            this.pnlDevice = new System.Windows.Forms.Panel();
            this.labUnik = new System.Windows.Forms.Label();
            this.labSerial = new System.Windows.Forms.Label();
            this.prgFile = new System.Windows.Forms.ProgressBar();
            this.btnAction = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.pnlDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkSelect
            // 
            this.chkSelect.AutoSize = true;
            this.chkSelect.Location = new System.Drawing.Point(3, 16);
            this.chkSelect.Name = "chkSelect";
            this.chkSelect.Size = new System.Drawing.Size(15, 14);
            this.chkSelect.TabIndex = 0;
            this.chkSelect.TabStop = false;
            this.chkSelect.UseVisualStyleBackColor = true;
            this.chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
            // 
            // labIP
            // 
            this.labIP.AutoSize = true;
            this.labIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labIP.Location = new System.Drawing.Point(24, 15);
            this.labIP.Name = "labIP";
            this.labIP.Size = new System.Drawing.Size(101, 16);
            this.labIP.TabIndex = 1;
            this.labIP.Text = "255.255.255.255";
            this.labIP.Click += new System.EventHandler(this.label_Click);
            // 
            // txtCommand
            // 
            this.txtCommand.Enabled = false;
            this.txtCommand.Location = new System.Drawing.Point(266, 13);
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.ReadOnly = true;
            this.txtCommand.Size = new System.Drawing.Size(269, 20);
            this.txtCommand.TabIndex = 2;
            this.txtCommand.TabStop = false;
            this.txtCommand.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labModel
            // 
            this.labModel.AutoSize = true;
            this.labModel.Location = new System.Drawing.Point(3, 3);
            this.labModel.Name = "labModel";
            this.labModel.Size = new System.Drawing.Size(62, 13);
            this.labModel.TabIndex = 4;
            this.labModel.Text = "FP-T88FVA";
            this.labModel.Click += new System.EventHandler(this.label_Click);
            // 
            // pnlDevice
            // 
            this.pnlDevice.Controls.Add(this.labUnik);
            this.pnlDevice.Controls.Add(this.labSerial);
            this.pnlDevice.Controls.Add(this.labModel);
            this.pnlDevice.Location = new System.Drawing.Point(131, 0);
            this.pnlDevice.Name = "pnlDevice";
            this.pnlDevice.Size = new System.Drawing.Size(129, 46);
            this.pnlDevice.TabIndex = 5;
            this.pnlDevice.Click += new System.EventHandler(this.label_Click);
            // 
            // labUnik
            // 
            this.labUnik.AutoSize = true;
            this.labUnik.Location = new System.Drawing.Point(3, 29);
            this.labUnik.Name = "labUnik";
            this.labUnik.Size = new System.Drawing.Size(88, 13);
            this.labUnik.TabIndex = 6;
            this.labUnik.Text = "ABC1234567890";
            this.labUnik.Click += new System.EventHandler(this.label_Click);
            // 
            // labSerial
            // 
            this.labSerial.AutoSize = true;
            this.labSerial.Location = new System.Drawing.Point(3, 16);
            this.labSerial.Name = "labSerial";
            this.labSerial.Size = new System.Drawing.Size(79, 13);
            this.labSerial.TabIndex = 5;
            this.labSerial.Text = "SNTest000001";
            this.labSerial.Click += new System.EventHandler(this.label_Click);
            // 
            // prgFile
            // 
            this.prgFile.Location = new System.Drawing.Point(541, 0);
            this.prgFile.Name = "prgFile";
            this.prgFile.Size = new System.Drawing.Size(139, 46);
            this.prgFile.TabIndex = 6;
            this.prgFile.Click += new System.EventHandler(this.label_Click);
            // 
            // btnAction
            // 
            this.btnAction.Location = new System.Drawing.Point(686, -1);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(75, 48);
            this.btnAction.TabIndex = 7;
            this.btnAction.TabStop = false;
            this.btnAction.Text = "STOP";
            this.btnAction.UseVisualStyleBackColor = true;
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(7, 20);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(5, 5);
            this.btnCheck.TabIndex = 8;
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // CFP_Printer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnAction);
            this.Controls.Add(this.prgFile);
            this.Controls.Add(this.pnlDevice);
            this.Controls.Add(this.txtCommand);
            this.Controls.Add(this.labIP);
            this.Controls.Add(this.chkSelect);
            this.Controls.Add(this.btnCheck);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "CFP_Printer";
            this.Size = new System.Drawing.Size(760, 46);
            this.Enter += new System.EventHandler(this.CFP_Printer_Enter);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CFP_Printer_KeyUp);
            this.Leave += new System.EventHandler(this.CFP_Printer_Leave);
            this.pnlDevice.ResumeLayout(false);
            this.pnlDevice.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.CheckBox chkSelect;
        private System.Windows.Forms.Label labIP;
        private System.Windows.Forms.TextBox txtCommand;
        private System.Windows.Forms.Label labModel;
        private System.Windows.Forms.Panel pnlDevice;
        private System.Windows.Forms.Label labUnik;
        private System.Windows.Forms.Label labSerial;
        private System.Windows.Forms.ProgressBar prgFile;
        private System.Windows.Forms.Button btnAction;
        private System.Windows.Forms.Button btnCheck;
    }
}
