/*
 * Builds a modal input dialog at run time from an array of field kinds, so callers can ask for
 * several values without designing a form. Assigning InputCollection, or calling AddInput, clears
 * every non-button control and lays out one row per entry, each with an optional caption on the
 * left and an input control named "param" plus its 1-based position. Labels and SpecialCommands
 * hold per-row captions and per-row checkbox commands that the layout and checkbox handler read
 * later. Every setter and getter finds its control by that "param" name and swallows any failure,
 * so a wrong number or control kind does nothing or returns a default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool
{
    public partial class oknoInput : Form
    {
        /// <summary>
        /// Long and short names are paired and handled identically by every switch below. Empty
        /// builds only a caption with no input, leaving a blank row.
        /// </summary>
        public enum Type
        {
            TextBox,
            txt,
            MaskedTextBox,
            mtx,
            ComboBox,
            cbo,
            CheckBox,
            chk,
            CheckBoxInternal,
            chkInt,
            DateTimePicker,
            dtp,
            DatePicker,
            dp,
            TimePicker,
            tp,
            Empty,
            Label,
            RadioButton,
            RadioButtonLeft,
            dtxt,
            IncDecTextbox,
            IncDecDTextbox,
            IncDecTextboxHex,
            IncDecDTextboxHex
        }

        /// <summary>
        /// Window caption, stored directly in the form's Text.
        /// </summary>
        public string NazwaOkna
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// Write-only: assigning rebuilds the whole layout at once, so any values set on earlier
        /// controls are lost.
        /// </summary>
        public Type[] InputCollection
        {
            set
            {
                inputs = value;
                SetInputs();
            }
        }

        private Type[] inputs;

        /// <summary>
        /// Write-only: captions by row index. May be assigned before or after InputCollection,
        /// since both SetInputs and SetLabels read the stored array.
        /// </summary>
        public string[] Labels
        {
            set
            {
                labels = value;
                SetLabels();
            }
        }

        private string[] labels;

        /// <summary>
        /// Write-only: one command string per row, read by the internal checkbox handler through
        /// GetSpecialCommand; assigning it does not rebuild the layout.
        /// </summary>
        public string[] SpecialCommands
        {
            set
            {
                special = value;
            }
        }

        private string[] special;

        /// <summary>
        /// Top-left corner of the first input; row i sits inputSpacing * i pixels lower, and its
        /// caption 97 px further left and 3 px lower.
        /// </summary>
        private Point inputStartLocation = new Point(109, 6);
        private int inputSpacing = 27;
        /// <summary>
        /// Form size with no rows, enough for the OK and cancel buttons; each row adds inputSpacing
        /// to the height.
        /// </summary>
        private int baseHeight = 85;
        private int baseWidth = 287;
        /// <summary>
        /// inputSize is used for text-style boxes, inputSize2 for combo boxes and date/time
        /// pickers.
        /// </summary>
        private Size inputSize = new Size(150, 20);
        private Size inputSize2 = new Size(149, 21);

        /// <summary>
        /// Button captions come from the caller instead of the designer text, and the form starts
        /// at its empty size until inputs are set.
        /// </summary>
        public oknoInput(string ok, string anuluj)
        {
            InitializeComponent();
            this.btnOK.Text = ok;
            this.btnAnuluj.Text = anuluj;
            this.Size = new Size(baseWidth, baseHeight);
        }

        /// <summary>
        /// Narrows every control whose exact type is neither Button nor Label and shifts it right
        /// by the width removed, keeping its right edge fixed. With the default 80, a 150-wide text
        /// box at X 109 becomes 80 wide at X 179. Checkboxes and radio buttons are resized too,
        /// since only the exact Label type is skipped. Call after the inputs exist, as it only
        /// touches controls already on the form.
        /// </summary>
        public void SetNarrow(int width = 80)
        {
            foreach (Control item in this.Controls)
            {
                if (item.GetType() != typeof(System.Windows.Forms.Button) && item.GetType() != typeof(System.Windows.Forms.Label))
                {
                    item.Size = new Size(width, item.Size.Height);
                    item.Location = new System.Drawing.Point(item.Location.X + (inputSize.Width - width), item.Location.Y);
                }
            }
        }

        /// <summary>
        /// Enter then triggers btnOK, whose click handler closes with DialogResult.OK.
        /// </summary>
        public void SetEnterDefaultKey()
        {
            this.AcceptButton = this.btnOK;
        }

        public void SetEscDefaultKey()
        {
            this.AcceptButton = this.btnAnuluj;
        }

        /// <summary>
        /// Rebuilds every row from inputs; a null or empty array leaves the current controls in
        /// place rather than clearing them.
        /// </summary>
        private void SetInputs()
        {
            if (inputs == null) { return; }
            if (inputs.Length == 0) { return; }

            // Removes captions and inputs from any earlier build, so the names "param1",
            // "labParam1" and so on stay unique for Controls.Find.
            ClearInputs();

            for (int i = 0; i < inputs.Length; i++)
            {
                // Checkbox, radio button and Label rows carry their text inside the control
                // itself, so only the other kinds get a separate caption on the left.
                switch (inputs[i])
                {
                    case Type.CheckBox:
                    case Type.chk:
                    case Type.CheckBoxInternal:
                    case Type.chkInt:
                    case Type.Label:
                    case Type.RadioButton:
                    case Type.RadioButtonLeft:
                        break;
                    default:
                        Label lb = new Label();
                        lb.Name = "labParam" + (i + 1).ToString();
                        // The caption defaults to its own name, so a row with no matching entry in
                        // labels still shows "labParam" plus its number.
                        lb.Text = lb.Name;
                        lb.AutoSize = true;
                        lb.Location = inputLabelLocation(i);
                        if (labels != null)
                        {
                            // A labels array shorter than inputs throws here; the catch keeps the
                            // default caption.
                            try { lb.Text = labels[i]; }
                            catch { }
                        }
                        this.Controls.Add(lb);
                        break;
                }

                // Used only to carry the shared name and location into each case below; it is
                // never added to the form.
                Control ctr = new Control();
                ctr.Name = "param" + (i + 1).ToString();
                // Row i sits at Y = 6 + 27 * i, so the third row (i = 2) is at (109, 60) and its
                // caption at (12, 63).
                ctr.Location = inputLocation(i);

                switch (inputs[i])
                {
                    case Type.TextBox:
                    case Type.txt:
                        System.Windows.Forms.TextBox tb = new System.Windows.Forms.TextBox();
                        tb.Location = ctr.Location;
                        tb.Name = ctr.Name;
                        tb.Size = inputSize;
                        this.Controls.Add(tb);
                        break;
                    case Type.dtxt:
                        DoubleTextbox dTxt = new DoubleTextbox();
                        dTxt.Location = ctr.Location;
                        dTxt.Name = ctr.Name;
                        dTxt.Size = inputSize;
                        this.Controls.Add(dTxt);
                        break;
                    case Type.IncDecTextbox:
                        System.Windows.Forms.TextBox IncDecTb = new System.Windows.Forms.TextBox();
                        IncDecTb.Location = ctr.Location;
                        IncDecTb.Name = ctr.Name;
                        IncDecTb.Size = inputSize;
                        // The text box is wrapped in an IncDecFrame and the frame is what gets
                        // added to the form, so lookups by "param" name reach the frame rather
                        // than the box.
                        IncDecFrame IncDec = new IncDecFrame(IncDecTb, false);
                        this.Controls.Add(IncDec);
                        break;
                    case Type.IncDecDTextbox:
                        DoubleTextbox IncDecDTb = new DoubleTextbox();
                        IncDecDTb.Location = ctr.Location;
                        IncDecDTb.Name = ctr.Name;
                        IncDecDTb.Size = inputSize;
                        IncDecFrame IncDecD = new IncDecFrame(IncDecDTb, false);
                        this.Controls.Add(IncDecD);
                        break;
                    case Type.IncDecTextboxHex:
                        IncDecFrame IncDecHex = new IncDecFrame(new System.Windows.Forms.TextBox()
                        {
                            Location = ctr.Location,
                            Name = ctr.Name,
                            Size = inputSize
                        }, false);
                        // Same wrapper as IncDecTextbox, switched to hexadecimal values.
                        IncDecHex.TextValueType = IncDecFrame.ValueType.Hexadecimal;
                        this.Controls.Add(IncDecHex);
                        break;
                    case Type.IncDecDTextboxHex:
                        IncDecFrame IncDecDHex = new IncDecFrame(new DoubleTextbox()
                        {
                            Location = ctr.Location,
                            Name = ctr.Name,
                            Size = inputSize
                        }, false);
                        IncDecDHex.TextValueType = IncDecFrame.ValueType.Hexadecimal;
                        this.Controls.Add(IncDecDHex);
                        break;
                    case Type.ComboBox:
                    case Type.cbo:
                        ComboBox cb = new ComboBox();
                        cb.Location = ctr.Location;
                        cb.Name = ctr.Name;
                        cb.Size = inputSize2;
                        // DropDownList lets the user only pick items; fill them later with
                        // SetComboList.
                        cb.DropDownStyle = ComboBoxStyle.DropDownList;
                        this.Controls.Add(cb);
                        break;
                    case Type.DateTimePicker:
                    case Type.dtp:
                        DateTimePicker dtp = new DateTimePicker();
                        dtp.Location = ctr.Location;
                        dtp.Name = ctr.Name;
                        dtp.Size = inputSize2;
                        dtp.Format = DateTimePickerFormat.Custom;
                        // Custom format shows both date and time; all three picker kinds limit
                        // values to the years 2000 through 2099.
                        dtp.CustomFormat = "dd-MM-yyyy HH:mm";
                        dtp.MaxDate = new DateTime(2099, 12, 31);
                        dtp.MinDate = new DateTime(2000, 1, 1);
                        this.Controls.Add(dtp);
                        break;
                    case Type.DatePicker:
                    case Type.dp:
                        DateTimePicker dp = new DateTimePicker();
                        dp.Location = ctr.Location;
                        dp.Name = ctr.Name;
                        dp.Size = inputSize2;
                        dp.Format = DateTimePickerFormat.Short;
                        dp.MaxDate = new DateTime(2099, 12, 31);
                        dp.MinDate = new DateTime(2000, 1, 1);
                        this.Controls.Add(dp);
                        break;
                    case Type.TimePicker:
                    case Type.tp:
                        DateTimePicker tp = new DateTimePicker();
                        tp.Location = ctr.Location;
                        tp.Name = ctr.Name;
                        tp.Size = inputSize2;
                        tp.Format = DateTimePickerFormat.Time;
                        // ShowUpDown replaces the calendar drop-down with spin buttons, suited to
                        // time-only entry.
                        tp.ShowUpDown = true;
                        tp.MaxDate = new DateTime(2099, 12, 31);
                        tp.MinDate = new DateTime(2000, 1, 1);
                        this.Controls.Add(tp);
                        break;
                    case Type.CheckBox:
                    case Type.chk:
                    case Type.CheckBoxInternal:
                    case Type.chkInt:
                        CheckBox chkBox = new CheckBox();
                        chkBox.Location = ctr.Location;
                        chkBox.Name = ctr.Name;
                        if (labels != null)
                        {
                            try { chkBox.Text = labels[i]; }
                            catch { }
                        }
                        // Only the "Internal" variants hook the handler that enables or disables
                        // other rows when the box is toggled.
                        if (inputs[i] == Type.CheckBoxInternal || inputs[i] == Type.chkInt)
                        {
                            chkBox.CheckedChanged += new EventHandler(chkInput_CheckedChanged);
                        }
                        this.Controls.Add(chkBox);
                        break;
                    case Type.MaskedTextBox:
                    case Type.mtx:
                        MaskedTextBox mtb = new MaskedTextBox();
                        mtb.Location = ctr.Location;
                        mtb.Name = ctr.Name;
                        mtb.Size = inputSize;
                        this.Controls.Add(mtb);
                        break;
                    case Type.Label:
                        Label lb = new Label();
                        lb.Location = ctr.Location;
                        lb.Name = ctr.Name;
                        lb.AutoSize = true;
                        if (labels != null)
                        {
                            try { lb.Text = labels[i]; }
                            catch { }
                        }
                        this.Controls.Add(lb);
                        break;
                    case Type.RadioButton:
                    case Type.RadioButtonLeft:
                        RadioButton rBtn = new RadioButton();
                        rBtn.Location = ctr.Location;
                        rBtn.Name = ctr.Name;
                        rBtn.AutoSize = true;
                        if (labels != null)
                        {
                            try { rBtn.Text = labels[i]; }
                            catch { }
                        }
                        // RadioButtonLeft starts at the caption column instead of the input
                        // column, using the space no caption occupies on that row.
                        if (inputs[i] == Type.RadioButtonLeft)
                        {
                            rBtn.Location = inputLabelLocation(i);
                        }
                        this.Controls.Add(rBtn);
                        break;
                    default:
                        break;
                }
            }

            // Height grows 27 px per row: three inputs give 287 x (85 + 81) = 287 x 166.
            this.Size = new Size(baseWidth, baseHeight + (inputSpacing * inputs.Length));
        }

        /// <summary>
        /// Every control whose exact type is not Button is removed, which keeps the designer's OK
        /// and cancel buttons. Removals are collected first because Controls cannot be changed
        /// while it is being enumerated.
        /// </summary>
        private void ClearInputs()
        {
            List<Control> list = new List<Control>();
            foreach (Control ctr in this.Controls)
            {
                if (ctr.GetType() != typeof(System.Windows.Forms.Button))
                {
                    list.Add(ctr);
                }
            }

            foreach (Control ctr in list)
            {
                this.Controls.Remove(ctr);
            }

            this.Refresh();
        }

        /// <summary>
        /// Updates captions on controls already built, without a rebuild; it does nothing until
        /// both inputs and labels hold entries.
        /// </summary>
        private void SetLabels()
        {
            if (inputs == null) { return; }
            if (inputs.Length == 0) { return; }

            if (labels == null) { return; }
            if (labels.Length == 0) { return; }

            for (int i = 0; i < labels.Length; i++)
            {
                try
                {
                    // The same kind split as in SetInputs decides where the text goes: the
                    // separate "labParam" caption, or the control's own Text for checkbox, radio
                    // button and Label rows.
                    if (inputs[i] != Type.CheckBox && inputs[i] != Type.chk && inputs[i] != Type.CheckBoxInternal && inputs[i] != Type.chkInt && inputs[i] != Type.Label && inputs[i] != Type.RadioButton && inputs[i] != Type.RadioButtonLeft)
                    {
                        // Find returns an empty array when no control matches, and indexing it
                        // throws; the catch skips that row. A labels array longer than inputs also
                        // throws on inputs[i] and is skipped the same way.
                        this.Controls.Find("labParam" + (i + 1).ToString(), false)[0].Text = labels[i];
                    }
                    else
                    {
                        this.Controls.Find("param" + (i + 1).ToString(), false)[0].Text = labels[i];
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Appends one row and rebuilds the entire layout, so all earlier controls are recreated
        /// and their values reset; call it before setting any values.
        /// </summary>
        public void AddInput(Type type)
        {
            if (inputs == null)
            {
                inputs = new Type[1];
            }
            else
            {
                Array.Resize(ref inputs, inputs.Length + 1);
            }

            inputs[inputs.Length - 1] = type;

            SetInputs();
        }

        private System.Drawing.Point inputLocation(int inputNo)
        {
            return new System.Drawing.Point(inputStartLocation.X, inputStartLocation.Y + (inputNo * inputSpacing));
        }

        /// <summary>
        /// Caption point is the input point moved 97 px left and 3 px down; for the first row that
        /// is (12, 9).
        /// </summary>
        private System.Drawing.Point inputLabelLocation(int inputNo)
        {
            System.Drawing.Point p = inputLocation(inputNo);
            p.Offset(-97, 3);
            return p;
        }

        /// <summary>
        /// inputNo is 1-based, matching the "param" names. Does nothing if that control is missing
        /// or not a ComboBox; list replaces any earlier items.
        /// </summary>
        public void SetComboList(int inputNo, string[] list)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                ComboBox cb = ctr as ComboBox;
                if (cb == null) { return; }
                cb.Items.Clear();
                cb.Items.AddRange(list);
            }
            catch
            { }
        }

        /// <summary>
        /// An index outside the item range makes the ComboBox throw, which the catch ignores,
        /// leaving the old selection.
        /// </summary>
        public void SetComboIndex(int inputNo, int index)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                ComboBox cb = ctr as ComboBox;
                if (cb == null) { return; }
                cb.SelectedIndex = index;
            }
            catch
            { }
        }

        /// <summary>
        /// Works on any control kind, since it only sets Text.
        /// </summary>
        public void SetInputText(int inputNo, string text)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                ctr.Text = text;
            }
            catch
            { }
        }

        /// <summary>
        /// Handles both CheckBox and RadioButton; any other control is left unchanged.
        /// </summary>
        public void SetInputChecked(int inputNo, bool value)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                CheckBox cb = ctr as CheckBox;
                if (cb != null)
                {
                    cb.Checked = value;
                }
                RadioButton rb = ctr as RadioButton;
                if (rb != null)
                {
                    rb.Checked = value;
                }
            }
            catch { }
        }

        /// <summary>
        /// A value outside the picker's 2000–2099 range throws in DateTimePicker and is ignored by
        /// the catch.
        /// </summary>
        public void SetInputDateTime(int inputNo, DateTime value)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                DateTimePicker dtp = ctr as DateTimePicker;
                if (dtp == null) { return; }
                dtp.Value = value;
            }
            catch { }
        }

        /// <summary>
        /// Only MaskedTextBox rows accept a mask; other kinds return quietly.
        /// </summary>
        public void SetInputMask(int inputNo, string mask)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                MaskedTextBox mtb = ctr as MaskedTextBox;
                if (mtb == null) { return; }
                mtb.Mask = mask;
            }
            catch { }
        }

        /// <summary>
        /// Also used by chkInput_CheckedChanged to enable or disable rows when an internal checkbox
        /// changes.
        /// </summary>
        public void SetInputEnabled(int inputNo, bool value)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                ctr.Enabled = value;
            }
            catch { }
        }

        /// <summary>
        /// Exact type checks decide which MaxLength to set: a plain TextBox, a DoubleTextbox, or an
        /// IncDecFrame wrapping either.
        /// </summary>
        public void SetTextboxSizeLimit(int inputNo, int value)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                if (ctr.GetType() == typeof(System.Windows.Forms.TextBox))
                {
                    (ctr as System.Windows.Forms.TextBox).MaxLength = value;
                }
                if (ctr.GetType() == typeof(DoubleTextbox))
                {
                    (ctr as DoubleTextbox).MaxLength = value;
                }
                if (ctr.GetType() == typeof(IncDecFrame))
                {
                    (ctr as IncDecFrame).MaxLength = value;
                }
            }
            catch { }
        }

        /// <summary>
        /// True forces upper case, false restores normal casing; the same three exact types as
        /// SetTextboxSizeLimit are handled.
        /// </summary>
        public void SetTextboxUpperCase(int inputNo, bool value)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                if (ctr.GetType() == typeof(System.Windows.Forms.TextBox))
                {
                    (ctr as System.Windows.Forms.TextBox).CharacterCasing = value ? System.Windows.Forms.CharacterCasing.Upper : System.Windows.Forms.CharacterCasing.Normal;
                }
                if (ctr.GetType() == typeof(DoubleTextbox))
                {
                    (ctr as DoubleTextbox).CharacterCasing = value ? System.Windows.Forms.CharacterCasing.Upper : System.Windows.Forms.CharacterCasing.Normal;
                }
                if (ctr.GetType() == typeof(IncDecFrame))
                {
                    (ctr as IncDecFrame).CharacterCasing = value ? System.Windows.Forms.CharacterCasing.Upper : System.Windows.Forms.CharacterCasing.Normal;
                }
            }
            catch { }
        }

        /// <summary>
        /// A width of -1 leaves that part unchanged; heights are fixed at 20. Applies to a
        /// DoubleTextbox row, or to an IncDecFrame whose inner control is one.
        /// </summary>
        public void SetDoubleTextboxSize(int inputNo, int WidthOne = -1, int WidthTwo = -1)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                if (ctr.GetType() == typeof(DoubleTextbox))
                {
                    if (WidthOne != -1)
                    {
                        (ctr as DoubleTextbox).TextOneSize = new Size(WidthOne, 20);
                    }
                    if (WidthTwo != -1)
                    {
                        (ctr as DoubleTextbox).TextTwoSize = new Size(WidthTwo, 20);
                    }
                }
                if (ctr.GetType() == typeof(IncDecFrame) && (ctr as IncDecFrame).InnerControl.GetType() == typeof(DoubleTextbox))
                {
                    if (WidthOne != -1)
                    {
                        ((ctr as IncDecFrame).InnerControl as DoubleTextbox).TextOneSize = new Size(WidthOne, 20);
                    }
                    if (WidthTwo != -1)
                    {
                        ((ctr as IncDecFrame).InnerControl as DoubleTextbox).TextTwoSize = new Size(WidthTwo, 20);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets the maximum length of the first part of a DoubleTextbox, reached directly or
        /// through an IncDecFrame.
        /// </summary>
        public void SetDTxtTextLengthOne(int inputNo, int Length)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                if (ctr.GetType() == typeof(DoubleTextbox))
                {
                    (ctr as DoubleTextbox).TextOneMaxLength = Length;
                }
                if (ctr.GetType() == typeof(IncDecFrame) && (ctr as IncDecFrame).InnerControl.GetType() == typeof(DoubleTextbox))
                {
                    ((ctr as IncDecFrame).InnerControl as DoubleTextbox).TextOneMaxLength = Length;
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets the maximum length of the second part, with the same two routes as
        /// SetDTxtTextLengthOne.
        /// </summary>
        public void SetDTxtTextLengthTwo(int inputNo, int Length)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                if (ctr.GetType() == typeof(DoubleTextbox))
                {
                    (ctr as DoubleTextbox).TextTwoMaxLength = Length;
                }
                if (ctr.GetType() == typeof(IncDecFrame) && (ctr as IncDecFrame).InnerControl.GetType() == typeof(DoubleTextbox))
                {
                    ((ctr as IncDecFrame).InnerControl as DoubleTextbox).TextTwoMaxLength = Length;
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the control's Text, or an empty string if no control has that number; for
        /// pickers this is the formatted text.
        /// </summary>
        public string GetStringParam(int inputNo)
        {
            string tmp = string.Empty;
            try
            {
                tmp = this.Controls.Find("param" + inputNo.ToString(), false)[0].Text;
            }
            catch
            { }
            return tmp;
        }

        /// <summary>
        /// Returns only the first character of the control's text, as a string; empty text or a
        /// missing control gives an empty string.
        /// </summary>
        public string GetStringFirstParam(int inputNo)
        {
            string tmp = string.Empty;
            try
            {
                tmp = GetTextFirst(this.Controls.Find("param" + inputNo.ToString(), false)[0]);
            }
            catch
            { }
            return tmp;
        }

        /// <summary>
        /// False both for an unchecked box and for a row that is missing or is not a CheckBox or
        /// RadioButton, so callers cannot tell these apart.
        /// </summary>
        public bool GetBoolParam(int inputNo)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                CheckBox cb = ctr as CheckBox;
                if (cb != null)
                {
                    return cb.Checked;
                }
                RadioButton rb = ctr as RadioButton;
                if (rb != null)
                {
                    return rb.Checked;
                }
                return false;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// DateTime.MinValue marks a missing row or a non-picker control; a real picker never
        /// returns it because of its 2000 lower bound.
        /// </summary>
        public DateTime GetDateTimeParam(int inputNo)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                DateTimePicker dtp = ctr as DateTimePicker;
                if (dtp == null) { return DateTime.MinValue; }
                return dtp.Value;
            }
            catch { }
            return DateTime.MinValue;
        }

        /// <summary>
        /// -1 both when nothing is selected and when the row is missing or not a ComboBox.
        /// </summary>
        public int GetComboSelectedIndex(int inputNo)
        {
            try
            {
                Control ctr = this.Controls.Find("param" + inputNo.ToString(), false)[0];
                ComboBox cb = ctr as ComboBox;
                if (cb != null)
                {
                    return cb.SelectedIndex;
                }
            }
            catch { }
            return -1;
        }

        /// <summary>
        /// Throws if ctr is null; its caller's catch turns that into an empty result.
        /// </summary>
        private string GetTextFirst(Control ctr)
        {
            if (ctr.Text != string.Empty)
            {
                return ctr.Text[0].ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps a 1-based row number to special[inputNo - 1]; out-of-range numbers and a null array
        /// give an empty string, which matches no command in the handler.
        /// </summary>
        private string GetSpecialCommand(int inputNo)
        {
            if (special == null) { return string.Empty; }
            if ((inputNo - 1) >= special.Length || inputNo < 1) { return string.Empty; }
            return special[inputNo - 1];
        }

        /// <summary>
        /// Recovers the row number from the sender's name, so "param4" gives Id 4; a name that does
        /// not parse leaves Id at 0.
        /// </summary>
        private void chkInput_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb == null) { return; }
            string name = cb.Name.Replace("param", "");
            int Id = -1;
            int.TryParse(name, out Id);

            if (special == null)
            {
                SetInputEnabled(Id - 1, cb.Checked);
                return;
            }

            // Commands not handled by the switch, including an empty string, leave all other rows
            // unchanged.
            string command = GetSpecialCommand(Id);
            switch (command)
            {
                // "all" makes every other row's enabled state follow the checkbox, from 1 through
                // inputs.Length, skipping the checkbox itself.
                case "all":
                    for (int i = 1; i <= inputs.Length; i++)
                    {
                        if (i != Id)
                        {
                            SetInputEnabled(i, cb.Checked);
                        }
                    }
                    break;
                case "allNeg":
                    for (int i = 1; i <= 10; i++)
                    {
                        if (i != Id)
                        {
                            SetInputEnabled(i, !cb.Checked);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The designer sets DialogResult only on the cancel button, so OK sets it here before
        /// closing to tell ShowDialog callers the values are to be read.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Sets Cancel explicitly, matching the DialogResult the designer already gives this
        /// button.
        /// </summary>
        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }
}
