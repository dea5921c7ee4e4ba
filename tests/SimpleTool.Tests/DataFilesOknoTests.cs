using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Simple_Tool;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>
    /// The data files shipped in Config\ beside the exe, read through the program's own readers:
    /// the configuration parameter list and the status bit texts.
    /// </summary>
    public class DataFilesOknoTests
    {
        static string[] Parametry(string wersja)
        {
            var okno = new oknoKonfiguracja("OK", "Anuluj");
            okno.LoadParams(new PrinterData { PrinterID = "TA", WersjaProgramuKasy = wersja });
            var cbo = (ComboBox)okno.Controls.Find("cboParametr", true)[0];
            return cbo.Items.Cast<string>().ToArray();
        }

        [Fact]
        public void ParameterListHoldsTheSettingsTheProgramUsesAndOnlineOnesForOnlineFirmware()
        {
            string[] starsza = Parametry("2.6.0");
            Assert.Contains("code_page", starsza);
            Assert.Contains("net.ip", starsza);
            Assert.DoesNotContain("graph.bhead_inv", starsza);
            Assert.Contains("graph.bhead_inv", Parametry("3.0.1"));
        }

        [Fact]
        public void StatusTextGivesTheDescriptionOfANamedBitInTheChosenLanguage()
        {
            Type st = typeof(GlowneOkno).GetNestedType("StatusText", BindingFlags.NonPublic);
            Func<string, string, int, bool, string> opis = (lang, typ, bit, wartosc) =>
            {
                object t = Activator.CreateInstance(st, lang, Enum.Parse(st.GetNestedType("Type"), typ));
                return (string)st.GetMethod("GetOpis", new[] { typeof(int), typeof(bool) }).Invoke(t, new object[] { bit, wartosc });
            };
            // Reply bit 16 (read-only) is shown as bit 8 of group 2, i.e. index 24.
            Assert.Equal("Tryb tylko do odczytu", opis("PL", "Wewnetrzny", 24, true));
            Assert.Equal("Document open", opis("EN", "Dlugi", 0, true));
            Assert.Equal("", opis("PL", "Wewnetrzny", 5, true));
        }
    }
}
