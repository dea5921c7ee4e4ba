/*
 * Deserializes a JSON array of JPK documents and folds their receipts, cancelled receipts,
 * invoices, cancelled invoices, non-fiscal printouts and events into one daily report object.
 * ParseJson fills the shared fields raport, nrUnik and podmiot, and sets ok only when the whole
 * walk finishes. GenerateRaport must run afterwards, because it reads those fields and renders
 * them through ProtWizualizacja into an off-screen RichTextBox. GetRtf and SaveRtf then read that
 * box.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;       //Newtonsoft.Json
using MemViewer;
using System.Windows.Forms;

namespace Simple_Tool
{
    class SumUpJson : object
    {
        private List<JpkFileObject> dokumentyJpk;
        private TDaneRaportuDobowego raport;
        /// <summary>
        /// Never shown on screen; it only buffers the rendered report for GetRtf and SaveRtf.
        /// </summary>
        private RichTextBox internalRtf = new RichTextBox();
        /// <summary>
        /// Stays empty unless a document with content carries a non-null nrUnik; later documents
        /// overwrite earlier ones.
        /// </summary>
        private String nrUnik = string.Empty;
        private jpkPodmiot podmiot;
        private bool ok = false;
        /// <summary>
        /// When true, the first event whose typ._01 is non-null ends parsing. That event is still
        /// counted first.
        /// </summary>
        public bool breakOnRamClear = false;

        public String GetRtf()
        {
            return internalRtf.Rtf;
        }
        public void SaveRtf(String filename)
        {
            try
            {
                // Write errors are swallowed, so the caller gets no sign that saving failed.
                internalRtf.SaveFile(filename, RichTextBoxStreamType.RichText);
            }
            catch { }
        }
        public bool GetResult()
        {
            return ok;
        }
        public void ParseJson(String jsonFile)
        {
            // Reset first so a failed or empty parse reports false even after an earlier success.
            ok = false;

            // Malformed JSON throws here, outside the try below, so the exception reaches the
            // caller.
            dokumentyJpk = JsonConvert.DeserializeObject<List<JpkFileObject>>(jsonFile);

            if (dokumentyJpk == null || dokumentyJpk.Count == 0)
                return;

            // A fresh report per parse; the currency stays an empty string unless a receipt or
            // invoice sets it.
            raport = new TDaneRaportuDobowego();
            raport.waluta = String.Empty;


            bool ramCleared = false;
            // Any exception while accumulating returns with ok still false and the report only
            // partly filled.
            try
            {
                foreach (JpkFileObject dok in dokumentyJpk)
                {
                    // Documents with null or empty content are skipped entirely and do not change
                    // podmiot.
                    if (dok.JPK.content != null && dok.JPK.content.Count != 0)
                    {
                        if (dok.JPK.podmiot1.nrUnik != null)
                            nrUnik = dok.JPK.podmiot1.nrUnik;
                        // Overwritten per document, so the last document with content supplies the
                        // seller data for the report.
                        podmiot = dok.JPK.podmiot1;
                        foreach (jpkContent content in dok.JPK.content)
                        {
                            // One content entry may carry several kinds at once; each non-null
                            // part is handled on its own.
                            if (content.paragon != null)
                                AddParagon(content.paragon);
                            if (content.paragAnul != null)
                                AddParagonAnul(content.paragAnul);
                            if (content.faktura != null)
                                AddFaktura(content.faktura);
                            if (content.faAnul != null)
                                AddFakturaAnul(content.faAnul);
                            if (content.wydrNiefisk != null)
                                AddWydrukNiefisk(content.wydrNiefisk);
                            if (content.zdarzenie != null)
                            {
                                AddZdarzenie(content.zdarzenie);
                                if (content.zdarzenie.typ._01 != null)
                                {
                                    if (breakOnRamClear)
                                    {
                                        // Stop reading this document and skip any later
                                        // documents in the list.
                                        ramCleared = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // Propagates the inner break so that later documents are skipped too.
                        if (ramCleared)
                            break;
                    }
                }
            }
            catch { return; }

            // Invoice VAT reaches podatekNal only here, as one sum over the per-rate totals,
            // because AddFaktura adds none. For example, rate totals with vat 2300 and 800 add
            // 3100.
            if (raport.sprzedFV != null)
            {
                long ptuSum = 0;
                foreach (TNettoVatPtu ptu in raport.sprzedFV.wartWgPTU)
                    ptuSum += ptu.vat;
                raport.podatekNal += ptuSum;
            }

            raport.kasjer = "Serwis RAM Restore";
            ok = true;
        }
        public void GenerateRaport()
        {

            try
            {
                // The renderer writes into internalRtf, so clearing and setting the font below act
                // on the same box it fills.
                ProtWizualizacja int_protocol = new ProtWizualizacja(internalRtf, false);
                internalRtf.Clear();
                internalRtf.Font = new System.Drawing.Font("Consolas", 8.25F);
                // If no document had content, podmiot is null; the resulting exception is
                // swallowed and the box stays empty.
                int_protocol.RaportDobowy(raport, nrUnik, podmiot.nazwaPod, podmiot.adresPod, podmiot.NIP);
            }
            catch { }
        }

        /// <summary>
        /// dataLocal and zakRap are stamped once, on the first call. rozpSprzed then tracks the
        /// earliest content time and zakSprzed the latest, and MinValue times are ignored. For
        /// times 10:05, 09:40 and 11:20, the range becomes 09:40 to 11:20.
        /// </summary>
        private void SetRaportDate(DateTime contentTime)
        {
            if (raport.dataLocal == DateTime.MinValue)
                raport.dataLocal = DateTime.Now;
            if (raport.zakRap == DateTime.MinValue)
                raport.zakRap = DateTime.UtcNow;
            if (contentTime == DateTime.MinValue)
                return;
            if (raport.rozpSprzed == DateTime.MinValue)
                raport.rozpSprzed = contentTime;
            if (raport.rozpSprzed > contentTime)
                raport.rozpSprzed = contentTime;
            if (raport.zakSprzed < contentTime)
                raport.zakSprzed = contentTime;
        }

        /// <summary>
        /// Merges the rate table by id: the first entry seen for an id wins, later duplicates are
        /// ignored, and the list is re-sorted by id after each insert.
        /// </summary>
        private void AddStPtu(List<TPtuList_items> jpkList)
        {
            if (raport == null)
                return;
            if (raport.stPTU == null)
                raport.stPTU = new List<TPtuList_items>();
            foreach (TPtuList_items PtuItem in jpkList)
            {
                if (!raport.stPTU.Exists(pt => pt.id == PtuItem.id))
                {
                    raport.stPTU.Add(PtuItem);
                    raport.stPTU.Sort((x, y) => (x.id.CompareTo(y.id)));
                }
            }
        }

        /// <summary>
        /// Receipts give brutto and vat per rate, so netto is derived. For example, brutto 12300
        /// with vat 2300 adds netto 10000 under that idStPTU. Currency and nrKasy come from the
        /// last receipt processed.
        /// </summary>
        private void AddParagon(TDaneParagonu paragon)
        {
            SetRaportDate(paragon.zakSprzed);
            AddStPtu(paragon.stPTU);
            raport.liczbaPar++;
            raport.waluta = paragon.podsum.waluta;
            raport.nrKasy = paragon.nrKasy;
            if (raport.sprzedPar == null)
                raport.sprzedPar = new TTotDobowe();
            if (raport.sprzedPar.wartWgPTU == null)
                raport.sprzedPar.wartWgPTU = new List<TNettoVatPtu>();
            raport.sprzedPar.sumaBrutto += paragon.podsum.sumaBrutto;
            raport.sprzedPar.sumaPod += paragon.podsum.sumaPod;
            TNettoVatPtu foundItem;
            foreach (TBruttoVatPtu ptu in paragon.podsum.sumaNetto)
            {
                if (raport.sprzedPar.wartWgPTU.Exists(pt => pt.idStPTU == ptu.idStPTU))
                    foundItem = raport.sprzedPar.wartWgPTU.Find(pt => pt.idStPTU == ptu.idStPTU);
                else
                {
                    foundItem = new TNettoVatPtu();
                    foundItem.idStPTU = ptu.idStPTU;
                    raport.sprzedPar.wartWgPTU.Add(foundItem);
                }
                foundItem.netto += (ptu.brutto - ptu.vat);
                foundItem.vat += ptu.vat;
            }
            // Unlike invoices, receipt tax is added to podatekNal per receipt.
            raport.sprzedBrutto += paragon.podsum.sumaBrutto;
            raport.podatekNal += paragon.podsum.sumaPod;
        }

        private void AddParagonAnul(TDaneParagonuAnulowanego paragon)
        {
            SetRaportDate(paragon.zakSprzed);
            raport.liczbaParAnul++;
            foreach (TPozycja pozycja in paragon.pozycja)
            {
                // Positions without a towar add nothing to the cancelled value.
                if (pozycja.towar != null)
                    raport.wartParAnul += pozycja.towar.brutto;
            }
        }

        /// <summary>
        /// Invoice totals already hold netto and vat per rate, so they are summed directly.
        /// podatekNal is left for ParseJson to update after the loop.
        /// </summary>
        private void AddFaktura(TDaneFaktury faktura)
        {
            SetRaportDate(faktura.zakSprzed);
            AddStPtu(faktura.stPTU);
            raport.liczbaFa++;
            raport.waluta = faktura.waluta;
            if (raport.sprzedFV == null)
                raport.sprzedFV = new TTotDobowe();
            if (raport.sprzedFV.wartWgPTU == null)
                raport.sprzedFV.wartWgPTU = new List<TNettoVatPtu>();
            raport.sprzedFV.sumaBrutto += faktura.podsum.sumaBrutto;
            TNettoVatPtu foundItem;
            foreach (TNettoVatPtu ptu in faktura.podsum.sumaNetto)
            {
                if (raport.sprzedFV.wartWgPTU.Exists(pt => pt.idStPTU == ptu.idStPTU))
                    foundItem = raport.sprzedFV.wartWgPTU.Find(pt => pt.idStPTU == ptu.idStPTU);
                else
                {
                    foundItem = new TNettoVatPtu();
                    foundItem.idStPTU = ptu.idStPTU;
                    raport.sprzedFV.wartWgPTU.Add(foundItem);
                }
                foundItem.netto += ptu.netto;
                foundItem.vat += ptu.vat;
            }
            raport.sprzedBrutto += faktura.podsum.sumaBrutto;
        }

        private void AddFakturaAnul(TDaneFakturyAnulowanej faktura)
        {
            SetRaportDate(faktura.zakSprzed);
            raport.liczbaFaAnul++;
            // The cancelled value is the sum of brutto over all goods lines of the invoice.
            foreach (TFakturaTowar towar in faktura.towar)
            {
                raport.wartFaAnul += towar.brutto;
            }

        }

        private void AddWydrukNiefisk(TDaneWydrukuNiefiskalnego wydrNiefisk)
        {
            // Only the printout's time and a count are recorded; its contents are not summed.
            SetRaportDate(wydrNiefisk.zak);
            raport.dokNiefisk++;
        }

        private void AddZdarzenie(TDaneZdarzenia zdarzenie)
        {
            // Each event is counted, whatever its type.
            SetRaportDate(zdarzenie.dataCzas);
            raport.zdarzProgramL++;
        }
    }
}
