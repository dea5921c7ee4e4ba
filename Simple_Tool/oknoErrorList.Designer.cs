using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Simple_Tool
{
	partial class oknoErrorList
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(oknoErrorList));
			this.rtfLista = new System.Windows.Forms.RichTextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.txtSzukajOpis_ = new System.Windows.Forms.TextBox();
			this.txtSzukajKod_ = new System.Windows.Forms.TextBox();
			this.PL = new System.Windows.Forms.RichTextBox();
			this.EN = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// rtfLista
			// 
			this.rtfLista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rtfLista.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.rtfLista.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtfLista.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.rtfLista.ForeColor = System.Drawing.SystemColors.Control;
			this.rtfLista.Location = new System.Drawing.Point(12, 36);
			this.rtfLista.Name = "rtfLista";
			this.rtfLista.Size = new System.Drawing.Size(747, 479);
			this.rtfLista.TabIndex = 0;
			this.rtfLista.Text = "";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(637, 521);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(122, 23);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// txtSzukajOpis_
			// 
			this.txtSzukajOpis_.Location = new System.Drawing.Point(12, 12);
			this.txtSzukajOpis_.Name = "txtSzukajOpis_";
			this.txtSzukajOpis_.Size = new System.Drawing.Size(619, 20);
			this.txtSzukajOpis_.TabIndex = 0;
			this.txtSzukajOpis_.Visible = false;
			this.txtSzukajOpis_.TextChanged += new System.EventHandler(this.txtSzukajOpis_TextChanged);
			// 
			// txtSzukajKod_
			// 
			this.txtSzukajKod_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSzukajKod_.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtSzukajKod_.Location = new System.Drawing.Point(637, 12);
			this.txtSzukajKod_.MaxLength = 6;
			this.txtSzukajKod_.Name = "txtSzukajKod_";
			this.txtSzukajKod_.Size = new System.Drawing.Size(122, 20);
			this.txtSzukajKod_.TabIndex = 1;
			this.txtSzukajKod_.Visible = false;
			this.txtSzukajKod_.TextChanged += new System.EventHandler(this.txtSzukajKod_TextChanged);
			// 
			// PL
			// 
			this.PL.Location = new System.Drawing.Point(12, 540);
			this.PL.Name = "PL";
			this.PL.Size = new System.Drawing.Size(100, 96);
			this.PL.TabIndex = 37;
			this.PL.Text = resources.GetString("PL.Text");
			this.PL.Visible = false;
			// 
			// EN
			// 
			this.EN.Location = new System.Drawing.Point(118, 540);
			this.EN.Name = "EN";
			this.EN.Size = new System.Drawing.Size(100, 96);
			this.EN.TabIndex = 38;
			this.EN.Text = resources.GetString("EN.Text");
			this.EN.Visible = false;
			// 
			// oknoErrorList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.ClientSize = new System.Drawing.Size(771, 556);
			this.Controls.Add(this.EN);
			this.Controls.Add(this.PL);
			this.Controls.Add(this.txtSzukajKod_);
			this.Controls.Add(this.txtSzukajOpis_);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.rtfLista);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(787, 39);
			this.Name = "oknoErrorList";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lista Błędów";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
