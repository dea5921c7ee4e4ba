/*
 * A modal dialog with two date pickers for a start date and an end date. The caller sets the label
 * texts and button captions, shows the form, and after OK reads both dates as strings. The two
 * pickers are independent of each other, so the returned start date may be later than the end
 * date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Okno wyboru zakresu dat do raportów. Daty zwracane są jako tekst dd-MM-yy, tak jak
    /// drukarka przyjmuje je w parametrach raportów (np. Hi, Hk, Hd).
    /// </summary>
    public class oknoDoubleCalendarPicker : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labStart;
        private System.Windows.Forms.Label labStop;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.DateTimePicker dtpStop;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
        private System.ComponentModel.IContainer components = null;
        //==========================================================================
                            //WŁASNOŚCI
        //==========================================================================
        public string LabelStart
        {
            set { labStart.Text = value; }
        }
        public string LabelStop
        {
            set { labStop.Text = value; }
        }
        public string Data_Poczatkowa
        {
            // Only the date part is formatted, as the day and month padded to two digits and a
            // two-digit year. The dashes are literal characters, so they do not change with the
            // culture, and the time of day held in Value is dropped.
            get { return dtpStart.Value.ToString("dd-MM-yy"); }
        }
        public string Data_Koncowa
        {
            get { return dtpStop.Value.ToString("dd-MM-yy"); }
        }
        //==========================================================================
                            //KONSTRUKTOR
        //==========================================================================
        public oknoDoubleCalendarPicker(string ok, string anuluj)
        {
            // InitializeComponent must come first, so that the buttons exist before their captions
            // are replaced.
            InitializeComponent();
            btnOK.Text = ok;
            btnAnuluj.Text = anuluj;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both pickers use the short date format for display only; the returned text uses its own
        /// format, whatever the picker shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.labStart = new System.Windows.Forms.Label();
            this.labStop = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.dtpStop = new System.Windows.Forms.DateTimePicker();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labStart
            //
            this.labStart.AutoSize = true;
            this.labStart.Location = new System.Drawing.Point(12, 9);
            this.labStart.Name = "labStart";
            this.labStart.Size = new System.Drawing.Size(35, 13);
            this.labStart.TabIndex = 4;
            this.labStart.Text = "labStart";
            //
            // labStop
            //
            this.labStop.AutoSize = true;
            this.labStop.Location = new System.Drawing.Point(12, 35);
            this.labStop.Name = "labStop";
            this.labStop.Size = new System.Drawing.Size(35, 13);
            this.labStop.TabIndex = 5;
            this.labStop.Text = "labStop";
            //
            // dtpStart
            //
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStart.Location = new System.Drawing.Point(139, 6);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(122, 20);
            this.dtpStart.TabIndex = 0;
            //
            // dtpStop
            //
            this.dtpStop.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStop.Location = new System.Drawing.Point(139, 32);
            this.dtpStop.Name = "dtpStop";
            this.dtpStop.Size = new System.Drawing.Size(122, 20);
            this.dtpStop.TabIndex = 1;
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(15, 62);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnAnuluj
            //
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(139, 62);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(122, 23);
            this.btnAnuluj.TabIndex = 3;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            //
            // oknoDoubleCalendarPicker
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(273, 95);
            this.Controls.Add(this.labStart);
            this.Controls.Add(this.labStop);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.dtpStop);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoDoubleCalendarPicker";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "oknoDoubleCalendarPicker";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
