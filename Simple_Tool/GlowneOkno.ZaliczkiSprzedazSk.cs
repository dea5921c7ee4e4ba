/*
 * Event handlers for the main window that collect values in small dialogs and turn them into
 * framed commands, which wyslijDoDF then sends. Most handlers first pass notBusy(true), build one
 * command through the static CmdBuilder calls, opened by ESCMFB(true) and closed by ESCMFE, and
 * send it only after the dialog returns OK. The advance, settlement and deposit handlers share the
 * poprzedni list of remembered field values, reached through PreviousValue and PreviousSave or
 * directly, so a dialog can start from the last values entered. The receipt and invoice openers
 * also clear _czyFaktura and call RefreshCmsRabat after sending.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Telviro;
using System.Net.Sockets;
using System.Globalization;
using Newtonsoft.Json;
using System;

namespace Simple_Tool
{
	public partial class GlowneOkno : Form
	{
		private void btnSprzedazZaliczka_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				// Keys into the remembered-value store. The Sprz* keys without the Zaliczka part
				// are read here but never written, so the values saved by other sale handlers can
				// serve as a starting point.
				const string NazwaID = "SprzZaliczkaTowar";
				const string TowarID = "SprzTowar";
				const string CenaID_zaliczka = "SprzZaliczkaCena";
				const string CenaID = "SprzCena";
				const string WartoscID = "SprzZaliczkaWartosc";
				const string StawkaID_zaliczka = "SprzZaliczkaStawka";
				const string StawkaID = "SprzStawka";
				const string IloscID = "SprzIlosc";
				const string IloscID_zaliczka = "SprzZaliczkaIlosc";
				
				// The indexes used with SetComboList and SetInputText start at 1 and follow the
				// order of Labels and InputCollection, so the combo boxes are fields 4 (rate
				// letter) and 6 (a/c choice). Reordering either array means renumbering every
				// index below.
				var okno = new oknoInput(OK, Anuluj);
				okno.NazwaOkna = lang.getValue(4, 225);
				okno.Labels = new string[] {lang.getValue(4, 34), lang.getValue(4, 154), lang.getValue(4, 227), lang.getValue(4, 157), lang.getValue(4, 226), lang.getValue(4, 35)};
				okno.InputCollection = new oknoInput.Type[] {oknoInput.Type.txt, oknoInput.Type.txt, oknoInput.Type.txt, oknoInput.Type.cbo, oknoInput.Type.txt, oknoInput.Type.cbo};
				okno.SetComboList(4, new string[] {"A", "B", "C", "D", "E", "F", "G"});
				okno.SetComboList(6, new string[] {"a (" + lang.getValue(4, 46) + ")", "c (" + lang.getValue(4, 47) + ")"});
				okno.SetInputText(1, lang.getValue(4, 24));
				okno.SetInputText(2, "1");
				okno.SetInputText(3, "10,00");
				okno.SetInputText(4, "A");
				okno.SetInputText(5, "5,00");
				okno.SetInputText(6, "a (" + lang.getValue(4, 46) + ")");

				// Each pair reads the plain-sale key first and the advance key second, passing the
				// current text back in each time, so the advance-specific key is applied last.
				okno.SetInputText(1, PreviousValue(TowarID, okno.GetStringParam(1)));
				okno.SetInputText(1, PreviousValue(NazwaID, okno.GetStringParam(1)));
				okno.SetInputText(2, PreviousValue(IloscID, okno.GetStringParam(2)));
				okno.SetInputText(2, PreviousValue(IloscID_zaliczka, okno.GetStringParam(2)));
				okno.SetInputText(3, PreviousValue(CenaID, okno.GetStringParam(3)));
				okno.SetInputText(3, PreviousValue(CenaID_zaliczka, okno.GetStringParam(3)));
				okno.SetInputText(4, PreviousValue(StawkaID, okno.GetStringParam(4)));
				okno.SetInputText(4, PreviousValue(StawkaID_zaliczka, okno.GetStringParam(4)));
				okno.SetInputText(5, PreviousValue(WartoscID, okno.GetStringParam(5)));

				if (okno.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				else
				{
					double ilosc = 0;
					double cena = 0;

					// Takes the first number in the text, with either a comma or a dot as the
					// decimal mark. For example "2,5 szt" matches "2,5", becomes "2.5" and parses
					// to 2.5. A minus sign is not part of the pattern. With no digits the match is
					// empty, TryParse fails and the value stays 0.
					var wzorLiczby = new System.Text.RegularExpressions.Regex(@"[0-9]+\,[0-9]+|[0-9]+\.[0-9]+|[0-9]+");
					var match = wzorLiczby.Match(okno.GetStringParam(2));

					double.TryParse(match.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out ilosc);

					match = wzorLiczby.Match(okno.GetStringParam(3));

					double.TryParse(match.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out cena);

					// The item line holds "D" plus the name, then the quantity as typed (not the
					// parsed number), " * " and the parsed price. ToString("F2") uses the current
					// culture, so its decimal mark follows the system settings.
					CmdBuilder.ESCMFB(true);
					CmdBuilder.Parameter("D" + okno.GetStringParam(1));
					CmdBuilder.LF(okno.GetStringParam(2));
					CmdBuilder.Parameter(" * ");
					CmdBuilder.Parameter(cena.ToString("F2"));
					CmdBuilder.LFCR();
					CmdBuilder.Parameter("zaliczka");
					// The advance total is quantity times price. For example 2 and 10,00 give 20
					// and are written as "20.00" or "20,00", depending on the culture.
					CmdBuilder.Parameter((ilosc * cena).ToString("F2"));
					CmdBuilder.LFCR();
					// The first part of field 6 ("a" or "c") comes first. For "c" a minus sign
					// goes before the value from field 5. The rate letter from field 4 follows
					// ESCMFB2.
					CmdBuilder.ESCMFB1();
					CmdBuilder.Parameter(okno.GetStringFirstParam(6));
					if (okno.GetStringFirstParam(6) == "c") CmdBuilder.Char('-');
					CmdBuilder.Parameter(okno.GetStringParam(5));
					CmdBuilder.ESCMFB2();
					CmdBuilder.Parameter(okno.GetStringFirstParam(4));
					CmdBuilder.ESCMFE();

					wyslijDoDF();

					// Values are saved only after sending, and only under the advance keys. A
					// cancelled dialog leaves the store unchanged.
					PreviousSave(okno.GetStringParam(1), NazwaID);
					PreviousSave(okno.GetStringParam(2), IloscID_zaliczka);
					PreviousSave(okno.GetStringParam(3), CenaID_zaliczka);
					PreviousSave(okno.GetStringParam(4), StawkaID_zaliczka);
					PreviousSave(okno.GetStringParam(5), WartoscID);
				}
			}
		}

		private void btnSprzedazZwrotStart_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				// Rozpocznij paragon przy uzyciu SP10:2.1
				CmdBuilder.BasicCommand("C", "e");
				wyslijDoDF();
			}
		}

		private void btnSprzedazZwrotPozycja_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				// Keys for this dialog's remembered values. They are read and written straight on
				// poprzedni rather than through PreviousValue and PreviousSave.
				const string NazwaID = "KaucjaTowarNiefisk";
				const string CenaID = "KaucjaCenaNiefisk";
				const string IloscID = "KaucjaIloscNiefisk";

				oknoKaucja okno = new oknoKaucja(OK, Anuluj);
				okno.NazwaOkna = lang.getValue(4, 126);
				okno.LabelCombo = lang.getValue(4, 35);
				okno.LabelTextbox = lang.getValue(4, 36);
				okno.List = new string[] {"a (" + lang.getValue(4, 46) + ")", "c (" + lang.getValue(4, 47) + ")"};
				okno.LabelNazwa = lang.getValue(4, 153);
				okno.LabelIlosc = lang.getValue(4, 154);
				okno.LabelCena = lang.getValue(4, 155);
				okno.Ilosc = "1";
				okno.Cena = "1,00";

				// A stored value replaces a default only when its key exists. Otherwise the "1"
				// and "1,00" set above remain.
				if (poprzedni.Exists(x => x.ID == NazwaID))
				{
					var wyszukane = poprzedni.Find(x => x.ID == NazwaID);
					okno.Nazwa = wyszukane.Value;
				}

				if (poprzedni.Exists(x => x.ID == CenaID))
				{
					var wyszukane = poprzedni.Find(x => x.ID == CenaID);
					okno.Cena = wyszukane.Value;
				}

				if (poprzedni.Exists(x => x.ID == IloscID))
				{
					var wyszukane = poprzedni.Find(x => x.ID == IloscID);
					okno.Ilosc = wyszukane.Value;
				}

				DialogResult wynik = okno.ShowDialog();

				if (wynik == DialogResult.OK)
				{
					double ilosc = 0;
					double cena = 0;
					var wzorLiczby = new System.Text.RegularExpressions.Regex(@"[0-9]+\,[0-9]+|[0-9]+\.[0-9]+|[0-9]+");
					var match = wzorLiczby.Match(okno.Ilosc);

					double.TryParse(match.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out ilosc);

					match = wzorLiczby.Match(okno.Cena);

					double.TryParse(match.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out cena);


					// The command letter "r" is joined with the dialog's PolecenieChar. The
					// quantity is sent as typed, while the price and the total are taken from the
					// parsed numbers.
					CmdBuilder.ESCMFB(true);
					CmdBuilder.Parameter("r" + okno.PolecenieChar);
					CmdBuilder.ESCMFB1();
					CmdBuilder.Parameter(okno.Ilosc);
					CmdBuilder.Parameter(" * ");
					CmdBuilder.Parameter(cena.ToString("F2"));
					CmdBuilder.ESCMFB2();
					CmdBuilder.Parameter((ilosc * cena).ToString("F2"));
					// The name line is added only for a non-empty name, so an unnamed item ends
					// right after the total.
					if (okno.Nazwa != string.Empty)
					{
						CmdBuilder.LF(okno.Nazwa);
					}
					CmdBuilder.ESCMFE();

					wyslijDoDF();            

					// Remove-then-add keeps at most one entry per ID, so repeated saves replace
					// the entry instead of piling up duplicates that Find would return first.
					if (poprzedni.Exists(x => x.ID == NazwaID))
					{
						poprzedni.Remove(poprzedni.Find(x => x.ID == NazwaID));
					}
					poprzedni.Add(new PoprzednieDane { ID = NazwaID, Value = okno.Nazwa });

					if (poprzedni.Exists(x => x.ID == CenaID))
					{
						poprzedni.Remove(poprzedni.Find(x => x.ID == CenaID));
					}
					poprzedni.Add(new PoprzednieDane { ID = CenaID, Value = okno.Cena });

					if (poprzedni.Exists(x => x.ID == IloscID))
					{
						poprzedni.Remove(poprzedni.Find(x => x.ID == IloscID));
					}
					poprzedni.Add(new PoprzednieDane { ID = IloscID, Value = okno.Ilosc });
				}
			}
		}

		private void btnSprzedazZwrotKoniec_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				// Zakoncz paragon przy uzyciu SP10:2.1
				CmdBuilder.BasicCommand('E');
				wyslijDoDF();
			}
		}

		private void btnSprzedazRozliczenieZaliczki_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				// The same keys as the advance handler plus two more, so an advance and its
				// settlement prefill each other's shared fields.
				const string NazwaID = "SprzZaliczkaTowar";
				const string TowarID = "SprzTowar";
				const string CenaID_zaliczka = "SprzZaliczkaCena";
				const string CenaID = "SprzCena";
				const string WartoscID = "SprzZaliczkaWartosc";
				const string StawkaID_zaliczka = "SprzZaliczkaStawka";
				const string StawkaID = "SprzStawka";
				const string IloscID = "SprzIlosc";
				const string IloscID_zaliczka = "SprzZaliczkaIlosc";
				const string KomentarzID = "SprzZaliczkaKoment";
				const string DoplataID = "SprzZaliczkaDoplata";

				// Eight fields, with the combo boxes at 4 (rate letter) and 7 (a/c choice). Field
				// 5 is the advance value, field 6 the amount sent with the sign choice and field 8
				// a free comment.
				var okno = new oknoInput(OK, Anuluj);
				okno.NazwaOkna = lang.getValue(4, 178);
				okno.Labels = new string[] {lang.getValue(4, 34), lang.getValue(4, 154), lang.getValue(4, 227), lang.getValue(4, 157), lang.getValue(4, 226), lang.getValue(4, 228), lang.getValue(4, 35), lang.getValue(4, 156)};
				okno.InputCollection = new oknoInput.Type[] {oknoInput.Type.txt, oknoInput.Type.txt, oknoInput.Type.txt, oknoInput.Type.cbo, oknoInput.Type.txt, oknoInput.Type.txt, oknoInput.Type.cbo, oknoInput.Type.txt};
				okno.SetComboList(4, new string[] {"A", "B", "C", "D", "E", "F", "G"});
				okno.SetComboList(7, new string[] {"a (" + lang.getValue(4, 46) + ")", "c (" + lang.getValue(4, 47) + ")"});
				okno.SetInputText(1, lang.getValue(4, 24));
				okno.SetInputText(2, "1");
				okno.SetInputText(3, "20,00");
				okno.SetInputText(4, "A");
				okno.SetInputText(5, "10,00");
				okno.SetInputText(6, "5,00");
				okno.SetInputText(7, "a (" + lang.getValue(4, 46) + ")");

				okno.SetInputText(1, PreviousValue(TowarID, okno.GetStringParam(1)));
				okno.SetInputText(1, PreviousValue(NazwaID, okno.GetStringParam(1)));

				okno.SetInputText(2, PreviousValue(IloscID, okno.GetStringParam(2)));
				okno.SetInputText(2, PreviousValue(IloscID_zaliczka, okno.GetStringParam(2)));

				okno.SetInputText(3, PreviousValue(CenaID, okno.GetStringParam(3)));
				okno.SetInputText(3, PreviousValue(CenaID_zaliczka, okno.GetStringParam(3)));

				okno.SetInputText(4, PreviousValue(StawkaID, okno.GetStringParam(4)));
				okno.SetInputText(4, PreviousValue(StawkaID_zaliczka, okno.GetStringParam(4)));

				okno.SetInputText(5, PreviousValue(WartoscID, okno.GetStringParam(5)));
				okno.SetInputText(6, PreviousValue(DoplataID, okno.GetStringParam(6)));
                // The comment has no other default, so it starts empty until one has been saved.
                okno.SetInputText(8, PreviousValue(KomentarzID, ""));
                
				if (okno.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				else
				{
					// Weryfikacja danych
					double ilosc = 0;
					double cena = 0;
					var wzorLiczby = new System.Text.RegularExpressions.Regex(@"[0-9]+\,[0-9]+|[0-9]+\.[0-9]+|[0-9]+");
					var match = wzorLiczby.Match(okno.GetStringParam(2));

					double.TryParse(match.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out ilosc);

					match = wzorLiczby.Match(okno.GetStringParam(3));

					double.TryParse(match.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out cena);

					// The layout matches the advance handler, with "rozliczenie" in place of
					// "zaliczka". The comment from field 8 and the advance value from field 5 are
					// then added on their own lines before ESCMFB1.
					CmdBuilder.ESCMFB(true);
					CmdBuilder.Parameter("D" + okno.GetStringParam(1));
					CmdBuilder.LF(okno.GetStringParam(2));
					CmdBuilder.Parameter(" * ");
					CmdBuilder.Parameter(cena.ToString("F2"));
					CmdBuilder.LFCR();
					CmdBuilder.Parameter("rozliczenie");
					CmdBuilder.Parameter((ilosc * cena).ToString("F2"));
					CmdBuilder.LFCR();
					CmdBuilder.Parameter(okno.GetStringParam(8));
	                CmdBuilder.LFCR();
					CmdBuilder.Parameter(okno.GetStringParam(5));
					CmdBuilder.ESCMFB1();
	                // As in the advance handler, "c" puts a minus sign before the field 6 amount.
	                CmdBuilder.Parameter(okno.GetStringFirstParam(7));
	                if (okno.GetStringFirstParam(7) == "c") CmdBuilder.Char('-');
					CmdBuilder.Parameter(okno.GetStringParam(6));
					CmdBuilder.ESCMFB2();
					CmdBuilder.Parameter(okno.GetStringFirstParam(4));
					CmdBuilder.ESCMFE();

					wyslijDoDF();

					// Zapamietaj ostatnie wartosci:
					PreviousSave(okno.GetStringParam(1), NazwaID);
					PreviousSave(okno.GetStringParam(2), IloscID_zaliczka);
					PreviousSave(okno.GetStringParam(3), CenaID_zaliczka);
					PreviousSave(okno.GetStringParam(4), StawkaID_zaliczka);
					PreviousSave(okno.GetStringParam(5), WartoscID);
					PreviousSave(okno.GetStringParam(6), DoplataID);
					PreviousSave(okno.GetStringParam(8), KomentarzID);
				}
			}
		}

		/// <summary>
		/// Builds a readable sample sale command from a random language entry, 166 to 174, since
		/// Next(9) returns 0 to 8. The entry is expected to hold three parts split by ';': name,
		/// amount and rate letter. Any other shape returns a fixed sample. The result is display
		/// text, not a call into CmdBuilder.
		/// </summary>
		private string GetExampleSaleItemLine()
		{
			var los = new Random();
			string polecenie = string.Empty;
			string tresc = lang.getValue(4, 166 + los.Next(9));
			string kraj = daneDrukarki.Country;

			switch (kraj)
			{
				case "SK":
					OperacjeNaLinii operacje = new OperacjeNaLinii();
					if (!tresc.Contains(';'))
					{
						// Fallback for an entry without a semicolon.
						return "ESC MFB DTowar-Testowy LF 1.00 LF 10.00 LF szt ESC MFB1 a10.00 ESC MFB2 A ESC MFE";
					}
					else
					{
						// Exactly two separators are required, so the Split(';') indexes 0 to 2
						// below always exist.
						if (tresc.Count(x => x == ';') != 2)
						{
							return "ESC MFB DTowar-Testowy LF 1.00 LF 10.00 LF szt ESC MFB1 a10.00 ESC MFB2 A ESC MFE";
						}
					}
					// With the entry "Chleb;3.50;A" this yields "ESC MFB DChleb LF 1.00 LF 3.50 LF
					// ~  ESC MFB1 a3.50 ESC MFB2 A ESC MFE". The second part serves as both price
					// and value, and each part first goes through operacje.UsunPolskieZnaki.
					polecenie = "ESC MFB D" + operacje.UsunPolskieZnaki(tresc.Split(';')[0]) + " LF 1.00 LF " + operacje.UsunPolskieZnaki(tresc.Split(';')[1]) + " LF ~ " + " ESC MFB1 a" + operacje.UsunPolskieZnaki(tresc.Split(';')[1]) + " ESC MFB2 " + operacje.UsunPolskieZnaki(tresc.Split(';')[2]) + " ESC MFE";
					break;
				default:
					if (!tresc.Contains(';'))
					{
						return "ESC MFB DTowar-Testowy NUL 1 ~ " + " ~ * ~ 10.00 ~ " + " ESC MFB1 a10.00 ESC MFB2 A ESC MFE";
					}
					else
					{
						if (tresc.Count(x => x == ';') != 2)
						{
							return "ESC MFB DTowar-Testowy NUL 1 ~ " + " ~ * ~ 10.00 ~ " + " ESC MFB1 a10.00 ESC MFB2 A ESC MFE";
						}
					}
					// The same entry gives "ESC MFB DChleb NUL 1 ~  ~ * ~ 3.50 ~  ESC MFB1 a3.50
					// ESC MFB2 A ESC MFE", with parts used as stored.
					polecenie = "ESC MFB D" + tresc.Split(';')[0] + " NUL 1 ~ " + " ~ * ~ " + tresc.Split(';')[1] + " ~ " + " ESC MFB1 a" + tresc.Split(';')[1] + " ESC MFB2 " + tresc.Split(';')[2] + " ESC MFE";
					break;
			}

			return polecenie;
		}

		private void btnSprzedazSkParagonManualny_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				Simple_Tool.SkUi.oknoSkInput okno = new Simple_Tool.SkUi.oknoSkInput(OK, Anuluj);
				okno.NazwaOkna = lang.getValue(4, 204);
				okno.LabParam1 = lang.getValue(4, 191);
				okno.LabParam2 = lang.getValue(4, 192);
				okno.LabParam3 = lang.getValue(4, 193);
				okno.LabParam4 = lang.getValue(4, 195);
				okno.LabParam5 = lang.getValue(4, 215);
				// The empty first choice allows no ID type. The other choices begin with the digit
				// used as the type.
				okno.ParamValuesCombo1 = new string[] {"", "1 - ICO", "2 - DIC", "3 - IC DPH", "4 - INE"};
				okno.LabParam6 = string.Empty;
				okno.Chk1ParamText = "Exception";
				if (okno.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// Command 'C' takes three LF fields, then "1;" joined with Param5 as one field,
				// then Param4 and a 1/0 flag from the Exception checkbox.
				CmdBuilder.ESCMFB(true);
				CmdBuilder.Parameter('C');
				CmdBuilder.LF(okno.Param1);
				CmdBuilder.LF(okno.Param2);
				CmdBuilder.LF(okno.Param3);
				CmdBuilder.LF("1;");
				CmdBuilder.Parameter(okno.Param5);
				CmdBuilder.LF(okno.Param4);
				CmdBuilder.LF(okno.Chk1Param ? "1" : "0");
				CmdBuilder.ESCMFE();
				wyslijDoDF();
				_czyFaktura = false;
				RefreshCmsRabat();
			}
		}

		/// <summary>
		/// The full invoice adds fields 8 and 9 to the form that SetInvoiceFull prepares.
		/// </summary>
		private void btnSprzedazSkPlatnoscFVatExt_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				Simple_Tool.SkUi.oknoSkInput okno = new Simple_Tool.SkUi.oknoSkInput(OK, Anuluj);
				okno.SetInvoiceFull();
				okno.NazwaOkna = lang.getValue(4, 1);
				okno.LabParam1 = lang.getValue(4, 196);
				okno.LabParam2 = lang.getValue(4, 197);
				okno.LabParam3 = lang.getValue(4, 198);
				okno.LabParam4 = lang.getValue(4, 199);
				okno.LabParam5 = lang.getValue(4, 191);
				okno.LabParam6 = lang.getValue(4, 192);
				okno.LabParam7 = lang.getValue(4, 193);
				okno.LabParam8 = lang.getValue(4, 195);
				okno.LabParam9 = lang.getValue(4, 215);
				okno.ParamValuesCombo1 = new string[] {"a - " + lang.getValue(4, 198), "c - " + lang.getValue(4, 200)};
				okno.ParamValuesCombo2 = new string[] {"N - " + lang.getValue(4, 199), "  - " + lang.getValue(4, 201)};
				okno.ParamValuesCombo3 = new string[] {"", "1 - ICO", "2 - DIC", "3 - IC DPH", "4 - INE"};
				okno.LabParam10 = string.Empty;
				okno.Chk1ParamText = "Exception";
				if (okno.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				// Param1 directly follows 'V' with no separator. Six LF fields follow, then "1;"
				// plus the NIP from Param9, then Param8 and the exception flag.
				CmdBuilder.ESCMFB(true);
				CmdBuilder.Parameter('V');
				CmdBuilder.Parameter(okno.Param1);
				CmdBuilder.LF(okno.Param2);
				CmdBuilder.LF(okno.Param3);
				CmdBuilder.LF(okno.Param4);
				CmdBuilder.LF(okno.Param5);
				CmdBuilder.LF(okno.Param6);
				CmdBuilder.LF(okno.Param7);
				CmdBuilder.LF("1;");
				CmdBuilder.Parameter(okno.Param9); // NIP
				CmdBuilder.LF(okno.Param8);
				CmdBuilder.LF(okno.Chk1Param ? "1" : "0");
				CmdBuilder.ESCMFE();
				wyslijDoDF();
				_czyFaktura = false;
				RefreshCmsRabat();
			}
		}

		/// <summary>
		/// The short invoice form without the ID fields.
		/// </summary>
		private void btnSprzedazSkPlatnoscFVat_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				Simple_Tool.SkUi.oknoSkInput okno = new Simple_Tool.SkUi.oknoSkInput(OK, Anuluj);
				okno.SetInvoiceLite();
				okno.NazwaOkna = lang.getValue(4, 1);
				okno.LabParam1 = lang.getValue(4, 196);
				okno.LabParam2 = lang.getValue(4, 197);
				okno.LabParam3 = lang.getValue(4, 198);
				okno.LabParam4 = lang.getValue(4, 199);
				okno.LabParam5 = lang.getValue(4, 191);
				okno.LabParam6 = lang.getValue(4, 192);
				okno.LabParam7 = lang.getValue(4, 193);
				okno.ParamValuesCombo1 = new string[] {"a - " + lang.getValue(4, 198), "c - " + lang.getValue(4, 200)};
				okno.ParamValuesCombo2 = new string[] {"N - " + lang.getValue(4, 199), "  - " + lang.getValue(4, 201)};
				okno.ParamValuesCombo3 = new string[] {"", "1 - ICO", "2 - DIC", "3 - IC DPH", "4 - INE"};
				okno.LabParam8 = string.Empty;
				okno.Chk1ParamText = "Exception";
				if (okno.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				CmdBuilder.ESCMFB(true);
				CmdBuilder.Parameter('V');
				CmdBuilder.Parameter(okno.Param1);
				CmdBuilder.LF(okno.Param2);
				CmdBuilder.LF(okno.Param3);
				CmdBuilder.LF(okno.Param4);
				CmdBuilder.LF(okno.Param5);
				CmdBuilder.LF(okno.Param6);
				CmdBuilder.LF(okno.Param7);
				// "0" and an empty field stand where the full invoice sends "1;" with the ID and
				// Param8, so both variants keep the same field count.
				CmdBuilder.LF("0");
				CmdBuilder.LF();
				CmdBuilder.LF(okno.Chk1Param ? "1" : "0");
				CmdBuilder.ESCMFE();
				wyslijDoDF();
				_czyFaktura = false;
				RefreshCmsRabat();
			}
		}

		private void btnSprzedazSkWplataWyplata_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				Simple_Tool.SkUi.oknoSkInput okno = new Simple_Tool.SkUi.oknoSkInput(OK, Anuluj);
				okno.SetPayInOut();
				okno.NazwaOkna = lang.getValue(4, 187);
				okno.LabParam1 = lang.getValue(4, 205);
				okno.LabParam2 = lang.getValue(4, 206);
				okno.LabParam3 = lang.getValue(4, 197);
				okno.LabParam4 = lang.getValue(4, 207);
				okno.ParamValuesCombo1 = new string[] {"I - " + lang.getValue(4, 208), "O - " + lang.getValue(4, 209)};
				okno.LabParam5 = string.Empty;
				okno.Chk1ParamText = "Exception";
				if (okno.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// Command 'p' is followed by Param1 and Param2 joined without a separator. Param4
				// gets an "a" prefix with every hyphen removed, so "-12.50" is sent as "a12.50".
				CmdBuilder.ESCMFB(true);
				CmdBuilder.Parameter('p');
				CmdBuilder.Parameter(okno.Param1);
				CmdBuilder.Parameter(okno.Param2);
				CmdBuilder.LF("a" + okno.Param4.Replace("-", string.Empty));
				CmdBuilder.LF(okno.Chk1Param ? "1" : "0");
				// Param5 goes in the ESCMFB1 section as one more LF field.
				CmdBuilder.ESCMFB1();
				CmdBuilder.LF(okno.Param5);
				CmdBuilder.ESCMFE();
				wyslijDoDF();
			}
		}

		private void btnSprzedazSkRaportStandard_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				// The "za" report commands differ only in the letter after ESCMFB1: 'a' here, 'a'
				// with an extra 'C' section, 'b' with free text, and 'c' in the closing handler.
				CmdBuilder.ESCMFB(true);
				CmdBuilder.Parameter("za");
				CmdBuilder.ESCMFB1();
				CmdBuilder.Parameter('a');
				CmdBuilder.ESCMFE();
				wyslijDoDF();
			}
		}

		private void btnSprzedazSkRaportNeplatnyDoklad_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				CmdBuilder.ESCMFB(true);
				CmdBuilder.Parameter("za");
				CmdBuilder.ESCMFB1();
				CmdBuilder.Parameter('a');
				CmdBuilder.ESCMFB2();
				CmdBuilder.Parameter('C');
				CmdBuilder.ESCMFE();
				wyslijDoDF();
			}
		}

		private void btnSprzedazSkRaportOtworzTrening_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				// "KTe" here and "KTd" in the next handler form an open/close pair, sent as basic
				// commands without framing.
				CmdBuilder.BasicCommand("KTe");
				wyslijDoDF();
			}
		}

		private void btnSprzedazSkRaportZamknijTrening_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				CmdBuilder.BasicCommand("KTd");
				wyslijDoDF();
			}
		}

		private void btnSprzedazSkRaportTekst_Click(object sender, EventArgs e)
		{
			// Ustaw tekst dowolny
			OKNO_JEDNA_WARTOSC okno = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
			okno.NazwaOkna = lang.getValue(4, 210);
			okno.Label = lang.getValue(2, 136); // Tresc tekstu
			okno.Aktualizuj_Elementy_Okna();

			DialogResult wynik = okno.ShowDialog();
			if (wynik != DialogResult.OK)
			{
				return;
			}

			CmdBuilder.ESCMFB(true);
			CmdBuilder.Parameter("za");
			CmdBuilder.ESCMFB1();
			CmdBuilder.Parameter('b');
			CmdBuilder.ESCMFB2();
			CmdBuilder.Parameter(okno.Textbox);
			CmdBuilder.ESCMFE();
			wyslijDoDF();
		}

		private void btnSprzedazSkRaportKoniec_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				CmdBuilder.ESCMFB(true);
				CmdBuilder.Parameter("za");
				CmdBuilder.ESCMFB1();
				CmdBuilder.Parameter('c');
				CmdBuilder.ESCMFE();
				wyslijDoDF();
			}
		}

		private void btnSprzedazSkOtworzZwrot_Click(object sender, EventArgs e)
		{
			if (notBusy(true))
			{
				Simple_Tool.SkUi.oknoSkInput okno = new Simple_Tool.SkUi.oknoSkInput(OK, Anuluj);
				// SetReturn prepares the form. Only the three ID fields and the Exception checkbox
				// are asked for.
				okno.SetReturn();
				okno.NazwaOkna = lang.getValue(4, 0);
				okno.LabParam1 = lang.getValue(4, 191);
				okno.LabParam2 = lang.getValue(4, 192);
				okno.LabParam3 = lang.getValue(4, 193);
				okno.LabParam4 = string.Empty;
				okno.ParamValuesCombo1 = new string[] {"", "1 - ICO", "2 - DIC", "3 - IC DPH", "4 - INE"};
				okno.Chk1ParamText = "Exception";
				if (okno.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// "Cr" opens with the same fields as the manual receipt, except that "0" and an
				// empty field replace "1;" with the ID value and Param4.
				CmdBuilder.ESCMFB(true);
				CmdBuilder.Parameter("Cr");
				CmdBuilder.LF(okno.Param1);
				CmdBuilder.LF(okno.Param2);
				CmdBuilder.LF(okno.Param3);
				CmdBuilder.LF("0");
				CmdBuilder.LF();
				CmdBuilder.LF(okno.Chk1Param ? "1" : "0");
				CmdBuilder.ESCMFE();
				wyslijDoDF();
			}
		}
	}
}
