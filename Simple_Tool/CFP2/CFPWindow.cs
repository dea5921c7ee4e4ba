/*
 * Shows printers as CFP_Printer controls in flpPrinters and sends the lines of a chosen .in file
 * to each checked one. The list comes from a LAN scan, run at construction or from the scan
 * button, or in standalone mode from a semicolon-separated CSV; either source replaces the current
 * list. Start does nothing until a file is loaded into inFile. Start and select-all cast every
 * panel child to CFP_Printer, so the panel must hold nothing else.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic.FileIO;

namespace Simple_Tool.CFP2
{
	public partial class CFPWindow : Form
	{
		private const string CfpVer = "2.0.3";
		private string[] inFile;
		public string NazwaOkna { set { Text = value; } }


		public CFPWindow(bool AutoScan = true, bool Standalone = false)
		{
			InitializeComponent();
			if (Standalone) SetStandalone();
			if (AutoScan) ScanLan();
		}

		void ScanLan()
		{
			// Clearing first makes each scan replace the list. Any exception from the scan is
			// swallowed, which leaves whatever printers were added before it.
			flpPrinters.Controls.Clear();
			
			var printerScan = new Telviro.PrinterLanScan();

			try
			{
				var Printers = printerScan.GetPrinters();
				CFP_Printer printer;

				foreach (var p in Printers)
				{
					// New entries take the current select-all state.
					printer = new CFP_Printer() { IP = p.IP, Model = p.Model, Serial = p.Serial, UnikID = p.UniqNo, Checked = chkSelectAll.Checked };
					flpPrinters.Controls.Add(printer);
				}
			}
			catch
			{ }
		}

		private void btnScanLan_Click(object sender, EventArgs e)
		{
			ScanLan();
		}

		private void btnLoadIn_Click(object sender, EventArgs e)
		{
			OpenFileDialog of = new OpenFileDialog();
			of.Filter = "Plik IN| *.in;*.IN";

			if (of.ShowDialog() != DialogResult.OK) return;

			inFile = File.ReadAllLines(of.FileName);

			txtInPath.Text = of.FileName;
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
			if (inFile == null) return;

			foreach (CFP_Printer p in flpPrinters.Controls)
			{
				if (p.Checked)
				{
					// Each checked printer gets the same array. inFile persists, so later runs
					// reuse the last loaded file.
					p.File = inFile;
					p.Start();
				}
					
			}
		}

		private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			foreach (CFP_Printer p in flpPrinters.Controls)
				p.Checked = chkSelectAll.Checked;
		}

		void SetStandalone()
		{
			labVer.Text = "ver. " + CfpVer;
			// For example, an 800 px wide form and a 50 px label give x = 800 - 75 = 725.
			labVer.Location = new Point(this.Size.Width - (labVer.Size.Width + 25), labVer.Location.Y); // place 25 px from the right edge
			// Put btnLoadPrinters first, shift the other buttons right
			var btnScanLanPoss = btnScanLan.Location;
			btnScanLan.Location = btnLoadIn.Location;
			btnLoadIn.Location = btnStart.Location;
			btnStart.Location = btnLoadPrinters.Location;
			btnLoadPrinters.Location = btnScanLanPoss;

			labLanmezo.Visible = true;
			labVer.Visible = true;
			btnLoadPrinters.Visible = true;
		}

		private void btnLoadPrinters_Click(object sender, EventArgs e)
		{
			OpenFileDialog of = new OpenFileDialog();
			of.Title = "Wczytaj listę drukarek";
			of.Filter = "CSV | *.csv";
			if (of.ShowDialog() != DialogResult.OK) return;
			
			flpPrinters.Controls.Clear();

			TextFieldParser parser = new TextFieldParser(of.FileName);
			parser.TextFieldType = FieldType.Delimited;
			parser.SetDelimiters(";");
			while (!parser.EndOfData)
			{
				
				string[] fields = parser.ReadFields();
				if (fields.Length == 0) continue;

				// Sprawdź, czy jest poprawne IP. Jeżeli nie, pomiń wpis
				Match match = Regex.Match(fields[0], @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}");
				if (match.Success)
				{
					var printer = new CFP_Printer();
					printer.IP = fields[0];
					// The second column, if present, is the model. Imported printers always start
					// unchecked.
					if (fields.Length > 1)
						printer.Model = fields[1];
					else
						printer.Model = String.Empty;

					printer.Serial = String.Empty;
					printer.UnikID = String.Empty;
					printer.Checked = false;
					flpPrinters.Controls.Add(printer);
				}
			}
		}
	}
}
