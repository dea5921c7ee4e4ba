/*
 * Dialog that builds a list of printer configuration command strings from user choices. LoadParams
 * reads parameter definitions from params.dat, plus extra_params.dat if present; ConfigItem parses
 * each line and decides whether it applies to the given printer's ID and program version, and only
 * allowed names go into cboParametr. Picking a parameter shows its access level and either a free
 * text box, with an optional grey placeholder, or a fixed value list. OK turns the chosen action
 * into command text appended to configList, which the caller reads through CommandList after
 * DialogResult.OK. Rodzaj entries must follow the Config order, and the Access* fields must be set
 * before LoadParams.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Simple_Tool
{
    public partial class oknoKonfiguracja : Form
    {
        /// <summary>
        /// Values match cboRodzaj indexes, so Type is a plain cast; Unknown (-1) is what an empty
        /// selection gives.
        /// </summary>
        public enum Config
        {
            Unknown = -1,
            Param = 0,
            Save = 1,
            Read = 2,
            Default = 3
        }

        /// <summary>
        /// One parsed definition line in the form Name;access;version;printers[;values]. Lines that
        /// are skipped keep allowed false and an empty paramName, but they are still added to
        /// parametry.
        /// </summary>
        private class ConfigItem
        {
            public string paramName = string.Empty;
            public bool allowed;
            public string access = string.Empty;
            public bool limitedValues;
            public List<string> valuesList;
            public List<string> descriptionList;
            public string placeholder = string.Empty;

            // Odłamki parametrów są w postaci: Nazwa;U/S/P;, gdzie U/S/P oznacza dostęp do parametru (user/serwis/producent). jeżeli jest wartość 0, to parametr wyświetlany jest dla wszystkich wersji OS, ale wymaga dostępów.
            public ConfigItem(PrinterData daneDrukarki, string paramLine, string user, string service, string producer)
            {
                if (paramLine == string.Empty)
                { return; }
                // The empty check above must come first, because indexing [0] on an empty line
                // would throw.
                if (paramLine[0] == '*') //komentarze. Pomijamy. Nie ma co nimi zaprzątać sobie głowy
                { return; }
                if (!paramLine.Contains(';'))
                { return; }
                string[] paramTable = paramLine.Split(';');
                // Fewer than four fields cannot carry the version and printer filters, so the item
                // stays disallowed.
                if (paramTable.Length < 4)
                { return; }
                paramName = paramTable[0];
                // An unknown access letter leaves access empty, and the parameter is still listed
                // if it passes the filters.
                switch (paramTable[1])
                {
                    case "U":
                        access = user;
                        break;
                    case "S":
                        access = service;
                        break;
                    case "P":
                        access = producer;
                        break;
                }

                bool os = false;
                bool printer = false;
                // The version field is either "0" or sign.major.minor. For example ">.2.5" against
                // a printer version "3.1" calls CompareVersions(3,1,2,5); 3>2 gives 1 with sign
                // ">", so os is true. An equal version passes whatever the sign is.
                if (paramTable[2] == "0")
                {
                    os = true;
                }
                else if (paramTable[2].Contains('.'))
                {
                    string[] tmpString = paramTable[2].Split('.');
                    if (tmpString.Length >= 3)
                    {
                        string sign = tmpString[0];
                        int major = 0;
                        int minor = 0;
                        int pMajor = 0;
                        int pMinor = 0;

                        int.TryParse(tmpString[1], out major);
                        int.TryParse(tmpString[2], out minor);
                        // Only the first two dot-separated parts of the printer's version are
                        // used, and unparsable parts count as 0.
                        int.TryParse(daneDrukarki.WersjaProgramuKasy.Split('.')[0], out pMajor);
                        int.TryParse(daneDrukarki.WersjaProgramuKasy.Split('.')[1], out pMinor);

                        int version = CompareVersions(pMajor, pMinor, major, minor);
                        if (version != 2) //2 - niepoprawne wartości porównania
                        {
                            if (version == 0) //równe
                                os = true;
                            else if (version == 1 && sign == ">") //Jest nowsze
                                os = true;
                            else if (version == -1 && sign == "<") //Jest starsze
                                os = true;
                        }
                    }
                }

                // This is a substring test, so any field containing "ALL" matches every printer.
                // Otherwise the field is a comma list or a single ID, compared exactly with
                // PrinterID.
                if (paramTable[3].Contains("ALL"))
                {
                    printer = true;
                }
                else if (paramTable[3].Contains(','))
                {
                    string[] tmpString = paramTable[3].Split(',');
                    foreach (string tmp in tmpString)
                    {
                        if (tmp == daneDrukarki.PrinterID)
                        {
                            printer = true;
                            break;
                        }
                    }
                }
                else if (paramTable[3] == daneDrukarki.PrinterID)
                {
                    printer = true;
                }

                // A parameter is offered only when both the printer filter and the version filter
                // pass.
                if(printer == true)
                {
                    if(os == true)
                    {
                        allowed = true;
                    }
                }

                if (paramTable.Length > 4)
                {
                    if (paramTable[4] != "")
                    {
                        // '#' marks placeholder text shown in an empty text box. Anything else is
                        // a comma list of value or value:description. For example "0:off,1:on"
                        // gives values [0,1] and descriptions [off,on], and a bare "5" gets an
                        // empty description so both lists stay index-aligned.
                        if (paramTable[4][0] != '#')
                        {
                            limitedValues = true;
                            valuesList = new List<string>();
                            descriptionList = new List<string>();
                            string[] tmpTable = paramTable[4].Split(',');
                            foreach (string tmp in tmpTable)
                            {
                                if (tmp.Contains(':'))
                                {
                                    valuesList.Add(tmp.Split(':')[0]);
                                    // Only the text between the first and second colon becomes the
                                    // description.
                                    descriptionList.Add(tmp.Split(':')[1]);
                                }
                                else
                                {
                                    valuesList.Add(tmp);
                                    descriptionList.Add(string.Empty);
                                }
                            }
                        }
                        else
                        {
                            placeholder = paramTable[4].Substring(1);
                        }
                    }
                }
            }

            /// <summary>
            /// Compares version a.b against c.d major-first: 0 means equal, 1 means a.b is newer,
            /// and -1 means it is older.
            /// </summary>
            private int CompareVersions(int a, int b, int c, int d)
            {
                if (a == c && b == d)
                {
                    return 0; //Równe
                }
                else if (a > c)
                {
                    return 1; //Nowsze
                }
                else if (a == c && b > d)
                {
                    return 1; //Nowsze
                }
                else if (a < c)
                {
                    return -1; //Starsze
                }
                else if (a == c && b < d)
                {
                    return -1; //Starsze
                }
                else
                {
                    return 2; // Niepoprawne liczby
                }
            }
        }

        #region Właściwości
        /// <summary>
        /// Właściwość określająca nazwę okna
        /// </summary>
        public string NazwaOkna
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
        /// <summary>
        /// Ustawia zawartość comboboxa z wyborem rodzaju komendy.
        /// </summary>
        public string[] Rodzaj { set { cboRodzaj.Items.Clear(); cboRodzaj.Items.AddRange(value); cboRodzaj.SelectedIndex = 0; } }
        public string LabelRodzaj { set { labRodzaj.Text = value; } }
        public string LabelParametr { set { labParam.Text = value; } }
        public string LabelDostep { set { labDostep.Text = value; } }
        public string LabelWartosc { set { labWartosc.Text = value; } }
        public string SelectedParam { get { return cboParametr.Text; } }
        /// <summary>
        /// Spaces become '~', both in free text and in the chosen list value. In limited mode the
        /// index comes from cboWartosc, which btnOK_Click checks against -1 before reading Value.
        /// </summary>
        public string Value
        {
            get
            {
                if (!limitedChoice)
                    return txtWartosc.Text.Replace(' ', '~');
                else
                    return limitedValues[cboWartosc.SelectedIndex].Replace(' ', '~');
            }
        }

        /// <summary>
        /// This relies on the Rodzaj entries being in Config order: Param, Save, Read, Default.
        /// </summary>
        public Config Type { get { return (Config)cboRodzaj.SelectedIndex; } }
        /// <summary>
        /// Returns a new array, so the caller's copy does not change with later edits to
        /// configList.
        /// </summary>
        public string[] CommandList { get { return configList.ToArray(); } }
        #endregion

        #region Zmienne
        /// <summary>
        /// Set from the selected item. When true, cboWartosc is shown and Value reads
        /// limitedValues, which holds raw values without descriptions.
        /// </summary>
        private bool limitedChoice;
        private List<string> limitedValues;
        /// <summary>
        /// Placeholder of the currently selected parameter, used to tell placeholder text from real
        /// input.
        /// </summary>
        string placeholder = string.Empty;
        public string ErrorNoList = string.Empty;
        public string AccessUser = string.Empty;
        public string AccessService = string.Empty;
        public string AccessProducer = string.Empty;
        public string DefaultWarningMsg = string.Empty;
        private List<ConfigItem> parametry;
        private List<string> configList;
        /// <summary>
        /// When false, a single Param command is followed at once by a save command and the dialog
        /// closes. When true, the dialog stays open so more parameters can be queued.
        /// </summary>
        public bool IsRnD;
        #endregion

        #region Konstruktor
        public oknoKonfiguracja(string ok, string anuluj)
        {
            InitializeComponent();
            btnOK.Text = ok; btnAnuluj.Text = anuluj;
            configList = new List<string>();
        }
        #endregion

        #region Wczytanie listy parametrów
        /// <summary>
        /// Access strings are copied into each ConfigItem here, so AccessUser, AccessService and
        /// AccessProducer must be set beforehand.
        /// </summary>
        public void LoadParams(PrinterData daneDrukarki)
        {
            if (File.Exists(GlowneOkno.configFolderName + "params.dat"))//plik z listą poleceń dostępnych
            {
                string[] configLines = File.ReadAllLines(GlowneOkno.configFolderName + "params.dat");

                if (File.Exists(GlowneOkno.configFolderName + "extra_params.dat"))//plik z dodatkową listą poleceń
                {
                    string[] elines = File.ReadAllLines(GlowneOkno.configFolderName + "extra_params.dat");
                    configLines = configLines.Concat(elines).ToArray();
                }

                parametry = new List<ConfigItem>();
                foreach (string line in configLines)
                {
                    parametry.Add(new ConfigItem(daneDrukarki, line, AccessUser, AccessService, AccessProducer));
                }

                cboParametr.Items.Clear();
                // Sorting by name keeps the combo alphabetical. With duplicate names, Find in the
                // selection handler returns whichever match comes first after the sort.
                parametry.Sort((x, y) => x.paramName.CompareTo(y.paramName));
                foreach (ConfigItem item in parametry)
                {
                    if(item.allowed == true)
                    {
                        cboParametr.Items.Add(item.paramName);
                    }
                }
                if (cboParametr.Items.Count > 0)
                {
                    // Setting SelectedIndex raises cboParametr_SelectedIndexChanged, which fills
                    // the access box and the value controls for the preselected entry.
                    cboParametr.SelectedIndex = cboParametr.Items.Count > 1 ? 1 : 0;
                }
            }
            else
            {//Wyślij na błąd
                // Without the list the dialog cannot produce parameter commands, so OK and the
                // kind selector are disabled and the error text is shown in the value box.
                txtWartosc.ReadOnly = true;
                txtWartosc.Text = ErrorNoList;
                btnOK.Enabled = false;
                cboRodzaj.Enabled = false;
            }
        }
        #endregion

        #region Obsługa comboboxa
        /// <summary>
        /// The parameter group is needed only by Param and Read; Save and Default take no
        /// parameter.
        /// </summary>
        private void cboRodzaj_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Type == Config.Param || Type == Config.Read)
            {
                grpParam.Enabled = true;
            }
            else
            {
                grpParam.Enabled = false;
            }
        }
        #endregion

        #region Przyciski OK/ANULUJ
        /// <summary>
        /// Param queues a set-parameter command. Save, Read and Default each queue their command
        /// and close with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Type == Config.Param)
            {
                // Input is rejected silently, leaving the dialog open, if no list value is chosen
                // or the placeholder text is still shown. The placeholder is compared after the
                // same space-to-'~' change that Value applies.
                if (limitedChoice)
                {
                    if (cboWartosc.SelectedIndex == -1)
                    {
                        return;
                    }
                }
                else
                {
                    if (placeholder != string.Empty)
                    {
                        if (Value == placeholder.Replace(' ', '~'))
                        {
                            return;
                        }
                    }
                }
                string tmp = "ESC MFB %s ESC MFB1 <nazwa> LF <wartosc> ESC MFE";
                tmp = tmp.Replace("<nazwa>", this.SelectedParam);
                tmp = tmp.Replace("<wartosc>", this.Value);
                configList.Add(tmp);

                // Setting -1 raises cboParametr_SelectedIndexChanged again, with empty text,
                // before the fields are cleared for the next parameter.
                cboParametr.SelectedIndex = -1;
                txtWartosc.Text = string.Empty;
                txtAccess.Text = string.Empty;
            }
            // The save command is appended both for an explicit Save and after each single
            // parameter when IsRnD is false.
            if (Type == Config.Save || (IsRnD == false && Type == Config.Param))
            {
                string tmp = "ESC MFB %c ESC MFB1 s ESC MFE";
                configList.Add(tmp);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            if (Type == Config.Read)
            {
                string tmp = "ESC MFB %r ESC MFB1 <nazwa> ESC MFE";
                tmp = tmp.Replace("<nazwa>", this.SelectedParam);
                configList.Add(tmp);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            if (Type == Config.Default)
            {
                DialogResult result = MessageBox.Show(DefaultWarningMsg, "", MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                    return;
                string tmp = "ESC MFB %f ESC MFE";
                // Earlier queued commands are discarded, so a confirmed default leaves only this
                // one command in the list.
                configList.Clear();
                configList.Add(tmp);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Also closes the form; any commands already queued stay in configList, but the caller
        /// sees Cancel.
        /// </summary>
        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region Obsluga selecteditemchanged dla comboboxow
        private void cboParametr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // parametry also holds skipped lines with empty names, so an empty selection can match
            // one of those and reset the fields to its empty values.
            if (parametry.Exists(p => p.paramName == cboParametr.Text))
            {
                ConfigItem tmp = parametry.Find(p => p.paramName == cboParametr.Text);
                txtAccess.Text = tmp.access;
                limitedChoice = tmp.limitedValues;
                // Clears the previous parameter's placeholder only if it is still shown unedited,
                // so typed input is kept when switching parameters.
                if (placeholder != string.Empty && txtWartosc.Text == placeholder)
                {
                    txtWartosc.Text = string.Empty;
                    txtWartosc.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
                }
                placeholder = tmp.placeholder;
                if (limitedChoice)
                {
                    limitedValues = tmp.valuesList;
                    cboWartosc.Items.Clear();
                    for (int i = 0; i < tmp.valuesList.Count; i++)
                    {
                        string tmpString = tmp.valuesList[i];
                        // List entries show as "value - description" when a description exists.
                        // The returned Value uses limitedValues, which holds only the raw value.
                        if (tmp.descriptionList[i] != string.Empty)
                        {
                            tmpString += " - " + tmp.descriptionList[i];
                        }
                        cboWartosc.Items.Add(tmpString);
                    }
                }

                if(placeholder != string.Empty)
                {
                    // The placeholder is drawn in a darker grey to set it apart from real input;
                    // txtWartosc_Enter removes it on focus.
                    txtWartosc.ForeColor = Color.FromKnownColor(KnownColor.ControlDarkDark);
                    txtWartosc.Text = placeholder;
                }
            }
            else
            {
                txtAccess.Text = string.Empty;
            }

            // In the else branch above, limitedChoice keeps its previous value, so the visible
            // control stays the same.
            cboWartosc.Visible = limitedChoice;
            txtWartosc.Visible = !limitedChoice;
        }
        #endregion

        #region Obsługa placeholdera
        /// <summary>
        /// Focusing the box removes an unedited placeholder and restores the normal text colour, so
        /// typing does not append to it.
        /// </summary>
        private void txtWartosc_Enter(object sender, EventArgs e)
        {
            if (txtWartosc.Text == placeholder)
            {
                txtWartosc.Text = string.Empty;
                txtWartosc.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
            }
        }
        #endregion
    }
}
