/*
 * A dialog that lists entries of nieudaneWysylki in a two-column read-only grid. The caller sets
 * the array and then calls LoadData, which fills the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MemViewer
{
    public class oknoNieudane : Form
    {
        public string NazwaOkna
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
        public string[] nieudaneWysylki;

        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private DataGridView dgvWysylki;
        private DataGridViewTextBoxColumn nrDoby;
        private DataGridViewTextBoxColumn liczbaNieudanych;

        public oknoNieudane()
        {
            InitializeComponent();
        }

        public void LoadData() {
            // The grid is cleared first, so calling again does not add the rows twice.
            dgvWysylki.Rows.Clear(); 
            // Entries without a space are skipped. Each other entry is split on spaces, and the
            // second token goes to the first column and the first token to the second. For
            // example, "3 12" gives the row 12, 3. Tokens after the second are ignored. A null
            // array throws.
            for (int i = 0; i < nieudaneWysylki.Length; i++) {
                if (nieudaneWysylki[i].Contains(" ")) dgvWysylki.Rows.Add(new object[] { nieudaneWysylki[i].Split(' ')[1], nieudaneWysylki[i].Split(' ')[0]});
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.dgvWysylki = new DataGridView();
            this.nrDoby = new DataGridViewTextBoxColumn();
            this.liczbaNieudanych = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWysylki)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnOK.DialogResult = DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(65, 235);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 23);
            this.btnOK.TabIndex = 21;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // dgvWysylki
            // 
            this.dgvWysylki.AllowUserToAddRows = false;
            this.dgvWysylki.AllowUserToDeleteRows = false;
            this.dgvWysylki.AllowUserToResizeColumns = false;
            this.dgvWysylki.AllowUserToResizeRows = false;
            this.dgvWysylki.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.dgvWysylki.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWysylki.Columns.AddRange(new DataGridViewColumn[] {
                this.nrDoby,
                this.liczbaNieudanych});
            this.dgvWysylki.Location = new System.Drawing.Point(12, 12);
            this.dgvWysylki.Name = "dgvWysylki";
            this.dgvWysylki.RowHeadersVisible = false;
            this.dgvWysylki.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvWysylki.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvWysylki.Size = new System.Drawing.Size(228, 217);
            this.dgvWysylki.TabIndex = 22;
            // 
            // nrDoby
            // 
            this.nrDoby.HeaderText = "Numer Doby";
            this.nrDoby.Name = "nrDoby";
            this.nrDoby.ReadOnly = true;
            this.nrDoby.Resizable = DataGridViewTriState.False;
            this.nrDoby.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // liczbaNieudanych
            // 
            this.liczbaNieudanych.HeaderText = "Nieudane Wysyłki";
            this.liczbaNieudanych.Name = "liczbaNieudanych";
            this.liczbaNieudanych.ReadOnly = true;
            this.liczbaNieudanych.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // oknoNieudane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(251, 261);
            this.Controls.Add(this.dgvWysylki);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoNieudane";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "oknoNieudane";
            ((System.ComponentModel.ISupportInitialize)(this.dgvWysylki)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
