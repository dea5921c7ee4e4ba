// STAND-IN: this is a stand-in for the fiscal printer (a device), not the device. SimpleTool talks
// to a real printer over TCP or RS-232; here the printer is not at hand, so this small program
// answers the same framing (ACK, NAK with error code and text, ESC 'r' data frames, ESC '+'
// queries, ESC MFB … ESC MFE commands, the graphic packet) and keeps plain state, so that every
// reply is computed from what was sent before. It prints nothing and stores nothing on disk.
// Commands it keeps no state for are accepted with ACK. Start: see Program.cs and README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PrinterStandIn
{
    /// <summary>
    /// Stan drukarki zastępczej i obsługa rozkazów. Bajty żądania wchodzą przez Przetworz(),
    /// odpowiedzi (ACK, NAK albo ramka ESC 'r') wychodzą z niej.
    /// </summary>
    public class Drukarka
    {
        public const byte ESC = 0x1B, ACK = 0x06, NAK = 0x15;
        /// <summary>Zapytania ESC '+' x: wybór x.</summary>
        public const byte ZAP_ID = (byte)'v', ZAP_STATUS_WEW = (byte)'f', ZAP_DLUGI = 0x0A, ZAP_ROZSZERZONY = 0x0C,
            ZAP_ZIARNO = (byte)'s', ZAP_KOD_BLEDU = (byte)'c', ZAP_TEKST_BLEDU = (byte)'e', ZAP_OBECNOSC = (byte)'p';
        static readonly Encoding L1 = Encoding.GetEncoding(28591);
        static readonly string[] DomyslneStawki = { "2300", "0800", "0500", "0000", "====", "????", "????" };

        public string Kraj = "PL";
        public string Id = "TA";
        public string NumerUnikatowy = "ZZZ00000001";
        public string NumerSeryjny = "SN0000001";
        public bool BrakPapieru;
        /// <summary>Zworka serwisowa: bity 10 i 11 statusu wewnętrznego (ESC '+' 'f').</summary>
        public bool Zworka;
        /// <summary>Dane fiskalizacji z rozkazu Kf (treść po kodzie); null = drukarka niefiskalna.</summary>
        public string Fiskalizacja;
        /// <summary>Pliki pamięci drukarki z folderu (--pchr).</summary>
        public readonly PamiecChroniona Pchr = new PamiecChroniona();
        /// <summary>Treść każdej ramki rozkazu (pola po MFB1/MFB2 po '^'), w kolejności przyjęcia.</summary>
        public readonly List<string> Historia = new List<string>();

        readonly Dictionary<string, string> domyslne = new Dictionary<string, string> {
            { "protocol.fp210.model", "STANDIN" }, { "code_page", "16" }, { "printer.paper", "0" }, { "printer.font.size", "0" },
            { "net.dhcp", "0" }, { "net.ip", "127.0.0.1" }, { "net.gateway", "127.0.0.1" }, { "net.primary.dns", "127.0.0.1" },
            { "net.secondary.dns", "127.0.0.1" }, { "graph.bhead_fiscal", "0" }, { "graph.bhead_inv", "0" }, { "graph.bhead_nonfiscal", "0" },
            { "net.mac", "00:00:00:00:00:00" }, { "net.ntp", "" },
        };
        /// <summary>Wartości tylko do odczytu (Lc), poza ustawieniami.</summary>
        readonly Dictionary<string, string> stale = new Dictionary<string, string> {
            { "limit.header.maxln", "6" }, { "software.version", "3.0.1" }, { "software.int.build", "1234" },
        };
        Dictionary<string, string> ustawienia, zapisane;
        TimeSpan przesuniecieZegara = TimeSpan.Zero;
        string[] stawki = (string[])DomyslneStawki.Clone();
        List<string> naglowek = new List<string> { "STAND-IN" };
        List<string> stopka = new List<string>();
        List<byte> wgrywanaGrafika;
        readonly Dictionary<string, byte[]> grafiki = new Dictionary<string, byte[]>();
        readonly Dictionary<string, decimal> liczniki = new Dictionary<string, decimal>();
        // Sumy dobowe per stawka A..G: paragony, paragony anulowane, faktury, faktury anulowane (LO0..LO3).
        readonly decimal[][] sumy = { new decimal[7], new decimal[7], new decimal[7], new decimal[7] };
        Dokument dok;
        int kodBledu;
        string tekstBledu = "Brak bledu";

        class Dokument { public bool Faktura; public decimal[] Stawki = new decimal[7]; public decimal Zaplacono, Rabaty, Narzuty; public int Pozycje, Platnosci; public decimal Suma => Stawki.Sum(); }

        /// <summary>Ramka rozkazu: Arg = pole 0 bez kodu, Pola[1], Pola[2] = pola po MFB1/MFB2 (null gdy brak).</summary>
        public class Ramka { public string Kod, Arg; public string[] Pola = new string[3]; public byte[] Dane; public string Pole(int i) { return Pola[i] ?? ""; } }

        readonly Dictionary<string, Func<Ramka, byte[]>> rozkazy;

        public Drukarka()
        {
            ustawienia = new Dictionary<string, string>(domyslne);
            zapisane = new Dictionary<string, string>(domyslne);
            // Kody rozkazów; dopasowanie po najdłuższym kodzie, brak kodu w tabeli = ACK.
            rozkazy = new Dictionary<string, Func<Ramka, byte[]>> {
                { "%r", r => ustawienia.ContainsKey(Arg1(r)) ? Dane(ustawienia[Arg1(r)]) : Blad(10, "Nieznany parametr " + Arg1(r)) },
                { "%s", UstawParametr },
                { "%c", r => { zapisane = new Dictionary<string, string>(ustawienia); return Ack(); } },
                { "%f", r => { ustawienia = new Dictionary<string, string>(domyslne); return Ack(); } },
                { "Lc", r => stale.ContainsKey(r.Arg) ? Dane(stale[r.Arg]) : zapisane.ContainsKey(r.Arg) ? Dane(zapisane[r.Arg]) : Blad(10, "Nieznany parametr " + r.Arg) },
                { "LP", r => Dane(NumerUnikatowy) },
                { "LG", r => Dane(Teraz.ToString("HHmmddMMyyss", CultureInfo.InvariantCulture)) },
                { "LN", r => Dane("8" + string.Concat(stawki)) },
                // Status online: pary nazwa#wartość ze stanu drukarki.
                { "Lx", r => Dane("#fiskalna#" + (Fiskalizacja != null ? 1 : 0) + "#dokument#" + (dok != null ? 1 : 0) + "#papier#" + (BrakPapieru ? 0 : 1) + "#;") },
                { "Ln", r => Dane(string.Join("\n", naglowek) + "\n") },
                { "LT", r => Dane("+" + Licznik(r.Arg).PadLeft(10)) },
                { "LO", Obroty },
                { "I", UstawZegar },
                { "KD", UstawStawki },
                { "Kg", r => Ack() },
                { "Km", r => Blad(7, "Odmowa odblokowania pamieci fiskalnej") },
                { "Ks", r => { NumerUnikatowy = r.Arg; return Ack(); } },
                { "Kf", r => { if (Fiskalizacja != null) return Blad(12, "Drukarka jest juz fiskalna"); Fiskalizacja = r.Arg; return Ack(); } },
                { "h", UstawNaglowek },
                { "tS", r => { stopka = r.Arg.Split('\n').ToList(); return Ack(); } },
                { "FG", r => { wgrywanaGrafika = new List<byte>(); return Ack(); } },
                { "(LD", r => { if (wgrywanaGrafika == null) return Blad(8, "Brak rozpoczetej grafiki"); wgrywanaGrafika.AddRange(r.Dane); return Ack(); } },
                { "#W", ZapiszGrafike },
                { "(E", r => grafiki.Remove(r.Arg.Split('\n')[0]) ? Ack() : Blad(8, "Brak grafiki " + r.Arg) },
                { "(P", r => grafiki.ContainsKey(r.Arg.Split('\n')[0]) ? Ack() : Blad(8, "Brak grafiki " + r.Arg.Split('\n')[0]) },
                { "B", RaportDobowy },
                { "C", OtworzDokument },
                { "CR", r => Ack() },
                { "Cr", OtworzDokument },
                { "D", Pozycja },
                { "d", RabatPozycji },
                { "FA", RabatOdSumy }, { "FD", RabatOdSumy }, { "FU", RabatOdSumy },
                { "fA", RabatOdSumy }, { "fD", RabatOdSumy }, { "fU", RabatOdSumy },
                { "vA", RabatStawki }, { "vU", RabatStawki }, { "VA", RabatStawki }, { "VU", RabatStawki },
                { "T", Podsuma },
                { "Q", r => Platnosc(r, Kwota(r.Pole(1)), true) },
                { "R", Platnosc },
                { "ce", PlatnoscWaluta },
                { "E", Zamknij },
                { "LeI", r => { Pchr.Inicjuj(); return Ack(); } },
                { "LeLB", r => Dane(Pchr.Lista(true)) },
                { "LeLC", r => Dane(Pchr.Lista(false)) },
                { "LeB", r => { var d = Pchr.Pobierz(r.Arg); return d == null ? Blad(12, "Brak pliku " + r.Arg) : DaneBin(d); } },
                { "LeC", r => DaneBin(Pchr.Dalej()) },
                { "LeS", r => Dane(Pchr.Status()) },
            };
        }

        public string Model { get { return zapisane["protocol.fp210.model"]; } }
        DateTime Teraz { get { return DateTime.Now + przesuniecieZegara; } }

        /// <summary>
        /// Odpowiada na wszystkie pełne żądania z początku bufora i usuwa je z niego. Bezczynnosc =
        /// od dłuższej chwili nic nie przyszło, wtedy ramka bez ESC MFE też jest kończona.
        /// </summary>
        public byte[] Przetworz(List<byte> buf, bool bezczynnosc)
        {
            var odp = new List<byte>();
            for (; ; )
            {
                int esc = buf.IndexOf(ESC);
                if (esc < 0) { buf.Clear(); break; }
                buf.RemoveRange(0, esc);
                if (buf.Count < 2) break;
                byte b1 = buf[1];
                if (b1 == (byte)'+')
                {
                    if (buf.Count < 3) break;
                    byte x = buf[2];
                    buf.RemoveRange(0, 3);
                    lock (this) odp.AddRange(Zapytanie(x));
                    continue;
                }
                if ((b1 != 0x80 && b1 != 0xB0)) { buf.RemoveAt(0); continue; }
                int baza = b1, koniec = -1, dlugosc = -1;
                byte[] dane = null;
                if (buf.Count >= 6 && buf[2] == '(' && buf[3] == 'L' && buf[4] == 'D' && buf[5] == 0)
                {
                    // Pakiet grafiki: długość n w bajcie 6, dane mogą zawierać 0x1B.
                    if (buf.Count < 7 || buf.Count < 9 + buf[6]) break;
                    dane = buf.GetRange(7, buf[6]).ToArray();
                    dlugosc = 7; koniec = 9 + buf[6];
                }
                else
                {
                    for (int i = 2; i + 1 < buf.Count && koniec < 0; i++)
                    {
                        if (buf[i] != ESC) continue;
                        if (buf[i + 1] == baza + 3) { dlugosc = i; koniec = i + 2; }
                        else if (buf[i + 1] == baza) { dlugosc = i; koniec = i; }
                    }
                    if (koniec < 0 && bezczynnosc) { dlugosc = koniec = buf.Count; }
                    if (koniec < 0) break;
                }
                var ramka = Rozloz(buf.GetRange(2, dlugosc - 2).ToArray(), baza);
                ramka.Dane = dane;
                buf.RemoveRange(0, koniec);
                lock (this) odp.AddRange(Wykonaj(ramka));
            }
            return odp.ToArray();
        }

        /// <summary>Dzieli treść ramki na pola po ESC MFB1 / ESC MFB2.</summary>
        Ramka Rozloz(byte[] tresc, int baza)
        {
            var r = new Ramka();
            int pole = 0, od = 0;
            for (int i = 0; i <= tresc.Length; i++)
            {
                bool sep = i + 1 < tresc.Length && tresc[i] == ESC && (tresc[i + 1] == baza + 1 || tresc[i + 1] == baza + 2);
                if (i < tresc.Length && !sep) continue;
                if (pole < 3) r.Pola[pole] = L1.GetString(tresc, od, i - od);
                if (i == tresc.Length) break;
                pole = tresc[i + 1] - baza;
                od = i + 2;
                i++;
            }
            r.Pola[0] = r.Pola[0] ?? "";
            return r;
        }

        public byte[] Wykonaj(Ramka r)
        {
            string tekst = r.Pola[0];
            Historia.Add(string.Join("^", r.Pola.Where(p => p != null)));
            for (int n = Math.Min(4, tekst.Length); n > 0; n--)
            {
                Func<Ramka, byte[]> f;
                if (rozkazy.TryGetValue(tekst.Substring(0, n), out f))
                {
                    r.Kod = tekst.Substring(0, n);
                    r.Arg = tekst.Substring(n);
                    return f(r);
                }
            }
            return Ack();
        }

        byte[] Zapytanie(byte x)
        {
            switch (x)
            {
                case ZAP_ID: return Dane(Id + ";" + Kraj);
                case ZAP_STATUS_WEW: return DaneBin(new byte[] { 0, (byte)(Zworka ? 0x0C : 0) }.Concat(new byte[18]).ToArray());
                case ZAP_DLUGI:
                    // 2 bajty flag (bit 0 = dokument otwarty), czas ssmmhh, data ddMMyy, spacja, numer
                    // ostatniego raportu dobowego, data ostatniego raportu dobowego ddMMyy, X.
                    var t = Teraz;
                    return DaneBin(new byte[] { (byte)(dok != null ? 1 : 0), 0 }.Concat(L1.GetBytes(t.ToString("ssmmHHddMMyy", CultureInfo.InvariantCulture) + " "
                        + Licz("grn_n.day_clos").ToString("00000") + (ostatniRaport ?? t).ToString("ddMMyy", CultureInfo.InvariantCulture) + "X")).ToArray());
                case ZAP_ROZSZERZONY: return DaneBin(new byte[8]);
                case ZAP_ZIARNO: return DaneBin(L1.GetBytes(NumerUnikatowy).Select(b => (byte)(b ^ (byte)Teraz.Second)).ToArray());
                case ZAP_KOD_BLEDU: return DaneBin(new byte[] { (byte)(kodBledu >> 8), (byte)kodBledu });
                case ZAP_TEKST_BLEDU: return Dane(tekstBledu);
                case ZAP_OBECNOSC: return DaneBin(new byte[] { (byte)(BrakPapieru ? 1 : 0) });
            }
            return Ack();
        }
        DateTime? ostatniRaport;

        // ---- odpowiedzi ----
        static byte[] Ack() { return new[] { ACK }; }
        byte[] Blad(int kod, string tekst) { kodBledu = kod; tekstBledu = tekst; return new[] { NAK }; }
        static byte[] Dane(string s) { return DaneBin(L1.GetBytes(s)); }
        static byte[] DaneBin(byte[] p) { return new byte[] { ESC, (byte)'r', (byte)(p.Length >> 8), (byte)p.Length }.Concat(p).ToArray(); }

        static decimal? Kwota(string s)
        {
            var m = Regex.Match(s ?? "", @"-?\d+(?:[.,]\d+)?");
            if (!m.Success) return null;
            return decimal.Parse(m.Value.Replace(',', '.'), CultureInfo.InvariantCulture);
        }
        static string Format(decimal k) { return k.ToString("0.00", CultureInfo.InvariantCulture).Replace('.', ','); }
        static string Arg1(Ramka r) { return r.Pola[1] ?? r.Arg; }
        decimal Licz(string nazwa) { decimal v; return liczniki.TryGetValue(nazwa, out v) ? v : 0; }
        void Dodaj(string nazwa, decimal v) { liczniki[nazwa] = Licz(nazwa) + v; }

        // ---- ustawienia, zegar, stawki, nagłówek, grafika ----
        byte[] UstawParametr(Ramka r)
        {
            string[] nazwaWartosc = Arg1(r).Split(new[] { '\n' }, 2);
            if (!ustawienia.ContainsKey(nazwaWartosc[0]) || nazwaWartosc.Length < 2) return Blad(10, "Nieznany parametr " + nazwaWartosc[0]);
            // Adresy sieciowe: a.b.c.d, przy net.ip z maską /n.
            if (nazwaWartosc[0] != "net.dhcp" && nazwaWartosc[0] != "net.mac" && nazwaWartosc[0] != "net.ntp" && nazwaWartosc[0].StartsWith("net.") && !Regex.IsMatch(nazwaWartosc[1], @"^(\d{1,3}\.){3}\d{1,3}" + (nazwaWartosc[0] == "net.ip" ? "(/\\d{1,2})?$" : "$")))
                return Blad(11, "Niepoprawny adres " + nazwaWartosc[1]);
            ustawienia[nazwaWartosc[0]] = nazwaWartosc[1];
            return Ack();
        }

        byte[] UstawZegar(Ramka r)
        {
            DateTime nowy;
            if (!DateTime.TryParseExact(r.Arg, "ss,mm,HH;dd,MM,yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out nowy))
                return Blad(11, "Niepoprawna data lub czas");
            przesuniecieZegara = nowy - DateTime.Now;
            return Ack();
        }

        byte[] UstawStawki(Ramka r)
        {
            if (dok != null) return Blad(2, "Dokument otwarty");
            if (!Regex.IsMatch(r.Arg, @"^(\d{4}|====|\?\?\?\?){7}$")) return Blad(11, "Niepoprawne stawki VAT");
            for (int i = 0; i < 7; i++) stawki[i] = r.Arg.Substring(i * 4, 4);
            return Ack();
        }

        byte[] UstawNaglowek(Ramka r)
        {
            // Przedrostek formatu linii (0x10 <format|wyrównanie> albo 0x01..0x04) nie wraca w Ln.
            var linie = r.Arg.Split('\n').Select(l => Regex.Replace(l, @"^(\x10[\s\S]|[\x01-\x04])", "")).ToList();
            if (linie.Count > int.Parse(stale["limit.header.maxln"])) return Blad(9, "Za duzo linii naglowka");
            naglowek = linie;
            return Ack();
        }

        byte[] ZapiszGrafike(Ramka r)
        {
            // "#W1\n<numer>\n": zapisuje wgraną grafikę pod numerem.
            string[] p = r.Arg.Split('\n');
            if (wgrywanaGrafika == null || p.Length < 2 || p[1] == "") return Blad(8, "Brak grafiki do zapisania");
            grafiki[p[1]] = wgrywanaGrafika.ToArray();
            wgrywanaGrafika = null;
            return Ack();
        }

        // ---- sprzedaż ----
        string Licznik(string nazwa)
        {
            decimal v;
            switch (nazwa)
            {
                case "tra.tot": v = dok == null ? 0 : dok.Suma; break;
                case "tra.disc": v = dok == null ? 0 : dok.Rabaty; break;
                case "tra.uplf": v = dok == null ? 0 : dok.Narzuty; break;
                case "tra_n.item_ln": v = dok == null ? 0 : dok.Pozycje; break;
                case "tra_n.pay": v = dok == null ? 0 : dok.Platnosci; break;
                default: v = Licz(nazwa); break;
            }
            return nazwa.Contains("_n.") ? ((int)v).ToString(CultureInfo.InvariantCulture) : Format(v);
        }

        byte[] Obroty(Ramka r)
        {
            int i = r.Arg.Length == 1 ? r.Arg[0] - '0' : -1;
            if (i < 0 || i > 3) return Blad(10, "Nieznany parametr " + r.Arg);
            return Dane(string.Concat(sumy[i].Select(k => ((long)(k * 100)).ToString("D10"))));
        }

        byte[] OtworzDokument(Ramka r)
        {
            if (dok != null) return Blad(2, "Dokument juz otwarty");
            // "C" albo "C\n…" (SK) otwiera paragon, "C<numer>" fakturę.
            dok = new Dokument { Faktura = r.Kod == "C" && r.Arg != "" && r.Arg[0] != '\n' };
            Dodaj(dok.Faktura ? "day_n.inv_open" : "day_n.rcpt_open", 1);
            return Ack();
        }

        int Stawka(Ramka r, out byte[] blad)
        {
            blad = null;
            int s = r.Pole(2).Length > 0 ? r.Pole(2)[0] - 'A' : -1;
            if (s < 0 || s > 6) blad = Blad(4, "Niepoprawna stawka VAT");
            else if (stawki[s] == "????") blad = Blad(4, "Stawka VAT " + (char)('A' + s) + " nieaktywna");
            return s;
        }

        byte[] Pozycja(Ramka r)
        {
            if (dok == null) return Blad(1, "Brak otwartego paragonu");
            byte[] blad;
            int s = Stawka(r, out blad);
            if (blad != null) return blad;
            // Wartość z pola 1: "a<kwota>" sprzedaż, "c-<kwota>" storno; bez pola 1 ilość * cena.
            string p1 = r.Pole(1);
            decimal? k = null;
            if (p1.StartsWith("a")) k = Kwota(p1.Substring(1));
            else if (p1.StartsWith("c")) k = -Math.Abs(Kwota(p1.Substring(1)) ?? 0);
            else
            {
                var m = Regex.Match(r.Arg, @"(\d+(?:[.,]\d+)?)\s*\*\s*(\d+(?:[.,]\d+)?)");
                if (m.Success) k = Math.Round(Kwota(m.Groups[1].Value).Value * Kwota(m.Groups[2].Value).Value, 2);
            }
            if (k == null) return Blad(3, "Niepoprawna kwota");
            if (dok.Stawki[s] + k.Value < 0) return Blad(3, "Storno wieksze niz sprzedaz");
            dok.Stawki[s] += k.Value;
            dok.Pozycje++;
            return Ack();
        }

        byte[] RabatPozycji(Ramka r)
        {
            if (dok == null) return Blad(1, "Brak otwartego paragonu");
            byte[] blad;
            int s = Stawka(r, out blad);
            if (blad != null) return blad;
            string p1 = r.Pole(1);
            string[] kp = (p1.Length > 1 ? p1.Substring(1) : "").Split('\n');
            decimal? k = Kwota(kp[0]);
            if (k == null) return Blad(3, "Niepoprawna kwota");
            // Procent po LF w polu 1 (SK) albo w polu 2 za stawką (PL): zmiana = wartość * procent / 100.
            string proc = kp.Length > 1 ? kp[1] : r.Pole(2).Contains("\n") ? r.Pole(2).Split('\n')[1] : null;
            if (proc != null) k = Math.Round(k.Value * (Kwota(proc) ?? 0) / 100, 2);
            // U/u = narzut, A/D/d/E = rabat; korekta ('c' za NUL albo LF po nazwie) cofa zmianę.
            bool korekta = (r.Arg.Split('\0', '\n').Skip(1).FirstOrDefault() ?? "").StartsWith("c");
            return Zmien(s, (p1[0] == 'U' || p1[0] == 'u') != korekta ? k.Value : -k.Value);
        }

        byte[] Zmien(int s, decimal delta)
        {
            if (dok.Stawki[s] + delta < 0) return Blad(3, "Rabat wiekszy niz wartosc");
            dok.Stawki[s] += delta;
            if (delta < 0) dok.Rabaty -= delta; else dok.Narzuty += delta;
            return Ack();
        }

        byte[] RabatOdSumy(Ramka r)
        {
            if (dok == null) return Blad(1, "Brak otwartego paragonu");
            int znak = r.Kod[1] == 'U' ? 1 : -1;
            decimal[] zmiany = new decimal[7];
            if (r.Kod[0] == 'F')
            {
                decimal? proc = Kwota(r.Pole(1));
                if (proc == null) return Blad(3, "Niepoprawny procent");
                for (int i = 0; i < 7; i++) zmiany[i] = Math.Round(dok.Stawki[i] * proc.Value / 100, 2);
            }
            else if (r.Pola[2] != null)
            {
                // PL: kwoty dla stawek A..G w polu 1, "a<suma>" albo "c<suma>" (korekta) w polu 2.
                string[] kw = r.Pole(1).Split('\n');
                for (int i = 0; i < 7 && i < kw.Length; i++) zmiany[i] = Kwota(kw[i]) ?? 0;
                if (r.Pole(2).StartsWith("c")) znak = -znak;
            }
            else
            {
                decimal? k = Kwota(r.Pole(1));
                if (k == null || dok.Suma == 0) return Blad(3, "Niepoprawna kwota");
                for (int i = 0; i < 7; i++) zmiany[i] = Math.Round(k.Value * dok.Stawki[i] / dok.Suma, 2);
            }
            for (int i = 0; i < 7; i++)
                if (dok.Stawki[i] + znak * zmiany[i] < 0) return Blad(3, "Rabat wiekszy niz wartosc");
            for (int i = 0; i < 7; i++) if (zmiany[i] != 0) Zmien(i, znak * zmiany[i]);
            return Ack();
        }

        byte[] RabatStawki(Ramka r)
        {
            if (dok == null) return Blad(1, "Brak otwartego paragonu");
            byte[] blad;
            int s = Stawka(r, out blad);
            if (blad != null) return blad;
            decimal? k = Kwota(r.Pole(1));
            if (k == null) return Blad(3, "Niepoprawna kwota");
            decimal zmiana = r.Kod[0] == 'V' ? Math.Round(dok.Stawki[s] * k.Value / 100, 2) : k.Value;
            return Zmien(s, r.Kod[1] == 'U' ? zmiana : -zmiana);
        }

        byte[] Podsuma(Ramka r)
        {
            if (dok == null) return Blad(1, "Brak otwartego paragonu");
            string p1 = r.Pole(1);
            if (p1 == "c")
            {
                Dodaj(dok.Faktura ? "day_n.inv_canc" : "day_n.rcpt_canc", 1);
                Dodaj(dok.Faktura ? "day.inv_tot_canc" : "day.rcpt_tot_canc", dok.Suma);
                for (int i = 0; i < 7; i++) sumy[dok.Faktura ? 3 : 1][i] += dok.Stawki[i];
                dok = null;
                return Ack();
            }
            if (p1.StartsWith("a") && Kwota(p1.Substring(1)) != dok.Suma) return Blad(6, "Podsuma " + p1.Substring(1) + " rozna od sumy " + Format(dok.Suma));
            return Ack();
        }

        byte[] Platnosc(Ramka r)
        {
            // PL: "R<kod><kwota>[\n<tekst>]" (kod jednoliterowy albo "+X"); SK: "R<p1>\n<p2>" + pole 1 "<a|c><kwota>".
            // Dwucyfrowy kod (PL) albo brak kwoty to stopka predefiniowana.
            if (r.Pola[1] == null && r.Arg.Length > 0 && char.IsDigit(r.Arg[0])) return Ack();
            string reszta = r.Arg.Length > 0 && r.Arg[0] == '+' ? r.Arg.Substring(Math.Min(2, r.Arg.Length)) : r.Arg.Length > 0 ? r.Arg.Substring(1) : "";
            decimal? k = r.Pola[1] != null ? Kwota(r.Pole(1)) : Kwota(reszta.Split('\n')[0]);
            if (k == null) return Ack();
            return Platnosc(r, k, false);
        }

        byte[] PlatnoscWaluta(Ramka r)
        {
            // "ce<*|/><przelicznik>\n<obca>-<podstawowa>\n<wpłata w walucie obcej>": wpłata przeliczona na walutę podstawową.
            string[] l = r.Arg.Split('\n');
            decimal? kurs = Kwota(l[0]), wplata = l.Length > 2 ? Kwota(l[2]) : null;
            if (kurs == null || wplata == null || kurs == 0) return Blad(3, "Niepoprawna kwota");
            return Platnosc(r, Math.Round(r.Arg[0] == '*' ? wplata.Value * kurs.Value : wplata.Value / kurs.Value, 2), false);
        }

        byte[] Platnosc(Ramka r, decimal? k, bool calosc)
        {
            if (dok == null) return Blad(1, "Brak otwartego paragonu");
            if (k == null) return Blad(3, "Niepoprawna kwota");
            // Q (suma z *SUMM) musi pokryć całą resztę do zapłaty.
            if (calosc && dok.Zaplacono + k.Value < dok.Suma) return Blad(5, "Platnosc " + Format(k.Value) + " mniejsza niz suma " + Format(dok.Suma));
            dok.Zaplacono += k.Value;
            dok.Platnosci++;
            return Ack();
        }

        byte[] Zamknij(Ramka r)
        {
            if (dok == null) return Blad(1, "Brak otwartego paragonu");
            if (dok.Platnosci > 0 && dok.Zaplacono < dok.Suma) return Blad(5, "Platnosc " + Format(dok.Zaplacono) + " mniejsza niz suma " + Format(dok.Suma));
            int d = dok.Faktura ? 2 : 0;
            for (int i = 0; i < 7; i++) sumy[d][i] += dok.Stawki[i];
            string rodz = dok.Faktura ? "inv" : "rcpt";
            foreach (var n in new[] { "day.tot", "grn.tot", "day." + rodz + "_tot", "grn." + rodz + "_tot" }) Dodaj(n, dok.Suma);
            Dodaj("day_n." + rodz + "_clos", 1);
            Dodaj("grn_n." + rodz + "_clos", 1);
            liczniki["day.last_tot"] = liczniki["day.last_" + rodz + "_tot"] = dok.Suma;
            dok = null;
            return Ack();
        }

        byte[] RaportDobowy(Ramka r)
        {
            if (dok != null) return Blad(2, "Dokument otwarty");
            for (int i = 0; i < 4; i++) sumy[i] = new decimal[7];
            foreach (var n in liczniki.Keys.Where(n => n.StartsWith("day")).ToList()) liczniki.Remove(n);
            Dodaj("grn_n.day_clos", 1);
            ostatniRaport = Teraz;
            return Ack();
        }
    }
}
