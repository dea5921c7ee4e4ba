/*
 * Helpers for header lines: testing whether a line is empty or only spaces, finding how many
 * leading lines are in use, stripping leading spaces and replacing Polish diacritic letters with
 * plain ones. The methods keep no state. Only WypełnioneLinieNaglowka calls another method, using
 * SprawdzCzyLiniaPusta to decide which lines count as filled.
 */
using System.Linq;

namespace Simple_Tool
{
    internal class OperacjeNaLinii
    {
        /// <summary>
        /// An empty string yields true because the loop never runs; a tab or any other non-space
        /// character makes it false.
        /// </summary>
        public bool SprawdzCzyLiniaSpacji(string liniaNaglowka)
        {
            var array = liniaNaglowka.ToCharArray();
            for (var i = 0; i < liniaNaglowka.Length; i++)
            {
                if (array[i] != ' ')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the 1-based position of the last non-empty line, so empty lines before it still
        /// count: for {"a", "", "b", ""} the result is 3, and an all-empty array gives 0.
        /// </summary>
        public int WypełnioneLinieNaglowka(string[] _linieNaglowka)
        {
            var d = 0;
            for (var i = 0; i < _linieNaglowka.Count(); i++)
            {
                if (!SprawdzCzyLiniaPusta(_linieNaglowka[i]))
                {
                    d = i + 1;
                }
            }
            return d;
        }

        /// <summary>
        /// Only null or "" count as empty, so a line of spaces is treated as filled.
        /// </summary>
        public bool SprawdzCzyLiniaPusta(string liniaNaglowka)
        {
            var isLineEmpty = string.IsNullOrEmpty(liniaNaglowka);
            return isLineEmpty;
        }

        /// <summary>
        /// Only ' ' is stripped, so "  ab " becomes "ab ", and an empty or all-space line returns
        /// "".
        /// </summary>
        public string OdetnijPoczatkoweSpacje(string liniaNaglowka)
        {
            var linia = "";
            var array = liniaNaglowka.ToArray();
            for (var i = 0; i < liniaNaglowka.Length; i++)
            {
                if (array[i] != ' ')
                {
                    linia = liniaNaglowka.Substring(i);
                    return linia;
                }
            }
            return linia;
        }

        /// <summary>
        /// Both ź and ż map to z, and all other characters pass through unchanged.
        /// </summary>
        public string UsunPolskieZnaki(string linia)
        {
            linia = linia.Replace('ą', 'a');
            linia = linia.Replace('ć', 'c');
            linia = linia.Replace('ę', 'e');
            linia = linia.Replace('ł', 'l');
            linia = linia.Replace('ń', 'n');
            linia = linia.Replace('ó', 'o');
            linia = linia.Replace('ś', 's');
            linia = linia.Replace('ź', 'z');
            linia = linia.Replace('ż', 'z');
            linia = linia.Replace('Ą', 'A');
            linia = linia.Replace('Ć', 'C');
            linia = linia.Replace('Ę', 'E');
            linia = linia.Replace('Ł', 'L');
            linia = linia.Replace('Ń', 'N');
            linia = linia.Replace('Ó', 'O');
            linia = linia.Replace('Ś', 'S');
            linia = linia.Replace('Ź', 'Z');
            linia = linia.Replace('Ż', 'Z');
            return linia;
        }
    }
}
