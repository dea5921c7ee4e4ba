namespace Simple_Tool
{
    partial class LiniaNaglowka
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

        #region Kod generowany przez Projektanta składników


        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartość w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox_format = new System.Windows.Forms.ComboBox();
            this.comboBox_wyrownanie = new System.Windows.Forms.ComboBox();
            this.TextBox_linia = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // comboBox_format
            // 
            this.comboBox_format.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_format.FormattingEnabled = true;
            this.comboBox_format.Location = new System.Drawing.Point(456, 0);
            this.comboBox_format.Name = "comboBox_format";
            this.comboBox_format.Size = new System.Drawing.Size(176, 21);
            this.comboBox_format.TabIndex = 1;
            this.comboBox_format.TabStop = false;
            this.comboBox_format.SelectedIndexChanged += new System.EventHandler(this.comboBox_format_SelectedIndexChanged);
            // 
            // comboBox_wyrownanie
            // 
            this.comboBox_wyrownanie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_wyrownanie.FormattingEnabled = true;
            this.comboBox_wyrownanie.Location = new System.Drawing.Point(634, 0);
            this.comboBox_wyrownanie.Name = "comboBox_wyrownanie";
            this.comboBox_wyrownanie.Size = new System.Drawing.Size(97, 21);
            this.comboBox_wyrownanie.TabIndex = 2;
            this.comboBox_wyrownanie.TabStop = false;
            this.comboBox_wyrownanie.SelectedValueChanged += new System.EventHandler(this.comboBox_wyrownanie_SelectedValueChanged);
            // 
            // TextBox_linia
            // 
            this.TextBox_linia.Font = new System.Drawing.Font("Lucida Console", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBox_linia.Location = new System.Drawing.Point(0, 0);
            this.TextBox_linia.Name = "TextBox_linia";
            this.TextBox_linia.Size = new System.Drawing.Size(454, 21);
            this.TextBox_linia.TabIndex = 0;
            this.TextBox_linia.Leave += new System.EventHandler(this.TextBox_linia_Leave);
            // 
            // LiniaNaglowka
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TextBox_linia);
            this.Controls.Add(this.comboBox_wyrownanie);
            this.Controls.Add(this.comboBox_format);
            this.Name = "LiniaNaglowka";
            this.Size = new System.Drawing.Size(731, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBox_format;
        private System.Windows.Forms.ComboBox comboBox_wyrownanie;
        private System.Windows.Forms.TextBox TextBox_linia;

    }
}
