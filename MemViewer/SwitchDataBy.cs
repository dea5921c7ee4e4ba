/*
 * Turns the range a user picks in a selection window into a ProtMem.Request and a list of day
 * numbers to load, and later narrows the loaded jpkContent entries to that same request. Zdarzenia
 * and PchrSelect read the window's Zakres string, fill requestData and append matching DayNo
 * values from the global index. PchrSelect can also set advanced search fields. Filter.Content
 * runs after loading and reads the same requestData. It filters doWizualizacji by range, then by
 * EventType, then by advSearch, and each stage replaces the list. Non-numeric range input only
 * sets statusText and leaves requestData and the day list unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace MemViewer
{
    /// <summary>
    /// Holds only static helpers. Its methods share no state of their own; everything flows through
    /// the ref request object and the lists the caller passes in.
    /// </summary>
    public static class SwitchDataBy
    {
        /// <summary>
        /// Fills requestData and globalIndeksy for the event and report window. globalIndeksy is
        /// only appended to, never cleared, so a caller that reuses a list keeps its old day
        /// numbers and may get duplicates. The index scans stop at the first entry past the range,
        /// so they give the same result as a full scan only when protGlobalIndex is in ascending
        /// order.
        /// </summary>
        public static void Zdarzenia(oknoRaportyZdarzen dataWindow, List<ProtMem.GlobalIndexFile> protGlobalIndex, ref List<int> globalIndeksy, ref ProtMem.Request requestData, ref string statusText)
        {
            // Zakres is compared as an exact string. Any value not listed falls to default and
            // changes nothing, including statusText.
            switch(dataWindow.Zakres)
            {
                case "all":
                    // In the all branch every index entry is requested, with no range fields set
                    // on requestData.
                    requestData.Type = ProtMem.Request.RequestType.ALL;
                    foreach (ProtMem.GlobalIndexFile doba in protGlobalIndex)
                    {
                        globalIndeksy.Add(doba.Doba.DayNo);
                    }

                    break;
                case "numery":
                    // These locals belong to the whole switch block. The jpkid branch below reuses
                    // them, which compiles because TryParse assigns them through out before they
                    // are read.
                    int idx, idy;
                    // Both bounds must parse, otherwise only statusText is set. The order of the
                    // bounds is not checked: with 5 and 3, days 1 to 3 fail the range test, day 4
                    // triggers the break, and the request type is set but no days are added.
                    if (int.TryParse(dataWindow.NrStart, out idx) && int.TryParse(dataWindow.NrKoniec, out idy))//prawidłowe dane wejściowe
                    {
                        requestData.Type = ProtMem.Request.RequestType.FISCAL_DAY;
                        requestData.FiskalDayStart = idx;
                        requestData.FiskalDayEnd = idy;

                        foreach (var item in protGlobalIndex)//lista indeksów się musi pokrywać z FiskalDay
                        {
                            // Both bounds are inclusive. For the range 3 to 5 over days 1 to 10,
                            // the loop adds 3, 4 and 5, then stops at 6.
                            if (item.Doba.DayNo >= idx && item.Doba.DayNo <= idy)
                            {
                                globalIndeksy.Add(item.Doba.DayNo);
                            }
                            else if (item.Doba.DayNo > idy)
                            {
                                break;//nie szukaj dalej
                            }
                        }
                    }
                    else statusText = "Błędny Parametr";
                    break;
                case "daty":
                    requestData.Type = ProtMem.Request.RequestType.DATE;
                    requestData.StartDate = dataWindow.DataStart;
                    requestData.EndDate = dataWindow.DataKoniec;

                    // The window dates are converted to UTC before they are compared with the
                    // index's DateFrom and DateTo. requestData keeps the unconverted values that
                    // Filter.Content later compares with each entry's date.
                    var Ad = dataWindow.DataStart.ToUniversalTime();
                    var Ak = dataWindow.DataKoniec.ToUniversalTime();

                    foreach (var item in protGlobalIndex)
                    {
                        // A day is taken if the range start falls inside it, the range end falls
                        // inside it, or the day's end lies within the range. A day that lies
                        // wholly inside the range is caught by the third test. A day that ends
                        // exactly at the range start is caught by the first test.
                        if ((Ad >= item.Doba.DateFrom && Ad <= item.Doba.DateTo) || (Ak >= item.Doba.DateFrom && Ak <= item.Doba.DateTo) || (item.Doba.DateTo >= Ad && item.Doba.DateTo <= Ak))
                        {//jedno z nich musi się zawierać w danej dobie
                            globalIndeksy.Add(item.Doba.DayNo);
                        }
                        else if (item.Doba.DateTo > requestData.EndDate)
                        {
                            break;//nie szukaj dalej
                        }
                    }
                    break;
                case "jpkid":
                    // This branch works like the numery branch but on JPK ids, parsed here as int.
                    // The PchrSelect variant parses them as long.
                    if (int.TryParse(dataWindow.JpkIdStart, out idx) && int.TryParse(dataWindow.JpkIdKoniec, out idy))
                    {
                        requestData.Type = ProtMem.Request.RequestType.JPKID;
                        requestData.JPKIDFrom = idx;
                        requestData.JPKIDTo = idy;

                        foreach (var item in protGlobalIndex)
                        {
                            // The overlap tests mirror the date branch. For the ids 150 to 260 and
                            // a day covering 100 to 200, the first test matches. A day covering
                            // 210 to 250 is matched by the third test.
                            if ((idx >= item.Doba.JPKIDFrom && idx <= item.Doba.JPKIDTo) || (idy >= item.Doba.JPKIDFrom && idy <= item.Doba.JPKIDTo) || (item.Doba.JPKIDFrom >= idx && item.Doba.JPKIDTo <= idy))
                            {//jedno z nich musi się zawierać w danej dobie
                                globalIndeksy.Add(item.Doba.DayNo);
                            }
                            else if (item.Doba.JPKIDTo > idy)
                            {
                                break;//nie szukaj dalej
                            }
                        }
                    }
                    else statusText = "Błędny Parametr";
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// This is the receipt and invoice counterpart of Zdarzenia. The numery branch depends on
        /// requestData.JsonType, so JsonType must be set before the call. JPK ids are parsed as
        /// long, and an optional advanced search filter is configured at the end.
        /// </summary>
        public static void PchrSelect(oknoPchrSelect dataWindow, List<ProtMem.GlobalIndexFile> protGlobalIndex, ref List<int> globalIndeksy, ref ProtMem.Request requestData, ref string statusText)
        {
            switch (dataWindow.Zakres)
            {
                case "all":
                    requestData.Type = ProtMem.Request.RequestType.ALL;
                    foreach (ProtMem.GlobalIndexFile doba in protGlobalIndex)
                    {
                        globalIndeksy.Add(doba.Doba.DayNo);
                    }

                    break;
                case "numery":
                    int idx, idy;
                    if (int.TryParse(dataWindow.NrStart, out idx) && int.TryParse(dataWindow.NrKoniec, out idy))//prawidłowe dane wejściowe
                    {
                        // For invoice lists the numbers are treated as fiscal day numbers, the
                        // same way Zdarzenia treats them, so only days inside the range are
                        // loaded.
                        if (requestData.JsonType == ProtMem.JsonIndexType.INVOICESLIST || requestData.JsonType == ProtMem.JsonIndexType.INVOICESLIST_FULL)
                        {//faktury
                            requestData.Type = ProtMem.Request.RequestType.FISCAL_DAY;
                            requestData.FiskalDayStart = idx;
                            requestData.FiskalDayEnd = idy;

                            foreach (var item in protGlobalIndex)//lista indeksów się musi pokrywać z FiskalDay
                            {
                                if (item.Doba.DayNo >= idx && item.Doba.DayNo <= idy)
                                {
                                    globalIndeksy.Add(item.Doba.DayNo);
                                }
                                else if (item.Doba.DayNo > idy)
                                {
                                    break;//nie szukaj dalej
                                }
                            }
                        }
                        else//paragony
                        {
                            // For any other JsonType the numbers are document numbers, which the
                            // global index cannot map to days. Every day is therefore requested,
                            // and the DOC_NR case of Filter.Content later keeps only entries whose
                            // Numer falls in the range.
                            requestData.Type = ProtMem.Request.RequestType.DOC_NR;
                            requestData.DocNrFrom = idx;
                            requestData.DocNrTo = idy;

                            foreach (var item in protGlobalIndex)
                            {
                                globalIndeksy.Add(item.Doba.DayNo);
                            }
                        }
                    }
                    else statusText = "Błędny Parametr";
                    break;
                case "daty":
                    requestData.Type = ProtMem.Request.RequestType.DATE;
                    requestData.StartDate = dataWindow.DataStart;
                    requestData.EndDate = dataWindow.DataKoniec;

                    var Ad = dataWindow.DataStart.ToUniversalTime();
                    var Ak = dataWindow.DataKoniec.ToUniversalTime();

                    foreach (var item in protGlobalIndex)
                    {
                        if ((Ad >= item.Doba.DateFrom && Ad <= item.Doba.DateTo) || (Ak >= item.Doba.DateFrom && Ak <= item.Doba.DateTo) || (item.Doba.DateTo >= Ad && item.Doba.DateTo <= Ak))
                        {//jedno z nich musi się zawierać w danej dobie
                            globalIndeksy.Add(item.Doba.DayNo);
                        }
                        else if (item.Doba.DateTo > requestData.EndDate)
                        {
                            break;//nie szukaj dalej
                        }
                    }
                    break;
                case "jpkid":
                    // Parsing as long accepts ids beyond the int range. They are stored in
                    // JPKIDFrom and JPKIDTo, which Filter.Content compares with each entry's
                    // JPKID.
                    long jpkidS, jpkidK;
                    if (long.TryParse(dataWindow.JpkIdStart, out jpkidS) && long.TryParse(dataWindow.JpkIdKoniec, out jpkidK))
                    {
                        requestData.Type = ProtMem.Request.RequestType.JPKID;
                        requestData.JPKIDFrom = jpkidS;
                        requestData.JPKIDTo = jpkidK;

                        foreach (var item in protGlobalIndex)
                        {
                            if ((jpkidS >= item.Doba.JPKIDFrom && jpkidS <= item.Doba.JPKIDTo) || (jpkidK >= item.Doba.JPKIDFrom && jpkidK <= item.Doba.JPKIDTo) || (item.Doba.JPKIDFrom >= jpkidS && item.Doba.JPKIDTo <= jpkidK))
                            {//jedno z nich musi się zawierać w danej dobie
                                globalIndeksy.Add(item.Doba.DayNo);
                            }
                            else if (item.Doba.JPKIDTo > jpkidK)
                            {
                                break;//nie szukaj dalej
                            }
                        }
                    }
                    else statusText = "Błędny Parametr";
                    break;
                default:
                    break;
            }

            // The search filter is applied after the range switch and even when range parsing
            // failed. Only the passed and corrected document list types get it. For any other
            // JsonType, advSearch keeps whatever value it already had.
            if (dataWindow.Wyszukiwanie)
            {
                //ustawienia filtra
                if (requestData.JsonType == ProtMem.JsonIndexType.PASSEDDOCUMENTSLIST || requestData.JsonType == ProtMem.JsonIndexType.PASSEDDOCUMENTSLIST_FULL ||
                requestData.JsonType == ProtMem.JsonIndexType.CORRECTEDDOCUMENTSLIST || requestData.JsonType == ProtMem.JsonIndexType.CORRECTEDDOCUMENTSLIST_FULL)
                    switch (dataWindow.SzukajSelectedIndex)
                    {
                        // The selected index picks one search kind: 0 is tax rate, 1 is item name
                        // and 2 is buyer NIP. Any other index leaves advSearch and advParams as
                        // they were.
                        case 0:
                            requestData.advSearch = ProtMem.Request.AdvancedSearch.TAX_RATE;
                            requestData.advParams.searchRate = dataWindow.SzukajStawkaId;
                            break;
                        case 1:
                            requestData.advSearch = ProtMem.Request.AdvancedSearch.TAX_ITEM;
                            requestData.advParams.searchName = dataWindow.SzukajNazwa;
                            break;
                        case 2:
                            requestData.advSearch = ProtMem.Request.AdvancedSearch.NIP;
                            requestData.advParams.searchNIP = dataWindow.SzukajNIP;
                            break;
                    }
            }
        }

        /// <summary>
        /// Filtrowanie wyszukiwania w jsonContent
        /// </summary>
        public static class Filter
        {
            /// <summary>
            /// Narrows the loaded entries in three stages: by the request range type, by event
            /// type, and by advanced search. Each stage builds a new list and points the caller's
            /// doWizualizacji at it, so the list the caller passed in is not modified, and the
            /// stages only remove entries.
            /// </summary>
            public static void Content(ref ProtMem.Request requestData, ref List<jpkContent> doWizualizacji)
            {
                // This starting list is replaced inside each case. With Type ALL, or any type
                // without a case, the range stage keeps every entry.
                List<jpkContent> pozostawione = new List<jpkContent>();

                switch (requestData.Type)
                {
                    case ProtMem.Request.RequestType.JPKID:
                        pozostawione = new List<jpkContent>();
                        foreach (var item in doWizualizacji)
                        {
                            // Both bounds are inclusive, matching the JPKID range stored by the
                            // selection methods.
                            if (item.JPKID >= requestData.JPKIDFrom && item.JPKID <= requestData.JPKIDTo) pozostawione.Add(item);
                        }
                        doWizualizacji = pozostawione;
                        break;
                    case ProtMem.Request.RequestType.FISCAL_DAY:
                        pozostawione = new List<jpkContent>();
                        foreach (var item in doWizualizacji)
                        {
                            // Only the requested days were loaded. Events and daily reports carry
                            // a day number in Numer and are matched against the range; other
                            // documents carry their document number there and are all kept.
                            if ((item.zdarzenie == null && item.rapDob == null) || (item.Numer >= requestData.FiskalDayStart && item.Numer <= requestData.FiskalDayEnd)) pozostawione.Add(item);
                        }
                        doWizualizacji = pozostawione;
                        break;
                    // This is the second half of the receipt number search: the selection methods
                    // loaded every day, and only entries whose Numer lies between DocNrFrom and
                    // DocNrTo survive.
                    case ProtMem.Request.RequestType.DOC_NR:
                        pozostawione = new List<jpkContent>();
                        foreach (var item in doWizualizacji)
                        {
                            if (item.Numer >= requestData.DocNrFrom && item.Numer <= requestData.DocNrTo) pozostawione.Add(item);
                        }
                        doWizualizacji = pozostawione;
                        break;
                    case ProtMem.Request.RequestType.DATE:
                        pozostawione = new List<jpkContent>();
                        foreach (var item in doWizualizacji)
                        {
                            // DATALOCAL is used when it holds a real value. DateTime.MinValue
                            // marks it as unset, in which case DATA is compared instead. Both are
                            // checked against the dates as the window gave them, without the UTC
                            // conversion used for day selection.
                            if (item.DATALOCAL != DateTime.MinValue)
                            {
                                if (item.DATALOCAL >= requestData.StartDate && item.DATALOCAL <= requestData.EndDate) pozostawione.Add(item);
                            }
                            else if (item.DATA >= requestData.StartDate && item.DATA <= requestData.EndDate) pozostawione.Add(item);
                        }
                        doWizualizacji = pozostawione;
                        break;
                    default:
                        break;
                }
                //jpkContent dla zdarzeń
                if (requestData.EventType != -1)
                {
                    pozostawione = new List<jpkContent>();
                    EventTypes(doWizualizacji, out pozostawione, requestData.EventType);
                    doWizualizacji = pozostawione;
                }
                //jpkContent dla wyszukiwania zaawansowanego
                switch (requestData.advSearch)
                {
                    case ProtMem.Request.AdvancedSearch.NIP:
                        pozostawione = new List<jpkContent>();
                        Nip(doWizualizacji, out pozostawione, requestData.advParams.searchNIP);
                        doWizualizacji = pozostawione;
                        break;
                    case ProtMem.Request.AdvancedSearch.TAX_ITEM:
                        pozostawione = new List<jpkContent>();
                        Names(doWizualizacji, out pozostawione, requestData.advParams.searchName);
                        doWizualizacji = pozostawione;
                        break;
                    case ProtMem.Request.AdvancedSearch.TAX_RATE:
                        pozostawione = new List<jpkContent>();
                        Rates(doWizualizacji, out pozostawione, requestData.advParams.searchRate);
                        doWizualizacji = pozostawione;
                        break;
                }
            }
            /// <summary>
            /// pokazuj tylko zdarzenia o konkretnych typach
            /// </summary>
            public static void EventTypes(List<jpkContent> source, out List<jpkContent> result, int eventType)
            {
                // Keeps only entries of the requested event kind. The case value does not equal
                // the suffix of the typ member it checks, for example 17 checks _13 and 23 checks
                // _17. An unlisted code yields an empty list, while -1 returns the source list
                // itself rather than a copy.
                List<jpkContent> final = new List<jpkContent>();
                switch (eventType)
                {
                    // Returning source here hands back the same list object, so the caller's list
                    // and the result are one instance.
                    case -1:
                        final = source;
                        break;
                    case 6:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._06 != null) final.Add(item);
                        }
                        break;
                    // Codes 18 and 19 both read the _14 member and differ only by its tryb value,
                    // 1 or 2. An entry with any other tryb matches neither code.
                    case 18:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._14 != null)
                                    if (item.zdarzenie.typ._14.tryb == 1) final.Add(item);
                        }
                        break;
                    case 19:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._14 != null)
                                    if (item.zdarzenie.typ._14.tryb == 2) final.Add(item);
                        }
                        break;
                    case 4:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._04 != null) final.Add(item);
                        }
                        break;
                    case 2:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._02 != null) final.Add(item);
                        }
                        break;
                    case 1:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._01 != null) final.Add(item);
                        }
                        break;
                    case 5:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._05 != null) final.Add(item);
                        }
                        break;
                    case 3:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._03 != null) final.Add(item);
                        }
                        break;
                    case 17:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._13 != null) final.Add(item);
                        }
                        break;
                    case 8:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._08 != null) final.Add(item);
                        }
                        break;
                    case 20:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._15 != null) final.Add(item);
                        }
                        break;
                    case 23:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._17 != null) final.Add(item);
                        }
                        break;
                    case 11:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._10 != null) final.Add(item);
                        }
                        break;
                    case 24:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._19 != null) final.Add(item);
                        }
                        break;
                    case 21:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._16 != null) final.Add(item);
                        }
                        break;
                    case 22:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._11 != null) final.Add(item);
                        }
                        break;
                    case 16:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._12 != null) final.Add(item);
                        }
                        break;
                    case 9:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._09 != null) final.Add(item);
                        }
                        break;
                    case 14:
                        foreach (jpkContent item in source)
                        {
                            // Code 14 is the one case that does not read zdarzenie. It keeps
                            // entries that carry an rapFisk object instead.
                            if (item.rapFisk != null) final.Add(item);
                        }
                        break;
                    case 27:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._18 != null) final.Add(item);
                        }
                        break;
                    case 7:
                        foreach (jpkContent item in source)
                        {
                            if (item.zdarzenie != null)
                                if (item.zdarzenie.typ._07 != null) final.Add(item);
                        }
                        break;
                }
                // The out parameter is assigned on every path, including the empty result for
                // unknown codes.
                result = final;
            }
            /// <summary>
            ///filtrowanie taryf
            /// </summary>
            public static void Rates(List<jpkContent> source, out List<jpkContent> result, int rateIndex)
            {
                // Keeps receipts and invoices that have at least one line with the chosen tax rate
                // id. The four document sections are checked independently, so an entry that
                // matches in more than one section is added more than once.
                List<jpkContent> final = new List<jpkContent>();

                // -1 means any rate, so the source list is returned as is.
                if (rateIndex == -1)
                {
                    result = source;
                    return;
                }
                string idStawki;

                idStawki = "";
                // The index maps to a letter by adding the ASCII code of A: 0 gives "A", 2 gives
                // "C", 6 gives "G". Index 7 is replaced by "ND".
                if (rateIndex != 7)
                    idStawki += (char)(rateIndex + 65);
                else idStawki = "ND";

                foreach (jpkContent item in source)
                {
                    //sprzedaż
                    if (item.paragon != null && item.paragon.pozycja != null)
                    {
                        // Receipt lines without a towar are skipped. The rate id is upper-cased
                        // before comparison, so "c" matches index 2.
                        var temp = item.paragon.pozycja.Where(st => st.towar != null).ToList();
                        if (temp.Exists(st => st.towar.idStPTU.ToUpperInvariant() == idStawki))
                        {
                            final.Add(item);
                        }
                    }
                    if (item.paragAnul != null && item.paragAnul.pozycja != null)
                    {
                        var temp = item.paragAnul.pozycja.Where(st => st.towar != null).ToList();
                        if (temp.Exists(st => st.towar.idStPTU.ToUpperInvariant() == idStawki))
                        {
                            final.Add(item);
                        }
                    }
                    //faktury
                    if (item.faktura != null && item.faktura.towar != null)
                    {
                        // On invoices the lines themselves carry idStPTU, and lines where it is
                        // null are dropped before the comparison.
                        var temp = item.faktura.towar.Where(st => st.idStPTU != null).ToList();
                        if (temp.Exists(st => st.idStPTU.ToUpperInvariant() == idStawki))
                        {
                            final.Add(item);
                        }
                    }
                    // Cancelled invoices are checked the same way as regular invoices.
                    if (item.faAnul != null && item.faAnul.towar != null)
                    {
                        var temp = item.faAnul.towar.Where(st => st.idStPTU != null).ToList();
                        if (temp.Exists(st => st.idStPTU.ToUpperInvariant() == idStawki))
                        {
                            final.Add(item);
                        }
                    }
                }

                result = final;
            }
            /// <summary>
            /// filttuj nazwy towarów w paragonach/fakturach
            /// </summary>
            public static void Names(List<jpkContent> source, out List<jpkContent> result, string targetName)
            {
                // Keeps receipts and invoices with at least one line whose name contains
                // targetName, ignoring case. For example, "mleko" matches "Mleko 2%". As in Rates,
                // an entry matching in several sections is added once per section.
                List<jpkContent> final = new List<jpkContent>();
                // An empty search string means no name filter, and the source list instance is
                // returned.
                if (targetName == "")//szukaj wszystko
                {
                    result = source;
                    return;
                }
                foreach (var item in source)
                {
                    if (item.paragon != null && item.paragon.pozycja != null)
                    {
                        // Lowering both sides turns the match into a case-insensitive substring
                        // test. Receipt lines are limited to those with a towar.
                        var temp = item.paragon.pozycja.Where(st => st.towar != null).ToList();//nie interesuje nas tax item
                        if (temp.Exists(st => st.towar.nazwa.ToLower().Contains(targetName.ToLower())))
                        {
                            final.Add(item);
                        }
                    }
                    if (item.paragAnul != null && item.paragAnul.pozycja != null)
                    {
                        var temp = item.paragAnul.pozycja.Where(st => st.towar != null).ToList();//nie interesuje nas tax item
                        if (temp.Exists(st => st.towar.nazwa.ToLower().Contains(targetName.ToLower())))
                        {
                            final.Add(item);
                        }
                    }
                    if (item.faktura != null && item.faktura.towar != null)
                    {
                        // Invoice lines carry the name directly, and lines with a null name are
                        // skipped before calling ToLower.
                        var temp = item.faktura.towar.Where(st => st.nazwa != null).ToList();
                        if (temp.Exists(st => st.nazwa.ToLower().Contains(targetName.ToLower())))
                        {
                            final.Add(item);
                        }
                    }
                    if (item.faAnul != null && item.faAnul.towar != null)
                    {
                        var temp = item.faAnul.towar.Where(st => st.nazwa != null).ToList();
                        if (temp.Exists(st => st.nazwa.ToLower().Contains(targetName.ToLower())))
                        {
                            final.Add(item);
                        }
                    }
                }

                result = final;
            }
            /// <summary>
            /// filtruj NAbywcy w paragonach/fakturach
            /// </summary>
            public static void Nip(List<jpkContent> source, out List<jpkContent> result, string searchNip)
            {
                // Keeps receipts and invoices by buyer NIP, using exact string equality. An empty
                // string returns the source list, and a null value keeps every entry that has any
                // NIP set in one of the four sections.
                List<jpkContent> final = new List<jpkContent>();
                if (searchNip == "")//szukaj wszystko
                {
                    result = source;
                    return;
                }
                // When this flag is set, the presence of a non-null NIP is enough and its value is
                // not compared.
                bool szukajWszystkich = false;
                if (searchNip == null)
                    szukajWszystkich = true;


                foreach (var item in source)
                {
                    // Receipts hold the NIP directly, and cancelled receipts are handled the same
                    // way below.
                    if (item.paragon != null && item.paragon.NIP != null)
                    {
                        if (szukajWszystkich) final.Add(item);
                        else if (item.paragon.NIP == searchNip)
                        {
                            final.Add(item);
                        }
                    }
                    if (item.paragAnul != null && item.paragAnul.NIP != null)
                    {
                        if (szukajWszystkich) final.Add(item);
                        else if (item.paragAnul.NIP == searchNip)
                        {
                            final.Add(item);
                        }
                    }
                    if (item.faktura != null)
                    {
                        // On invoices the NIP sits under nabywca. When nabywca is null, continue
                        // also skips the faAnul check below for this entry.
                        if (item.faktura.nabywca == null) continue;
                        if (item.faktura.nabywca.NIP != null)
                        {
                            if (szukajWszystkich) final.Add(item);
                            else if (item.faktura.nabywca.NIP == searchNip)
                            {
                                final.Add(item);
                            }
                        }
                    }
                    // The cancelled invoice check runs only when the regular invoice section did
                    // not trigger the continue above.
                    if (item.faAnul != null && item.faAnul.nabywca != null)
                    {
                        if (item.faAnul.nabywca.NIP != null)
                        {
                            if (szukajWszystkich) final.Add(item);
                            else if (item.faAnul.nabywca.NIP == searchNip)
                            {
                                final.Add(item);
                            }
                        }
                    }
                }

                // The result is a new list whenever a non-empty search value was given, even if
                // nothing matched.
                result = final;
            }
        }
    }
}
