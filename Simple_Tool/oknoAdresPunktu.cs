/*
 * Shows a fixed-size dialog for editing a six-field address (town, post office, postal code,
 * street, building number, unit number) that callers fill and read back through string properties.
 * Callers also set the dialog title, the label and button captions and the three errorMsg texts
 * through the same interface. The address can be saved to an XML file with an AdresPunktu root and
 * reloaded from one. Save and load use the same child element names, so a saved file loads back
 * into the same fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool {
	public class oknoAdresPunktu : Form {
		#region Zmienne
		/// <summary>
		/// errorMsg0 is placed between the specific message and the exception text in both error
		/// boxes, errorMsg1 heads load failures and errorMsg2 heads save failures.
		/// </summary>
		public string errorMsg0;
		public string errorMsg1;
		public string errorMsg2;
		#endregion

		#region Interface
		public string NazwaOkna {
			get { return Text; }
			set { Text = value; }
		}

		public string Miejscowosc {
			get { return txtMiejscowosc.Text; }
			set { txtMiejscowosc.Text = value; }
		}

		public string Poczta {
			get { return txtPoczta.Text; }
			set { txtPoczta.Text = value; }
		}

		public string KodPocztowy {
			get { return txtKodPocztowy.Text; }
			set { txtKodPocztowy.Text = value; }
		}

		public string Ulica {
			get { return txtUlica.Text; }
			set { txtUlica.Text = value; }
		}

		public string NrBudynku {
			get { return txtBudynek.Text; }
			set { txtBudynek.Text = value; }
		}

		public string NrLokalu {
			get { return txtLokal.Text; }
			set { txtLokal.Text = value; }
		}

		/// <summary>
		/// These setters only change captions, so callers can translate the dialog without touching
		/// its behaviour.
		/// </summary>
		public string Laduj { set { btnLoad.Text = value; } }
		public string Zapisz { set { btnSave.Text = value; } }

		public string labelMiejscowosc { set { label1.Text = value; } }
		public string labelPoczta { set { label5.Text = value; } }
		public string labelKodPocztowy { set { label4.Text = value; } }
		public string labelUlica { set { label3.Text = value; } }
		public string labelNrBudynku { set { label2.Text = value; } }
		public string labelNrLokalu { set { label6.Text = value; } }
		#endregion

		#region Konstruktor
		/// <summary>
		/// The given ok and anuluj texts replace the designer captions set in InitializeComponent.
		/// </summary>
		public oknoAdresPunktu(string ok, string anuluj) {
			InitializeComponent();

			btnOK.Text = ok;
			btnAnuluj.Text = anuluj;
		}
		#endregion

		#region Obsluga okna
		private void btnOK_Click(object sender, EventArgs e) {
			// An empty unit number becomes a single space, so NrLokalu and any later save never
			// yield an empty string for it.
			if (txtLokal.Text == string.Empty) txtLokal.Text = " ";

			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnAnuluj_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion

		#region Metody klasy
		private void btnLoad_Click(object sender, EventArgs e) {
			OpenFileDialog ofd = new OpenFileDialog();

			ofd.Filter = "Plik XML| *.xml";
			ofd.DefaultExt = "xml";

			// If the file dialog is cancelled, every field keeps its current value.
			if (ofd.ShowDialog() == DialogResult.OK) {
				try {
					System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
					// With no resolver, the XmlDocument does not fetch external DTDs or entities
					// referenced by the file.
					doc.XmlResolver = null;
					doc.Load(ofd.FileName);
					// The path selects only the document's root element, so the loop runs at most
					// once, and a file with another root changes nothing.
					System.Xml.XmlNodeList nodeList = doc.SelectNodes("/AdresPunktu");

					foreach (System.Xml.XmlNode node in nodeList) {
						// A missing child makes SelectSingleNode return null and the InnerText
						// access throw, which the catch reports. Fields assigned before the
						// missing one keep their new values.
						txtMiejscowosc.Text = node.SelectSingleNode("Miejscowosc").InnerText;
						txtPoczta.Text = node.SelectSingleNode("Poczta").InnerText;
						txtKodPocztowy.Text = node.SelectSingleNode("KodPocztowy").InnerText;
						txtUlica.Text = node.SelectSingleNode("Ulica").InnerText;
						txtBudynek.Text = node.SelectSingleNode("NrBud").InnerText;
						txtLokal.Text = node.SelectSingleNode("NrLok").InnerText;
					}
				} catch (Exception ex) {
					MessageBox.Show(errorMsg1 + "\r\n" + errorMsg0 + ex.ToString());
				}
			}
		}

		private void btnSave_Click(object sender, EventArgs e) {
			SaveFileDialog sfd = new SaveFileDialog();

			sfd.Filter = "Plik XML| *.xml";
			sfd.DefaultExt = "xml";

			if (sfd.ShowDialog() == DialogResult.OK) {
				ZapiszAdresDoPliku(sfd.FileName);
			}
		}

		private void ZapiszAdresDoPliku(string filename) {
			try {
				System.Xml.Linq.XDocument xdoc = new System.Xml.Linq.XDocument();
				// These element names must stay in step with the ones btnLoad_Click reads.
				System.Xml.Linq.XElement xml = new System.Xml.Linq.XElement("AdresPunktu");
				xml.Add(new System.Xml.Linq.XElement("Miejscowosc", txtMiejscowosc.Text));
				xml.Add(new System.Xml.Linq.XElement("Poczta", txtPoczta.Text));
				xml.Add(new System.Xml.Linq.XElement("KodPocztowy", txtKodPocztowy.Text));
				xml.Add(new System.Xml.Linq.XElement("Ulica", txtUlica.Text));
				xml.Add(new System.Xml.Linq.XElement("NrBud", txtBudynek.Text));
				xml.Add(new System.Xml.Linq.XElement("NrLok", txtLokal.Text));
				xdoc.Add(xml);
				// An existing file is overwritten, and any I/O failure is shown in a message box
				// instead of being propagated.
				xdoc.Save(filename);
			} catch (Exception ex) {
				MessageBox.Show(errorMsg2 + "\r\n" + errorMsg0 + ex.ToString());
			}
		}
		#endregion

		#region Kod generowany przez projektant
		/// <summary>
		/// Wymagana zmienna projektanta.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Label label6;
		private Button btnAnuluj;
		private Button btnOK;
		private TextBox txtBudynek;
		private Label label2;
		private Label label1;
		private TextBox txtMiejscowosc;
		private Label label5;
		private TextBox txtPoczta;
		private Label label3;
		private TextBox txtUlica;
		private TextBox txtLokal;
		private Label label4;
		private Button btnLoad;
		private Button btnSave;
		private MaskedTextBox txtKodPocztowy;

		/// <summary>
		/// Wyczyść wszystkie używane zasoby.
		/// </summary>
		/// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Kod generowany przez Projektanta formularzy systemu Windows

		/// <summary>
		/// Metoda wymagana do obsługi projektanta — nie należy modyfikować
		/// jej zawartości w edytorze kodu.
		/// </summary>
		private void InitializeComponent() {
			label6 = new Label();
			btnAnuluj = new Button();
			btnOK = new Button();
			txtBudynek = new TextBox();
			label2 = new Label();
			label1 = new Label();
			txtMiejscowosc = new TextBox();
			label5 = new Label();
			txtPoczta = new TextBox();
			label3 = new Label();
			txtUlica = new TextBox();
			txtLokal = new TextBox();
			label4 = new Label();
			btnLoad = new Button();
			btnSave = new Button();
			txtKodPocztowy = new MaskedTextBox();
			SuspendLayout();
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new Point(155, 113);
			label6.Name = "label6";
			label6.Size = new Size(39, 13);
			label6.TabIndex = 26;
			label6.Text = "Nr.Lok";
			// 
			// btnAnuluj
			// 
			btnAnuluj.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			btnAnuluj.DialogResult = DialogResult.Cancel;
			btnAnuluj.Location = new Point(137, 160);
			btnAnuluj.Name = "btnAnuluj";
			btnAnuluj.Size = new Size(122, 23);
			btnAnuluj.TabIndex = 9;
			btnAnuluj.Text = "Anuluj";
			btnAnuluj.UseVisualStyleBackColor = true;
			btnAnuluj.Click += new EventHandler(btnAnuluj_Click);
			// 
			// btnOK
			// 
			btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			btnOK.Location = new Point(15, 160);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(122, 23);
			btnOK.TabIndex = 8;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);
			// 
			// txtBudynek
			// 
			txtBudynek.Location = new Point(85, 110);
			txtBudynek.MaxLength = 15;
			txtBudynek.Name = "txtBudynek";
			txtBudynek.Size = new Size(64, 20);
			txtBudynek.TabIndex = 4;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(12, 113);
			label2.Name = "label2";
			label2.Size = new Size(43, 13);
			label2.TabIndex = 15;
			label2.Text = "Nr.Bud.";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(12, 9);
			label1.Name = "label1";
			label1.Size = new Size(68, 13);
			label1.TabIndex = 14;
			label1.Text = "Miejscowość";
			// 
			// txtMiejscowosc
			// 
			txtMiejscowosc.Location = new Point(85, 6);
			txtMiejscowosc.MaxLength = 48;
			txtMiejscowosc.Name = "txtMiejscowosc";
			txtMiejscowosc.Size = new Size(175, 20);
			txtMiejscowosc.TabIndex = 0;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new Point(12, 35);
			label5.Name = "label5";
			label5.Size = new Size(40, 13);
			label5.TabIndex = 28;
			label5.Text = "Poczta";
			// 
			// txtPoczta
			// 
			txtPoczta.Location = new Point(85, 32);
			txtPoczta.MaxLength = 48;
			txtPoczta.Name = "txtPoczta";
			txtPoczta.Size = new Size(175, 20);
			txtPoczta.TabIndex = 1;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new Point(12, 87);
			label3.Name = "label3";
			label3.Size = new Size(31, 13);
			label3.TabIndex = 30;
			label3.Text = "Ulica";
			// 
			// txtUlica
			// 
			txtUlica.Location = new Point(85, 84);
			txtUlica.MaxLength = 48;
			txtUlica.Name = "txtUlica";
			txtUlica.Size = new Size(175, 20);
			txtUlica.TabIndex = 3;
			// 
			// txtLokal
			// 
			txtLokal.Location = new Point(200, 110);
			txtLokal.MaxLength = 15;
			txtLokal.Name = "txtLokal";
			txtLokal.Size = new Size(60, 20);
			txtLokal.TabIndex = 5;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new Point(12, 61);
			label4.Name = "label4";
			label4.Size = new Size(75, 13);
			label4.TabIndex = 32;
			label4.Text = "Kod Pocztowy";
			// 
			// btnLoad
			// 
			btnLoad.Location = new Point(15, 136);
			btnLoad.Name = "btnLoad";
			btnLoad.Size = new Size(122, 23);
			btnLoad.TabIndex = 6;
			btnLoad.Text = "Ładuj z Pliku";
			btnLoad.UseVisualStyleBackColor = true;
			btnLoad.Click += new EventHandler(btnLoad_Click);
			// 
			// btnSave
			// 
			btnSave.Location = new Point(137, 136);
			btnSave.Name = "btnSave";
			btnSave.Size = new Size(122, 23);
			btnSave.TabIndex = 7;
			btnSave.Text = "Zapisz do Pliku";
			btnSave.UseVisualStyleBackColor = true;
			btnSave.Click += new EventHandler(btnSave_Click);
			// 
			// txtKodPocztowy
			// 
			txtKodPocztowy.Location = new Point(85, 58);
			txtKodPocztowy.Mask = "00-000";
			txtKodPocztowy.Name = "txtKodPocztowy";
			txtKodPocztowy.Size = new Size(64, 20);
			txtKodPocztowy.TabIndex = 2;
			// 
			// oknoAdresPunktu
			// 
			AcceptButton = btnOK;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnAnuluj;
			ClientSize = new Size(278, 188);
			Controls.Add(txtKodPocztowy);
			Controls.Add(btnSave);
			Controls.Add(btnLoad);
			Controls.Add(label4);
			Controls.Add(txtLokal);
			Controls.Add(label3);
			Controls.Add(txtUlica);
			Controls.Add(label5);
			Controls.Add(txtPoczta);
			Controls.Add(label6);
			Controls.Add(btnAnuluj);
			Controls.Add(btnOK);
			Controls.Add(txtBudynek);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(txtMiejscowosc);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "oknoAdresPunktu";
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Adres Punktu Sprzedaży";
			ResumeLayout(false);
			PerformLayout();

		}

		#endregion
		#endregion
	}
}
