/*
 * Empty debug form: the designer code sets only its 284×261 client area, font scaling, name and
 * title, and Keyword holds its fixed marker text.
 */
using System.Windows.Forms;

namespace Simple_Tool.DebugUI
{
    /// <summary>
    /// Dodatkowe okno debug, otwierane przyciskiem użytkownika, którego rozkaz to Keyword.
    /// </summary>
    public class AdditionalUI : Form
    {
        public const string Keyword = "#DEBUG_UI#";

        public AdditionalUI()
        {
            InitializeComponent();
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AdditionalUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "AdditionalUI";
            this.Text = "AdditionalUI";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
