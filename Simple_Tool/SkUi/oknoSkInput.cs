/*
 * A reusable input dialog whose layout is picked at run time. The caller builds it with the two
 * button captions, then calls one Set* method. That method hides every input, stacks the chosen
 * controls in a numbered column, resizes the window and records the mode. Labels, combo items and
 * ParamN values are set after that. Once the dialog closes, ParamN is read back, and each ParamN
 * getter maps the number to a different control depending on the mode. The ParamN setters also
 * route by mode, so they act on whichever layout was chosen last. The constructor selects the
 * Receipt layout by default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool.SkUi
{
    public partial class oknoSkInput : Form
    {
        /// <summary>
        /// Screen position of input slot 1, matching the designer position of txtParam1; every
        /// other slot is placed relative to it.
        /// </summary>
        Point inputStartLocation = new Point(109, 6);
        /// <summary>
        /// Vertical step in pixels between stacked input slots, used for both placement and window
        /// height.
        /// </summary>
        int inputSpacing = 27;
        /// <summary>
        /// Window height with no input slots, covering the title bar and the bottom-anchored
        /// OK/Anuluj buttons; each slot adds inputSpacing to it.
        /// </summary>
        int baseHeight = 85;
        int baseWidth = 287;
        /// <summary>
        /// Set only by the Set* methods. All ParamN getters and setters and both checkbox handlers
        /// branch on it.
        /// </summary>
        InputMode currentMode;
        //ustawienia


        public string NazwaOkna { get { return this.Text; } set { this.Text = value; } }
        /// <summary>
        /// Label texts are write-only and tied to slot numbers, not controls: labParamN sits beside
        /// whatever control occupies slot N in the current layout.
        /// </summary>
        public string LabParam1 { set { labParam1.Text = value; } }
        public string LabParam2 { set { labParam2.Text = value; } }
        public string LabParam3 { set { labParam3.Text = value; } }
        public string LabParam4 { set { labParam4.Text = value; } }
        public string LabParam5 { set { labParam5.Text = value; } }
        public string LabParam6 { set { labParam6.Text = value; } }
        public string LabParam7 { set { labParam7.Text = value; } }
        public string LabParam8 { set { labParam8.Text = value; } }
        public string LabParam9 { set { labParam9.Text = value; } }
        public string LabParam10 { set { labParam10.Text = value; } }
        

        //wartosci
        public string Param1
        {
            // In most modes ParamN is the Nth non-checkbox field in the layout. Param1 is the text
            // box in slot 1, or the first letter of the combo where the combo comes first.
            get
            {
                // Any mode not listed, such as DateTime or FixDoc's pickers, yields an empty
                // string rather than a control value.
                switch (currentMode)
                {
                    case InputMode.Receipt:
                    case InputMode.Invoice:
                    case InputMode.ReturnLine:
                    case InputMode.Payment:
                    case InputMode.Mail:
                    case InputMode.Adress:
                    case InputMode.GPS:
                    case InputMode.LoacationOther:
                    case InputMode.Return:
                    case InputMode.FixDoc:
                    case InputMode.SingleText:
                    case InputMode.UnsentDocs:
                        return txtParam1.Text;
                    case InputMode.PayInOut:
                    case InputMode.SingleCombo:
                        // Only the first character of the combo text is returned; with the
                        // designer items, "B (08.00%)" gives "B".
                        return GetTextFirst(cboParam1);
                    default:
                        return string.Empty;
                }
            }
            // Only text-box slots can be written; in PayInOut and SingleCombo the assignment is
            // silently ignored.
            set
            {
                switch (currentMode)
                {
                    case InputMode.Receipt:
                    case InputMode.Invoice:
                    case InputMode.ReturnLine:
                    case InputMode.Payment:
                    case InputMode.Mail:
                    case InputMode.Adress:
                    case InputMode.GPS:
                    case InputMode.LoacationOther:
                    case InputMode.Return:
                    case InputMode.FixDoc:
                    case InputMode.SingleText:
                    case InputMode.UnsentDocs:
                        txtParam1.Text = value;
                        break;
                }
            }
        }
        /// <summary>
        /// PayInOut lays out cboParam1 first and txtParam1 second, so Param2 reads txtParam1 there,
        /// while Receipt and Return read the combo letter in slot 2.
        /// </summary>
        public string Param2
        {
            get
            {
                switch (currentMode)
                {
                    case InputMode.Invoice:
                    case InputMode.ReturnLine:
                    case InputMode.Payment:
                    case InputMode.Mail:
                    case InputMode.Adress:
                    case InputMode.GPS:
                    case InputMode.LoacationOther:
                    case InputMode.UnsentDocs:
                        return txtParam2.Text;
                    case InputMode.PayInOut:
                         return txtParam1.Text;
                    case InputMode.Receipt:
                    case InputMode.Return:
                        return GetTextFirst(cboParam1);
                    default:
                        return string.Empty;
                }
            }
            // Mirrors the getter for text boxes only; combo-backed modes ignore writes, and combo
            // choices must go through ParamValuesCombo1.
            set
            {
                switch (currentMode)
                {
                    case InputMode.Invoice:
                    case InputMode.ReturnLine:
                    case InputMode.Payment:
                    case InputMode.Mail:
                    case InputMode.Adress:
                    case InputMode.GPS:
                    case InputMode.LoacationOther:
                    case InputMode.UnsentDocs:
                        txtParam2.Text = value;
                        break;
                    case InputMode.PayInOut:
                        txtParam1.Text = value;
                        break;
                }
            }
        }

        /// <summary>
        /// In UnsentDocs the first picker is returned as "dd.MM.yyyy;HH:mm:ss", with a semicolon
        /// between the date and time parts. In PayInOut it is the first letter of cboParam2.
        /// </summary>
        public string Param3
        {
            get
            {
                switch (currentMode)
                {
                    case InputMode.ReturnLine:
                    case InputMode.Mail:
                    case InputMode.Adress:
                    case InputMode.GPS:
                    case InputMode.LoacationOther:
                        return txtParam3.Text;

                    case InputMode.PayInOut:
                        return GetTextFirst(cboParam2);
                    case InputMode.Receipt:
                    case InputMode.Return:
                        return txtParam2.Text;
                    case InputMode.Invoice:
                    case InputMode.Payment:
                        return GetTextFirst(cboParam1);
                    case InputMode.UnsentDocs:
                        return dtpParam1.Value.ToString("dd.MM.yyyy;HH:mm:ss");
                    default:
                        return string.Empty;
                }
            }
            // Receipt and Return shift by one because slot 2 holds cboParam1, so Param3 lands in
            // txtParam2.
            set
            {
                switch (currentMode)
                {
                    case InputMode.Receipt:
                    case InputMode.Return:
                        txtParam2.Text = value;
                        break;
                    case InputMode.ReturnLine:
                    case InputMode.Mail:
                    case InputMode.Adress:
                    case InputMode.GPS:
                    case InputMode.LoacationOther:
                        txtParam3.Text = value;
                        break;
                }
            }
        }
        public string Param4
        {
            // UnsentDocs returns the second picker here: the checkbox between the two pickers is
            // skipped in the ParamN numbering.
            get
            {
                switch (currentMode)
                {

                    case InputMode.ReturnLine:
                    case InputMode.Mail:
                    case InputMode.Adress:
                    case InputMode.GPS:
                        return txtParam4.Text;
                    case InputMode.PayInOut:
                        return txtParam2.Text;
                    case InputMode.Receipt:
                    case InputMode.Payment:
                    case InputMode.Return:
                        return txtParam3.Text;
                    case InputMode.Invoice:
                        // Yields the first letter of cboParam2, or empty when the combo has no
                        // text or its first character is whitespace.
                        return  !string.IsNullOrWhiteSpace(GetTextFirst(cboParam2)) ? GetTextFirst(cboParam2) : string.Empty;
                    case InputMode.UnsentDocs:
                        return dtpParam2.Value.ToString("dd.MM.yyyy;HH:mm:ss");
                    default:
                        return string.Empty;
                }
            }
            // Covers the same text-box slots as the getter. Invoice and UnsentDocs, which read a
            // combo or picker, ignore writes.
            set
            {
                switch (currentMode)
                {
                    case InputMode.Receipt:
                    case InputMode.Payment:
                    case InputMode.Return:
                        txtParam3.Text = value;
                        break;
                    case InputMode.ReturnLine:
                    case InputMode.Mail:
                    case InputMode.Adress:
                    case InputMode.GPS:
                        txtParam4.Text = value;
                        break;
                    case InputMode.PayInOut:
                        txtParam2.Text = value;
                        break;
                }
            }
        }
        public string Param5
        {
            // Receipt returns the first picker even when SetReceipt(true) has hidden it, since the
            // mode alone decides which control is read.
            get
            {
                switch (currentMode)
                {
                    case InputMode.Receipt:
                        return dtpParam1.Value.ToString("dd.MM.yyyy;HH:mm:ss");
                    case InputMode.Adress:
                        return txtParam5.Text;
                    case InputMode.Mail:
                        // Unlike the other combo reads, Mail returns the full combo text rather
                        // than its first letter.
                        return cboParam1.Text;
                    case InputMode.ReturnLine:
                        return GetTextFirst(cboParam1);
                    case InputMode.PayInOut:
                        return txtParam3.Text;
                    case InputMode.Invoice:
                        return txtParam3.Text;
                    default:
                        return string.Empty;
                }
            }
            // Only Mail accepts a value here, assigning the combo text directly.
            set
            {
                switch (currentMode)
                {
                    case InputMode.Mail:
                        cboParam1.Text = value;
                        break;
                }
            }
        }
        public string Param6
        {
            // Mail has four text boxes before its combo, so from Param6 onward its values sit one
            // text box lower: Param6 reads txtParam5.
            get
            {
                switch (currentMode)
                {
                    case InputMode.Adress:
                        return txtParam6.Text;
                    case InputMode.Mail:
                        return txtParam5.Text;
                    case InputMode.ReturnLine:
                        return GetTextFirst(cboParam2);
                    case InputMode.Invoice:
                        return GetTextFirst(cboParam3);
                    default:
                        return string.Empty;
                }
            }
            set
            {
                switch (currentMode)
                {
                    case InputMode.Mail:
                        txtParam5.Text = value;
                        break;
                }
            }
        }
        /// <summary>
        /// Invoice places cboParam3 in slot 6, so Param7 falls to txtParam4; Adress keeps a
        /// one-to-one slot mapping.
        /// </summary>
        public string Param7
        {
            get
            {
                switch (currentMode)
                {
                    case InputMode.Adress:
                        return txtParam7.Text;
                    case InputMode.Mail:
                        return txtParam6.Text;
                    case InputMode.Invoice:
                        return txtParam4.Text;
                    default:
                        return string.Empty;
                }
            }
            set
            {
                switch (currentMode)
                {
                    case InputMode.Mail:
                        txtParam6.Text = value;
                        break;
                }
            }
        }
        /// <summary>
        /// Only Invoice and Mail have an eighth value; setting is limited to Mail.
        /// </summary>
        public string Param8
        {
            get
            {
                switch (currentMode)
                {
                    case InputMode.Invoice:
                        return txtParam5.Text;
                    case InputMode.Mail:
                        return txtParam7.Text;
                    default:
                        return string.Empty;
                }
            }
            set
            {
                switch (currentMode)
                {
                    case InputMode.Mail:
                        txtParam7.Text = value;
                        break;
                }
            }
        }
        /// <summary>
        /// For Invoice the first picker is returned in the same "dd.MM.yyyy;HH:mm:ss" form as the
        /// other date parameters.
        /// </summary>
        public string Param9
        {
            get
            {
                switch (currentMode)
                {
                    case InputMode.Invoice:
                         return dtpParam1.Value.ToString("dd.MM.yyyy;HH:mm:ss");
                    case InputMode.Mail:
                         return txtParam8.Text;
                    default:
                        return string.Empty;
                }
            }
            set
            {
                switch (currentMode)
                {
                    case InputMode.Mail:
                        txtParam8.Text = value;
                        break;
                }
            }
        }
        /// <summary>
        /// No mode maps a tenth value, so this is always an empty string and has no setter.
        /// </summary>
        public string Param10
        {
            get
            {
                switch (currentMode)
                {
                    default:
                        return string.Empty;
                }
            }
        }
        /// <summary>
        /// Replaces the combo's items and selects the first, so value must hold at least one item;
        /// otherwise index 0 cannot be selected.
        /// </summary>
        public string[] ParamValuesCombo1 { set { cboParam1.Items.Clear();  cboParam1.Items.AddRange(value); cboParam1.SelectedIndex = 0; } }
        public string[] ParamValuesCombo2 { set { cboParam2.Items.Clear(); cboParam2.Items.AddRange(value);  cboParam2.SelectedIndex = 0; } }
        public string[] ParamValuesCombo3 { set { cboParam3.Items.Clear(); cboParam3.Items.AddRange(value);  cboParam3.SelectedIndex = 0; } }
        public string[] ParamValuesCombo4 { set { cboParam4.Items.Clear(); cboParam4.Items.AddRange(value);  cboParam4.SelectedIndex = 0; } }
        /// <summary>
        /// Raw DateTime access to the pickers. This is the only way to read a date in DateTime and
        /// FixDoc modes, whose ParamN getters give no date. Assigned values must lie within the
        /// designer's MinDate and MaxDate.
        /// </summary>
        public DateTime ParamValueDtp1 { get { return dtpParam1.Value; } set { dtpParam1.Value = value; } }
        public DateTime ParamValueDtp2 { get { return dtpParam2.Value; } set { dtpParam2.Value = value; } }
        /// <summary>
        /// Lets the caller disable a picker or the first text box while keeping it visible.
        /// </summary>
        public bool ParamDtp1Enable { set { dtpParam1.Enabled = value; } }
        public bool ParamTxt1Enable { set { txtParam1.Enabled = value; } }


        /// <summary>
        /// Assigning a different value raises CheckedChanged, so in UnsentDocs mode this also
        /// enables or disables dtpParam1.
        /// </summary>
        public bool Chk1Param
        {
            get
            {
                return chkParam1.Checked;
            }
            set
            {
                chkParam1.Checked = value;
            }
        }
        public string Chk1ParamText
        {
            get
            {
                return chkParam1.Text;
            }
            set
            {
                chkParam1.Text = value;
            }
        }
        /// <summary>
        /// Same as Chk1Param but for the second checkbox, which controls dtpParam2 in UnsentDocs
        /// mode.
        /// </summary>
        public bool Chk2Param
        {
            get
            {
                return chkParam2.Checked;
            }
            set
            {
                chkParam2.Checked = value;
            }
        }
        public string Chk2ParamText
        {
            get
            {
                return chkParam2.Text;
            }
            set
            {
                chkParam2.Text = value;
            }
        }
        /// <summary>
        /// The two strings replace the designer captions of OK and Anuluj. SetReceipt runs last so
        /// the form starts with a defined layout and mode, which ParamN setters depend on.
        /// </summary>
        public oknoSkInput(string ok, string anuluj)
        {
            InitializeComponent();
            btnOK.Text = ok;
            btnAnuluj.Text = anuluj;
            SetReceipt();
        }
        /// <summary>
        /// With noDate the picker is skipped, so the checkbox moves up to slot 5 and takes
        /// labParam5. Slot 6 gives a window height of 85 + 27*6 = 247; slot 5 gives 220.
        /// </summary>
        public void SetReceipt(bool noDate = false)
        {
            hideInputs();
            alignInput(txtParam1, 1);
            alignInput(cboParam1, 2);
            alignInput(txtParam2, 3);
            alignInput(txtParam3, 4);
            if (!noDate)
            {
                alignInput(dtpParam1, 5);
                alignInput(chkParam1, 6);
            }
            else
            {
                alignInput(chkParam1, 5);
            }
            currentMode = InputMode.Receipt;
        }
        /// <summary>
        /// Same Receipt mode as SetReceipt but without txtParam3 or the picker, so Param4 and
        /// Param5 still read those hidden controls.
        /// </summary>
        public void SetReceiptLite()
        {
            hideInputs();
            alignInput(txtParam1, 1);
            alignInput(cboParam1, 2);
            alignInput(txtParam2, 3);
            alignInput(chkParam1, 4);
            currentMode = InputMode.Receipt;
        }
        /// <summary>
        /// Same four slots as SetReceiptLite, but the Return mode changes which values the ParamN
        /// accessors expose.
        /// </summary>
        public void SetReturn()
        {
             hideInputs();
             alignInput(txtParam1, 1);
             alignInput(cboParam1, 2);
             alignInput(txtParam2, 3);
             alignInput(chkParam1, 4);
             currentMode = InputMode.Return;
        }
        /// <summary>
        /// Ten slots, the most of any layout. The checkbox in slot 10 shows labParam10 and makes
        /// the window 85 + 270 = 355 pixels high.
        /// </summary>
        public void SetInvoiceFull()
        {
            hideInputs();
            alignInput(txtParam1, 1);
            alignInput(txtParam2, 2);
            alignInput(cboParam1, 3);
            alignInput(cboParam2, 4);
            alignInput(txtParam3, 5);
            alignInput(cboParam3, 6);
            alignInput(txtParam4, 7);
            alignInput(txtParam5, 8);
            alignInput(dtpParam1, 9);
            alignInput(chkParam1, 10);
            currentMode = InputMode.Invoice;
        }
        /// <summary>
        /// Stops after txtParam4 and the checkbox while keeping Invoice mode, so Param8 and Param9
        /// still read the hidden txtParam5 and picker.
        /// </summary>
        public void SetInvoiceLite()
        {
            hideInputs();
            alignInput(txtParam1, 1);
            alignInput(txtParam2, 2);
            alignInput(cboParam1, 3);
            alignInput(cboParam2, 4);
            alignInput(txtParam3, 5);
            alignInput(cboParam3, 6);
            alignInput(txtParam4, 7);
            alignInput(chkParam1, 8); currentMode = InputMode.Invoice;
        }

        /// <summary>
        /// The combo comes first here, which is why the PayInOut cases shift every text box one
        /// ParamN higher than its own number.
        /// </summary>
        public void SetPayInOut()
        {
            hideInputs();
            alignInput(cboParam1, 1);
            alignInput(txtParam1, 2);
            alignInput(txtParam2, 3);
            alignInput(txtParam3, 4);
            alignInput(chkParam1, 5);
            currentMode = InputMode.PayInOut;
        }
        /// <summary>
        /// The two combos come last, read back as the first letters through Param5 and Param6.
        /// </summary>
        public void SetReturnLine()
        {
            hideInputs();
            alignInput(txtParam1, 1);
            alignInput(txtParam2, 2);
            alignInput(txtParam3, 3);
            alignInput(txtParam4, 4);
            alignInput(cboParam1, 5);
            alignInput(cboParam2, 6);
            currentMode = InputMode.ReturnLine;
        }
        public void SetPayment()
        {
            hideInputs();
            alignInput(txtParam1, 1);
            alignInput(txtParam2, 2);
            alignInput(cboParam1, 3);
            alignInput(txtParam3, 4);
            currentMode = InputMode.Payment;
        }
        /// <summary>
        /// The combo sits between two groups of four text boxes; Param5 reads and writes its full
        /// text.
        /// </summary>
        public void SetMail()
        {
            hideInputs();
            alignInput(txtParam1, 1);
            alignInput(txtParam2, 2);
            alignInput(txtParam3, 3);
            alignInput(txtParam4, 4);
            alignInput(cboParam1, 5);
            alignInput(txtParam5, 6);
            alignInput(txtParam6, 7);
            alignInput(txtParam7, 8);
            alignInput(txtParam8, 9);
            currentMode = InputMode.Mail;
        }
        /// <summary>
        /// Seven text boxes in order, so Param1 to Param7 map directly to txtParam1 to txtParam7.
        /// </summary>
        public void SetAdres()
        {
            hideInputs();
            alignInput(txtParam1, 1);
            alignInput(txtParam2, 2);
            alignInput(txtParam3, 3);
            alignInput(txtParam4, 4);
            alignInput(txtParam5, 5);
            alignInput(txtParam6, 6);
            alignInput(txtParam7, 7);
            currentMode = InputMode.Adress;
        }
        public void SetGPS()
        {
            hideInputs();
            alignInput(txtParam1, 1);
            alignInput(txtParam2, 2);
            alignInput(txtParam3, 3);
            alignInput(txtParam4, 4);
            currentMode = InputMode.GPS;
        }
        public void SetLocationOther()
        {
            hideInputs();
            alignInput(txtParam1, 1);
            alignInput(txtParam2, 2);
            alignInput(txtParam3, 3);
            currentMode = InputMode.LoacationOther;
        }
        /// <summary>
        /// No ParamN getter handles DateTime mode, so the chosen value must be read through
        /// ParamValueDtp1.
        /// </summary>
        public void SetDateTime()
        {
            hideInputs();
            alignInput(dtpParam1, 1);
            currentMode = InputMode.DateTime;
        }
        public void SetSingleCombo()
        {
            hideInputs();
            alignInput(cboParam1, 1);
            currentMode = InputMode.SingleCombo;
        }
        /// <summary>
        /// Only Param1 maps to a control in FixDoc; both dates are read through ParamValueDtp1 and
        /// ParamValueDtp2.
        /// </summary>
        public void SetFixDoc()
        {
            hideInputs();
            alignInput(txtParam1, 1);
            alignInput(dtpParam1, 2);
            alignInput(dtpParam2, 3);
            currentMode = InputMode.FixDoc;
        }
        public void SetSingleText()
        {
            hideInputs();
            alignInput(txtParam1, 1);
            currentMode = InputMode.SingleText;
        }
        /// <summary>
        /// Each picker is followed by its checkbox. In this mode the checkbox handlers tie each
        /// picker's Enabled to its box whenever the box changes.
        /// </summary>
        public void SetUnsentDocs()
        {
            hideInputs();
            alignInput(txtParam1, 1);
            alignInput(txtParam2, 2);
            alignInput(dtpParam1, 3);
            alignInput(chkParam1, 4);
            alignInput(dtpParam2, 5);
            alignInput(chkParam2, 6);
            currentMode = InputMode.UnsentDocs;
        }

        /// <summary>
        /// Slots are 1-based. Slot 1 gives (109, 6) and slot 4 gives (109, 6 + 3*27) = (109, 87).
        /// </summary>
        private Point inputLocation(int inputNo)
        {
            inputNo--;
            return new Point(inputStartLocation.X, inputStartLocation.Y + inputNo * inputSpacing);
        }
        /// <summary>
        /// Moves the control into the slot, gives it the slot number as tab order and shows it. The
        /// window is then resized for that slot number, so each Set* method lists its slots in
        /// ascending order and the last call sets the final height.
        /// </summary>
        private void alignInput(Control ctr, int inputNo)
        {
            ctr.Location = inputLocation(inputNo);
            ctr.TabIndex = inputNo;
            ctr.Visible = true;
            // Width is fixed. Height grows with the slot number, and the bottom-anchored buttons
            // move with the bottom edge.
            this.Size = new Size(baseWidth, baseHeight + inputSpacing * inputNo);
            try
            {
                // Shows the label named after the slot number and places it 97 pixels left and 3
                // pixels down. For slot 2 that is (12, 36). If no such label exists, indexing the
                // empty result throws and the catch leaves the slot without a label.
                this.Controls.Find("labParam" + inputNo.ToString(), false)[0].Visible = true;
                this.Controls.Find("labParam" + inputNo.ToString(), false)[0].Location = new Point(ctr.Location.X - 97, ctr.Location.Y + 3);
            }
            catch { }
        }
        /// <summary>
        /// Hides all labels and inputs so the next layout starts blank. The buttons are not touched
        /// and stay visible.
        /// </summary>
        private void hideInputs()
        {
            this.labParam1.Visible = false;
            this.labParam2.Visible = false;
            this.labParam3.Visible = false;
            this.labParam4.Visible = false;
            this.labParam5.Visible = false;
            this.labParam6.Visible = false;
            this.labParam7.Visible = false;
            this.labParam8.Visible = false;
            this.labParam9.Visible = false;
            this.labParam10.Visible = false;
            this.cboParam1.Visible = false;
            this.cboParam2.Visible = false;
            this.cboParam3.Visible = false;
            this.cboParam4.Visible = false;
            this.txtParam1.Visible = false;
            this.txtParam2.Visible = false;
            this.txtParam3.Visible = false;
            this.txtParam4.Visible = false;
            this.txtParam5.Visible = false;
            this.txtParam6.Visible = false;
            this.txtParam7.Visible = false;
            this.txtParam8.Visible = false;
            this.txtParam9.Visible = false;
            this.txtParam10.Visible = false;
            this.dtpParam1.Visible = false;
            this.dtpParam2.Visible = false;
            this.chkParam1.Visible = false;
            this.chkParam2.Visible = false;


        }
        /// <summary>
        /// Returns the first character of the control's text, or an empty string when there is no
        /// text.
        /// </summary>
        private string GetTextFirst(Control ctr)
        {
            if (ctr.Text != string.Empty)
                return ctr.Text[0].ToString();
            else return string.Empty;
        }
        /// <summary>
        /// Only UnsentDocs links this checkbox to dtpParam1. In other modes the box is a plain flag
        /// read through Chk1Param.
        /// </summary>
        private void chkParam1_CheckedChanged(object sender, EventArgs e)
        {
            switch (currentMode)
            {
                case InputMode.UnsentDocs:
                    dtpParam1.Enabled = chkParam1.Checked;
                    break;
            }
        }

        private void chkParam2_CheckedChanged(object sender, EventArgs e)
        {
            switch (currentMode)
            {
                case InputMode.UnsentDocs:
                    dtpParam2.Enabled = chkParam2.Checked;
                    break;
            }
        }
        /// <summary>
        /// Setting DialogResult before Close lets the caller of ShowDialog see OK and then read the
        /// ParamN values.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Reports Cancel to ShowDialog; the designer also gives the button DialogResult.Cancel.
        /// </summary>
        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// One value per Set* layout; SetReceipt and SetReceiptLite share Receipt, as do both
        /// invoice layouts. Receipt is the enum's default value.
        /// </summary>
        private enum InputMode
        {
            Receipt,
            Invoice,
            PayInOut,
            ReturnLine,
            Payment,
            Mail,
            Adress,
            GPS,
            LoacationOther,
            DateTime,
            SingleCombo,
            Return,
            FixDoc,
            SingleText,
            UnsentDocs
        }

    }
}
