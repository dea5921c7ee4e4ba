namespace Simple_Tool
{
    partial class oknoKaucja
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(oknoKaucja));
            this.button_ocw_anuluj = new System.Windows.Forms.Button();
            this.button_ocw_OK = new System.Windows.Forms.Button();
            this.comboBox_ocw = new System.Windows.Forms.ComboBox();
            this.label_ojw_1 = new System.Windows.Forms.Label();
            this.txtParam2 = new System.Windows.Forms.TextBox();
            this.labelParam2 = new System.Windows.Forms.Label();
            this.txtCena = new System.Windows.Forms.TextBox();
            this.labelCena = new System.Windows.Forms.Label();
            this.txtIlosc = new System.Windows.Forms.TextBox();
            this.labelIlosc = new System.Windows.Forms.Label();
            this.labelNazwa = new System.Windows.Forms.Label();
            this.txtNazwa = new System.Windows.Forms.TextBox();
            this.label_ojw_2 = new System.Windows.Forms.Label();
            this.textBox_ocw = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button_ocw_anuluj
            // 
            this.button_ocw_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_ocw_anuluj.Location = new System.Drawing.Point(139, 85);
            this.button_ocw_anuluj.Name = "button_ocw_anuluj";
            this.button_ocw_anuluj.Size = new System.Drawing.Size(122, 23);
            this.button_ocw_anuluj.TabIndex = 3;
            this.button_ocw_anuluj.Text = "Anuluj";
            this.button_ocw_anuluj.UseVisualStyleBackColor = true;
            this.button_ocw_anuluj.Click += new System.EventHandler(this.button_ocw_anuluj_Click);
            // 
            // button_ocw_OK
            // 
            this.button_ocw_OK.Location = new System.Drawing.Point(15, 85);
            this.button_ocw_OK.Name = "button_ocw_OK";
            this.button_ocw_OK.Size = new System.Drawing.Size(122, 23);
            this.button_ocw_OK.TabIndex = 2;
            this.button_ocw_OK.Text = "OK";
            this.button_ocw_OK.UseVisualStyleBackColor = true;
            this.button_ocw_OK.Click += new System.EventHandler(this.button_ocw_OK_Click);
            // 
            // comboBox_ocw
            // 
            this.comboBox_ocw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ocw.FormattingEnabled = true;
            this.comboBox_ocw.Location = new System.Drawing.Point(86, 6);
            this.comboBox_ocw.Name = "comboBox_ocw";
            this.comboBox_ocw.Size = new System.Drawing.Size(175, 21);
            this.comboBox_ocw.TabIndex = 0;
            this.comboBox_ocw.SelectedIndexChanged += new System.EventHandler(this.comboBox_ocw_SelectedIndexChanged);
            // 
            // label_ojw_1
            // 
            this.label_ojw_1.AutoSize = true;
            this.label_ojw_1.Location = new System.Drawing.Point(12, 9);
            this.label_ojw_1.Name = "label_ojw_1";
            this.label_ojw_1.Size = new System.Drawing.Size(35, 13);
            this.label_ojw_1.TabIndex = 19;
            this.label_ojw_1.Text = "label1";
            // 
            // txtParam2
            // 
            this.txtParam2.Location = new System.Drawing.Point(86, 111);
            this.txtParam2.Name = "txtParam2";
            this.txtParam2.Size = new System.Drawing.Size(175, 20);
            this.txtParam2.TabIndex = 20;
            this.txtParam2.Visible = false;
            // 
            // labelParam2
            // 
            this.labelParam2.AutoSize = true;
            this.labelParam2.Location = new System.Drawing.Point(12, 114);
            this.labelParam2.Name = "labelParam2";
            this.labelParam2.Size = new System.Drawing.Size(35, 13);
            this.labelParam2.TabIndex = 21;
            this.labelParam2.Text = "label2";
            this.labelParam2.Visible = false;
            // 
            // txtCena
            // 
            this.txtCena.Location = new System.Drawing.Point(183, 59);
            this.txtCena.Name = "txtCena";
            this.txtCena.Size = new System.Drawing.Size(78, 20);
            this.txtCena.TabIndex = 25;
            // 
            // labelCena
            // 
            this.labelCena.AutoSize = true;
            this.labelCena.Location = new System.Drawing.Point(145, 62);
            this.labelCena.Name = "labelCena";
            this.labelCena.Size = new System.Drawing.Size(32, 13);
            this.labelCena.TabIndex = 27;
            this.labelCena.Text = "Cena";
            // 
            // txtIlosc
            // 
            this.txtIlosc.Location = new System.Drawing.Point(86, 59);
            this.txtIlosc.Name = "txtIlosc";
            this.txtIlosc.Size = new System.Drawing.Size(53, 20);
            this.txtIlosc.TabIndex = 23;
            // 
            // labelIlosc
            // 
            this.labelIlosc.AutoSize = true;
            this.labelIlosc.Location = new System.Drawing.Point(14, 62);
            this.labelIlosc.Name = "labelIlosc";
            this.labelIlosc.Size = new System.Drawing.Size(29, 13);
            this.labelIlosc.TabIndex = 26;
            this.labelIlosc.Text = "Ilość";
            // 
            // labelNazwa
            // 
            this.labelNazwa.AutoSize = true;
            this.labelNazwa.Location = new System.Drawing.Point(14, 36);
            this.labelNazwa.Name = "labelNazwa";
            this.labelNazwa.Size = new System.Drawing.Size(40, 13);
            this.labelNazwa.TabIndex = 24;
            this.labelNazwa.Text = "Nazwa";
            // 
            // txtNazwa
            // 
            this.txtNazwa.Location = new System.Drawing.Point(86, 33);
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.Size = new System.Drawing.Size(175, 20);
            this.txtNazwa.TabIndex = 22;
            // 
            // label_ojw_2
            // 
            this.label_ojw_2.AutoSize = true;
            this.label_ojw_2.Location = new System.Drawing.Point(12, 100);
            this.label_ojw_2.Name = "label_ojw_2";
            this.label_ojw_2.Size = new System.Drawing.Size(35, 13);
            this.label_ojw_2.TabIndex = 14;
            this.label_ojw_2.Text = "label2";
            this.label_ojw_2.Visible = false;
            // 
            // textBox_ocw
            // 
            this.textBox_ocw.Location = new System.Drawing.Point(86, 97);
            this.textBox_ocw.Name = "textBox_ocw";
            this.textBox_ocw.Size = new System.Drawing.Size(175, 20);
            this.textBox_ocw.TabIndex = 1;
            this.textBox_ocw.Visible = false;
            // 
            // oknoKaucja
            // 
            this.AcceptButton = this.button_ocw_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_ocw_anuluj;
            this.ClientSize = new System.Drawing.Size(284, 116);
            this.Controls.Add(this.txtCena);
            this.Controls.Add(this.labelCena);
            this.Controls.Add(this.txtIlosc);
            this.Controls.Add(this.labelIlosc);
            this.Controls.Add(this.labelNazwa);
            this.Controls.Add(this.txtNazwa);
            this.Controls.Add(this.label_ojw_1);
            this.Controls.Add(this.comboBox_ocw);
            this.Controls.Add(this.button_ocw_anuluj);
            this.Controls.Add(this.button_ocw_OK);
            this.Controls.Add(this.textBox_ocw);
            this.Controls.Add(this.label_ojw_2);
            this.Controls.Add(this.txtParam2);
            this.Controls.Add(this.labelParam2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoKaucja";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OKNO_COMBO_WARTOSC";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_ocw_anuluj;
        private System.Windows.Forms.Button button_ocw_OK;
        private System.Windows.Forms.ComboBox comboBox_ocw;
        private System.Windows.Forms.Label label_ojw_1;
        private System.Windows.Forms.TextBox txtParam2;
        private System.Windows.Forms.Label labelParam2;
        private System.Windows.Forms.TextBox txtCena;
        private System.Windows.Forms.Label labelCena;
        private System.Windows.Forms.TextBox txtIlosc;
        private System.Windows.Forms.Label labelIlosc;
        private System.Windows.Forms.Label labelNazwa;
        private System.Windows.Forms.TextBox txtNazwa;
        private System.Windows.Forms.Label label_ojw_2;
        private System.Windows.Forms.TextBox textBox_ocw;
    }
}
