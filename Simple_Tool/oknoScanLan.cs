/*
 * Finds printers on the network and lets the user pick one, returning its IP and a TCP port.
 * Scanning reads the UDP port from its field and asks PrinterLanScan for printers. Each printer
 * becomes a row with IP, model, serial and unique number, and the row's Tag holds the printer's
 * TCP port. Selecting a row copies that port into the TCP field, where the user can still edit it.
 * OK checks that a row is selected and that the TCP text is an integer, then stores the row's IP.
 * The caller reads IP and TcpPort afterwards, and should set the error texts first, because they
 * start empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Okno wyszukiwania drukarek w sieci: zapytanie UDP na porcie UdpPort (Telviro.PrinterLanScan)
    /// i lista drukarek, które odpowiedziały. OK zwraca IP wybranej drukarki i port TCP z pola
    /// (wybór drukarki wpisuje tam jej port).
    /// </summary>
    public class oknoScanLan : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labUdp;
        private System.Windows.Forms.TextBox txtUdp;
        private System.Windows.Forms.Label labTcp;
        private System.Windows.Forms.TextBox txtTcp;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.ListView lvDrukarki;
        private System.Windows.Forms.ColumnHeader colIP;
        private System.Windows.Forms.ColumnHeader colModel;
        private System.Windows.Forms.ColumnHeader colSerial;
        private System.Windows.Forms.ColumnHeader colUnik;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stays empty until OK passes both checks, so after Cancel the caller gets "".
        /// </summary>
        private string _ip = "";
        /// <summary>
        /// These messages are shown as they are; if they are never set, the message boxes come up
        /// blank.
        /// </summary>
        private string _errPortOpen = "";
        private string _errPrinterSelect = "";
        private string _errTcp = "";
        //==========================================================================
                            //WŁASNOŚCI
        //==========================================================================
        public string NazwaOkna { set { Text = value; } }
        public string LabelUDP { set { labUdp.Text = value; } }
        public string LabelTCP { set { labTcp.Text = value; } }
        public string ButtonScan { set { btnScan.Text = value; } }
        public string Err_portOpen { set { _errPortOpen = value; } }
        public string Err_printerSelect { set { _errPrinterSelect = value; } }
        public string Err_tcp { set { _errTcp = value; } }

        /// <summary>
        /// Write-only; the text is parsed only when Scan is clicked.
        /// </summary>
        public string UdpPort { set { txtUdp.Text = value; } }
        public string TcpPort
        {
            // Returns the field text as typed; only btnOK_Click checks that it parses as an int.
            get { return txtTcp.Text; }
            set { txtTcp.Text = value; }
        }
        /// <summary>
        /// IP drukarki wybranej przy OK.
        /// </summary>
        public string IP { get { return _ip; } }
        //==========================================================================
                            //KONSTRUKTOR
        //==========================================================================
        public oknoScanLan(string ok, string anuluj)
        {
            InitializeComponent();
            btnOK.Text = ok;
            btnAnuluj.Text = anuluj;
        }

        /// <summary>
        /// Błędny port UDP albo błąd gniazda kończy się komunikatem Err_portOpen.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            // Clearing first means rows from an earlier scan never mix with the new results.
            lvDrukarki.Items.Clear();
            try
            {
                var skan = new Telviro.PrinterLanScan();
                // Empty or non-numeric text makes int.Parse throw, and that lands in the same
                // catch as a socket error.
                skan.Port = int.Parse(txtUdp.Text);
                foreach (var p in skan.GetPrinters())
                {
                    // The selection handler reads Tag as a string, so a Tag that is null, empty or
                    // not a string leaves the TCP field unchanged.
                    lvDrukarki.Items.Add(new ListViewItem(new string[] { p.IP, p.Model, p.Serial, p.UniqNo }) { Tag = p.TcpPort });
                }
            }
            catch
            {
                // Any exception ends the loop, but the rows added before it stay in the list.
                MessageBox.Show(_errPortOpen);
            }
        }

        /// <summary>
        /// Wybór drukarki wpisuje port TCP, który podała w odpowiedzi.
        /// </summary>
        private void lvDrukarki_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; the event also fires when the
            // selection is cleared, and the count check covers that case.
            if (lvDrukarki.SelectedItems.Count > 0 && !string.IsNullOrEmpty(lvDrukarki.SelectedItems[0].Tag as string))
                txtTcp.Text = (string)lvDrukarki.SelectedItems[0].Tag;
        }

        /// <summary>
        /// Bez wybranej drukarki albo z portem TCP, który nie jest liczbą, okno zostaje otwarte.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Double-clicking the list and pressing Enter, through AcceptButton, also arrive here.
            if (lvDrukarki.SelectedItems.Count == 0)
            {
                MessageBox.Show(_errPrinterSelect);
                return;
            }
            int port;
            // The parsed value is used only as a check; the caller gets the text through TcpPort.
            if (!int.TryParse(txtTcp.Text, out port))
            {
                MessageBox.Show(_errTcp);
                return;
            }
            // An item's Text is its first column, the IP.
            _ip = lvDrukarki.SelectedItems[0].Text;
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
        /// The list uses Details view with full-row, single selection, and a double-click goes to
        /// btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.labUdp = new System.Windows.Forms.Label();
            this.txtUdp = new System.Windows.Forms.TextBox();
            this.labTcp = new System.Windows.Forms.Label();
            this.txtTcp = new System.Windows.Forms.TextBox();
            this.btnScan = new System.Windows.Forms.Button();
            this.lvDrukarki = new System.Windows.Forms.ListView();
            this.colIP = new System.Windows.Forms.ColumnHeader();
            this.colModel = new System.Windows.Forms.ColumnHeader();
            this.colSerial = new System.Windows.Forms.ColumnHeader();
            this.colUnik = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labUdp
            //
            this.labUdp.AutoSize = true;
            this.labUdp.Location = new System.Drawing.Point(12, 9);
            this.labUdp.Name = "labUdp";
            this.labUdp.Size = new System.Drawing.Size(35, 13);
            this.labUdp.Text = "UDP";
            //
            // txtUdp
            //
            this.txtUdp.Location = new System.Drawing.Point(110, 6);
            this.txtUdp.Name = "txtUdp";
            this.txtUdp.Size = new System.Drawing.Size(80, 20);
            this.txtUdp.TabIndex = 0;
            //
            // labTcp
            //
            this.labTcp.AutoSize = true;
            this.labTcp.Location = new System.Drawing.Point(12, 35);
            this.labTcp.Name = "labTcp";
            this.labTcp.Size = new System.Drawing.Size(35, 13);
            this.labTcp.Text = "TCP";
            //
            // txtTcp
            //
            this.txtTcp.Location = new System.Drawing.Point(110, 32);
            this.txtTcp.Name = "txtTcp";
            this.txtTcp.Size = new System.Drawing.Size(80, 20);
            this.txtTcp.TabIndex = 1;
            //
            // btnScan
            //
            this.btnScan.Location = new System.Drawing.Point(256, 4);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(122, 48);
            this.btnScan.TabIndex = 2;
            this.btnScan.Text = "Skanuj";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            //
            // lvDrukarki
            //
            this.lvDrukarki.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colIP,
            this.colModel,
            this.colSerial,
            this.colUnik});
            this.lvDrukarki.FullRowSelect = true;
            this.lvDrukarki.HideSelection = false;
            this.lvDrukarki.Location = new System.Drawing.Point(12, 60);
            this.lvDrukarki.MultiSelect = false;
            this.lvDrukarki.Name = "lvDrukarki";
            this.lvDrukarki.Size = new System.Drawing.Size(366, 150);
            this.lvDrukarki.TabIndex = 3;
            this.lvDrukarki.View = System.Windows.Forms.View.Details;
            this.lvDrukarki.DoubleClick += new System.EventHandler(this.btnOK_Click);
            this.lvDrukarki.SelectedIndexChanged += new System.EventHandler(this.lvDrukarki_SelectedIndexChanged);
            //
            // colIP
            //
            this.colIP.Text = "IP";
            this.colIP.Width = 100;
            //
            // colModel
            //
            this.colModel.Text = "Model";
            this.colModel.Width = 90;
            //
            // colSerial
            //
            this.colSerial.Text = "Serial";
            this.colSerial.Width = 80;
            //
            // colUnik
            //
            this.colUnik.Text = "Nr unik.";
            this.colUnik.Width = 90;
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(134, 218);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnAnuluj
            //
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(256, 218);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(122, 23);
            this.btnAnuluj.TabIndex = 5;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            //
            // oknoScanLan
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(390, 251);
            this.Controls.Add(this.labUdp);
            this.Controls.Add(this.txtUdp);
            this.Controls.Add(this.labTcp);
            this.Controls.Add(this.txtTcp);
            this.Controls.Add(this.btnScan);
            this.Controls.Add(this.lvDrukarki);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoScanLan";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "oknoScanLan";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
