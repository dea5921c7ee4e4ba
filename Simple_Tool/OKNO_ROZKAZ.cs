/*
 * Dialog for typing a free-form command, with a menu of recent commands and optional favourites
 * kept in a text file. The caller sets ListaRozkazow, Rozkaz and Error, calls
 * Aktualizuj_Elementy_Okna, and after DialogResult.OK reads the processed command from Rozkaz. OK
 * passes the text through parseRozkaz, which turns spaces inside apostrophe pairs into '~' and
 * returns an empty string for an odd apostrophe count; in that case the Error text is shown and
 * the dialog stays open. The favourites buttons appear only when the constructor's RD flag is set,
 * and they read and rewrite one entry per line in a file named GlowneOkno.configFolderName
 * followed by "fav".
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
namespace Simple_Tool
{
	/// <summary>
	/// Okno do wysylania swobodnego rozkazu do sterownika.
	/// </summary>
	public class OKNO_ROZKAZ : System.Windows.Forms.Form
	{
		#region Controls
		private string _rozkaz;
		private string _formatError;
		/// <summary>
		/// Recent commands; this must be non-null before Aktualizuj_Elementy_Okna runs, because its
		/// loop reads Length.
		/// </summary>
		private string[] _listaRozkazow;
		private System.Windows.Forms.Button button_anuluj;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.TextBox textBox_rozkaz;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button button_ostatnieRozkazy;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Rozkazy;

		public string[] ListaRozkazow {get{return _listaRozkazow;}set{_listaRozkazow= value;}}
		public string Error {set{_formatError = value;}}
		public string Rozkaz
		{
			get{return _rozkaz;}
			set{_rozkaz = value;}
		}
		#endregion
		/// <summary>
		/// Ladowanie okna z argumentami.
		/// </summary>
		/// <param name="ok">przycisk Ok</param>
		/// <param name="anuluj">przycisk Anuluj</param>
		/// <param name="ostatnie">przycisk Ostatnie</param>
		/// <param name="RD">czy pokazac przyciski ulubionych rozkazow</param>
		public OKNO_ROZKAZ(string ok, string anuluj, string ostatnie, bool RD)
		{
			InitializeComponent();
			button_OK.Text = ok;
			button_anuluj.Text = anuluj;
			button_ostatnieRozkazy.Text = ostatnie;
			// The form is widened from 439 to 507 pixels so the favourites column at x=417 fits.
			this.btnFavorites.Visible = RD;
            this.btnAddFav.Visible = RD;
            if (RD)
                this.Size = new System.Drawing.Size(507, 148);
            else
                this.Size = new System.Drawing.Size(439, 148);
		}

		/// <summary>
		/// Jezeli dodalem nowe pola do aktualizacji to powinny one znajdowac sie w tej metodzie.
		/// Ta metoda sluzy do aktualizowania wszystkich elementow okna.
		/// </summary>
		public void Aktualizuj_Elementy_Okna()
		{
			textBox_rozkaz.Text = Rozkaz;
			// The menu is rebuilt from scratch on each call, so repeated calls do not duplicate
			// entries.
			contextMenuStrip_Rozkazy.Items.Clear();
			for (int i = 0; i < _listaRozkazow.Length; i++)
			{
				if (!string.IsNullOrWhiteSpace(_listaRozkazow[i]))
				{
					//wrzuca w list wszystkie rozkazy ktore zostaly zasluchane, ale musza nie byc puste.
					contextMenuStrip_Rozkazy.Items.Add(_listaRozkazow[i]);
				}
			}
			if (contextMenuStrip_Rozkazy.Items.Count == 0)
			{
				this.button_ostatnieRozkazy.Enabled = false;
			}
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// Rozkaz is overwritten even when parsing fails, so after a rejected attempt it holds
			// an empty string.
			Rozkaz = parseRozkaz(textBox_rozkaz.Text);
			if (Rozkaz != "")					//dla pustego rozkazu nie ma sensu zwracac dialogresult.OK
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
				MessageBox.Show(_formatError);	//wyswietla komunikat powiadamiajacy uzytkownika o bledzie
		}

		private void button_anuluj_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Parsowanie rozkazu juz nie jest wymagane, ale dokajduje zeby dzialalo po staremu.
		/// </summary>
		private string parseRozkaz(string rozkaz)
		{
			if (rozkaz != "")
			{
                // The array starts with one spare slot. Each apostrophe fills the spare slot and
                // appends a new one, and the resize below drops the last unused slot. The result
                // is one entry per apostrophe, and length 0 when there are none.
                int[] pozycjeApostrofow = new int[1];
                int j = 0;
				for (int i = 0; i < rozkaz.Length; i++)
				{
					if(rozkaz[i]=='\'')
					{
						pozycjeApostrofow[j] = i;
						j++;
                        Array.Resize(ref pozycjeApostrofow, pozycjeApostrofow.Length+1);
					}
				}

                Array.Resize(ref pozycjeApostrofow, pozycjeApostrofow.Length - 1);
				if (pozycjeApostrofow.Length == 0)
					return rozkaz;
				// An odd count leaves a quote unclosed, and the empty result makes button_OK_Click
				// show the error.
				if (pozycjeApostrofow.Length % 2 != 0)
				{
					rozkaz = "";
					return rozkaz;
				}
				// Each pair (i, i+1) bounds a quoted span; the quotes stay and only the spaces
				// between them become '~'. Replace keeps the length, so positions found earlier
				// stay valid. Example: "a 'b c' d" has apostrophes at 2 and 6, giving pozycja 3
				// and dlugosc 3, and the result is "a 'b~c' d".
				for (int i = 0; i < pozycjeApostrofow.Length; i = i + 2)
				{
					int pozycja = pozycjeApostrofow[i] + 1;
					int dlugosc = pozycjeApostrofow[i + 1] - pozycjeApostrofow[i] - 1;
					string substring = rozkaz.Substring(pozycja, dlugosc);
					rozkaz = rozkaz.Remove(pozycja, dlugosc);
					rozkaz = rozkaz.Insert(pozycja, substring.Replace(' ', '~'));
				}
			}
			return rozkaz;
		}

		private void button_ostatnieRozkazy_Click(object sender, EventArgs e)
		{
			// Opens at the button's top-left corner; picking an item copies its text into the
			// command box through the ItemClicked handler.
			contextMenuStrip_Rozkazy.Show(button_ostatnieRozkazy, new System.Drawing.Point(0, 0));
		}

		private void contextMenuStrip_Rozkazy_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			textBox_rozkaz.Text = e.ClickedItem.Text;
		}

        private void btnFavorites_Click(object sender, EventArgs e)
        {
            List<string> lista = new List<string>();
            // This is plain concatenation, so no separator is inserted between the folder name and
            // "fav".
            string plikUlubionych = GlowneOkno.configFolderName + "fav";
            if (File.Exists(plikUlubionych))
            {
                string[] fav = File.ReadAllLines(plikUlubionych);
                for(int i=0;i<fav.Length;i++)
                    lista.Add(fav[i]);
                
            }
            
            oknoUlubioneRozkazy oUR = new oknoUlubioneRozkazy(lista);
            // A command is copied back only when the dialog returns OK with a non-empty code.
            if (oUR.ShowDialog() == System.Windows.Forms.DialogResult.OK && oUR.kodRozkazu != "")
                textBox_rozkaz.Text = oUR.kodRozkazu;

            // The file is rewritten whatever the dialog returned, from the list the dialog holds
            // afterwards; a null list writes an empty file. Every entry, the last included, is
            // followed by a newline.
            string text = "";
            if(oUR.lista != null)
                foreach (string str in oUR.lista)
                    text +=  str + Environment.NewLine;
            File.WriteAllText(plikUlubionych, text);
        }

        private void btnAddFav_Click(object sender, EventArgs e)
        {
            List<string> lista = new List<string>();
            string plikUlubionych = GlowneOkno.configFolderName + "fav";
            if (File.Exists(plikUlubionych))
            {
                string[] fav = File.ReadAllLines(plikUlubionych);
                for (int i = 0; i < fav.Length; i++)
                    lista.Add(fav[i]);

            }
            // With an empty command box, nothing is written.
            if (this.textBox_rozkaz.Text != "")
            {
                // The description prompt is skipped when a stored line already holds the typed
                // text as its command. New entries are stored as command;description.
                if (!lista.Exists(x => x == this.textBox_rozkaz.Text || x.StartsWith(this.textBox_rozkaz.Text + ";", StringComparison.Ordinal)))
                {
                    oknoInput oB = new oknoInput("OK", "Anuluj");
                    oB.NazwaOkna = "Opis rozkazu";
                    oB.Labels = new string[] { "Opis:" };
                    oB.InputCollection = new oknoInput.Type[]
                {
                    oknoInput.Type.txt
                };
                    oB.SetNarrow(200);
                    if (oB.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        lista.Add(this.textBox_rozkaz.Text + ";" + oB.GetStringParam(1));
                    }
                }
                // The file is rewritten even when the command was already stored or the
                // description prompt was cancelled; in those cases it gets the same lines back.
                string text = "";
                foreach (string str in lista)
                    text += str + Environment.NewLine;
                File.WriteAllText(plikUlubionych, text);
            }
        }

		#region Dspose i jemu potrzebne.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.button_anuluj = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.textBox_rozkaz = new System.Windows.Forms.TextBox();
            this.button_ostatnieRozkazy = new System.Windows.Forms.Button();
            this.contextMenuStrip_Rozkazy = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnFavorites = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnAddFav = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_anuluj
            // 
            this.button_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_anuluj.Location = new System.Drawing.Point(289, 77);
            this.button_anuluj.Name = "button_anuluj";
            this.button_anuluj.Size = new System.Drawing.Size(122, 23);
            this.button_anuluj.TabIndex = 5;
            this.button_anuluj.Text = "Anuluj";
            this.button_anuluj.UseVisualStyleBackColor = true;
            this.button_anuluj.Click += new System.EventHandler(this.button_anuluj_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(167, 77);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(122, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // textBox_rozkaz
            // 
            this.textBox_rozkaz.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_rozkaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBox_rozkaz.Location = new System.Drawing.Point(12, 12);
            this.textBox_rozkaz.Multiline = true;
            this.textBox_rozkaz.Name = "textBox_rozkaz";
            this.textBox_rozkaz.Size = new System.Drawing.Size(399, 59);
            this.textBox_rozkaz.TabIndex = 0;
            // 
            // button_ostatnieRozkazy
            // 
            this.button_ostatnieRozkazy.Location = new System.Drawing.Point(12, 77);
            this.button_ostatnieRozkazy.Name = "button_ostatnieRozkazy";
            this.button_ostatnieRozkazy.Size = new System.Drawing.Size(122, 23);
            this.button_ostatnieRozkazy.TabIndex = 3;
            this.button_ostatnieRozkazy.Text = "ostatnie";
            this.button_ostatnieRozkazy.UseVisualStyleBackColor = true;
            this.button_ostatnieRozkazy.Click += new System.EventHandler(this.button_ostatnieRozkazy_Click);
            // 
            // contextMenuStrip_Rozkazy
            // 
            this.contextMenuStrip_Rozkazy.Name = "contextMenuStrip_Rozkazy";
            this.contextMenuStrip_Rozkazy.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStrip_Rozkazy.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_Rozkazy_ItemClicked);
            // 
            // btnFavorites
            // 
            this.btnFavorites.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnFavorites.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFavorites.Location = new System.Drawing.Point(417, 63);
            this.btnFavorites.Name = "btnFavorites";
            this.btnFavorites.Size = new System.Drawing.Size(69, 37);
            this.btnFavorites.TabIndex = 2;
            this.btnFavorites.Text = "Ulubione Rozkazy";
            this.toolTip.SetToolTip(this.btnFavorites, "Ulubione Rozkazy");
            this.btnFavorites.UseVisualStyleBackColor = true;
            this.btnFavorites.Visible = false;
            this.btnFavorites.Click += new System.EventHandler(this.btnFavorites_Click);
            // 
            // btnAddFav
            // 
            this.btnAddFav.Location = new System.Drawing.Point(417, 12);
            this.btnAddFav.Name = "btnAddFav";
            this.btnAddFav.Size = new System.Drawing.Size(69, 37);
            this.btnAddFav.TabIndex = 1;
            this.btnAddFav.Text = "Dodaj do Ulubionych";
            this.btnAddFav.UseVisualStyleBackColor = true;
            this.btnAddFav.Visible = false;
            this.btnAddFav.Click += new System.EventHandler(this.btnAddFav_Click);
            // 
            // OKNO_ROZKAZ
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.button_anuluj;
            this.ClientSize = new System.Drawing.Size(423, 109);
            this.Controls.Add(this.btnAddFav);
            this.Controls.Add(this.btnFavorites);
            this.Controls.Add(this.button_ostatnieRozkazy);
            this.Controls.Add(this.textBox_rozkaz);
            this.Controls.Add(this.button_anuluj);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKNO_ROZKAZ";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Swobodny Rozkaz";
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
		#endregion
        /// <summary>
        /// Declared outside the designer region, but created and wired in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Button btnFavorites;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnAddFav;

	}
}
