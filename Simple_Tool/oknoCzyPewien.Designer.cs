using System.Drawing;

namespace Simple_Tool
{
	partial class oknoCzyPewien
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
			this.btnContinue = new System.Windows.Forms.Button();
			this.btnAbort = new System.Windows.Forms.Button();
			this.line1 = new System.Windows.Forms.Label();
			this.line2 = new System.Windows.Forms.Label();
			this.chkConfirm = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// btnContinue
			// 
			this.btnContinue.Enabled = false;
			this.btnContinue.Location = new System.Drawing.Point(54, 80);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(75, 23);
			this.btnContinue.TabIndex = 0;
			this.btnContinue.TabStop = false;
			this.btnContinue.Text = "Kontynuj";
			this.btnContinue.UseVisualStyleBackColor = true;
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			this.btnContinue.MouseEnter += new System.EventHandler(this.btnContinue_MouseEnter);
			// 
			// btnAbort
			// 
			this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAbort.Location = new System.Drawing.Point(135, 80);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(75, 23);
			this.btnAbort.TabIndex = 1;
			this.btnAbort.Text = "Przerwij";
			this.btnAbort.UseVisualStyleBackColor = true;
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// line1
			// 
			this.line1.AutoSize = true;
			this.line1.Location = new System.Drawing.Point(9, 9);
			this.line1.Name = "line1";
			this.line1.Size = new System.Drawing.Size(208, 13);
			this.line1.TabIndex = 2;
			this.line1.Text = "Czy chcesz wykonać raport rozliczeniowy?";
			// 
			// line2
			// 
			this.line2.AutoSize = true;
			this.line2.Location = new System.Drawing.Point(9, 32);
			this.line2.Name = "line2";
			this.line2.Size = new System.Drawing.Size(251, 13);
			this.line2.TabIndex = 3;
			this.line2.Text = "Ta operacja zablokuje możliwość dalszej sprzedaży.";
			// 
			// chkConfirm
			// 
			this.chkConfirm.AutoSize = true;
			this.chkConfirm.Location = new System.Drawing.Point(12, 57);
			this.chkConfirm.Name = "chkConfirm";
			this.chkConfirm.Size = new System.Drawing.Size(143, 17);
			this.chkConfirm.TabIndex = 4;
			this.chkConfirm.Text = "Potwierdzam Rozliczenie";
			this.chkConfirm.UseVisualStyleBackColor = true;
			this.chkConfirm.CheckedChanged += new System.EventHandler(this.chkConfirm_CheckedChanged);
			// 
			// oknoCzyPewien
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnAbort;
			this.ClientSize = new System.Drawing.Size(261, 109);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.chkConfirm);
			this.Controls.Add(this.line2);
			this.Controls.Add(this.line1);
			this.Controls.Add(this.btnAbort);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "oknoCzyPewien";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "oknoCzyPewien";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnContinue;
		private System.Windows.Forms.Button btnAbort;
		private System.Windows.Forms.Label line1;
		private System.Windows.Forms.Label line2;
		private System.Windows.Forms.CheckBox chkConfirm;
	}
}
