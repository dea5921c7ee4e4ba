using System.Windows.Forms;
using Simple_Tool;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>
    /// The error list comes from the form's own resources; searching finds the codes the
    /// printer answers with (the stand-in's codes and 0x8004, which scripts retry).
    /// </summary>
    public class DataFilesTests
    {
        [Fact]
        public void ErrorListFindsPrinterCodesByCodeAndByText()
        {
            var okno = new oknoErrorList("OK", "PL");
            okno.Show();
            var lista = (RichTextBox)okno.Controls.Find("rtfLista", true)[0];
            Assert.Contains("Nieznany parametr", lista.Text);

            okno.Controls.Find("txtSzukajKod", true)[0].Text = "8004";
            Assert.StartsWith("Drukarka zajęta", lista.Text);
            Assert.DoesNotContain("000A", lista.Text);

            // Typing in one box while the other still holds text clears that one and keeps the
            // new search's result.
            okno.Controls.Find("txtSzukajOpis", true)[0].Text = "grafiki";
            Assert.StartsWith("Brak grafiki", lista.Text);
            Assert.DoesNotContain("8004", lista.Text);
            okno.Controls.Find("txtSzukajKod", true)[0].Text = "000A";
            Assert.StartsWith("Nieznany parametr", lista.Text);
            Assert.DoesNotContain("0008", lista.Text);
            okno.Close();

            // Any country other than PL gets the English list.
            okno = new oknoErrorList("OK", "SK");
            okno.Show();
            lista = (RichTextBox)okno.Controls.Find("rtfLista", true)[0];
            okno.Controls.Find("txtSzukajOpis", true)[0].Text = "unlock";
            Assert.Contains("0007", lista.Text);
            Assert.DoesNotContain("0001", lista.Text);
            okno.Close();
        }
    }
}
