using System;

namespace MemViewer
{
    partial class oknoRaportyZdarzen
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cboZakres = new System.Windows.Forms.ComboBox();
            this.grpNumery = new System.Windows.Forms.GroupBox();
            this.labelNrKoniec = new System.Windows.Forms.Label();
            this.txtNrKoniec = new System.Windows.Forms.TextBox();
            this.labelNrStart = new System.Windows.Forms.Label();
            this.txtNrStart = new System.Windows.Forms.TextBox();
            this.labelZakres = new System.Windows.Forms.Label();
            this.labelTyp = new System.Windows.Forms.Label();
            this.cboTypZdarzen = new System.Windows.Forms.ComboBox();
            this.grpEmpty = new System.Windows.Forms.GroupBox();
            this.grpJPKID = new System.Windows.Forms.GroupBox();
            this.labelJpkKoniec = new System.Windows.Forms.Label();
            this.txtJpkKoniec = new System.Windows.Forms.TextBox();
            this.labelJpkStart = new System.Windows.Forms.Label();
            this.txtJpkStart = new System.Windows.Forms.TextBox();
            this.grpDaty = new System.Windows.Forms.GroupBox();
            this.dtpKoniecTime = new System.Windows.Forms.DateTimePicker();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtpKoniec = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.labelDataKoniec = new System.Windows.Forms.Label();
            this.labelDataStart = new System.Windows.Forms.Label();
            this.grpNumery.SuspendLayout();
            this.grpJPKID.SuspendLayout();
            this.grpDaty.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(143, 186);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(122, 23);
            this.btnAnuluj.TabIndex = 5;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(21, 186);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cboZakres
            // 
            this.cboZakres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZakres.FormattingEnabled = true;
            this.cboZakres.Location = new System.Drawing.Point(117, 6);
            this.cboZakres.Name = "cboZakres";
            this.cboZakres.Size = new System.Drawing.Size(155, 21);
            this.cboZakres.TabIndex = 0;
            this.cboZakres.SelectedIndexChanged += new System.EventHandler(this.cboZakres_SelectedIndexChanged);
            // 
            // grpNumery
            // 
            this.grpNumery.Controls.Add(this.labelNrKoniec);
            this.grpNumery.Controls.Add(this.txtNrKoniec);
            this.grpNumery.Controls.Add(this.labelNrStart);
            this.grpNumery.Controls.Add(this.txtNrStart);
            this.grpNumery.Enabled = false;
            this.grpNumery.Location = new System.Drawing.Point(12, 33);
            this.grpNumery.Name = "grpNumery";
            this.grpNumery.Size = new System.Drawing.Size(260, 101);
            this.grpNumery.TabIndex = 1;
            this.grpNumery.TabStop = false;
            this.grpNumery.Text = "Numery dób fiskalnych";
            this.grpNumery.Visible = false;
            // 
            // labelNrKoniec
            // 
            this.labelNrKoniec.AutoSize = true;
            this.labelNrKoniec.Location = new System.Drawing.Point(6, 48);
            this.labelNrKoniec.Name = "labelNrKoniec";
            this.labelNrKoniec.Size = new System.Drawing.Size(59, 13);
            this.labelNrKoniec.TabIndex = 3;
            this.labelNrKoniec.Text = "Do numeru";
            // 
            // txtNrKoniec
            // 
            this.txtNrKoniec.Location = new System.Drawing.Point(91, 45);
            this.txtNrKoniec.MaxLength = 4;
            this.txtNrKoniec.Name = "txtNrKoniec";
            this.txtNrKoniec.Size = new System.Drawing.Size(100, 20);
            this.txtNrKoniec.TabIndex = 1;
            // 
            // labelNrStart
            // 
            this.labelNrStart.AutoSize = true;
            this.labelNrStart.Location = new System.Drawing.Point(6, 22);
            this.labelNrStart.Name = "labelNrStart";
            this.labelNrStart.Size = new System.Drawing.Size(59, 13);
            this.labelNrStart.TabIndex = 1;
            this.labelNrStart.Text = "Od numeru";
            // 
            // txtNrStart
            // 
            this.txtNrStart.Location = new System.Drawing.Point(91, 19);
            this.txtNrStart.MaxLength = 4;
            this.txtNrStart.Name = "txtNrStart";
            this.txtNrStart.Size = new System.Drawing.Size(100, 20);
            this.txtNrStart.TabIndex = 0;
            // 
            // labelZakres
            // 
            this.labelZakres.AutoSize = true;
            this.labelZakres.Location = new System.Drawing.Point(12, 9);
            this.labelZakres.Name = "labelZakres";
            this.labelZakres.Size = new System.Drawing.Size(89, 13);
            this.labelZakres.TabIndex = 15;
            this.labelZakres.Text = "Zakres Raportów";
            // 
            // labelTyp
            // 
            this.labelTyp.AutoSize = true;
            this.labelTyp.Location = new System.Drawing.Point(12, 143);
            this.labelTyp.Name = "labelTyp";
            this.labelTyp.Size = new System.Drawing.Size(65, 13);
            this.labelTyp.TabIndex = 17;
            this.labelTyp.Text = "Typ zdarzeń";
            // 
            // cboTypZdarzen
            // 
            this.cboTypZdarzen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypZdarzen.FormattingEnabled = true;
            this.cboTypZdarzen.Location = new System.Drawing.Point(12, 159);
            this.cboTypZdarzen.Name = "cboTypZdarzen";
            this.cboTypZdarzen.Size = new System.Drawing.Size(260, 21);
            this.cboTypZdarzen.TabIndex = 3;
            // 
            // grpEmpty
            // 
            this.grpEmpty.Enabled = false;
            this.grpEmpty.Location = new System.Drawing.Point(269, 183);
            this.grpEmpty.Name = "grpEmpty";
            this.grpEmpty.Size = new System.Drawing.Size(260, 101);
            this.grpEmpty.TabIndex = 16;
            this.grpEmpty.TabStop = false;
            // 
            // grpJPKID
            // 
            this.grpJPKID.Controls.Add(this.labelJpkKoniec);
            this.grpJPKID.Controls.Add(this.txtJpkKoniec);
            this.grpJPKID.Controls.Add(this.labelJpkStart);
            this.grpJPKID.Controls.Add(this.txtJpkStart);
            this.grpJPKID.Enabled = false;
            this.grpJPKID.Location = new System.Drawing.Point(5, 211);
            this.grpJPKID.Name = "grpJPKID";
            this.grpJPKID.Size = new System.Drawing.Size(260, 101);
            this.grpJPKID.TabIndex = 4;
            this.grpJPKID.TabStop = false;
            this.grpJPKID.Text = "Numery JPKID";
            this.grpJPKID.Visible = false;
            // 
            // labelJpkKoniec
            // 
            this.labelJpkKoniec.AutoSize = true;
            this.labelJpkKoniec.Location = new System.Drawing.Point(6, 48);
            this.labelJpkKoniec.Name = "labelJpkKoniec";
            this.labelJpkKoniec.Size = new System.Drawing.Size(59, 13);
            this.labelJpkKoniec.TabIndex = 3;
            this.labelJpkKoniec.Text = "Do numeru";
            // 
            // txtJpkKoniec
            // 
            this.txtJpkKoniec.Location = new System.Drawing.Point(91, 45);
            this.txtJpkKoniec.MaxLength = 19;
            this.txtJpkKoniec.Name = "txtJpkKoniec";
            this.txtJpkKoniec.Size = new System.Drawing.Size(100, 20);
            this.txtJpkKoniec.TabIndex = 1;
            // 
            // labelJpkStart
            // 
            this.labelJpkStart.AutoSize = true;
            this.labelJpkStart.Location = new System.Drawing.Point(6, 22);
            this.labelJpkStart.Name = "labelJpkStart";
            this.labelJpkStart.Size = new System.Drawing.Size(59, 13);
            this.labelJpkStart.TabIndex = 1;
            this.labelJpkStart.Text = "Od numeru";
            // 
            // txtJpkStart
            // 
            this.txtJpkStart.Location = new System.Drawing.Point(91, 19);
            this.txtJpkStart.MaxLength = 19;
            this.txtJpkStart.Name = "txtJpkStart";
            this.txtJpkStart.Size = new System.Drawing.Size(100, 20);
            this.txtJpkStart.TabIndex = 0;
            // 
            // grpDaty
            // 
            this.grpDaty.Controls.Add(this.dtpKoniecTime);
            this.grpDaty.Controls.Add(this.dtpStartTime);
            this.grpDaty.Controls.Add(this.dtpKoniec);
            this.grpDaty.Controls.Add(this.dtpStart);
            this.grpDaty.Controls.Add(this.labelDataKoniec);
            this.grpDaty.Controls.Add(this.labelDataStart);
            this.grpDaty.Enabled = false;
            this.grpDaty.Location = new System.Drawing.Point(278, 33);
            this.grpDaty.Name = "grpDaty";
            this.grpDaty.Size = new System.Drawing.Size(260, 101);
            this.grpDaty.TabIndex = 19;
            this.grpDaty.TabStop = false;
            this.grpDaty.Text = "Daty";
            this.grpDaty.Visible = false;
            // 
            // dtpKoniecTime
            // 
            this.dtpKoniecTime.CustomFormat = "HH:mm";
            this.dtpKoniecTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpKoniecTime.Location = new System.Drawing.Point(154, 71);
            this.dtpKoniecTime.Name = "dtpKoniecTime";
            this.dtpKoniecTime.ShowUpDown = true;
            this.dtpKoniecTime.Size = new System.Drawing.Size(83, 20);
            this.dtpKoniecTime.TabIndex = 5;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "HH:mm";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(154, 32);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(83, 20);
            this.dtpStartTime.TabIndex = 4;
            // 
            // dtpKoniec
            // 
            this.dtpKoniec.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpKoniec.Location = new System.Drawing.Point(52, 71);
            this.dtpKoniec.Name = "dtpKoniec";
            this.dtpKoniec.Size = new System.Drawing.Size(96, 20);
            this.dtpKoniec.TabIndex = 1;
            // 
            // dtpStart
            // 
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStart.Location = new System.Drawing.Point(52, 32);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(96, 20);
            this.dtpStart.TabIndex = 0;
            // 
            // labelDataKoniec
            // 
            this.labelDataKoniec.AutoSize = true;
            this.labelDataKoniec.Location = new System.Drawing.Point(6, 55);
            this.labelDataKoniec.Name = "labelDataKoniec";
            this.labelDataKoniec.Size = new System.Drawing.Size(44, 13);
            this.labelDataKoniec.TabIndex = 3;
            this.labelDataKoniec.Text = "Do daty";
            // 
            // labelDataStart
            // 
            this.labelDataStart.AutoSize = true;
            this.labelDataStart.Location = new System.Drawing.Point(6, 16);
            this.labelDataStart.Name = "labelDataStart";
            this.labelDataStart.Size = new System.Drawing.Size(44, 13);
            this.labelDataStart.TabIndex = 1;
            this.labelDataStart.Text = "Od daty";
            // 
            // oknoRaportyZdarzen
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(284, 216);
            this.Controls.Add(this.grpDaty);
            this.Controls.Add(this.grpJPKID);
            this.Controls.Add(this.labelTyp);
            this.Controls.Add(this.cboTypZdarzen);
            this.Controls.Add(this.labelZakres);
            this.Controls.Add(this.grpNumery);
            this.Controls.Add(this.cboZakres);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpEmpty);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoRaportyZdarzen";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "oknoRaportyZdarzen";
            this.grpNumery.ResumeLayout(false);
            this.grpNumery.PerformLayout();
            this.grpJPKID.ResumeLayout(false);
            this.grpJPKID.PerformLayout();
            this.grpDaty.ResumeLayout(false);
            this.grpDaty.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cboZakres;
        private System.Windows.Forms.GroupBox grpNumery;
        private System.Windows.Forms.Label labelZakres;
        private System.Windows.Forms.Label labelNrKoniec;
        private System.Windows.Forms.TextBox txtNrKoniec;
        private System.Windows.Forms.Label labelNrStart;
        private System.Windows.Forms.TextBox txtNrStart;
        private System.Windows.Forms.Label labelTyp;
        private System.Windows.Forms.ComboBox cboTypZdarzen;
        private System.Windows.Forms.GroupBox grpEmpty;
        private System.Windows.Forms.GroupBox grpJPKID;
        private System.Windows.Forms.Label labelJpkKoniec;
        private System.Windows.Forms.TextBox txtJpkKoniec;
        private System.Windows.Forms.Label labelJpkStart;
        private System.Windows.Forms.TextBox txtJpkStart;
        private System.Windows.Forms.GroupBox grpDaty;
        private System.Windows.Forms.DateTimePicker dtpKoniecTime;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.DateTimePicker dtpKoniec;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label labelDataKoniec;
        private System.Windows.Forms.Label labelDataStart;
    }
}
