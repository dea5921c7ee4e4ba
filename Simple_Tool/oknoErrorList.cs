/*
 * Error catalogue window that parses the selected language's embedded text into description/code
 * pairs and prints them into one rich text box. Each line is formatted as a fixed-width row with
 * the description on the left and the code on the right, followed by an underscore separator. Two
 * search boxes filter the list by code or by description. Typing in one box clears the other.
 * After each filter, the window height is resized to fit the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Simple_Tool
{
	public partial class oknoErrorList : Form
	{
		List<Blad> lista;
		/// <summary>
		/// Built from one line of the form description;code. Text after a second semicolon is
		/// ignored, and a line without any semicolon gives two empty fields, which LewoPrawo prints
		/// as an empty row.
		/// </summary>
		private class Blad
		{
			public string opis;
			public string kod;

			public Blad(string linia)
			{
				if (linia.Contains(';'))
				{
					opis = linia.Split(';')[0];
					kod = linia.Split(';')[1];
				}
				else
				{
					opis = "";
					kod = "";
				}
			}
		}

		private System.Windows.Forms.RichTextBox rtfLista;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.TextBox txtSzukajOpis_;
		private IconTextbox ictOpis;
		private System.Windows.Forms.TextBox txtSzukajKod_;
		private IconTextbox ictKod;
		private RichTextBox PL;
		private RichTextBox EN;
		private string country;

		public string NazwaOkna
		{
			set
			{
				this.Text = value;
			}
		}

		int maxDlugoscLini = 120;

		public oknoErrorList(string ok, string Country)
		{
			InitializeComponent();
			maxDlugoscLini = 120;
			btnOk.Text = ok;
			lista = new List<Blad>();
			country = Country;

			StringReader reader;
			// Any value other than "PL" selects the English list. Both lists come from hidden
			// designer text boxes, which are removed once they have been read.
			if (Country == "PL")
			{
				reader = new StringReader(PL.Text);
			}
			else
			{
				reader = new StringReader(EN.Text);
			}

			string linia = reader.ReadLine();
			while (linia != null)
			{
				lista.Add(new Blad(linia));
				linia = reader.ReadLine();
			}
			AllErrors();
			this.Controls.RemoveByKey("PL");
			this.Controls.RemoveByKey("EN");

			// The designer search boxes are replaced by IconTextbox controls with the same
			// location, size and handlers. The handlers read ictOpis and ictKod, so these must
			// exist before any typing happens.
			ictOpis = new Simple_Tool.IconTextbox(txtSzukajOpis_.Location, "txtSzukajOpis", txtSzukajOpis_.Size);
			ictOpis.TextChanged += new EventHandler(txtSzukajOpis_TextChanged);
			this.Controls.Add(ictOpis);
			this.Controls.RemoveByKey("txtSzukajOpis_");

			ictKod = new Simple_Tool.IconTextbox(txtSzukajKod_.Location, "txtSzukajKod", txtSzukajKod_.Size);
			ictKod.TextChanged += new EventHandler(txtSzukajKod_TextChanged);
			ictKod.CharacterCasing = CharacterCasing.Upper;
			this.Controls.Add(ictKod);
			this.Controls.RemoveByKey("txtSzukajKod_");
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Returns an empty string if either part is blank. Otherwise the code is right-aligned in
		/// a 120-character row and the description overwrites its leading spaces. For example, a
		/// 30-character description followed by "E01" gives 30 characters of text, 87 spaces, then
		/// "E01". A description of 110 characters or more is cut after the last space within its
		/// first 110 characters, and the rest goes on a new line. If there is no space there, the
		/// whole description moves to the next line.
		/// </summary>
		private string LewoPrawo(string lewo, string prawo)
		{
			if (string.IsNullOrWhiteSpace(lewo))
			{
				return "";
			}
			if (string.IsNullOrWhiteSpace(prawo))
			{
				return "";
			}

			prawo = prawo.PadLeft(maxDlugoscLini, ' ');
			if (lewo.Length < maxDlugoscLini - 10)
			{
				prawo = prawo.Remove(0, lewo.Length);
				prawo = prawo.Insert(0, lewo);
			}
			else
			{
				////szukamy od pozycji "dozwolonej dlugosci" do poczatku zeby znalezc pierwsza spacje na granicy to samo dla lewej strony
				int granicaLewa = lewo.Substring(0, maxDlugoscLini - 10).LastIndexOf(' ') + 1;
				prawo = prawo.Remove(0, granicaLewa);
				prawo = prawo.Insert(0, lewo.Substring(0, granicaLewa));
				prawo = prawo + Environment.NewLine + lewo.Substring(granicaLewa);
			}
			return prawo;
		}

		public void BreakLine(char spacerChar)
		{
			string linia = "";
			for (int i = 0; i < maxDlugoscLini; i++)
			{
				linia += spacerChar;
			}
			rtfLista.AppendText(linia + Environment.NewLine);
		}

		public void AllErrors()
		{
			rtfLista.Clear();
			// 595 is the same full height that AdjustSize uses for long lists.
			this.Size = new System.Drawing.Size(this.Size.Width, 595);
			foreach (Blad error in lista)
			{
				rtfLista.AppendText(LewoPrawo(error.opis, error.kod) + System.Environment.NewLine);
				BreakLine('_');
			}
		}

		private void txtSzukajKod_TextChanged(object sender, EventArgs e)
		{
			if (ictKod.Text != "")
			{
				// The other box is cleared first, so any listing its own handler may draw is
				// replaced by the search that follows.
				ictOpis.Text = "";
				SzukajKodu(ictKod.Text);
			}
			else
			{
				AllErrors();
			}
		}

		private void SzukajKodu(string kod)
		{
			rtfLista.Clear();
			List<Blad> erList = new List<Blad>();
			erList.AddRange(lista.FindAll(b => b.kod.Contains(kod)));
			foreach (var error in erList)
			{
				rtfLista.AppendText(LewoPrawo(error.opis, error.kod) + System.Environment.NewLine);
				BreakLine('_');
			}
			if (string.IsNullOrWhiteSpace(rtfLista.Text))
			{
				rtfLista.AppendText("Brak pozycji o zadanych parametrach");
			}
			AdjustSize();
		}

		private void SzukajOpisu(string fraza)
		{
			rtfLista.Clear();
			List<Blad> erList = new List<Blad>();
			erList.AddRange(lista.FindAll(b => b.opis.Contains(fraza)));
			foreach (var error in erList)
			{
				rtfLista.AppendText(LewoPrawo(error.opis, error.kod) + System.Environment.NewLine);
				BreakLine('_');
			}
			// If the exact-case search finds nothing, the search is retried with the phrase
			// lower-cased before the "no items" message is shown.
			if (string.IsNullOrWhiteSpace(rtfLista.Text))
			{
				erList.AddRange(lista.FindAll(b => b.opis.Contains(fraza.ToLower())));
				foreach (var error in erList)
				{
					rtfLista.AppendText(LewoPrawo(error.opis, error.kod) + System.Environment.NewLine);
					BreakLine('_');
				}
				if (string.IsNullOrWhiteSpace(rtfLista.Text))
				{
					if (country == "PL")
						rtfLista.AppendText("Brak pozycji o zadanych parametrach");
					else
						rtfLista.AppendText("No items with given parameters");
				}

			}
			AdjustSize();
		}

		private void txtSzukajOpis_TextChanged(object sender, EventArgs e)
		{
			if (ictOpis.Text != "")
			{
				ictKod.Text = "";
				SzukajOpisu(ictOpis.Text);
			}
			else
			{
				AllErrors();
			}
		}

		private void AdjustSize()
		{
			// The height grows by 14 pixels per line plus 117, clamped between 201 and 595. For
			// example, 10 lines give 257, 5 lines give 187 (raised to 201), and 34 or more lines
			// give 595.
			int minSize = 201;
			int orginalSize = 595;
			int size = orginalSize;
			if (rtfLista.Lines.Length < 34)
			{
				size = rtfLista.Lines.Length * 14 + 117;
			}
			if (size < minSize)
			{
				size = minSize;
			}

			this.Size = new System.Drawing.Size(this.Size.Width, size);
		}

	}
}
