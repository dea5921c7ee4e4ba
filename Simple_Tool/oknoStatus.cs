/*
 * Read-only status window that collects lines of text, either free text or formatted bit readouts,
 * in a rich text box. Both AddToStatus overloads use Invoke when called from a thread other than
 * the UI thread, so a worker can feed the window while it is shown. ToTheTop moves the caret to
 * the start and scrolls there, for use after filling.
 */
using System;
using System.Windows.Forms;
namespace Simple_Tool
{
	/// <summary>
	/// Summary description for OKNO_STATUS.
	/// </summary>
	public class oknoStatus : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.RichTextBox rtfStatus;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public int Szerokosc {get{return Width;}set{Width = value;}}
		public string NazwaOkna { set{Text = value;} }
		//nazwa bitow typu Q21
		public string bitName = "bit";

		public oknoStatus(string ok)
		{
			InitializeComponent();
			button_OK.Text = ok;
		}

		public void ToTheTop()
		{
			rtfStatus.SelectionStart = 0;
			rtfStatus.SelectionLength = 0;
			rtfStatus.ScrollToCaret();
		}

		/// Przekazuje stringa do wyswietlenia w oknie, na wzor "Status Drukarki"
		public void AddToStatus(string newString, bool newLine = true)
		{
			// Invoke blocks the calling thread until the append has finished on the UI thread.
			if (this.rtfStatus.InvokeRequired)
				this.rtfStatus.Invoke((MethodInvoker)delegate()
					{
						rtfStatus.AppendText(newString);
						if(newLine)
							rtfStatus.AppendText(Environment.NewLine);
					});
			else
			{
				rtfStatus.AppendText(newString);
				if(newLine)
					rtfStatus.AppendText(Environment.NewLine);
			}
		}

		public void AddToStatus(int bitIndex, bool bitValue, string opis)
		{
			if (this.rtfStatus.InvokeRequired)
				this.rtfStatus.Invoke((MethodInvoker)delegate()
					{
						rtfStatus.AppendText(formatBitLine(bitIndex, bitValue, opis));
						rtfStatus.AppendText(Environment.NewLine);
					});
			else
			{
				rtfStatus.AppendText(formatBitLine(bitIndex, bitValue, opis));
				rtfStatus.AppendText(Environment.NewLine);
			}
		}

		/// <summary>
		/// Indices below 10, negatives included, get two extra spaces before the number. With
		/// bitName "bit", index 5, value true and opis "x", the line is "bit   5  =  1   x"; index
		/// 12 gives "bit 12  =  1   x".
		/// </summary>
		private string formatBitLine(int bitIndex, bool bitValue, string opis)
		{
			//linia z wiadomoscia o danym bicie
			string str = String.Empty;
			str += bitName;
			str += " ";
			if (bitIndex < 10) str += "  ";
			str += bitIndex.ToString();
			str += "  =  ";
			if (bitValue) str += "1";
			else str += "0";
			str += "   ";
			str += opis;

			return str;
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Dispose.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Controls init.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(oknoStatus));
			this.button_OK = new System.Windows.Forms.Button();
			this.rtfStatus = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button_OK.Location = new System.Drawing.Point(173, 311);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(122, 23);
			this.button_OK.TabIndex = 13;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// rtfStatus
			// 
			this.rtfStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rtfStatus.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.rtfStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtfStatus.ForeColor = System.Drawing.SystemColors.Window;
			this.rtfStatus.Location = new System.Drawing.Point(12, 12);
			this.rtfStatus.Name = "rtfStatus";
			this.rtfStatus.ReadOnly = true;
			this.rtfStatus.Size = new System.Drawing.Size(443, 293);
			this.rtfStatus.TabIndex = 0;
			this.rtfStatus.Text = "";
			// 
			// oknoStatus
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.ClientSize = new System.Drawing.Size(467, 346);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.rtfStatus);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OKNO_STATUS";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Status Drukarki";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
