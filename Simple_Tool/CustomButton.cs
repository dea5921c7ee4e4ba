/*
 * Lets the user create or edit one custom button and stores it as an XML file, plus an optional
 * copied .in file, in the button folder under GlowneOkno.configFolderName. SetWindowMode needs to
 * run before the form is shown, because only it hides one of the two overlapping name groups and
 * fills the name list. In edit mode, picking a name runs LoadBtnFromXML and fills the controls,
 * and in both modes the content group stays disabled until a valid name or button is chosen. OK
 * runs SaveCurrentButton, which fills currentButton from the controls, writes the file and closes
 * with DialogResult.OK, while Delete only puts the name into currentButton and closes with Abort.
 * editMode, inFlag and inPath carry state between these handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace Simple_Tool
{
    public class CustomButton : Form
    {
        /// <summary>
        /// Reads and writes the form's Text, so the title bar caption is set through it.
        /// </summary>
        public string NazwaOkna { get { return Text; } set { Text = value; } }
        /// <summary>
        /// This is one button's saved settings. Fields left unset keep empty strings, 0 and false.
        /// </summary>
        public class CustomButtonData
        {
            /// <summary>
            /// Name is both the value stored inside the XML and the part of the file names between
            /// "btn" and the extension.
            /// </summary>
            public string Name = string.Empty;
            public string Text = string.Empty;
            /// <summary>
            /// Holds the cboWyglad index, 0 to 5, which cboWyglad_SelectedIndexChanged maps to a
            /// ButtonSize.
            /// </summary>
            public int ApperanceID;
            public string Command = string.Empty;
            public int GridX;
            public int GridY;
            /// <summary>
            /// True means the command comes from the copied btn&lt;Name&gt;.in file, and
            /// SaveCurrentButton leaves Command empty.
            /// </summary>
            public bool inFile;
        }

        /// <summary>
        /// Ends in separators, so btnFullPath + "btn" + Name + ".xml" needs no further joining.
        /// </summary>
        private static string btnPath = "Bts//";
        /// <summary>
        /// Rebuilt on every read by plain concatenation, with no separator added between
        /// configFolderName and the folder name.
        /// </summary>
        private string btnFullPath { get { return GlowneOkno.configFolderName + ButtonFolderName; } }
        private static string packFileDelimiter = "<?-StBtn-?>";
        public static string ButtonFolderName { get { return btnPath; } }
        public static string FileDelimiter { get { return packFileDelimiter; } }

        /// <summary>
        /// Used only to size and place the btnExample preview.
        /// </summary>
        private GlowneOkno.ButtonAligment siatka;
        /// <summary>
        /// Chooses whether the saved or deleted name comes from cboNazwa (edit mode) or txtNazwa
        /// (new mode).
        /// </summary>
        private bool editMode;
        private string paramsText;
        /// <summary>
        /// Path of a .in file picked in this session. Empty means nothing is copied on save.
        /// </summary>
        private string inPath = string.Empty;
        /// <summary>
        /// Comes from the loaded button or from btnLoadIN. It is saved as inFile and keeps
        /// txtRozkaz disabled while true.
        /// </summary>
        private bool inFlag;

        /// <summary>
        /// Stays null until OK saves or Delete is pressed. It is public, so it can be read after
        /// the dialog closes.
        /// </summary>
        public CustomButton.CustomButtonData currentButton;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpEdit;
        private System.Windows.Forms.Label labNazwaEdit;
        private System.Windows.Forms.ComboBox cboNazwa;
        private System.Windows.Forms.GroupBox grpNew;
        private System.Windows.Forms.Label labNazwaNew;
        private System.Windows.Forms.TextBox txtNazwa;
        private System.Windows.Forms.GroupBox grpContent;
        private System.Windows.Forms.GroupBox grpExample;
        private System.Windows.Forms.Button btnExample;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtButtonText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboWyglad;
        private System.Windows.Forms.TextBox txtRozkaz;
        private System.Windows.Forms.Label labRozkaz;
        private System.Windows.Forms.Label labParamsNr;
        private System.Windows.Forms.Label labOpisParam;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.NumericUpDown nupX;
        private System.Windows.Forms.Label labY;
        private System.Windows.Forms.Label labX;
        private System.Windows.Forms.Label labPozycja;
        private System.Windows.Forms.NumericUpDown nupY;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label labNameError;
        private System.Windows.Forms.Button btnLoadIN;

        public CustomButton(string ok, string anuluj)
        {
            // The controls are created here, so every later line that sets their properties must
            // follow this call.
            InitializeComponent();

            siatka = new GlowneOkno.ButtonAligment(3, 9);
            btnOK.Text = ok;
            btnAnuluj.Text = anuluj;

            // This keeps the "xx" template text, because handleParams overwrites labParamsNr.Text
            // on every count.
            paramsText = labParamsNr.Text;
            // The label stays hidden until handleParams finds at least one parameter.
            labParamsNr.Visible = false;
        }

        /// <summary>
        /// The content group starts disabled. It is enabled later by a valid new name or by
        /// choosing an existing button.
        /// </summary>
        public void SetWindowMode(bool isNew = true)
        {
            editMode = !isNew;
            grpContent.Enabled = false;
            if (isNew)
            {
                grpNew.Visible = true;
                grpEdit.Visible = false;
                btnDelete.Visible = false;
            }
            else
            {
                grpNew.Visible = false;
                grpEdit.Visible = true;
                btnDelete.Visible = true;
                // No item is selected after filling, so grpContent stays disabled until the user
                // picks a name.
                loadBtnNames();
            }
            // Moving the index from -1 to 0 raises cboWyglad_SelectedIndexChanged, which sizes the
            // preview as Normal. If the index is already 0, no event fires and the preview keeps
            // its current size.
            cboWyglad.SelectedIndex = 0;
        }

        private void loadBtnNames()
        {
            // This returns before Clear, so a missing folder leaves the list as it was.
            if (!Directory.Exists(btnFullPath)) { return; }
            cboNazwa.Items.Clear();
            var fileEntries = Directory.EnumerateFiles(btnFullPath, "btn*.xml").Select(fullFilename =>
                {
                    return Path.GetFileName(fullFilename);  
                }
            );
            foreach (var filename in fileEntries)
            {
                // Replace strips every "btn" and ".xml", not just the prefix and extension. This
                // round trip is exact only because ValidateName bans both substrings in names. For
                // example, "btnKopia.xml" lists as "Kopia".
                cboNazwa.Items.Add(filename.Replace("btn", "").Replace(".xml", ""));
            }
        } 

        /// <summary>
        /// The case numbers follow the order of the cboWyglad items, and that index is saved as
        /// ApperanceID. Reordering the items would change the size of buttons already saved.
        /// </summary>
        private void cboWyglad_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The default branch covers index 0 and also -1, when nothing is selected.
            switch (cboWyglad.SelectedIndex)
            {
                case 1:
                    siatka.AlignButton(btnExample, 0, 0, GlowneOkno.ButtonAligment.ButtonSize.DoubleHeight, false, false);
                    break;
                case 2:
                    siatka.AlignButton(btnExample, 0, 0, GlowneOkno.ButtonAligment.ButtonSize.DoubleWidth, false, false);
                    break;
                case 3:
                    siatka.AlignButton(btnExample, 0, 0, GlowneOkno.ButtonAligment.ButtonSize.DoubleWidthHeight, false, false);
                    break;
                case 4:
                    siatka.AlignButton(btnExample, 0, 0, GlowneOkno.ButtonAligment.ButtonSize.Narrow, false, false);
                    break;
                case 5:
                    siatka.AlignButton(btnExample, 0, 0, GlowneOkno.ButtonAligment.ButtonSize.NarrowLow, false, false);
                    break;
                default:
                    siatka.AlignButton(btnExample, 0, 0, GlowneOkno.ButtonAligment.ButtonSize.Normal, false, false);
                    break;
            }
        }

        private void txtButtonText_KeyUp(object sender, KeyEventArgs e)
        {
            // An empty box puts the preview back to the placeholder text set in
            // InitializeComponent. The preview changes only on key release.
            if (txtButtonText.Text != string.Empty)
            {
                btnExample.Text = txtButtonText.Text;
            }
            else
            {
                btnExample.Text = "Przykładowy Przycisk";
            }
        }

        private void cboNazwa_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This local btnPath hides the static field of the same name and holds a full file
            // path, for example the folder plus "btnKopia.xml" for the name Kopia.
            string btnPath = btnFullPath + "btn" + cboNazwa.Text + ".xml";
            // Covers a file that was removed after the list was built.
            if (!File.Exists(btnPath))
            {
                grpContent.Enabled = false;
                return;
            }
            CustomButtonData btn = LoadBtnFromXML(btnPath);
            // The Name stored inside the XML must match the file name. If it doesn't, the content
            // group stays disabled, so OK cannot save it.
            if (btn.Name != cboNazwa.Text)
            {
                grpContent.Enabled = false;
                return;
            }

            txtButtonText.Text = btn.Text;
            btnExample.Text = btn.Text;
            // ApperanceID must be 0–5, the index range of cboWyglad. Setting it also fires
            // cboWyglad_SelectedIndexChanged, which resizes the preview.
            cboWyglad.SelectedIndex = btn.ApperanceID;
            // GridX must be 0–7 and GridY 0–6, the Minimum/Maximum ranges of nupX and nupY.
            nupX.Value = btn.GridX;
            nupY.Value = btn.GridY;
            inFlag = btn.inFile;
            // Cleared so that a .in file picked while another button was shown is not copied under
            // this button's name.
            inPath = string.Empty;
            txtRozkaz.Text = btn.Command;
            // Setting Text from code does not raise KeyUp, so the parameter count is refreshed
            // here by hand.
            handleParams();
            // An input-file button shows its stored Command, which SaveCurrentButton leaves empty
            // for such buttons, in a locked box.
            txtRozkaz.Enabled = !inFlag;
            grpContent.Enabled = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The content group is disabled while the new name is invalid or no existing button is
            // loaded, so OK does nothing then.
            if (grpContent.Enabled)
            {
                if (SaveCurrentButton())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            // btnAnuluj also has DialogResult.Cancel set in InitializeComponent. This handler sets
            // it again and closes the form directly.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // This dialog deletes no files itself. It reports the name through currentButton and
            // DialogResult.Abort.
            currentButton = new CustomButtonData();
            // btnDelete is shown only in edit mode, where this branch takes the loaded name from
            // cboNazwa.
            if (editMode)
            {
                currentButton.Name = cboNazwa.Text;
            }
            else
            {
                currentButton.Name = txtNazwa.Text;
            }
            DialogResult = DialogResult.Abort;
            Close();
        }

        /// <summary>
        /// Returns true when the name can form a file name of its own, and shows or hides
        /// labNameError as a side effect. An empty string passes every check and returns true,
        /// while "moj btn" fails on the space.
        /// </summary>
        private bool ValidateName(string name)
        {
            // The invalid characters come from the platform, so the set follows the current
            // operating system.
            var invalidChars = Path.GetInvalidFileNameChars();
            foreach (var invalidChar in invalidChars)
            {
                if (name.Contains(invalidChar))
                {
                    labNameError.Visible = true;
                    return false;
                }
            }
            // Button files are named "btn" + Name + ".xml" and "btn" + Name + ".in", and the list
            // strips those substrings, so a name containing any of them would not map back to its
            // own file.
            if (name.Contains(' ') || name.Contains("btn") || name.Contains(".in") || name.Contains(".xml"))
            {
                labNameError.Visible = true;
                return false;
            }
            else
            {
                labNameError.Visible = false;
            }

            return true;
        }

        private void txtNazwa_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs on every key release, so grpContent follows the current text. The MaxLength of
            // 20 on txtNazwa caps the name length.
            grpContent.Enabled = ValidateName(txtNazwa.Text);
        }

        private void txtRozkaz_KeyUp(object sender, KeyEventArgs e)
        {
            handleParams();
        }
        private void handleParams()
        {
            // Each <...> with no angle bracket inside counts as one parameter. "copy <src> <dst>"
            // gives 2, and "<<a>>" gives 1.
            var matchesInCommand = Regex.Matches(txtRozkaz.Text, @"<[^<>]+>");
            if (matchesInCommand.Count > 0)
            {
                // The "xx" in the stored template becomes the count, so with 2 matches the label
                // shows the template with 2 in place of xx.
                labParamsNr.Text = paramsText.Replace("xx", matchesInCommand.Count.ToString());
                labParamsNr.Visible = true;
            }
            else
            {
                // With no parameters the label is hidden and keeps its last text.
                labParamsNr.Visible = false;
            }
        }

        private void btnLoadIN_Click(object sender, EventArgs e)
        {
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Plik IN| *.in;*.IN";
			// Cancelling leaves inPath and inFlag as they were.
			if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            inPath = dialog.FileName;
            // Once a file is attached, the command box is locked, and its text is not saved.
            inFlag = true;
            txtRozkaz.Enabled = false;
        }

        private bool SaveCurrentButton()
        {
            // A fresh object is made each time, so fields from an earlier save do not carry over.
            // currentButton is replaced even when this returns false.
            currentButton = new CustomButtonData();
            if (editMode)
            {
                currentButton.Name = cboNazwa.Text;
            }
            else
            {
                currentButton.Name = txtNazwa.Text;
            }
            // Returning false keeps the dialog open and writes nothing. A label is required.
            if (txtButtonText.Text == string.Empty)
            {
                return false;
            }
            currentButton.Text = txtButtonText.Text;
            currentButton.ApperanceID = cboWyglad.SelectedIndex;
            currentButton.GridX = (int)nupX.Value;
            currentButton.GridY = (int)nupY.Value;
            currentButton.inFile = inFlag;
            // For an input-file button, Command stays empty and the attached .in file is used
            // instead.
            if (!inFlag)
            {
                currentButton.Command = txtRozkaz.Text;
            }

            // The folder must exist before both File.Copy and the XML writer, because neither of
            // them creates it.
            if (!Directory.Exists(btnFullPath))
            {
                Directory.CreateDirectory(btnFullPath);
            }

            // inPath is set only by btnLoadIN. Editing an input-file button without picking a file
            // again leaves its existing .in file untouched. Picking one overwrites it.
            if (inPath != string.Empty)
            {
                // The third argument allows overwriting, so picking a file for an existing button
                // replaces its .in copy. For the name Kopia the target is the folder plus
                // "btnKopia.in".
                File.Copy(inPath, btnFullPath + "btn" + currentButton.Name + ".in", true);
            }

            // The XML is written last, so a copy that throws leaves the XML file unchanged.
            SaveBtnToXML(currentButton);
            return true;
        }

        private void SaveBtnToXML(CustomButtonData btn)
        {
            // XmlTextWriter replaces any existing file of that name. The encoding is written into
            // the declaration, so the loader reads it back the same way; it is CP1250, as the
            // button set export and import in GlowneOkno.PrzyciskiRd.cs read and write these files.
            XmlTextWriter writer = new XmlTextWriter(btnFullPath + "btn" + btn.Name + ".xml", System.Text.Encoding.GetEncoding("windows-1250"));
			// Passing true writes standalone="yes" into the XML declaration.
			writer.WriteStartDocument(true);
			// Set before the first element so that the elements are indented.
			writer.Formatting = Formatting.Indented;
			// These element names, including the spelling Apperance, must match the ones
			// LoadBtnFromXML looks up. A renamed element would load as its default value.
			writer.WriteStartElement("CustomButton");
            WriteElement("Name", btn.Name, writer);
            WriteElement("Text", btn.Text, writer);
            WriteElement("Apperance", btn.ApperanceID.ToString(), writer);
            WriteElement("GridX", btn.GridX.ToString(), writer);
            WriteElement("GridY", btn.GridY.ToString(), writer);
            WriteElement("Command", btn.Command, writer);
            // bool.ToString gives "True" or "False", and the loader treats only the exact text
            // "True" as true.
            WriteElement("inFile", btn.inFile.ToString(), writer);
            writer.WriteEndElement();
			writer.WriteEndDocument();
			// Close flushes the buffered output to the file and releases it, so a later load can
			// open it.
			writer.Close();
        }

        /// <summary>
        /// WriteString escapes markup characters, so a command such as "copy &lt;src&gt;" is stored
        /// with &amp;lt; and &amp;gt;, and InnerText in LoadBtnFromXML gives it back unchanged.
        /// </summary>
        private void WriteElement(string xmlName, string value, XmlTextWriter writer)
        {
            writer.WriteStartElement(xmlName);
            writer.WriteString(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// This returns a default CustomButtonData when the file or the CustomButton root is
        /// missing. A missing element keeps its default value.
        /// </summary>
        public static CustomButtonData LoadBtnFromXML(string xmlPath)
        {
            CustomButtonData result = new CustomButtonData();
            if (!File.Exists(xmlPath))
            {
                return result;
            }
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            // A malformed file makes Load throw an XmlException, which this method passes on to
            // its caller.
            doc.Load(xmlPath);
            // The indexer returns the first child element named CustomButton, which here is the
            // root element.
            XmlNode node = doc["CustomButton"];
            if (node == null)
            {
                return result;
            }
            if (node["Name"] != null)
            {
                result.Name = node["Name"].InnerText;
            }
            if (node["Text"] != null)
            {
                result.Text = node["Text"].InnerText;
            }
            if (node["Apperance"] != null)
            {
                // TryParse writes 0 when the text is not a valid integer, so a bad value falls
                // back to the standard size or grid cell 0.
                int.TryParse(node["Apperance"].InnerText, out result.ApperanceID);
            }
            if (node["GridX"] != null)
            {
                int.TryParse(node["GridX"].InnerText, out result.GridX);
            }
            if (node["GridY"] != null)
            {
                int.TryParse(node["GridY"].InnerText, out result.GridY);
            }
            if (node["Command"] != null)
            {
                result.Command = node["Command"].InnerText;
            }
            if (node["inFile"] != null)
            {
                if (node["inFile"].InnerText == "True")
                {
                    result.inFile = true;
                }
                else
                {
                    result.inFile = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Disposes the designer components when called with disposing true. base.Dispose then
        /// disposes the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control and attaches the event handlers used above. grpNew and
        /// grpEdit share the same place and size, so SetWindowMode shows only one of them, and nupX
        /// and nupY keep the default Minimum of 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpEdit = new System.Windows.Forms.GroupBox();
            this.labNazwaEdit = new System.Windows.Forms.Label();
            this.cboNazwa = new System.Windows.Forms.ComboBox();
            this.grpNew = new System.Windows.Forms.GroupBox();
            this.labNameError = new System.Windows.Forms.Label();
            this.txtNazwa = new System.Windows.Forms.TextBox();
            this.labNazwaNew = new System.Windows.Forms.Label();
            this.grpContent = new System.Windows.Forms.GroupBox();
            this.btnLoadIN = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.nupY = new System.Windows.Forms.NumericUpDown();
            this.nupX = new System.Windows.Forms.NumericUpDown();
            this.labY = new System.Windows.Forms.Label();
            this.labX = new System.Windows.Forms.Label();
            this.labPozycja = new System.Windows.Forms.Label();
            this.labParamsNr = new System.Windows.Forms.Label();
            this.labOpisParam = new System.Windows.Forms.Label();
            this.labRozkaz = new System.Windows.Forms.Label();
            this.txtRozkaz = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboWyglad = new System.Windows.Forms.ComboBox();
            this.txtButtonText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpExample = new System.Windows.Forms.GroupBox();
            this.btnExample = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpEdit.SuspendLayout();
            this.grpNew.SuspendLayout();
            this.grpContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupX)).BeginInit();
            this.grpExample.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpEdit
            // 
            this.grpEdit.Controls.Add(this.labNazwaEdit);
            this.grpEdit.Controls.Add(this.cboNazwa);
            this.grpEdit.Location = new System.Drawing.Point(3, -2);
            this.grpEdit.Name = "grpEdit";
            this.grpEdit.Size = new System.Drawing.Size(364, 56);
            this.grpEdit.TabIndex = 0;
            this.grpEdit.TabStop = false;
            // 
            // labNazwaEdit
            // 
            this.labNazwaEdit.AutoSize = true;
            this.labNazwaEdit.Location = new System.Drawing.Point(9, 17);
            this.labNazwaEdit.Name = "labNazwaEdit";
            this.labNazwaEdit.Size = new System.Drawing.Size(91, 13);
            this.labNazwaEdit.TabIndex = 1;
            this.labNazwaEdit.Text = "Nazwa Przycisku:";
            // 
            // cboNazwa
            // 
            this.cboNazwa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNazwa.FormattingEnabled = true;
            this.cboNazwa.Location = new System.Drawing.Point(130, 14);
            this.cboNazwa.Name = "cboNazwa";
            this.cboNazwa.Size = new System.Drawing.Size(228, 21);
            this.cboNazwa.TabIndex = 0;
            this.cboNazwa.SelectedIndexChanged += new System.EventHandler(this.cboNazwa_SelectedIndexChanged);
            // 
            // grpNew
            // 
            this.grpNew.Controls.Add(this.labNameError);
            this.grpNew.Controls.Add(this.txtNazwa);
            this.grpNew.Controls.Add(this.labNazwaNew);
            this.grpNew.Location = new System.Drawing.Point(3, -2);
            this.grpNew.Name = "grpNew";
            this.grpNew.Size = new System.Drawing.Size(364, 56);
            this.grpNew.TabIndex = 2;
            this.grpNew.TabStop = false;
            // 
            // labNameError
            // 
            this.labNameError.AutoSize = true;
            this.labNameError.ForeColor = System.Drawing.Color.Red;
            this.labNameError.Location = new System.Drawing.Point(127, 37);
            this.labNameError.Name = "labNameError";
            this.labNameError.Size = new System.Drawing.Size(104, 13);
            this.labNameError.TabIndex = 3;
            this.labNameError.Text = "Niepoprawna nazwa";
            this.labNameError.Visible = false;
            // 
            // txtNazwa
            // 
            this.txtNazwa.Location = new System.Drawing.Point(130, 14);
            this.txtNazwa.MaxLength = 20;
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.Size = new System.Drawing.Size(228, 20);
            this.txtNazwa.TabIndex = 2;
            this.txtNazwa.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNazwa_KeyUp);
            // 
            // labNazwaNew
            // 
            this.labNazwaNew.AutoSize = true;
            this.labNazwaNew.Location = new System.Drawing.Point(9, 17);
            this.labNazwaNew.Name = "labNazwaNew";
            this.labNazwaNew.Size = new System.Drawing.Size(91, 13);
            this.labNazwaNew.TabIndex = 1;
            this.labNazwaNew.Text = "Nazwa Przycisku:";
            // 
            // grpContent
            // 
            this.grpContent.Controls.Add(this.btnLoadIN);
            this.grpContent.Controls.Add(this.btnDelete);
            this.grpContent.Controls.Add(this.nupY);
            this.grpContent.Controls.Add(this.nupX);
            this.grpContent.Controls.Add(this.labY);
            this.grpContent.Controls.Add(this.labX);
            this.grpContent.Controls.Add(this.labPozycja);
            this.grpContent.Controls.Add(this.labParamsNr);
            this.grpContent.Controls.Add(this.labOpisParam);
            this.grpContent.Controls.Add(this.labRozkaz);
            this.grpContent.Controls.Add(this.txtRozkaz);
            this.grpContent.Controls.Add(this.label2);
            this.grpContent.Controls.Add(this.cboWyglad);
            this.grpContent.Controls.Add(this.txtButtonText);
            this.grpContent.Controls.Add(this.label1);
            this.grpContent.Controls.Add(this.grpExample);
            this.grpContent.Location = new System.Drawing.Point(3, 50);
            this.grpContent.Name = "grpContent";
            this.grpContent.Size = new System.Drawing.Size(364, 375);
            this.grpContent.TabIndex = 3;
            this.grpContent.TabStop = false;
            // 
            // btnLoadIN
            // 
            this.btnLoadIN.Location = new System.Drawing.Point(283, 237);
            this.btnLoadIN.Name = "btnLoadIN";
            this.btnLoadIN.Size = new System.Drawing.Size(75, 23);
            this.btnLoadIN.TabIndex = 15;
            this.btnLoadIN.Text = "Wczytaj .IN";
            this.btnLoadIN.UseVisualStyleBackColor = true;
            this.btnLoadIN.Click += new System.EventHandler(this.btnLoadIN_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(185, 351);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(122, 23);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Text = "Usuń Przycisk";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // nupY
            // 
            this.nupY.Location = new System.Drawing.Point(198, 205);
            this.nupY.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nupY.Name = "nupY";
            this.nupY.Size = new System.Drawing.Size(62, 20);
            this.nupY.TabIndex = 13;
            this.nupY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nupX
            // 
            this.nupX.Location = new System.Drawing.Point(102, 205);
            this.nupX.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.nupX.Name = "nupX";
            this.nupX.Size = new System.Drawing.Size(62, 20);
            this.nupX.TabIndex = 12;
            this.nupX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labY
            // 
            this.labY.AutoSize = true;
            this.labY.Location = new System.Drawing.Point(175, 207);
            this.labY.Name = "labY";
            this.labY.Size = new System.Drawing.Size(17, 13);
            this.labY.TabIndex = 11;
            this.labY.Text = "Y:";
            // 
            // labX
            // 
            this.labX.AutoSize = true;
            this.labX.Location = new System.Drawing.Point(79, 207);
            this.labX.Name = "labX";
            this.labX.Size = new System.Drawing.Size(17, 13);
            this.labX.TabIndex = 10;
            this.labX.Text = "X:";
            // 
            // labPozycja
            // 
            this.labPozycja.AutoSize = true;
            this.labPozycja.Location = new System.Drawing.Point(9, 189);
            this.labPozycja.Name = "labPozycja";
            this.labPozycja.Size = new System.Drawing.Size(95, 13);
            this.labPozycja.TabIndex = 9;
            this.labPozycja.Text = "Pozycja Przycisku:";
            // 
            // labParamsNr
            // 
            this.labParamsNr.AutoSize = true;
            this.labParamsNr.Location = new System.Drawing.Point(241, 326);
            this.labParamsNr.Name = "labParamsNr";
            this.labParamsNr.Size = new System.Drawing.Size(117, 13);
            this.labParamsNr.TabIndex = 8;
            this.labParamsNr.Text = "Wykryto xx parametrów";
            this.labParamsNr.Visible = false;
            // 
            // labOpisParam
            // 
            this.labOpisParam.AutoSize = true;
            this.labOpisParam.Location = new System.Drawing.Point(9, 326);
            this.labOpisParam.Name = "labOpisParam";
            this.labOpisParam.Size = new System.Drawing.Size(201, 13);
            this.labOpisParam.TabIndex = 7;
            this.labOpisParam.Text = "Parametry rozkazu w <> np. <Parametr1>";
            // 
            // labRozkaz
            // 
            this.labRozkaz.AutoSize = true;
            this.labRozkaz.Location = new System.Drawing.Point(9, 242);
            this.labRozkaz.Name = "labRozkaz";
            this.labRozkaz.Size = new System.Drawing.Size(93, 13);
            this.labRozkaz.TabIndex = 6;
            this.labRozkaz.Text = "Rozkaz przycisku:";
            // 
            // txtRozkaz
            // 
            this.txtRozkaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtRozkaz.Location = new System.Drawing.Point(12, 263);
            this.txtRozkaz.Multiline = true;
            this.txtRozkaz.Name = "txtRozkaz";
            this.txtRozkaz.Size = new System.Drawing.Size(346, 60);
            this.txtRozkaz.TabIndex = 5;
            this.txtRozkaz.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRozkaz_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Wygląd Przycisku:";
            // 
            // cboWyglad
            // 
            this.cboWyglad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWyglad.FormattingEnabled = true;
            this.cboWyglad.Items.AddRange(new object[] {
            "Standardowy",
            "Podwójna Wysokość",
            "Podwójna Szerokość",
            "Podwójna Wysokość i Szerokość",
            "Wąski",
            "Wąski-Niski"});
            this.cboWyglad.Location = new System.Drawing.Point(130, 39);
            this.cboWyglad.Name = "cboWyglad";
            this.cboWyglad.Size = new System.Drawing.Size(228, 21);
            this.cboWyglad.TabIndex = 3;
            this.cboWyglad.SelectedIndexChanged += new System.EventHandler(this.cboWyglad_SelectedIndexChanged);
            // 
            // txtButtonText
            // 
            this.txtButtonText.Location = new System.Drawing.Point(130, 13);
            this.txtButtonText.Name = "txtButtonText";
            this.txtButtonText.Size = new System.Drawing.Size(228, 20);
            this.txtButtonText.TabIndex = 2;
            this.txtButtonText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtButtonText_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Tekst Przycisku:";
            // 
            // grpExample
            // 
            this.grpExample.BackgroundImage = global::Simple_Tool.Properties.Resources.st_exampleGrid;
            this.grpExample.Controls.Add(this.btnExample);
            this.grpExample.Location = new System.Drawing.Point(63, 66);
            this.grpExample.Name = "grpExample";
            this.grpExample.Size = new System.Drawing.Size(230, 120);
            this.grpExample.TabIndex = 0;
            this.grpExample.TabStop = false;
            // 
            // btnExample
            // 
            this.btnExample.Location = new System.Drawing.Point(3, 19);
            this.btnExample.Name = "btnExample";
            this.btnExample.Size = new System.Drawing.Size(75, 23);
            this.btnExample.TabIndex = 0;
            this.btnExample.Text = "Przykładowy Przycisk";
            this.btnExample.UseVisualStyleBackColor = true;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(188, 425);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(122, 23);
            this.btnAnuluj.TabIndex = 7;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Location = new System.Drawing.Point(66, 425);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // CustomButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 454);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpNew);
            this.Controls.Add(this.grpEdit);
            this.Controls.Add(this.grpContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomButton";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "oknoCustomButton";
            this.grpEdit.ResumeLayout(false);
            this.grpEdit.PerformLayout();
            this.grpNew.ResumeLayout(false);
            this.grpNew.PerformLayout();
            this.grpContent.ResumeLayout(false);
            this.grpContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupX)).EndInit();
            this.grpExample.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
