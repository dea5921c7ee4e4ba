// STAND-IN: part of the stand-in for the fiscal printer (a device), not the device. It serves the
// printer's memory files (protected memory, e-journal, fiscal-memory dumps) from a folder given at
// start (--pchr DIR): the folder stands for the printer's drive "0:\", so DIR/pchr/globalindex.json
// is listed as "0:\pchr/globalindex.json". Nothing is written to the folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace PrinterStandIn
{
    /// <summary>
    /// Pliki pamięci drukarki z folderu: lista (LeI, LeLB T, LeLC), pobieranie w częściach
    /// (LeB RAW ścieżka [pozycja hex], LeC) i status e-kopii (LeS).
    /// </summary>
    public class PamiecChroniona
    {
        /// <summary>Folder z plikami (null = pamięć pusta).</summary>
        public string Folder;
        /// <summary>Wpisów listy w jednej odpowiedzi i bajtów pliku w jednej części.</summary>
        public int WpisowNaCzesc = 20, BajtowNaCzesc = 1024;
        /// <summary>Pojemność nośnika e-kopii podawana przez LeS.</summary>
        public long Pojemnosc = 256L * 1024 * 1024;

        List<string> lista = new List<string>();
        int wyslanoWpisow;
        string pobierany;
        long pozycja;

        /// <summary>
        /// LeI: lista od nowa. Wpis: "&lt;d|f&gt;0:\ścieżka;długość hex;yyyyMMddHHmmss".
        /// </summary>
        public void Inicjuj()
        {
            lista.Clear();
            wyslanoWpisow = 0;
            if (Folder == null || !Directory.Exists(Folder)) return;
            foreach (string sciezka in Directory.GetFileSystemEntries(Folder, "*", SearchOption.AllDirectories).OrderBy(s => s, StringComparer.Ordinal))
            {
                bool katalog = Directory.Exists(sciezka);
                long dl = katalog ? 0 : new FileInfo(sciezka).Length;
                lista.Add((katalog ? "d" : "f") + NazwaDrukarki(sciezka) + ";" + dl.ToString("X") + ";"
                    + File.GetLastWriteTime(sciezka).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>LeLB T (od=true) i LeLC: kolejne wpisy, po jednym w linii; pusta odpowiedź = koniec.</summary>
        public string Lista(bool od)
        {
            if (od) wyslanoWpisow = 0;
            var czesc = lista.Skip(wyslanoWpisow).Take(WpisowNaCzesc).ToList();
            wyslanoWpisow += czesc.Count;
            return string.Join("\n", czesc);
        }

        /// <summary>LeB RAW\nścieżka[\npozycja hex]: pierwsza część; null = nie ma takiego pliku.</summary>
        public byte[] Pobierz(string arg)
        {
            string[] p = arg.Split('\n');
            string plik = p.Length > 1 ? PlikLokalny(p[1]) : null;
            if (plik == null || !File.Exists(plik)) return null;
            pobierany = plik;
            pozycja = p.Length > 2 && p[2] != "" ? long.Parse(p[2], NumberStyles.HexNumber) : 0;
            return Dalej();
        }

        /// <summary>LeC: następna część; pusta, gdy plik się skończył albo nic nie jest pobierane.</summary>
        public byte[] Dalej()
        {
            if (pobierany == null) return new byte[0];
            byte[] dane = File.ReadAllBytes(pobierany);
            int n = (int)Math.Max(0, Math.Min(BajtowNaCzesc, dane.Length - pozycja));
            byte[] czesc = new byte[n];
            Array.Copy(dane, pozycja, czesc, 0, n);
            pozycja += n;
            if (n == 0) pobierany = null;
            return czesc;
        }

        /// <summary>
        /// LeS: wynik "00", stan serwera e-kopii "07" (gotowy), pojemność i wolne miejsce w bajtach,
        /// blok EJ 0 (liczba plików) i blok EJ 1 (data ostatniej zmiany).
        /// </summary>
        public string Status()
        {
            string[] pliki = Folder != null && Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*", SearchOption.AllDirectories) : new string[0];
            long zajete = pliki.Sum(f => new FileInfo(f).Length);
            string ostatni = pliki.Length == 0 ? "-" : pliki.Max(f => File.GetLastWriteTime(f)).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            return "00\n07\n" + Pojemnosc + "\n" + (Pojemnosc - zajete) + "\n" + pliki.Length + "\n" + ostatni;
        }

        string NazwaDrukarki(string sciezka)
        {
            return "0:\\" + sciezka.Substring(Folder.TrimEnd('/', '\\').Length + 1).Replace('\\', '/');
        }

        string PlikLokalny(string nazwa)
        {
            if (Folder == null || !nazwa.StartsWith("0:\\") || nazwa.Contains("..")) return null;
            return Path.Combine(Folder, nazwa.Substring(3));
        }
    }
}
