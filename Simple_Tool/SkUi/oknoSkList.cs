/*
 * A modal picker for rejected documents. The constructor fills a read-only grid with one row per
 * document, showing its receipt number and issue time. Clicking any cell sets SelectedDoc to the
 * matching document and closes the form with OK. The plain data classes below hold a receipt
 * number and issue time, a wrapper with a list of them, and a record that adds a new issue time.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Simple_Tool.SkUi
{
    public class oknoSkList : Form
    {
        /// <summary>
        /// Holds the caller's list itself, not a copy, so the click lookup sees the same objects
        /// the caller passed.
        /// </summary>
        private List<RejectedDocument> dokumenty;
        public RejectedDocument SelectedDoc;
        private System.ComponentModel.IContainer components;
        private DataGridView dgvList;
        private DataGridViewTextBoxColumn ReciptNo;
        private DataGridViewTextBoxColumn issueDate;

        /// <summary>
        /// Forwards to the form's Text, so setting it after construction replaces the "oknoSkList"
        /// title set in InitializeComponent.
        /// </summary>
        public string NazwaOkna
        {
            get => Text;
            set => Text = value;
        }

        public oknoSkList(List<RejectedDocument> data)
        {
            InitializeComponent();
            dokumenty = data;
            // Rows follow list order, with the receipt number in column 0; the click handler reads
            // it back from there.
            foreach (RejectedDocument doc in dokumenty)
                dgvList.Rows.Add(doc.receiptNumber, doc.issueDateTime.ToString());
        }

        private void dgvList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int a = dgvList.CurrentCell.RowIndex;
            // Column 0 holds the int added by the constructor, so this text matches
            // receiptNumber.ToString() in the lookup below.
            string nrParagonu = dgvList.Rows[a].Cells[0].Value.ToString();
            // Maps the row back by comparing receipt numbers as text. With duplicate numbers, the
            // first document in the list wins. No match leaves SelectedDoc null.
            SelectedDoc = dokumenty.Find(par => par.receiptNumber.ToString() == nrParagonu);
            // Any cell click picks its row and closes with OK; callers read SelectedDoc
            // afterwards.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(oknoSkList));
            dgvList = new DataGridView();
            ReciptNo = new DataGridViewTextBoxColumn();
            issueDate = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvList).BeginInit();
            SuspendLayout();
            //
            // dgvList
            //
            dgvList.AllowUserToAddRows = false;
            dgvList.AllowUserToDeleteRows = false;
            dgvList.AllowUserToResizeColumns = false;
            dgvList.AllowUserToResizeRows = false;
            dgvList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvList.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            dgvList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dgvList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvList.ColumnHeadersVisible = false;
            dgvList.Columns.AddRange(new DataGridViewColumn[] { ReciptNo, issueDate });
            dgvList.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvList.Location = new System.Drawing.Point(12, 12);
            dgvList.MultiSelect = false;
            dgvList.Name = "dgvList";
            dgvList.ReadOnly = true;
            dgvList.RowHeadersVisible = false;
            dgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvList.Size = new System.Drawing.Size(260, 237);
            dgvList.TabIndex = 1;
            dgvList.CellMouseClick += new DataGridViewCellMouseEventHandler(dgvList_CellMouseClick);
            //
            // ReciptNo
            //
            ReciptNo.HeaderText = "Recipt No";
            ReciptNo.Name = "ReciptNo";
            ReciptNo.ReadOnly = true;
            ReciptNo.Width = 129;
            //
            // issueDate
            //
            issueDate.HeaderText = "Date";
            issueDate.Name = "issueDate";
            issueDate.ReadOnly = true;
            issueDate.Width = 129;
            //
            // oknoSkList
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(284, 261);
            Controls.Add(dgvList);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "oknoSkList";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "oknoSkList";
            ((System.ComponentModel.ISupportInitialize)dgvList).EndInit();
            ResumeLayout(false);
        }
    }

    internal class jsonRootRejected
    {
        public List<RejectedDocument> rejectedDocuments { get; set; }
    }

    public class RejectedDocument
    {
        public int receiptNumber { get; set; }

        public System.DateTime issueDateTime { get; set; }
    }

    public class FixedDocumentData
    {
        public int receiptNumber { get; set; }

        public System.DateTime issueDateTime { get; set; }

        public System.DateTime newIssueDateTime { get; set; }

    }
}
