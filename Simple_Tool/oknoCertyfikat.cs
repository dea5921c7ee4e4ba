/*
 * Shows a dialog in which the user picks a certificate number from a combo box and a certificate
 * file, leaving the content in CertyfikatBin for the caller. The caller fills the combo through
 * SetComboNrCertyfikatu and must set DaneDrukarki before the buttons are used, because both
 * handlers branch on its IsPL and IsSK flags. For IsSK printers, XML files are unpacked from known
 * elements or converted through XmlToJsonConvert. Other files are read as raw bytes. OK returns
 * DialogResult.OK only once a number is selected and content is held. Delete returns Abort after a
 * Yes confirmation.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Simple_Tool {
	public class oknoCertyfikat : Form {
		#region Zmienne
		/// <summary>
		/// Left null until DaneDrukarki is assigned, so clicking Load or OK before that throws.
		/// </summary>
		PrinterData daneDrukarki;
		/// <summary>
		/// Passed by ref into XmlToJsonConvert.ConvertSKCert3, so the caller can read it after an
		/// eu:IdentityData file is loaded.
		/// </summary>
		public string SKCert3SetCommand = string.Empty;
		/// <summary>
		/// These texts are shown, one per SkCert3Error value, when conversion reports a failed
		/// check.
		/// </summary>
		public string SKVerifyDIC = string.Empty;
		public string SKVerifyICO = string.Empty;
		public string SKVerifyIcDph = string.Empty;
		public string SKVerifyPostCode = string.Empty;
		public string SKVerifyCashRegisterCode = string.Empty;
		public string errorMsg;

		public string file1;
		public string file2;
		public string file3;
		#endregion

		#region Interface
		public PrinterData DaneDrukarki { set { daneDrukarki = value; } }

		public string NazwaOkna {
			get { return Text; }
			set { Text = value; }
		}

		public string ComboLabel { set { label1.Text = value; } }
		public string Wybierz { set { btnLoad.Text = value; } }
		public string Kasuj { set { btnDelete.Text = value; } }

		/// <summary>
		/// Numbers are 1-based: index 0 reads as 1, and no selection reads as 0. The setter
		/// swallows out-of-range values, such as 0 on an empty list, leaving the selection
		/// unchanged.
		/// </summary>
		public int SelectedNr {
			get { return cboNrCertyfikatu.SelectedIndex + 1; }
			set {
				try { cboNrCertyfikatu.SelectedIndex = value - 1; } catch { }
			}
		}

		public string Path {
			get { return txtPath.Text; }
			set { txtPath.Text = value; }
		}

		/// <summary>
		/// Item i is labelled "(i+1) - name", so its visible number matches SelectedNr.
		/// </summary>
		public void SetComboNrCertyfikatu(string[] Lista) {
			cboNrCertyfikatu.Items.Clear();

			for (int i = 0; i < Lista.Length; i++)
				cboNrCertyfikatu.Items.Add((i + 1) + " - " + Lista[i]);
		}

		public string FileName;
		public byte[] CertyfikatBin;
		public string[] CertyfikatString;

		/// <summary>
		/// Only CertyfikatBin counts. Content held solely in CertyfikatString reports false.
		/// </summary>
		public bool IfBinary { get { return CertyfikatBin == null ? false : true; } }

		/// <summary>
		/// When CertyfikatBin is null, CertyfikatString must be set, because its lengths are
		/// summed.
		/// </summary>
		public int CertyfikatLength {
			get {
				if (IfBinary) return CertyfikatBin.Length;

				int length = 0;

				for (int i = 0; i < CertyfikatString.Length; i++)
					length += CertyfikatString[i].Length;

				return length;
			}
		}
		#endregion

		#region Obsluga okna
		public oknoCertyfikat(string ok, string anuluj) {
			InitializeComponent();

			btnOK.Text = ok;
			btnAnuluj.Text = anuluj;
		}

		private void btnOK_Click(object sender, EventArgs e) {
			// Content already loaded through btnLoad_Click or assigned by the caller closes the
			// dialog at once.
			if (cboNrCertyfikatu.SelectedIndex != -1)
				if (CertyfikatBin != null || CertyfikatString != null) {
					DialogResult = DialogResult.OK;
					Close();
					return;
				}
			// For IsPL, a path given only through SetPath is read here. If nothing matches, the
			// dialog stays open.
			if (daneDrukarki.IsPL && txtPath.Text != "" && cboNrCertyfikatu.SelectedIndex != -1 && CertyfikatBin == null) {
				try {
					CertyfikatBin = File.ReadAllBytes(txtPath.Text);

					DialogResult = DialogResult.OK;
					Close();
				} catch {
					CertyfikatBin = null;

					// When shown modally, this closes the dialog with Ignore, letting the caller
					// tell a read failure apart from Cancel.
					DialogResult = DialogResult.Ignore;
				}
			}
		}

		private void btnDelete_Click(object sender, EventArgs e) {
			// errorMsg serves as the confirmation question, and answering No keeps the dialog
			// open.
			DialogResult result = MessageBox.Show(errorMsg, "", MessageBoxButtons.YesNo);
			if (result == DialogResult.Yes) {
				DialogResult = DialogResult.Abort;
				Close();
			}
		}
		#endregion

		public void SetPath(string path) {
			Path = path;
			txtPath.Focus();
			// Focusing the box and moving the caret to its end shows the end of a long path, then
			// focus returns to the Load button.
			txtPath.Select(txtPath.Text.Length, 0);
			btnLoad.Focus();
		}

		private void btnLoad_Click(object sender, EventArgs e) {
			OpenFileDialog ofd = new OpenFileDialog();

			// Each filter is a description|patterns pair, with file1 to file3 supplying the
			// captions.
			string extensions = file1 + "|*.cer;*.pem;*.crt;*.der;*.bin;*.binary|"
							  + file2 + "|*.bin;*.binary|"
							  + file3 + "|*.*";

			if (daneDrukarki.IsSK)
				extensions = "XML|*.xml;*.XML| JSON|*.json;*.JSON| " + file3 + "|*.*";

			ofd.Filter = extensions;
			ofd.DefaultExt = "bin";

			if (ofd.ShowDialog() == DialogResult.OK) {
				if (!daneDrukarki.IsSK) {
					CertyfikatBin = File.ReadAllBytes(ofd.FileName);
					txtPath.Text = ofd.FileName;
					txtPath.Focus();
					txtPath.Select(txtPath.Text.Length, 0);
					btnLoad.Focus();
				}

				if (daneDrukarki.IsSK) {
					// The test is case-sensitive and matches anywhere in the path, so a name
					// ending ".XML" is read as raw bytes in the else branch.
					if (ofd.FileName.Contains(".xml")) {
						if (!File.Exists(ofd.FileName)) return;

						XmlDocument doc = new XmlDocument();
						doc.XmlResolver = null;
						doc.Load(ofd.FileName);

						// The unprefixed form is AuthData/Data. If Data is absent, docNode becomes
						// null and the eu: forms are tried.
						XmlNode docNode = doc["AuthData"];
						if (docNode != null) {
							docNode = doc["AuthData"]["Data"];
						}

						if (docNode == null) {
							docNode = doc["eu:AuthData"];
							XmlToJsonConvert.SkCert3Error error;
							if (docNode != null) {
								docNode = doc["eu:AuthData"]["eu:Data"];
								if (docNode != null) {
									string authData1 = docNode.InnerText;
									// The alias node's text is overwritten with data, "\n", alias,
									// and that node then supplies the bytes. Without an alias
									// node, docNode is null and loading stops at the check below.
									docNode = doc["eu:AuthData"]["eu:CertificateAlias"];
									if (docNode != null) {
										authData1 = authData1 + "\n" + docNode.InnerText;
										docNode.InnerText = authData1;
									}
								} else {
									docNode = null;
								}
							} else {
								docNode = doc["eu:IdentityData"];
								if (docNode != null) {
									// Verification errors only show a message, and the converted
									// text is still used unless it is empty.
									docNode.InnerText = XmlToJsonConvert.ConvertSKCert3(docNode, ref SKCert3SetCommand, out error);
									switch (error) {
										case XmlToJsonConvert.SkCert3Error.DicVerificationFail:
											MessageBox.Show(SKVerifyDIC);
											break;

										case XmlToJsonConvert.SkCert3Error.IcoVerificationFail:
											MessageBox.Show(SKVerifyICO);
											break;

										case XmlToJsonConvert.SkCert3Error.IcDphVerificationFail:
											MessageBox.Show(SKVerifyIcDph);
											break;

										case XmlToJsonConvert.SkCert3Error.PostalCodeVerificationFail:
											MessageBox.Show(SKVerifyPostCode);
											break;

										case XmlToJsonConvert.SkCert3Error.CashRegisterCodeVerificationFail:
											MessageBox.Show(SKVerifyCashRegisterCode);
											break;
									}
									if (docNode.InnerText == string.Empty) { return; }
								}
							}
						}

						// Any early return leaves CertyfikatBin and the path box unchanged.
						if (docNode == null) return;

						// The XML declaration's encoding, if one is given, turns the text into
						// bytes. Otherwise the system default code page is used.
						var encoding = Encoding.Default;
						if (doc.FirstChild.NodeType == XmlNodeType.XmlDeclaration && !string.IsNullOrEmpty(((XmlDeclaration) doc.FirstChild).Encoding)) {
							encoding = Encoding.GetEncoding(((XmlDeclaration) doc.FirstChild).Encoding);
						}

						CertyfikatBin = encoding.GetBytes(docNode.InnerText);
					} else {
						CertyfikatBin = File.ReadAllBytes(ofd.FileName);
					}
					txtPath.Text = ofd.FileName;
					txtPath.Focus();
					txtPath.Select(txtPath.Text.Length, 0);
					btnLoad.Focus();
				}
			}
		}

		/// <summary>
		/// Returns "\r\n" for names containing ".cer", "\n" for ".pem", and an empty string
		/// otherwise. ".cer" is tested first.
		/// </summary>
		private string Endline(string filename) {
			string result = "";

			if (filename.Contains(".cer"))
				result += "\r\n";
			else if (filename.Contains(".pem"))
				result += '\n';

			return result;
		}

		#region Kod generowany przez projektant
		/// <summary>
		/// Wymagana zmienna projektanta.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Button btnOK;
		private Button btnAnuluj;
		private ComboBox cboNrCertyfikatu;
		private Button btnLoad;
		private Button btnDelete;
		private Label label1;
		private TextBox txtPath;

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
			btnOK = new Button();
			btnAnuluj = new Button();
			cboNrCertyfikatu = new ComboBox();
			btnLoad = new Button();
			btnDelete = new Button();
			label1 = new Label();
			txtPath = new TextBox();
			SuspendLayout();
			// 
			// btnOK
			// 
			btnOK.Location = new Point(51, 91);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(122, 23);
			btnOK.TabIndex = 3;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);
			// 
			// btnAnuluj
			// 
			btnAnuluj.DialogResult = DialogResult.Cancel;
			btnAnuluj.Location = new Point(173, 91);
			btnAnuluj.Name = "btnAnuluj";
			btnAnuluj.Size = new Size(122, 23);
			btnAnuluj.TabIndex = 4;
			btnAnuluj.Text = "Anuluj";
			btnAnuluj.UseVisualStyleBackColor = true;
			// 
			// cboNrCertyfikatu
			// 
			cboNrCertyfikatu.DropDownStyle = ComboBoxStyle.DropDownList;
			cboNrCertyfikatu.FormattingEnabled = true;
			cboNrCertyfikatu.Location = new Point(111, 6);
			cboNrCertyfikatu.Name = "cboNrCertyfikatu";
			cboNrCertyfikatu.Size = new Size(225, 21);
			cboNrCertyfikatu.TabIndex = 0;
			// 
			// btnLoad
			// 
			btnLoad.Location = new Point(214, 33);
			btnLoad.Name = "btnLoad";
			btnLoad.Size = new Size(122, 52);
			btnLoad.TabIndex = 1;
			btnLoad.Text = "Wybierz Plik Certyfikatu";
			btnLoad.UseVisualStyleBackColor = true;
			btnLoad.Click += new EventHandler(btnLoad_Click);
			// 
			// btnDelete
			// 
			btnDelete.Location = new Point(252, 116);
			btnDelete.Name = "btnDelete";
			btnDelete.Size = new Size(122, 52);
			btnDelete.TabIndex = 2;
			btnDelete.Text = "Kasuj Certyfikat";
			btnDelete.UseVisualStyleBackColor = true;
			btnDelete.Visible = false;
			btnDelete.Click += new EventHandler(btnDelete_Click);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(12, 9);
			label1.Name = "label1";
			label1.Size = new Size(93, 13);
			label1.TabIndex = 52;
			label1.Text = "Rodzaj Certyfikatu";
			// 
			// txtPath
			// 
			txtPath.Location = new Point(15, 50);
			txtPath.Name = "txtPath";
			txtPath.ReadOnly = true;
			txtPath.Size = new Size(193, 20);
			txtPath.TabIndex = 53;
			// 
			// oknoCertyfikat
			// 
			AcceptButton = btnOK;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnAnuluj;
			ClientSize = new Size(348, 126);
			Controls.Add(txtPath);
			Controls.Add(label1);
			Controls.Add(btnDelete);
			Controls.Add(btnLoad);
			Controls.Add(cboNrCertyfikatu);
			Controls.Add(btnAnuluj);
			Controls.Add(btnOK);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "oknoCertyfikat";
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "oknoCertyfikat";
			ResumeLayout(false);
			PerformLayout();

		}

		#endregion
		#endregion
	}
}
