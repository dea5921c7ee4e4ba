/*
 * Turns a raw block of counter and totalizer bytes into a packed struct and writes it, field by
 * field, into a MemViewer.OperacjeNaLini text buffer. The byte-array Show copies the bytes through
 * unmanaged memory with Deserialize. It then passes the struct to the second Show, which clears
 * the buffer and prints a COUNTERS block of uint counters. A TOTALIZERS block of Int64 totals and
 * their per-VAT-rate arrays follows. A failure during decoding or printing clears the buffer, and
 * KDataIGodzina turns the packed day-open time into readable text through MemViewer.KTime.
 */
namespace Simple_Tool.MV
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// total and electronic journal counters
    /// </summary>
    internal class NEJCounters
    {
        /// <summary>
        /// number of VAT rates
        /// </summary>
        public const int FM_NUMBER_VAT_RATES = 7;

        /// <summary>
        /// Copies the first Marshal.SizeOf(T) bytes of array into a new T and ignores any trailing
        /// bytes. T must be a struct the marshaller can lay out.
        /// </summary>
        public static T Deserialize<T>(byte[] array)
            where T : struct
        {
            // For NEJCountersRecord this is 1125 bytes (see the struct), so the array must hold at
            // least that many.
            int nSize = Marshal.SizeOf(typeof(T));

            // Unmanaged scratch buffer sized exactly to the struct, because PtrToStructure reads
            // from a pointer rather than from a managed array.
            IntPtr ptr = Marshal.AllocHGlobal(nSize);
            try
            {
                // Marshal.Copy throws when array is null or shorter than nSize; the exception
                // passes through the finally block to the caller.
                Marshal.Copy(array, 0, ptr, nSize);

                // The marshaller builds the value from the struct's layout attributes and creates
                // new managed arrays for the ByValArray fields.
                T obj = (T)Marshal.PtrToStructure(ptr, typeof(T));
                return obj;
            }
            finally
            {
                // Freeing in finally releases the buffer whether the copy succeeds or throws.
                Marshal.FreeHGlobal(ptr);
            }
        }
        /// <summary>
        /// Entry point for raw record bytes. The catch takes every exception, whether from a short
        /// array or from the printing overload, and ends with op cleared.
        /// </summary>
        public static void Show(ref MemViewer.OperacjeNaLini op, byte[] record)
        {
            NEJCounters.NEJCountersRecord cnt = new NEJCounters.NEJCountersRecord();
            try
            {
                // The default record above is replaced only when Deserialize returns.
                cnt = NEJCounters.Deserialize<NEJCounters.NEJCountersRecord>(record);
                // Printing happens only when cExcise_v is non-null; otherwise op keeps its
                // previous contents.
                if (cnt.cExcise_v != null)
                    Show(ref op, cnt);
            }
            catch
            {
                // Clearing here also discards any lines the printing overload wrote before it
                // failed.
                op.Clear();
            }
        }

        /// <summary>
        /// Prints each field as a label/value pair built by op.LewoPrawo; the labels are the field
        /// names as text.
        /// </summary>
        public static void Show(ref MemViewer.OperacjeNaLini op, NEJCounters.NEJCountersRecord record)
        {
            // Starting from an empty buffer makes each call replace the previous display instead
            // of appending to it.
            op.Clear();
            op.Line("COUNTERS");
            op.BreakLine('-');
            op.Line(op.LewoPrawo("cRcptOpenItem", record.cRcptOpenItem.ToString()));
            op.Line(op.LewoPrawo("cRcptClos", record.cRcptClos.ToString()));
            op.Line(op.LewoPrawo("cRcptCanc", record.cRcptCanc.ToString()));
            op.Line(op.LewoPrawo("cRcptCancHead", record.cRcptCancHead.ToString()));
            op.Line(op.LewoPrawo("cInvOpen", record.cInvOpen.ToString()));
            op.Line(op.LewoPrawo("cInvOpenItem", record.cInvOpenItem.ToString()));
            op.Line(op.LewoPrawo("cInvClos", record.cInvClos.ToString()));
            op.Line(op.LewoPrawo("cInvCanc", record.cInvCanc.ToString()));
            op.Line(op.LewoPrawo("cInvCancHead", record.cInvCancHead.ToString()));
            op.Line(op.LewoPrawo("cRfndOpen", record.cRfndOpen.ToString()));
            op.Line(op.LewoPrawo("cRfndOpenItem", record.cRfndOpenItem.ToString()));
            op.Line(op.LewoPrawo("cRfndClos", record.cRfndClos.ToString()));
            op.Line(op.LewoPrawo("cRfndCanc", record.cRfndCanc.ToString()));
            op.Line(op.LewoPrawo("cRfndCancHead", record.cRfndCancHead.ToString()));
            op.Line(op.LewoPrawo("cErrSendDoc", record.cErrSendDoc.ToString()));
            op.Line(op.LewoPrawo("cPrintout", record.cPrintout.ToString()));
            op.Line(op.LewoPrawo("cPrintoutAsync", record.cPrintoutAsync.ToString()));
            op.Line(op.LewoPrawo("cPrintoutFis", record.cPrintoutFis.ToString()));
            op.Line(op.LewoPrawo("cPrintoutNFis", record.cPrintoutNFis.ToString()));
            op.Line(op.LewoPrawo("cRcptItemLines", record.cRcptItemLines.ToString()));
            op.Line(op.LewoPrawo("cRfndItemLines", record.cRfndItemLines.ToString()));
            op.Line(op.LewoPrawo("cItemDBChanges", record.cItemDBChanges.ToString()));
            // GranPrintout is shown under the label sCtrGrn.cPrintout.
            op.Line(op.LewoPrawo("sCtrGrn.cPrintout", record.GranPrintout.ToString()));

            // One blank line separates the COUNTERS and TOTALIZERS sections.
            op.SkipLines(1);
            op.Line("TOTALIZERS");
            op.BreakLine('-');
            op.Line(op.LewoPrawo("cTot", record.cTot.ToString()));
            // Each per-rate array prints a header with its length, then one row per rate labelled
            // 0..6. The loops read FM_NUMBER_VAT_RATES elements, the same count as every array's
            // SizeConst.
            op.Line("cTot_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cTot_v[i].ToString()));
            op.Line(op.LewoPrawo("cExcise", record.cExcise.ToString()));
            op.Line("cExcise_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cExcise_v[i].ToString()));
            op.Line(op.LewoPrawo("cTotCanc", record.cTotCanc.ToString()));
            op.Line("cTotCanc_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cTotCanc_v[i].ToString()));
            op.Line(op.LewoPrawo("cVat", record.cVat.ToString()));
            op.Line("cVat_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cVat_v[i].ToString()));
            op.Line(op.LewoPrawo("cRounding", record.cRounding.ToString()));
            op.Line(op.LewoPrawo("cRcptTot", record.cRcptTot.ToString()));
            op.Line("cRcptTot_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cRcptTot_v[i].ToString()));
            op.Line(op.LewoPrawo("cRcptTotCanc", record.cRcptTotCanc.ToString()));
            op.Line("cRcptTotCanc_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cRcptTotCanc_v[i].ToString()));
            op.Line(op.LewoPrawo("cRcptVat", record.cRcptVat.ToString()));
            op.Line("cRcptVat_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cRcptVat_v[i].ToString()));
            // The receipt, invoice and refund excise arrays are printed without a scalar line, as
            // the struct has no scalar field for them.
            op.Line("cRcptExcise_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cRcptExcise_v[i].ToString()));
            op.Line(op.LewoPrawo("cInvTot", record.cInvTot.ToString()));
            op.Line("cInvTot_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cInvTot_v[i].ToString()));
            op.Line(op.LewoPrawo("cInvTotCanc", record.cInvTotCanc.ToString()));
            op.Line("cInvTotCanc_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cInvTotCanc_v[i].ToString()));
            op.Line(op.LewoPrawo("cInvVat", record.cInvVat.ToString()));
            op.Line("cInvVat_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cInvVat_v[i].ToString()));
            op.Line("cInvExcise_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cInvExcise_v[i].ToString()));
            op.Line(op.LewoPrawo("cRfndTot", record.cRfndTot.ToString()));
            op.Line("cRfndTot_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cRfndTot_v[i].ToString()));
            op.Line(op.LewoPrawo("cRfndTotCanc", record.cRfndTotCanc.ToString()));
            op.Line("cRfndTotCanc_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cRfndTotCanc_v[i].ToString()));
            op.Line(op.LewoPrawo("cRfndVat", record.cRfndVat.ToString()));
            op.Line("cRfndVat_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cRfndVat_v[i].ToString()));
            op.Line("cRfndExcise_v[" + FM_NUMBER_VAT_RATES + "]");
            for (int i = 0; i < FM_NUMBER_VAT_RATES; i++)
                op.Line(op.LewoPrawo(i.ToString(), record.cRfndExcise_v[i].ToString()));
            op.Line(op.LewoPrawo("cRcptRest", record.cRcptRest.ToString()));
            op.Line(op.LewoPrawo("cRfndRest", record.cRfndRest.ToString()));
            // cOpenDT appears twice under the same label: first as the raw uint, then decoded by
            // KDataIGodzina with '-' as separator.
            op.Line("Day Open Time");
            op.Line(op.LewoPrawo("cOpenDT", record.cOpenDT.ToString()));
            op.Line(op.LewoPrawo("cOpenDT", KDataIGodzina(record.cOpenDT, '-')));
            op.Line(op.LewoPrawo("bDayOpened", record.bDayOpened.ToString()));
        }
        /// <summary>
        /// Metoda zamienia zapisany czas na tekst
        /// np. 31-10-2013 12:58
        /// </summary>
        /// <param name="spacerChar">Wartość dzielnika. Dodawany do dat po między (dzień<>miesiąc<>rok)</param>
        /// <param name="second">Wartość true dodaje sekundy na końcu godziny</param>
        public static string KDataIGodzina(uint data, char spacerChar, bool second = false)
        {
            // KTime splits the uint into calendar fields; this method only formats them.
            MemViewer.KTime tr = new MemViewer.KTime(data);
            int rok = tr.year;
            int mies = tr.month;
            int dzien = tr.day;
            int godz = tr.hour;
            int min = tr.minute;
            int sec = tr.second;
            // D2 pads day, month, hour and minute to two digits, and D4 pads the year to four. For
            // values within those widths the result always has the same length: 2+1+2+1+4 date
            // characters, a space and 5 for the time, 16 in all.
            string tekst = dzien.ToString("D2") + spacerChar + mies.ToString("D2") + spacerChar + rok.ToString("D4") + ' ' + godz.ToString("D2") + ':' + min.ToString("D2");
            // Seconds are appended only on request, which makes 19 characters; the default call
            // stops at minutes.
            if (second)
                tekst += ':' + sec.ToString("D2");

            return tekst;
        }
        /// <summary>
        /// Sequential layout with Pack = 1 places the fields back to back in declaration order with
        /// no padding. That gives 24 uint counters (96 bytes), 16 Int64 totals (128), 16 arrays of
        /// 7 Int64 (896), cOpenDT (4) and bDayOpened (1): 1125 bytes in all. Reordering, adding or
        /// resizing a field shifts every later offset and changes what Deserialize reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NEJCountersRecord
        {
            /// <summary>
            /// Offset 0; each following uint counter sits 4 bytes further on.
            /// </summary>
            public uint cRcptOpen;

            /// <summary>
            /// 0x130001U #define FM_TAG_cRcptOpenItem
            /// </summary>
            public uint cRcptOpenItem;

            /// <summary>
            /// 0x130002U #define FM_TAG_cRcptClos
            /// </summary>
            public uint cRcptClos;

            /// <summary>
            /// 0x130003U #define FM_TAG_cRcptCanc
            /// </summary>
            public uint cRcptCanc;

            /// <summary>
            /// 0x130004U #define FM_TAG_cRcptCancHead
            /// </summary>
            public uint cRcptCancHead;

            /// <summary>
            /// 0x130005U #define FM_TAG_cInvOpen
            /// </summary>
            public uint cInvOpen;

            /// <summary>
            /// 0x130006U #define FM_TAG_cInvOpenItem
            /// </summary>
            public uint cInvOpenItem;
            /// <summary>
            /// Offset 28; the counters through cItemDBChanges continue in 4-byte steps.
            /// </summary>
            public uint cInvClos;
            public uint cInvCanc;
            public uint cInvCancHead;
            public uint cRfndOpen;
            public uint cRfndOpenItem;
            public uint cRfndClos;
            public uint cRfndCanc;
            public uint cRfndCancHead;
            public uint cErrSendDoc;
            public uint cPrintout;
            public uint cPrintoutAsync;
            public uint cPrintoutFis;
            public uint cPrintoutNFis;
            public uint cRcptItemLines;
            public uint cRfndItemLines;
            /// <summary>
            /// Offset 88, with GranPrintout at 92. The first Int64, cTot, therefore starts at 96,
            /// and cTot_v occupies offsets 104 to 159.
            /// </summary>
            public uint cItemDBChanges;

            /// <summary>
            /// 0x130101U #define FM_TAG_sCntrGrnPrint_cPrintout
            /// </summary>
            public uint GranPrintout;

            /// <summary>
            /// maszyna wylicza sumę wszystkich sprzedaży i rabatów
            /// 0x130064U #define FM_TAG_cTot
            /// </summary>
            public Int64 cTot;

            /// <summary>
            /// maszyna wylicza sumę wszystkich sprzedaży i rabatów oddzilenie dla
            /// każdej stawki VAT (7 tagów)
            /// 0x130065U #define FM_TAG_cTot_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cTot_v;

            /// <summary>
            /// 0x13006CU #define FM_TAG_cExcise
            /// </summary>
            public Int64 cExcise;

            /// <summary>
            /// 0x13006DU #define FM_TAG_cExcise_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cExcise_v;

            /// <summary>
            /// 0x130068U #define FM_TAG_cTotCanc
            /// </summary>
            public Int64 cTotCanc;

            /// <summary>
            /// 0x130069U #define FM_TAG_cTotCanc_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cTotCanc_v;

            /// <summary>
            /// 0x13006AU #define FM_TAG_cVat
            /// </summary>
            public Int64 cVat;

            /// <summary>
            /// 0x13006BU #define FM_TAG_cVat_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cVat_v;

            /// <summary>
            /// 0x130072U #define FM_TAG_cRounding
            /// </summary>
            public Int64 cRounding;

            /// <summary>
            /// 0x130078U #define FM_TAG_cRcptTot
            /// </summary>
            public Int64 cRcptTot;

            /// <summary>
            /// 0x130079U #define FM_TAG_cRcptTot_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cRcptTot_v;

            /// <summary>
            /// 0x13007AU #define FM_TAG_cRcptTotCanc
            /// </summary>
            public Int64 cRcptTotCanc;

            /// <summary>
            /// 0x13007BU #define FM_TAG_cRcptTotCanc_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cRcptTotCanc_v;

            /// <summary>
            /// wartosci VAT z paragonow
            /// 0x13007CU #define FM_TAG_cRcptVat
            /// </summary>
            public Int64 cRcptVat;

            /// <summary>
            /// 0x13007DU #define FM_TAG_cRcptVat_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cRcptVat_v;

            /// <summary>
            /// 0x13007FU #define FM_TAG_cRcptExcise_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cRcptExcise_v;

            /// <summary>
            /// 0x13008CU #define FM_TAG_cInvTot
            /// </summary>
            public Int64 cInvTot;

            /// <summary>
            /// 0x13008DU #define FM_TAG_cInvTot_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cInvTot_v;

            /// <summary>
            /// 0x13008EU #define FM_TAG_cInvTotCanc
            /// </summary>
            public Int64 cInvTotCanc;

            /// <summary>
            /// 0x13008FU #define FM_TAG_cInvTotCanc_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cInvTotCanc_v;

            /// <summary>
            /// 0x130090U #define FM_TAG_cInvVat
            /// </summary>
            public Int64 cInvVat;

            /// <summary>
            /// 0x130091U #define FM_TAG_cInvVat_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cInvVat_v;

            /// <summary>
            /// 0x130093U #define FM_TAG_cInvExcise_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cInvExcise_v;

            /// <summary>
            /// 0x130096U #define FM_TAG_cRfndTot
            /// </summary>
            public Int64 cRfndTot;

            /// <summary>
            /// 0x130097U #define FM_TAG_cRfndTot_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cRfndTot_v;

            /// <summary>
            /// 0x130098U #define FM_TAG_cRfndTotCanc
            /// </summary>
            public Int64 cRfndTotCanc;

            /// <summary>
            /// 0x130099U #define FM_TAG_cRfndTotCanc_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cRfndTotCanc_v;

            /// <summary>
            /// 0x13009AU #define FM_TAG_cRfndVat
            /// </summary>
            public Int64 cRfndVat;

            /// <summary>
            /// 0x13009BU #define FM_TAG_cRfndVat_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cRfndVat_v;

            /// <summary>
            /// 0x13009DU #define FM_TAG_cRfndExcise_v
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public Int64[] cRfndExcise_v;

            /// <summary>
            /// 0x1300A0U #define FM_TAG_cRcptRest
            /// </summary>
            public Int64 cRcptRest;

            /// <summary>
            /// 0x1300A1U #define FM_TAG_cRfndRest
            /// </summary>
            public Int64 cRfndRest;

            /// <summary>
            /// 0x130102U #define FM_TAG_cOpenDT
            /// </summary>
            public uint cOpenDT;

            /// <summary>
            /// 0x130103U #define FM_TAG_bDayOpened
            /// </summary>
            public byte bDayOpened;
        }
    }
}
