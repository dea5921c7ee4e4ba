/*
 * Confirmation dialog whose Continue button stays disabled until the checkbox is ticked; Continue
 * closes with Yes and Abort closes with Abort. When runawayButton is set, hovering over the
 * enabled Continue button moves it to a random spot up to maxRunAway times, and after that puts it
 * back at its designer position. Unticking the checkbox resets both the position and the move
 * count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Simple_Tool
{
	public partial class oknoCzyPewien : Form
	{
		public bool runawayButton;
		private int maxX;
		private int maxY;
		private int runwayCount;
		private Random rng;

		public string NazwaOkna
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}

		public string Linia1
		{
			set
			{
				line1.Text = value;
			}
		}

		public string Linia2
		{
			set
			{
				line2.Text = value;
			}
		}

		public string CheckConfirm
		{
			set
			{
				chkConfirm.Text = value;
			}
		}

		public int maxRunAway = 3;
		private Point startPos = new Point(54, 80);

		public oknoCzyPewien(string kontynuj, string przerwij)
		{
			InitializeComponent();
			btnContinue.Text = kontynuj;
			btnAbort.Text = przerwij;
			// Bounds for random positions, taken from the outer form size less the button size and
			// a 50-pixel margin; they stay fixed after construction.
			maxX = this.Width - btnContinue.Width - 50;
			maxY = this.Height - btnContinue.Height - 50;
			rng = new Random();
		}

		private void btnContinue_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Yes;
			Close();
		}

		private void btnAbort_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Abort;
			Close();
		}

		private void chkConfirm_CheckedChanged(object sender, EventArgs e)
		{
			if (chkConfirm.Checked == true)
				btnContinue.Enabled = true;
			else
			{
				btnContinue.Location = startPos;
				runwayCount = 0;
				btnContinue.Enabled = false;
			}
		}

		private void RunAway()
		{
			if (runawayButton && btnContinue.Enabled)
			{
				if (runwayCount < maxRunAway)
				{
					int x;
					int y;
					do
					{
						x = rng.Next(0, maxX);
						y = rng.Next(0, maxY);
					} while (Math.Abs(x + y - (btnContinue.Location.X + btnContinue.Location.Y)) <= 20);

					btnContinue.Location = new Point(x, y);
					runwayCount++;
				}
				else if (runwayCount == maxRunAway)
				{
					btnContinue.Location = startPos;
				}
			}
		}

		private void btnContinue_MouseEnter(object sender, EventArgs e)
		{
			RunAway();
		}
	}
}
