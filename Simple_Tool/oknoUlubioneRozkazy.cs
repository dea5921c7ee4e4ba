/*
 * Lets the user pick or delete lines from a list of favourite commands. The form keeps the
 * caller's List itself, not a copy, and shows each line in a ListBox in the same order. Deleting
 * removes the same index from both, so ListBox positions keep matching list positions. Those
 * deletions stay in the caller's list even if the form is cancelled. OK returns the text before
 * the first ';' of the selected line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Lista ulubionych rozkazów w postaci "rozkaz;opis". OK (lub dwuklik) zwraca w kodRozkazu
    /// rozkaz z wybranej linii, Usuń wyrzuca linię z listy. Po zamknięciu okna wywołujący
    /// zapisuje lista z powrotem do pliku.
    /// </summary>
    public class oknoUlubioneRozkazy : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListBox lstRozkazy;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnUsun;
        private System.Windows.Forms.Button btnAnuluj;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This is the caller's own object; btnUsun_Click changes it in place.
        /// </summary>
        private List<string> _lista;
        private string _kodRozkazu = "";

        /// <summary>
        /// Pusty, gdy nic nie wybrano.
        /// </summary>
        public string kodRozkazu { get { return _kodRozkazu; } }

        public List<string> lista { get { return _lista; } }

        public oknoUlubioneRozkazy(List<string> lista)
        {
            InitializeComponent();
            _lista = lista;
            foreach (string linia in _lista)
                lstRozkazy.Items.Add(linia);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstRozkazy.SelectedIndex >= 0)
                _kodRozkazu = _lista[lstRozkazy.SelectedIndex].Split(';')[0];
            // OK with no selection still returns DialogResult.OK, with kodRozkazu left empty.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnUsun_Click(object sender, EventArgs e)
        {
            int i = lstRozkazy.SelectedIndex;
            if (i < 0) return;
            // Both removals use the same index so the two collections stay aligned, which
            // btnOK_Click relies on when it indexes _lista.
            _lista.RemoveAt(i);
            lstRozkazy.Items.RemoveAt(i);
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

        private void InitializeComponent()
        {
            this.lstRozkazy = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnUsun = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lstRozkazy
            //
            this.lstRozkazy.FormattingEnabled = true;
            this.lstRozkazy.Location = new System.Drawing.Point(12, 12);
            this.lstRozkazy.Name = "lstRozkazy";
            this.lstRozkazy.Size = new System.Drawing.Size(366, 199);
            this.lstRozkazy.TabIndex = 0;
            this.lstRozkazy.DoubleClick += new System.EventHandler(this.btnOK_Click);
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(12, 220);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnUsun
            //
            this.btnUsun.Location = new System.Drawing.Point(134, 220);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new System.Drawing.Size(122, 23);
            this.btnUsun.TabIndex = 2;
            this.btnUsun.Text = "Usuń";
            this.btnUsun.UseVisualStyleBackColor = true;
            this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
            //
            // btnAnuluj
            //
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(256, 220);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(122, 23);
            this.btnAnuluj.TabIndex = 3;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            //
            // oknoUlubioneRozkazy
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(390, 253);
            this.Controls.Add(this.lstRozkazy);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnUsun);
            this.Controls.Add(this.btnAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoUlubioneRozkazy";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ulubione Rozkazy";
            this.ResumeLayout(false);
        }
    }
}
