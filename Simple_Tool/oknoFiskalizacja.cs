/*
 * A modal Windows Forms dialog that collects a NIP, an office code, a fiscalizer id and name, a
 * service name, two numbered type choices and an optional record number. The caller builds it with
 * the OK and cancel captions, fills labels, messages and combo lists through the write-only
 * setters, shows it, and reads the values back through the properties once it returns
 * DialogResult.OK. OK closes only when checkFields and checkNip both pass. The load and save
 * buttons move every field except the record number to and from an XML file whose root is
 * DaneFiskalizacji.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace Simple_Tool
{
    public class oknoFiskalizacja : Form
    {
        /// <summary>
        /// errorMsg4 is shown when validation fails, errorMsg1 when loading fails and errorMsg2
        /// when saving fails. errorMsg0 sits between the load or save message and the exception
        /// text.
        /// </summary>
        public string errorMsg0, errorMsg1, errorMsg2, errorMsg3, errorMsg4;
        public string NazwaOkna
        {
            get { return Text; }
            set { Text = value; }
        }
        public string NIP
        {
            get { return txtNip.Text; }
            set { txtNip.Text = value; }
        }
        public string KodUrzedu
        {
            get { return txtKodUrzedu.Text; }
            set { txtKodUrzedu.Text = value; }
        }
        public string IdFiskalizujacego
        {
            get { return txtIdFisk.Text; }
            set { txtIdFisk.Text = value; }
        }
        public string Fiskalizowal
        {
            get { return txtFiskalizowal.Text; }
            set { txtFiskalizowal.Text = value; }
        }
        public string Serwis
        {
            get { return txtSerwis.Text; }
            set { txtSerwis.Text = value; }
        }
        /// <summary>
        /// Stored as the 1-based item number: no selection (index -1) reads as 0, and the setter
        /// maps 0 back to no selection. A value above the item count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int TypWlasnosci
        {
            get { return cboTypWlasnosci.SelectedIndex + 1; }
            set { cboTypWlasnosci.SelectedIndex = (value - 1); }
        }
        public int TypUzytkowania
        {
            // Uses the same 1-based mapping as TypWlasnosci, with 0 meaning no selection.
            get { return cboTypUzytkowania.SelectedIndex + 1; }
            set { cboTypUzytkowania.SelectedIndex = (value - 1); }
        }
        /// <summary>
        /// The write-only caption setters here and below let the caller replace the designer's
        /// texts. L1 to L7 label the fields from NIP down to the usage type.
        /// </summary>
        public string Zapisz
        {
            set { btnSave.Text = value; }
        }
        public string Laduj
        {
            set { btnLoad.Text = value; }
        }
        public string LabelNIP
        {
            set { L1.Text = value; }
        }
        public string LabelKodUrzedu
        {
            set { L2.Text = value; }
        }
        public string LabelIdFiskalizujacego
        {
            set { L3.Text = value; }
        }
        public string LabelFiskalizowal
        {
            set { L4.Text = value; }
        }
        public string LabelSerwis
        {
            set { L5.Text = value; }
        }
        public string LabelTypWlasnosci
        {
            set { L6.Text = value; }
        }
        public string LabelTypUzytkowania
        {
            set { L7.Text = value; }
        }
        public string LabelEwidencyjny
        {
            set { chkEwidencyjny.Text = value; }
        }
        /// <summary>
        /// The text in Ewidencyjny is returned even when the box is unticked, so a caller should
        /// check this flag before using it.
        /// </summary>
        public bool EwidencyjnyOpcja
        {
            get{return chkEwidencyjny.Checked;}
        }
        public string Ewidencyjny
        {
            get { return txtEwidencyjny.Text; }
            set { txtEwidencyjny.Text = value; }
        }
        /// <summary>
        /// When true, checkNip accepts any NIP. The other checks in checkFields still apply.
        /// </summary>
        public bool accessRD;
        /// <summary>
        /// checkNip compares the entered NIP against this value both with and without dashes.
        /// </summary>
        private string LanmezoNip = "111-22-33-444";

        private IContainer components;
        private Button btnSave;
        private Button btnLoad;
        private TextBox txtIdFisk;
        private Label L3;
        private Label L4;
        private TextBox txtFiskalizowal;
        private Label L2;
        private Label L6;
        private Button btnAnuluj;
        private Button btnOK;
        private TextBox txtSerwis;
        private Label L5;
        private Label L1;
        private TextBox txtKodUrzedu;
        private ComboBox cboTypWlasnosci;
        private ComboBox cboTypUzytkowania;
        private Label L7;
        private TextBox txtNip;
        private CheckBox chkEwidencyjny;
        private TextBox txtEwidencyjny;

        /// <summary>
        /// These texts replace the designer's "OK" and "Anuluj".
        /// </summary>
        public oknoFiskalizacja(string ok, string anuluj)
        {
            InitializeComponent();
            btnOK.Text = ok;
            btnAnuluj.Text = anuluj;
        }
        public void SetComboTypWlasnosci(string[] lista)
        {
            cboTypWlasnosci.Items.Clear();
            // Items are prefixed with their 1-based number to match the integer TypWlasnosci reads
            // and writes, e.g. the third entry shows "3 - ..." and maps to 3. Clearing also drops
            // the current selection.
            for (int a = 0; a < lista.Length; a++)
            {
                cboTypWlasnosci.Items.Add((a+1)+" - "+lista[a]);
            }
        }
        /// <summary>
        /// Uses the same "n - text" numbering as SetComboTypWlasnosci, so TypUzytkowania matches
        /// the shown prefix.
        /// </summary>
        public void SetComboTypUzytkowania(string[] lista)
        {
            cboTypUzytkowania.Items.Clear();
            for (int a = 0; a < lista.Length; a++)
            {
                cboTypUzytkowania.Items.Add((a + 1) + " - " + lista[a]);
            }
        }
        /// <summary>
        /// The dialog stays open on failed validation. Because this is also the AcceptButton, Enter
        /// goes through the same check.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The && short-circuits, so checkNip runs only once every required field is filled.
            // Both failures show the same errorMsg4.
            if (checkFields() && checkNip())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                MessageBox.Show(errorMsg4);
        }

        /// <summary>
        /// The designer also sets DialogResult.Cancel on this button and makes it the CancelButton,
        /// so Escape ends the dialog the same way.
        /// </summary>
        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Filter = "Plik XML| *.xml";
            openDlg.DefaultExt = "xml";
            if (openDlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, DTDs or entities referenced by the file are not fetched
                    // from outside it.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(openDlg.FileName);
                    // Matches only a root element with this name, so the loop runs at most once. A
                    // file with another root changes nothing and shows no message.
                    XmlNodeList nodesList = xmlDoc.SelectNodes("/DaneFiskalizacji");
                    int val = 0;
                    foreach (XmlNode node in nodesList)
                    {

                        // SelectSingleNode returns null for a missing element, and the resulting
                        // exception lands in the catch. Fields assigned before that point keep
                        // their loaded values.
                        txtNip.Text = node.SelectSingleNode("Nip").InnerText;
                        txtKodUrzedu.Text = node.SelectSingleNode("KodUS").InnerText;
                        txtIdFisk.Text = node.SelectSingleNode("IdFisk").InnerText;
                        txtFiskalizowal.Text = node.SelectSingleNode("Fisk").InnerText;
                        txtSerwis.Text = node.SelectSingleNode("Serwis").InnerText;
                        // A missing or non-numeric value leaves val at 0, which clears the combo
                        // selection instead of failing.
                        int.TryParse(node.SelectSingleNode("TypWlas").InnerText,out val);
                        // A number outside 0 to the item count makes the setter throw, for example
                        // 7 with five items gives SelectedIndex 6. The catch then reports it, but
                        // the text fields above are already filled.
                        TypWlasnosci = val;
                        int.TryParse(node.SelectSingleNode("TypUzyt").InnerText,out val);
                        TypUzytkowania = val;
                    }
                }
                catch (Exception ex)
                {
                    // errorMsg0 to errorMsg4 are public and filled by the caller. An unset one
                    // concatenates as an empty string.
                    MessageBox.Show(errorMsg1+"\r\n"+errorMsg0+ex);
                }
            }
        }

        /// <summary>
        /// Saves the current values as they stand, without running checkFields or checkNip, so
        /// incomplete data can be written.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.Filter = "Plik XML| *.xml";
            saveDlg.DefaultExt = "xml";
            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                ZapiszDaneDoPliku(saveDlg.FileName);
            }
        }
        /// <summary>
        /// The element names and their order match the SelectSingleNode lookups in btnLoad_Click.
        /// The record number and its checkbox are neither written here nor read back there.
        /// </summary>
        private void ZapiszDaneDoPliku(string filename)
        {
            try
            {
                XDocument doc = new XDocument();
                XElement root = new XElement("DaneFiskalizacji");

                root.Add(new XElement("Nip", txtNip.Text));
                root.Add(new XElement("KodUS", txtKodUrzedu.Text));
                root.Add(new XElement("IdFisk", txtIdFisk.Text));
                root.Add(new XElement("Fisk", txtFiskalizowal.Text));
                root.Add(new XElement("Serwis", txtSerwis.Text));
                // Written as the 1-based integer so that the int.TryParse in btnLoad_Click reads
                // it back unchanged.
                root.Add(new XElement("TypWlas", TypWlasnosci));
                // Unselected combos are written as 0, which btnLoad_Click turns back into no
                // selection.
                root.Add(new XElement("TypUzyt", TypUzytkowania));
                doc.Add(root);
                // Replaces any existing file at this path. I/O and access errors are reported
                // through errorMsg2.
                doc.Save(filename);
            }
            catch (Exception ex)
            {
                MessageBox.Show(errorMsg2+"\r\n"+errorMsg0+ex);
            }
        }
        private void chkEwidencyjny_CheckedChanged(object sender, EventArgs e)
        {
            // The box starts disabled in InitializeComponent, so it stays in step with the
            // checkbox.
            txtEwidencyjny.Enabled = chkEwidencyjny.Checked;
        }

        /// <summary>
        /// Only dashes are removed before comparing, so "111-22-33-444" and "1112233444" are both
        /// rejected. "111 22 33 444" passes because the spaces remain.
        /// </summary>
        private bool checkNip()
        {
            if (accessRD)
                return true;
            if (txtNip.Text == LanmezoNip) return false;
            // The first comparison is already covered by this one, since removing dashes from
            // equal strings leaves them equal.
            if (txtNip.Text.Replace("-","") == LanmezoNip.Replace("-","")) return false;
            return true;
        }
        /// <summary>
        /// Whitespace-only text counts as empty. The record number is required only while its
        /// checkbox is ticked. The two type combos are not checked here.
        /// </summary>
        private bool checkFields()
        {
            if (string.IsNullOrWhiteSpace(txtNip.Text)) return false;
            if (string.IsNullOrWhiteSpace(txtKodUrzedu.Text)) return false;
            if (string.IsNullOrWhiteSpace(txtIdFisk.Text)) return false;
            if (string.IsNullOrWhiteSpace(txtFiskalizowal.Text)) return false;
            if (string.IsNullOrWhiteSpace(txtSerwis.Text)) return false;
            if (chkEwidencyjny.Checked && string.IsNullOrWhiteSpace(txtEwidencyjny.Text)) return false;
            return true;
        }

        /// <summary>
        /// Disposes the designer container if there is one, then lets Form release the controls it
        /// owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// TabIndex runs 0 to 6 through the inputs and 7 to 10 through the load, save, OK and
        /// cancel buttons. The checkbox and record box have higher indexes, so they come after the
        /// buttons in tab order. The combo items here are defaults that SetComboTypWlasnosci and
        /// SetComboTypUzytkowania replace. SuspendLayout holds back layout until ResumeLayout and
        /// PerformLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            btnSave = new Button();
            btnLoad = new Button();
            txtIdFisk = new TextBox();
            L3 = new Label();
            L4 = new Label();
            txtFiskalizowal = new TextBox();
            L2 = new Label();
            L6 = new Label();
            btnAnuluj = new Button();
            btnOK = new Button();
            txtSerwis = new TextBox();
            L5 = new Label();
            L1 = new Label();
            txtKodUrzedu = new TextBox();
            cboTypWlasnosci = new ComboBox();
            cboTypUzytkowania = new ComboBox();
            L7 = new Label();
            txtNip = new TextBox();
            chkEwidencyjny = new CheckBox();
            txtEwidencyjny = new TextBox();
            SuspendLayout();

            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSave.Location = new Point(141, 235);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(122, 23);
            btnSave.TabIndex = 8;
            btnSave.Text = "Zapisz do Pliku";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;

            btnLoad.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnLoad.Location = new Point(19, 235);
            btnLoad.Name = "btnLoad";
            btnLoad.Size = new Size(122, 23);
            btnLoad.TabIndex = 7;
            btnLoad.Text = "Ładuj z Pliku";
            btnLoad.UseVisualStyleBackColor = true;
            btnLoad.Click += btnLoad_Click;

            txtIdFisk.Location = new Point(150, 58);
            txtIdFisk.MaxLength = 30;
            txtIdFisk.Name = "txtIdFisk";
            txtIdFisk.Size = new Size(119, 20);
            txtIdFisk.TabIndex = 2;

            L3.AutoSize = true;
            L3.Location = new Point(12, 61);
            L3.Name = "L3";
            L3.Size = new Size(91, 13);
            L3.TabIndex = 48;
            L3.Text = "Id Fiskalizującego";

            L4.AutoSize = true;
            L4.Location = new Point(12, 87);
            L4.Name = "L4";
            L4.Size = new Size(65, 13);
            L4.TabIndex = 47;
            L4.Text = "Fiskalizował";

            txtFiskalizowal.Location = new Point(150, 84);
            txtFiskalizowal.MaxLength = 40;
            txtFiskalizowal.Name = "txtFiskalizowal";
            txtFiskalizowal.Size = new Size(119, 20);
            txtFiskalizowal.TabIndex = 3;

            L2.AutoSize = true;
            L2.Location = new Point(12, 35);
            L2.Name = "L2";
            L2.Size = new Size(63, 13);
            L2.TabIndex = 46;
            L2.Text = "Kod Urzędu";

            L6.AutoSize = true;
            L6.Location = new Point(12, 139);
            L6.Name = "L6";
            L6.Size = new Size(79, 13);
            L6.TabIndex = 45;
            L6.Text = "Typ Własności";

            btnAnuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAnuluj.DialogResult = DialogResult.Cancel;
            btnAnuluj.Location = new Point(141, 259);
            btnAnuluj.Name = "btnAnuluj";
            btnAnuluj.Size = new Size(122, 23);
            btnAnuluj.TabIndex = 10;
            btnAnuluj.Text = "Anuluj";
            btnAnuluj.UseVisualStyleBackColor = true;
            btnAnuluj.Click += btnAnuluj_Click;

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOK.Location = new Point(19, 259);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(122, 23);
            btnOK.TabIndex = 9;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;

            txtSerwis.Location = new Point(149, 110);
            txtSerwis.MaxLength = 240;
            txtSerwis.Name = "txtSerwis";
            txtSerwis.Size = new Size(119, 20);
            txtSerwis.TabIndex = 4;

            L5.AutoSize = true;
            L5.Location = new Point(12, 113);
            L5.Name = "L5";
            L5.Size = new Size(80, 13);
            L5.TabIndex = 42;
            L5.Text = "Nazwa Serwisu";

            L1.AutoSize = true;
            L1.Location = new Point(12, 9);
            L1.Name = "L1";
            L1.Size = new Size(25, 13);
            L1.TabIndex = 41;
            L1.Text = "NIP";

            txtKodUrzedu.Location = new Point(150, 32);
            txtKodUrzedu.MaxLength = 10;
            txtKodUrzedu.Name = "txtKodUrzedu";
            txtKodUrzedu.Size = new Size(119, 20);
            txtKodUrzedu.TabIndex = 1;

            cboTypWlasnosci.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTypWlasnosci.FormattingEnabled = true;
            cboTypWlasnosci.Items.AddRange(new object[] {
                "1 – własna\t",
                "2 - dzierżawiona",
                "3 - leasing\t",
                "4 - wynajem",
                "5 - inny"});
            cboTypWlasnosci.Location = new Point(148, 136);
            cboTypWlasnosci.Name = "cboTypWlasnosci";
            cboTypWlasnosci.Size = new Size(121, 21);
            cboTypWlasnosci.TabIndex = 5;

            cboTypUzytkowania.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTypUzytkowania.FormattingEnabled = true;
            cboTypUzytkowania.Items.AddRange(new object[] {
                "1 – stała",
                "2 - rezerwowa",
                "3 - mobilna",
                "4 - wirtualna",
                "5 - inny"});
            cboTypUzytkowania.Location = new Point(148, 163);
            cboTypUzytkowania.Name = "cboTypUzytkowania";
            cboTypUzytkowania.Size = new Size(121, 21);
            cboTypUzytkowania.TabIndex = 6;

            L7.AutoSize = true;
            L7.Location = new Point(12, 166);
            L7.Name = "L7";
            L7.Size = new Size(89, 13);
            L7.TabIndex = 53;
            L7.Text = "Typ Użytkowania";

            txtNip.Location = new Point(150, 6);
            txtNip.MaxLength = 15;
            txtNip.Name = "txtNip";
            txtNip.Size = new Size(118, 20);
            txtNip.TabIndex = 0;

            chkEwidencyjny.AutoSize = true;
            chkEwidencyjny.Location = new Point(15, 190);
            chkEwidencyjny.Name = "chkEwidencyjny";
            chkEwidencyjny.Size = new Size(175, 17);
            chkEwidencyjny.TabIndex = 54;
            chkEwidencyjny.Text = "Opcjonalny Numer Ewidencyjny";
            chkEwidencyjny.UseVisualStyleBackColor = true;
            chkEwidencyjny.CheckedChanged += chkEwidencyjny_CheckedChanged;

            txtEwidencyjny.Enabled = false;
            txtEwidencyjny.Location = new Point(148, 210);
            txtEwidencyjny.Name = "txtEwidencyjny";
            txtEwidencyjny.Size = new Size(121, 20);
            txtEwidencyjny.TabIndex = 55;
            txtEwidencyjny.Text = "2018/000000001";

            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnAnuluj;
            ClientSize = new Size(281, 286);
            Controls.Add(txtEwidencyjny);
            Controls.Add(chkEwidencyjny);
            Controls.Add(txtNip);
            Controls.Add(L7);
            Controls.Add(cboTypUzytkowania);
            Controls.Add(cboTypWlasnosci);
            Controls.Add(btnSave);
            Controls.Add(btnLoad);
            Controls.Add(txtIdFisk);
            Controls.Add(L3);
            Controls.Add(L4);
            Controls.Add(txtFiskalizowal);
            Controls.Add(L2);
            Controls.Add(txtKodUrzedu);
            Controls.Add(L6);
            Controls.Add(btnAnuluj);
            Controls.Add(btnOK);
            Controls.Add(txtSerwis);
            Controls.Add(L5);
            Controls.Add(L1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "oknoFiskalizacja";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "oknoFiskalizacja";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
