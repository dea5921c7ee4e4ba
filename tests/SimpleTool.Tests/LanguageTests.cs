/*
 * Checks the PL and EN language files against the source of the program. CzytaneIndeksy scans
 * every .cs file under Simple_Tool with a regular expression and collects each (section, index)
 * pair passed to getValue. It follows a running x through assignments and x++, and adds fixed
 * ranges read in loops. The other tests check that both files have the same keys, that an unknown
 * language falls back to Polish, that menu texts the handlers compare are distinct, and that
 * header alignment uses the language labels.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Simple_Tool;
using Xunit;

namespace SimpleTool.Tests
{
    public class LanguageTests
    {
        /// <summary>
        /// CallerFilePath is filled at compile time with this file's path; two levels up from its
        /// folder is the repository root holding Simple_Tool.
        /// </summary>
        static string Repo([CallerFilePath] string p = "") { return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(p), "..", "..")); }
        static string Src { get { return Path.Combine(Repo(), "Simple_Tool"); } }

        // Every (section, index) the program reads: literal indexes, Lang.kod.Common (section 6),
        // the x++ runs of setLang*, and the loops over 2/49-122, 4/59-106 and 4/166-174.
        static HashSet<KeyValuePair<int, int>> CzytaneIndeksy()
        {
            var wynik = new HashSet<KeyValuePair<int, int>>();
            // Group 1 catches "int x = N;", group 2 "x = N;", and a bare x++ is matched whole;
            // groups 3 and 4 are the section (a number or Lang.kod.Common) and the index (a number
            // or x).
            var wzor = new Regex(@"\bint x = (\d+);|\bx = (\d+);|\bx\+\+|getValue\((\d+|Lang\.kod\.Common),\s*(\d+|x)\)");
            foreach (string plik in Directory.GetFiles(Src, "*.cs", SearchOption.AllDirectories))
            {
                // x is reset for each file and follows the lines in order, so getValue(s, x)
                // records the value x has at that point: "int x = 5;", then x++, then getValue(2,
                // x) records (2, 6).
                int x = 0;
                foreach (string linia in File.ReadAllLines(plik))
                    foreach (Match m in wzor.Matches(Regex.Replace(linia, @"^\s*//.*", "")))
                    {
                        // Only one of groups 1 and 2 matches, so joining their values gives its
                        // digits.
                        if (m.Groups[1].Success || m.Groups[2].Success) x = int.Parse(m.Groups[1].Value + m.Groups[2].Value);
                        else if (m.Value == "x++") x++;
                        else wynik.Add(new KeyValuePair<int, int>(m.Groups[3].Value.StartsWith("Lang") ? (int)Lang.kod.Common : int.Parse(m.Groups[3].Value),
                                                                   m.Groups[4].Value == "x" ? x : int.Parse(m.Groups[4].Value)));
                    }
            }
            // Range(49, 74) yields indexes 49 to 122 of section 2.
            foreach (int i in Enumerable.Range(49, 74)) wynik.Add(new KeyValuePair<int, int>(2, i));
            // Range(59, 48) is 59 to 106, and Range(166, 9) is 166 to 174, both in section 4.
            foreach (int i in Enumerable.Range(59, 48).Concat(Enumerable.Range(166, 9))) wynik.Add(new KeyValuePair<int, int>(4, i));
            return wynik;
        }

        [Fact]
        public void EveryIndexTheCodeReadsHasTextInBothLanguages()
        {
            var indeksy = CzytaneIndeksy();
            // More than 500 pairs are required, so a scan that finds almost nothing fails instead
            // of passing trivially.
            Assert.True(indeksy.Count > 500);
            foreach (string id in new[] { "PL", "EN" })
            {
                var lang = new Language(id, true);
                // An index counts as missing when it is past the section's length or its text is
                // null or empty.
                var brak = indeksy.Where(k => k.Value >= lang.getLength(k.Key) || string.IsNullOrEmpty(lang.getValue(k.Key, k.Value))).ToList();
                Assert.True(brak.Count == 0, id + ": " + string.Join(", ", brak.Select(k => k.Key + "/" + k.Value)));
            }
            // These three Common keys are checked in English by their enum values.
            foreach (var k in new[] { Lang.ComKey.AccessDeniedInstru, Lang.ComKey.LoginProtectLevel, Lang.ComKey.LoginRememberPass })
                Assert.NotEmpty(new Language("EN", true).getValue(Lang.kod.Common, (int)k));
        }

        [Fact]
        public void PlAndEnHoldTheSameEntries()
        {
            // The key is the first two '|' fields of each line; sorting makes line order
            // irrelevant, and the text after them may differ between languages.
            var klucze = new[] { "PL", "EN" }.Select(id => File.ReadAllLines(Path.Combine(Src, "Lang", id + ".txt"))
                .Select(l => string.Join("|", l.Split('|').Take(2))).OrderBy(s => s).ToList()).ToList();
            Assert.Equal(klucze[0], klucze[1]);
        }

        [Fact]
        public void LanguageReportsItsCountryAndFallsBackToPolish()
        {
            var en = new Language("EN", true);
            Assert.Equal("EN", en.Country);
            Assert.False(en.IsPL);
            // The shared dialog words are the last entries of section 1 (comboBox_Lang_SelectedIndexChanged).
            Assert.Equal("Cancel", en.getValue(1, en.getLength(1) - 1));
            // OK sits second from the end of section 1, just before Cancel.
            Assert.Equal("OK", en.getValue(1, en.getLength(1) - 2));
            var pl = new Language("PL", false);
            Assert.True(pl.IsPL);
            Assert.Equal("Anuluj", pl.getValue(1, pl.getLength(1) - 1));
            // The fourth entry from the end of section 1 is also checked in Polish.
            Assert.Equal("Kasuj", pl.getValue(1, pl.getLength(1) - 4));
            Assert.Equal("Status Długi", pl.getValue(5, 10));
            // An unknown id loads Polish; its Country then differs, and the main window goes back to entry 0.
            var inny = new Language("DE", true);
            // Country reports the language actually loaded, not the requested DE.
            Assert.Equal("PL", inny.Country);
            Assert.Equal(pl.getValue(4, 0), inny.getValue(4, 0));
        }

        [Fact]
        public void MenuEntriesThatHandlersCompareAreDistinct()
        {
            // Each click handler picks its action by comparing the item text with these entries.
            int[][] menu4 = { new[] { 16, 17, 18, 19, 20, 21, 22, 23, 221, 222, 223, 224 } };
            // Each inner array is a group of indexes whose texts must differ within the given
            // section.
            int[][] menu5 = { new[] { 253, 254, 294 }, new[] { 295, 296 }, new[] { 24, 25 }, new[] { 92, 93, 94, 95 } };
            int[][] menu2 = { new[] { 29, 30 }, new[] { 0, 1, 2, 3, 4 }, new[] { 5, 6, 7 } };
            foreach (string id in new[] { "PL", "EN" })
            {
                var lang = new Language(id, true);
                // If the number of distinct texts equals the group's length, no two entries in the
                // group share a text.
                foreach (var m in menu4) Assert.Equal(m.Length, m.Select(i => lang.getValue(4, i)).Distinct().Count());
                foreach (var m in menu5) Assert.Equal(m.Length, m.Select(i => lang.getValue(5, i)).Distinct().Count());
                foreach (var m in menu2) Assert.Equal(m.Length, m.Select(i => lang.getValue(2, i)).Distinct().Count());
            }
        }

        [Fact]
        public void HeaderLineAlignsByTheLanguageLabels()
        {
            // LiniaNaglowka compares the alignment combo's text with its lang labels.
            var linia = new LiniaNaglowka(0, 10, "EN");
            var okno = new System.Windows.Forms.Form();
            okno.Controls.Add(linia);
            // The line is hosted in a form and created before its text and alignment are set.
            okno.CreateControl();
            linia.Linia = "AB";
            linia.SetCenter();
            // Centering AB in 10 characters puts (10 − 2) / 2 = 4 spaces in front, with no
            // trailing padding.
            Assert.Equal("    AB", linia.Linia);
            // The trailer form carries C0 before the unpadded text.
            Assert.Equal("C0AB", linia.LiniaTrailer());
            okno.Dispose();
        }
    }
}
