/*
 * A modal dialog that collects a choice from a drop-down list, one or two text values, and a short
 * command code taken from the chosen item. Callers set the title, labels and list through the
 * properties, show the form, and after an OK result read Textbox, Textbox2, ComboIndex and
 * CommandChar. Filling the list selects its first item, and the change handler then shows or hides
 * the second text row. It does this by growing or shrinking the form by 26 pixels, with para2Set
 * recording which layout is active.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Okno służące do pobierania wartości
    /// </summary>
    public partial class OKNO_COMBO_WARTOSC : Form
    {
        public string NazwaOkna 
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string LabelCombo 
        {
            get { return labCbo1.Text; }
            set { labCbo1.Text = value; } 
        }

        public string LabelTextbox 
        {
            get { return labTxt1.Text; }
            set { labTxt1.Text = value; } 
        }

        public string LabelTextbox2 
        {
            get { return labTxt2.Text; }
            set { labTxt2.Text = value; } 
        }

        public string Textbox 
        {
            get { return txtParam1.Text; }
            set { txtParam1.Text = value; } 
        }

        public string Textbox2 
        {
            get { return txtParam2.Text; }
            set { txtParam2.Text = value; } 
        }

        /// <summary>
        /// Write-only; replaces all items and selects the first, which raises the selection handler
        /// so the second row matches the new first item.
        /// </summary>
        public string[] ComboList 
        {
            set 
            {
                cboParam1.Items.Clear();
                cboParam1.Items.AddRange(value);
                cboParam1.SelectedIndex = 0;
            }
        }

        public int ComboIndex { get { return cboParam1.SelectedIndex; } }

        /// <summary>
        /// True while the taller two-field layout is active; it guards Set2Param and Set1Param so
        /// the 26-pixel shift is applied or undone only once.
        /// </summary>
        bool para2Set = false;

        /// <summary>
        /// Assigned only when OK is pressed, so after Cancel it keeps its earlier value, which is
        /// null on a new form.
        /// </summary>
        public string CommandChar;

        public OKNO_COMBO_WARTOSC(string ok, string anuluj)
        {
            InitializeComponent();
            btnOk.Text = ok;
            btnCancel.Text = anuluj;
            // Clears the placeholder label texts from the layout until callers set their own.
            labCbo1.Text = "";
            labTxt1.Text = "";
        }

        public void Set2Param()
        {
            if(!para2Set)
            {
                Size = new Size(Size.Width, Size.Height + 26);
                // Buttons move down by the same 26 pixels the form grew, from y=59 to y=85, so
                // they no longer cover the revealed row at y=59.
                btnOk.Location = new Point(btnOk.Location.X, btnOk.Location.Y + 26);
                btnCancel.Location = new Point(btnCancel.Location.X, btnCancel.Location.Y + 26);
                labTxt2.Visible = true;
                txtParam2.Visible = true;
                para2Set = true;
            }
        }

        public void Set1Param()
        {
            if(para2Set)
            {
                Size = new Size(Size.Width, Size.Height - 26);
                btnOk.Location = new Point(btnOk.Location.X, btnOk.Location.Y - 26);
                btnCancel.Location = new Point(btnCancel.Location.X, btnCancel.Location.Y - 26);
                labTxt2.Visible = false;
                txtParam2.Visible = false;
                // Clears the hidden value so a later OK does not return text typed while the row
                // was visible.
                Textbox2 = "";
                para2Set = false;
            }
        }
     
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SetCommandChar();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Visualizations
        private void cboParam1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items beginning with 'Q' or 'Z' need a second value; every other item uses one.
            if (this.cboParam1.Text[0] == 'Q' || this.cboParam1.Text[0] == 'Z')
                Set2Param();
            else
                Set1Param();
        }

        private void SetCommandChar()
        {
            CommandChar = string.Empty;
            // With no selection the code stays empty instead of indexing into an empty string.
            if(cboParam1.Text != string.Empty)
            {
                // Example: "Q..." gives "Q", while "+C..." gives "+C" through the check below.
                CommandChar = cboParam1.Text[0].ToString();
                //warunek dla plików w postacji +C
                if (CommandChar.Equals("+"))
                    CommandChar += cboParam1.Text[1];
            }
        }

        #endregion
    }
}
