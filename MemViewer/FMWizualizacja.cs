/*
 * Formats a cash register's fiscal memory data as printout-style text in a RichTextBox, using an
 * OperacjeNaLini helper that centres, right-aligns and pairs text within a line width. The public
 * entry points print daily reports (RekordyDobowe, RekordDobowy), event reports (RaportZdarzen),
 * periodic summary and detailed reports (RaportSumaryczny, RaportSzczegolowy) and document digests
 * (SkrotyDokumentow). The daily, event and periodic reports open with the header kept in the
 * static NaglowekData. VAT tables are decoded from the events that a 1-based pAssociatedVAT value
 * points to in the full event list. SummaryCount folds daily records into an overall Summary, one
 * Summary per currency, and a running StawkiVat that records every rate state seen in the period.
 * Event details come from typed payloads and from the extensions and keyExtensions lists, so
 * callers should fill those fields and the other public fields before printing an event report.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static MemViewer.FMStructs;
using static MemViewer.FMStructs.Journal;
using static MemViewer.FMStructs.Events;
using static MemViewer.FMStructs.Extensions;
using static MemViewer.FMStructs.Supporting;
using System.Text;


namespace MemViewer
{
    /// <summary>
    /// Every report method writes through op, which is bound to the box given to the constructor,
    /// so reports called one after another print in sequence into that box.
    /// </summary>
    class FMWizualizacja
    {
        /// <summary>
        /// The line-formatting helper built on the same RichTextBox; all report text leaves this
        /// class through it.
        /// </summary>
        private OperacjeNaLini op;
        private RichTextBox output;
        /// <summary>
        /// Printed after "PLF " at the end of an event report, but only when allEvents contains a
        /// fiscalization event.
        /// </summary>
        public String NumerUnikatowy = "";
        /// <summary>
        /// Selects the model text and the register category in the fiscalization block. "TA" gives
        /// the special category and "TAURUS Online", while "88" and "20" choose other model lines
        /// and any other value leaves the model empty.
        /// </summary>
        public String TypDrukarki = "88";
        /// <summary>
        /// Copied as is into the fiscalization block as the factory number; GetFactoryNr can derive
        /// it from an event list.
        /// </summary>
        public String NumerFabryczny = "";
        /// <summary>
        /// Shown as the program name and version in the fiscalization block; GetFwVerAtFiscal
        /// derives it from program-update event number 1.
        /// </summary>
        public String fwVerAtFiscal = "";
        public String sumaZm = "";
        /// <summary>
        /// Extension records addressed by the 1-based iExtensionIdx in fiscalization, address,
        /// repository and update-source events, so index 1 maps to element 0.
        /// </summary>
        public List<NFMExtension> extensions;
        /// <summary>
        /// Key extensions, addressed with the same 1-based index by key-change events; each entry
        /// supplies the key bytes and their size.
        /// </summary>
        public List<NFMSpecialKeyExtension> keyExtensions;
        /// <summary>
        /// Full event list, used for lookups that must see events outside the list being printed,
        /// such as the first VAT table and whether fiscalization ever happened. When it is null,
        /// those lookups are skipped.
        /// </summary>
        public List<NFMEventRecord> allEvents;
        /// <summary>
        /// When true, the daily report prints receipt and invoice VAT and gross lines separately
        /// before the combined totals; when false, only the combined totals appear.
        /// </summary>
        public bool OverridePar19;

        /// <summary>
        /// Static, so the taxpayer header is shared by every instance and every report in the
        /// process. Until something outside this class fills it and sets set to true, reports print
        /// bracketed placeholders instead.
        /// </summary>
        public static class NaglowekData
        {
            public static bool set = false;
            /// <summary>
            /// Name lines in print order, each carrying its own alignment code.
            /// </summary>
            public static List<LiniaNazwy> Nazwa = new List<FMWizualizacja.NaglowekData.LiniaNazwy>();

            public static String kodPocztowy = "";
            public static String miejscowosc = "";
            public static String poczta = "";
            public static String ulica = "";
            public static String nrBudynku = "";
            public static String nrLokalu = "";
            public static String NIP = "";

            /// <summary>
            /// One header name line: format selects the alignment, as in Naglowek, and linia holds
            /// the text.
            /// </summary>
            public class LiniaNazwy
            {
                public Byte format;
                public String linia = "";

                public LiniaNazwy() { }
            }
        }

        /// <summary>
        /// Only stores the box and builds the helper; nothing is printed until a report method is
        /// called.
        /// </summary>
        public FMWizualizacja(RichTextBox outputBox)
        {
            output = outputBox;
            op = new OperacjeNaLini(outputBox);
        }

        /// <summary>
        /// Prints the block that opens the daily, event and periodic reports: name lines with their
        /// own alignment, then postcode and town, street and number, and NIP, all centred.
        /// </summary>
        private void Naglowek() 
        {
            if (NaglowekData.set)
            {
                String Line;
                // Lines print in list order; an empty list still leaves the address and NIP lines.
                foreach (NaglowekData.LiniaNazwy N in NaglowekData.Nazwa)
                {
                    switch (N.format)
                    {
                        case 0x00: //0000 - wyśrodkowany
                            op.Line(op.DoSrodka(N.linia));
                            break;

                        case 0x01: //0001 - doległy do lewego marginesu
                            op.Line(N.linia);
                            break;

                        case 0x08: //1000 - dosunięty do prawego marginesu
                            op.Line(op.DoPrawa(N.linia));
                            break;

                        // Any code other than 0x00, 0x01 and 0x08 prints the text unaligned, the
                        // same as left alignment.
                        default:
                            op.Line(N.linia);
                            break;
                    }
                }
                // Postcode and town always share one line, separated by a single space.
                op.Line(op.DoSrodka(NaglowekData.kodPocztowy + " " + NaglowekData.miejscowosc));

                Line = "";
                // Street and number share one line only when the street is shorter than
                // MaxDlugoscLini minus 7, which leaves room for the space, number and unit. With a
                // width of 40, a 32-character street keeps the number beside it, while a
                // 33-character street moves the number to its own line.
                if (NaglowekData.ulica.Length < op.MaxDlugoscLini - 7)
                {
                    Line = NaglowekData.ulica + " " + NaglowekData.nrBudynku;
                    // The unit is joined with a slash only when it contains visible characters, so
                    // number "12" with unit "4" prints "12/4", and with a blank unit stays "12".
                    if (!String.IsNullOrWhiteSpace(NaglowekData.nrLokalu))
                    {
                        Line = Line + "/" + NaglowekData.nrLokalu;
                    }
                    op.Line(op.DoSrodka(Line));
                }
                else
                {
                    op.Line(op.DoSrodka(NaglowekData.ulica));
                    Line = NaglowekData.nrBudynku;
                    if (!String.IsNullOrWhiteSpace(NaglowekData.nrLokalu))
                    {
                        Line = Line + "/" + NaglowekData.nrLokalu;
                    }
                    op.Line(op.DoSrodka(Line));
                }

                // The NIP is printed as stored, after a fixed "NIP " prefix.
                op.Line(op.DoSrodka("NIP " + NaglowekData.NIP));
            }
            else
            {
                // Without header data, three placeholder lines keep the shape of a printed report.
                op.Line(op.DoSrodka("[Nazwa Podatnika]"));
                op.Line(op.DoSrodka("[Adres Punktu]"));
                op.Line(op.DoSrodka("[NIP]"));
            }
        }

        /// <summary>
        /// Decodes the packed date through KTime and zero-pads each part, giving YYYY, MM, DD in
        /// that order or reversed, joined by spacerChar. Years below 1000 still get four digits.
        /// </summary>
        private String KData(uint data, Char spacerChar, bool yearFirst) 
        {
            KTime time = new KTime(data);
            int year = time.year;
            int month = time.month;
            int day = time.day;
            if (yearFirst)
            {
                return year.ToString("D4") + spacerChar + month.ToString("D2") + spacerChar + day.ToString("D2");
            }
            else
            {
                return day.ToString("D2") + spacerChar + month.ToString("D2") + spacerChar + year.ToString("D4");
            }
            
        }

        /// <summary>
        /// Year-first shorthand, used for the print date in the daily report footer.
        /// </summary>
        private String KData(uint data, Char spacerChar) 
        {
            return KData(data, spacerChar, true);
        }

        /// <summary>
        /// Returns only hours and minutes, as HH:mm, with no seconds.
        /// </summary>
        private String KGodzina(uint data)
        {
            KTime time = new KTime(data);
            int hour = time.hour;
            int minute = time.minute;
            return hour.ToString("D2") + ":" + minute.ToString("D2");
        }

        /// <summary>
        /// Day-first date plus time, as DD.MM.YYYY HH:mm when the spacer is '.'; used for the time
        /// spans in daily and detailed reports.
        /// </summary>
        private String KDataIGodzina(uint data, char spacerChar) 
        {
            KTime time = new KTime(data);
            int year = time.year;
            int month = time.month;
            int day = time.day;
            int hour = time.hour;
            int minute = time.minute;
            return day.ToString("D2") + spacerChar + month.ToString("D2") + spacerChar + year.ToString("D4") + " " + hour.ToString("D2") + ":" + minute.ToString("D2");
        }

        /// <summary>
        /// Year-first counterpart of KDataIGodzina, giving YYYY-MM-DD HH:mm with '-'; used in event
        /// reports and in the date lines of periodic reports.
        /// </summary>
        private String KDataIGodzinaYF(uint data, char spacerChar)
        {
            KTime time = new KTime(data);
            int year = time.year;
            int month = time.month;
            int day = time.day;
            int hour = time.hour;
            int minute = time.minute;
            return year.ToString("D4") + spacerChar + month.ToString("D2") + spacerChar + day.ToString("D2") + " " + hour.ToString("D2") + ":" + minute.ToString("D2");
        }

        /// <summary>
        /// Prints the daily records in list order. A blank line, an underscore rule and another
        /// blank line follow every record, the last one included, but only when the list holds more
        /// than one record, so a single report has no trailing separator.
        /// </summary>
        public void RekordyDobowe(List<NFMDailyRecord> dailyRecords, List<NFMEventRecord> eventy)
        {
            foreach(NFMDailyRecord R in dailyRecords)
            {
                RekordDobowy(R, eventy);
                if (dailyRecords.Count > 1)
                {
                    op.SkipLines(1);
                    op.BreakLine('_');
                    op.SkipLines(1);
                }
            }
        }

        /// <summary>
        /// Prints one daily fiscal report. eventy must be the full event list in storage order,
        /// because dR.pAssociatedVAT is used as a 1-based position in it and the event found there
        /// is decoded as the VAT table in force. A value of 0 would index -1, which List rejects
        /// with an exception.
        /// </summary>
        public void RekordDobowy(NFMDailyRecord dR, List<NFMEventRecord> eventy)
        {
            Naglowek();

            // The record's printout counter, zero-padded to six digits and right-aligned.
            op.Line(op.DoPrawa("nr wydr." + dR.iLTPrintouts.ToString("D6")));
            op.Line(op.DoSrodka("RAPORT FISKALNY DOBOWY"), true);
            op.Line(dR.iNumber.ToString("D6"), true, 14f);

            op.BreakLine('-');

            op.Line(op.LewoPrawo("Od:", KDataIGodzina(dR.iDateFirst, '.')));
            op.Line(op.LewoPrawo("Do:", KDataIGodzina(dR.iDateLast, '.')));

            op.BreakLine('-');
            // The rate-change notice appears when any VAT-change event was stored under the same
            // fiscal day number as this record.
            if (eventy.Exists(ev => ev.iFiscalDay == dR.iNumber && ev.iType == (int)FMStructs.Events.NFM_EventType.EVT_VatChange))
            {
                op.Line(op.DoSrodka("ZMIANA STAWEK PTU"));
            }

            // This table alone decides which rate rows are printed below. The record's arrays are
            // read by position, 0 to 6 for A to G.
            StawkiVat Stawki = GetStawkiVat(eventy[dR.pAssociatedVAT - 1]);

            String Line;

            // Exempt rates get the bare letter padded to five characters, so the text from
            // Stawka.ToString starts in the same column as it does after "PTU A". That text is "
            // SP.ZW", a padded percentage, or a dash placeholder.
            if (!Stawki.A.Exempt) { Line = "PTU A"; } else { Line = "A    "; };
            Line += Stawki.A.ToString();
            op.Line(Line);
            if (!Stawki.B.Exempt) { Line = "PTU B"; } else { Line = "B    "; };
            Line += Stawki.B.ToString();
            op.Line(Line);
            if (!Stawki.C.Exempt) { Line = "PTU C"; } else { Line = "C    "; };
            Line += Stawki.C.ToString();
            op.Line(Line);
            if (!Stawki.D.Exempt) { Line = "PTU D"; } else { Line = "D    "; };
            Line += Stawki.D.ToString();
            op.Line(Line);
            if (!Stawki.E.Exempt) { Line = "PTU E"; } else { Line = "E    "; };
            Line += Stawki.E.ToString();
            op.Line(Line);
            if (!Stawki.F.Exempt) { Line = "PTU F"; } else { Line = "F    "; };
            Line += Stawki.F.ToString();
            op.Line(Line);
            if (!Stawki.G.Exempt) { Line = "PTU G"; } else { Line = "G    "; };
            Line += Stawki.G.ToString();
            op.Line(Line);

            op.BreakLine('-');

            // Taxed net sales: one line per defined, non-exempt rate, with amounts formatted by
            // op.Zlote.
            String TitleBase = "SPRZEDAŻ OPOD. PTU ";

            // Receipt amounts come first, from iNetR100.
            if (Stawki.A.Defined && !Stawki.A.Exempt) { op.Line(op.LewoPrawo(TitleBase + "A", op.Zlote(dR.iNetR100[0]))); }
            if (Stawki.B.Defined && !Stawki.B.Exempt) { op.Line(op.LewoPrawo(TitleBase + "B", op.Zlote(dR.iNetR100[1]))); }
            if (Stawki.C.Defined && !Stawki.C.Exempt) { op.Line(op.LewoPrawo(TitleBase + "C", op.Zlote(dR.iNetR100[2]))); }
            if (Stawki.D.Defined && !Stawki.D.Exempt) { op.Line(op.LewoPrawo(TitleBase + "D", op.Zlote(dR.iNetR100[3]))); }
            if (Stawki.E.Defined && !Stawki.E.Exempt) { op.Line(op.LewoPrawo(TitleBase + "E", op.Zlote(dR.iNetR100[4]))); }
            if (Stawki.F.Defined && !Stawki.F.Exempt) { op.Line(op.LewoPrawo(TitleBase + "F", op.Zlote(dR.iNetR100[5]))); }
            if (Stawki.G.Defined && !Stawki.G.Exempt) { op.Line(op.LewoPrawo(TitleBase + "G", op.Zlote(dR.iNetR100[6]))); }

            // Invoice amounts follow, with the FV suffix, from iNetI100.
            if (Stawki.A.Defined && !Stawki.A.Exempt) { op.Line(op.LewoPrawo(TitleBase + "AFV", op.Zlote(dR.iNetI100[0]))); }
            if (Stawki.B.Defined && !Stawki.B.Exempt) { op.Line(op.LewoPrawo(TitleBase + "BFV", op.Zlote(dR.iNetI100[1]))); }
            if (Stawki.C.Defined && !Stawki.C.Exempt) { op.Line(op.LewoPrawo(TitleBase + "CFV", op.Zlote(dR.iNetI100[2]))); }
            if (Stawki.D.Defined && !Stawki.D.Exempt) { op.Line(op.LewoPrawo(TitleBase + "DFV", op.Zlote(dR.iNetI100[3]))); }
            if (Stawki.E.Defined && !Stawki.E.Exempt) { op.Line(op.LewoPrawo(TitleBase + "EFV", op.Zlote(dR.iNetI100[4]))); }
            if (Stawki.F.Defined && !Stawki.F.Exempt) { op.Line(op.LewoPrawo(TitleBase + "FFV", op.Zlote(dR.iNetI100[5]))); }
            if (Stawki.G.Defined && !Stawki.G.Exempt) { op.Line(op.LewoPrawo(TitleBase + "GFV", op.Zlote(dR.iNetI100[6]))); }

            // For an exempt rate, its own net slot is shown when it is non-zero; otherwise the
            // record's single iFreeR100 total is shown. When two exempt rates both have zero
            // slots, both lines show the same iFreeR100 amount.
            TitleBase = "SPRZEDAŻ ZWOL. PTU ";

            if (Stawki.A.Defined && Stawki.A.Exempt) 
            { 
                if (dR.iNetR100[0] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "A", op.Zlote(dR.iNetR100[0]))); 
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "A", op.Zlote(dR.iFreeR100)));
                }
            }
            if (Stawki.B.Defined && Stawki.B.Exempt)
            {
                if (dR.iNetR100[1] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "B", op.Zlote(dR.iNetR100[1])));
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "B", op.Zlote(dR.iFreeR100)));
                }
            }
            if (Stawki.C.Defined && Stawki.C.Exempt)
            {
                if (dR.iNetR100[2] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "C", op.Zlote(dR.iNetR100[2])));
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "C", op.Zlote(dR.iFreeR100)));
                }
            }
            if (Stawki.D.Defined && Stawki.D.Exempt)
            {
                if (dR.iNetR100[3] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "D", op.Zlote(dR.iNetR100[3])));
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "D", op.Zlote(dR.iFreeR100)));
                }
            }
            if (Stawki.E.Defined && Stawki.E.Exempt)
            {
                if (dR.iNetR100[4] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "E", op.Zlote(dR.iNetR100[4])));
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "E", op.Zlote(dR.iFreeR100)));
                }
            }
            if (Stawki.F.Defined && Stawki.F.Exempt)
            {
                if (dR.iNetR100[5] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "F", op.Zlote(dR.iNetR100[5])));
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "F", op.Zlote(dR.iFreeR100)));
                }
            }
            if (Stawki.G.Defined && Stawki.G.Exempt)
            {
                if (dR.iNetR100[6] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "G", op.Zlote(dR.iNetR100[6])));
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "G", op.Zlote(dR.iFreeR100)));
                }
            }

            // Invoice counterpart of the exempt block above, falling back to the single iFreeI100
            // total.
            if (Stawki.A.Defined && Stawki.A.Exempt)
            {
                if(dR.iNetI100[0] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "AFV", op.Zlote(dR.iNetI100[0])));
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "AFV", op.Zlote(dR.iFreeI100)));
                }
            }
                
            if (Stawki.B.Defined && Stawki.B.Exempt)
            {
                if (dR.iNetI100[1] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "BFV", op.Zlote(dR.iNetI100[1])));
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "BFV", op.Zlote(dR.iFreeI100)));
                }
            }
                
            if (Stawki.C.Defined && Stawki.C.Exempt)
            {
                if (dR.iNetI100[2] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "CFV", op.Zlote(dR.iNetI100[2])));
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "CFV", op.Zlote(dR.iFreeI100)));
                }
            }
                
            if (Stawki.D.Defined && Stawki.D.Exempt)
            {
                if (dR.iNetI100[3] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "DFV", op.Zlote(dR.iNetI100[3])));
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "DFV", op.Zlote(dR.iFreeI100)));
                }
            }
                
            if (Stawki.E.Defined && Stawki.E.Exempt)
            {
                if (dR.iNetI100[4] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "EFV", op.Zlote(dR.iNetI100[4])));
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "EFV", op.Zlote(dR.iFreeI100)));
                }
            }
                
            if (Stawki.F.Defined && Stawki.F.Exempt)
            {
                if (dR.iNetI100[5] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "FFV", op.Zlote(dR.iNetI100[5])));
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "FFV", op.Zlote(dR.iFreeI100)));
                }
            }
                
            if (Stawki.G.Defined && Stawki.G.Exempt)
            {
                if (dR.iNetI100[6] != 0)
                {
                    op.Line(op.LewoPrawo(TitleBase + "GFV", op.Zlote(dR.iNetI100[6])));
                }
                else
                {
                    op.Line(op.LewoPrawo(TitleBase + "GFV", op.Zlote(dR.iFreeI100)));
                }
            }

            // Tax amounts are shown only for defined, non-exempt rates; exempt rates have no tax
            // row.
            TitleBase = "KWOTA PODATKU PTU ";

            if (Stawki.A.Defined && !Stawki.A.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "A", op.Zlote(dR.iTaxR100[0]))); }
            if (Stawki.B.Defined && !Stawki.B.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "B", op.Zlote(dR.iTaxR100[1]))); }
            if (Stawki.C.Defined && !Stawki.C.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "C", op.Zlote(dR.iTaxR100[2]))); }
            if (Stawki.D.Defined && !Stawki.D.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "D", op.Zlote(dR.iTaxR100[3]))); }
            if (Stawki.E.Defined && !Stawki.E.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "E", op.Zlote(dR.iTaxR100[4]))); }
            if (Stawki.F.Defined && !Stawki.F.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "F", op.Zlote(dR.iTaxR100[5]))); }
            if (Stawki.G.Defined && !Stawki.G.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "G", op.Zlote(dR.iTaxR100[6]))); }

            if (Stawki.A.Defined && !Stawki.A.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "AFV", op.Zlote(dR.iTaxI100[0]))); }
            if (Stawki.B.Defined && !Stawki.B.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "BFV", op.Zlote(dR.iTaxI100[1]))); }
            if (Stawki.C.Defined && !Stawki.C.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "CFV", op.Zlote(dR.iTaxI100[2]))); }
            if (Stawki.D.Defined && !Stawki.D.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "DFV", op.Zlote(dR.iTaxI100[3]))); }
            if (Stawki.E.Defined && !Stawki.E.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "EFV", op.Zlote(dR.iTaxI100[4]))); }
            if (Stawki.F.Defined && !Stawki.F.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "FFV", op.Zlote(dR.iTaxI100[5]))); }
            if (Stawki.G.Defined && !Stawki.G.Exempt)       { op.Line(op.LewoPrawo(TitleBase + "GFV", op.Zlote(dR.iTaxI100[6]))); }

            // The separate receipt and invoice VAT lines appear only under OverridePar19.
            if (OverridePar19)
            {
                op.Line(op.LewoPrawo("KWOTA PTU PARAGONY", op.Zlote(dR.iTaxSumR100)));
                op.Line(op.LewoPrawo("KWOTA PTU FV", op.Zlote(dR.iTaxSumI100)));
            }
            // The combined VAT line is always printed and always adds the receipt and invoice
            // sums.
            op.Line(op.LewoPrawo("ŁĄCZNA KWOTA PTU", op.Zlote(dR.iTaxSumR100 + dR.iTaxSumI100)));

            // The gross lines follow the same rule: split lines only under OverridePar19, and the
            // combined line always.
            if (OverridePar19)
            {
                op.Line(op.LewoPrawo("SPRZEDAŻ BRUTTO PARAGONY", op.Zlote(dR.iGrossSumR100)));
                op.Line(op.LewoPrawo("SPRZEDAŻ BRUTTO FV", op.Zlote(dR.iGrossSumI100)));
            }
            op.Line(op.LewoPrawo("ŁĄCZNA SPRZEDAŻ BRUTTO", op.Zlote(dR.iGrossSumR100 + dR.iGrossSumI100)));
        
            op.BreakLine('-');

            // Only the first three currency bytes are decoded, and GetString drops any NUL bytes
            // among them.
            op.Line(op.LewoPrawo("WALUTA EWIDENCYJNA:", GetString(dR.aCurrency.SubArray(0,3))));

            op.BreakLine('-');

            // The day's event counters, each zero-padded to six digits.
            op.Line(op.DoSrodka("ZDARZENIA"));
            op.Line(op.LewoPrawo("SYTUACJE AWARYJNE:", dR.iEvtErrors.ToString("D6")));
            op.Line("PROGRAMOWANIE:");
            op.Line(op.LewoPrawo("L", dR.iEvtL.ToString("D6")));
            op.Line(op.LewoPrawo("O", dR.iEvtO.ToString("D6")));

            op.BreakLine('-');
            // The count of database changes is printed between two rules of its own.
            op.Line(op.LewoPrawo("ZMIANY W BAZIE:", dR.iDBChanges.ToString("D6")));
            op.BreakLine('-');

            // Counts of receipts and invoices issued that day.
            op.Line(op.LewoPrawo("PARAGONY", dR.iCountR.ToString("D6")));
            op.Line(op.LewoPrawo("FAKTURY", dR.iCountI.ToString("D6")));

            // The count of cancelled receipts comes first, then their gross value on a separate
            // right-aligned line; cancelled invoices follow the same layout.
            op.Line(op.LewoPrawo("PARAGONY ANULOWANE", dR.iCanCountR.ToString("D6")));
            op.Line(op.DoPrawa(op.Zlote(dR.iCanGrossR100)));

            op.Line(op.LewoPrawo("FAKTURY ANULOWANE", dR.iCanCountI.ToString("D6")));
            op.Line(op.DoPrawa(op.Zlote(dR.iCanGrossI100)));
            
            // Count of non-fiscal documents; it has no amount line.
            op.Line(op.LewoPrawo("DOKUMENTY NIEFISKALNE", dR.iNFDocs.ToString("D6")));
        
            op.BreakLine('-');
            // Footer: the print date (year first, '-') on the left with the time on the right,
            // then the first 20 signature bytes as 40 hex characters, then the id from the
            // serialization event.
            op.Line(op.LewoPrawo(KData(dR.iDatePrint, '-'), KGodzina(dR.iDatePrint)));
            op.Line(op.DoSrodka(GetHexString(dR.aSign, 0, 20)));
            op.Line(op.DoSrodka("PLF " + GetDFId(eventy)));
        }

        /// <summary>
        /// Seven rate slots, A to G, matching array positions 0 to 6 in the record and summary
        /// arrays. In a new instance every slot is undefined, not exempt, not changed and not
        /// non-exempt.
        /// </summary>
        private class StawkiVat
        {
            /// <summary>
            /// Decoded state of one rate. GetStawkiVat sets Defined, Exempt and Changed from a
            /// single table, while GetStawkiChanges also sets NonExempt and keeps every flag once
            /// it becomes true.
            /// </summary>
            public class Stawka
            {
                public Double Value;
                public Boolean Defined = false;
                public Boolean Exempt = false;
                public Boolean Changed = false;
                public Boolean NonExempt = false;

                /// <summary>
                /// Exempt takes precedence over Defined. A defined rate of 23 formats as "23.00 %"
                /// and is left-padded to eight characters as " 23.00 %", with the decimal separator
                /// taken from the current culture. An undefined rate gives a fixed dash placeholder
                /// of the same eight-character width.
                /// </summary>
                public override String ToString()
                {
                    if (Exempt)  { return " SP.ZW"; }
                    else
                    {
                        if (Defined) { return (Value.ToString("0.00") + " %").PadLeft(8); }
                        else         { return " --,--  "; }
                    }
                }
            }

            /// <summary>
            /// Names positions 0 to 6 for rates A to G.
            /// </summary>
            public enum StId
            {
                A = 0,
                B = 1,
                C = 2,
                D = 3,
                E = 4,
                F = 5,
                G = 6
            }

            public Stawka A = new Stawka();
            public Stawka B = new Stawka();
            public Stawka C = new Stawka();
            public Stawka D = new Stawka();
            public Stawka E = new Stawka();
            public Stawka F = new Stawka();
            public Stawka G = new Stawka();

            public StawkiVat()
            {
                A = new Stawka();
                B = new Stawka();
                C = new Stawka();
                D = new Stawka();
                E = new Stawka();
                F = new Stawka();
                G = new Stawka();
            }
        }

        /// <summary>
        /// Decodes one VAT-change event into a new table. For each of the seven entries in order,
        /// Value is iRate divided by 100 (so 2300 gives 23), any iFeatures above 0 marks the rate
        /// defined, 2 or 3 marks it exempt, and 4 to 7 marks it changed.
        /// </summary>
        private StawkiVat GetStawkiVat(NFMEventRecord record)
        {
            StawkiVat NewStawki = new StawkiVat();
            EVT_VatChange Evt = FMStructs.Events.getEvent.VatChange(record);
            // A null aVat returns the all-undefined table, which prints seven dash placeholders.
            // Otherwise aVat[0] to aVat[6] are read, so the decoded array needs at least seven
            // entries.
            if (Evt.aVat == null) { return NewStawki; }

            int index = 0;
            NewStawki.A.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.A.Defined = true; }
            // Worked cases: iFeatures 3 gives defined and exempt, 5 gives defined and changed, 1
            // gives defined only, and 0 leaves every flag false.
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.A.Exempt = true; }
            if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.A.Changed = true; }
            index++;
            NewStawki.B.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.B.Defined = true; }
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.B.Exempt = true; }
            if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.B.Changed = true; }
            index++;
            NewStawki.C.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.C.Defined = true; }
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.C.Exempt = true; }
            if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.C.Changed = true; }
            index++;
            NewStawki.D.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.D.Defined = true; }
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.D.Exempt = true; }
            if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.D.Changed = true; }
            index++;
            NewStawki.E.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.E.Defined = true; }
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.E.Exempt = true; }
            if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.E.Changed = true; }
            index++;
            NewStawki.F.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.F.Defined = true; }
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.F.Exempt = true; }
            if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.F.Changed = true; }
            index++;
            NewStawki.G.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.G.Defined = true; }
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.G.Exempt = true; }
            if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.G.Changed = true; }

            return NewStawki;
        }

        /// <summary>
        /// Folds one more VAT table into a running table. NewStawki is the same object as
        /// OldStawki, so the caller's table is changed in place as well as returned. Value is
        /// overwritten on each call, but Defined, Exempt, NonExempt and Changed only ever go from
        /// false to true.
        /// </summary>
        private StawkiVat GetStawkiChanges(NFMEventRecord record, StawkiVat OldStawki)
        {
            StawkiVat NewStawki = OldStawki;
            EVT_VatChange Evt = FMStructs.Events.getEvent.VatChange(record);
            if (Evt.aVat == null) { return NewStawki; }

            int index = 0;
            NewStawki.A.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.A.Defined = true; }
            // NonExempt is set for any non-exempt code once the rate is defined, whether by this
            // table or an earlier one; a rate defined earlier and now coded 0 therefore also
            // becomes NonExempt. After one exempt table and one taxed table, a rate is both Exempt
            // and NonExempt, and the summary prints both its taxed and exempt lines.
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.A.Exempt = true; } else { if (NewStawki.A.Defined) { NewStawki.A.NonExempt = true; } }
            if (!NewStawki.A.Changed) { if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.A.Changed = true; } }
            index++;
            NewStawki.B.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.B.Defined = true; }
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.B.Exempt = true; } else { if (NewStawki.B.Defined) { NewStawki.B.NonExempt = true; } }
            if (!NewStawki.B.Changed) { if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.B.Changed = true; } }
            index++;
            NewStawki.C.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.C.Defined = true; }
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.C.Exempt = true; } else { if (NewStawki.C.Defined) { NewStawki.C.NonExempt = true; } }
            if (!NewStawki.C.Changed) { if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.C.Changed = true; } }
            index++;
            NewStawki.D.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.D.Defined = true; }
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.D.Exempt = true; } else { if (NewStawki.D.Defined) { NewStawki.D.NonExempt = true; } }
            if (!NewStawki.D.Changed) { if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.D.Changed = true; } }
            index++;
            NewStawki.E.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.E.Defined = true; }
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.E.Exempt = true; } else { if (NewStawki.E.Defined) { NewStawki.E.NonExempt = true; } }
            if (!NewStawki.E.Changed) { if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.E.Changed = true; } }
            index++;
            NewStawki.F.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.F.Defined = true; }
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.F.Exempt = true; } else { if (NewStawki.F.Defined) { NewStawki.F.NonExempt = true; } }
            if (!NewStawki.F.Changed) { if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.F.Changed = true; } }
            index++;
            NewStawki.G.Value = (Evt.aVat[index].iRate / 100);
            if (Evt.aVat[index].iFeatures > 0) { NewStawki.G.Defined = true; }
            if (Evt.aVat[index].iFeatures == 2 || Evt.aVat[index].iFeatures == 3) { NewStawki.G.Exempt = true; } else { if (NewStawki.G.Defined) { NewStawki.G.NonExempt = true; } }
            if (!NewStawki.G.Changed) { if (Evt.aVat[index].iFeatures == 4 || Evt.aVat[index].iFeatures == 5 || Evt.aVat[index].iFeatures == 6 || Evt.aVat[index].iFeatures == 7) { NewStawki.G.Changed = true; } }

            return NewStawki;
        }

        /// <summary>
        /// Uses the type of the first event as the report title; an empty list prints nothing at
        /// all.
        /// </summary>
        public void RaportZdarzen(List<NFMEventRecord> eventy)
        {
            if (eventy.Count > 0)
            {
                RaportZdarzen(eventy, eventy[0].iType);
            }
        }

        /// <summary>
        /// Prints an event report for the given list. evTittle chooses the title, and -1 gives the
        /// combined title plus a subtitle above each event. The list's order matters, because its
        /// first and last entries set the period header.
        /// </summary>
        public void RaportZdarzen(List<NFMEventRecord> eventy, int evTittle)
        {
            if (eventy.Count == 0)
            {
                return;
            }

            eventNaglowek(evTittle);

            uint daynumdate_start = UInt32.MaxValue;
            uint daynumdate_end = 0;
            ushort fday_start = UInt16.MaxValue;
            ushort fday_end = 0;

            // Dates and fiscal day numbers come from the first and last entries, not from a search
            // for the minimum and maximum, so the list is expected in storage order.
            daynumdate_start = eventy[0].iDate;
            fday_start = eventy[0].iFiscalDay;

            daynumdate_end = eventy[eventy.Count - 1].iDate;
            fday_end = eventy[eventy.Count - 1].iFiscalDay;

            // The starting RFD shown is one below the first event's fiscal day, so a first event
            // on day 5 reads "RFD: 0004". For day 0, the unchecked ushort decrement wraps to
            // 65535.
            fday_start--;

            // If the list contains a fiscalization event, its date replaces the start date; when
            // there are several, the last one in the list wins.
            foreach (NFMEventRecord ev in eventy)
            {
                if (ev.iType == (int)FMStructs.Events.NFM_EventType.EVT_Fiscalization)
                {
                    daynumdate_start = ev.iDate;
                }
            }

            // Both period lines pair a year-first date and time with a four-digit fiscal day
            // number.
            op.Line(op.LewoPrawo("Od: " + KDataIGodzinaYF(daynumdate_start, '-'), "RFD: " + fday_start.ToString("D4")));
            op.Line(op.LewoPrawo("Do: " + KDataIGodzinaYF(daynumdate_end, '-'), "RFD: " + fday_end.ToString("D4")));

            bool czySubTitle = false;
            if (evTittle == -1) { czySubTitle = true; }

            foreach (NFMEventRecord ev in eventy)
            {
                // Only types accepted by allowedEvent are printed, and skipFirstEvents drops event
                // number 1 of five of those types.
                if (allowedEvent(ev.iType) && skipFirstEvents(ev.iType, ev.iNumber))
                {
                    // The class's extensions field is passed on, so it has to be filled before
                    // this report if extension-based details are to appear.
                    eventContent(ev, extensions, czySubTitle);
                }
            }

            op.BreakLine('-');

            // The footer shows the local clock at the moment the report is built, not a stored
            // time.
            DateTime dateTime = DateTime.Now;
            String date = dateTime.Year.ToString("D4") + "-" + dateTime.Month.ToString("D2") + "-" + dateTime.Day.ToString("D2");
            String time = dateTime.Hour.ToString("D2") + ":" + dateTime.Minute.ToString("D2");
            op.Line(op.LewoPrawo(date, time));
            // allEvents is checked rather than eventy, so a report over a filtered list still gets
            // the id whenever fiscalization appears in the full list.
            if (allEvents != null) { if (allEvents.Exists(ev => ev.iType == (int)FMStructs.Events.NFM_EventType.EVT_Fiscalization)) { op.Line(op.DoSrodka("PLF " + NumerUnikatowy)); } }
        }

        /// <summary>
        /// Prints the shared header, the fixed report title, and the title for evType, both titles
        /// passed to op.Line with the extra true argument.
        /// </summary>
        private void eventNaglowek(int evType)
        {
            Naglowek();
            op.Line(op.DoSrodka("RAPORT FISKALNY ZDARZEŃ"), true);
            op.Line(op.DoSrodka(getEventTitle(evType)), true);
        }

        /// <summary>
        /// Accepts 21 type codes. The rest are left out of the report body, including 0x0C and 0x0D
        /// (titled EVT_Initialization and EVT_Serialization) and 0x1A.
        /// </summary>
        private Boolean allowedEvent(int iType)
        {
            switch(iType)
            {
                // Wypisywanie zdarzeń, które mają być uwzględniane w raporcie zdarzeń
                case 0x06: return true;
                case 0x12: return true;
                case 0x13: return true;
                case 0x04: return true;
                case 0x02: return true;
                case 0x01: return true;
                case 0x05: return true;
                case 0x03: return true;
                case 0x11: return true;
                case 0x08: return true;
                case 0x14: return true;
                case 0x17: return true;
                case 0x0B: return true;
                case 0x18: return true;
                case 0x15: return true;
                case 0x16: return true;
                case 0x10: return true;
                case 0x09: return true;
                case 0x0E: return true;
                case 0x1B: return true;
                case 0x07: return true;
                default: return false;
            }
        }

        /// <summary>
        /// Returns true to keep an event. It returns false only for event number 1 of types 0x11,
        /// 0x14, 0x18, 0x1B and 0x07, whose titles are program update, protected memory exchange,
        /// public key exchange, address change and VAT change. Later numbers of those types, and
        /// every other type, are kept. The rates of VAT event 1 are printed instead in the
        /// fiscalization block.
        /// </summary>
        private Boolean skipFirstEvents(int iType, int iNumber)
        {
            if(iNumber == 1)
            {
                switch(iType)
                {
                    case 0x11: return false;
                    case 0x14: return false;
                    case 0x18: return false;
                    case 0x1B: return false;
                    case 0x07: return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps a type code to its printed title. -1 gives the combined report title, and 0x18 and
        /// 0x19 share one text. Codes without a title, and unknown codes, give an empty string.
        /// </summary>
        private String getEventTitle(int evType)
        {
            switch(evType)
            {
                case -1: return "ŁĄCZNY";
                case 0x00: return "";
                case 0x01: return "AWARYJNE ZEROWANIE PAMIĘCI OPER.";
                case 0x02: return "BŁAD WERYFIKACJI DANYCH PAMIĘCI CHR.";
                case 0x03: return "AWARIA ZASILANIA";
                case 0x04: return "BLOKADA REJESTRACJI TRANSAKCJI SPRZEDAŻY";
                case 0x05: return "BŁAD AKTUALIZACJI PROGRAMU PRACY KASY";
                case 0x06: return "UTRATA CIĄGŁOŚCI NUMERACJI";
                case 0x07: return "ZMIANA STAWEK VAT";
                case 0x08: return "RĘCZNA ZMIANA DATY I CZASU";
                case 0x09: return "ZMIANA WALUTY EWIDENCYJNEJ";
                case 0x0A: return "EVT_PLNDelayedChange";
                case 0x0B: return "ZMIANA KONFIGURACJI PRZEKAZU DANYCH";
                case 0x0C: return "EVT_Initialization";
                case 0x0D: return "EVT_Serialization";
                case 0x0E: return "FISKALIZACJA";
                case 0x0F: return "EVT_FiscalConfirm";
                case 0x10: return "ZAKOŃCZENIE PRACY W TRYBIE FISKALNYM";
                case 0x11: return "AKTUALIZACJA PROGRAMU PRACY KASY";
                case 0x12: return "WŁĄCZENIE TRYBU SERWISOWEGO";
                case 0x13: return "WYŁĄCZENIE TRYBU SERWISOWEGO";
                case 0x14: return "WYMIANA PAMIĘCI CHRONIONEJ";
                case 0x15: return "PRZEGLĄD TECHNICZNY";
                case 0x16: return "KASOWANIE BAZY ALGORYTMU WERYFIKUJĄCEGO";
                case 0x17: return "PROGRAMOWANIE ŹRÓDŁA AKTUALIZACJI PROGRAMU PRACY KASY";
                case 0x18: return "WYMIANA KLUCZA PUBLICZNEGO";
                case 0x19: return "WYMIANA KLUCZA PUBLICZNEGO";
                case 0x1A: return "ZMIANA NAZWY PODATNIKA";
                case 0x1B: return "ZMIANA ADRESU PUNKTU SPRZEDAŻY";
                case 0x1C: return "EVT_SecretKey";
                case 0x1E: return "";
                default: return "";
            }
        }

        /// <summary>
        /// Prints the common part of one event (a rule, an optional subtitle, the date and the
        /// fiscal day), then passes type-specific details to one of the Extended methods. Types
        /// without a case print only the common part.
        /// </summary>
        private void eventContent(NFMEventRecord Event, List<NFMExtension> extensions, bool czySubTitle)
        {
            op.BreakLine('-');

            if (czySubTitle) { op.Line(op.DoSrodka(getEventTitle(Event.iType))); }

            op.Line(op.LewoPrawo("Data zdarzenia:", KDataIGodzinaYF(Event.iDate, '-')));
            // The fiscal day is printed unpadded here, unlike the four-digit RFD numbers in the
            // report header.
            op.Line(op.LewoPrawo("Nr doby:", Event.iFiscalDay.ToString()));

            switch(Event.iType)
            {
                case (int)FMStructs.Events.NFM_EventType.EVT_Fiscalization: ExtendedEventFiscalization(Event, extensions);     break;
                case (int)FMStructs.Events.NFM_EventType.EVT_PrgUpdate:     ExtendedEventPrgUpdate(Event);                     break;
                case (int)FMStructs.Events.NFM_EventType.EVT_VatChange:     ExtendedEventVatChange(Event);                     break;
                case (int)FMStructs.Events.NFM_EventType.EVT_DateChange:    ExtendedEventDateChange(Event);                    break;
                case (int)FMStructs.Events.NFM_EventType.EVT_PLNChange:     ExtendedEventPLNChange(Event);                     break;
                case (int)FMStructs.Events.NFM_EventType.EVT_RepoConfig:    ExtendedEventRepoConfig(Event);                    break;
                case (int)FMStructs.Events.NFM_EventType.EVT_ProtecChange:  ExtendedEventProtecChange(Event);                  break;
                case (int)FMStructs.Events.NFM_EventType.EVT_UpdateSource:  ExtendedEventUpdateSource(Event);                  break;
                case (int)FMStructs.Events.NFM_EventType.EVT_KeyChange:     ExtendedEventKeyChange(Event);                     break;
                case (int)FMStructs.Events.NFM_EventType.EVT_Survey:        ExtendedEventSurvey(Event);                        break; 
                case (int)FMStructs.Events.NFM_EventType.EVT_HeadStreet:    ExtendedEventHeadStreet(Event, extensions);        break;
            }
        }

        /// <summary>
        /// Reads the fiscalization payload, follows its 1-based iExtensionIdx into extensions to
        /// get the fiscal data, and prints the registration block. Any exception, whether from a
        /// bad index, a null list or a failed decode, is swallowed, and whatever lines were already
        /// printed stay in the output.
        /// </summary>
        private void ExtendedEventFiscalization(NFMEventRecord Event, List<NFMExtension> extensions)
        {
            try
            {
                EVT_Fiscalization F = FMStructs.Deserialize<EVT_Fiscalization>(Event.aData);
                EXT_FiscalData E = FMStructs.Deserialize<EXT_FiscalData>(extensions[F.iExtensionIdx - 1].aData);
                // Nothing is printed when the decoded NIP field is null.
                if (E.szNip != null)
                {
                    op.Line("Nazwa podatnika:");
                    // The taxpayer name comes from the static header as last loaded, not from the
                    // extension.
                    foreach (NaglowekData.LiniaNazwy N in NaglowekData.Nazwa)
                    { 
                        switch (N.format)
                        {
                            case 0x00: //0000 - wyśrodkowany
                                op.Line(op.DoSrodka(N.linia));
                                break;

                            case 0x01: //0001 - doległy do lewego marginesu
                                op.Line(N.linia);
                                break;

                            case 0x08: //1000 - dosunięty do prawego marginesu
                                op.Line(op.DoPrawa(N.linia));
                                break;

                            default:
                                op.Line(N.linia);
                                break;
                        }
                    }
                    // The NIP, by contrast, comes from the extension decoded for this event.
                    op.Line(op.LewoPrawo("NIP:", GetString(E.szNip)));
                    op.Line("Stawki PTU:");

                    if (allEvents != null)
                    {
                        // The opening rates are those of VAT-change event number 1 in allEvents,
                        // the same event that skipFirstEvents hides from the event list.
                        NFMEventRecord ev = allEvents.Find(evv => evv.iType == (int)FMStructs.Events.NFM_EventType.EVT_VatChange && evv.iNumber == 1);
                        StawkiVat Stawki = GetStawkiVat(ev);

                        String Line;

                        Line = "PTU A";
                        Line += Stawki.A.ToString();
                        op.Line(Line);
                        Line = "PTU B";
                        Line += Stawki.B.ToString();
                        op.Line(Line);
                        Line = "PTU C";
                        Line += Stawki.C.ToString();
                        op.Line(Line);
                        Line = "PTU D";
                        Line += Stawki.D.ToString();
                        op.Line(Line);
                        Line = "PTU E";
                        Line += Stawki.E.ToString();
                        op.Line(Line);
                        Line = "PTU F";
                        Line += Stawki.F.ToString();
                        op.Line(Line);
                        Line = "PTU G";
                        Line += Stawki.G.ToString();
                        op.Line(Line);
                    }
                    
                    // Only "TA" selects the special category; every other printer type prints the
                    // general one.
                    if(TypDrukarki == "TA")
                    {
                        op.Line(op.LewoPrawo("Kategoria kasy:", "kasa specjalna"));
                    }
                    else
                    {
                        op.Line(op.LewoPrawo("Kategoria kasy:", "kasa ogólna"));
                    }
                    // Receipt numbering and the protected memory id are fixed texts, not read from
                    // the data.
                    op.Line(op.LewoPrawo("Numeracja paragonów:", "dobowa"));

                    // The evidence number comes from the extension, while the factory number comes
                    // from the NumerFabryczny field.
                    op.Line(op.LewoPrawo("Nr ewidencyjny kasy:", GetString(E.szEvidNr)));
                    op.Line(op.LewoPrawo("Numer fabryczny kasy:", NumerFabryczny));
                    op.Line(op.LewoPrawo("ID pamięci chronionej:", "1"));
                    
                    String line = "";

                    // "20" takes the product name from the extension, "88" and "TA" use fixed
                    // model names, and any other type prints an empty model.
                    switch (TypDrukarki)
                    {
                        case "88":
                            line = "FP-T88FVA Online";
                            break;
                        case "TA":
                            line = "TAURUS Online";
                            break;
                        case "20":
                            line = GetString(E.szProductName);
                            break;
                    }
                    
                    op.Line(op.LewoPrawo("Typ i model:", line));
                    
                    line = "";
                    // Ownership codes 1 to 5 map to texts and any other code prints an empty
                    // value; usage type below follows the same pattern.
                    switch(E.iOwnershipType)
                    {
                        case 1:
                            line = "własna";
                            break;
                        case 2:
                            line = "dzierżawiona";
                            break;
                        case 3:
                            line = "leasing";
                            break;
                        case 4:
                            line = "wynajem";
                            break;
                        case 5:
                            line = "inny";
                            break;
                    }
                    op.Line(op.LewoPrawo("Typ własności kasy:", line));
                    line = "";
                    switch(E.iUsageType)
                    {
                        case 1:
                            line = "stała";
                            break;
                        case 2:
                            line = "rezerwowa";
                            break;
                        case 3:
                            line = "mobilna";
                            break;
                        case 4:
                            line = "wirtualna";
                            break;
                        case 5:
                            line = "inny";
                            break;
                    }
                    op.Line(op.LewoPrawo("Typ użytkowania kasy:", line));

                    // Comes from the fwVerAtFiscal field, which has to be set before the report
                    // for this line to carry a value.
                    op.Line(op.LewoPrawo("NAZWA i WERSJA PPK:", fwVerAtFiscal));


                    op.Line(op.LewoPrawo("Urząd Skarbowy:", GetString(E.szTaxOffice)));
                    op.Line(op.LewoPrawo("Serwis:", GetString(E.szServiceData)));
                    op.Line(op.LewoPrawo("Fiskalizował:", GetString(E.szServicemanId) + " " + GetString(E.szServicemanName)));
                    op.Line(op.LewoPrawo("Waluta ewidencyjna:", GetString(E.szCurrency)));
                }
            }
            catch { }
        }

        /// <summary>
        /// Prints the program name and version and the digest in hex, but only when szVer decodes
        /// as non-null. A failed decode prints nothing.
        /// </summary>
        private void ExtendedEventPrgUpdate(NFMEventRecord Event)
        {
            try
            {
                EVT_PrgUpdate E = FMStructs.Deserialize<EVT_PrgUpdate>(Event.aData);
                if (E.szVer != null)
                {
                    op.Line(op.LewoPrawo("Nazwa i wersja PPK:", GetString(E.szVer)));
                    op.Line("Suma kontrolna:");
                    // The whole aSHA256 array is converted at two hex characters per byte, then
                    // handed to op.MultiLine together with 32.
                    op.MultiLine(GetHexString(E.aSHA256, 0, E.aSHA256.Length), 32, true);
                }
            }
            catch { }
        }

        /// <summary>
        /// Prints the seven rates from this event's own table. Unlike the daily report, exempt
        /// rates keep the "PTU" prefix, followed by " SP.ZW".
        /// </summary>
        private void ExtendedEventVatChange(NFMEventRecord Event)
        {
            op.Line("Nowe Stawki:");
            StawkiVat Stawki = GetStawkiVat(Event);

            String Line;

            Line = "PTU A";
            Line += Stawki.A.ToString();
            op.Line(Line);
            Line = "PTU B";
            Line += Stawki.B.ToString();
            op.Line(Line);
            Line = "PTU C";
            Line += Stawki.C.ToString();
            op.Line(Line);
            Line = "PTU D";
            Line += Stawki.D.ToString();
            op.Line(Line);
            Line = "PTU E";
            Line += Stawki.E.ToString();
            op.Line(Line);
            Line = "PTU F";
            Line += Stawki.F.ToString();
            op.Line(Line);
            Line = "PTU G";
            Line += Stawki.G.ToString();
            op.Line(Line);
        }

        /// <summary>
        /// Prints the event's own sequence number as the protected memory number; the payload is
        /// not read.
        /// </summary>
        private void ExtendedEventProtecChange(NFMEventRecord Event)
        {
            op.Line(op.LewoPrawo("Nr pamięci chronionej", Event.iNumber.ToString()));
        }

        /// <summary>
        /// Uses the same 1-based extension lookup as fiscalization, then prints the new address
        /// with the street-splitting rule from Naglowek. Nothing is printed when szPost decodes as
        /// null, and any exception is swallowed.
        /// </summary>
        private void ExtendedEventHeadStreet(NFMEventRecord Event, List<NFMExtension> extensions)
        {
            try
            {
                EVT_HeadStreet F = FMStructs.Deserialize<EVT_HeadStreet>(Event.aData);
                EXT_HeaderStreet E = FMStructs.Deserialize<EXT_HeaderStreet>(extensions[F.iExtensionIdx - 1].aData);
                if (E.szPost != null)
                {
                    op.Line("Nowy adres");
                    op.Line(op.DoSrodka(GetString(E.szZipCode) + " " + GetString(E.szLocality)));

                    String Line = "";
                    // The same rule as the header: the street shares a line with the number only
                    // when it is shorter than MaxDlugoscLini minus 7.
                    if (GetString(E.szStreet).Length < op.MaxDlugoscLini - 7)
                    {
                        Line = GetString(E.szStreet) + " " + GetString(E.szHouse);
                        if (!String.IsNullOrWhiteSpace(GetString(E.szUnit)))
                        {
                            Line = Line + "/" + GetString(E.szUnit);
                        }
                        op.Line(op.DoSrodka(Line));
                    }
                    else
                    {
                        op.Line(op.DoSrodka(GetString(E.szStreet)));
                        Line = GetString(E.szHouse);
                        if (!String.IsNullOrWhiteSpace(GetString(E.szUnit))) { Line = Line + "/" + GetString(E.szUnit); }
                        op.Line(op.DoSrodka(Line));
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Prints the clock time before and after a manual date change, both year first; a failed
        /// decode prints nothing.
        /// </summary>
        private void ExtendedEventDateChange(NFMEventRecord Event)
        {
            try
            {
                EVT_DateChange E = FMStructs.Deserialize<EVT_DateChange>(Event.aData);
                op.Line("Zmiana daty i czasu");
                op.Line(op.LewoPrawo("z:", KDataIGodzinaYF(E.iOldDate, '-')));
                op.Line(op.LewoPrawo("na:", KDataIGodzinaYF(E.iNewDate, '-')));
            }
            catch { }
        }

        /// <summary>
        /// Decodes through getEvent.PLNChange and prints the new currency only when its field is
        /// non-null.
        /// </summary>
        private void ExtendedEventPLNChange(NFMEventRecord Event)
        {
            try
            {
                EVT_PLNChange E = FMStructs.Events.getEvent.PLNChange(Event);
                if (E.sEuro.szCurrency != null)
                {
                    op.Line(op.LewoPrawo("Nowa waluta:", GetString(E.sEuro.szCurrency)));
                }
            }
            catch { }
        }

        /// <summary>
        /// The whole payload is shown as the technician id text, decoded with code page 852 and
        /// with NULs removed.
        /// </summary>
        private void ExtendedEventSurvey(NFMEventRecord Event)
        {
            op.Line(op.LewoPrawo("ID serwisanta:", GetString(Event.aData)));
        }

        /// <summary>
        /// The label is printed before the try block, so it appears even when the lookup fails. The
        /// key comes from keyExtensions, not extensions.
        /// </summary>
        private void ExtendedEventKeyChange(NFMEventRecord Event)
        {
            op.Line("Klucz publ. kasy:");
            try
            {
                EVT_KeyChange ec = FMStructs.Deserialize<EVT_KeyChange>(Event.aData);
                NFMSpecialKeyExtension E = keyExtensions[ec.iExtensionIdx - 1];
                // Only the first iKeySize bytes of aKey are converted; the hex text is handed to
                // op.MultiLine together with 48.
                op.MultiLine(GetHexString(E.aKey, 0, (int)E.iKeySize), 48);
            }
            catch { }
        }

        private void ExtendedEventRepoConfig(NFMEventRecord Event)
        {
            try
            {
                EVT_RepoConfig F = FMStructs.Deserialize<EVT_RepoConfig>(Event.aData);
                EXT_RepoConfig E = FMStructs.Deserialize<EXT_RepoConfig>(extensions[F.iExtensionIdx - 1].aData);
                // Each server address is printed only when its decoded text is non-empty after NUL
                // removal.
                if (GetString(E.szCPD) != "")
                {
                    op.Line(op.LewoPrawo("Adres serwera CPD:", GetString(E.szCPD)));
                }
                if(GetString(E.szWebApi) != "")
                {
                    op.Line(op.LewoPrawo("Adres serwera WebApi:", GetString(E.szWebApi)));

                }
            }
            catch { }
        }

        /// <summary>
        /// Reads the event payload with the EVT_RepoConfig layout to get the extension index, then
        /// decodes that extension as EXT_UpdateSource.
        /// </summary>
        private void ExtendedEventUpdateSource(NFMEventRecord Event)
        {
            try
            {
                EVT_RepoConfig F = FMStructs.Deserialize<EVT_RepoConfig>(Event.aData);
                EXT_UpdateSource E = FMStructs.Deserialize<EXT_UpdateSource>(extensions[F.iExtensionIdx - 1].aData);
                op.Line(op.LewoPrawo("Adres URL:", GetString(E.szAddress)));
            }
            catch { }
        }

        /// <summary>
        /// Convenience overload with the default title and without the end-of-fiscal-mode line.
        /// </summary>
        public void RaportSumaryczny(List<NFMDailyRecord> dailyRecords, List<NFMEventRecord> eventy, string nrKasy = "")
        {
            RaportSumaryczny(dailyRecords, eventy, false, "ŁĄCZNY RAPORT FISKALNY OKRESOWY", nrKasy);
        }

        /// <summary>
        /// Prints a periodic summary report. SummaryCount runs first, because the header needs the
        /// fiscal day range and date span it computes; the body then prints the per-currency
        /// sections through sumarycznyContent and sumarycznyPodsumowanie.
        /// </summary>
        public void RaportSumaryczny(List<NFMDailyRecord> dailyRecords, List<NFMEventRecord> eventy, Boolean czyRozliczeniowy, String Tytul, string nrKasy = "")
        {
            ushort fiskDayFirst;
            ushort fiskDayLast;

            List<Summary> Waluty;
            StawkiVat ZmianyStawek;

            NFMEventRecord Fiskalizacja = eventy.Find(ev => ev.iType == (int)FMStructs.Events.NFM_EventType.EVT_Fiscalization);

            Summary RaportSumaryczny = SummaryCount(dailyRecords, eventy, out ZmianyStawek, out Waluty, out fiskDayFirst, out fiskDayLast);

            Naglowek();
            op.Line(op.DoSrodka(Tytul), true);
            // The fiscalization date appears only when the range starts at fiscal day 1, and it
            // uses the first fiscalization event in eventy.
            if (fiskDayFirst == 1) 
            {
                op.BreakLine('-');
                op.Line(op.LewoPrawo("ZFISKALIZOWANA", KDataIGodzinaYF(Fiskalizacja.iDate, '-')));
            }

            // Technical surveys are listed when their date falls between the summary's first and
            // last dates, both ends included.
            if (eventy.Exists(ev => ev.iType == (int)FMStructs.Events.NFM_EventType.EVT_Survey && ev.iDate >= RaportSumaryczny.iDateFirst && ev.iDate <= RaportSumaryczny.iDateLast))
            {
                List<NFMEventRecord> Przeglady = eventy.FindAll(ev => ev.iType == (int)FMStructs.Events.NFM_EventType.EVT_Survey && ev.iDate >= RaportSumaryczny.iDateFirst && ev.iDate <= RaportSumaryczny.iDateLast);
                op.BreakLine('-');
                op.Line(op.DoSrodka("PRZEGLĄDY TECHNICZNE"), true);
                foreach (NFMEventRecord ev in Przeglady)
                {
                    // Each survey line pairs its event number, zero-padded to five digits, with
                    // its date.
                    op.Line(op.LewoPrawo(ev.iNumber.ToString("D5"), KDataIGodzinaYF(ev.iDate, '-')));
                }
            }
            op.BreakLine('-');

            // Settlement mode adds the date of the first end-of-fiscal-mode event found in eventy.
            if (czyRozliczeniowy) 
            {
                NFMEventRecord zakonczenieTrybuFiskalnego = eventy.Find(ev => ev.iType == (int)FMStructs.Events.NFM_EventType.EVT_EndOfLife);
                op.Line(op.LewoPrawo("ZAMKNIĘCIE TRYBU FISKALNEGO", KDataIGodzinaYF(zakonczenieTrybuFiskalnego.iDate, '-')));
            }

            // First and last fiscal day numbers, zero-padded to five digits, beside the earliest
            // start date and the latest end date across all records.
            op.Line(op.LewoPrawo(fiskDayFirst.ToString("D5"), KDataIGodzinaYF(RaportSumaryczny.iDateFirst, '-')));
            op.Line(op.LewoPrawo(fiskDayLast.ToString("D5"), KDataIGodzinaYF(RaportSumaryczny.iDateLast, '-')));

            op.BreakLine('-');

            sumarycznyContent(ZmianyStawek, Waluty);

            sumarycznyPodsumowanie(RaportSumaryczny, Waluty, ZmianyStawek);

            op.BreakLine('-');

            // nrKasy is printed right-aligned as given; the default empty string still takes up a
            // line.
            op.Line(op.DoPrawa(nrKasy));

            DateTime teraz = DateTime.Now;
            // Format "yyy" pads the year to at least three digits, so four-digit years print in
            // full.
            op.Line(op.LewoPrawo(teraz.ToString("yyy-MM-dd"), teraz.ToString("HH:mm")));
            op.Line(op.DoSrodka("PLF " + GetDFId(eventy)));
        }

        /// <summary>
        /// Prints the net and tax lines for each currency, governed by the running table from
        /// GetStawkiChanges. A rate appears among the taxed lines if it was ever non-exempt in the
        /// period, and among the exempt lines if it was ever exempt, so it can appear in both.
        /// </summary>
        private void sumarycznyContent(StawkiVat ZmianyStawek, List<Summary> Waluty)
        {
            foreach (Summary S in Waluty)
            {
                String TitleBase = "SPRZEDAŻ OPOD. PTU ";

                // NonExempt is used here where the daily report tests !Exempt, because the running
                // table can have both flags set.
                if (ZmianyStawek.A.Defined && ZmianyStawek.A.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "A", op.Zlote(S.iNetR100[0]))); }
                if (ZmianyStawek.B.Defined && ZmianyStawek.B.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "B", op.Zlote(S.iNetR100[1]))); }
                if (ZmianyStawek.C.Defined && ZmianyStawek.C.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "C", op.Zlote(S.iNetR100[2]))); }
                if (ZmianyStawek.D.Defined && ZmianyStawek.D.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "D", op.Zlote(S.iNetR100[3]))); }
                if (ZmianyStawek.E.Defined && ZmianyStawek.E.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "E", op.Zlote(S.iNetR100[4]))); }
                if (ZmianyStawek.F.Defined && ZmianyStawek.F.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "F", op.Zlote(S.iNetR100[5]))); }
                if (ZmianyStawek.G.Defined && ZmianyStawek.G.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "G", op.Zlote(S.iNetR100[6]))); }

                if (ZmianyStawek.A.Defined && ZmianyStawek.A.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "AFV", op.Zlote(S.iNetI100[0]))); }
                if (ZmianyStawek.B.Defined && ZmianyStawek.B.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "BFV", op.Zlote(S.iNetI100[1]))); }
                if (ZmianyStawek.C.Defined && ZmianyStawek.C.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "CFV", op.Zlote(S.iNetI100[2]))); }
                if (ZmianyStawek.D.Defined && ZmianyStawek.D.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "DFV", op.Zlote(S.iNetI100[3]))); }
                if (ZmianyStawek.E.Defined && ZmianyStawek.E.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "EFV", op.Zlote(S.iNetI100[4]))); }
                if (ZmianyStawek.F.Defined && ZmianyStawek.F.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "FFV", op.Zlote(S.iNetI100[5]))); }
                if (ZmianyStawek.G.Defined && ZmianyStawek.G.NonExempt) { op.Line(op.LewoPrawo(TitleBase + "GFV", op.Zlote(S.iNetI100[6]))); }

                TitleBase = "SPRZEDAŻ ZWOL. PTU ";

                // Exempt amounts come from the per-rate free totals built by SummaryCount, not
                // from the net slots used in the daily report.
                if (ZmianyStawek.A.Defined && ZmianyStawek.A.Exempt) { op.Line(op.LewoPrawo(TitleBase + "A", op.Zlote(S.iFreeR100[0]))); }
                if (ZmianyStawek.B.Defined && ZmianyStawek.B.Exempt) { op.Line(op.LewoPrawo(TitleBase + "B", op.Zlote(S.iFreeR100[1]))); }
                if (ZmianyStawek.C.Defined && ZmianyStawek.C.Exempt) { op.Line(op.LewoPrawo(TitleBase + "C", op.Zlote(S.iFreeR100[2]))); }
                if (ZmianyStawek.D.Defined && ZmianyStawek.D.Exempt) { op.Line(op.LewoPrawo(TitleBase + "D", op.Zlote(S.iFreeR100[3]))); }
                if (ZmianyStawek.E.Defined && ZmianyStawek.E.Exempt) { op.Line(op.LewoPrawo(TitleBase + "E", op.Zlote(S.iFreeR100[4]))); }
                if (ZmianyStawek.F.Defined && ZmianyStawek.F.Exempt) { op.Line(op.LewoPrawo(TitleBase + "F", op.Zlote(S.iFreeR100[5]))); }
                if (ZmianyStawek.G.Defined && ZmianyStawek.G.Exempt) { op.Line(op.LewoPrawo(TitleBase + "G", op.Zlote(S.iFreeR100[6]))); }


                if (ZmianyStawek.A.Defined && ZmianyStawek.A.Exempt) { op.Line(op.LewoPrawo(TitleBase + "AFV", op.Zlote(S.iFreeI100[0]))); }
                if (ZmianyStawek.B.Defined && ZmianyStawek.B.Exempt) { op.Line(op.LewoPrawo(TitleBase + "BFV", op.Zlote(S.iFreeI100[1]))); }
                if (ZmianyStawek.C.Defined && ZmianyStawek.C.Exempt) { op.Line(op.LewoPrawo(TitleBase + "CFV", op.Zlote(S.iFreeI100[2]))); }
                if (ZmianyStawek.D.Defined && ZmianyStawek.D.Exempt) { op.Line(op.LewoPrawo(TitleBase + "DFV", op.Zlote(S.iFreeI100[3]))); }
                if (ZmianyStawek.E.Defined && ZmianyStawek.E.Exempt) { op.Line(op.LewoPrawo(TitleBase + "EFV", op.Zlote(S.iFreeI100[4]))); }
                if (ZmianyStawek.F.Defined && ZmianyStawek.F.Exempt) { op.Line(op.LewoPrawo(TitleBase + "FFV", op.Zlote(S.iFreeI100[5]))); }
                if (ZmianyStawek.G.Defined && ZmianyStawek.G.Exempt) { op.Line(op.LewoPrawo(TitleBase + "GFV", op.Zlote(S.iFreeI100[6]))); }

                TitleBase = "KWOTA PODATKU PTU ";

                string TitleExtended = "";

                // A "+" after the letter marks a rate that any table in the period flagged as
                // changed, as in "KWOTA PODATKU PTU A+".
                TitleExtended = TitleBase + "A"; if (ZmianyStawek.A.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.A.Defined && ZmianyStawek.A.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[0]))); }

                TitleExtended = TitleBase + "B"; if (ZmianyStawek.B.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.B.Defined && ZmianyStawek.B.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[1]))); }

                TitleExtended = TitleBase + "C"; if (ZmianyStawek.C.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.C.Defined && ZmianyStawek.C.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[2]))); }

                TitleExtended = TitleBase + "D"; if (ZmianyStawek.D.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.D.Defined && ZmianyStawek.D.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[3]))); }

                TitleExtended = TitleBase + "E"; if (ZmianyStawek.E.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.E.Defined && ZmianyStawek.E.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[4]))); }

                TitleExtended = TitleBase + "F"; if (ZmianyStawek.F.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.F.Defined && ZmianyStawek.F.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[5]))); }

                TitleExtended = TitleBase + "G"; if (ZmianyStawek.G.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.G.Defined && ZmianyStawek.G.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[6]))); }


                // The invoice tax lines follow the same "+" rule, with the FV suffix.
                TitleExtended = TitleBase + "AFV"; if (ZmianyStawek.A.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.A.Defined && ZmianyStawek.A.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxI100[0]))); }

                TitleExtended = TitleBase + "BFV"; if (ZmianyStawek.B.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.B.Defined && ZmianyStawek.B.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxI100[1]))); }

                TitleExtended = TitleBase + "CFV"; if (ZmianyStawek.C.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.C.Defined && ZmianyStawek.C.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxI100[2]))); }

                TitleExtended = TitleBase + "DFV"; if (ZmianyStawek.D.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.D.Defined && ZmianyStawek.D.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxI100[3]))); }

                TitleExtended = TitleBase + "EFV"; if (ZmianyStawek.E.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.E.Defined && ZmianyStawek.E.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxI100[4]))); }

                TitleExtended = TitleBase + "FFV"; if (ZmianyStawek.F.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.F.Defined && ZmianyStawek.F.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxI100[5]))); }

                TitleExtended = TitleBase + "GFV"; if (ZmianyStawek.G.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.G.Defined && ZmianyStawek.G.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxI100[6]))); }

                // Each currency block ends with its currency (first three bytes only) and a rule.
                op.Line(op.LewoPrawo("WALUTA EWIDENCYJNA:", GetString(S.aCurrency.SubArray(0, 3))));
                op.BreakLine('-');
            }
        }

        /// <summary>
        /// Prints the closing totals. For each currency it prints total VAT, then VAT per rate with
        /// receipts and invoices added together, then gross sales. After that come the event and
        /// document counters from the overall summary, then cancellations per currency, each
        /// labelled with its currency text.
        /// </summary>
        private void sumarycznyPodsumowanie(Summary Podsumowanie, List<Summary> Waluty, StawkiVat ZmianyStawek)
        {
            String TitleExtended;
            foreach (Summary S in Waluty)
            {
                // Per-currency VAT total, adding the receipt and invoice sums.
                op.Line(op.LewoPrawo("ŁĄCZNA KWOTA PTU", op.Zlote(S.iTaxSumR100 + S.iTaxSumI100)));

                String TitleBase = "ŁĄCZNA KWOTA PTU ";

                // Per-rate VAT lines use the same NonExempt test and "+" marker as
                // sumarycznyContent, but add the receipt and invoice slots together; for example,
                // 1000 and 250 print as 1250 through op.Zlote.
                TitleExtended = TitleBase + "A"; if (ZmianyStawek.A.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.A.Defined && ZmianyStawek.A.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[0] + S.iTaxI100[0]))); }

                TitleExtended = TitleBase + "B"; if (ZmianyStawek.B.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.B.Defined && ZmianyStawek.B.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[1] + S.iTaxI100[1]))); }

                TitleExtended = TitleBase + "C"; if (ZmianyStawek.C.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.C.Defined && ZmianyStawek.C.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[2] + S.iTaxI100[2]))); }

                TitleExtended = TitleBase + "D"; if (ZmianyStawek.D.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.D.Defined && ZmianyStawek.D.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[3] + S.iTaxI100[3]))); }

                TitleExtended = TitleBase + "E"; if (ZmianyStawek.E.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.E.Defined && ZmianyStawek.E.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[4] + S.iTaxI100[4]))); }

                TitleExtended = TitleBase + "F"; if (ZmianyStawek.F.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.F.Defined && ZmianyStawek.F.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[5] + S.iTaxI100[5]))); }

                TitleExtended = TitleBase + "G"; if (ZmianyStawek.G.Changed) { TitleExtended += "+"; }
                if (ZmianyStawek.G.Defined && ZmianyStawek.G.NonExempt) { op.Line(op.LewoPrawo(TitleExtended, op.Zlote(S.iTaxR100[6] + S.iTaxI100[6]))); }

                // Here the full currency array is decoded. NUL bytes are removed, so a zero fourth
                // byte prints the same as the three-byte form.
                op.Line(op.LewoPrawo("WALUTA EWIDENCYJNA:", GetString(S.aCurrency)));
                op.BreakLine('-');
            }

            // Gross totals form a second pass over the currencies, so all VAT blocks print before
            // any gross line.
            foreach (Summary S in Waluty)
            {
                op.Line(op.LewoPrawo("ŁĄCZNA SPRZEDAŻ BRUTTO", op.Zlote(S.iGrossSumR100 + S.iGrossSumI100)));
                op.Line(op.LewoPrawo("WALUTA EWIDENCYJNA:", GetString(S.aCurrency)));
            }

            // The counters below come from Podsumowanie, which adds all currencies together.
            op.BreakLine('-');
            op.Line(op.DoSrodka("ZDARZENIA"));
            op.Line(op.LewoPrawo("SYTUACJE AWARYJNE:", Podsumowanie.iEvtErrors.ToString("D6")));
            op.Line("PROGRAMOWANIE:");
            op.Line(op.LewoPrawo("L", Podsumowanie.iEvtL.ToString("D6")));
            op.Line(op.LewoPrawo("O", Podsumowanie.iEvtO.ToString("D6")));
            

            op.BreakLine('-');
            op.Line(op.LewoPrawo("ZMIANY W BAZIE:", Podsumowanie.iDBChanges.ToString("D6")));
            op.BreakLine('-');

            op.Line(op.LewoPrawo("PARAGONY", Podsumowanie.iCountR.ToString("D6")));
            op.Line(op.LewoPrawo("FAKTURY", Podsumowanie.iCountI.ToString("D6")));

            // Cancellations are printed per currency, with the currency text as the label next to
            // the amount.
            foreach (Summary S in Waluty)
            { 
                op.Line(op.LewoPrawo("PARAGONY ANULOWANE", S.iCanCountR.ToString("D6")));
                op.Line(op.LewoPrawo(GetString(S.aCurrency), op.Zlote(S.iCanGrossR100)));
            }

            foreach (Summary S in Waluty)
            { 
                op.Line(op.LewoPrawo("FAKTURY ANULOWANE", S.iCanCountI.ToString("D6")));
                op.Line(op.LewoPrawo(GetString(S.aCurrency), op.Zlote(S.iCanGrossI100)));
            }

            op.Line(op.LewoPrawo("DOKUMENTY NIEFISKALNE", Podsumowanie.iNFDocs.ToString("D6")));

        }

        /// <summary>
        /// Builds a zeroed daily record with the four per-rate arrays sized FM_NUMBER_VAT_RATES and
        /// a four-byte currency.
        /// </summary>
        private NFMDailyRecord InitEmptyDaily()
        {
            return new NFMDailyRecord()
            {
                iNetR100 = new uint[FMStructs.FM_NUMBER_VAT_RATES],
                iNetI100 = new uint[FMStructs.FM_NUMBER_VAT_RATES],
                iTaxR100 = new uint[FMStructs.FM_NUMBER_VAT_RATES],
                iTaxI100 = new uint[FMStructs.FM_NUMBER_VAT_RATES],
                aCurrency = new byte[4]
            };
        }

        /// <summary>
        /// Builds a zeroed summary whose per-rate arrays are ulong, giving more headroom than the
        /// uint daily values added into them. It has six arrays, including per-rate free totals
        /// that a daily record holds only as single values.
        /// </summary>
        private Summary InitEmptySummary()
        {
            return new FMStructs.Supporting.Summary()
            {
                iNetR100 = new ulong[FMStructs.FM_NUMBER_VAT_RATES],
                iNetI100 = new ulong[FMStructs.FM_NUMBER_VAT_RATES],
                iTaxR100 = new ulong[FMStructs.FM_NUMBER_VAT_RATES],
                iTaxI100 = new ulong[FMStructs.FM_NUMBER_VAT_RATES],
                iFreeR100 = new ulong[FMStructs.FM_NUMBER_VAT_RATES],
                iFreeI100 = new ulong[FMStructs.FM_NUMBER_VAT_RATES],
                aCurrency = new byte[4]
            };
        }

        /// <summary>
        /// Walks the daily records once. It returns the overall Summary with counters summed and
        /// the earliest start and latest end dates, sets the first and last fiscal day numbers,
        /// builds one Summary per distinct currency text in Waluty, and folds each record's VAT
        /// table into ZmianyStawek. With no records, fiskDayFirst stays 65535, fiskDayLast stays 0,
        /// iDateFirst stays UInt32.MaxValue, and Waluty is empty.
        /// </summary>
        private Summary SummaryCount(List<NFMDailyRecord> dailyRecords, List<NFMEventRecord> eventy, out StawkiVat ZmianyStawek, out List<Summary> Waluty, out ushort fiskDayFirst, out ushort fiskDayLast)
        {
            Waluty = new List<Summary>();

            Summary Summary = this.InitEmptySummary();
            // Starting at the maximum lets the first record's start date always replace it.
            Summary.iDateFirst = UInt32.MaxValue;
            fiskDayFirst = UInt16.MaxValue;
            fiskDayLast = 0;

            ZmianyStawek = new StawkiVat();

            foreach (NFMDailyRecord dR in dailyRecords)
            {
                if (dR.iDateFirst < Summary.iDateFirst) { Summary.iDateFirst = dR.iDateFirst; }
                if (dR.iDateLast > Summary.iDateLast) { Summary.iDateLast = dR.iDateLast; }
                if (dR.iNumber < fiskDayFirst) { fiskDayFirst = dR.iNumber; }
                if (dR.iNumber > fiskDayLast) { fiskDayLast = dR.iNumber; }

                Summary SummaryTemp;

                // Currencies are matched by decoded text with NULs removed, so arrays that differ
                // only in where their NUL bytes sit share one entry.
                if (Waluty.Exists(ev => GetString(ev.aCurrency) == GetString(dR.aCurrency)))
                {
                    SummaryTemp = Waluty.Find(ev => GetString(ev.aCurrency) == GetString(dR.aCurrency));
                }
                else
                {
                    SummaryTemp = this.InitEmptySummary();
                }

                // The stored currency bytes and VAT index are overwritten with the latest record's
                // values.
                SummaryTemp.aCurrency = dR.aCurrency;
                SummaryTemp.pAssociatedVAT = dR.pAssociatedVAT;


                // The running table receives the same event as Stawki below, because
                // pAssociatedVAT was just copied from dR. ZmianyStawek is passed in and
                // reassigned, and GetStawkiChanges also changes it in place.
                ZmianyStawek = GetStawkiChanges(eventy[SummaryTemp.pAssociatedVAT - 1], ZmianyStawek);
                // This record's own table decides which per-rate free slots receive its free
                // sales.
                StawkiVat Stawki = GetStawkiVat(eventy[dR.pAssociatedVAT - 1]);

                for (int i = 0; i < FMStructs.FM_NUMBER_VAT_RATES; i++)
                {
                    SummaryTemp.iNetR100[i] += dR.iNetR100[i];
                    SummaryTemp.iNetI100[i] += dR.iNetI100[i];
                    SummaryTemp.iTaxR100[i] += dR.iTaxR100[i];
                    SummaryTemp.iTaxI100[i] += dR.iTaxI100[i];
                }
                // A record's single free total is added to every rate exempt in its table. With A
                // and B both exempt, an iFreeR100 of 500 adds 500 to slot 0 and another 500 to
                // slot 1.
                if (Stawki.A.Exempt) { SummaryTemp.iFreeR100[0] += dR.iFreeR100; SummaryTemp.iFreeI100[0] += dR.iFreeI100; };
                if (Stawki.B.Exempt) { SummaryTemp.iFreeR100[1] += dR.iFreeR100; SummaryTemp.iFreeI100[1] += dR.iFreeI100; };
                if (Stawki.C.Exempt) { SummaryTemp.iFreeR100[2] += dR.iFreeR100; SummaryTemp.iFreeI100[2] += dR.iFreeI100; };
                if (Stawki.D.Exempt) { SummaryTemp.iFreeR100[3] += dR.iFreeR100; SummaryTemp.iFreeI100[3] += dR.iFreeI100; };
                if (Stawki.E.Exempt) { SummaryTemp.iFreeR100[4] += dR.iFreeR100; SummaryTemp.iFreeI100[4] += dR.iFreeI100; };
                if (Stawki.F.Exempt) { SummaryTemp.iFreeR100[5] += dR.iFreeR100; SummaryTemp.iFreeI100[5] += dR.iFreeI100; };
                if (Stawki.G.Exempt) { SummaryTemp.iFreeR100[6] += dR.iFreeR100; SummaryTemp.iFreeI100[6] += dR.iFreeI100; };

                // Scalar totals for the currency, summed without any rate condition.
                SummaryTemp.iGrossFree100 += dR.iGrossFree100;
                SummaryTemp.iGrossSumI100 += dR.iGrossSumI100;
                SummaryTemp.iGrossSumR100 += dR.iGrossSumR100;
                SummaryTemp.iTaxSumI100 += dR.iTaxSumI100;
                SummaryTemp.iTaxSumR100 += dR.iTaxSumR100;
                SummaryTemp.iCanCountI += dR.iCanCountI;
                SummaryTemp.iCanCountR += dR.iCanCountR;
                SummaryTemp.iCanGrossI100 += dR.iCanGrossI100;
                SummaryTemp.iCanGrossR100 += dR.iCanGrossR100;

                // Removing the entry and adding it again moves the updated currency to the end of
                // Waluty, so currencies print in the order of their last appearance.
                if (Waluty.Exists(ev => GetString(ev.aCurrency) == GetString(dR.aCurrency)))
                {
                    Waluty.Remove(Waluty.Find(ev => GetString(ev.aCurrency) == GetString(dR.aCurrency)));
                }

                Waluty.Add(SummaryTemp);

                // The overall VAT index ends as the last record's; the counters below sum across
                // all currencies.
                Summary.pAssociatedVAT = dR.pAssociatedVAT;
                Summary.iCanCountI += dR.iCanCountI;
                Summary.iCanCountR += dR.iCanCountR;
                Summary.iCanGrossI100 += dR.iCanGrossI100;
                Summary.iCanGrossR100 += dR.iCanGrossR100;
                Summary.iCountI += dR.iCountI;
                Summary.iCountR += dR.iCountR;
                Summary.iDBChanges += dR.iDBChanges;
                Summary.iEvtErrors += dR.iEvtErrors;
                Summary.iEvtL += dR.iEvtL;
                Summary.iEvtO += dR.iEvtO;
                Summary.iLTPrintouts += dR.iLTPrintouts;
                Summary.iNFDocs += dR.iNFDocs;
            }

            return Summary;
        }

        /// <summary>
        /// Convenience overload with the default titles and without the end-of-fiscal-mode line.
        /// </summary>
        public void RaportSzczegolowy(List<NFMDailyRecord> dailyRecords, List<NFMEventRecord> eventy, string nrKasy = "")
        {
            RaportSzczegolowy(dailyRecords, eventy, false, "RAPORT FISKALNY OKRESOWY", "PODSUMOWANIE", nrKasy);
        }

        /// <summary>
        /// Works like RaportSumaryczny, but lists each daily record before the summary: its fiscal
        /// day and time span, the VAT table whenever it changes, and that day's net, exempt and tax
        /// lines. Tytul1 heads the report and Tytul2 heads the final summary.
        /// </summary>
        public void RaportSzczegolowy(List<NFMDailyRecord> dailyRecords, List<NFMEventRecord> eventy, Boolean czyRozliczeniowy, String Tytul1, String Tytul2, string nrKasy = "")
        {
            ushort fiskDayFirst;
            ushort fiskDayLast;
            int poprzedniIndeksVat;

            List<Summary> Waluty;
            StawkiVat ZmianyStawek;

            NFMEventRecord Fiskalizacja = eventy.Find(ev => ev.iType == (int)FMStructs.Events.NFM_EventType.EVT_Fiscalization);

            Summary RaportSumaryczny = SummaryCount(dailyRecords, eventy, out ZmianyStawek, out Waluty, out fiskDayFirst, out fiskDayLast);

            Naglowek();
            op.Line(op.DoSrodka(Tytul1), true);

            if (fiskDayFirst == 1) 
            {
                op.BreakLine('-');
                op.Line(op.LewoPrawo("ZFISKALIZOWANA", KDataIGodzinaYF(Fiskalizacja.iDate, '-')));
            }

            if (eventy.Exists(ev => ev.iType == (int)FMStructs.Events.NFM_EventType.EVT_Survey && ev.iDate >= RaportSumaryczny.iDateFirst && ev.iDate <= RaportSumaryczny.iDateLast))
            {
                List<NFMEventRecord> Przeglady = eventy.FindAll(ev => ev.iType == (int)FMStructs.Events.NFM_EventType.EVT_Survey && ev.iDate >= RaportSumaryczny.iDateFirst && ev.iDate <= RaportSumaryczny.iDateLast);
                op.BreakLine('-');
                op.Line(op.DoSrodka("PRZEGLĄDY TECHNICZNE"), true);
                foreach (NFMEventRecord ev in Przeglady)
                {
                    op.Line(op.LewoPrawo(ev.iNumber.ToString("D5"), KDataIGodzinaYF(ev.iDate, '-')));
                }
            }
            op.BreakLine('-');

            if (czyRozliczeniowy)
            {
                NFMEventRecord zakonczenieTrybuFiskalnego = eventy.Find(ev => ev.iType == (int)FMStructs.Events.NFM_EventType.EVT_EndOfLife);
                op.Line(op.LewoPrawo("ZAMKNIĘCIE TRYBU FISKALNEGO", KDataIGodzinaYF(zakonczenieTrybuFiskalnego.iDate, '-')));
            }

            op.Line(op.LewoPrawo(fiskDayFirst.ToString("D5"), KDataIGodzinaYF(RaportSumaryczny.iDateFirst, '-')));
            op.Line(op.LewoPrawo(fiskDayLast.ToString("D5"), KDataIGodzinaYF(RaportSumaryczny.iDateLast, '-')));

            // -1 never equals a 1-based VAT index, so the first day always prints its table. Later
            // days print the table only when their index differs from the previous day's.
            poprzedniIndeksVat = -1;
            foreach (NFMDailyRecord R in dailyRecords)
            {
                StawkiVat Stawki = GetStawkiVat(eventy[R.pAssociatedVAT - 1]);
                op.BreakLine('-');
                // The day line pairs the fiscal day number with a day-first start and end, joined
                // by " - ".
                op.Line(op.LewoPrawo(R.iNumber.ToString("D5"), KDataIGodzina(R.iDateFirst, '.') + " - " + KDataIGodzina(R.iDateLast, '.')));
                op.BreakLine('-');
                
                if (poprzedniIndeksVat != R.pAssociatedVAT)
                {
                    op.Line(op.DoSrodka("ZMIANA STAWEK PTU"), true);
                    // The change line shows the fiscal day and date of the VAT event itself, not
                    // those of the daily record.
                    op.Line(op.LewoPrawo(eventy[R.pAssociatedVAT - 1].iFiscalDay.ToString("D5"), KDataIGodzinaYF(eventy[R.pAssociatedVAT - 1].iDate, '-')));

                    String Line;

                    // Exempt rates get only the letter and one space; each line is centred on its
                    // own, so no column alignment is attempted.
                    if (!Stawki.A.Exempt) { Line = "PTU A"; } else { Line = "A "; };
                    Line += Stawki.A.ToString();
                    op.Line(op.DoSrodka(Line));
                    if (!Stawki.B.Exempt) { Line = "PTU B"; } else { Line = "B "; };
                    Line += Stawki.B.ToString();
                    op.Line(op.DoSrodka(Line));
                    if (!Stawki.C.Exempt) { Line = "PTU C"; } else { Line = "C "; };
                    Line += Stawki.C.ToString();
                    op.Line(op.DoSrodka(Line));
                    if (!Stawki.D.Exempt) { Line = "PTU D"; } else { Line = "D "; };
                    Line += Stawki.D.ToString();
                    op.Line(op.DoSrodka(Line));
                    if (!Stawki.E.Exempt) { Line = "PTU E"; } else { Line = "E "; };
                    Line += Stawki.E.ToString();
                    op.Line(op.DoSrodka(Line));
                    if (!Stawki.F.Exempt) { Line = "PTU F"; } else { Line = "F "; };
                    Line += Stawki.F.ToString();
                    op.Line(op.DoSrodka(Line));
                    if (!Stawki.G.Exempt) { Line = "PTU G"; } else { Line = "G "; };
                    Line += Stawki.G.ToString();
                    op.Line(op.DoSrodka(Line));

                    op.BreakLine('-');
                }
                // Updated after the check, so the next record compares against this one.
                poprzedniIndeksVat = R.pAssociatedVAT;

                String TitleBase = "SPRZEDAŻ OPOD. PTU ";

                if (Stawki.A.Defined && !Stawki.A.Exempt) { op.Line(op.LewoPrawo(TitleBase + "A", op.Zlote(R.iNetR100[0]))); }
                if (Stawki.B.Defined && !Stawki.B.Exempt) { op.Line(op.LewoPrawo(TitleBase + "B", op.Zlote(R.iNetR100[1]))); }
                if (Stawki.C.Defined && !Stawki.C.Exempt) { op.Line(op.LewoPrawo(TitleBase + "C", op.Zlote(R.iNetR100[2]))); }
                if (Stawki.D.Defined && !Stawki.D.Exempt) { op.Line(op.LewoPrawo(TitleBase + "D", op.Zlote(R.iNetR100[3]))); }
                if (Stawki.E.Defined && !Stawki.E.Exempt) { op.Line(op.LewoPrawo(TitleBase + "E", op.Zlote(R.iNetR100[4]))); }
                if (Stawki.F.Defined && !Stawki.F.Exempt) { op.Line(op.LewoPrawo(TitleBase + "F", op.Zlote(R.iNetR100[5]))); }
                if (Stawki.G.Defined && !Stawki.G.Exempt) { op.Line(op.LewoPrawo(TitleBase + "G", op.Zlote(R.iNetR100[6]))); }

                if (Stawki.A.Defined && !Stawki.A.Exempt) { op.Line(op.LewoPrawo(TitleBase + "AFV", op.Zlote(R.iNetI100[0]))); }
                if (Stawki.B.Defined && !Stawki.B.Exempt) { op.Line(op.LewoPrawo(TitleBase + "BFV", op.Zlote(R.iNetI100[1]))); }
                if (Stawki.C.Defined && !Stawki.C.Exempt) { op.Line(op.LewoPrawo(TitleBase + "CFV", op.Zlote(R.iNetI100[2]))); }
                if (Stawki.D.Defined && !Stawki.D.Exempt) { op.Line(op.LewoPrawo(TitleBase + "DFV", op.Zlote(R.iNetI100[3]))); }
                if (Stawki.E.Defined && !Stawki.E.Exempt) { op.Line(op.LewoPrawo(TitleBase + "EFV", op.Zlote(R.iNetI100[4]))); }
                if (Stawki.F.Defined && !Stawki.F.Exempt) { op.Line(op.LewoPrawo(TitleBase + "FFV", op.Zlote(R.iNetI100[5]))); }
                if (Stawki.G.Defined && !Stawki.G.Exempt) { op.Line(op.LewoPrawo(TitleBase + "GFV", op.Zlote(R.iNetI100[6]))); }

                TitleBase = "SPRZEDAŻ ZWOL. PTU ";

                // The same fallback as the daily report: the rate's own net slot when non-zero,
                // otherwise the record's single free total.
                if (Stawki.A.Defined && Stawki.A.Exempt)
                {
                    if (R.iNetR100[0] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "A", op.Zlote(R.iNetR100[0])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "A", op.Zlote(R.iFreeR100))); }
                }
                if (Stawki.B.Defined && Stawki.B.Exempt)
                {
                    if (R.iNetR100[1] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "B", op.Zlote(R.iNetR100[1])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "B", op.Zlote(R.iFreeR100))); }
                }
                if (Stawki.C.Defined && Stawki.C.Exempt)
                {
                    if (R.iNetR100[2] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "C", op.Zlote(R.iNetR100[2])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "C", op.Zlote(R.iFreeR100))); }
                }
                if (Stawki.D.Defined && Stawki.D.Exempt)
                {
                    if (R.iNetR100[3] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "D", op.Zlote(R.iNetR100[3])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "D", op.Zlote(R.iFreeR100))); }
                }
                if (Stawki.E.Defined && Stawki.E.Exempt)
                {
                    if (R.iNetR100[4] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "E", op.Zlote(R.iNetR100[4])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "E", op.Zlote(R.iFreeR100))); }
                }
                if (Stawki.F.Defined && Stawki.F.Exempt)
                {
                    if (R.iNetR100[5] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "F", op.Zlote(R.iNetR100[5])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "F", op.Zlote(R.iFreeR100))); }
                }
                if (Stawki.G.Defined && Stawki.G.Exempt)
                {
                    if (R.iNetR100[6] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "G", op.Zlote(R.iNetR100[6])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "G", op.Zlote(R.iFreeR100))); }
                }

                // The invoice side falls back to iFreeI100 in the same way.
                if (Stawki.A.Defined && Stawki.A.Exempt)
                {
                    if (R.iNetI100[0] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "AFV", op.Zlote(R.iNetI100[0])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "AFV", op.Zlote(R.iFreeI100))); }
                }
                if (Stawki.B.Defined && Stawki.B.Exempt)
                {
                    if (R.iNetI100[1] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "BFV", op.Zlote(R.iNetI100[1])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "BFV", op.Zlote(R.iFreeI100))); }
                }
                if (Stawki.C.Defined && Stawki.C.Exempt)
                {
                    if (R.iNetI100[2] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "CFV", op.Zlote(R.iNetI100[2])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "CFV", op.Zlote(R.iFreeI100))); }
                }
                if (Stawki.D.Defined && Stawki.D.Exempt)
                {
                    if (R.iNetI100[3] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "DFV", op.Zlote(R.iNetI100[3])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "DFV", op.Zlote(R.iFreeI100))); }
                }
                if (Stawki.E.Defined && Stawki.E.Exempt)
                {
                    if (R.iNetI100[4] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "EFV", op.Zlote(R.iNetI100[4])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "EFV", op.Zlote(R.iFreeI100))); }
                }
                if (Stawki.F.Defined && Stawki.F.Exempt)
                {
                    if (R.iNetI100[5] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "FFV", op.Zlote(R.iNetI100[5])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "FFV", op.Zlote(R.iFreeI100))); }
                }
                if (Stawki.G.Defined && Stawki.G.Exempt)
                {
                    if (R.iNetI100[6] != 0)
                    {
                        op.Line(op.LewoPrawo(TitleBase + "GFV", op.Zlote(R.iNetI100[6])));
                    }
                    else
                    { op.Line(op.LewoPrawo(TitleBase + "GFV", op.Zlote(R.iFreeI100))); }
                }

                TitleBase = "KWOTA PODATKU PTU ";

                // Tax lines only for defined, non-exempt rates, receipts first and then invoices
                // with FV.
                if (Stawki.A.Defined && !Stawki.A.Exempt) { op.Line(op.LewoPrawo(TitleBase + "A", op.Zlote(R.iTaxR100[0]))); }
                if (Stawki.B.Defined && !Stawki.B.Exempt) { op.Line(op.LewoPrawo(TitleBase + "B", op.Zlote(R.iTaxR100[1]))); }
                if (Stawki.C.Defined && !Stawki.C.Exempt) { op.Line(op.LewoPrawo(TitleBase + "C", op.Zlote(R.iTaxR100[2]))); }
                if (Stawki.D.Defined && !Stawki.D.Exempt) { op.Line(op.LewoPrawo(TitleBase + "D", op.Zlote(R.iTaxR100[3]))); }
                if (Stawki.E.Defined && !Stawki.E.Exempt) { op.Line(op.LewoPrawo(TitleBase + "E", op.Zlote(R.iTaxR100[4]))); }
                if (Stawki.F.Defined && !Stawki.F.Exempt) { op.Line(op.LewoPrawo(TitleBase + "F", op.Zlote(R.iTaxR100[5]))); }
                if (Stawki.G.Defined && !Stawki.G.Exempt) { op.Line(op.LewoPrawo(TitleBase + "G", op.Zlote(R.iTaxR100[6]))); }

                if (Stawki.A.Defined && !Stawki.A.Exempt) { op.Line(op.LewoPrawo(TitleBase + "AFV", op.Zlote(R.iTaxI100[0]))); }
                if (Stawki.B.Defined && !Stawki.B.Exempt) { op.Line(op.LewoPrawo(TitleBase + "BFV", op.Zlote(R.iTaxI100[1]))); }
                if (Stawki.C.Defined && !Stawki.C.Exempt) { op.Line(op.LewoPrawo(TitleBase + "CFV", op.Zlote(R.iTaxI100[2]))); }
                if (Stawki.D.Defined && !Stawki.D.Exempt) { op.Line(op.LewoPrawo(TitleBase + "DFV", op.Zlote(R.iTaxI100[3]))); }
                if (Stawki.E.Defined && !Stawki.E.Exempt) { op.Line(op.LewoPrawo(TitleBase + "EFV", op.Zlote(R.iTaxI100[4]))); }
                if (Stawki.F.Defined && !Stawki.F.Exempt) { op.Line(op.LewoPrawo(TitleBase + "FFV", op.Zlote(R.iTaxI100[5]))); }
                if (Stawki.G.Defined && !Stawki.G.Exempt) { op.Line(op.LewoPrawo(TitleBase + "GFV", op.Zlote(R.iTaxI100[6]))); }


                // Per-day totals add receipts and invoices; here op.Line takes the label and the
                // value as separate arguments instead of a LewoPrawo result.
                op.Line("ŁĄCZNA KWOTA PTU", op.Zlote(R.iTaxSumR100 + R.iTaxSumI100), false, true);
                op.Line("ŁĄCZNA SPRZEDAŻ BRUTTO", op.Zlote(R.iGrossSumR100 + R.iGrossSumI100), false, true);
                // The day block ends with its currency, first three bytes only.
                op.Line(op.LewoPrawo("WALUTA EWIDENCYJNA:", GetString(R.aCurrency.SubArray(0, 3))));
            }

            op.BreakLine('-');
            op.Line(op.DoSrodka(Tytul2), true);
            op.BreakLine('-');

            sumarycznyContent(ZmianyStawek, Waluty);

            sumarycznyPodsumowanie(RaportSumaryczny, Waluty, ZmianyStawek);

            op.BreakLine('-');

            op.Line(op.DoPrawa(nrKasy));

            DateTime teraz = DateTime.Now;
            op.Line(op.LewoPrawo(teraz.ToString("yyy-MM-dd"), teraz.ToString("HH:mm")));
            op.Line(op.DoSrodka("PLF " + GetDFId(eventy)));
        }

        /// <summary>
        /// For each journal entry in list order, prints its type title and date, the total value,
        /// and the first 20 signature bytes as hex, then closes the entry with a rule.
        /// </summary>
        public void SkrotyDokumentow(List<NFMJournal> eJournal)
        {
            op.BreakLine('-');

            foreach (NFMJournal J in eJournal)
            {
                op.Line(op.LewoPrawo(getSkrotTitle(J.iType), KDataIGodzinaYF(J.iDate, '-')));
                op.Line(op.LewoPrawo("ŁĄCZNA NALEŻNOŚĆ", op.Zlote(J.iValue100)));
                op.Line(op.DoSrodka(GetHexString(J.aSign, 0, 20)));
                op.BreakLine('-');
            }

        }

        /// <summary>
        /// Only codes 1 to 4 have titles; every other code gives an empty string.
        /// </summary>
        private String getSkrotTitle(int skType)
        {
            switch(skType)
            {
                case 0x00: return "";
                case 0x01: return "PARAGON";
                case 0x02: return "FAKTURA";
                case 0x03: return "PARAGON ANULOWANY";
                case 0x04: return "FAKTURA ANULOWANA";
                case 0x05: return "";
                case 0x06: return "";
                case 0x07: return "";
                default: return "";
            }
        }

        /// <summary>
        /// Decodes with code page 852 and removes every NUL character, not only trailing padding,
        /// so both "AB\0\0" and "A\0B" become "AB".
        /// </summary>
        public static String GetString(byte[] array)
        {
            return Encoding.GetEncoding("CP852").GetString(array).Replace("\0", "");
        }

        /// <summary>
        /// length is a byte count, not an end index. Each byte becomes two uppercase hex digits, so
        /// 20 bytes give 40 characters.
        /// </summary>
        public static String GetHexString(byte[] array, int index, int length)
        {
            String Return = "";
            array = array.SubArray(index, length);
            for (int i = 0; i < array.Length; i++)
            {
                // Each byte becomes two uppercase digits, so 0x0A gives "0A" rather than "A".
                Return += array[i].ToString("X2");
            }
            return Return;
        }

        /// <summary>
        /// Reads szUniqueNr from the first serialization event, decodes it with Encoding.Default
        /// rather than the code page 852 used by GetString, and removes NULs. With no such event,
        /// or on any exception, it returns an empty string.
        /// </summary>
        public String GetDFId(List<NFMEventRecord> EventList)
        {
            String bufor = "";
            try
            {
                if (EventList.Exists(x => x.iType == (int)FMStructs.Events.NFM_EventType.EVT_Serialization))
                    bufor += Encoding.Default.GetString(FMStructs.Events.getEvent.Serialization(EventList.Find(x => x.iType == (int)FMStructs.Events.NFM_EventType.EVT_Serialization)).szUniqueNr);
            }
            catch { }

            return bufor.Replace("\0", "");
        }

        /// <summary>
        /// Same pattern applied to szFactoryNr of the first initialization event.
        /// </summary>
        public String GetFactoryNr(List<NFMEventRecord> EventList)
        {
            String bufor = "";
            try
            {
                if (EventList.Exists(x => x.iType == (int)FMStructs.Events.NFM_EventType.EVT_Initialization))
                    bufor += Encoding.Default.GetString(FMStructs.Events.getEvent.Initialization(EventList.Find(x => x.iType == (int)FMStructs.Events.NFM_EventType.EVT_Initialization)).szFactoryNr);
            }
            catch { }

            return bufor.Replace("\0", "");
        }
            
        /// <summary>
        /// Same pattern applied to szVer of program-update event number 1, the event that
        /// skipFirstEvents hides from the event list.
        /// </summary>
        public String GetFwVerAtFiscal(List<NFMEventRecord> EventList)
        {
            String bufor = "";
            try
            {
                if (EventList.Exists(x => x.iType == (int)FMStructs.Events.NFM_EventType.EVT_PrgUpdate && x.iNumber == 1))
                    bufor += Encoding.Default.GetString(FMStructs.Events.getEvent.PrgUpdate(EventList.Find(x => x.iType == (int)FMStructs.Events.NFM_EventType.EVT_PrgUpdate && x.iNumber == 1)).szVer);
            }
            catch { }

            return bufor.Replace("\0", "");
        }

        /// <summary>
        /// Writes a line containing a space, then each byte of fiscalization event number 1's
        /// payload to the console as decimal numbers with no separators, so bytes 1 and 23 print as
        /// "123". Exceptions are swallowed.
        /// </summary>
        public String GetSumZm(List<NFMEventRecord> EventList)
        {
            String bufor = "";
            try
            {
                if (EventList.Exists(x => x.iType == (int)FMStructs.Events.NFM_EventType.EVT_Fiscalization && x.iNumber == 1))
                {
                    var aData = EventList.Find(x => x.iType == (int)FMStructs.Events.NFM_EventType.EVT_Fiscalization && x.iNumber == 1).aData;
                    Console.WriteLine(" ");
                    for(int i = 0; i< aData.Length; i++)
                    {
                        Console.Write((int)aData[i]);
                    }
                }
            }
            catch { }

            return bufor.Replace("\0", "");
        }
    }
}
