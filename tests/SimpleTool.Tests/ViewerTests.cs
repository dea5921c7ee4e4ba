/*
 * Tests that build fiscal-memory records and a JPK JSON day, pass them to the viewer, filter,
 * summing and dialog classes, and check the text they produce. KT, U16, U32, Zdarzenie and
 * ZmianaVat write raw record bytes at fixed offsets, which FMStructs.Deserialize then maps onto
 * NFMEventRecord or NFMDailyRecord. The DzienJpk constant is shared by several tests, and each
 * test parses it again. Most assertions check amounts kept in hundredths, printed with a Polish
 * decimal comma, so 2030 reads as 20,30.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MemViewer;
using Xunit;
using static MemViewer.FMStructs;
using static MemViewer.FMStructs.Events;

namespace SimpleTool.Tests
{
    public class ViewerTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test runs with pl-PL and amounts
        /// carry a decimal comma, as in "23,00".
        /// </summary>
        public ViewerTests()
        {
            // The viewer prints amounts in the current culture; the printers' own is Polish.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
        }

        // Seconds since 2000-01-01, the fiscal memory's KTime.
        static uint KT(int y, int mo, int d, int h, int mi) { return (uint)(new DateTime(y, mo, d, h, mi, 0) - new DateTime(2000, 1, 1)).TotalSeconds; }
        /// <summary>
        /// Writes the low 16 bits of v at off in BitConverter's byte order; the ushort cast drops
        /// anything above 65535.
        /// </summary>
        static void U16(byte[] b, int off, int v) { BitConverter.GetBytes((ushort)v).CopyTo(b, off); }
        static void U32(byte[] b, int off, uint v) { BitConverter.GetBytes(v).CopyTo(b, off); }

        // 64-byte event record: type, number, date, fiscal day, then the 50-byte payload from offset 10.
        static byte[] Zdarzenie(int typ, int numer, uint data, int doba)
        {
            // Bytes that are never written stay zero, so a payload left empty reads as all zero.
            byte[] b = new byte[64];
            // Layout: type at byte 0, number at 2–3, KTime date at 4–7 and fiscal day at 8–9, so
            // the payload starts at 10.
            b[0] = (byte)typ; U16(b, 2, numer); U32(b, 4, data); U16(b, 8, doba);
            return b;
        }

        // VAT-change event; the payload is 7 pairs (rate in 1/100 %, features).
        static NFMEventRecord ZmianaVat(int numer, uint data, int doba, params int[] stawki)
        {
            // Type 7 is the record type the test data uses for a VAT change.
            byte[] b = Zdarzenie(7, numer, data, doba);
            // Value i goes to 10 + 2i, so seven pairs (14 values) fill bytes 10–37 and the rest of
            // the 50-byte payload stays zero.
            for (int i = 0; i < stawki.Length; i++) U16(b, 10 + 2 * i, stawki[i]);
            return FMStructs.Deserialize<NFMEventRecord>(b);
        }

        [Fact]
        public void FiscalMemoryDailyRecordIsDecodedAndReported()
        {
            // VAT table: A 23 %, B 8 %, C 5 %, D 0 %, E exempt, F and G not defined (rate, features pairs).
            NFMEventRecord vat = ZmianaVat(2, KT(2024, 3, 1, 8, 0), 11, 2300, 1, 800, 1, 500, 1, 0, 1, 0, 2, 0, 0, 0, 0);

            byte[] d = new byte[1024];                  // one slot of daily.bin
            U16(d, 2, 12);                              // report number
            U32(d, 8, KT(2024, 3, 7, 9, 5));            // first sale
            U32(d, 12, KT(2024, 3, 7, 20, 30));         // last sale
            U32(d, 20, KT(2024, 3, 7, 21, 0));          // printed
            Encoding.ASCII.GetBytes("PLN").CopyTo(d, 160);
            U32(d, 172, 57);                            // printout number
            // The test expects 1 to select the first entry of the VAT list passed to
            // RekordyDobowe, which here holds only vat.
            U16(d, 188, 1);                             // VAT event in force: 1st of the list
            U32(d, 256, 10000); U32(d, 260, 5000);      // net A, B on receipts
            U32(d, 284, 700);                           // exempt total on receipts
            // 2300 + 400 = 2700, printed as 27,00 in the total tax line.
            U32(d, 320, 2300); U32(d, 324, 400); U32(d, 348, 2700);
            U16(d, 384, 4);                             // receipts
            // The 8-byte gross 18400 is 10000 + 5000 net, plus 700 exempt, plus 2700 VAT, and
            // prints as 184,00.
            BitConverter.GetBytes((ulong)18400).CopyTo(d, 400);
            // These 20 bytes are expected to print as 40 hex characters "AB" in a row.
            for (int i = 0; i < 20; i++) d[512 + i] = 0xAB;
            NFMDailyRecord rekord = FMStructs.Deserialize<NFMDailyRecord>(d);

            // The RichTextBox is only an output sink, and its plain Text is what gets checked.
            RichTextBox rtb = new RichTextBox();
            new FMWizualizacja(rtb).RekordyDobowe(new List<NFMDailyRecord> { rekord }, new List<NFMEventRecord> { vat });
            string t = rtb.Text;

            Assert.Contains("RAPORT FISKALNY DOBOWY", t);
            // Report number 12 is expected zero-padded to six digits, as is printout number 57
            // below.
            Assert.Contains("000012", t);
            Assert.Contains("nr wydr.000057", t);
            Assert.Matches(@"Od:\s+07\.03\.2024 09:05", t);
            Assert.Contains("PTU A 23,00 %", t);
            Assert.Contains("E     SP.ZW", t);
            // Net B 5000 in hundredths reads 50,00.
            Assert.Matches(@"SPRZEDAŻ OPOD\. PTU B\s+50,00", t);
            // An exempt rate with no own net total shows the day's exempt total.
            Assert.Matches(@"SPRZEDAŻ ZWOL\. PTU E\s+7,00", t);
            Assert.Matches(@"ŁĄCZNA KWOTA PTU\s+27,00", t);
            Assert.Matches(@"ŁĄCZNA SPRZEDAŻ BRUTTO\s+184,00", t);
            Assert.Matches(@"WALUTA EWIDENCYJNA:\s+PLN", t);
            Assert.Contains("ABABABABABABABABABABABABABABABABABABABAB", t);
        }

        [Fact]
        public void FiscalMemoryEventReportListsAllowedEventsOnly()
        {
            NFMEventRecord vat1 = ZmianaVat(1, KT(2024, 1, 2, 8, 0), 0, 2300, 1);
            NFMEventRecord vat2 = ZmianaVat(2, KT(2024, 3, 1, 8, 0), 11, 2300, 1, 800, 1);
            // Type 8 is a manual date change. Its new and old dates sit at bytes 12 and 16, inside
            // the payload.
            byte[] b = Zdarzenie(8, 1, KT(2024, 3, 5, 12, 0), 14);
            U32(b, 12, KT(2024, 3, 5, 12, 0));          // new date
            U32(b, 16, KT(2024, 3, 5, 11, 0));          // old date
            NFMEventRecord data = FMStructs.Deserialize<NFMEventRecord>(b);
            // A 0x0A event with an empty payload, which the report is expected to leave out.
            NFMEventRecord opozniona = FMStructs.Deserialize<NFMEventRecord>(Zdarzenie(0x0A, 1, KT(2024, 3, 6, 12, 0), 15));

            RichTextBox rtb = new RichTextBox();
            new FMWizualizacja(rtb).RaportZdarzen(new List<NFMEventRecord> { vat1, vat2, data, opozniona }, -1);
            string t = rtb.Text;

            Assert.Contains("RAPORT FISKALNY ZDARZEŃ", t);
            Assert.Contains("ŁĄCZNY", t);
            // The first VAT change (set at fiscalisation) is not listed, the second is.
            Assert.Single(Regex.Matches(t, "Nowe Stawki:"));
            // Only vat2 sets a B rate (800 → 8,00 %), so this line proves the second VAT change
            // was listed.
            Assert.Contains("PTU B  8,00 %", t);
            Assert.Contains("RĘCZNA ZMIANA DATY I CZASU", t);
            // Dates in this report are expected as yyyy-MM-dd HH:mm, unlike the dd.MM.yyyy form of
            // the daily report.
            Assert.Matches(@"z:\s+2024-03-05 11:00", t);
            Assert.Matches(@"na:\s+2024-03-05 12:00", t);
            // 0x0A is not an event of the report.
            Assert.DoesNotContain("EVT_PLNDelayedChange", t);
        }

        // One day of e-documents as the printer's JPK JSON gives it: a receipt, an invoice and the daily report.
        const string DzienJpk = @"{'JPK':{'naglowek':{'wersja':'JPK_KASA_v2-0'},
 'podmiot1':{'NIP':'5250000001','nazwaPod':'Sklep Pod Lipą','adresPod':{'kodPoczt':'00-001','miejsc':'Warszawa','ulica':'Prosta','nrDomu':'1'},'nrUnik':'ABC12345678'},
 'content':[
  {'paragon':{'JPKID':101,'pamiecChr':1,'nrDok':5,'nrParag':3,'nrKasy':'K1','kasjer':'Anna','zakSprzed':'2024-03-07T10:00:00Z',
     'pozycja':[{'towar':{'nazwa':'Chleb','ilosc':'2','jm':'szt','cena':400,'brutto':800,'idStPTU':'C'}},{'towar':{'nazwa':'Kawa','ilosc':'1','jm':'szt','cena':1230,'brutto':1230,'idStPTU':'A'}}],
     'stPTU':[{'id':'A','wart':'2300'},{'id':'C','wart':'500'}],
     'podsum':{'sumaNetto':[{'idStPTU':'A','brutto':1230,'vat':230},{'idStPTU':'C','brutto':800,'vat':38}],'sumaPod':268,'sumaBrutto':2030,'waluta':'PLN'},
     'platnosc':{'forma':'1','wart':2030}}},
  {'faktura':{'JPKID':102,'pamiecChr':1,'nrDok':6,'nrFaPC':'FV/1/2024','nrKasy':'K1','kasjer':'Anna','zakSprzed':'2024-03-07T11:00:00Z','waluta':'PLN',
     'nabywca':{'nazwaNab':'Firma Kupująca','adresNab':'Kraków','NIP':'6760000002'},
     'towar':[{'nazwa':'Papier','ilosc':'10','jm':'ryz','cenaBrutto':2460,'netto':20000,'vat':4600,'brutto':24600,'idStPTU':'A'}],
     'stPTU':[{'id':'A','wart':'2300'}],
     'podsum':{'sumaBrutto':24600,'sumaNetto':[{'idStPTU':'A','netto':20000,'vat':4600}]}}},
  {'rapDob':{'JPKID':103,'pamiecChr':1,'nrDok':7,'nrRap':12,'rozpSprzed':'2024-03-07T10:00:00Z','zakSprzed':'2024-03-07T11:00:00Z','waluta':'PLN',
     'stPTU':[{'id':'A','wart':'2300'},{'id':'C','wart':'500'}],
     'sprzedPar':{'sumaBrutto':2030,'sumaPod':268,'wartWgPTU':[{'idStPTU':'A','netto':1000,'vat':230},{'idStPTU':'C','netto':762,'vat':38}]},
     'sprzedFV':{'sumaBrutto':24600,'sumaPod':4600,'wartWgPTU':[{'idStPTU':'A','netto':20000,'vat':4600}]},
     'podatekNal':4868,'sprzedBrutto':26630,'liczbaPar':1,'liczbaFa':1,'zakRap':'2024-03-07T21:00:00Z','nrKasy':'K1','kasjer':'Anna'}}
 ]}}";

        /// <summary>
        /// Parses DzienJpk again on each call, so every filter step starts from all three documents
        /// (JPKID 101, 102, 103). Filter.Content changes the list it gets by ref.
        /// </summary>
        static List<jpkContent> Dzien()
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<JpkFileObject>(DzienJpk).RepackJPK();
        }

        [Fact]
        public void JpkDayIsRenderedByProtWizualizacja()
        {
            ProtWizualizacja wiz = new ProtWizualizacja(false);
            wiz.CompleteDoc(Newtonsoft.Json.JsonConvert.DeserializeObject<JpkFileObject>(DzienJpk));
            string t = wiz.GetFullString();

            // The shop name is expected once in each of the three rendered documents.
            Assert.Equal(3, Regex.Matches(t, "Sklep Pod Lipą").Count);
            Assert.Contains("PARAGON FISKALNY", t);
            // Price 1230 and gross 1230 print as 12,30, followed by rate id A.
            Assert.Matches(@"Kawa\s+1 szt \* 12,30 12,30 A", t);
            Assert.Matches(@"SUMA PLN\s+20,30", t);
            // The test expects payment form "1" to read Gotówka, with the receipt's 2030.
            Assert.Matches(@"Gotówka\s+20,30", t);
            Assert.Contains("FAKTURA FISKALNA", t);
            Assert.Matches(@"Numer Faktury:\s+FV/1/2024", t);
            // The invoice's netto 20000, vat 4600 and brutto 24600 print as 200,00, 46,00 and
            // 246,00.
            Assert.Matches(@"200,00\s+46,00\s+246,00", t);
            Assert.Contains("NIP: 6760000002", t);
            Assert.Contains("RAPORT DOBOWY", t);
            Assert.Matches(@"Nr doby\s+12", t);
            // sprzedBrutto 26630 = receipt 2030 + invoice 24600.
            Assert.Matches(@"Łączna Sprzedaż Brutto\s+266,30", t);
            // nrUnik is expected after a "PLF" prefix.
            Assert.Contains("PLF ABC12345678", t);
        }

        [Fact]
        public void FilterPicksDocumentsByRangeAndBySearch()
        {
            List<jpkContent> wynik = Dzien();
            // DOC_NR 5..6 matches nrDok 5 (receipt) and 6 (invoice), and drops the report, whose
            // nrDok is 7.
            ProtMem.Request zakres = new ProtMem.Request(ProtMem.JsonIndexType.PASSEDDOCUMENTSLIST, ProtMem.Request.RequestType.DOC_NR, 5, 6);
            SwitchDataBy.Filter.Content(ref zakres, ref wynik);
            Assert.Equal(new long[] { 101, 102 }, wynik.ConvertAll(c => c.JPKID));

            // A day request (invoices by day) keeps the loaded day's documents, whatever their numbers.
            wynik = Dzien();
            // Even with a day range of 12..12, the test expects all three documents to be kept.
            ProtMem.Request doba = new ProtMem.Request(ProtMem.JsonIndexType.INVOICESLIST, ProtMem.Request.RequestType.FISCAL_DAY, 12, 12);
            SwitchDataBy.Filter.Content(ref doba, ref wynik);
            Assert.Equal(new long[] { 101, 102, 103 }, wynik.ConvertAll(c => c.JPKID));

            wynik = Dzien();
            ProtMem.Request szukaj = new ProtMem.Request(ProtMem.JsonIndexType.PASSEDDOCUMENTSLIST, ProtMem.Request.RequestType.ALL);
            szukaj.advSearch = ProtMem.Request.AdvancedSearch.TAX_ITEM;
            // The upper-case "KAWA" still finds the receipt item "Kawa". The invoice's only item,
            // "Papier", does not match.
            szukaj.advParams.searchName = "KAWA";
            SwitchDataBy.Filter.Content(ref szukaj, ref wynik);
            Assert.Equal(new long[] { 101 }, wynik.ConvertAll(c => c.JPKID));
        }

        [Fact]
        public void SumUpJsonTotalsTheDayIntoRtf()
        {
            Simple_Tool.SumUpJson suma = new Simple_Tool.SumUpJson();
            // ParseJson takes an array of JPK files, so the single file is wrapped in brackets.
            suma.ParseJson("[" + DzienJpk + "]");
            // GenerateRaport runs after ParseJson and before GetRtf reads the result.
            suma.GenerateRaport();
            RichTextBox rtb = new RichTextBox();
            rtb.Rtf = suma.GetRtf();
            string t = rtb.Text;

            // The day is summed from its documents (Mono's RTF writer mangles Polish letters, so only ASCII is checked).
            Assert.True(suma.GetResult());
            Assert.Contains("RAPORT DOBOWY", t);
            Assert.Contains("Sklep Pod Lip", t);
            // Day tax 48,68 = receipt 268 + invoice 4600.
            Assert.Matches(@"Kwota PTU\s+48,68", t);
            // Gross 266,30 = 2030 + 24600.
            Assert.Matches(@"Brutto\s+266,30", t);
            Assert.Matches(@"Paragony\s+1\s", t);
            Assert.Matches(@"Faktury\s+1\s", t);
            Assert.Contains("Serwis RAM Restore", t);
        }

        [Fact]
        public void SumUpJsonStopsTheDocumentAtRamClearWhenAsked()
        {
            // Adds an event with type key "01" at 09:00, before the receipt at 10:00, as the first
            // item of content.
            string dzien = DzienJpk.Replace("'content':[", "'content':[{'zdarzenie':{'JPKID':100,'dataCzas':'2024-03-07T09:00:00Z','typ':{'01':{'info':''}}}},");
            Simple_Tool.SumUpJson suma = new Simple_Tool.SumUpJson();
            // Set before ParseJson. With it, the 09:00 event cuts the document, so the later
            // receipt is not counted (Paragony 0).
            suma.breakOnRamClear = true;
            suma.ParseJson("[" + dzien + "]");
            suma.GenerateRaport();
            RichTextBox rtb = new RichTextBox();
            rtb.Rtf = suma.GetRtf();

            Assert.Matches(@"L:\s+1\s", rtb.Text);
            Assert.Matches(@"Paragony\s+0\s", rtb.Text);
        }

        [Fact]
        public void NejCountersRecordIsShownAndAShortOneClearsTheView()
        {
            // 1125 bytes reach the last field at 1124. cOpenDT occupies bytes 1120–1123 as a KTime
            // value.
            byte[] r = new byte[1125];
            U32(r, 8, 42);                              // cRcptClos
            U32(r, 1120, KT(2024, 3, 7, 9, 5));         // cOpenDT
            r[1124] = 1;
            OperacjeNaLini op = new OperacjeNaLini();
            Simple_Tool.MV.NEJCounters.Show(ref op, r);
            Assert.Matches(@"cRcptClos\s+42", op.GetFullString());
            Assert.Matches(@"cOpenDT\s+07-03-2024 09:05", op.GetFullString());

            // A 100-byte buffer is shorter than the record, and the view is expected to end up
            // empty.
            Simple_Tool.MV.NEJCounters.Show(ref op, new byte[100]);
            Assert.Equal("", op.GetFullString());
        }

        [Fact]
        public void EventReportDialogBuildsTheDeviceCommand()
        {
            using (oknoRaportyZdarzen okno = new oknoRaportyZdarzen("OK", "Anuluj"))
            {
                // Index 1, "Numery dób", is the range by day numbers that takes txtNrStart.
                okno.SetComboZakres(new[] { "Wszystkie", "Numery dób", "Daty" });
                // Twenty-two type entries, so index 10 exists. The test expects it to map to
                // date_change in the command.
                okno.SetComboTypy(Enumerable.Range(0, 22).Select(i => "typ " + i).ToArray());
                // The form is shown so its controls exist and respond to selection and
                // PerformClick.
                okno.Show();
                ((ComboBox)okno.Controls.Find("cboZakres", true)[0]).SelectedIndex = 1;
                ((ComboBox)okno.Controls.Find("cboTypZdarzen", true)[0]).SelectedIndex = 10;
                okno.Controls.Find("txtNrStart", true)[0].Text = "5";   // a blank end takes the start
                ((Button)okno.Controls.Find("btnOK", true)[0]).PerformClick();

                // Start 5 appears twice because the blank end number is filled from the start.
                Assert.Equal("ESC MFB U n 5 ESC MFB1 5 ESC MFB2 date_change ESC MFE ", okno.Rozkaz);
            }
        }

        [Fact]
        public void GraphicsWindowShowsEveryImageAsThumbnail()
        {
            // A unique temporary folder keeps test runs from sharing files.
            string katalog = Path.Combine(Path.GetTempPath(), "pchr_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            using (Bitmap bmp = new Bitmap(8, 8)) { bmp.Save(Path.Combine(katalog, "logo.bmp"), ImageFormat.Bmp); bmp.Save(Path.Combine(katalog, "stopka.bmp"), ImageFormat.Bmp); }

            // Names are passed with a leading slash, and the folder holds the files themselves.
            using (oknoGrafikiPM okno = new oknoGrafikiPM(new[] { "/logo.bmp", "/stopka.bmp" }, katalog))
            {
                Control galeria = okno.Controls.OfType<ProtGallery>().Single();
                // Each thumbnail's PictureBox is expected to be named after its file, without the
                // slash, and in the given order.
                Assert.Equal(new[] { "logo.bmp", "stopka.bmp" }, galeria.Controls[0].Controls.OfType<PictureBox>().Select(p => p.Name));
            }
            // Removes the folder and both images after the window has been disposed.
            Directory.Delete(katalog, true);
        }
    }
}
