using System.ComponentModel;
using System.Windows.Forms;

namespace Simple_Tool.CFP2
{
	partial class CFPWindow
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		private FlowLayoutPanel flpPrinters;
		private CheckBox chkSelectAll;
		private Button btnScanLan;
		private Button btnLoadIn;
		private Button btnStart;
		private TextBox txtInPath;
		private Label labVer;
		private Label labLanmezo;
		private Button btnLoadPrinters;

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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CFPWindow));
			this.flpPrinters = new System.Windows.Forms.FlowLayoutPanel();
			this.chkSelectAll = new System.Windows.Forms.CheckBox();
			this.btnScanLan = new System.Windows.Forms.Button();
			this.btnLoadIn = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.txtInPath = new System.Windows.Forms.TextBox();
			this.labVer = new System.Windows.Forms.Label();
			this.labLanmezo = new System.Windows.Forms.Label();
			this.btnLoadPrinters = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// flpPrinters
			// 
			this.flpPrinters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flpPrinters.AutoScroll = true;
			this.flpPrinters.BackColor = System.Drawing.SystemColors.ControlDark;
			this.flpPrinters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.flpPrinters.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flpPrinters.Location = new System.Drawing.Point(9, 81);
			this.flpPrinters.Margin = new System.Windows.Forms.Padding(0);
			this.flpPrinters.Name = "flpPrinters";
			this.flpPrinters.Size = new System.Drawing.Size(782, 397);
			this.flpPrinters.TabIndex = 4;
			this.flpPrinters.TabStop = true;
			this.flpPrinters.WrapContents = false;
			// 
			// chkSelectAll
			// 
			this.chkSelectAll.AutoSize = true;
			this.chkSelectAll.Location = new System.Drawing.Point(14, 61);
			this.chkSelectAll.Name = "chkSelectAll";
			this.chkSelectAll.Size = new System.Drawing.Size(118, 17);
			this.chkSelectAll.TabIndex = 1;
			this.chkSelectAll.TabStop = false;
			this.chkSelectAll.Text = "Zaznacz Wszystkie";
			this.chkSelectAll.UseVisualStyleBackColor = true;
			this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
			// 
			// btnScanLan
			// 
			this.btnScanLan.Location = new System.Drawing.Point(12, 12);
			this.btnScanLan.Name = "btnScanLan";
			this.btnScanLan.Size = new System.Drawing.Size(98, 43);
			this.btnScanLan.TabIndex = 0;
			this.btnScanLan.TabStop = false;
			this.btnScanLan.Text = "Szukaj Drukarek";
			this.btnScanLan.UseVisualStyleBackColor = true;
			this.btnScanLan.Click += new System.EventHandler(this.btnScanLan_Click);
			// 
			// btnLoadIn
			// 
			this.btnLoadIn.Location = new System.Drawing.Point(116, 12);
			this.btnLoadIn.Name = "btnLoadIn";
			this.btnLoadIn.Size = new System.Drawing.Size(98, 43);
			this.btnLoadIn.TabIndex = 1;
			this.btnLoadIn.TabStop = false;
			this.btnLoadIn.Text = "Wczytaj Plik .IN";
			this.btnLoadIn.UseVisualStyleBackColor = true;
			this.btnLoadIn.Click += new System.EventHandler(this.btnLoadIn_Click);
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(220, 12);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(98, 43);
			this.btnStart.TabIndex = 2;
			this.btnStart.TabStop = false;
			this.btnStart.Text = "Uruchom Skrypt";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// txtInPath
			// 
			this.txtInPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtInPath.Location = new System.Drawing.Point(138, 58);
			this.txtInPath.Name = "txtInPath";
			this.txtInPath.ReadOnly = true;
			this.txtInPath.Size = new System.Drawing.Size(653, 20);
			this.txtInPath.TabIndex = 3;
			this.txtInPath.TabStop = false;
			// 
			// labVer
			// 
			this.labVer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labVer.AutoSize = true;
			this.labVer.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labVer.Location = new System.Drawing.Point(760, 27);
			this.labVer.Name = "labVer";
			this.labVer.Size = new System.Drawing.Size(28, 13);
			this.labVer.TabIndex = 5;
			this.labVer.Text = "ver. ";
			this.labVer.Visible = false;
			// 
			// labLanmezo
			// 
			this.labLanmezo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labLanmezo.AutoSize = true;
			this.labLanmezo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labLanmezo.Location = new System.Drawing.Point(587, 9);
			this.labLanmezo.Name = "labLanmezo";
			this.labLanmezo.Size = new System.Drawing.Size(204, 13);
			this.labLanmezo.TabIndex = 6;
			this.labLanmezo.Text = "LANMEZO-TELVIRO S.A.  Copyright ©  2020";
			this.labLanmezo.Visible = false;
			// 
			// btnLoadPrinters
			// 
			this.btnLoadPrinters.Location = new System.Drawing.Point(324, 12);
			this.btnLoadPrinters.Name = "btnLoadPrinters";
			this.btnLoadPrinters.Size = new System.Drawing.Size(98, 43);
			this.btnLoadPrinters.TabIndex = 7;
			this.btnLoadPrinters.TabStop = false;
			this.btnLoadPrinters.Text = "Wczytaj Listę Drukarek";
			this.btnLoadPrinters.UseVisualStyleBackColor = true;
			this.btnLoadPrinters.Visible = false;
			this.btnLoadPrinters.Click += new System.EventHandler(this.btnLoadPrinters_Click);
			// 
			// CFPWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 488);
			this.Controls.Add(this.btnLoadPrinters);
			this.Controls.Add(this.labLanmezo);
			this.Controls.Add(this.labVer);
			this.Controls.Add(this.txtInPath);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.btnLoadIn);
			this.Controls.Add(this.btnScanLan);
			this.Controls.Add(this.chkSelectAll);
			this.Controls.Add(this.flpPrinters);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(654, 200);
			this.Name = "CFPWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CFP 2.0";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
