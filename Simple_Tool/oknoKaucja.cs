/*
 * A modal dialog that gathers a choice from a drop-down list, name, quantity and price fields, and
 * an optional second parameter, plus a command code taken from the chosen item. Callers set the
 * labels and the list, show the form, and after OK read Nazwa, Ilosc, Cena, Textbox, Textbox2 and
 * PolecenieChar. Choosing an item that starts with 'Q' or 'Z' grows the form by 26 pixels and
 * reveals the second parameter row. Other items shrink it back, and para2Set keeps either shift
 * from being applied twice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Okno służące do pobierania wartości
    /// </summary>
    public partial class oknoKaucja : Form
    {
        /// <summary>
        /// Ustawia tytuł okna
        /// </summary>
        public string NazwaOkna { set { Text = value; } }
        /// <summary>
        /// Etykieta 1 combo
        /// </summary>
        public string LabelCombo { set { label_ojw_1.Text = value; } }
        /// <summary>
        /// Etykieta 2
        /// </summary>
        public string LabelTextbox { set { label_ojw_2.Text = value; } }

        /// <summary>
        /// Ustawia label ukrytego pierwszego textboxa
        /// </summary>
        public string LabelTextbox2 { set { labelParam2.Text = value; } }

        /// <summary>
        /// Etykieta 1 textboxa
        /// </summary>
        public string Textbox { get { return textBox_ocw.Text; } set { textBox_ocw.Text = value; } }
        public string Textbox2 { get { return txtParam2.Text; } set { txtParam2.Text = value; } }

        /// <summary>
        /// Adds to any items already present rather than replacing them, then selects the first.
        /// The selection raises the change handler, which sets the layout for that item.
        /// </summary>
        public string[] List { set { comboBox_ocw.Items.AddRange(value); comboBox_ocw.SelectedIndex = 0; } }
        /// <summary>
        /// True while the taller layout with the second parameter row is in effect.
        /// </summary>
        bool para2Set = false;

        public string LabelIlosc { set { labelIlosc.Text = value; } }

        public string LabelCena { set { labelCena.Text = value; } }

        public string LabelNazwa { set { labelNazwa.Text = value; } }

        public string Nazwa { get { return txtNazwa.Text; } set { txtNazwa.Text = value; } }
        public string Ilosc { get { return txtIlosc.Text; } set { txtIlosc.Text = value; } }
        public string Cena { get { return txtCena.Text; } set { txtCena.Text = value; } }
        /// <summary>
        /// Filled only in the OK handler, so read it only after the dialog returns OK.
        /// </summary>
        public String PolecenieChar;
        public oknoKaucja(string ok, string anuluj)
        {
            InitializeComponent();
            button_ocw_OK.Text = ok;
            button_ocw_anuluj.Text = anuluj;

        }

        public void Aktualizuj_Elementy_Okna()
        {

        }

        public void Set2Param()
        {
            if (!para2Set)
            {
                // Form grows by 26 pixels and both buttons move down the same amount, from y=85 to
                // y=111, so they clear the revealed second parameter row.
                Size = new Size(Size.Width, Size.Height + 26);
                button_ocw_OK.Location = new Point(button_ocw_OK.Location.X, button_ocw_OK.Location.Y + 26);
                button_ocw_anuluj.Location = new Point(button_ocw_anuluj.Location.X, button_ocw_anuluj.Location.Y + 26);
                labelParam2.Visible = true;
                txtParam2.Visible = true;
                para2Set = true;
            }
        }

        public void Set1Param()
        {
            if (para2Set)
            {
                Size = new Size(Size.Width, Size.Height - 26);
                button_ocw_OK.Location = new Point(button_ocw_OK.Location.X, button_ocw_OK.Location.Y - 26);
                button_ocw_anuluj.Location = new Point(button_ocw_anuluj.Location.X, button_ocw_anuluj.Location.Y - 26);
                labelParam2.Visible = false;
                txtParam2.Visible = false;
                // Clears the hidden value so a later OK does not return text typed while the row
                // was visible.
                Textbox2 = "";
                para2Set = false;
            }
        }

        private void button_ocw_anuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void button_ocw_OK_Click(object sender, EventArgs e)
        {
            Textbox = textBox_ocw.Text;
            // Appending "" turns the first character into a one-character string. For example,
            // "Q..." gives "Q", and an item such as "+C..." becomes "+C" below.
            PolecenieChar = comboBox_ocw.Text[0] + "";
            //warunek dla plików w postacji +C
            if (PolecenieChar.Equals("+"))
                PolecenieChar += comboBox_ocw.Text[1];

           
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Visualizations
        private void comboBox_ocw_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items beginning with 'Q' or 'Z' need the second parameter; all other items hide it
            // again.
            if (comboBox_ocw.Text[0] == 'Q' || comboBox_ocw.Text[0] == 'Z')
                Set2Param();
            else
                Set1Param();
        }

        #endregion
    }
}
