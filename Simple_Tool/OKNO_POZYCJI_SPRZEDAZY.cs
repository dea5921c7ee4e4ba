/*
 * Dialog for entering or editing one sales line: name, quantity, price, two comments and a VAT
 * rate letter. The caller sets the properties, calls Aktualizuj_Elementy_Okna to copy them into
 * the controls, then shows the form. On OK, the handler copies the text boxes back into the same
 * properties and maps the combo selection to a letter A to G, so the caller reads its results from
 * the properties after DialogResult.OK. All values travel as strings, and nothing here checks that
 * quantity or price are numbers. SetSK rearranges the layout for the return-receipt variant.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool
{
	/// <summary>
	/// Okno zawierajšce wszystkie potrzebne kontrolki do wprowadzenia danych na temat sprzedaŋ.
	/// </summary>
	public class OKNO_POZYCJI_SPRZEDAZY : System.Windows.Forms.Form
	{
		#region Kontrolki
		/// <summary>
		/// _niezdef and _zwol supply only the bracketed texts of combo entries E, F and G, so they
		/// must be set before Aktualizuj_Elementy_Okna builds those entries; left null, an entry
		/// reads "E ()".
		/// </summary>
		private string _nazwa, _ilosc, _cena, _komentarz1, _komentarz2, _nazwaOkna,_niezdef, _zwol;
		private char _stawkaVAT;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox textBox_spz_nazwa;
		private System.Windows.Forms.Label labelNazwa;
		private System.Windows.Forms.Label labelIlosc;
		private System.Windows.Forms.TextBox textBox_spz_ilosc;
		private System.Windows.Forms.Label labelKomentarz1;
		private System.Windows.Forms.Label labelKomentarz2;
		private System.Windows.Forms.Label labelStawkaVat;
		private System.Windows.Forms.TextBox textBox_spz_komentarz1;
		private System.Windows.Forms.TextBox textBox_spz_komentarz2;
		private System.Windows.Forms.ComboBox comboBox_spz_stawkaVAT;
		private System.Windows.Forms.Button button_spz_OK;
		private System.Windows.Forms.Button button_spz_anuluj;
		private System.Windows.Forms.Label labelCena;
		private System.Windows.Forms.TextBox textBox_spz_cena;
		#endregion
		#region Properties
		public string Niezdefiniowana { set { _niezdef = value; } }
		public string Zwolniona { set { _zwol = value; } }
		public string Nazwa
		{
			get{return _nazwa;}
			set{_nazwa = value;}
		}
		public string Ilosc
		{
			get{return _ilosc;}
			set{_ilosc = value;}
		}
		public string Cena
		{
			get{return _cena;}
			set{_cena = value;}
		}
		public string Komentarz1
		{
			get{return _komentarz1;}
			set{_komentarz1 = value;}
		}
		public string Komentarz2
		{
			get{return _komentarz2;}
			set{_komentarz2 = value;}
		}
		public char StawkaVAT
		{
			get{return _stawkaVAT;}
			set{_stawkaVAT = value;}
		}
		public string NazwaOkna
		{
			get{return _nazwaOkna;}
			set{_nazwaOkna = value;}
		}
		#endregion
		
		public OKNO_POZYCJI_SPRZEDAZY(string ok, string anuluj)
		{
			InitializeComponent();
			button_spz_anuluj.Text = anuluj;
			button_spz_OK.Text = ok;
		}

		#region Ktore ustawiaja wersje jezykowe okna
		public string LabelNazwa { set { labelNazwa.Text = value; } }
		public string LabelIlosc { set { labelIlosc.Text = value; } }
        public string LabelCena { set { labelCena.Text = value; } }
        public string LabelKomentarz1 { set { labelKomentarz1.Text = value; } }
		public string LabelKomentarz2 { set { labelKomentarz2.Text = value; } }
		public string LabelStawkaVat { set { labelStawkaVat.Text = value; } }
		/// <summary>
		/// Replaces the VAT list and selects the first entry; an empty array has no index 0, so the
		/// selection assignment throws. Aktualizuj_Elementy_Okna clears the list and adds its own
		/// seven entries, so a list set here survives only if that method is not called afterwards.
		/// </summary>
		public string[] StawkiVatCombo
		{ 
			set
			{ 
				comboBox_spz_stawkaVAT.Items.Clear();
				comboBox_spz_stawkaVAT.Items.AddRange((object[])value);
				comboBox_spz_stawkaVAT.SelectedIndex = 0;
			}
		}
		#endregion

		/// <summary>
		/// Aktualizuj_Elementy_Okna
		/// </summary>
		public void Aktualizuj_Elementy_Okna()
		{
			textBox_spz_nazwa.Text = Nazwa;
			textBox_spz_ilosc.Text = Ilosc;
			textBox_spz_cena.Text = Cena;
			textBox_spz_komentarz1.Text = Komentarz1;
			textBox_spz_komentarz2.Text = Komentarz2;
			//dodawane sa w metodzie zeby bylo latwiej zarzadzac zapisami informujacymi o stawkach vat.
			comboBox_spz_stawkaVAT.Items.Clear();
			comboBox_spz_stawkaVAT.Items.AddRange(new String[] { "A (23.00%)" , "B (08.00%)" , "C (05.00%)" , "D (00.00%)" , "E (" + _zwol + ")", "F (" + _niezdef + ")", "G (" + _niezdef + ")" } );
			// Letter-to-index mapping, the inverse of the switch in button_spz_OK_Click, so the
			// combo order A to G must match both. Any other character, including the '\0' of an
			// unset StawkaVAT, selects index 0: 'C' selects 2, while 'X' falls back to "A
			// (23.00%)".
			switch (StawkaVAT)
			{
				case 'A':
					comboBox_spz_stawkaVAT.SelectedIndex = 0;
					break;
				case 'B':
					comboBox_spz_stawkaVAT.SelectedIndex = 1;
					break;
				case 'C':
					comboBox_spz_stawkaVAT.SelectedIndex = 2;
					break;
				case 'D':
					comboBox_spz_stawkaVAT.SelectedIndex = 3;
					break;
				case 'E':
					comboBox_spz_stawkaVAT.SelectedIndex = 4;
					break;
				case 'F':
					comboBox_spz_stawkaVAT.SelectedIndex = 5;
					break;
				case 'G':
					comboBox_spz_stawkaVAT.SelectedIndex = 6;
					break;
				default:
					comboBox_spz_stawkaVAT.SelectedIndex = 0;
					break;
			}
			this.Text = NazwaOkna;
		}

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

		/// <summary>
		/// Inicjacja wszyskich kontrolek na starcie programu.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OKNO_POZYCJI_SPRZEDAZY));
			this.textBox_spz_nazwa = new System.Windows.Forms.TextBox();
			this.labelNazwa = new System.Windows.Forms.Label();
			this.labelIlosc = new System.Windows.Forms.Label();
			this.textBox_spz_ilosc = new System.Windows.Forms.TextBox();
			this.labelKomentarz1 = new System.Windows.Forms.Label();
			this.labelKomentarz2 = new System.Windows.Forms.Label();
			this.labelStawkaVat = new System.Windows.Forms.Label();
			this.textBox_spz_komentarz1 = new System.Windows.Forms.TextBox();
			this.textBox_spz_komentarz2 = new System.Windows.Forms.TextBox();
			this.comboBox_spz_stawkaVAT = new System.Windows.Forms.ComboBox();
			this.button_spz_OK = new System.Windows.Forms.Button();
			this.button_spz_anuluj = new System.Windows.Forms.Button();
			this.labelCena = new System.Windows.Forms.Label();
			this.textBox_spz_cena = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox_spz_nazwa
			// 
			this.textBox_spz_nazwa.Location = new System.Drawing.Point(84, 6);
			this.textBox_spz_nazwa.Name = "textBox_spz_nazwa";
			this.textBox_spz_nazwa.Size = new System.Drawing.Size(175, 20);
			this.textBox_spz_nazwa.TabIndex = 0;
			// 
			// labelNazwa
			// 
			this.labelNazwa.AutoSize = true;
			this.labelNazwa.Location = new System.Drawing.Point(12, 9);
			this.labelNazwa.Name = "labelNazwa";
			this.labelNazwa.Size = new System.Drawing.Size(40, 13);
			this.labelNazwa.TabIndex = 1;
			this.labelNazwa.Text = "Nazwa";
			// 
			// labelIlosc
			// 
			this.labelIlosc.AutoSize = true;
			this.labelIlosc.Location = new System.Drawing.Point(12, 35);
			this.labelIlosc.Name = "labelIlosc";
			this.labelIlosc.Size = new System.Drawing.Size(29, 13);
			this.labelIlosc.TabIndex = 2;
			this.labelIlosc.Text = "Ilość";
			// 
			// textBox_spz_ilosc
			// 
			this.textBox_spz_ilosc.Location = new System.Drawing.Point(84, 32);
			this.textBox_spz_ilosc.Name = "textBox_spz_ilosc";
			this.textBox_spz_ilosc.Size = new System.Drawing.Size(53, 20);
			this.textBox_spz_ilosc.TabIndex = 1;
			// 
			// labelKomentarz1
			// 
			this.labelKomentarz1.AutoSize = true;
			this.labelKomentarz1.Location = new System.Drawing.Point(12, 61);
			this.labelKomentarz1.Name = "labelKomentarz1";
			this.labelKomentarz1.Size = new System.Drawing.Size(66, 13);
			this.labelKomentarz1.TabIndex = 4;
			this.labelKomentarz1.Text = "Komentarz 1";
			// 
			// labelKomentarz2
			// 
			this.labelKomentarz2.AutoSize = true;
			this.labelKomentarz2.Location = new System.Drawing.Point(12, 87);
			this.labelKomentarz2.Name = "labelKomentarz2";
			this.labelKomentarz2.Size = new System.Drawing.Size(66, 13);
			this.labelKomentarz2.TabIndex = 5;
			this.labelKomentarz2.Text = "Komentarz 2";
			// 
			// labelStawkaVat
			// 
			this.labelStawkaVat.AutoSize = true;
			this.labelStawkaVat.Location = new System.Drawing.Point(12, 116);
			this.labelStawkaVat.Name = "labelStawkaVat";
			this.labelStawkaVat.Size = new System.Drawing.Size(67, 13);
			this.labelStawkaVat.TabIndex = 6;
			this.labelStawkaVat.Text = "Stawka VAT";
			// 
			// textBox_spz_komentarz1
			// 
			this.textBox_spz_komentarz1.Location = new System.Drawing.Point(84, 58);
			this.textBox_spz_komentarz1.Name = "textBox_spz_komentarz1";
			this.textBox_spz_komentarz1.Size = new System.Drawing.Size(175, 20);
			this.textBox_spz_komentarz1.TabIndex = 3;
			// 
			// textBox_spz_komentarz2
			// 
			this.textBox_spz_komentarz2.Location = new System.Drawing.Point(84, 84);
			this.textBox_spz_komentarz2.Name = "textBox_spz_komentarz2";
			this.textBox_spz_komentarz2.Size = new System.Drawing.Size(175, 20);
			this.textBox_spz_komentarz2.TabIndex = 4;
			// 
			// comboBox_spz_stawkaVAT
			// 
			this.comboBox_spz_stawkaVAT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_spz_stawkaVAT.FormattingEnabled = true;
			this.comboBox_spz_stawkaVAT.Items.AddRange(new string[] {
            "A (23.00%)",
            "B (08.00%)",
            "C (05.00%)",
            "D (00.00%)",
            "E (zwolniona)",
            "F (niezdefiniowana)",
            "G (niezdefiniowana)"});
			this.comboBox_spz_stawkaVAT.Location = new System.Drawing.Point(85, 113);
			this.comboBox_spz_stawkaVAT.Name = "comboBox_spz_stawkaVAT";
			this.comboBox_spz_stawkaVAT.Size = new System.Drawing.Size(174, 21);
			this.comboBox_spz_stawkaVAT.TabIndex = 5;
			// 
			// button_spz_OK
			// 
			this.button_spz_OK.Location = new System.Drawing.Point(15, 140);
			this.button_spz_OK.Name = "button_spz_OK";
			this.button_spz_OK.Size = new System.Drawing.Size(122, 23);
			this.button_spz_OK.TabIndex = 6;
			this.button_spz_OK.Text = "OK";
			this.button_spz_OK.UseVisualStyleBackColor = true;
			this.button_spz_OK.Click += new System.EventHandler(this.button_spz_OK_Click);
			// 
			// button_spz_anuluj
			// 
			this.button_spz_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_spz_anuluj.Location = new System.Drawing.Point(137, 140);
			this.button_spz_anuluj.Name = "button_spz_anuluj";
			this.button_spz_anuluj.Size = new System.Drawing.Size(122, 23);
			this.button_spz_anuluj.TabIndex = 7;
			this.button_spz_anuluj.Text = "Anuluj";
			this.button_spz_anuluj.UseVisualStyleBackColor = true;
			this.button_spz_anuluj.Click += new System.EventHandler(this.button_spz_anuluj_Click);
			// 
			// labelCena
			// 
			this.labelCena.AutoSize = true;
			this.labelCena.Location = new System.Drawing.Point(143, 35);
			this.labelCena.Name = "labelCena";
			this.labelCena.Size = new System.Drawing.Size(32, 13);
			this.labelCena.TabIndex = 12;
			this.labelCena.Text = "Cena";
			// 
			// textBox_spz_cena
			// 
			this.textBox_spz_cena.Location = new System.Drawing.Point(181, 32);
			this.textBox_spz_cena.Name = "textBox_spz_cena";
			this.textBox_spz_cena.Size = new System.Drawing.Size(78, 20);
			this.textBox_spz_cena.TabIndex = 2;
			// 
			// OKNO_POZYCJI_SPRZEDAZY
			// 
			this.AcceptButton = this.button_spz_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_spz_anuluj;
			this.ClientSize = new System.Drawing.Size(271, 174);
			this.Controls.Add(this.textBox_spz_cena);
			this.Controls.Add(this.labelCena);
			this.Controls.Add(this.button_spz_anuluj);
			this.Controls.Add(this.button_spz_OK);
			this.Controls.Add(this.comboBox_spz_stawkaVAT);
			this.Controls.Add(this.textBox_spz_komentarz2);
			this.Controls.Add(this.textBox_spz_komentarz1);
			this.Controls.Add(this.labelStawkaVat);
			this.Controls.Add(this.labelKomentarz2);
			this.Controls.Add(this.labelKomentarz1);
			this.Controls.Add(this.textBox_spz_ilosc);
			this.Controls.Add(this.labelIlosc);
			this.Controls.Add(this.labelNazwa);
			this.Controls.Add(this.textBox_spz_nazwa);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OKNO_POZYCJI_SPRZEDAZY";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Pozycja Sprzedaży";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void button_spz_anuluj_Click(object sender, EventArgs e)
		{
			// Escape reaches this handler too, because the button is the form's CancelButton.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void button_spz_OK_Click(object sender, System.EventArgs e)
		{
			/***********************************************************************************************\	
			 * Obsluga zatwierdzenia klikniecia guzik button_spz_OK
			 * 
			 *	Klikniecie tego przycisku powoduje ze dane zawarte w okienkach tekstowych nadane zostana
			 * do zmiennych w klasie. Potem ustawiany jest DialogResult na OK co informuje to okno z ktorego
			 * zostalo wywolane o tym ze nacisnieto ok. Nastepnie okno jest zamykane.
			\***********************************************************************************************/
			this.Nazwa = textBox_spz_nazwa.Text;
			this.Ilosc = textBox_spz_ilosc.Text;
			this.Cena = textBox_spz_cena.Text;
			this.Komentarz1 = textBox_spz_komentarz1.Text;
			this.Komentarz2 = textBox_spz_komentarz2.Text;
			// Index-to-letter mapping mirroring Aktualizuj_Elementy_Okna. A SelectedIndex of -1,
			// meaning nothing is selected, falls to the default and stores 'A'.
			switch (comboBox_spz_stawkaVAT.SelectedIndex)
			{
				case 0:
					StawkaVAT = 'A';
					break;
				case 1:
					StawkaVAT = 'B';
					break;
				case 2:
					StawkaVAT = 'C';
					break;
				case 3:
					StawkaVAT = 'D';
					break;
				case 4:
					StawkaVAT = 'E';
					break;
				case 5:
					StawkaVAT = 'F';
					break;
				case 6:
					StawkaVAT = 'G';
					break;
				default:
					StawkaVAT = 'A';
					break;
			}

			// The caller sees OK only through this path; Enter also lands here because the OK
			// button is the form's AcceptButton.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
		/**
		 * Dla paragonow zwrotowych to okno wyglada nieco inaczej i tutaj zostaja stworzone tego typu okna dodatkowe.
		 */
		public void SetSK(bool zwrot = false){
			// With zwrot false, the second comment row is hidden and the VAT label and combo move
			// up into its slot. With zwrot true, that row stays visible and swaps places with the
			// VAT row. Positions are read from the controls' current locations, so a second call
			// with true swaps them back.
			this.textBox_spz_komentarz2.Visible = zwrot;
			this.labelKomentarz2.Visible = zwrot;
			
			System.Drawing.Point fTemp = this.labelStawkaVat.Location;
			System.Drawing.Point sTemp = this.comboBox_spz_stawkaVAT.Location;
			
			this.labelStawkaVat.Location = this.labelKomentarz2.Location;
			this.comboBox_spz_stawkaVAT.Location = this.textBox_spz_komentarz2.Location;
			if(zwrot){
				this.textBox_spz_komentarz2.Location = sTemp;
				this.labelKomentarz2.Location = fTemp;		
			}
		}
	}
}
