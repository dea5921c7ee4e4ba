/*
 * A modal settings form that edits serial-port parameters, the UDP and TCP ports, and two general
 * switches. Every value passes through string or bool properties that read and write the controls
 * directly, so the controls are the only storage. The caller creates the form with the button
 * captions, fills the port and speed lists with SetCom and SetSpeed, and sets the labels and
 * current values through the properties. It then shows the form and, on OK, reads the same
 * properties back. The combo boxes keep the default DropDown style, so any typed text is accepted
 * and returned unchecked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Okno ustawień programu: port szeregowy (port, prędkość, bity danych i stopu, parzystość),
    /// porty UDP i TCP oraz ustawienia ogólne (ekran startowy, stałe połączenie). Bity stopu i parzystość
    /// mają nazwy typów portu szeregowego ("Two", "None"). Pola list można też wpisać ręcznie,
    /// więc wartość z pliku config.xml spoza listy nie ginie.
    /// </summary>
    public class oknoConfig : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox grpRs;
        private System.Windows.Forms.Label labCom;
        private System.Windows.Forms.Label labSpeed;
        private System.Windows.Forms.Label labDataBits;
        private System.Windows.Forms.Label labStopBits;
        private System.Windows.Forms.Label labParity;
        private System.Windows.Forms.ComboBox cboCom;
        private System.Windows.Forms.ComboBox cboSpeed;
        private System.Windows.Forms.ComboBox cboDataBits;
        private System.Windows.Forms.ComboBox cboStopBits;
        private System.Windows.Forms.ComboBox cboParity;
        private System.Windows.Forms.GroupBox grpEth;
        private System.Windows.Forms.Label labUdp;
        private System.Windows.Forms.Label labTcp;
        private System.Windows.Forms.TextBox txtUdp;
        private System.Windows.Forms.TextBox txtTcp;
        private System.Windows.Forms.GroupBox grpOgolne;
        private System.Windows.Forms.CheckBox chkSplash;
        private System.Windows.Forms.CheckBox chkKeepConnection;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
        private System.ComponentModel.IContainer components = null;
        //==========================================================================
                            //WŁASNOŚCI
        //==========================================================================
        public string NazwaOkna { set { Text = value; } }
        /// <summary>
        /// These are setters only: they change captions and have no getter to read them back.
        /// </summary>
        public string LabCom { set { labCom.Text = value; } }
        public string LabSpeed { set { labSpeed.Text = value; } }
        public string LabDataBits { set { labDataBits.Text = value; } }
        public string LabStopBits { set { labStopBits.Text = value; } }
        public string LabParity { set { labParity.Text = value; } }
        public string LabUdp { set { labUdp.Text = value; } }
        public string LabTcp { set { labTcp.Text = value; } }
        public string Ogolne { set { grpOgolne.Text = value; } }
        public string LabSplash { set { chkSplash.Text = value; } }
        public string LabKeepConnection { set { chkKeepConnection.Text = value; } }

        /// <summary>
        /// Returns whatever text the box shows, whether it was picked from the list or typed in; a
        /// value that is not in Items is still shown and returned as text.
        /// </summary>
        public string RsCom
        {
            get { return cboCom.Text; }
            set { cboCom.Text = value; }
        }
        public string RsSpeed
        {
            get { return cboSpeed.Text; }
            set { cboSpeed.Text = value; }
        }
        public string RsDataBits
        {
            get { return cboDataBits.Text; }
            set { cboDataBits.Text = value; }
        }
        public string RsStopBits
        {
            get { return cboStopBits.Text; }
            set { cboStopBits.Text = value; }
        }
        public string RsParity
        {
            get { return cboParity.Text; }
            set { cboParity.Text = value; }
        }
        /// <summary>
        /// Port numbers are kept as raw text, and the box accepts any characters, so conversion and
        /// range checks are left to whoever reads this value.
        /// </summary>
        public string EthUdp
        {
            get { return txtUdp.Text; }
            set { txtUdp.Text = value; }
        }
        public string EthTcp
        {
            get { return txtTcp.Text; }
            set { txtTcp.Text = value; }
        }
        public bool OgolneSplash
        {
            get { return chkSplash.Checked; }
            set { chkSplash.Checked = value; }
        }
        public bool OgolneKeepConnection
        {
            get { return chkKeepConnection.Checked; }
            set { chkKeepConnection.Checked = value; }
        }
        //==========================================================================
                            //KONSTRUKTOR
        //==========================================================================
        public oknoConfig(string ok, string anuluj)
        {
            InitializeComponent();
            btnOK.Text = ok;
            btnAnuluj.Text = anuluj;
        }

        /// <summary>
        /// Lista portów COM dostępnych w systemie.
        /// </summary>
        public void SetCom(string[] ports)
        {
            // Clearing first makes repeated calls replace the list instead of appending to it; an
            // empty array leaves the list empty.
            cboCom.Items.Clear();
            cboCom.Items.AddRange(ports);
        }

        /// <summary>
        /// Lista prędkości, ta sama co w oknie głównym.
        /// </summary>
        public void SetSpeed(ComboBox.ObjectCollection items)
        {
            cboSpeed.Items.Clear();
            // Items are copied one by one instead of sharing the collection, because an
            // ObjectCollection belongs to its own ComboBox. Both boxes end up referring to the
            // same item objects.
            foreach (object item in items)
                cboSpeed.Items.Add(item);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets the caller of ShowDialog see OK.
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
        /// The fixed list items for data bits, stop bits and parity are filled here, while the port
        /// and speed lists come later from SetCom and SetSpeed. The window has a fixed size and
        /// opens centered on its parent.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpRs = new System.Windows.Forms.GroupBox();
            this.labCom = new System.Windows.Forms.Label();
            this.labSpeed = new System.Windows.Forms.Label();
            this.labDataBits = new System.Windows.Forms.Label();
            this.labStopBits = new System.Windows.Forms.Label();
            this.labParity = new System.Windows.Forms.Label();
            this.cboCom = new System.Windows.Forms.ComboBox();
            this.cboSpeed = new System.Windows.Forms.ComboBox();
            this.cboDataBits = new System.Windows.Forms.ComboBox();
            this.cboStopBits = new System.Windows.Forms.ComboBox();
            this.cboParity = new System.Windows.Forms.ComboBox();
            this.grpEth = new System.Windows.Forms.GroupBox();
            this.labUdp = new System.Windows.Forms.Label();
            this.labTcp = new System.Windows.Forms.Label();
            this.txtUdp = new System.Windows.Forms.TextBox();
            this.txtTcp = new System.Windows.Forms.TextBox();
            this.grpOgolne = new System.Windows.Forms.GroupBox();
            this.chkSplash = new System.Windows.Forms.CheckBox();
            this.chkKeepConnection = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.grpRs.SuspendLayout();
            this.grpEth.SuspendLayout();
            this.grpOgolne.SuspendLayout();
            this.SuspendLayout();
            //
            // grpRs
            //
            this.grpRs.Controls.Add(this.labCom);
            this.grpRs.Controls.Add(this.cboCom);
            this.grpRs.Controls.Add(this.labSpeed);
            this.grpRs.Controls.Add(this.cboSpeed);
            this.grpRs.Controls.Add(this.labDataBits);
            this.grpRs.Controls.Add(this.cboDataBits);
            this.grpRs.Controls.Add(this.labStopBits);
            this.grpRs.Controls.Add(this.cboStopBits);
            this.grpRs.Controls.Add(this.labParity);
            this.grpRs.Controls.Add(this.cboParity);
            this.grpRs.Location = new System.Drawing.Point(12, 6);
            this.grpRs.Name = "grpRs";
            this.grpRs.Size = new System.Drawing.Size(249, 154);
            this.grpRs.TabIndex = 0;
            this.grpRs.TabStop = false;
            this.grpRs.Text = "RS232";
            //
            // labCom
            //
            this.labCom.AutoSize = true;
            this.labCom.Location = new System.Drawing.Point(6, 22);
            this.labCom.Name = "labCom";
            this.labCom.Size = new System.Drawing.Size(35, 13);
            this.labCom.Text = "Port";
            //
            // cboCom
            //
            this.cboCom.Location = new System.Drawing.Point(127, 19);
            this.cboCom.Name = "cboCom";
            this.cboCom.Size = new System.Drawing.Size(110, 21);
            this.cboCom.TabIndex = 0;
            //
            // labSpeed
            //
            this.labSpeed.AutoSize = true;
            this.labSpeed.Location = new System.Drawing.Point(6, 49);
            this.labSpeed.Name = "labSpeed";
            this.labSpeed.Size = new System.Drawing.Size(35, 13);
            this.labSpeed.Text = "Speed";
            //
            // cboSpeed
            //
            this.cboSpeed.Location = new System.Drawing.Point(127, 46);
            this.cboSpeed.Name = "cboSpeed";
            this.cboSpeed.Size = new System.Drawing.Size(110, 21);
            this.cboSpeed.TabIndex = 1;
            //
            // labDataBits
            //
            this.labDataBits.AutoSize = true;
            this.labDataBits.Location = new System.Drawing.Point(6, 76);
            this.labDataBits.Name = "labDataBits";
            this.labDataBits.Size = new System.Drawing.Size(35, 13);
            this.labDataBits.Text = "Data bits";
            //
            // cboDataBits
            //
            this.cboDataBits.Items.AddRange(new object[] { "5", "6", "7", "8" });
            this.cboDataBits.Location = new System.Drawing.Point(127, 73);
            this.cboDataBits.Name = "cboDataBits";
            this.cboDataBits.Size = new System.Drawing.Size(110, 21);
            this.cboDataBits.TabIndex = 2;
            //
            // labStopBits
            //
            this.labStopBits.AutoSize = true;
            this.labStopBits.Location = new System.Drawing.Point(6, 103);
            this.labStopBits.Name = "labStopBits";
            this.labStopBits.Size = new System.Drawing.Size(35, 13);
            this.labStopBits.Text = "Stop bits";
            //
            // cboStopBits
            //
            this.cboStopBits.Items.AddRange(new object[] { "One", "OnePointFive", "Two" });
            this.cboStopBits.Location = new System.Drawing.Point(127, 100);
            this.cboStopBits.Name = "cboStopBits";
            this.cboStopBits.Size = new System.Drawing.Size(110, 21);
            this.cboStopBits.TabIndex = 3;
            //
            // labParity
            //
            this.labParity.AutoSize = true;
            this.labParity.Location = new System.Drawing.Point(6, 130);
            this.labParity.Name = "labParity";
            this.labParity.Size = new System.Drawing.Size(35, 13);
            this.labParity.Text = "Parity";
            //
            // cboParity
            //
            this.cboParity.Items.AddRange(new object[] { "None", "Odd", "Even", "Mark", "Space" });
            this.cboParity.Location = new System.Drawing.Point(127, 127);
            this.cboParity.Name = "cboParity";
            this.cboParity.Size = new System.Drawing.Size(110, 21);
            this.cboParity.TabIndex = 4;
            //
            // grpEth
            //
            this.grpEth.Controls.Add(this.labUdp);
            this.grpEth.Controls.Add(this.txtUdp);
            this.grpEth.Controls.Add(this.labTcp);
            this.grpEth.Controls.Add(this.txtTcp);
            this.grpEth.Location = new System.Drawing.Point(12, 166);
            this.grpEth.Name = "grpEth";
            this.grpEth.Size = new System.Drawing.Size(249, 73);
            this.grpEth.TabIndex = 1;
            this.grpEth.TabStop = false;
            this.grpEth.Text = "Ethernet";
            //
            // labUdp
            //
            this.labUdp.AutoSize = true;
            this.labUdp.Location = new System.Drawing.Point(6, 22);
            this.labUdp.Name = "labUdp";
            this.labUdp.Size = new System.Drawing.Size(35, 13);
            this.labUdp.Text = "UDP";
            //
            // txtUdp
            //
            this.txtUdp.Location = new System.Drawing.Point(127, 19);
            this.txtUdp.Name = "txtUdp";
            this.txtUdp.Size = new System.Drawing.Size(110, 20);
            this.txtUdp.TabIndex = 0;
            //
            // labTcp
            //
            this.labTcp.AutoSize = true;
            this.labTcp.Location = new System.Drawing.Point(6, 48);
            this.labTcp.Name = "labTcp";
            this.labTcp.Size = new System.Drawing.Size(35, 13);
            this.labTcp.Text = "TCP";
            //
            // txtTcp
            //
            this.txtTcp.Location = new System.Drawing.Point(127, 45);
            this.txtTcp.Name = "txtTcp";
            this.txtTcp.Size = new System.Drawing.Size(110, 20);
            this.txtTcp.TabIndex = 1;
            //
            // grpOgolne
            //
            this.grpOgolne.Controls.Add(this.chkSplash);
            this.grpOgolne.Controls.Add(this.chkKeepConnection);
            this.grpOgolne.Location = new System.Drawing.Point(12, 245);
            this.grpOgolne.Name = "grpOgolne";
            this.grpOgolne.Size = new System.Drawing.Size(249, 69);
            this.grpOgolne.TabIndex = 2;
            this.grpOgolne.TabStop = false;
            this.grpOgolne.Text = "grpOgolne";
            //
            // chkSplash
            //
            this.chkSplash.AutoSize = true;
            this.chkSplash.Location = new System.Drawing.Point(9, 19);
            this.chkSplash.Name = "chkSplash";
            this.chkSplash.TabIndex = 0;
            this.chkSplash.Text = "Splash";
            this.chkSplash.UseVisualStyleBackColor = true;
            //
            // chkKeepConnection
            //
            this.chkKeepConnection.AutoSize = true;
            this.chkKeepConnection.Location = new System.Drawing.Point(9, 42);
            this.chkKeepConnection.Name = "chkKeepConnection";
            this.chkKeepConnection.TabIndex = 1;
            this.chkKeepConnection.Text = "Keep connection";
            this.chkKeepConnection.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(15, 322);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnAnuluj
            //
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(139, 322);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(122, 23);
            this.btnAnuluj.TabIndex = 4;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            //
            // oknoConfig
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(273, 355);
            this.Controls.Add(this.grpRs);
            this.Controls.Add(this.grpEth);
            this.Controls.Add(this.grpOgolne);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoConfig";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "oknoConfig";
            this.grpRs.ResumeLayout(false);
            this.grpRs.PerformLayout();
            this.grpEth.ResumeLayout(false);
            this.grpEth.PerformLayout();
            this.grpOgolne.ResumeLayout(false);
            this.grpOgolne.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
