using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>The graphics (logo) jobs of the general tab, from their buttons, against the printer stand-in.</summary>
    public class GraphicsJobsTests : OknoTest
    {
        /// <summary>
        /// A fresh name per test instance, so tests do not share one file.
        /// </summary>
        readonly string bmp = Path.Combine(Path.GetTempPath(), "logo_" + Guid.NewGuid().ToString("N") + ".bmp");

        public GraphicsJobsTests()
        {
            Polacz();
        }

        /// <summary>A 1-bit BMP; rows padded to 4 bytes in the file (200 pixels: 25 bytes, 28 in the file).</summary>
        void ZapiszBmp(int x, int y)
        {
            // Example: x = 100 gives 13 image bytes a row and a stride of 16, so 3 padding bytes
            // end each row in the file.
            int wiersz = (x + 7) / 8, stride = (wiersz + 3) / 4 * 4;
            var d = new byte[62 + stride * y];
            d[0] = (byte)'B'; d[1] = (byte)'M';
            BitConverter.GetBytes(d.Length).CopyTo(d, 2);
            // 62 is the 14-byte file header plus the 40-byte info header plus two 4-byte palette
            // entries; d[10] holds the pixel data offset and d[14] the info header size.
            d[10] = 62; d[14] = 40;
            BitConverter.GetBytes(x).CopyTo(d, 18);
            BitConverter.GetBytes(y).CopyTo(d, 22);
            // One plane and one bit per pixel.
            d[26] = 1; d[28] = 1;
            // Palette entry 1 becomes white, while entry 0 stays all zero (black).
            d[58] = d[59] = d[60] = 0xFF;
            // Image bytes are 0x55 and padding bytes 0xEE, so the two can be told apart.
            for (int i = 62; i < d.Length; i++) d[i] = (byte)((i - 62) % stride < wiersz ? 0x55 : 0xEE);
            File.WriteAllBytes(bmp, d);
        }

        void Wczytaj(int numer)
        {
            Kliknij(okno.button_graf_wczytaj, f =>
            {
                // Set inside the file dialog's handler because the timer clears dialog before
                // calling it; the number dialog that opens after the file pick is filled on a
                // later tick.
                dialog = g => { W<NumericUpDown>(g, "_NrGrafiki").Value = numer; W<Button>(g, "button_OK").PerformClick(); };
                WybierzPlik(f, bmp);
            });
        }

        void Drukuj(string numer)
        {
            // Index 1 of cboParam1 is the choice whose value, the graphic number, goes into
            // txtParam1.
            Kliknij(okno.button_graf_wydruk, f => { W<ComboBox>(f, "cboParam1").SelectedIndex = 1; W<TextBox>(f, "txtParam1").Text = numer; W<Button>(f, "btnOk").PerformClick(); });
        }

        static Action<Form> Numer(string n)
        {
            return f => { W<TextBox>(f, "param1").Text = n; W<Button>(f, "btnOK").PerformClick(); };
        }

        [Fact]
        public void BitmapIsUploadedInPacketsStoredPrintedAndDeleted()
        {
            ZapiszBmp(200, 20);
            try
            {
                int przed = Historia.Count;
                Wczytaj(3);
                // 500 image bytes without the row padding: three packets of 128 and one of 116,
                // then the closing FF and the store under number 3.
                Assert.Equal(new[] { "FG", "(LD\0\x80", "(LD\0\x80", "(LD\0\x80", "(LD\0\x74", "FF", "#W1\n3\n" }, Historia.Skip(przed));
                Assert.Equal(new[] { Tekst(2, 375) }, komunikaty);
                komunikaty.Clear();

                Drukuj("3");
                Assert.Equal("(P3\nB\nL\n0", Historia.Last());
                Assert.Empty(komunikaty);

                // Numer fills the dialog that asks which graphic to delete.
                Kliknij(okno.button_graf_usun, Numer("3"));
                Assert.Equal("(E3", Historia.Last());
                Assert.Empty(komunikaty);

                // Deleted: the printer refuses to print it and its error is shown.
                Drukuj("3");
                Assert.Equal(new[] { Tekst(1, 21) + "\nBrak grafiki 3!" }, komunikaty);
            }
            finally { File.Delete(bmp); }
        }

        [Fact]
        public void BitmapWhoseWidthIsNoMultipleOfEightIsUploadedWithTheLastPartByteOfEachRow()
        {
            ZapiszBmp(100, 20);
            try
            {
                int przed = Historia.Count;
                Wczytaj(0);
                // 13 bytes a row (the last holds 4 pixels), 260 in all; number 0 stores nothing.
                Assert.Equal(new[] { "FG", "(LD\0\x80", "(LD\0\x80", "(LD\0\x04", "FF" }, Historia.Skip(przed));
                Assert.Equal(new[] { Tekst(2, 375) }, komunikaty);
            }
            finally { File.Delete(bmp); }
        }

        [Fact]
        public void BitmapOfMoreThan600PacketsIsRefusedBeforeAnythingIsSent()
        {
            // 2048 pixels wide gives 256 bytes a row; 256 × 320 = 81920 bytes, which is 640
            // packets of 128.
            ZapiszBmp(2048, 320);
            try
            {
                int przed = Historia.Count;
                Wczytaj(1);
                Assert.Equal(przed, Historia.Count);
                Assert.Equal(new[] { Tekst(2, 376) + "(640 > 600)" }, komunikaty);
            }
            finally { File.Delete(bmp); }
        }

        [Fact]
        public void GraphicIsSwitchedOnAndOffAsHeaderOfFiscalAndNonFiscalPrintouts()
        {
            Kliknij(okno.button_fisk_on, Numer("2"));
            // Switching the fiscal header on also sets the invoice header to the same number, and
            // each change ends with %c^s.
            Assert.Equal(new[] { "%s^graph.bhead_fiscal\n2", "%s^graph.bhead_inv\n2", "%c^s" }, Historia.Skip(Historia.Count - 3));
            Kliknij(okno.button_fisk_off);
            Assert.Equal(new[] { "%s^graph.bhead_fiscal\n0", "%s^graph.bhead_inv\n0", "%c^s" }, Historia.Skip(Historia.Count - 3));
            Kliknij(okno.button_niefisk_on, Numer("4"));
            Assert.Equal(new[] { "%s^graph.bhead_nonfiscal\n4", "%c^s" }, Historia.Skip(Historia.Count - 2));
            Kliknij(okno.button_niefisk_off);
            Assert.Equal(new[] { "%s^graph.bhead_nonfiscal\n0", "%c^s" }, Historia.Skip(Historia.Count - 2));
            Assert.Empty(komunikaty);
        }
    }
}
