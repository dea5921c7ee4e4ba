using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Simple_Tool
{
    /// <summary>
    /// Teksty interfejsu w wybranym języku. Każdy język to zasób Lang/&lt;id&gt;.txt wbudowany w program,
    /// jedna pozycja w linii: "sekcja|indeks|tekst", w tekście \n oznacza nową linię.
    /// Sekcje: 1 - wspólne (okna, komunikaty; cztery ostatnie to Kasuj, Zapisz, OK, Anuluj),
    /// 2 - ogólne i nagłówek, 4 - sprzedaż, 5 - raporty, 6 - serwis, 7 - podgląd pamięci.
    /// </summary>
    public class Language
    {
        Dictionary<int, string[]> sekcje = new Dictionary<int, string[]>();

        /// <summary>
        /// Identyfikator wczytanego języka ("PL", "EN"). Dla nieznanego identyfikatora wczytywany
        /// jest polski, więc Country różni się wtedy od żądanego.
        /// </summary>
        public string Country { get; private set; }

        public bool IsPL { get { return Country == "PL"; } }

        /// <param name="langId">identyfikator języka z konfiguracji lub cboLang</param>
        /// <param name="oknoGlowne">true z okna głównego, false z linii nagłówka; oba czytają te same teksty</param>
        public Language(string langId, bool oknoGlowne)
        {
            Assembly asm = typeof(Language).Assembly;
            Stream zasob = asm.GetManifestResourceStream("Simple_Tool.Lang." + langId + ".txt");
            Country = langId;
            if (zasob == null)
            {
                Country = "PL";
                zasob = asm.GetManifestResourceStream("Simple_Tool.Lang.PL.txt");
            }

            using (StreamReader sr = new StreamReader(zasob, System.Text.Encoding.UTF8))
            {
                string linia;
                while ((linia = sr.ReadLine()) != null)
                {
                    string[] pola = linia.Split(new char[] { '|' }, 3);
                    if (pola.Length < 3) continue;
                    int sekcja = int.Parse(pola[0]), indeks = int.Parse(pola[1]);
                    // Sekcja to tablica od 0 do najwyższego indeksu; indeksy bez tekstu zostają null.
                    string[] teksty;
                    sekcje.TryGetValue(sekcja, out teksty);
                    if (teksty == null || teksty.Length <= indeks)
                    {
                        System.Array.Resize(ref teksty, indeks + 1);
                        sekcje[sekcja] = teksty;
                    }
                    teksty[indeks] = pola[2].Replace("\\n", "\n");
                }
            }
        }

        public string getValue(int sekcja, int indeks)
        {
            return sekcje[sekcja][indeks];
        }

        public string getValue(Lang.kod sekcja, int indeks)
        {
            return getValue((int)sekcja, indeks);
        }

        /// <summary>
        /// Liczba pozycji sekcji (najwyższy indeks + 1).
        /// </summary>
        public int getLength(int sekcja)
        {
            return sekcje[sekcja].Length;
        }
    }

    /// <summary>
    /// Nazwane sekcje i indeksy tekstów dla Language.getValue.
    /// </summary>
    public static class Lang
    {
        /// <summary>
        /// Common to sekcja 6: labSerwis1SerInit czyta 6/16 zarówno przez kod.Common, jak i w setLangSerwis.
        /// </summary>
        public enum kod { Common = 6 }

        /// <summary>
        /// Indeksy w sekcji kod.Common.
        /// </summary>
        public enum ComKey { AccessDeniedInstru = 231, LoginProtectLevel = 232, LoginRememberPass = 233 }
    }
}
