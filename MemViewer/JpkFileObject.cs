/*
 * Holds an object model that Newtonsoft.Json fills from a JPK document, along with search and sort
 * helpers over the parsed entries. JpkFileObject is the root and accepts the data under either of
 * two properties. Its RepackJPK normalises the data into a Jpk whose content list holds one
 * jpkContent per record, and it copies the podmiot1 fields and WersjaFirmware into each entry. A
 * jpkContent has one slot per document kind, and its computed properties read whichever slots are
 * non-null, with later slots overriding earlier ones. The Jpk search methods filter content by
 * number, calendar day, day range, PTU rate id or item name, and they return new lists that hold
 * the same entry instances.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MemViewer
{
    /// <summary>
    /// Root of the deserialised data. The same Jpk shape can arrive under the default JPK property
    /// name or under "dokument", and RepackJPK folds the two into JPK.
    /// </summary>
    public class JpkFileObject
    {
        public Jpk JPK { get; set; }
        [JsonProperty("dokument")]
        public Jpk JPK2 { get; set; }

        /// <summary>
        /// Returns the live JPK.content list, not a copy, so changes the caller makes affect the
        /// stored entries. When neither root property was present, it returns a fresh empty list.
        /// Each call overwrites the copied podmiot fields again, so calling it twice gives the same
        /// result.
        /// </summary>
        public List<jpkContent> RepackJPK()
        {
            // JPK takes precedence. JPK2 is used only when JPK is absent, and RepackParagon then
            // rebuilds JPK2's content from its single paragon before JPK2 becomes JPK. If JPK2 has
            // no paragon, its content stays as deserialised.
            if (JPK == null && JPK2 != null)
            {
                JPK2.RepackParagon();
                this.JPK = JPK2;
            }
            if (JPK != null)
            {
                // The loop reads podmiot1 for every entry, so podmiot1 must be non-null here. The
                // Jpk constructor creates it, but a JSON value can replace it.
                foreach (var item in JPK.content)
                {
                    item.NumerUnikatowy = JPK.podmiot1.nrUnik;
                    item.NumerFabryczny = JPK.podmiot1.nrFabr;
                    item.NumerEwidencyjny = JPK.podmiot1.nrEwid;
                    // A reference assignment, so every entry shares the one TAdres instance from
                    // podmiot1, and editing one entry's address changes all of them.
                    item.adresPod = JPK.podmiot1.adresPod;
                    item.nazwaPod = JPK.podmiot1.nazwaPod;
                    item.NIP = JPK.podmiot1.NIP;
                    // Must come after the copies above. It pushes the entry's WersjaFirmware into
                    // the wersjaKasaJPK of the documents the entry holds.
                    item.UpdateVersion();
                }

                return JPK.content;
            }
            else
            {
                return new List<jpkContent>();
            }
        }
    }

    /// <summary>
    /// One parsed document: naglowek, podmiot1, the content entries, and optionally a lone paragon
    /// that RepackParagon turns into a single content entry.
    /// </summary>
    public class Jpk
    {
        #region Public properties

        public jpkNaglowek naglowek { get; set; }
        public jpkPodmiot podmiot1 { get; set; }
        [JsonConverter((typeof(SingleOrArrayConverter<jpkContent>)))]
        public List<jpkContent> content { get; set; }
        public TDaneParagonu paragon { get; set; }
        /// <summary>
        /// The signature of the first content entry, through jpkContent.RSA. It is an empty string
        /// when content has no entries.
        /// </summary>
        public string RSA
        {
            get
            {
                string o = "";
                if (content.Count > 0)
                {
                    o = content[0].RSA;
                }
                return o;
            }
        }
        #endregion

        #region  Public methods

        /// <summary>
        /// Newtonsoft.Json calls this default constructor first and then overwrites only the
        /// properties present in the JSON, so a document without these parts still has a non-null
        /// header, podmiot and empty content list.
        /// </summary>
        public Jpk()
        {
            naglowek = new jpkNaglowek();
            podmiot1 = new jpkPodmiot();
            this.content = new List<jpkContent>();
        }

        #endregion

        /// <summary>
        /// Builds a new jpkContent and fills each slot with the first entry of that kind whose
        /// nrDok equals the number. If the number matches in several kinds, for example faktura 5
        /// and paragon 5, all of them land in the same result. When nothing matches, it returns an
        /// empty jpkContent, never null. The slots reference the stored documents, so setting
        /// wersjaKasaJPK below also changes them inside content. Only faktura, faAnul and paragon
        /// get the header version here.
        /// </summary>
        public jpkContent SzukajNumerDokumentu(int numerDokumentu)
        {
            jpkContent temp = new jpkContent();

            // Exists followed by Find scans the list twice. Exists guarantees that Find returns a
            // non-null entry, so the .faktura access cannot throw.
            if (this.content.Exists(x => x.faktura != null && x.faktura.nrDok == numerDokumentu))
            {
                temp.faktura = this.content.Find(x => x.faktura != null && x.faktura.nrDok == numerDokumentu).faktura;
                temp.faktura.wersjaKasaJPK = this.naglowek.wersja;
            }
            if (this.content.Exists(x => x.faAnul != null && x.faAnul.nrDok == numerDokumentu))
            {
                temp.faAnul = this.content.Find(x => x.faAnul != null && x.faAnul.nrDok == numerDokumentu).faAnul;
                temp.faAnul.wersjaKasaJPK = this.naglowek.wersja;
            }

            if (this.content.Exists(x => x.paragon != null && x.paragon.nrDok == numerDokumentu))
            {
                temp.paragon = this.content.Find(x => x.paragon != null && x.paragon.nrDok == numerDokumentu).paragon;
                temp.paragon.wersjaKasaJPK = this.naglowek.wersja;
            }
            if (this.content.Exists(x => x.paragAnul != null && x.paragAnul.nrDok == numerDokumentu))
            {
                temp.paragAnul = this.content.Find(x => x.paragAnul != null && x.paragAnul.nrDok == numerDokumentu).paragAnul;
            }

            if (this.content.Exists(x => x.rapDob != null && x.rapDob.nrDok == numerDokumentu))
            {
                temp.rapDob = this.content.Find(x => x.rapDob != null && x.rapDob.nrDok == numerDokumentu).rapDob;
            }
            if (this.content.Exists(x => x.rapFisk != null && x.rapFisk.nrDok == numerDokumentu))
            {
                temp.rapFisk = this.content.Find(x => x.rapFisk != null && x.rapFisk.nrDok == numerDokumentu).rapFisk;
            }

            return temp;
        }
        /// <summary>
        /// Uses the same nrDok lookup as SzukajNumerDokumentu, so it covers exactly the same six
        /// kinds.
        /// </summary>
        public jpkContent SzukajNumerWydruku(int numerWydruku)
        {
            return SzukajNumerDokumentu(numerWydruku);
        }
        /// <summary>
        /// Matches on calendar day only. Year, month and day are compared and the time of day is
        /// ignored, so any time on the same day matches. Each kind runs its own FindAll and appends
        /// the hits, so results are grouped by kind, not kept in content order. An entry holding
        /// two kinds that both match appears twice. Invoices and receipts use zakSprzed, reports
        /// use zakRap and zdarzenie uses dataCzas. wydrNiefisk and info entries are never returned.
        /// </summary>
        public List<jpkContent> SzukajDaty(DateTime TDataCzas)
        {
            List<jpkContent> tempDni = new List<jpkContent>();

            tempDni.AddRange(this.content.FindAll(x =>
            {
                if (x.faktura != null)
                {
                    if (x.faktura.zakSprzed.Year == TDataCzas.Year && x.faktura.zakSprzed.Month == TDataCzas.Month && x.faktura.zakSprzed.Day == TDataCzas.Day)
                        return true;
                }
                return false;
            }));

            tempDni.AddRange(this.content.FindAll(x =>
            {
                if (x.faAnul != null)
                {
                    if (x.faAnul.zakSprzed.Year == TDataCzas.Year && x.faAnul.zakSprzed.Month == TDataCzas.Month && x.faAnul.zakSprzed.Day == TDataCzas.Day)
                        return true;
                }
                return false;
            }));

            tempDni.AddRange(this.content.FindAll(x =>
            {
                if (x.paragon != null)
                {
                    if (x.paragon.zakSprzed.Year == TDataCzas.Year && x.paragon.zakSprzed.Month == TDataCzas.Month && x.paragon.zakSprzed.Day == TDataCzas.Day)
                        return true;
                }
                return false;
            }));

            tempDni.AddRange(this.content.FindAll(x =>
            {
                if (x.paragAnul != null)
                {
                    if (x.paragAnul.zakSprzed.Year == TDataCzas.Year && x.paragAnul.zakSprzed.Month == TDataCzas.Month && x.paragAnul.zakSprzed.Day == TDataCzas.Day)
                        return true;
                }
                return false;
            }));

            tempDni.AddRange(this.content.FindAll(x =>
            {
                if (x.rapDob != null)
                {
                    if (x.rapDob.zakRap.Year == TDataCzas.Year && x.rapDob.zakRap.Month == TDataCzas.Month && x.rapDob.zakRap.Day == TDataCzas.Day)
                        return true;
                }
                return false;
            }));
            tempDni.AddRange(this.content.FindAll(x =>
            {
                if (x.rapFisk != null)
                {
                    if (x.rapFisk.zakRap.Year == TDataCzas.Year && x.rapFisk.zakRap.Month == TDataCzas.Month && x.rapFisk.zakRap.Day == TDataCzas.Day)
                        return true;
                }
                return false;
            }));
            tempDni.AddRange(this.content.FindAll(x =>
            {
                if (x.zdarzenie != null)
                {
                    if (x.zdarzenie.dataCzas.Year == TDataCzas.Year && x.zdarzenie.dataCzas.Month == TDataCzas.Month && x.zdarzenie.dataCzas.Day == TDataCzas.Day)
                        return true;
                }
                return false;
            }));
            return tempDni;
        }
        /// <summary>
        /// Walks every day from the start day to the end day inclusive, calling SzukajDaty for each
        /// day and concatenating the results. Both strings are read at fixed positions: year from
        /// characters 0–3, month from 5–6 and day from 8–9. A string shorter than 10 characters
        /// makes Substring throw ArgumentOutOfRangeException. A non-numeric part makes the method
        /// return the empty list. Each day costs seven full scans of content, so long ranges grow
        /// linearly in both days and entries.
        /// </summary>
        public List<jpkContent> SzukajDatyZakres(string TDataCzasStart, string TDataCzasKoniec)
        {
            List<jpkContent> tempDni = new List<jpkContent>();

            int Start = 0;
            if (!int.TryParse(TDataCzasStart.Substring(0, 4), out Start))
            {
                return tempDni;
            }
            int Miesiac = 0;
            if (!int.TryParse(TDataCzasStart.Substring(5, 2), out Miesiac))
            {
                return tempDni;
            }
            int Dzien = 0;
            if (!int.TryParse(TDataCzasStart.Substring(8, 2), out Dzien))
            {
                return tempDni;
            }

            // If the end year is below the start year, the year loop never runs and the method
            // returns an empty list.
            int Koniec = 0;
            if (!int.TryParse(TDataCzasKoniec.Substring(0, 4), out Koniec))
            {
                return tempDni;
            }
            int MiesiacK = 0;
            if (!int.TryParse(TDataCzasKoniec.Substring(5, 2), out MiesiacK))
            {
                return tempDni;
            }
            int DzienK = 0;
            if (!int.TryParse(TDataCzasKoniec.Substring(8, 2), out DzienK))
            {
                return tempDni;
            }

            // Set only for the first pass: month and day begin at the parsed start values and are
            // then cleared. Every later month and day begins at 1, so the walk continues from the
            // start day without skipping ahead.
            bool flaga = true;

            for (int y = Start; y <= Koniec; y++)
            {
                for (int m = 1; m <= 12; m++)
                {
                    // A month outside 1–12 reaches DateTime.DaysInMonth below, which throws
                    // ArgumentOutOfRangeException.
                    if (flaga)
                        m = Miesiac;
                    for (int d = 1; d <= 31; d++)
                    {
                        if (flaga)
                        {
                            d = Dzien;
                            flaga = false;
                        }

                        // Skips day numbers the month does not have. For example, d = 31 in a
                        // 30-day month, or 29 to 31 in a 28-day February, are passed over. A
                        // skipped day also skips the end check below.
                        if (d > DateTime.DaysInMonth(y, m))
                            continue;

                        tempDni.AddRange((SzukajDaty(new DateTime(y, m, d))));
                        // The early return fires only when the walk lands exactly on the parsed
                        // end day. Otherwise, for example when the end month is earlier than the
                        // start month in the same year, the loops run through December of the end
                        // year and return at the bottom.
                        if (y == Koniec && m == MiesiacK && d == DzienK)
                        {
                            return tempDni;
                        }
                    }
                }
            }
            return tempDni;
        }
        /// <summary>
        /// Returns the entries whose document lists a PTU rate with exactly this id, using ordinal,
        /// case-sensitive string equality. Unlike SzukajTowaru, stPTU is not null-checked, so every
        /// present document of these five kinds needs a non-null stPTU list. TDaneFaktury's
        /// constructor does not create one. Results are grouped by kind, rapFisk and zdarzenie are
        /// not searched, and an entry with two matching kinds appears twice.
        /// </summary>
        public List<jpkContent> SzukajStawkaId(string idStPTU)
        {
            List<jpkContent> temp = new List<jpkContent>();

            temp.AddRange((this.content.FindAll(x => (x.faktura != null && (x.faktura.stPTU.Exists(st => st.id == idStPTU))))));
            temp.AddRange((this.content.FindAll(x => (x.faAnul != null && (x.faAnul.stPTU.Exists(st => st.id == idStPTU))))));
            temp.AddRange((this.content.FindAll(x => (x.paragon != null && (x.paragon.stPTU.Exists(st => st.id == idStPTU))))));
            temp.AddRange((this.content.FindAll(x => (x.paragAnul != null && (x.paragAnul.stPTU.Exists(st => st.id == idStPTU))))));
            temp.AddRange((this.content.FindAll(x => (x.rapDob != null && (x.rapDob.stPTU.Exists(st => st.id == idStPTU))))));

            return temp;
        }
        /// <summary>
        /// Exact, case-sensitive match on the item name. Invoices compare each towar name. Receipts
        /// compare pozycja[].towar.nazwa, which needs every position to have its towar set. Entries
        /// with no item list are skipped rather than throwing.
        /// </summary>
        public List<jpkContent> SzukajTowaru(string nazwaTowaru)
        {
            List<jpkContent> temp = new List<jpkContent>();

            temp.AddRange((this.content.FindAll(x => (x.faktura != null && x.faktura.towar != null && (x.faktura.towar.Exists(t => t.nazwa == nazwaTowaru))))));
            temp.AddRange((this.content.FindAll(x => (x.faAnul != null && x.faAnul.towar != null && (x.faAnul.towar.Exists(t => t.nazwa == nazwaTowaru))))));
            temp.AddRange((this.content.FindAll(x => (x.paragon != null && x.paragon.pozycja != null && (x.paragon.pozycja.Exists(p => p.towar.nazwa == nazwaTowaru))))));
            temp.AddRange((this.content.FindAll(x => (x.paragAnul != null && x.paragAnul.pozycja != null && (x.paragAnul.pozycja.Exists(p => p.towar.nazwa == nazwaTowaru))))));

            return temp;
        }
        /// <summary>
        /// Sorts the given list in place with List.Sort and returns the same instance, so the
        /// caller's list is reordered. The key comes from the entry's slots, and a later non-null
        /// slot wins, with info last. List.Sort is not stable, so entries with equal keys may
        /// change their relative order. This key skips wydrNiefisk, so such entries sort with key
        /// 0, while jpkContent.JPKID would return that document's value.
        /// </summary>
        public List<jpkContent> SortujJpkid(List<jpkContent> content)
        {
            content.Sort((x, y) =>
            {
                long xJpkid = 0;
                long yJpkid = 0;
                if (x.faktura != null)
                {
                    xJpkid = x.faktura.JPKID;
                }
                if (x.faAnul != null)
                {
                    xJpkid = x.faAnul.JPKID;
                }
                if (x.paragon != null)
                {
                    xJpkid = x.paragon.JPKID;
                }
                if (x.paragAnul != null)
                {
                    xJpkid = x.paragAnul.JPKID;
                }
                if (x.rapDob != null)
                {
                    xJpkid = x.rapDob.JPKID;
                }
                if (x.rapFisk != null)
                {
                    xJpkid = x.rapFisk.JPKID;
                }
                if (x.zdarzenie != null)
                {
                    xJpkid = x.zdarzenie.JPKID;
                }
                if (x.info != null)
                {
                    xJpkid = x.info.JPKID;
                }

                if (y.faktura != null)
                {
                    yJpkid = y.faktura.JPKID;
                }
                if (y.faAnul != null)
                {
                    yJpkid = y.faAnul.JPKID;
                }
                if (y.paragon != null)
                {
                    yJpkid = y.paragon.JPKID;
                }
                if (y.paragAnul != null)
                {
                    yJpkid = y.paragAnul.JPKID;
                }
                if (y.rapDob != null)
                {
                    yJpkid = y.rapDob.JPKID;
                }
                if (y.rapFisk != null)
                {
                    yJpkid = y.rapFisk.JPKID;
                }
                if (y.zdarzenie != null)
                {
                    yJpkid = y.zdarzenie.JPKID;
                }
                if (y.info != null)
                {
                    yJpkid = y.info.JPKID;
                }

                return xJpkid.CompareTo(yJpkid);
            });

            return content;
        }
        /// <summary>
        /// Reorders content in place. The assignment puts back the same list instance.
        /// </summary>
        public void SortujJpkid()
        {
            content = SortujJpkid(content);
        }

        /// <summary>
        /// Turns a document that carries one paragon instead of a content list into the usual
        /// shape. It discards any deserialised content and adds one entry. The header version goes
        /// into both WersjaFirmware and the paragon's wersjaKasaJPK, so the later UpdateVersion
        /// call in RepackJPK writes back the same value. With no paragon, nothing changes.
        /// </summary>
        public void RepackParagon()
        {
            if (this.paragon != null)
            {
                this.content = new List<jpkContent>();
                jpkContent temp = new jpkContent();
                temp.WersjaFirmware = this.naglowek.wersja;
                temp.paragon = paragon;
                temp.paragon.wersjaKasaJPK = this.naglowek.wersja;
                this.content.Add(temp);
            }
        }
    }

    public class jpkNaglowek
    {
        /// <summary>
        /// The version string copied into entries by RepackParagon and into documents by
        /// SzukajNumerDokumentu.
        /// </summary>
        public string wersja { get; set; }
        public DateTime dataJPK { get; set; }
        public string wysylka { get; set; }
    }
    public class jpkPodmiot
    {
        public string NIP { get; set; }
        public string nazwaPod { get; set; }
        public TAdres adresPod { get; set; }
        public string nrUnik { get; set; }
        public string nrFabr { get; set; }
        public string nrEwid { get; set; }

        /// <summary>
        /// Null string fields concatenate as empty lines. adresPod.ToString already ends with a
        /// newline, so no separator follows it. adresPod must be non-null, which the constructor
        /// ensures until something replaces it.
        /// </summary>
        public override string ToString()
        {
            return NIP + Environment.NewLine +
                    nazwaPod + Environment.NewLine +
                    adresPod.ToString() +
                    nrUnik + Environment.NewLine +
                    nrFabr + Environment.NewLine +
                    nrEwid + Environment.NewLine;
        }

        public jpkPodmiot()
        {
            this.adresPod = new TAdres();
        }
    }
    public class TAdres
    {
        public string kodPoczt { get; set; }
        public string miejsc { get; set; }
        public string nrDomu { get; set; }
        public string nrLok { get; set; }
        public string poczta { get; set; }
        public string ulica { get; set; }

        /// <summary>
        /// Six lines in fixed order, one per field and each ending with a newline. A null field
        /// gives an empty line.
        /// </summary>
        public override string ToString()
        {
            return
                kodPoczt + Environment.NewLine +
                miejsc + Environment.NewLine +
                nrDomu + Environment.NewLine +
                nrLok + Environment.NewLine +
                poczta + Environment.NewLine +
                ulica + Environment.NewLine;
        }
    }

    /// <summary>
    /// One record of the content list. Usually one slot is filled. The computed properties test the
    /// slots in a fixed order and let each later non-null slot overwrite the value, so if several
    /// are set the last one in that order wins.
    /// </summary>
    public class jpkContent
    {
        #region Public properties

        public TDaneFaktury faktura { get; set; }
        public TDaneFakturyAnulowanej faAnul { get; set; }
        public TDaneParagonu paragon { get; set; }
        public TDaneParagonuAnulowanego paragAnul { get; set; }
        public TDaneRaportuDobowego rapDob { get; set; }
        public TDaneRaportuFiskalizacji rapFisk { get; set; }
        public TDaneWydrukuNiefiskalnego wydrNiefisk { get; set; }
        public TDaneZdarzenia zdarzenie { get; set; }
        public jpkInfo info { get; set; }

        /// <summary>
        /// 0 when no slot is set. For example, an entry with faktura JPKID 7 and info JPKID 9 gives
        /// 9, and wydrNiefisk, checked last, would override both.
        /// </summary>
        public long JPKID
        {
            get
            {
                long temp = 0;
                if (faktura != null)
                {
                    temp = faktura.JPKID;
                }
                if (faAnul != null)
                {
                    temp = faAnul.JPKID;
                }
                if (paragon != null)
                {
                    temp = paragon.JPKID;
                }
                if (paragAnul != null)
                {
                    temp = paragAnul.JPKID;
                }
                if (rapDob != null)
                {
                    temp = rapDob.JPKID;
                }
                if (rapFisk != null)
                {
                    temp = rapFisk.JPKID;
                }
                if (zdarzenie != null)
                {
                    temp = zdarzenie.JPKID;
                }
                if (info != null)
                {
                    temp = info.JPKID;
                }
                if (wydrNiefisk != null)
                {
                    temp = wydrNiefisk.JPKID;
                }
                return temp;
            }
        }
        /// <summary>
        /// DateTime.MinValue when no dated slot is set. info is not consulted. wydrNiefisk
        /// contributes its zak field.
        /// </summary>
        public DateTime DATA
        {
            get
            {
                DateTime temp = DateTime.MinValue;
                if (faktura != null)
                {
                    temp = faktura.zakSprzed;
                }
                if (faAnul != null)
                {
                    temp = faAnul.zakSprzed;
                }
                if (paragon != null)
                {
                    temp = paragon.zakSprzed;
                }
                if (paragAnul != null)
                {
                    temp = paragAnul.zakSprzed;
                }
                if (rapDob != null)
                {
                    temp = rapDob.zakRap;
                }
                if (rapFisk != null)
                {
                    temp = rapFisk.zakRap;
                }
                if (zdarzenie != null)
                {
                    temp = zdarzenie.dataCzas;
                }
                if (wydrNiefisk != null)
                {
                    temp = wydrNiefisk.zak;
                }
                return temp;
            }
        }
        /// <summary>
        /// Same slot order as DATA, but it reads each document's dataLocal. It also returns
        /// DateTime.MinValue when no slot is set.
        /// </summary>
        public DateTime DATALOCAL
        {
            get
            {
                DateTime temp = DateTime.MinValue;
                if (faktura != null)
                {
                    temp = faktura.dataLocal;
                }
                if (faAnul != null)
                {
                    temp = faAnul.dataLocal;
                }
                if (paragon != null)
                {
                    temp = paragon.dataLocal;
                }
                if (paragAnul != null)
                {
                    temp = paragAnul.dataLocal;
                }
                if (rapDob != null)
                {
                    temp = rapDob.dataLocal;
                }
                if (rapFisk != null)
                {
                    temp = rapFisk.dataLocal;
                }
                if (zdarzenie != null)
                {
                    temp = zdarzenie.dataLocal;
                }
                if (wydrNiefisk != null)
                {
                    temp = wydrNiefisk.dataLocal;
                }
                return temp;
            }
        }
        /// <summary>
        /// The number shown for the entry. Invoices, receipts, rapFisk and wydrNiefisk use nrDok,
        /// rapDob uses nrRap and zdarzenie uses nrRapDob. The result is 0 when none is set, and
        /// info is not consulted.
        /// </summary>
        public long Numer
        {
            get
            {
                long temp = 0;
                if (faktura != null)
                {
                    temp = faktura.nrDok;
                }
                if (faAnul != null)
                {
                    temp = faAnul.nrDok;
                }
                if (paragon != null)
                {
                    temp = paragon.nrDok;
                }
                if (paragAnul != null)
                {
                    temp = paragAnul.nrDok;
                }
                if (rapDob != null)
                {
                    temp = rapDob.nrRap;
                }
                if (rapFisk != null)
                {
                    temp = rapFisk.nrDok;
                }
                if (zdarzenie != null)
                {
                    temp = zdarzenie.nrRapDob;
                }
                if (wydrNiefisk != null)
                {
                    temp = wydrNiefisk.nrDok;
                }
                return temp;
            }
        }

        //PODMIOT
        public string NumerUnikatowy { get; set; }
        public string NumerFabryczny { get; set; }
        public string NumerEwidencyjny { get; set; }
        /// <summary>
        /// NumerUnikatowy, NumerFabryczny, NumerEwidencyjny, NIP, nazwaPod and adresPod are
        /// overwritten from podmiot1 by RepackJPK. WersjaFirmware is not; it comes from
        /// RepackParagon or the JSON, and UpdateVersion copies it into the documents.
        /// </summary>
        public string WersjaFirmware { get; set; }
        public string NIP { get; set; }
        public string nazwaPod { get; set; }
        public TAdres adresPod { get; set; }

        //STOPKA
        public string RSA
        {
            // An empty string when no signed slot is set. zdarzenie and info have no signature
            // here. Any exception is caught, for example a slot whose podpis is null, and the
            // result becomes the literal "RSAError" instead of propagating.
            get
            {
                string RSAtemp = "";
                try
                {
                    if (faktura != null)
                    {
                        RSAtemp = faktura.podpis.RSA;
                    }
                    if (faAnul != null)
                    {
                        RSAtemp = faAnul.podpis.RSA;
                    }
                    if (paragon != null)
                    {
                        RSAtemp = paragon.podpis.RSA;
                    }
                    if (paragAnul != null)
                    {
                        RSAtemp = paragAnul.podpis.RSA;
                    }
                    if (rapDob != null)
                    {
                        RSAtemp = rapDob.podpis.RSA;
                    }
                    if (rapFisk != null)
                    {
                        RSAtemp = rapFisk.podpis.RSA;
                    }
                    if (wydrNiefisk != null)
                    {
                        RSAtemp = wydrNiefisk.podpis.RSA;
                    }
                }
                catch
                {
                    RSAtemp = "RSAError";
                }
                return RSAtemp;
            }
        }
        #endregion

        #region EDok
        /// <summary>
        /// Only faktura and paragon carry this id, and paragon wins when both are set. The result
        /// is string.Empty when neither is set, but it can be null when the set document's field is
        /// null.
        /// </summary>
        public string eDocClientId
        {
            get
            {
                string temp = string.Empty;
                if (this.faktura != null)
                {
                    temp = this.faktura.eDocClientId;
                }
                if (this.paragon != null)
                {
                    temp = this.paragon.eDocClientId;
                }
                return temp;
            }
        }

        /// <summary>
        /// Same rule as eDocClientId: paragon overrides faktura, and the result is string.Empty
        /// when neither is set.
        /// </summary>
        public string eDocClientIdType 
        {
            get
            {
                string temp = string.Empty;
                if (this.faktura != null)
                {
                    temp = this.faktura.eDocClientIdType;
                }
                if (this.paragon != null)
                {
                    temp = this.paragon.eDocClientIdType;
                }
                return temp;
            }
        }
        #endregion

        /// <summary>
        /// Overwrites wersjaKasaJPK on the four invoice and receipt kinds with WersjaFirmware,
        /// including null when WersjaFirmware was never set. Report, event, printout and info slots
        /// are left untouched.
        /// </summary>
        internal void UpdateVersion()
        {
            if (this.paragon != null)
            {
                this.paragon.wersjaKasaJPK = this.WersjaFirmware;
            }

            if (this.paragAnul != null)
            {
                this.paragAnul.wersjaKasaJPK = this.WersjaFirmware;
            }

            if (this.faktura != null)
            {
                this.faktura.wersjaKasaJPK = this.WersjaFirmware;
            }

            if (this.faAnul != null)
            {
                this.faAnul.wersjaKasaJPK = this.WersjaFirmware;
            }
        }
    }

    public class TDaneFaktury
    {
        /// <summary>
        /// Numer JPK
        /// </summary>
        public long JPKID { get; set; }

        /// <summary>
        /// Pamięć wewnętrzna wyrażona w Chr
        /// </summary>
        public int pamiecChr { get; set; }

        /// <summary>
        /// Liczba grafik załadownych do drukarki
        /// </summary>
        public int grafika { get; set; }
        /// <summary>
        /// Nazwa grafiki wskazywanej w liście grafika w nagłówku
        /// </summary>
        public string grafikaWNaglowku { get; set; }
        /// <summary>
        /// Nazwa grafiki wskazywanej w liście grafika na końcu dowodu
        /// </summary>
        public string grafikaNaFakturze { get; set; }

        public jpkNabywca nabywca { get; set; }
        public string nrFaPC { get; set; }
        /// <summary>
        /// The number that SzukajNumerDokumentu matches for this kind, and the one Numer reports.
        /// </summary>
        public int nrDok { get; set; }
        public string nrKasy { get; set; }
        public string kasjer { get; set; }
        /// <summary>
        /// The timestamp SzukajDaty compares by calendar day, also returned by DATA.
        /// </summary>
        public DateTime zakSprzed { get; set; }
        public DateTime dataLocal { get; set; }
        public jpkPodsumowanieFa podsum { get; set; }

        /// <summary>
        /// Wartości przeliczeniowe dla aktualnie drukowanej płatności
        /// </summary>
        [JsonConverter((typeof(SingleOrArrayConverter<TPrzelicznikWaluty_item>)))]
        public List<TPrzelicznikWaluty_item> przelicz { get; set; }
        /// <summary>
        /// Wszystkie stawki PTU zdefiniowane w kasie w chwili wydruku dowodu
        /// </summary>
        [JsonConverter((typeof(SingleOrArrayConverter<TPtuList_items>)))]
        public List<TPtuList_items> stPTU { get; set; }
        /// <summary>
        /// Przelicznik waluty aktualnej
        /// </summary>
        public string waluta { get; set; }


        [JsonConverter((typeof(SingleOrArrayConverter<TFakturaTowar>)))]
        public List<TFakturaTowar> towar { get; set; }

        public TFakturaZaliczka zaliczka { get; set; }

        /// <summary>
        /// Przebieg metka kasowa
        /// </summary>
        public bool metKas { get; set; }
        /// <summary>
        /// Pole 1 - samofaktura
        /// </summary>
        public bool samofakt { get; set; } //T/N

        /// <summary>
        /// Pole 2 - odwrócone obciążenie
        /// </summary>
        public bool odwrObc { get; set; } //T/N

        /// <summary>
        /// Pole 3 - zwolniony. Jeżeli true występuje dodatkowo w podsum. pole podstZw
        /// </summary>
        public bool zwoln { get; set; } //T/N
        /// <summary>
        /// Pole 3.1 - podstawa prawna dla zwolnienia.
        /// </summary>
        public string podstZw { get; set; } //X: max 30

        /// <summary>
        /// Pole 4. Dokument zajęcia (egzekucji)
        /// </summary>
        public bool egzek { get; set; } //T/N

        /// <summary>
        /// Pole, faktura FP przebieg VAT.
        /// Dane o organizacji jeżeli pole 4 Egzekucja zaznaczone.
        /// </summary>
        public string daneOrg { get; set; } //X: max 100

        /// <summary>
        /// Pole Faktura FP przebieg VAT.
        /// Dane dłużnika jeżeli pole 4 Egzekucja zaznaczone.
        /// </summary>
        public string daneDluz { get; set; } //X: max 100

        /// <summary>
        /// Pole 5. Wystąpienie przedstawiciela upoważnionego
        /// </summary>
        public bool przedst { get; set; } //T/N

        /// <summary>
        /// Pole, faktura FP przebieg VAT.
        /// Dane przedstawiciela. Pole występuje tylko kiedy jest zaznaczone pole 5.
        /// </summary>
        public string danePrzedst { get; set; } //X: max 100

        /// <summary>
        /// Pole 6. Nowe środki transportu
        /// </summary>
        public bool srTransp { get; set; } //T/N

        /// <summary>
        /// Pole 6, wyświetlane jest tylko gdy pole 6 zaznaczone.
        /// </summary>
        public string dataDop { get; set; } //X: max 22

        /// <summary>
        /// Pole 6, wyświetlane jest tylko gdy pole 6 zaznaczone.
        /// </summary>
        public string przebPoj { get; set; } //X: max 50

        /// <summary>
        /// Pole 6, wyświetlane jest tylko gdy pole 6 zaznaczone.
        /// </summary>
        public int godzRob { get; set; } //9: max 4

        /// <summary>
        /// Pole 7 Czy skorzystano z procedury trójstronniej
        /// </summary>
        public bool transTrojstr { get; set; } //T/N

        /// <summary>
        /// Pole 7 Szczegóły w przypadku transakcji trójstronnej
        /// </summary>
        public string daneTTrojstr { get; set; } //X: max 100

        /// <summary>
        /// Pole 8 Czy faktura dotyczy usług turystyki marży zyskowej
        /// </summary>
        public bool uslTuryst { get; set; } //T/N

        /// <summary>
        /// Pole 9 Czy inne
        /// </summary>
        public bool towInne { get; set; } //T/N

        /// <summary>
        /// Pole 9 Nazwa procedury marży
        /// </summary>
        public string opisTInn { get; set; } //X: max 30

        /// <summary>
        /// Read by jpkContent.RSA. A missing podpis there yields "RSAError".
        /// </summary>
        public TPodpis podpis { get; set; }

        [JsonConverter((typeof(SingleOrArrayConverter<TZawartoscWydruku>)))]
        public List<TZawartoscWydruku> stopka { get; set; }
        [JsonConverter((typeof(SingleOrArrayConverter<TFormaPlatnosci_item>)))]
        public List<TFormaPlatnosci_item> platnosc { get; set; }

        public string eDocClientId { get; set; }
        public string eDocClientIdType { get; set; }
        public string eDocRepoNo { get; set; }

        /// <summary>
        /// Wersja Firmware Kasy
        /// </summary>
        public string wersjaKasaJPK { get; set; }

        /// <summary>
        /// True as soon as any of the three eDoc fields is non-null and non-empty, checked in
        /// order. Null and "" count alike as absent, while a whitespace-only value counts as
        /// present.
        /// </summary>
        public bool IsEDoc()
        {
            if (this.eDocClientId != null && this.eDocClientId != string.Empty)
            {
                return true;
            }
            if (this.eDocClientIdType != null && this.eDocClientIdType != string.Empty)
            {
                return true;
            }
            if (this.eDocRepoNo != null && this.eDocRepoNo != string.Empty)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only nabywca and podsum are created here. The lists (towar, stPTU, stopka, platnosc,
        /// przelicz) stay null unless the JSON supplies them, which matters to searches that read
        /// them without a null check.
        /// </summary>
        public TDaneFaktury()
        {
            this.nabywca = new jpkNabywca();
            this.podsum = new jpkPodsumowanieFa();
        }
    }
    public class jpkNabywca
    {
        public string nazwaNab { get; set; }
        public string adresNab { get; set; }
        public string NIP { get; set; }
        public string nazwaNabCD1 { get; set; }
        public string nazwaNabCD2 { get; set; }
    }
    public class jpkPodsumowanieFa
    {
        /// <summary>
        /// Sums are whole numbers stored as long.
        /// </summary>
        public long sumaOpust { get; set; }
        public long sumaBrutto { get; set; }
        public long sumaNO { get; set; }
        [JsonConverter((typeof(SingleOrArrayConverter<TNettoVatPtu>)))]
        public List<TNettoVatPtu> sumaNetto { get; set; }

        /// <summary>
        /// Keeps sumaNetto non-null when the JSON has no sumaNetto value.
        /// </summary>
        public jpkPodsumowanieFa()
        {
            this.sumaNetto = new List<TNettoVatPtu>();
        }
    }

    public class TNettoVatPtu
    {
        public string idStPTU { get; set; }
        public long netto { get; set; }
        public long vat { get; set; }
    }

    public class TPrzelicznikWaluty_item
    {
        public float kurs { get; set; }
        public string waluta { get; set; }
        public int wart { get; set; }
    }

    public class TPtuList_items
    {
        /// <summary>
        /// SzukajStawkaId compares this id by exact string equality.
        /// </summary>
        public string id { get; set; }
        public string wart { get; set; }
    }

    public class TFakturaTowar
    {
        public long brutto { get; set; }
        public long cenaBrutto { get; set; }
        public string idStPTU { get; set; }
        public string ilosc { get; set; }
        public string jm { get; set; }
        /// <summary>
        /// SzukajTowaru compares this name by exact, case-sensitive equality.
        /// </summary>
        public string nazwa { get; set; }
        public long netto { get; set; }
        [JsonConverter((typeof(SingleOrArrayConverter<TZawartoscWydruku>)))]
        public List<TZawartoscWydruku> opis { get; set; }
        public TTowarRabatNarzut rabat { get; set; }
        public long vat { get; set; }
        public jpkFakturaTowarZaliczka zal { get; set; }
        /// <summary>
        /// Wszelkie odpisy z zaliczki dotyczące tego artykułu
        /// </summary>
        public long zaliczka { get; set; }
    }

    public class jpkFakturaTowarZaliczka
    {
        public string idStPTU { get; set; }
        /// <summary>
        /// TRUE - specjalnie wprowadzona operacja (POZYCJE)
        /// FALSE - poprostu używanie zaliczki do zapłaty (non POZYCJE)
        /// </summary>
        public bool oper { get; set; }
        public string opis { get; set; }
        /// <summary>
        /// Suma po odpisie zaliczki
        /// </summary>
        public long suma { get; set; }
        /// <summary>
        /// Wartość odpisu zaliczki
        /// </summary>
        public long wart { get; set; }
    }

    public class TZawartoscWydruku
    {
        /// <summary>
        /// Every printable part is kept as a list of strings.
        /// </summary>
        [JsonConverter((typeof(SingleOrArrayConverter<string>)))]
        public List<string> tekst { get; set; }

        [JsonConverter((typeof(SingleOrArrayConverter<string>)))]
        public List<string> kodKreskowy { get; set; }

        [JsonConverter((typeof(SingleOrArrayConverter<string>)))]
        public List<string> kodGraficzny { get; set; }

        [JsonConverter((typeof(SingleOrArrayConverter<string>)))]
        public List<string> grafika { get; set; }
    }

    public class TTowarRabatNarzut
    {
        public string nazwa { get; set; }
        public string opis { get; set; }
        public long wart { get; set; }
    }

    public class TFakturaZaliczka
    {
        public long zalPod { get; set; }
        public long zalZapl { get; set; }
    }
    public class TPodpis
    {
        /// <summary>
        /// The string that jpkContent.RSA, and through it Jpk.RSA, returns for the document holding
        /// this signature.
        /// </summary>
        public string RSA { get; set; }
        public string SHA { get; set; }
    }
}
