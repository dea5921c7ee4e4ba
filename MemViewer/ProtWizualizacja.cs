/*
 * Turns parsed JPK_KASA cash-register documents into printout-style lines: invoices, cancelled
 * invoices, receipts, cancelled receipts, fiscalisation and daily reports, events and non-fiscal
 * printouts. CompleteDoc is the main entry point. It repacks a JPK2 document into JPK when needed,
 * copies the issuer data from podmiot1 onto every content entry, and hands the list to Content,
 * which calls one renderer per document kind. Every renderer writes through the single
 * OperacjeNaLini held in op, and GetFullString, GetOutput and the other pass-through methods read
 * back what was written. JpkidFailedRSACheck must already hold the failed JPKIDs before rendering,
 * because each renderer reads it as it prints, and any match sets enounteredRSAError. Several
 * renderers change the input objects they print, so each document should be rendered only once.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MemViewer
{
    /// <summary>
    /// One instance keeps one op for its whole life, so output from several CompleteDoc or renderer
    /// calls piles up until Clear runs. TypDrukarki changes how the cash-register category is
    /// printed and how a manual clock-change event is read. The RSA list and the error flag are
    /// public and are never reset by this class.
    /// </summary>
    public class ProtWizualizacja
    {
        /// <summary>
        /// OperacjeNaLini obiekt przechowujący cały wykresy i operajce związane z liniami
        /// </summary>
        private OperacjeNaLini op;
        /// <summary>
        /// Typ drukarki
        /// </summary>
        public string TypDrukarki = "88";
        /// <summary>
        /// Zmienna przechowujące numery unikatowy
        /// </summary>
        public string NumerUnikatowy = "";
        /// <summary>
        /// Lista dokumentów jpkid których weryfikacje RSA nie przeszla 
        /// </summary>
        public List<long> JpkidFailedRSACheck = new List<long>() { };
        /// <summary>
        /// Znacznik informujący o wystąpieniu błędu podszycia RSA
        /// </summary>
        public bool enounteredRSAError = false;
        /// <summary>
        /// Pola określający czy ma wstawiać header dla 
        /// </summary>
        public bool addHeaderToTransacion = false;
        /// <summary>
        /// Metoda konstruktora do wizualizacji
        /// </summary>
        /// <param name="outputBox">Referencja do pola </param>
        public ProtWizualizacja(RichTextBox outputBox,bool ShowHeaderData = true)
        {
            // The RichTextBox is handed straight to OperacjeNaLini. ShowHeaderData is only stored
            // in addHeaderToTransacion, and CompleteDoc overwrites that field on each non-null
            // call.
            op = new OperacjeNaLini(outputBox);
            this.addHeaderToTransacion = ShowHeaderData;
        }
        
        /// <summary>
        /// Same as the other constructor, except that op is built without a RichTextBox argument.
        /// </summary>
        public ProtWizualizacja(bool ShowHeaderData = true)
        {
            // op is created once here and never replaced, so every later call on this instance
            // writes into the same OperacjeNaLini.
            op = new OperacjeNaLini();
            this.addHeaderToTransacion = ShowHeaderData;
        }
        /// <summary>
        /// Metoda czyszcząca wszystkie zmienne w wizualiacji 
        /// </summary>
        public void Clear()
        {
            // Only op is cleared. JpkidFailedRSACheck, enounteredRSAError, podmiot, TypDrukarki
            // and NumerUnikatowy keep their values, so a caller that reuses the instance for
            // another file must reset them itself.
            op.Clear();

        }
        /// <summary>
        /// Metoda dekodujące obecność VATU w cenie brutto
        /// </summary>
        /// <param name="brutto">Kwota brutto</param>
        /// <param name="vatRate">Stawka Vatu</param>
        /// <returns></returns>
        public long CalculateVat(long brutto, double vatRate)
        {
            // Extracts the VAT part from a gross amount: brutto * rate / (100 + rate), rounded
            // half away from zero. The rate is in percent, e.g. brutto 12300 at 23.0 gives 12300 *
            // 23 / 123 = 2300. A rate of 0 gives 0.
            return (long)Math.Round((brutto * vatRate) / (100.0 + vatRate), MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Metoda generujące układanie znaków na drukarce fiskalnej
        /// </summary>
        /// <param name="content">Obiekt jpkContent zawiera dane w formie JPK_KASA_V2</param>
        public void Content(List<jpkContent> content)
        {
            // Each entry can hold several document kinds. They are rendered in this fixed order,
            // and any kind that is null is skipped inside its method.
            foreach (jpkContent obj in content)
            {
                // Each renderer returns at once when its object is null. An entry that has several
                // kinds set therefore prints several documents back to back, in the order of these
                // calls. All of them take the issuer values that CompleteDoc copied onto the
                // entry.
                this.Faktura(obj.faktura, nrUnik: obj.NumerUnikatowy, nazwaPod: obj.nazwaPod, adresPod: obj.adresPod, Nip: obj.NIP);
                this.FakturaAnulowana(obj.faAnul, nrUnik: obj.NumerUnikatowy, nazwaPod: obj.nazwaPod, adresPod: obj.adresPod, Nip: obj.NIP);
                this.Paragon(obj.paragon, nrUnik: obj.NumerUnikatowy, nazwaPod: obj.nazwaPod, adresPod: obj.adresPod, Nip: obj.NIP);
                this.ParagonAnulowany(obj.paragAnul, nrUnik: obj.NumerUnikatowy, nazwaPod: obj.nazwaPod, adresPod: obj.adresPod, Nip: obj.NIP);
                // Only the fiscalisation report also receives the factory and registration numbers
                // that CompleteDoc copied from podmiot1.
                this.RaportFiskalizacji(obj.rapFisk, nrUnik: obj.NumerUnikatowy, nrFab: obj.NumerFabryczny, nrEwid: obj.NumerEwidencyjny, nazwaPod: obj.nazwaPod, adresPod: obj.adresPod, Nip: obj.NIP);
                this.RaportDobowy(obj.rapDob, nrUnik: obj.NumerUnikatowy, nazwaPod: obj.nazwaPod, adresPod: obj.adresPod, Nip: obj.NIP);
                // Events get no issuer header, unlike the other kinds.
                this.Zdarzenie(obj.zdarzenie);
                // The non-fiscal printout gets the issuer name, address and NIP, but no nrUnik, so
                // it prints no PLF line.
                this.WydrukNiefiskalny(obj.wydrNiefisk, nazwaPod: obj.nazwaPod, adresPod: obj.adresPod, Nip: obj.NIP);

            }
        }
        /// <summary>
        /// Ustawia obiekt podmiot do 
        /// </summary>
        /// <remarks>oczekuje obiektu z iostreamów posiada właściwość header_dane</remarks>
        public void SetHeaderData(jpkPodmiot podmiotData)
        {
            // Only Header reads this reference. The document renderers use the per-entry copies
            // made in CompleteDoc. Because the object is not copied, later changes to it show up
            // in the next Header call.
            podmiot = podmiotData;
        }
        /// <summary>
        /// Zapisuje wizualizacje z przekazanych danych header_dane wprowadza stopke
        /// </summary>
        /// 
        public void Header()
        {
            // Without SetHeaderData nothing is printed. Each line is printed only when all its
            // parts are non-null.
            if (podmiot == null)
            {
                // CompleteDoc never calls Header. A caller that wants the issuer block on its own
                // must call SetHeaderData and then Header.
                return;
            }

            // The name line depends only on nazwaPod and is printed even when the address is
            // missing.
            if (podmiot.nazwaPod != null)
                op.Line(op.DoSrodka(podmiot.nazwaPod));

            if (podmiot.adresPod != null)
            {
                // The postal line needs both the code and the town. If either one is null, the
                // whole line is dropped rather than printed in part.
                if (podmiot.adresPod.kodPoczt != null && podmiot.adresPod.miejsc != null)
                    op.Line(op.DoSrodka(podmiot.adresPod.kodPoczt + " " + podmiot.adresPod.miejsc));
                if (podmiot.adresPod.ulica != null && podmiot.adresPod.nrDomu != null)
                {
                    // addres1 stays empty unless there is a real apartment number. For example,
                    // ulica "Polna", nrDomu "5", nrLok "2" gives "Polna 5/2", while nrLok "  "
                    // gives "Polna 5".
                    string addres1 = String.Empty;
                    // An apartment number is appended as "/nr" only when it is not blank.
                    if (!String.IsNullOrWhiteSpace(podmiot.adresPod.nrLok))
                        addres1 = @"/" + podmiot.adresPod.nrLok;

                    op.Line(op.DoSrodka(podmiot.adresPod.ulica + " " + podmiot.adresPod.nrDomu + addres1));
                }
                // This check sits inside the adresPod block, so a null adresPod also hides the NIP
                // line even when NIP is set.
                if (podmiot.NIP != null)
                    op.Line(op.DoSrodka("NIP " + podmiot.NIP));
            }
        }
        /// <summary>
        /// Generuje dane 
        /// </summary>
        public void CompleteDoc(JpkFileObject jpkDoc,bool ShowHeaderData=true)
        {
            // A null document prints nothing and leaves addHeaderToTransacion as it was.
            if (jpkDoc == null)
                return;
            // The flag is set before the document is checked for JPK content, so it changes even
            // when there is nothing to print.
            this.addHeaderToTransacion = ShowHeaderData;
            // Obsługa repacku dla wersji JPK KASA v1.0
            if (jpkDoc.JPK == null && jpkDoc.JPK2 != null)
            {
                // RepackParagon runs on JPK2 first, and then JPK is pointed at that same object.
                // Any later call with this document, including GetEDocID and the other static
                // getters, sees JPK as non-null and does not repack again.
                jpkDoc.JPK2.RepackParagon();
                jpkDoc.JPK = jpkDoc.JPK2;
            }


            // From here on, JPK.content and JPK.podmiot1 must not be null. The foreach and the
            // property reads below throw on null.
            if (jpkDoc.JPK != null)
            {
                // Copies the issuer data onto each content entry, because Content and the
                // document renderers read them only from the entry.
                foreach (jpkContent cont in jpkDoc.JPK.content)
                {
                    // Every entry gets the same six values, so all documents in one file print the
                    // same issuer. Earlier values on the entries are overwritten.
                    cont.NumerUnikatowy = jpkDoc.JPK.podmiot1.nrUnik;
                    cont.NumerFabryczny = jpkDoc.JPK.podmiot1.nrFabr;
                    cont.NumerEwidencyjny = jpkDoc.JPK.podmiot1.nrEwid;
                    cont.nazwaPod = jpkDoc.JPK.podmiot1.nazwaPod;
                    cont.adresPod = jpkDoc.JPK.podmiot1.adresPod;
                    cont.NIP = jpkDoc.JPK.podmiot1.NIP;

                }

                // The header data must be set before Content runs.
                this.SetHeaderData(jpkDoc.JPK.podmiot1);
                // Content renders the entries in list order, each one closing with its own
                // separator.
                this.Content(jpkDoc.JPK.content);
            }

        }
        /// <summary>
        /// Pobiera wartość eDociId
        /// </summary>
        /// <param name="jpkDoc">Obiekt jpkFileObject</param>
        /// <returns>String z eDocID</returns>
        public static string GetEDocID(JpkFileObject jpkDoc)
        {
            // Although static, these getters can change the document passed in: the JPK2 repack
            // and alias happen here as in CompleteDoc.
            if (jpkDoc == null)
                return string.Empty;
            // Obsługa repacku dla wersji JPK KASA v1.0
            if (jpkDoc.JPK == null && jpkDoc.JPK2 != null)
            {
                jpkDoc.JPK2.RepackParagon();
                jpkDoc.JPK = jpkDoc.JPK2;
            }

            // Only the first content entry is read. Null, empty or missing content gives an empty
            // string.
            if (jpkDoc.JPK != null && jpkDoc.JPK.content!=null && jpkDoc.JPK.content.Count>0)
            {
                // Returns whatever eDocClientId holds, which may be null rather than an empty
                // string.
                return jpkDoc.JPK.content[0].eDocClientId;
            }
            return String.Empty;

        }
        /// <summary>
        /// Pobiera wartość eDociId
        /// </summary>
        /// <param name="jpkDoc">Obiekt jpkFileObject</param>
        /// <returns>String z eDocID</returns>
        public static string GetEDocIdType(JpkFileObject jpkDoc)
        {
            // Same null and repack handling as GetEDocID, so calling either one first leaves the
            // document in the same repacked state.
            if (jpkDoc == null)
                return string.Empty;
            // Obsługa repacku dla wersji JPK KASA v1.0
            if (jpkDoc.JPK == null && jpkDoc.JPK2 != null)
            {
                jpkDoc.JPK2.RepackParagon();
                jpkDoc.JPK = jpkDoc.JPK2;
            }

            // Only the first content entry is read. Missing content gives an empty string.
            if (jpkDoc.JPK != null && jpkDoc.JPK.content != null && jpkDoc.JPK.content.Count > 0)
            {
                // Like GetEDocID, this may return null when the first entry has no
                // eDocClientIdType.
                return jpkDoc.JPK.content[0].eDocClientIdType;
            }
            return String.Empty;

        }

        /// <summary>
        /// Gives the end-time text of the first content entry. It follows the same null, repack and
        /// empty-content rules as the other two static getters.
        /// </summary>
        public static string GetEDocEnd(JpkFileObject jpkDoc)
        {
            // A null document returns an empty string before any repack can happen.
            if (jpkDoc == null)
                return string.Empty;
            // Obsługa repacku dla wersji JPK KASA v1.0
            if (jpkDoc.JPK == null && jpkDoc.JPK2 != null)
            {
                jpkDoc.JPK2.RepackParagon();
                jpkDoc.JPK = jpkDoc.JPK2;
            }

            // Only the first entry counts. Later entries in the same file never change the result.
            if (jpkDoc.JPK != null && jpkDoc.JPK.content != null && jpkDoc.JPK.content.Count > 0)
            {
                // Formats the date of the first content entry with this fixed pattern. Missing
                // content gives an empty string.
                return jpkDoc.JPK.content[0].DATA.ToString("yyyy-MM-ddTHH-mm-ss-fffZ");
            }
            return String.Empty;
        }
        /// <summary>
        /// Metoda generuje dane dotyczące faktur 
        /// </summary>
        /// <param name="faktura">Dane Faktury</param>
        /// <param name="nrUnik">Numer unikatowy dokumentu</param>
        /// <param name="nazwaPod">Nazwa podmiotu</param>
        /// <param name="adresPod">Adress Podmiotu</param>
        /// <param name="Nip">Nip Podmiotu</param>
        public void Faktura(TDaneFaktury faktura, string nrUnik, string nazwaPod, TAdres adresPod, string Nip)
        {
            // tempString is reused throughout the method for the address, rate labels, discount
            // labels and conversion text. Each section sets it before use.
            string tempString = "";
            // Returning before any output keeps a missing invoice from printing even the issuer
            // block.
            if (faktura == null)
                return;

            //Wprowadzenie nazwy podmiotu
            op.Line(op.DoSrodka(nazwaPod));
            // adresPod must not be null. Null parts are added as empty text.
            op.Line(op.DoSrodka(adresPod.kodPoczt + " " + adresPod.miejsc));
            // Only null leaves out the separator. An empty nrLok still appends "/", unlike Header,
            // which tests IsNullOrWhiteSpace.
            if (adresPod.nrLok != null)
                tempString = adresPod.ulica + " " + adresPod.nrDomu + @"/" + adresPod.nrLok;
            else
                tempString = adresPod.ulica + " " + adresPod.nrDomu;
            op.Line(op.DoSrodka(tempString));
            // "NIP " is printed even when Nip is null, giving the label alone.
            op.Line(op.DoSrodka("NIP " + Nip));
            // The number is zero-padded to six digits, e.g. 42 prints as "000042".
            op.Line(op.DoPrawa("nr wydr." + faktura.nrDok.ToString("D6")));

            //Wprowadzenie czy jest do bufora
            if (faktura.IsEDoc() == false)
            {
                // IsEDoc alone picks between the two titles. The second argument true is passed on
                // every document title line in this class.
                op.Line(op.DoSrodka("FAKTURA FISKALNA"), true);
            }
            else
            {
                op.Line(op.DoSrodka("E-FAKTURA FISKALNA"), true);
            }

            // This JPKID is also the key looked up in JpkidFailedRSACheck for the signature block
            // and the closing DocVerFlag.
            op.Line(op.LewoPrawo("JPKID:", faktura.JPKID.ToString()));
            op.Line(op.LewoPrawo("Nr pamięci chronionej", faktura.pamiecChr.ToString()));

            // Graphics are listed only when grafika is exactly 1. Any other value skips both
            // graphic fields.
            if (faktura.grafika == 1)
            {
                op.Line(op.LewoPrawo("Grafika:", "Tak"));

                if (faktura.grafikaWNaglowku != null)
                {
                    op.Line(op.DoPrawa(faktura.grafikaWNaglowku));
                }


                if (faktura.grafikaNaFakturze != null)
                {
                    op.Line(op.DoPrawa(faktura.grafikaNaFakturze));
                }
            }
            // The invoice number from nrFaPC goes on the right side of the label.
            op.Line(op.LewoPrawo("Numer Faktury:", faktura.nrFaPC));

            // The '-' and '=' separators are printed back to back before the item list, whether or
            // not there are items.
            op.BreakLine('-');


            op.BreakLine('=');

            // A null item list skips straight to the advance and summary sections.
            if (faktura.towar != null)
            {
                foreach (TFakturaTowar towar in faktura.towar)
                {
                    // An item with zal set prints only the advance settlement lines in the else
                    // branch. Its name, descriptions, rate and discount are skipped.
                    if (towar.zal == null)
                    {
                        // The name is printed alone, before any description lines and the amount
                        // row.
                        op.Line(towar.nazwa);
                        
                        if (towar.opis!=null)
                        {
                            foreach (TZawartoscWydruku opis in towar.opis)
                            {
                                if (opis.tekst != null)
                                {
                                    foreach (string txt in opis.tekst)
                                    {
                                        op.Line(txt);
                                    }
                                }

                                if (opis.kodKreskowy != null)
                                {
                                    foreach (string txt in opis.kodKreskowy)
                                    {
                                        op.Line(@"Kod kreskowy: " + txt);
                                    }
                                }

                                if (opis.kodGraficzny != null)
                                {
                                    foreach (string txt in opis.kodGraficzny)
                                    {
                                        op.Line(@"Kod graficzny: " + txt);
                                    }
                                }
                            }
                        }

                        // A zero advance means a normal fiscal item, which shows the gross amount.
                        // Otherwise the advance amount is shown in its place.
                        if (towar.zaliczka == 0) // Towar fiskalny(normalny)
                        {
                            // This changes the input object. Rendering the same faktura a second
                            // time would subtract the discount again.
                            if (towar.rabat != null)
                                towar.brutto = towar.brutto - towar.rabat.wart;
                            // Left side is quantity, unit and unit gross price, e.g. "2 szt * "
                            // followed by the Zlote text of cenaBrutto. The right side is the
                            // gross total, already reduced by the discount.
                            op.Line(op.LewoPrawo(
                                towar.ilosc.ToString() + " " + towar.jm + " * " + op.Zlote(towar.cenaBrutto)
                                , op.Zlote(towar.brutto)));
                        }
                        else // Towar niefiskalny(zaliczka)
                        {
                            // For an advance item the right-hand amount is zaliczka, and brutto is
                            // left unchanged, even when a discount is present.
                            op.Line(op.LewoPrawo(
                                towar.ilosc.ToString() + " " + towar.jm + " * " + op.Zlote(towar.cenaBrutto)
                                , op.Zlote(towar.zaliczka)));
                        }


                        // The label starts with the item's rate id, e.g. "Kwota w stawce A: ", and
                        // the rate is appended only after a successful lookup.
                        tempString = "Kwota w stawce " + towar.idStPTU + ": ";
                        // stawkaPTU starts at 0. int.TryParse also writes 0 when parsing fails, so
                        // a rate text like "ZW" or "8.5" leaves the label without a rate and the
                        // VAT below at 0.
                        int stawkaPTU = 0;
                        if (faktura.stPTU != null)
                        {
                            // "ND" is printed as " ZW" and its rate stays 0. A missing id or a
                            // value that is not an integer adds no rate text.
                            if (towar.idStPTU != "ND")
                            {
                                // Exists and Find both scan stPTU. With duplicate ids, Find
                                // returns the first match, so only that entry's value counts.
                                if (faktura.stPTU.Exists(x => x.id == towar.idStPTU))// Sprawdza czy element istnieje w tablicy(liscie)
                                {
                                    if ( int.TryParse(faktura.stPTU.Find(x => x.id == towar.idStPTU).wart, out stawkaPTU))// Jezeli znajdzie elemet info w tablicy to go pobiera
                                        tempString = tempString + op.Zlote(stawkaPTU) + @"%";
                                }
                            }
                            else
                                tempString += " ZW"; // Specjalna obsługa dla ND(Nie Dotyczy)
                        }
                        

                        if (towar.rabat != null) // Korigowanie rabatów i obniżek
                        {
                            // The rate from stPTU is parsed as an integer in hundredths of a
                            // percent, so 2300 becomes 23.0 before CalculateVat. If no rate was
                            // found, or the item is ND, stawkaPTU stays 0 and the VAT shown is 0.
                            double dstawkaPTU = stawkaPTU / 100.0;
                            // towar.brutto has already had the discount subtracted above, so the
                            // VAT and net here are for the amount after the discount.
                            long kwotaVat = this.CalculateVat(towar.brutto, dstawkaPTU);
                            // Worked example: brutto 10000 with discount 1000 is now 9000. stPTU
                            // value "2300" gives 23.0, and CalculateVat(9000, 23.0) = 9000 * 23 /
                            // 123 = 1682.93, rounded to 1683. The net line then shows 9000 - 1683
                            // = 7317.
                            op.Line(op.LewoPrawo(tempString, op.Zlote(kwotaVat)));
                            op.Line(op.LewoPrawo("Netto:", op.Zlote(towar.brutto - kwotaVat)));
                        }
                        else
                        {
                            // Without a discount, VAT and net are taken straight from the input
                            // and not recomputed, so they may differ from what CalculateVat would
                            // give.
                            op.Line(op.LewoPrawo(tempString, op.Zlote(towar.vat)));
                            op.Line(op.LewoPrawo("Netto:", op.Zlote(towar.netto)));
                        }
                        


                        // Each normal item ends with '='. A discounted item adds its own block and
                        // a second '=' below.
                        op.BreakLine('=');

                        // Wprowadzenie przerwy

                        tempString = "";
                        // The discount kind code picks a prefix. Codes outside "1" to "4" leave
                        // tempString empty, so only the discount name is printed.
                        if (towar.rabat != null)
                        {
                            switch (towar.rabat.opis)
                            {
                                case "1":
                                    tempString = "OPUST ";
                                    break;
                                case "2":
                                    tempString = "OBNIŻKA ";
                                    break;
                                case "3":
                                    tempString = "NARZUT ";
                                    break;
                                case "4":
                                    tempString = "INNY ";
                                    break;
                                default:

                                    break;
                            }

                            // The name is appended after the kind prefix, e.g. "OPUST " +
                            // "procentowy". A null name leaves only the prefix.
                            if (towar.rabat.nazwa != null)
                            {
                                // For discount kind "2" the name "kwotowy" is shown as "kwotowa".
                                // This also changes the input object.
                                if (towar.rabat.nazwa == "kwotowy" && towar.rabat.opis == "2")
                                    towar.rabat.nazwa = "kwotowa";
                                
                                tempString += towar.rabat.nazwa;
                              

                            }

                            // The discount value itself goes on the right, as it is stored, before
                            // the VAT breakdown.
                            op.Line(op.LewoPrawo(tempString, op.Zlote(towar.rabat.wart)));

                            // The label and rate are rebuilt here because tempString was reused
                            // for the discount line.
                            tempString = "Kwota w stawce " + towar.idStPTU + ": ";
                            // stawkaPTU still holds the value from the first lookup. Since the id
                            // is the same, this second lookup gives the same result.
                            if (faktura.stPTU != null)
                            {
                                if (towar.idStPTU != "ND")
                                {
                                    if (faktura.stPTU.Exists(x => x.id == towar.idStPTU))// Sprawdza czy element istnieje w tablicy(liscie)
                                    {
                                        if (int.TryParse(faktura.stPTU.Find(x => x.id == towar.idStPTU).wart, out stawkaPTU))// Jezeli znajdzie elemet info w tablicy to go pobiera
                                            tempString = tempString + op.Zlote(stawkaPTU) + @"%";
                                    }
                                }
                                else
                                    tempString += " ZW"; // Specjalna obsługa dla ND(Nie Dotyczy)
                            }
                            double dstawkaPTU = stawkaPTU / 100.0;
                            // VAT for the discount line is taken from the discount value itself,
                            // at the same item rate.
                            long kwotaVat = this.CalculateVat(towar.rabat.wart, dstawkaPTU);
                            // Worked example: a discount of 1000 at 23.0 gives 1000 * 23 / 123 =
                            // 186.99, rounded to 187, so the net line shows 1000 - 187 = 813.
                            op.Line(op.LewoPrawo(tempString, op.Zlote(kwotaVat)));
                            op.Line(op.LewoPrawo("Netto:", op.Zlote(towar.rabat.wart - kwotaVat)));
                                


                            // tempString is cleared so that no discount text carries over into the
                            // next item or the summary.
                            tempString = "";

                            op.BreakLine('=');

                        }
                    }
                    else
                    {
                        // An advance entry prints its description on the left and its value plus
                        // the rate id on the right, then the remaining sum on its own line.
                        op.Line(op.LewoPrawo("Zaliczka do " + towar.zal.opis, op.Zlote(towar.zal.wart) + " " + towar.zal.idStPTU));
                        op.Line("Pozostało do zapłaty " + op.Zlote(towar.zal.suma));
                        op.BreakLine('=');
                    }
                }
            }
            // The invoice-level advance block prints the amount paid and its tax, independent of
            // the per-item advance entries.
            if (faktura.zaliczka != null)
            {
                op.Line(op.LewoPrawo("Rozliczenie zaliczki", op.Zlote(faktura.zaliczka.zalZapl)));
                op.Line(op.LewoPrawo("SUMA PTU", op.Zlote(faktura.zaliczka.zalPod)));
                op.BreakLine('=');
            }

            // From here on, faktura.podsum must be non-null and its sumaNetto list must exist,
            // because both are read without checks.
            tempString = "";
            
            // The sum and the table header are printed only when there is at least one rate row.
            // podsum must not be null.
            if (faktura.podsum.sumaNetto.Count>0)
                op.Line(op.LewoPrawo("SUMA " + faktura.waluta, op.Zlote(faktura.podsum.sumaBrutto)));


            // Any nonzero discount total is printed, negative values included. Both version
            // branches print the same line.
            if (faktura.podsum.sumaOpust != 0)
            {
                long sumaOpustow = faktura.podsum.sumaOpust;
                //Sprawdza czy wiersz ma dodawać podatek VAT 
                if (isOldVer(faktura.wersjaKasaJPK))
                {
                    op.Line(op.LewoPrawo("Suma Opustów, Narzutów, Obniżek ", op.Zlote(sumaOpustow)));
                }
                else
                {
                    op.Line(op.LewoPrawo("Suma Opustów, Narzutów, Obniżek ", op.Zlote(sumaOpustow)));
                }


            }

            // This separator is printed even when there are no rate rows, so an empty summary
            // still gets a '-' line.
            op.BreakLine('-');
            if (faktura.podsum.sumaNetto.Count > 0)
                op.Line(op.NaTrzy("netto", "VAT", "brutto"));

            // These accumulate net and VAT over the rate rows for the closing total line.
            long tempSumVat = 0;
            long tempSumNetto = 0;

            // Each row prints a rate label line and then a net, VAT and gross line. Gross is
            // computed here as netto + vat, not read from the input.
            foreach (TNettoVatPtu ptu in faktura.podsum.sumaNetto)
            {
                // Each row id must exist in stPTU, because the result of Find is used directly.
                // The text "ZW" is printed as the exempt-sales line.
                string prPodatku = op.Zlote(faktura.stPTU.Find(x => x.id == ptu.idStPTU).wart);
                // The check is made on the text that Zlote returns for the stored rate. Only a
                // result equal to "ZW" takes the exempt-sales wording, and anything else gets a
                // "%" suffix.
                if (prPodatku != "ZW")
                {
                    prPodatku = prPodatku + "%";
                    op.Line("Kwota " + ptu.idStPTU + " " + prPodatku);
                }
                else
                {
                    op.Line("Sprzed. zwolniona PTU");
                }

                // Worked example: netto 10000 and vat 2300 print 10000, 2300 and a gross of 12300
                // through Zlote.
                op.Line(op.NaTrzy(op.Zlote(ptu.netto), op.Zlote(ptu.vat), op.Zlote(ptu.netto + ptu.vat)));
                // Summed after printing, so the total line below reflects every row, in list
                // order.
                tempSumNetto += ptu.netto;
                tempSumVat += ptu.vat;
               
                
            }
            if (faktura.podsum.sumaNetto.Count>0)
            {
                op.BreakLine('=');

                // Net and VAT totals are summed from the rows, while the gross total is taken from
                // sumaBrutto.
                op.Line(op.NaTrzy(op.Zlote(tempSumNetto), op.Zlote(tempSumVat), op.Zlote(faktura.podsum.sumaBrutto)));

            }

            // Untaxed sales are shown only when nonzero, after the rate table.
            if (faktura.podsum.sumaNO != 0)
            {
                op.Line(op.LewoPrawo("Suma sprzedaży nie opodatkowanej:", op.Zlote(faktura.podsum.sumaNO)));
            }
            op.BreakLine('-');

            // Wprowadzenie danych nabywcy jezeli dane zawiera
            if (faktura.nabywca != null)
            {
                // The buyer block needs only nabywca. nazwaNab and NIP are printed even when null,
                // while the two continuation lines are optional.
                op.Line("Nabywca: ");
                op.Line(faktura.nabywca.nazwaNab);
                if (faktura.nabywca.nazwaNabCD1 != null)
                    op.Line(faktura.nabywca.nazwaNabCD1);
                if (faktura.nabywca.nazwaNabCD2 != null)
                {
                    op.Line(faktura.nabywca.nazwaNabCD2);
                }

                // The buyer NIP is printed with the "NIP: " label; the issuer NIP above uses "NIP
                // ".
                op.Line("NIP: " + faktura.nabywca.NIP);
                
            }

            // This '-' line follows the buyer block, or directly follows the summary '-' when
            // there is no buyer.
            op.BreakLine('-');

            if(faktura.podpis != null)
            {
                // The last argument marks the RSA text when this JPKID failed the check.
                // SetColorBlack then resets the color for the SHA block.
                op.MultiLine("RSA", faktura.podpis.RSA, 32, JpkidFailedRSACheck.Contains(faktura.JPKID));
                op.SetColorBlack();
                op.SkipLines(1);
                op.MultiLine("SHA", faktura.podpis.SHA, 32);
                op.BreakLine('-');

                // Sets the error flag for the whole run. Nothing in this class sets it back to
                // false.
                if (JpkidFailedRSACheck.Contains(faktura.JPKID))
                    enounteredRSAError = true;
            }

            // DateTime.MinValue means no local time is stored, so the sale end time is used
            // instead.
            if (faktura.dataLocal != DateTime.MinValue)
            {
                // Only dataLocal is compared with DateTime.MinValue. zakSprzed is printed even if
                // it also holds the minimum value.
                op.Line(op.LewoPrawo("Data zakończenia sprzedaży:", op.DataIGodzina(faktura.dataLocal)));
            }
            else
            {
                op.Line(op.LewoPrawo("Data zakończenia sprzedaży:", op.DataIGodzina(faktura.zakSprzed)));
            }


            // Register number and cashier share one line, on the left and right.
            op.Line(op.LewoPrawo("Nr Kasy: " + faktura.nrKasy, "Kasjer: " + faktura.kasjer));


            // The PLF line uses the nrUnik argument, which CompleteDoc fills from podmiot1.nrUnik.
            op.Line(op.DoSrodka("PLF " + nrUnik));

            // Tutaj mozna dodac stopke
            if (faktura.stopka != null)
            {
                op.BreakLine('-');
                // Each footer element can carry text, barcodes, graphic codes and graphics. Each
                // list is printed only when not null, in that fixed order.
                foreach (TZawartoscWydruku znaczak in faktura.stopka)
                {
                    if (znaczak.tekst != null)
                    {
                        foreach (String tekst in znaczak.tekst)
                        {
                            // Footer text goes through HtmlLine, while item descriptions use plain
                            // Line.
                            op.HtmlLine(tekst);
                        }
                    }

                    if (znaczak.kodKreskowy != null)
                    {
                        foreach (String tekst in znaczak.kodKreskowy)
                        {
                            // Barcodes are printed as labelled text, not drawn.
                            op.Line(@"Kod kreskowy: " + tekst);
                        }
                    }

                    if (znaczak.kodGraficzny != null)
                    {
                        foreach (String tekst in znaczak.kodGraficzny)
                        {
                            op.Line(@"Kod graficzny: " + tekst);
                        }
                    }

                    if (znaczak.grafika != null)
                    {
                        foreach (String tekst in znaczak.grafika)
                        {
                            op.Line(@"Grafika: " + tekst);
                        }
                    }
                }
            }

            // Zostawienie przerwy od konca
            op.SkipLines(1);

            // Dopisuje przeliczanie waluty z określonmy kursem

            if (faktura.przelicz != null)
            {
                // Each conversion entry gets its own block framed by '-' lines.
                foreach (TPrzelicznikWaluty_item PrzWal in faktura.przelicz)
                {
                    op.BreakLine('-');
                    op.Line(op.DoSrodka("Przeliczenie informacyjne"));
                    // The rate is stored times 10000, e.g. 43125 prints as "4.3125".
                    op.Line(op.DoSrodka("1 " + PrzWal.waluta + " = " + (PrzWal.kurs / 10000.0f).ToString("F4") + " " + faktura.waluta));
                    // Every block shows the same invoice gross sum on the left. Only the converted
                    // value and currency on the right change per entry.
                    tempString = "DO SUMY " + op.Zlote(faktura.podsum.sumaBrutto);
                    tempString = tempString + " " + faktura.waluta + " równowartość";


                    // The right side is the converted value and its currency code, e.g. the Zlote
                    // text of wart followed by "EUR".
                    op.Line(op.LewoPrawo(tempString, op.Zlote(PrzWal.wart) + " " + PrzWal.waluta));
                    op.BreakLine('-');

                }
            }



            if (faktura.platnosc != null)
            {
                // valutID falls back to an empty string, so a null invoice currency prints the
                // rate and cash lines with no trailing code.
                string valutID = string.Empty;
                if (faktura.waluta != null)
                    valutID = faktura.waluta;

                foreach (TFormaPlatnosci_item plat in faktura.platnosc)
                {
                    // Change entries are not printed on invoices.
                    if (!plat.reszta) // Nie chcemy wypisywac reszty
                    {
                        // kursWal is stored times 10000 and printed with four decimals.
                        op.Line(plat.waluta + " PRZELICZNIK 1 " + plat.waluta + "=" + (plat.kursWal / 10000.0f).ToString("F4") + valutID);


                        // Left side: "Gotówka", the payment currency and the foreign amount. Right
                        // side: the amount in the invoice currency.
                        op.Line(op.LewoPrawo("Gotówka " + plat.waluta + " " + op.Zlote(plat.wartWaluty), op.Zlote(plat.wart) + " " + valutID));

                    }
                }
            }
            // Closes the document with the signature-check mark for this JPKID.
            op.DocVerFlag(JpkidFailedRSACheck.Contains(faktura.JPKID));
            // Every rendered document ends with '_' after DocVerFlag, which marks where one
            // document ends and the next begins in the shared output.
            op.BreakLine('_');

        }
        /// <summary>
        /// Prosty checker do starej verjsi kasy
        /// </summary>
        /// <param name="wersjaKasaJPK"></param>
        /// <returns></returns>
        private bool isOldVer(string wersjaKasaJPK)
        {
            // Plain string comparison: the value must match exactly, including case. null and any
            // other version give false.
            if (wersjaKasaJPK == "JPK_KASA_v1-0")
                return true;
            return false;
        }
        /// <summary>
        /// Metoda do wprowadzenia komunikatu na temat faktury anulowanej
        /// </summary>
        /// <param name="faktura">Dane dotyczące faktury anulowanej</param>
        /// <param name="nrUnik">Numer unikatowy dokumentu</param>
        /// <param name="nazwaPod">Nazwa Podmiotu</param>
        /// <param name="adresPod">Adres podmiotu</param>
        /// <param name="Nip">Nip podmiotu</param>
        public void FakturaAnulowana(TDaneFakturyAnulowanej faktura, string nrUnik, string nazwaPod, TAdres adresPod, string Nip)
        {
            // Mirrors Faktura with a few differences: a fixed title with no e-document variant,
            // "Kwota" instead of "Kwota w stawce" in item rate labels, and the RSA flag set before
            // the signature is printed.
            string tempString = "";
            // A null cancelled invoice prints nothing, not even the issuer block.
            if (faktura == null)
                return;

            //Wprowadzenie nazwy podmiotu
            op.Line(op.DoSrodka(nazwaPod));
            // adresPod must not be null here either. Its parts are joined without checks.
            op.Line(op.DoSrodka(adresPod.kodPoczt + " " + adresPod.miejsc));
            if (adresPod.nrLok != null)
                tempString = adresPod.ulica + " " + adresPod.nrDomu + @"/" + adresPod.nrLok;
            else
                tempString = adresPod.ulica + " " + adresPod.nrDomu;
            op.Line(op.DoSrodka(tempString));
            op.Line(op.DoSrodka("NIP " + Nip));
            op.Line(op.DoPrawa("nr wydr." + faktura.nrDok.ToString("D6")));


            // The title is fixed, whatever the document's e-document state.
            op.Line(op.DoSrodka("FAKTURA ANULOWANA"), true);
            op.Line(op.LewoPrawo("JPKID:", faktura.JPKID.ToString()));
            op.Line(op.LewoPrawo("Nr pamięci chronionej", faktura.pamiecChr.ToString()));

            // Graphics follow the same rule as for invoices: only grafika equal to 1 lists them.
            if (faktura.grafika == 1)
            {
                op.Line(op.LewoPrawo("Grafika:", "Tak"));

                if (faktura.grafikaWNaglowku != null)
                {
                    op.Line(op.DoPrawa(faktura.grafikaWNaglowku));
                }


                if (faktura.grafikaNaFakturze != null)
                {
                    op.Line(op.DoPrawa(faktura.grafikaNaFakturze));
                }
            }
            op.Line(op.LewoPrawo("Numer Faktury:", faktura.nrFaPC));


            op.BreakLine('-');


            op.BreakLine('=');

            // Item rendering matches Faktura, so the same input changes apply: discounted brutto
            // values are lowered in place and "kwotowy" is renamed.
            if (faktura.towar != null)
            {
                foreach (TFakturaTowar towar in faktura.towar)
                {
                    if (towar.zal == null)
                    {
                        op.Line(towar.nazwa);

                        if (towar.opis != null)
                        {
                            foreach (TZawartoscWydruku opis in towar.opis)
                            {
                                if (opis.tekst != null)
                                {
                                    foreach (string txt in opis.tekst)
                                    {
                                        op.Line(txt);
                                    }
                                }

                                if (opis.kodKreskowy != null)
                                {
                                    foreach (string txt in opis.kodKreskowy)
                                    {
                                        op.Line(@"Kod kreskowy: " + txt);
                                    }
                                }

                                if (opis.kodGraficzny != null)
                                {
                                    foreach (string txt in opis.kodGraficzny)
                                    {
                                        op.Line(@"Kod graficzny: " + txt);
                                    }
                                }
                            }
                        }


                        // A zero advance marks a normal item. The discount is subtracted from
                        // brutto before the amount row.
                        if (towar.zaliczka == 0) // Towar fiskalny(normalny)
                        {
                            // This changes the input object. Rendering the same faktura a second
                            // time would subtract the discount again.
                            if (towar.rabat != null)
                                towar.brutto = towar.brutto - towar.rabat.wart;
                            op.Line(op.LewoPrawo(
                                towar.ilosc.ToString() + " " + towar.jm + " * " + op.Zlote(towar.cenaBrutto)
                                , op.Zlote(towar.brutto)));
                        }
                        else // Towar niefiskalny(zaliczka)
                        {
                            op.Line(op.LewoPrawo(
                                towar.ilosc.ToString() + " " + towar.jm + " * " + op.Zlote(towar.cenaBrutto)
                                , op.Zlote(towar.zaliczka)));
                        }



                        // The cancelled invoice labels the rate line "Kwota" instead of "Kwota w
                        // stawce".
                        tempString = "Kwota " + towar.idStPTU + ": ";
                        int stawkaPTU = 0;
                        if (faktura.stPTU != null)
                        {
                            if (towar.idStPTU != "ND")
                            {
                                if (faktura.stPTU.Exists(x => x.id == towar.idStPTU))// Sprawdza czy element istnieje w tablicy(liscie)
                                {
                                    if (int.TryParse(faktura.stPTU.Find(x => x.id == towar.idStPTU).wart, out stawkaPTU))// Jezeli znajdzie elemet info w tablicy to go pobiera
                                        tempString = tempString + op.Zlote(stawkaPTU) + @"%";
                                }
                            }
                            else
                                tempString += " ZW"; // Specjalna obsługa dla ND(Nie Dotyczy)
                        }

                        // Worked example: brutto 5000 less a discount of 500 is 4500. stPTU value
                        // "800" gives 8.0, and 4500 * 8 / 108 = 333.33 rounds to 333, so the net
                        // shows 4167.
                        if (towar.rabat != null) // Korigowanie rabatów i obniżek
                        {
                            double dstawkaPTU = stawkaPTU / 100.0;
                            long kwotaVat = this.CalculateVat(towar.brutto, dstawkaPTU);
                            op.Line(op.LewoPrawo(tempString, op.Zlote(kwotaVat)));
                            op.Line(op.LewoPrawo("Netto:", op.Zlote(towar.brutto - kwotaVat)));
                        }
                        else
                        {
                            // Without a discount, the input's vat and netto are printed as given.
                            op.Line(op.LewoPrawo(tempString, op.Zlote(towar.vat)));
                            op.Line(op.LewoPrawo("Netto:", op.Zlote(towar.netto)));
                        }

                     


                        op.BreakLine('=');

                        // Wprowadzenie przerwy

                        tempString = "";
                        if (towar.rabat != null)
                        {
                            // Same kind mapping as in Faktura, including "4" as "INNY ".
                            switch (towar.rabat.opis)
                            {
                                case "1":
                                    tempString = "OPUST ";
                                    break;
                                case "2":
                                    tempString = "OBNIŻKA ";
                                    break;
                                case "3":
                                    tempString = "NARZUT ";
                                    break;
                                case "4":
                                    tempString = "INNY ";
                                    break;
                                default:

                                    break;
                            }

                            if (towar.rabat.nazwa != null)
                            {
                                if (towar.rabat.nazwa == "kwotowy" && towar.rabat.opis == "2")
                                    towar.rabat.nazwa = "kwotowa";

                                tempString += towar.rabat.nazwa;


                            }

                            op.Line(op.LewoPrawo(tempString, op.Zlote(towar.rabat.wart)));

                            tempString = "Kwota " + towar.idStPTU + ": ";
                            if (faktura.stPTU != null)
                            {
                                if (towar.idStPTU != "ND")
                                {
                                    if (faktura.stPTU.Exists(x => x.id == towar.idStPTU))// Sprawdza czy element istnieje w tablicy(liscie)
                                    {
                                        if (int.TryParse(faktura.stPTU.Find(x => x.id == towar.idStPTU).wart, out stawkaPTU))// Jezeli znajdzie elemet info w tablicy to go pobiera
                                            tempString = tempString + op.Zlote(stawkaPTU) + @"%";
                                    }
                                }
                                else
                                    tempString += " ZW"; // Specjalna obsługa dla ND(Nie Dotyczy)
                            }
                            double dstawkaPTU = stawkaPTU / 100.0;
                            // Worked example: a discount of 500 at 8.0 gives 500 * 8 / 108 =
                            // 37.04, rounded to 37, so the net line shows 463.
                            long kwotaVat = this.CalculateVat(towar.rabat.wart, dstawkaPTU);
                            op.Line(op.LewoPrawo(tempString, op.Zlote(kwotaVat)));
                            op.Line(op.LewoPrawo("Netto:", op.Zlote(towar.rabat.wart - kwotaVat)));
                            

                            tempString = "";

                            op.BreakLine('=');

                        }
                    }
                    else
                    {
                        // Advance entries print the description, value, rate id and remaining sum,
                        // as in Faktura.
                        op.Line(op.LewoPrawo("Zaliczka do " + towar.zal.opis, op.Zlote(towar.zal.wart) + " " + towar.zal.idStPTU));
                        op.Line("Pozostało do zapłaty " + op.Zlote(towar.zal.suma));
                        op.BreakLine('=');
                    }
                }
            }
            if (faktura.zaliczka != null)
            {
                op.Line(op.LewoPrawo("Rozliczenie zaliczki", op.Zlote(faktura.zaliczka.zalZapl)));
                op.Line(op.LewoPrawo("SUMA PTU", op.Zlote(faktura.zaliczka.zalPod)));
                op.BreakLine('=');
            }

            tempString = "";
            // podsum and its sumaNetto list must not be null here, as in Faktura.
            if (faktura.podsum.sumaNetto.Count > 0)
                op.Line(op.LewoPrawo("SUMA " + faktura.waluta, op.Zlote(faktura.podsum.sumaBrutto)));

            // Any nonzero discount total is printed, whichever version branch runs.
            if (faktura.podsum.sumaOpust != 0)
            {
                long sumaOpustow = faktura.podsum.sumaOpust;
                //Sprawdza czy wiersz ma dodawać podatek VAT 
                if (isOldVer(faktura.wersjaKasaJPK))
                {
                    op.Line(op.LewoPrawo("Suma Opustów, Narzutów, Obniżek ", op.Zlote(sumaOpustow)));
                }
                else
                {
                    op.Line(op.LewoPrawo("Suma Opustów, Narzutów, Obniżek ", op.Zlote(sumaOpustow)));
                }


            }
            op.BreakLine('-');
            if (faktura.podsum.sumaNetto.Count > 0)
                op.Line(op.NaTrzy("netto", "VAT", "brutto"));

            long tempSumVat = 0;
            long tempSumNetto = 0;

            // stPTU must contain every row id, because the Find result is used without a null
            // check.
            foreach (TNettoVatPtu ptu in faktura.podsum.sumaNetto)
            {
                string prPodatku = op.Zlote(faktura.stPTU.Find(x => x.id == ptu.idStPTU).wart);
                if (prPodatku != "ZW")
                {
                    prPodatku = prPodatku + "%";
                    op.Line("Kwota " + ptu.idStPTU + " " + prPodatku);
                }
                else
                {
                    op.Line("Sprzed. zwolniona PTU");
                }

                // Gross per row is computed as netto + vat here.
                op.Line(op.NaTrzy(op.Zlote(ptu.netto), op.Zlote(ptu.vat), op.Zlote(ptu.netto + ptu.vat)));
                tempSumNetto += ptu.netto;
                tempSumVat += ptu.vat;
            }
            if (faktura.podsum.sumaNetto.Count > 0)
            {
                op.BreakLine('=');
                // The total line mixes the summed net and VAT with the stored sumaBrutto.
                op.Line(op.NaTrzy(op.Zlote(tempSumNetto), op.Zlote(tempSumVat), op.Zlote(faktura.podsum.sumaBrutto)));
            }



            // Untaxed sales appear only when nonzero.
            if (faktura.podsum.sumaNO != 0)
                op.Line(op.LewoPrawo("Suma sprzedaży nie opodatkowanej:", op.Zlote(faktura.podsum.sumaNO)));
            op.BreakLine('-');

            // Wprowadzenie danych nabywcy jezeli dane zawiera
            if (faktura.nabywca != null)
            {
                op.Line("Nabywca: ");
                op.Line(faktura.nabywca.nazwaNab);
                if (faktura.nabywca.nazwaNabCD1 != null)
                    op.Line(faktura.nabywca.nazwaNabCD1);
                if (faktura.nabywca.nazwaNabCD2 != null)
                {
                    op.Line(faktura.nabywca.nazwaNabCD2);
                }

                op.Line("NIP: " + faktura.nabywca.NIP);
            }

            op.BreakLine('-');

            if (faktura.podpis != null)
            {
                // The check is done once and reused, and the flag is set before printing here.
                // Unlike the other documents, there is no SetColorBlack after the RSA block.
                bool _JpkidFailedRSACheck = JpkidFailedRSACheck.Contains(faktura.JPKID);
                // The flag is raised before the RSA text is printed, so it is already true even if
                // printing the signature throws.
                if (_JpkidFailedRSACheck)
                    enounteredRSAError = true;

                // There is no SetColorBlack after this call, unlike the other documents.
                op.MultiLine("RSA", faktura.podpis.RSA, 32, _JpkidFailedRSACheck);
                op.SkipLines(1);
                op.MultiLine("SHA", faktura.podpis.SHA, 32);
                op.BreakLine('-');


            }

            // A stored local time wins. Otherwise zakSprzed is printed through DataIGodzina.
            if (faktura.dataLocal != DateTime.MinValue)
            {
                op.Line(op.LewoPrawo("Data zakończenia sprzedaży:", op.DataIGodzina(faktura.dataLocal)));
            }
            else
            {
                op.Line(op.LewoPrawo("Data zakończenia sprzedaży:", op.DataIGodzina(faktura.zakSprzed)));
            }


            op.Line(op.LewoPrawo("Nr Kasy: " + faktura.nrKasy, "Kasjer: " + faktura.kasjer));


            // Same PLF line as on the invoice, built from the nrUnik argument.
            op.Line(op.DoSrodka("PLF " + nrUnik));

            // Tutaj mozna dodac stopke
            if (faktura.stopka != null)
            {
                op.BreakLine('-');
                foreach (TZawartoscWydruku znaczak in faktura.stopka)
                {
                    if (znaczak.tekst != null)
                    {
                        foreach (String tekst in znaczak.tekst)
                        {
                            // Footer text goes through HtmlLine, as on invoices.
                            op.HtmlLine(tekst);
                        }
                    }

                    if (znaczak.kodKreskowy != null)
                    {
                        foreach (String tekst in znaczak.kodKreskowy)
                        {
                            op.Line(@"Kod kreskowy: " + tekst);
                        }
                    }

                    if (znaczak.kodGraficzny != null)
                    {
                        foreach (String tekst in znaczak.kodGraficzny)
                        {
                            op.Line(@"Kod graficzny: " + tekst);
                        }
                    }

                    if (znaczak.grafika != null)
                    {
                        foreach (String tekst in znaczak.grafika)
                        {
                            op.Line(@"Grafika: " + tekst);
                        }
                    }
                }
            }

            // Zostawienie przerwy od konca
            op.SkipLines(1);

            // Dopisuje przeliczanie waluty z określonmy kursem

            if (faktura.przelicz != null)
            {
                foreach (TPrzelicznikWaluty_item PrzWal in faktura.przelicz)
                {
                    op.BreakLine('-');
                    op.Line(op.DoSrodka("Przeliczenie informacyjne"));
                    // Worked example: kurs 43125 divided by 10000 is 4.3125, printed as "1 EUR =
                    // 4.3125 PLN" when those are the two currencies.
                    op.Line(op.DoSrodka("1 " + PrzWal.waluta + " = " + (PrzWal.kurs / 10000.0f).ToString("F4") + " " + faktura.waluta));
                    tempString = "DO SUMY " + op.Zlote(faktura.podsum.sumaBrutto);
                    tempString = tempString + " " + faktura.waluta + " równowartość";


                    op.Line(op.LewoPrawo(tempString, op.Zlote(PrzWal.wart) + " " + PrzWal.waluta));
                    op.BreakLine('-');

                }
            }



            if (faktura.platnosc != null)
            {
                string valutID = string.Empty;
                if (faktura.waluta != null)
                    valutID = faktura.waluta;

                // Change entries are skipped, so only real payments are listed, each with its
                // conversion rate line.
                foreach (TFormaPlatnosci_item plat in faktura.platnosc)
                {
                    if (!plat.reszta) // Nie chcemy wypisywac reszty
                    {
                        op.Line(plat.waluta + " PRZELICZNIK 1 " + plat.waluta + "=" + (plat.kursWal / 10000.0f).ToString("F4") + valutID);


                        op.Line(op.LewoPrawo("Gotówka " + plat.waluta + " " + op.Zlote(plat.wartWaluty), op.Zlote(plat.wart) + " " + valutID));

                    }
                }
            }
            // DocVerFlag gets the same list check as the signature block, then '_' closes the
            // document.
            op.DocVerFlag(JpkidFailedRSACheck.Contains(faktura.JPKID));
            op.BreakLine('_');
        }

        /// <summary>
        /// Metoda generujące wydruk paragonu
        /// </summary>
        /// <param name="paragon">Obiekt paragonu</param>
        /// <param name="nrUnik">Numer Unikatowy</param>
        /// <param name="nazwaPod">Nazwa Podmiotu</param>
        /// <param name="adresPod">Adres Podmiotu</param>
        /// <param name="Nip">Nip Podmiotu</param>
        public void Paragon(TDaneParagonu paragon, string nrUnik, string nazwaPod, TAdres adresPod, string Nip)
        {
            // The receipt layout differs from invoices: each position's amount row carries the
            // rate id, and after the summary come packaging, conversion and payment sections.
            string tempString = "";
            // A null receipt prints nothing, not even the issuer block.
            if (paragon == null)// Ochrona przed wyjątkiem
                return;

            // adresPod must not be null. Only nrLok is checked for null before use.
            op.Line(op.DoSrodka(nazwaPod));
            op.Line(op.DoSrodka(adresPod.kodPoczt + " " + adresPod.miejsc));
            if (adresPod.nrLok != null)
                tempString = adresPod.ulica + " " + adresPod.nrDomu + @"/" + adresPod.nrLok;
            else
                tempString = adresPod.ulica + " " + adresPod.nrDomu;
            op.Line(op.DoSrodka(tempString));
            op.Line(op.DoSrodka("NIP " + Nip));
            op.Line(op.DoPrawa("nr wydr." + paragon.nrDok.ToString("D6")));


            // IsEDoc picks between the e-receipt and the normal receipt title.
            if (paragon.IsEDoc() == false)
            {
                op.Line(op.DoSrodka("PARAGON FISKALNY"), true);
            }
            else
            {
                op.Line(op.DoSrodka("E-PARAGON FISKALNY"), true);
            }
            // The JPKID printed here is the key used for the RSA marking further down.
            op.Line(op.LewoPrawo("JPKID:", paragon.JPKID.ToString()));
            op.Line(op.LewoPrawo("Nr pamięci chronionej", paragon.pamiecChr.ToString()));

            // Receipts show only the header graphic. There is no grafikaNaFakturze field handled
            // here.
            if (paragon.grafika == 1)
            {
                op.Line(op.LewoPrawo("Grafika:", "Tak"));

                if (paragon.grafikaWNaglowku != null)
                {
                    op.Line(op.DoPrawa(paragon.grafikaWNaglowku));

                }


            }
            // Unlike invoices, a single '-' separates the header from the positions.
            op.BreakLine('-');


            // A position may hold an item, a position discount and an advance settlement. Each
            // part is printed independently when not null.
            if (paragon.pozycja != null)
            {
                foreach (TPozycja poz in paragon.pozycja)
                {
                    if (poz.towar != null)
                    {
                        tempString = string.Empty;
                        // The amount text begins with quantity, unit and unit price, e.g. "2 szt *
                        // " followed by the Zlote text of cena and a space, before the amount and
                        // rate id are added.
                        tempString = poz.towar.ilosc + " " + poz.towar.jm + " * " + op.Zlote(poz.towar.cena) + " ";
                        // A zero advance marks a normal item. Otherwise the advance amount is
                        // shown, and brutto is left unchanged.
                        if (poz.towar.zaliczka == 0) // Towar fiskalny(normalny)
                        {
                            if (poz.towar.rabat != null)
                            {
                                // For a normal item the discount lowers brutto. For a storno item
                                // (oper set) it is added back. Either way the input object is
                                // changed, so render each document only once.
                                if (!poz.towar.oper) // Korigowanie towaru
                                    poz.towar.brutto = poz.towar.brutto - poz.towar.rabat.wart;
                                else // Storno Towaru
                                    poz.towar.brutto = poz.towar.brutto + poz.towar.rabat.wart;
                            }
                            // Storno items get a leading "-", e.g. "-" and then the Zlote text of
                            // brutto. Normal items get no sign.
                            tempString = tempString + (poz.towar.oper ? "-" : "") + op.Zlote(poz.towar.brutto);
                        }
                        else // Towar niefiskalny(zaliczka)
                        {
                            // Advance items also get the storno sign when oper is set.
                            tempString = tempString + (poz.towar.oper ? "-" : "") + op.Zlote(poz.towar.zaliczka);
                        }

                        // The rate id ends the amount text, e.g. "... 12300 A" with the amount as
                        // Zlote formats it.
                        tempString = tempString + " " + poz.towar.idStPTU;
                        // A storno item's name starts with "STORNO ", which counts toward the
                        // length check below.
                        String nazwaPozycji = (poz.towar.oper ? "STORNO " : "") + poz.towar.nazwa;

                        // A name that would not fit next to the amount is wrapped alone, and the
                        // amount is then put on its own right-aligned line.
                        if (nazwaPozycji.Length + tempString.Length < op.MaxDlugoscLini)
                            op.Line(op.LewoPrawo(nazwaPozycji, tempString));
                        else
                        {
                            // With a limit of 40, a 25-character name and a 16-character amount
                            // text sum to 41, so this branch is taken. A sum of exactly 40 also
                            // lands here, because the test is strict.
                            op.MultiLine(nazwaPozycji, op.MaxDlugoscLini);
                            op.Line(op.DoPrawa(tempString));
                        }

                        // Descriptions are printed after the amount row, one line per text,
                        // barcode and graphic code.
                        if (poz.towar.opis != null)
                        {
                            foreach (TZawartoscWydruku opis in poz.towar.opis)
                            {
                                if (opis.tekst != null)
                                {
                                    foreach (string txt in opis.tekst)
                                    {
                                        op.Line(txt);
                                    }
                                }

                                if (opis.kodKreskowy != null)
                                {
                                    foreach (string txt in opis.kodKreskowy)
                                    {
                                        op.Line(@"Kod kreskowy: " + txt);
                                    }
                                }

                                if (opis.kodGraficzny != null)
                                {
                                    foreach (string txt in opis.kodGraficzny)
                                    {
                                        op.Line(@"Kod graficzny: " + txt);
                                    }
                                }
                            }
                        }

                        // The item discount line shows the discount value padded with two spaces
                        // and placed by DoPrawa. WstawNaLewo then adds the wording on the left.
                        if (poz.towar.rabat != null)
                        {
                            tempString = "";
                            tempString += op.Zlote(poz.towar.rabat.wart);
                            tempString += "  ";
                            // Two trailing spaces keep amounts in line with the "  " padding used
                            // on the other amount rows.
                            tempString = op.DoPrawa(tempString);
                            string opisRabatu = "";

                            // The item's own oper flag picks plain wording or "KOREKTA" wording.
                            // Code "4" has no case here, unlike invoices, so it prints only the
                            // name.
                            if (!poz.towar.oper)
                            {
                                switch (poz.towar.rabat.opis)
                                {
                                    case "1":
                                        opisRabatu = "OPUST ";
                                        break;
                                    case "2":
                                        opisRabatu = "OBNIŻKA ";
                                        break;
                                    case "3":
                                        opisRabatu = "NARZUT ";
                                        break;
                                    default:
                                        opisRabatu = "";
                                        break;
                                }
                            }
                            else
                            {
                                switch (poz.towar.rabat.opis)
                                {
                                    case "1":
                                        opisRabatu = "KOREKTA OPUSTU ";
                                        break;
                                    case "2":
                                        opisRabatu = "KOREKTA OBNIŻKI ";
                                        break;
                                    case "3":
                                        opisRabatu = "KOREKTA NARZUTU ";
                                        break;
                                    default:
                                        opisRabatu = "";
                                        break;
                                }

                            }

                            if (poz.towar.rabat.nazwa != null)
                            {
                                // For a "2" discount named "kwotowy", the input is renamed to
                                // "kwotowa". This renaming is not done for position-level
                                // discounts.
                                if (poz.towar.rabat.nazwa == "kwotowy" && poz.towar.rabat.opis == "2")
                                    poz.towar.rabat.nazwa = "kwotowa";

                                opisRabatu += poz.towar.rabat.nazwa;
                            }

                            // The line is the right-placed amount with the wording inserted on the
                            // left.
                            op.Line(op.WstawNaLewo(tempString, opisRabatu));
                        }
                    }


                    // A position-level discount is printed after the item part, and also for
                    // positions that have no item.
                    if (poz.rabat != null)
                    {
                        tempString = "";
                        tempString = tempString + op.Zlote(poz.rabat.wart) + "  ";
                        tempString = op.DoPrawa(tempString);
                        string opisRabatu = "";
                        // Unlike item discounts, the correction wording here is chosen by the
                        // discount's own oper flag.
                        switch (poz.rabat.opis)
                        {
                            case "1":
                                if (poz.rabat.oper)
                                    opisRabatu = "KOREKTA OPUSTU ";
                                else
                                    opisRabatu = "OPUST ";
                                break;
                            case "2":
                                if (poz.rabat.oper)
                                    opisRabatu = "KOREKTA OBNIŻKI ";
                                else
                                    opisRabatu = "OBNIŻKA ";
                                break;
                            case "3":
                                if (poz.rabat.oper)
                                    opisRabatu = "KOREKTA NARZUTU ";
                                else
                                    opisRabatu = "NARZUT ";
                                break;
                            default:
                                opisRabatu = "";
                                break;
                        }

                        // The name is appended as is, with no "kwotowy" renaming.
                        if (poz.rabat.nazwa != null)
                            opisRabatu += poz.rabat.nazwa;

                        op.Line(op.WstawNaLewo(tempString, opisRabatu));
                    }

                    // An advance settlement prints a heading, the description with an optional
                    // "STORNO " prefix, then the value and the remaining sum.
                    if (poz.zal != null)
                    {
                        tempString = string.Empty;
                        op.Line("Rozliczenie zaliczki");

                        if (poz.zal.oper)
                            tempString += "STORNO ";
                        tempString += poz.zal.opis;

                        op.Line(tempString);


                        tempString = string.Empty;
                        // A storno settlement gets a leading "-" on its value, but not on the
                        // remaining sum.
                        if (poz.zal.oper)
                            tempString += "-";
                        tempString += op.Zlote(poz.zal.wart);
                        // The rate id is added to both amounts only when present.
                        if (poz.zal.idStPtu != null)
                            tempString = tempString + " " + poz.zal.idStPtu;

                        string suma = op.Zlote(poz.zal.suma);
                        if (poz.zal.idStPtu != null)
                            suma = suma + " " + poz.zal.idStPtu;
                        // Worked example: wart 5000 and idStPtu "A" give the Zlote text of 5000
                        // followed by " A". A null id leaves only the amount.
                        op.Line(op.LewoPrawo("Wartość zaliczki", tempString));
                        op.Line(op.LewoPrawo("Suma do dopłaty", suma));
                    }
                }
            }
            // This '-' ends the positions and is printed even when the position list is null.
            op.BreakLine('-');

        
            // A null podsum skips the discount total, the rate table and both sums. The packaging
            // and conversion sections below still read podsum.
            if (paragon.podsum != null)
            {
                
                // Any nonzero discount total is printed. Both version branches build the same
                // line.
                if (paragon.podsum.sumaOpust != 0)
                {
                    long sumaOpustow = paragon.podsum.sumaOpust;
                    //Sprawdza czy wiersz ma dodawać podatek VAT 
                    if (isOldVer(paragon.wersjaKasaJPK))
                    {
                        tempString = op.DoPrawa(op.Zlote(sumaOpustow) + "  ");
                        op.Line(op.WstawNaLewo(tempString, "Suma Opustów, Narzutów, Obniżek "));
                    }
                    else
                    {
                        tempString = op.DoPrawa(op.Zlote(sumaOpustow) + "  ");
                        op.Line(op.WstawNaLewo(tempString, "Suma Opustów, Narzutów, Obniżek "));
                    }


                }

             

                // podsum.sumaNetto must not be null. Each rate prints a taxed-sales line with its
                // gross amount and a tax line with its VAT.
                foreach (TBruttoVatPtu ptu in paragon.podsum.sumaNetto)
                {
                    // The two trailing spaces match the padding used on the other amount rows.
                    tempString = op.DoPrawa(op.Zlote(ptu.brutto) + "  ");
                    op.Line(op.WstawNaLewo(tempString, "Sprzed. opod. PTU " + ptu.idStPTU));
                    tempString = op.DoPrawa(op.Zlote(ptu.vat) + "  ");
                    string tempStr = "Kwota PTU " + ptu.idStPTU;
                    // stawkaPTU is only used to build the label. It is reset to 0 for each rate
                    // row.
                    int stawkaPTU = 0;
                    // An id missing from stPTU prints no rate. Any non-"ZW" value must be an
                    // integer, or int.Parse throws.
                    if (paragon.stPTU.Exists(x => x.id == ptu.idStPTU))
                    {
                        // The raw stored text is compared with "ZW" here, before any formatting,
                        // unlike the invoice summary, which compares Zlote output.
                        if (paragon.stPTU.Find(x => x.id == ptu.idStPTU).wart != "ZW")
                        {
                            stawkaPTU = int.Parse(paragon.stPTU.Find(x => x.id == ptu.idStPTU).wart);
                            tempStr = tempStr + " " + op.Zlote(stawkaPTU) + @"%";
                        }
                        else
                        {
                            // The exempt marker is appended as stored, e.g. "Kwota PTU E ZW".
                            tempStr = tempStr + " " + paragon.stPTU.Find(x => x.id == ptu.idStPTU).wart;
                        }
                    }

                    // The label is inserted to the left of the right-placed VAT amount.
                    op.Line(op.WstawNaLewo(tempString, tempStr));
                }

                // The two trailing spaces keep this amount in line with the padded rows above.
                op.Line(op.LewoPrawo("SUMA PTU", op.Zlote(paragon.podsum.sumaPod) + "  "));
                // The currency is taken from podsum.waluta, e.g. "SUMA PLN", followed by the gross
                // sum.
                op.Line(op.LewoPrawo("SUMA " + paragon.podsum.waluta, op.Zlote(paragon.podsum.sumaBrutto)));
            }





            // daneOpak must not be null. The first pass only decides which of the two headings
            // below are needed.
            if (paragon.opak != null)
            {
                bool zwrot = false;
                bool zakup = false;
                // Worked example: prices 50, -50 and 0 set both flags. 50 is listed under WYDANIA,
                // -50 under PRZYJĘCIA, and the 0 entry appears in neither list.
                foreach (TOpakowanie opakStr in paragon.opak.daneOpak)
                {

                    // Positive price means packaging issued, any other value counts as received. A
                    // zero price sets zakup but is printed in neither list below.
                    if (opakStr.cena > 0)
                        zwrot = true;
                    else
                        zakup = true;
                }
                // The packaging section opens with a '-' line whenever opak is present, even if
                // daneOpak is empty.
                op.BreakLine('-');
                if (zwrot == true)
                {
                    op.Line("OPAKOWANIA ZWROTNE WYDANIA");
                    foreach (TOpakowanie opakStr in paragon.opak.daneOpak)
                    {
                        if (opakStr.cena > 0) // Wyświetla opakowania zwrotne wydana
                        {
                            // Each entry prints its name on the left and quantity times price on
                            // the right.
                            op.Line(op.LewoPrawo(opakStr.nazwa, opakStr.ilosc + " * " + op.Zlote(opakStr.cena)));
                        }
                    }
                }

                if (zakup == true)
                {
                    op.Line("OPAKOWANIA ZWROTNE PRZYJĘCIA");
                    foreach (TOpakowanie opakStr in paragon.opak.daneOpak)
                    {
                        if (opakStr.cena < 0) // Wyświetla opakowania zwrotne przyjęte
                        {
                            op.Line(op.LewoPrawo(opakStr.nazwa, opakStr.ilosc + " * " + op.Zlote(opakStr.cena)));
                        }
                    }
                }
               

                // The packaging total is printed as stored in opak.wart, not summed from the
                // entries.
                op.Line(op.LewoPrawo("OPAKOWANIA ZWROTNE SUMA", op.Zlote(paragon.opak.wart)));

                // The amount due is the packaging total plus the gross sum. This needs podsum not
                // to be null.
                op.Line(op.LewoPrawo("DO ZAPŁATY", op.Zlote(paragon.opak.wart + paragon.podsum.sumaBrutto)));

         
            }

       

            // With packaging, the "DO ZAPŁATY" half of a pair needs paragon.total. podsum is read
            // in every block.
            if (paragon.przelicz != null)
            {
                // Specjalne towarzyszenie dla opakowan zwrotnych
                bool isOpak = paragon.opak != null;
                // With returnable packaging, conversion items come in pairs: the first shows the
                // header and "DO SUMY", the second "DO ZAPŁATY" from total.zaplZwrot. Without
                // packaging, every item is treated as the first of a pair.
                int loadCount = 0;
                                    
                    // Worked example with packaging and three entries: entry one prints the header
                    // and "DO SUMY", entry two prints "DO ZAPŁATY" and resets, entry three prints
                    // the header and "DO SUMY" again. Without packaging, every entry prints the
                    // header and "DO SUMY".
                    foreach (TPrzelicznikWaluty_item PrzWal in paragon.przelicz)
                    {
                        if(loadCount==0)
                        {
                            op.Line(op.DoSrodka("Przeliczenie informacyjne"));
                            // The rate is stored times 10000, e.g. 43125 prints as "4.3125".
                            op.Line(op.DoSrodka("1 " + PrzWal.waluta + " = " + (PrzWal.kurs / 10000.0f).ToString("F4") + " " + paragon.podsum.waluta));
                        }

                        // The counter is raised before the checks, so the first entry of a block
                        // sees 1.
                        ++loadCount;
                        if (loadCount == 1) 
                        {
                            tempString = "DO SUMY " + op.Zlote(paragon.podsum.sumaBrutto);
                        }
                        else 
                        {
                            // The second of a pair shows total.zaplZwrot, the amount due after
                            // packaging.
                            tempString = "DO ZAPŁATY " + op.Zlote(paragon.total.zaplZwrot); 
                        }
                        tempString = tempString + " " + paragon.podsum.waluta + " równowartość";
                        // The right side is the converted value and its currency code.
                        op.Line(op.LewoPrawo(tempString, op.Zlote(PrzWal.wart) + " " + PrzWal.waluta));
                        
                        // Resets after the second of a pair, or after every item when there is no
                        // packaging. The next item then prints its header again.
                        if (loadCount == 2 || !isOpak) 
                        {

                            loadCount = 0;
                        }
                    }
            }

            // Payments print in list order under their own heading, followed by a "Wpłacono razem"
            // total either at the change entry or after the loop.
            if (paragon.platnosc != null)
            {
                long zaplaconoSuma = 0;
                // rodzajPlatnosci carries over between entries. An unknown form reuses the
                // previous label, or stays empty if it comes first.
                string rodzajPlatnosci = "";
                bool zapWRazem = false;
                op.BreakLine('-');
                op.Line(op.DoSrodka("Rozliczenie płatności"));
                foreach (TFormaPlatnosci_item plat in paragon.platnosc)
                {

                    // Form codes are matched as strings "1" to "10". The default case keeps the
                    // label unchanged.
                    switch (plat.forma)
                    {
                        case "1":
                            rodzajPlatnosci = "Gotówka";
                            break;
                        case "2":
                            rodzajPlatnosci = "Karta";
                            break;
                        case "3":
                            rodzajPlatnosci = "Płatnosc walutą obcą";
                            break;
                        case "4":
                            rodzajPlatnosci = "Bon";
                            break;
                        case "5":
                            rodzajPlatnosci = "Czek";
                            break;
                        case "6":
                            rodzajPlatnosci = "Kredyt";
                            break;
                        case "7":
                            rodzajPlatnosci = "Płatność Przelewem";
                            break;
                        case "8":
                            rodzajPlatnosci = "Voucher";
                            break;
                        case "9":
                            rodzajPlatnosci = "Płatnosc Mobilna";
                            break;
                        case "10":
                            rodzajPlatnosci = "Inna";
                            break;
                        default:
                            break;

                    }

                    // Only foreign-currency payments, form "3", print a rate line and the amount
                    // paid in that currency.
                    if (plat.forma == "3")
                    {
                        // Only payment form "3" has a currency conversion line. The rate is stored
                        // times 10000.
                        tempString = "Przelicznik 1 " + plat.waluta + " = " + (plat.kursWal / 10000.0f).ToString("F4") + " ";
                        if (paragon.podsum != null)
                        {
                            if (paragon.podsum.waluta != null)
                                tempString += paragon.podsum.waluta;
                        }
                            
                        op.Line(tempString);
                        // Worked example: wartWaluty 10000 in "EUR" prints "Gotówka  " followed by
                        // the Zlote text of 10000, two spaces and "EUR".
                        op.Line("Gotówka  " + op.Zlote(plat.wartWaluty) + "  " + plat.waluta);
          
                    }

                    // A change entry first prints the sum paid so far, then the change with its
                    // payment form. The flag stops the total from being printed a second time
                    // after the loop.
                    if (plat.reszta) // Dla reszty musi sie to ciut inaczej wyswietlac :)
                    {
                        zapWRazem = true;
                        // zaplaconoSuma holds only the non-change entries seen before this one. A
                        // change entry placed earlier in the list shows a smaller total.
                        op.Line(op.LewoPrawo("Wpłacono razem", op.Zlote(zaplaconoSuma)));
                        // Worked example: cash 5000, then card 2000, then a change entry of 1000
                        // with form "1" prints "Gotówka", "Karta", "Wpłacono razem" with 7000, and
                        // "RESZTA" with "Gotówka" plus the Zlote text of 1000. The appended text
                        // stays in rodzajPlatnosci until the next known form replaces it.
                        rodzajPlatnosci +=" ";
                        rodzajPlatnosci += op.Zlote(plat.wart);
                        op.Line(op.LewoPrawo("RESZTA", rodzajPlatnosci));
                    }
                    else
                    {
                        // Only non-change entries are added to the running total.
                        op.Line(op.LewoPrawo(rodzajPlatnosci, op.Zlote(plat.wart)));
                        zaplaconoSuma += plat.wart;
                    }
                
                }

                // Prints the total only when no change entry appeared. An empty payment list
                // prints 0.
                if (!zapWRazem)
                {
                    // An empty payment list still prints the heading and a total of 0.
                    op.Line(op.LewoPrawo("Wpłacono razem", op.Zlote(zaplaconoSuma)));
                }

            }
            // This '-' line is printed whether or not there is a payment section.
            op.BreakLine('-');

            // The signature block marks the RSA text for a failed JPKID, resets the color, prints
            // SHA, then raises the shared error flag on a match.
            if (paragon.podpis != null)
            {
                op.MultiLine("RSA", paragon.podpis.RSA, 32, JpkidFailedRSACheck.Contains(paragon.JPKID));
                op.SetColorBlack();
                op.SkipLines(1);
                op.MultiLine("SHA", paragon.podpis.SHA, 32);
                op.BreakLine('-');

                if (JpkidFailedRSACheck.Contains(paragon.JPKID))
                    enounteredRSAError = true;

            }




            // Zero means no receipt number is stored, so the line is skipped.
            if (paragon.nrParag != 0)
                op.Line(op.LewoPrawo("Nr Paragonu:", paragon.nrParag.ToString()));

            // A stored local time wins over zakSprzed, as on invoices.
            if (paragon.dataLocal != DateTime.MinValue)
            {
                op.Line(op.LewoPrawo("Data zakończenia sprzedaży:", op.DataIGodzina(paragon.dataLocal)));
            }
            else
            {
                op.Line(op.LewoPrawo("Data zakończenia sprzedaży:", op.DataIGodzina(paragon.zakSprzed)));
            }
            // The buyer NIP is printed only when present, after the date line.
            if (paragon.NIP != null)
                op.Line("NIP Nabywcy: " + paragon.NIP);

            op.Line(op.LewoPrawo("Nr Kasy: " + paragon.nrKasy, "Kasjer: " + paragon.kasjer));

            // The PLF line comes from the nrUnik argument.
            op.Line(op.DoSrodka("PLF " + nrUnik));

            // Tutaj mozna dodac stopke
            if (paragon.stopka != null)
            {
                op.BreakLine('-');
                // The footer follows the same order and rules as on invoices.
                foreach (TZawartoscWydruku znaczak in paragon.stopka)
                {
                    if (znaczak.tekst != null)
                    {
                        foreach (String tekst in znaczak.tekst)
                        {
                            op.HtmlLine(tekst);
                        }
                    }

                    if (znaczak.kodKreskowy != null)
                    {
                        foreach (String tekst in znaczak.kodKreskowy)
                        {
                            op.Line(@"Kod kreskowy: " + tekst);
                        }
                    }

                    if (znaczak.kodGraficzny != null)
                    {
                        foreach (String tekst in znaczak.kodGraficzny)
                        {
                            op.Line(@"Kod graficzny: " + tekst);
                        }
                    }

                    if (znaczak.grafika != null)
                    {
                        foreach (String tekst in znaczak.grafika)
                        {
                            op.Line(@"Grafika: " + tekst);
                        }
                    }
                }
            }
            // The closing mark uses the same list check as the signature block.
            op.DocVerFlag(JpkidFailedRSACheck.Contains(paragon.JPKID));
            op.BreakLine('_');

        }
        /// <summary>
        /// Metoda generujące wydruk paragonu anulowanego
        /// </summary>
        /// <param name="paragon">Obiekt paragonu</param>
        /// <param name="nrUnik">Numer Unikatowy</param>
        /// <param name="nazwaPod">Nazwa Podmiotu</param>
        /// <param name="adresPod">Adres Podmiotu</param>
        /// <param name="Nip">Nip Podmiotu</param>
        public void ParagonAnulowany(TDaneParagonuAnulowanego paragon, string nrUnik, string nazwaPod, TAdres adresPod, string Nip)
        {
            // Mirrors Paragon with a fixed title, no e-document variant, and advance sums printed
            // without the rate id.
            string tempString = "";
            // A null cancelled receipt prints nothing.
            if (paragon == null)// Ochrona przed wyjątakiem
                return;

            op.Line(op.DoSrodka(nazwaPod));
            op.Line(op.DoSrodka(adresPod.kodPoczt + " " + adresPod.miejsc));
            if (adresPod.nrLok != null)
                tempString = adresPod.ulica + " " + adresPod.nrDomu + @"/" + adresPod.nrLok;
            else
                tempString = adresPod.ulica + " " + adresPod.nrDomu;
            op.Line(op.DoSrodka(tempString));
            op.Line(op.DoSrodka("NIP " + Nip));
            op.Line(op.DoPrawa("nr wydr." + paragon.nrDok.ToString("D6")));

            // The title is fixed, unlike Paragon, which can print the e-receipt title.
            op.Line(op.DoSrodka("PARAGON ANULOWANY"), true);
            op.Line(op.LewoPrawo("JPKID:", paragon.JPKID.ToString()));
            op.Line(op.LewoPrawo("Nr pamięci chronionej", paragon.pamiecChr.ToString()));

            if (paragon.grafika == 1)
            {
                op.Line(op.LewoPrawo("Grafika:", "Tak"));

                if (paragon.grafikaWNaglowku != null)
                {
                    op.Line(op.DoPrawa(paragon.grafikaWNaglowku));

                }


            }
            op.BreakLine('-');

            // Position handling matches Paragon, including in-place changes to brutto and discount
            // names.
            if (paragon.pozycja != null)
            {
                foreach (TPozycja poz in paragon.pozycja)
                {
                    if (poz.towar != null)
                    {
                        tempString = string.Empty;
                        // Amount text begins with quantity, unit and unit price, followed by a
                        // space.
                        tempString = poz.towar.ilosc + " " + poz.towar.jm + " * " + op.Zlote(poz.towar.cena) + " ";
                        if (poz.towar.zaliczka == 0) // Towar fiskalny(normalny)
                        {
                            if (poz.towar.rabat != null)
                            {
                                // Same rule as in Paragon: a discount is subtracted for a normal
                                // item and added for a storno. The input is changed in place.
                                if (!poz.towar.oper) // Korigowanie towaru
                                    poz.towar.brutto = poz.towar.brutto - poz.towar.rabat.wart;
                                else // Storno Towaru
                                    poz.towar.brutto = poz.towar.brutto + poz.towar.rabat.wart;
                            }
                            tempString = tempString + (poz.towar.oper ? "-" : "") + op.Zlote(poz.towar.brutto);
                        }
                        else // Towar niefiskalny(zaliczka)
                        {
                            tempString = tempString + (poz.towar.oper ? "-" : "") + op.Zlote(poz.towar.zaliczka);
                        }

                        tempString = tempString + " " + poz.towar.idStPTU;
                        String nazwaPozycji = (poz.towar.oper ? "STORNO " : "") + poz.towar.nazwa;

                        // Same strict length test as in Paragon: a sum equal to MaxDlugoscLini
                        // also wraps.
                        if (nazwaPozycji.Length + tempString.Length < op.MaxDlugoscLini)
                            op.Line(op.LewoPrawo(nazwaPozycji, tempString));
                        else
                        {
                            op.MultiLine(nazwaPozycji, op.MaxDlugoscLini);
                            op.Line(op.DoPrawa(tempString));
                        }

                        if (poz.towar.opis != null)
                        {
                            foreach (TZawartoscWydruku opis in poz.towar.opis)
                            {
                                if (opis.tekst != null)
                                {
                                    foreach (string txt in opis.tekst)
                                    {
                                        op.Line(txt);
                                    }
                                }

                                if (opis.kodKreskowy != null)
                                {
                                    foreach (string txt in opis.kodKreskowy)
                                    {
                                        op.Line(@"Kod kreskowy: " + txt);
                                    }
                                }

                                if (opis.kodGraficzny != null)
                                {
                                    foreach (string txt in opis.kodGraficzny)
                                    {
                                        op.Line(@"Kod graficzny: " + txt);
                                    }
                                }
                            }
                        }

                        // The item discount line is built as in Paragon. Code "4" has no wording
                        // here either.
                        if (poz.towar.rabat != null)
                        {
                            tempString = "";
                            tempString += op.Zlote(poz.towar.rabat.wart);
                            tempString += "  ";
                            tempString = op.DoPrawa(tempString);
                            string opisRabatu = "";
                            if (!poz.towar.oper)
                            {
                                switch (poz.towar.rabat.opis)
                                {
                                    case "1":
                                        opisRabatu = "OPUST ";
                                        break;
                                    case "2":
                                        opisRabatu = "OBNIŻKA ";
                                        break;
                                    case "3":
                                        opisRabatu = "NARZUT ";
                                        break;
                                    default:
                                        opisRabatu = "";
                                        break;
                                }
                            }
                            else
                            {
                                switch (poz.towar.rabat.opis)
                                {
                                    case "1":
                                        opisRabatu = "KOREKTA OPUSTU ";
                                        break;
                                    case "2":
                                        opisRabatu = "KOREKTA OBNIŻKI ";
                                        break;
                                    case "3":
                                        opisRabatu = "KOREKTA NARZUTU ";
                                        break;
                                    default:
                                        opisRabatu = "";
                                        break;
                                }

                            }

                            if (poz.towar.rabat.nazwa != null)
                            {
                                if (poz.towar.rabat.nazwa == "kwotowy" && poz.towar.rabat.opis == "2")
                                    poz.towar.rabat.nazwa = "kwotowa";

                                opisRabatu += poz.towar.rabat.nazwa;
                            }

                            op.Line(op.WstawNaLewo(tempString, opisRabatu));
                        }
                    }


                    // For a position-level discount, the correction wording comes from the
                    // discount's own oper flag.
                    if (poz.rabat != null)
                    {
                        tempString = "";
                        tempString = tempString + op.Zlote(poz.rabat.wart) + "  ";
                        tempString = op.DoPrawa(tempString);
                        string opisRabatu = "";
                        switch (poz.rabat.opis)
                        {
                            case "1":
                                if (poz.rabat.oper)
                                    opisRabatu = "KOREKTA OPUSTU ";
                                else
                                    opisRabatu = "OPUST ";
                                break;
                            case "2":
                                if (poz.rabat.oper)
                                    opisRabatu = "KOREKTA OBNIŻKI ";
                                else
                                    opisRabatu = "OBNIŻKA ";
                                break;
                            case "3":
                                if (poz.rabat.oper)
                                    opisRabatu = "KOREKTA NARZUTU ";
                                else
                                    opisRabatu = "NARZUT ";
                                break;
                            default:
                                opisRabatu = "";
                                break;
                        }

                        if (poz.rabat.nazwa != null)
                            opisRabatu += poz.rabat.nazwa;

                        op.Line(op.WstawNaLewo(tempString, opisRabatu));
                    }

                    // Advance settlement prints a heading, a description, the value with an
                    // optional "-" and rate id, then the remaining sum.
                    if (poz.zal != null)
                    {
                        tempString = string.Empty;
                        op.Line("Rozliczenie zaliczki");

                        if (poz.zal.oper)
                            tempString += "STORNO ";
                        tempString += poz.zal.opis;

                        op.Line(tempString);


                        tempString = string.Empty;
                        if (poz.zal.oper)
                            tempString += "-";
                        tempString += op.Zlote(poz.zal.wart);
                        if (poz.zal.idStPtu != null)
                            tempString = tempString + " " + poz.zal.idStPtu;

                        op.Line(op.LewoPrawo("Wartość zaliczki", tempString));
                        // Unlike Paragon, the amount to pay is shown without the rate id.
                        op.Line(op.LewoPrawo("Suma do dopłaty", op.Zlote(poz.zal.suma)));
                    }
                }
            }
            // This '-' line ends the positions, even when the list is null.
            op.BreakLine('-');


            // A null podsum skips the whole summary. The packaging and conversion sections still
            // read it later.
            if (paragon.podsum != null)
            {

                if (paragon.podsum.sumaOpust != 0)
                {
                    long sumaOpustow = paragon.podsum.sumaOpust;
                    //Sprawdza czy wiersz ma dodawać podatek VAT 
                    if (isOldVer(paragon.wersjaKasaJPK))
                    {
                        tempString = op.DoPrawa(op.Zlote(sumaOpustow) + "  ");
                        op.Line(op.WstawNaLewo(tempString, "Suma Opustów, Narzutów, Obniżek "));
                    }
                    else
                    {
                        tempString = op.DoPrawa(op.Zlote(sumaOpustow) + "  ");
                        op.Line(op.WstawNaLewo(tempString, "Suma Opustów, Narzutów, Obniżek "));
                    }


                }

                

                // Each rate prints a gross line and a VAT line. podsum.sumaNetto must not be null.
                foreach (TBruttoVatPtu ptu in paragon.podsum.sumaNetto)
                {
                    tempString = op.DoPrawa(op.Zlote(ptu.brutto) + "  ");
                    op.Line(op.WstawNaLewo(tempString, "Sprzed. opod. PTU " + ptu.idStPTU));
                    tempString = op.DoPrawa(op.Zlote(ptu.vat) + "  ");
                    string tempStr = "Kwota PTU " + ptu.idStPTU;
                    int stawkaPTU = 0;
                    // A rate id missing from stPTU leaves the label without a rate.
                    if (paragon.stPTU.Exists(x => x.id == ptu.idStPTU))
                    {
                        if (paragon.stPTU.Find(x => x.id == ptu.idStPTU).wart != "ZW")
                        {
                            // Any value other than "ZW" must be an integer here, or int.Parse
                            // throws.
                            stawkaPTU = int.Parse(paragon.stPTU.Find(x => x.id == ptu.idStPTU).wart);
                            tempStr = tempStr + " " + op.Zlote(stawkaPTU) + @"%";
                        }
                        else
                        {
                            // The exempt text is appended exactly as stored.
                            tempStr = tempStr + " " + paragon.stPTU.Find(x => x.id == ptu.idStPTU).wart;
                        }
                    }



                    op.Line(op.WstawNaLewo(tempString, tempStr));
                }


                // The two trailing spaces match the padding on the rows above.
                op.Line(op.LewoPrawo("SUMA PTU", op.Zlote(paragon.podsum.sumaPod) + "  "));
                op.Line(op.LewoPrawo("SUMA " + paragon.podsum.waluta, op.Zlote(paragon.podsum.sumaBrutto)));
            }





            // Packaging handling is the same as in Paragon, and podsum must not be null for the
            // "DO ZAPŁATY" line.
            if (paragon.opak != null)
            {
                bool zwrot = false;
                bool zakup = false;

                foreach (TOpakowanie opakStr in paragon.opak.daneOpak)
                {

                    // Positive price means issued, zero or negative counts as received. Zero-price
                    // entries are printed in neither list.
                    if (opakStr.cena > 0)
                        zwrot = true;
                    else
                        zakup = true;
                }
                // The '-' line opens the packaging section even if no entries are listed.
                op.BreakLine('-');

                if (zwrot == true)
                {
                    op.Line("OPAKOWANIA ZWROTNE WYDANIA");
                    foreach (TOpakowanie opakStr in paragon.opak.daneOpak)
                    {
                        if (opakStr.cena > 0) // Wyświetla opakowania zwrotne wydana
                        {
                            op.Line(op.LewoPrawo(opakStr.nazwa, opakStr.ilosc + " * " + op.Zlote(opakStr.cena)));
                        }
                    }
                }

                if (zakup == true)
                {
                    op.Line("OPAKOWANIA ZWROTNE PRZYJĘCIA");
                    foreach (TOpakowanie opakStr in paragon.opak.daneOpak)
                    {
                        if (opakStr.cena < 0) // Wyświetla opakowania zwrotne przyjęte
                        {
                            op.Line(op.LewoPrawo(opakStr.nazwa, opakStr.ilosc + " * " + op.Zlote(opakStr.cena)));
                        }
                    }
                }

                // The packaging total comes from opak.wart, not from the entries.
                op.Line(op.LewoPrawo("OPAKOWANIA ZWROTNE SUMA", op.Zlote(paragon.opak.wart)));

                // Worked example: opak.wart -500 and sumaBrutto 12300 print a "DO ZAPŁATY" amount
                // of 11800.
                op.Line(op.LewoPrawo("DO ZAPŁATY", op.Zlote(paragon.opak.wart + paragon.podsum.sumaBrutto)));

            }



            // Same conversion pairing as Paragon. total is needed for the second of a pair.
            if (paragon.przelicz != null)
            {
                // Specjalne towarzyszenie dla opakowan zwrotnych
                bool isOpak = paragon.opak != null;
                // Same pairing rule as in Paragon: with packaging, items alternate between "DO
                // SUMY" and "DO ZAPŁATY". Without packaging, every item starts a new block.
                int loadCount = 0;

                // loadCount 0 prints the block header, so every entry after a reset starts a new
                // block.
                foreach (TPrzelicznikWaluty_item PrzWal in paragon.przelicz)
                {
                    if (loadCount == 0)
                    {
                        op.Line(op.DoSrodka("Przeliczenie informacyjne"));
                        op.Line(op.DoSrodka("1 " + PrzWal.waluta + " = " + (PrzWal.kurs / 10000.0f).ToString("F4") + " " + paragon.podsum.waluta));
                    }

                    ++loadCount;
                    if (loadCount == 1)
                    {
                        tempString = "DO SUMY " + op.Zlote(paragon.podsum.sumaBrutto);
                    }
                    else
                    {
                        // The second entry of a pair uses total.zaplZwrot instead of the gross
                        // sum.
                        tempString = "DO ZAPŁATY " + op.Zlote(paragon.total.zaplZwrot);
                    }
                    tempString = tempString + " " + paragon.podsum.waluta + " równowartość";
                    op.Line(op.LewoPrawo(tempString, op.Zlote(PrzWal.wart) + " " + PrzWal.waluta));

                    if (loadCount == 2 || !isOpak)
                    {

                        loadCount = 0;
                    }
                }
            }

            // Payments print as in Paragon: a running total, special handling for change, and a
            // final total only when no change entry appeared.
            if (paragon.platnosc != null)
            {
                long zaplaconoSuma = 0;
                string rodzajPlatnosci = "";
                bool zapWRazem = false;
                op.BreakLine('-');
                op.Line(op.DoSrodka("Rozliczenie płatności"));

                foreach (TFormaPlatnosci_item plat in paragon.platnosc)
                {
                    // An unknown form code keeps the label of the previous entry.
                    switch (plat.forma)
                    {
                        case "1":
                            rodzajPlatnosci = "Gotówka";
                            break;
                        case "2":
                            rodzajPlatnosci = "Karta";
                            break;
                        case "3":
                            rodzajPlatnosci = "Płatnosc walutą obcą";
                            break;
                        case "4":
                            rodzajPlatnosci = "Bon";
                            break;
                        case "5":
                            rodzajPlatnosci = "Czek";
                            break;
                        case "6":
                            rodzajPlatnosci = "Kredyt";
                            break;
                        case "7":
                            rodzajPlatnosci = "Płatność Przelewem";
                            break;
                        case "8":
                            rodzajPlatnosci = "Voucher";
                            break;
                        case "9":
                            rodzajPlatnosci = "Płatnosc Mobilna";
                            break;
                        case "10":
                            rodzajPlatnosci = "Inna";
                            break;
                        default:
                            break;

                    }

                    // Only form "3" adds the rate and foreign-cash lines. The rate is stored times
                    // 10000.
                    if (plat.forma == "3")
                    {
                        tempString = "Przelicznik 1 " + plat.waluta + " = " + (plat.kursWal / 10000.0f).ToString("F4") + " ";
                        if (paragon.podsum != null)
                        {
                            if (paragon.podsum.waluta != null)
                                tempString += paragon.podsum.waluta;
                        }
                        op.Line(tempString);
                        op.Line("Gotówka  " + op.Zlote(plat.wartWaluty) + "  " + plat.waluta);

                    }

                    // Same rule as in Paragon: the change entry prints the running total, and the
                    // flag stops a second total after the loop.
                    if (plat.reszta) // Dla reszty musi sie to ciut inaczej wyswietlac :)
                    {
                        zapWRazem = true;
                        op.Line(op.LewoPrawo("Wpłacono razem", op.Zlote(zaplaconoSuma)));
                        rodzajPlatnosci += " ";
                        rodzajPlatnosci += op.Zlote(plat.wart);
                        op.Line(op.LewoPrawo("RESZTA", rodzajPlatnosci));
                    }
                    else
                    {
                        // Non-change entries print their label and amount and add to the running
                        // total.
                        op.Line(op.LewoPrawo(rodzajPlatnosci, op.Zlote(plat.wart)));
                        zaplaconoSuma += plat.wart;
                    }
                }

                // With no change entry, the total is printed once after all payments.
                if (!zapWRazem)
                {
                    op.Line(op.LewoPrawo("Wpłacono razem", op.Zlote(zaplaconoSuma)));
                }

            }
            op.BreakLine('-');

            // The signature block is the same as in Paragon: RSA marking, color reset, SHA, then
            // the flag.
            if (paragon.podpis != null)
            {
                op.MultiLine("RSA", paragon.podpis.RSA, 32, JpkidFailedRSACheck.Contains(paragon.JPKID));
                op.SetColorBlack();
                op.SkipLines(1);
                op.MultiLine("SHA", paragon.podpis.SHA, 32);
                op.BreakLine('-');

                if (JpkidFailedRSACheck.Contains(paragon.JPKID))
                    enounteredRSAError = true;
            }




            // A zero nrParag means no receipt number is stored, so the line is skipped.
            if (paragon.nrParag != 0)
                op.Line(op.LewoPrawo("Nr Paragonu:", paragon.nrParag.ToString()));

            if (paragon.dataLocal != DateTime.MinValue)
            {
                op.Line(op.LewoPrawo("Data zakończenia sprzedaży:", op.DataIGodzina(paragon.dataLocal)));
            }
            else
            {
                op.Line(op.LewoPrawo("Data zakończenia sprzedaży:", op.DataIGodzina(paragon.zakSprzed)));
            }
            // The buyer NIP line appears only when set.
            if (paragon.NIP != null)
                op.Line("NIP Nabywcy: " + paragon.NIP);

            op.Line(op.LewoPrawo("Nr Kasy: " + paragon.nrKasy, "Kasjer: " + paragon.kasjer));

            // PLF line from the nrUnik argument.
            op.Line(op.DoSrodka("PLF " + nrUnik));

            // Tutaj mozna dodac stopke
            if (paragon.stopka != null)
            {
                op.BreakLine('-');
                // Footer rendering is the same as in Paragon.
                foreach (TZawartoscWydruku znaczak in paragon.stopka)
                {
                    if (znaczak.tekst != null)
                    {
                        foreach (String tekst in znaczak.tekst)
                        {
                            op.HtmlLine(tekst);
                        }
                    }

                    if (znaczak.kodKreskowy != null)
                    {
                        foreach (String tekst in znaczak.kodKreskowy)
                        {
                            op.Line(@"Kod kreskowy: " + tekst);
                        }
                    }

                    if (znaczak.kodGraficzny != null)
                    {
                        foreach (String tekst in znaczak.kodGraficzny)
                        {
                            op.Line(@"Kod graficzny: " + tekst);
                        }
                    }

                    if (znaczak.grafika != null)
                    {
                        foreach (String tekst in znaczak.grafika)
                        {
                            op.Line(@"Grafika: " + tekst);
                        }
                    }
                }
            }
            // Closing mark and '_' separator, as for every other document kind.
            op.DocVerFlag(JpkidFailedRSACheck.Contains(paragon.JPKID));
            op.BreakLine('_');

        }

        /// <summary>
        /// Metoda generująca wydruk raportu fiskalizacji z danych z iostreamu
        /// <para> UWAGA WRITER DOTYCHCZAS NIE STAWIAŁ W PAMIĘCI NUMERU FABRYCZNEGO KASY GENERATOR TA300 HE TYLKO W JSCIE ZA TO MAMY NR EWID REJESTRACJI KASY DUplikaty</para>
        /// <para> UWAGA NUMER UNIKAOTWE JEST TWORZONE WE WCZESNYM ETAPIE FISKALIZACJI A MY TUTAJ WYUPISUJEMY NUMER UNIKATOWY PARAGONU UWAGA NUMER UNIKATONY Z ETAPU FISKALIZACJI POWSTAJE TA300 I HE</para>
        /// </summary>
        /// <param name="raport"></param>
        /// <param name="nrUnik"></param>
        public void RaportFiskalizacji(TDaneRaportuFiskalizacji raport, string nrUnik, string nrFab, string nrEwid, string nazwaPod, TAdres adresPod, string Nip)
        {
            // tempString starts as the address line and is then reused for category and type
            // names. This matters for the category switch below.
            string tempString = "";
            // A null report prints nothing.
            if (raport == null)// Ochrona przed wyjątakiem
                return;

            // The issuer block uses the same unchecked adresPod as the sales documents.
            op.Line(op.DoSrodka(nazwaPod));
            op.Line(op.DoSrodka(adresPod.kodPoczt + " " + adresPod.miejsc));
            if (adresPod.nrLok != null)
                tempString = adresPod.ulica + " " + adresPod.nrDomu + @"/" + adresPod.nrLok;
            else
                tempString = adresPod.ulica + " " + adresPod.nrDomu;
            op.Line(op.DoSrodka(tempString));
            op.Line(op.DoSrodka("NIP " + Nip));
            op.Line(op.DoPrawa("nr wydr." + raport.nrDok.ToString("D6")));



            // Fixed title, followed by the JPKID, the protected memory number and the
            // fiscalisation time.
            op.Line(op.DoSrodka("RAPORT FISKALNY FISKALIZACJI"), true);
            op.Line(op.LewoPrawo("JPKID:", raport.JPKID.ToString()));
            op.Line(op.LewoPrawo("Nr pamięci chronionej", raport.pamiecChr.ToString()));
            // The fiscalisation date is printed with the local conversion.
            op.Line(op.LewoPrawo("Fiskalizacja", op.DataIGodzinaLocal(raport.dataFisk)));

            // The rate section is framed by a '-' line above and the one StawkiPtuProste prints
            // after the rates.
            op.BreakLine('-');
            op.Line(op.DoSrodka("STAWKI PTU"), true);

            // Prints nothing when stPTU is null, not even its closing separator.
            this.StawkiPtuProste(raport.stPTU);

            if (raport.katKasy != null)
            {
                // Worked example: codes "00" then "99" print "kasa ogólna" twice, because the
                // unknown code keeps the previous name. If "99" came first, the address text would
                // be printed after "kasa ".
                foreach (string katKasy in raport.katKasy)
                {
                    // An unknown code keeps tempString from the previous iteration, or from the
                    // address line built above.
                    switch (katKasy)
                    {
                        case "00":
                            tempString = "ogólna";
                            break;
                        case "01":
                            tempString = "taksówkowa";
                            break;
                        case "02":
                            tempString = "apteczna";
                            break;
                        case "03":
                            tempString = "biletowa";
                            break;
                        case "04":
                            tempString = "gastronomiczna";
                            break;
                        case "05":
                            tempString = "automatyczna";
                            break;
                        case "06":
                            tempString = "wolnocłowa";
                            break;
                        default:
                            break;
                    }

                    // For printer type "TA", every category is printed as "specjalna", whatever
                    // code is given.
                    if(TypDrukarki=="TA")
                    {
                        tempString = "specjalna";
                    }

                    // One category line per code, in list order.
                    op.Line(op.LewoPrawo("Kategoria kasy:", "kasa " + tempString));
                    
                }
            }

            // Only 1 (continuous) and 2 (daily) are printed; other values print no line.
            switch (raport.licznikParag)
            {
                case 1:
                    op.Line(op.LewoPrawo("Numeracja paragonów:", "ciągła"));
                    break;
                case 2:
                    op.Line(op.LewoPrawo("Numeracja paragonów:", "dobowa"));
                    break;
                default:
                    break;
            }
            // nrEwid and nrFab come from the arguments, which CompleteDoc copies from podmiot1,
            // not from the report itself.
            if (nrEwid != null)
            {
                op.Line(op.LewoPrawo("Numer ewidencyjny kasy:", nrEwid));
            }

            if (nrFab != null)
            {
                op.Line(op.LewoPrawo("Numer fabryczny kasy:", nrFab));
            }

            // The model line is printed even when model is null.
            op.Line(op.LewoPrawo("Typ i model:", raport.model));

            // Cleared so that the ownership text cannot inherit the category name.
            tempString = "";
            // Ownership codes "1" to "5" map to names. Any other code prints the label with an
            // empty value.
            if (raport.typWlasn != null)
            {
                switch (raport.typWlasn)
                {
                    case "1":
                        tempString = "własna";
                        break;
                    case "2":
                        tempString = "dzierżawiona";
                        break;
                    case "3":
                        tempString = "leasing";
                        break;
                    case "4":
                        tempString = "wynajem";
                        break;
                    case "5":
                        tempString = "inny";
                        break;
                }
                // An unknown code prints the label with an empty value.
                op.Line(op.LewoPrawo("Typ własności kasy:", tempString));

            }

            // Cleared again before the usage type, for the same reason.
            tempString = "";
            // Usage codes "1" to "5" map to names, and an unknown code prints an empty value.
            if (raport.sposobUzytk != null)
            {
                switch (raport.sposobUzytk)
                {
                    case "1":
                        tempString = "stała";
                        break;
                    case "2":
                        tempString = "rezerwowa";
                        break;
                    case "3":
                        tempString = "mobilna";
                        break;
                    case "4":
                        tempString = "wirtualna";
                        break;
                    case "5":
                        tempString = "inny";
                        break;
                }
                op.Line(op.LewoPrawo("Typ użytkowania kasy:", tempString));
            }

            // Each optional field below is printed only when not null.
            if (raport.firmwareID != null)
            {
                op.Line(op.LewoPrawo("NAZWA i WERSJA PPK:", raport.firmwareID));
            }

            if (raport.sumaZm != null)
            {
                // The checksum is wrapped at 32 characters per line, like the signatures.
                op.MultiLine("Suma Kontrolna:", raport.sumaZm, 32);
            }

            // The tax office line is printed only when kodUS is set.
            if(raport.kodUS!=null)
            {
                op.Line(op.LewoPrawo("Naczelnik Urzędu Skarbowego:", raport.kodUS));
            }

            if (raport.serwis != null)
            {
                op.Line(op.LewoPrawo("Serwis:", raport.serwis));
            }

            // The "Fiskalizował" line needs both the service id and the name. Either one missing
            // drops the whole line.
            if (raport.serwID != null && raport.serwName != null)
            {
                op.Line(op.LewoPrawo("Fiskalizował:", raport.serwID + " " + raport.serwName));
            }

            // The currency line is printed only when set.
            if (raport.waluta != null)
            {
                op.Line(op.LewoPrawo("Waluta Ewidencyjna: ", raport.waluta));
            }

            // This '-' separates the device data from the signature block.
            op.BreakLine('-');

            if (raport.podpis != null)
            {
                // Marks the RSA text when this report's JPKID failed the check.
                op.MultiLine("RSA", raport.podpis.RSA, 32, JpkidFailedRSACheck.Contains(raport.JPKID));
                // The color is reset after the possibly marked RSA text, so SHA prints normally.
                op.SetColorBlack();
                op.SkipLines(1);
                op.MultiLine("SHA", raport.podpis.SHA, 32);
                op.BreakLine('-');

                if (JpkidFailedRSACheck.Contains(raport.JPKID))
                    enounteredRSAError = true;

            }

            // A stored local time wins. Otherwise zakRap is printed through DataIGodzina.
            if (raport.dataLocal != DateTime.MinValue)
            {
                op.Line(op.LewoPrawo("Data zakończenia raportu:", op.DataIGodzina(raport.dataLocal)));
            }
            else
            {
                op.Line(op.LewoPrawo("Data zakończenia raportu:", op.DataIGodzina(raport.zakRap)));
            }
            

            // Register number and cashier on one line.
            op.Line(op.LewoPrawo("Nr Kasy: " + raport.nrKasy, "Kasjer: " + raport.kasjer));

            // This nrUnik comes from podmiot1 via CompleteDoc, like on the sales documents.
            op.Line(op.DoSrodka("PLF " + nrUnik));

            // DocVerFlag and '_' close the report.
            op.DocVerFlag(JpkidFailedRSACheck.Contains(raport.JPKID));
            op.BreakLine('_');



        }
        /// <summary>
        /// Metoda generująca wydruk raportu dobowego
        /// </summary>
        /// <param name="raport">Raport dobowy</param>
        /// <param name="nrUnik">Numer Unikatowy dokumentu</param>
        public void RaportDobowy(TDaneRaportuDobowego raport, string nrUnik, string nazwaPod, TAdres adresPod, string Nip)
        {
            // The daily report prints the issuer block, day number, sale period, rates, per-rate
            // sales for receipts and invoices, totals, event counters and the signature.
            string tempString = "";
            // A null report prints nothing.
            if (raport == null)// Ochrona przed wyjątakiem
                return;

            op.Line(op.DoSrodka(nazwaPod));
            op.Line(op.DoSrodka(adresPod.kodPoczt + " " + adresPod.miejsc));
            if (adresPod.nrLok != null)
                tempString = adresPod.ulica + " " + adresPod.nrDomu + @"/" + adresPod.nrLok;
            else
                tempString = adresPod.ulica + " " + adresPod.nrDomu;
            op.Line(op.DoSrodka(tempString));
            op.Line(op.DoSrodka("NIP " + Nip));
            op.Line(op.DoPrawa("nr wydr." + raport.nrDok.ToString("D6")));



            // Fixed title, followed by the JPKID, the day number from nrRap and the protected
            // memory number.
            op.Line(op.DoSrodka("RAPORT DOBOWY"), true);
            op.Line(op.LewoPrawo("JPKID:", raport.JPKID.ToString()));
            op.Line(op.LewoPrawo("Nr doby", raport.nrRap.ToString()));
            op.Line(op.LewoPrawo("Nr pamięci chronionej", raport.pamiecChr.ToString()));
            // '-' separates the identification lines from the sale period.
            op.BreakLine('-');

            // Both sale times are printed with the local conversion.
            op.Line(op.LewoPrawo("Data rozpoczęcia sprzedaży:", op.DataIGodzinaLocal(raport.rozpSprzed)));


            op.Line(op.LewoPrawo("Data zakończenia sprzedaży:", op.DataIGodzinaLocal(raport.zakSprzed)));

            op.BreakLine('-');

            // The rates print with their own closing separator when stPTU is not null.
            this.StawkiPtuProste(raport.stPTU);

            // Receipt sales print per rate: the rate id, then indented net and tax lines. A null
            // list prints no heading.
            if (raport.sprzedPar != null)
            {
                if (raport.sprzedPar.wartWgPTU != null)
                {
                    op.Line("Sprzedaż Paragony:");
                    foreach (TNettoVatPtu sprzedPar in raport.sprzedPar.wartWgPTU)
                    {
                        op.Line("Stawka: " + sprzedPar.idStPTU);
                        op.Line(op.LewoPrawo("   Netto:", op.Zlote(sprzedPar.netto)));
                        op.Line(op.LewoPrawo("   Kwota Podatku:", op.Zlote(sprzedPar.vat)));

                    }
                }
            }

            // Invoice sales use the same layout under their own heading.
            if (raport.sprzedFV != null)
            {
                if (raport.sprzedFV.wartWgPTU != null)
                {
                    op.Line("Sprzedaż Faktury:");
                    foreach (TNettoVatPtu sprzedFV in raport.sprzedFV.wartWgPTU)
                    {
                        op.Line("Stawka: " + sprzedFV.idStPTU);
                        op.Line(op.LewoPrawo("   Netto:", op.Zlote(sprzedFV.netto)));
                        op.Line(op.LewoPrawo("   Kwota Podatku:", op.Zlote(sprzedFV.vat)));
                    }
                }
            }
            // These totals use the four-argument Line overload with fixed flags, unlike the
            // LewoPrawo rows.
            op.Line("Łączna Kwota PTU", op.Zlote(raport.podatekNal), false, true);
            op.Line("Łączna Sprzedaż Brutto", op.Zlote(raport.sprzedBrutto), false, true);

            // Exempt sales are printed only when nonzero.
            if (raport.sprzedNO != 0)
            {
                op.Line("Wartość sprzedaży zwolnionej", op.Zlote(raport.sprzedNO), false, true);
            }

            // '-' ends the totals section.
            op.BreakLine('-');

            // The currency is printed even when null, giving the label alone.
            op.Line(op.LewoPrawo("Waluta ewidencyjna:", raport.waluta));
            op.BreakLine('-');

            // The event counters are printed as plain numbers through ToString.
            op.Line(op.DoSrodka("Zdarzenia"));
            op.Line(op.LewoPrawo("Sytuacje awaryjne:", raport.sytAwaryjne.ToString()));
            op.Line("Programowanie");
            // The programming counters L and O are printed on separate lines under the
            // "Programowanie" heading.
            op.Line(op.LewoPrawo("L:", raport.zdarzProgramL.ToString()));
            op.Line(op.LewoPrawo("O:", raport.zdarzProgramO.ToString()));
            op.BreakLine('-');
            op.Line(op.LewoPrawo("Zmiany w Bazie towarowej:", raport.zmBazyTow.ToString()));
            op.Line(op.LewoPrawo("Paragony", raport.liczbaPar.ToString()));
            op.Line(op.LewoPrawo("Faktury", raport.liczbaFa.ToString()));
            op.Line(op.LewoPrawo("Paragony Anulowane", raport.liczbaParAnul.ToString()));
            // The value of cancelled receipts is printed on its own line, under the count.
            op.Line(op.DoPrawa(op.Zlote(raport.wartParAnul)));
            op.Line(op.LewoPrawo("Faktury Anulowane", raport.liczbaFaAnul.ToString()));
            // The value of cancelled invoices likewise follows their count.
            op.Line(op.DoPrawa(op.Zlote(raport.wartFaAnul)));
            op.Line(op.LewoPrawo("Dokumenty niefiskalne", raport.dokNiefisk.ToString()));

            // '-' separates the counters from the signature block.
            op.BreakLine('-');

            // The signature block marks RSA for a failed JPKID, resets the color and raises the
            // flag on a match.
            if (raport.podpis != null)
            {
                op.MultiLine("RSA", raport.podpis.RSA, 32, JpkidFailedRSACheck.Contains(raport.JPKID));
                op.SetColorBlack();
                op.SkipLines(1);
                op.MultiLine("SHA", raport.podpis.SHA, 32);
                op.BreakLine('-');
                if (JpkidFailedRSACheck.Contains(raport.JPKID))
                    enounteredRSAError = true;

            }

            // A local end time wins over zakRap.
            if (raport.dataLocal != DateTime.MinValue)
            {
                op.Line(op.LewoPrawo("Data zakończenia raportu:", op.DataIGodzina(raport.dataLocal)));
            }
            else
            {
                op.Line(op.LewoPrawo("Data zakończenia raportu:", op.DataIGodzina(raport.zakRap)));
            }
            

            op.Line(op.LewoPrawo("Nr Kasy: " + raport.nrKasy, "Kasjer: " + raport.kasjer));

            // The PLF line uses the nrUnik argument.
            op.Line(op.DoSrodka("PLF " + nrUnik));

            // Closing mark and '_' separator.
            op.DocVerFlag(JpkidFailedRSACheck.Contains(raport.JPKID));
            op.BreakLine('_');


        }
      

 

        /// <summary>
        /// Metoda do wyświetlania stawek ptu prostych
        /// </summary>
        /// <param name="stPTU"></param>
        public void StawkiPtuProste(List<TPtuList_items> stPTU)
        {

            // A null list prints nothing, not even the separator.
            if (stPTU == null)
                return;

            // One line per rate, in list order, e.g. "Stawka: A  " followed by the Zlote text of
            // the stored value.
            foreach (TPtuList_items stawka in stPTU)
            {
                // Prints each rate through Zlote with a space as the separator argument.
                op.Line("Stawka: " +stawka.id + "  " + op.Zlote(stawka.wart, ' '));
            }

            // The closing '-' is printed whenever the list is not null, even if it is empty.
            op.BreakLine('-');
        }
        /// <summary>
        /// Metoda do wyświetlania wszystkich stawek ptu
        /// </summary>
        /// <param name="stPTU"></param>
        public void StawkiPtuAll(List<TPtuList_items> stPTU)
        {

            // Unlike StawkiPtuProste, this prints a "PTU" prefix and no closing separator.
            if (stPTU == null)
                return;

            foreach (TPtuList_items stawka in stPTU)
            {
                // Worked example: id "B" gives "PTU B  " followed by what Zlote returns for the
                // stored value with the space argument.
                string txtPTU = "PTU " + stawka.id + "  " + op.Zlote(stawka.wart, ' ');
                op.Line(txtPTU);
            }
        }

        /// <summary>
        /// Metoda do wprowadzenia wydruku niefiskalnego
        /// </summary>
        /// <param name="niefiskalny"></param>
        public void WydrukNiefiskalny(TDaneWydrukuNiefiskalnego niefiskalny,string nazwaPod, TAdres adresPod, string Nip)
        {
            // Non-fiscal printouts show the issuer block, a title, the content lines, an optional
            // signature, the end time and the register line. They print no PLF line.
            string tempString = "";
            // A null printout prints nothing.
            if (niefiskalny == null)
                return;

            op.Line(op.DoSrodka(nazwaPod));
            op.Line(op.DoSrodka(adresPod.kodPoczt + " " + adresPod.miejsc));
            if (adresPod.nrLok != null)
                tempString = adresPod.ulica + " " + adresPod.nrDomu + @"/" + adresPod.nrLok;
            else
                tempString = adresPod.ulica + " " + adresPod.nrDomu;
            op.Line(op.DoSrodka(tempString));
            op.Line(op.DoSrodka("NIP " + Nip));
            op.Line(op.DoPrawa("nr wydr." + niefiskalny.nrDok.ToString("D6")));




            // Fixed title, followed by the JPKID and the protected memory number.
            op.Line(op.DoSrodka("NIEFISKALNY"), true);
            op.Line(op.LewoPrawo("JPKID:", niefiskalny.JPKID.ToString()));
            op.Line(op.LewoPrawo("Nr pamięci chronionej", niefiskalny.pamiecChr.ToString()));

            // Only grafika equal to 1 lists the header graphic.
            if (niefiskalny.grafika == 1)
            {
                op.Line(op.LewoPrawo("Grafika:", "Tak"));

                if (niefiskalny.grafikaWNaglowku != null)
                {
                    op.Line(op.DoPrawa(niefiskalny.grafikaWNaglowku));

                }


            }
            op.BreakLine('-');

            // The heading is printed before the content loop.
            op.Line("Zawartosc Wydruku");
            // zawart must not be null. Unlike the other content lists, it is not checked.
            foreach (TZawartoscWydruku opis in niefiskalny.zawart)
            {
                // Each element prints text, barcodes, graphic codes and graphics, in that fixed
                // order.
                if (opis.tekst != null)
                {
                    foreach (string txt in opis.tekst)
                    {
                        op.Line(txt);
                    }
                }

                if (opis.kodKreskowy != null)
                {
                    foreach (string txt in opis.kodKreskowy)
                    {
                        op.Line(@"Kod kreskowy: " + txt);
                    }
                }

                if (opis.kodGraficzny != null)
                {
                    foreach (string txt in opis.kodGraficzny)
                    {
                        op.Line(@"Kod graficzny: " + txt);
                    }
                }

                if (opis.grafika != null)
                {
                    foreach (string txt in opis.grafika)
                    {
                        // Graphics are printed right-aligned after a one-space left part.
                        op.Line(op.LewoPrawo(" ", txt));
                    }
                }
            }

            // '-' ends the content section.
            op.BreakLine('-');

            // A missing podpis skips the whole signature block. A missing SHA skips only the SHA
            // text.
            if (niefiskalny.podpis != null)
            {
                op.MultiLine("RSA", niefiskalny.podpis.RSA, 32, JpkidFailedRSACheck.Contains(niefiskalny.JPKID));
                op.SetColorBlack();
                op.SkipLines(1);
                // On non-fiscal printouts SHA may be missing, so it is printed only when present.
                if (niefiskalny.podpis.SHA != null)
                {
                    op.MultiLine("SHA", niefiskalny.podpis.SHA, 32);
                }

                op.BreakLine('-');

                if (JpkidFailedRSACheck.Contains(niefiskalny.JPKID))
                    enounteredRSAError = true;

            }

            // A stored local time wins. The fallback zak is printed through DataIGodzinaLocal,
            // unlike the sales documents, which use DataIGodzina for their fallback.
            if (niefiskalny.dataLocal != DateTime.MinValue)
            {
                op.Line(op.LewoPrawo("Data zakończenia wydruku:", op.DataIGodzina(niefiskalny.dataLocal)));
            }
            else
            {
                // Without a local time, the end time is printed through the local conversion.
                op.Line(op.LewoPrawo("Data zakończenia wydruku:", op.DataIGodzinaLocal(niefiskalny.zak)));
            }
            

            // The printout ends with the register line, the closing mark and '_'. There is no PLF
            // line.
            op.Line(op.LewoPrawo("Nr Kasy: " + niefiskalny.nrKasy, "Kasjer: " + niefiskalny.kasjer));
            op.DocVerFlag(JpkidFailedRSACheck.Contains(niefiskalny.JPKID));
            op.BreakLine('_');
        }
        /// <summary>
        /// Metoda do wprowadzenia wydruku zdarzenia
        /// </summary>
        /// <param name="zdarzenie"></param>
        public void Zdarzenie(TDaneZdarzenia zdarzenie)
        {
            // A null event prints nothing.
            if (zdarzenie == null)
                return;
            // The title comes from the lowest-numbered type that is set. The generic "Zdarzenie"
            // is used when none is set.
            op.Line(op.DoSrodka(GetZdarzenieTittle(zdarzenie)), true);


            // Events print no issuer block, only these identification lines and the type-specific
            // data.
            op.Line(op.LewoPrawo("JPKID:", zdarzenie.JPKID.ToString()));
            // The event time is always printed through DataIGodzinaLocal.
            op.Line(op.LewoPrawo("Data i godzina zdarzenia:", op.DataIGodzinaLocal(zdarzenie.dataCzas)));
            op.Line(op.LewoPrawo("Nr doby", zdarzenie.nrRapDob.ToString()));
            op.Line(op.LewoPrawo("Nr pamięci chronionej", zdarzenie.pamiecChr.ToString()));
            // Adds the lines for the same type that chose the title.
            ZdarzenieDane(zdarzenie);

            // Events end with '-', not '_', and have no signature block or DocVerFlag.
            op.BreakLine('-');

        }
        
        /// <summary>
        /// 01
        /// 02
        /// 03
        /// 04
        /// 05
        /// 06
        /// 11
        /// 12
        /// 20
        /// </summary>
        /// <param name="zdarzenieDane"></param>
        private void Zdarzenie00(TTypZdarzenia00 zdarzenieDane)
        {
            // Info is skipped only when it is exactly empty. A null info is still printed.
            if (zdarzenieDane.info != "")
                op.Line(op.LewoPrawo("Info.:", zdarzenieDane.info));
        }

        /// <summary>
        /// Change of VAT rates: prints the optional info, then each new rate with its id on the
        /// left and the stored value on the right, without going through Zlote.
        /// </summary>
        private void Zdarzenie07(TTypZdarzenia07 zdarzenieDane)
        {
            if (zdarzenieDane.info != "")
                op.Line(op.LewoPrawo("Info.:", zdarzenieDane.info));

            // stPTU must not be null here.
            foreach (TPtuList_items stawka in zdarzenieDane.stPTU)
            {
                op.Line(op.LewoPrawo(stawka.id, stawka.wart));
            }
        }

        /// <summary>
        /// Manual clock change: info holds the time before the change as text, and czasZm holds the
        /// new time. An empty info prints only the new time.
        /// </summary>
        private void Zdarzenie08(TTypZdarzenia08 zdarzenieDane)
        {
            if (zdarzenieDane.info != "")
            {

                // czasPrzedZmiana is set only inside the try block, so it is used only where
                // parsing succeeded.
                DateTime czasPrzedZmiana;
                try
                {
                    string input = zdarzenieDane.info;
                    // Swaps the first two numbers before the slashes, so "05/12/2023 10:00"
                    // becomes "12/05/2023 10:00". The result is then parsed with the current
                    // culture. The swapped text is also written back into the input.
                    string pattern = @"(\d+)/(\d+)/";
                    string replacement = "$2/$1/";
                    string manageinput = Regex.Replace(input, pattern, replacement);
                    // Because info is overwritten, rendering the same event again swaps the
                    // numbers back. For example, "05/12/2023" becomes "12/05/2023" and then
                    // "05/12/2023" on the second pass.
                    zdarzenieDane.info = manageinput;
                    czasPrzedZmiana = DateTime.Parse(zdarzenieDane.info);
                    int rokPoczatkowy;
                    // For printer type "20" the reference start date is year 1970, otherwise 2000.
                    // A time equal to midnight of January 1 of that year is printed with
                    // DataIGodzina, not DataIGodzinaLocal.
                    if (TypDrukarki == "20")
                    {
                        rokPoczatkowy = 1970;
                    }
                    else
                    {
                        rokPoczatkowy = 2000;
                    }
                       
                    // Minutes and seconds are not checked. On printer type "20", 1970-01-01 00:30
                    // also takes the DataIGodzina branch.
                    if (czasPrzedZmiana.Year == rokPoczatkowy && czasPrzedZmiana.Month == 1 && czasPrzedZmiana.Day == 1 && czasPrzedZmiana.Hour == 0)
                    {
                        op.Line(op.LewoPrawo("Czas przed zmianą:", op.DataIGodzina(czasPrzedZmiana)));
                    }
                    else
                    {
                        op.Line(op.LewoPrawo("Czas przed zmianą:", op.DataIGodzinaLocal(czasPrzedZmiana)));
                    }
                        

                }
                catch
                {
                    // Any parse failure prints an empty "before" time. The "after" time below is
                    // still printed.
                    op.Line(op.LewoPrawo("Czas przed zmianą:", " "));
                }

                op.Line(op.LewoPrawo("Czas po zmianie:", op.DataIGodzinaLocal(zdarzenieDane.czasZm)));
            }
            else
                op.Line(op.LewoPrawo("Czas po zmianie:", op.DataIGodzinaLocal(zdarzenieDane.czasZm)));

        }


        /// <summary>
        /// Change of record currency: prints the optional info and the new currency code from
        /// walutaZm.
        /// </summary>
        private void Zdarzenie09(TTypZdarzenia09 zdarzenieDane)
        {
            if (zdarzenieDane.info != "")
                op.Line(op.LewoPrawo("Info.:", zdarzenieDane.info));

            op.Line(op.LewoPrawo("Waluta ewidencyjna:", zdarzenieDane.walutaZm));
        }

        /// <summary>
        /// Data transfer configuration change: prints the optional info, the konfigZm value as the
        /// server address, and konfigTyp as the type.
        /// </summary>
        private void Zdarzenie10(TTypZdarzenia10 zdarzenieDane)
        {
            if (zdarzenieDane.info != "")
                op.Line(op.LewoPrawo("Info.:", zdarzenieDane.info));

            op.Line(op.LewoPrawo("Adres serwera:", zdarzenieDane.konfigZm));
            op.Line(op.LewoPrawo("Typ:", zdarzenieDane.konfigTyp));
        }

        /// <summary>
        /// Program update: prints the optional info, the firmware id, then the checksum under its
        /// own label.
        /// </summary>
        private void Zdarzenie13(TTypZdarzenia13 zdarzenieDane)
        {
            if (zdarzenieDane.info != "")
                op.Line(op.LewoPrawo("Info.:", zdarzenieDane.info));

            op.Line(op.LewoPrawo("Nazwa i wersja PPK:", zdarzenieDane.firmwareId));
            op.Line(@"Suma kontrolna:");


            // The checksum is wrapped at 32 characters and printed right-aligned.
            op.MultiLine(zdarzenieDane.sumaZm, 32, true);
        }

        /// <summary>
        /// Service mode: prints the optional info and the numeric tryb. The title above already
        /// tells on from off for values 1 and 2.
        /// </summary>
        private void Zdarzenie14(TTypZdarzenia14 zdarzenieDane)
        {
            if (zdarzenieDane.info != "")
                op.Line(op.LewoPrawo("Info.:", zdarzenieDane.info));

            op.Line(op.LewoPrawo("Tryb:", zdarzenieDane.tryb.ToString()));
        }

        /// <summary>
        /// Protected memory replacement: prints the optional info and the new number from pamZm.
        /// </summary>
        private void Zdarzenie15(TTypZdarzenia15 zdarzenieDane)
        {
            if (zdarzenieDane.info != "")
                op.Line(op.LewoPrawo("Info.:", zdarzenieDane.info));

            op.Line(op.LewoPrawo("Nr po zmianie:", zdarzenieDane.pamZm));
        }

        /// <summary>
        /// Technical inspection: prints the optional info and the service technician id.
        /// </summary>
        private void Zdarzenie16(TTypZdarzenia16 zdarzenieDane)
        {
            if (zdarzenieDane.info != "")
                op.Line(op.LewoPrawo("Info.:", zdarzenieDane.info));

            op.Line(op.LewoPrawo("Id serwisanta:", zdarzenieDane.serwID));
        }

        /// <summary>
        /// Update source change: prints the optional info and the new source from noweZr.
        /// </summary>
        private void Zdarzenie17(TTypZdarzenia17 zdarzenieDane)
        {
            if (zdarzenieDane.info != "")
                op.Line(op.LewoPrawo("Info.:", zdarzenieDane.info));

            op.Line(op.LewoPrawo("Nowe źródło:", zdarzenieDane.noweZr));
        }
        /// <summary>
        /// Sales point address change: adresZm must not be null, since its parts are read without
        /// checks.
        /// </summary>
        private void Zdarzenie18(TTypZdarzenia18 zdarzenieDane)
        {
            if (zdarzenieDane.info != "")
                op.Line(op.LewoPrawo("Info.:", zdarzenieDane.info));

            op.Line("Nowy adres:");
            op.Line(op.DoSrodka(zdarzenieDane.adresZm.kodPoczt + " " + zdarzenieDane.adresZm.miejsc));
            // The "ul." prefix is always added, even when ulica is null.
            string adres = "ul." + zdarzenieDane.adresZm.ulica + " " + zdarzenieDane.adresZm.nrDomu;

            if (zdarzenieDane.adresZm.nrLok != null)
                adres = adres + @"\" + zdarzenieDane.adresZm.nrLok;

            op.Line(op.DoSrodka(adres));
        }

        /// <summary>
        /// Public key replacement: prints the optional info, the key type, then the decoded key.
        /// </summary>
        private void Zdarzenie19(TTypZdarzenia19 zdarzenieDane)
        {
            if (zdarzenieDane.info != "")
                op.Line(op.LewoPrawo("Info.:", zdarzenieDane.info));

            op.Line(op.LewoPrawo("Typ:", zdarzenieDane.kluczTyp));

            // The key is Base64-decoded and wrapped at 48 characters per line.
            op.MultiLine(op.Base64Decode(zdarzenieDane.kluczZm), 48);
        }
        /// <summary>
        /// Transmission schedule record: prints the optional info and three attributes of atrybuty.
        /// </summary>
        private void Zdarzenie21(TTypZdarzenia21 zdarzenieDane)
        {
            if (zdarzenieDane.info != "")
                op.Line(op.LewoPrawo("Info.:", zdarzenieDane.info));

            // atrybuty must not be null.
            op.Line(op.LewoPrawo("Częstotliwość wysyłki:", zdarzenieDane.atrybuty.sendFreqEventHub.ToString()));
            // Both frequencies are printed as numbers through ToString, without units.
            op.Line(op.LewoPrawo("Częstotliwość sprawdzania:", zdarzenieDane.atrybuty.checkFreqWebApi.ToString()));
            op.Line(op.LewoPrawo("Typ wysyłki:", zdarzenieDane.atrybuty.shippmentType));
        }

        /// <summary>
        /// Funkcja Pomocnicza zdarzenia
        /// </summary>
        /// <param name="zdarzenie"></param>
        /// <returns></returns>
        private string GetZdarzenieTittle(TDaneZdarzenia zdarzenie)
        {
            // The first non-null type gives the title. When none is set, the generic "Zdarzenie"
            // is returned.
            if (zdarzenie.typ._01 != null)
                return @"AWARYJNE ZEROWANIE PAMIĘCI OPER.";

            // Each check returns at once, so later types are never looked at once one is found.
            if (zdarzenie.typ._02 != null)
                return @"BŁAD WERYFIKACJI DANYCH PAMIĘCI CHR.";

            if (zdarzenie.typ._03 != null)
                return @"AWARIA ZASILANIA";

            if (zdarzenie.typ._04 != null)
                return @"BLOKADA REJESTRACJI TRANSAKCJI SPRZEDAŻY";

            if (zdarzenie.typ._05 != null)
                return @"BŁĄD AKTUALIZACJI PROGRAMU PRACY KASY";

            if (zdarzenie.typ._06 != null)
                return @"UTRATA CIĄGŁOŚCI NUMERACJI";

            if (zdarzenie.typ._07 != null)
                return @"ZMIANA STAWEK VAT";

            if (zdarzenie.typ._08 != null)
                return @"RĘCZNA ZMIANA DATY I CZASU";

            if (zdarzenie.typ._09 != null)
                return @"ZMIANA WALUTY EWIDENCYJNEJ";

            if (zdarzenie.typ._10 != null)
                return @"ZMIANA KONFIGURACJI PRZEKAZU DANYCH";

            if (zdarzenie.typ._11 != null)
                return @"KASOWANIE BAZY ALGORYTMU WERYFIKUJĄCEGO";

            if (zdarzenie.typ._12 != null)
                return @"ZAKOŃCZENIE PRACY W TRYBIE FISKALNYM";

            if (zdarzenie.typ._13 != null)
                return @"AKTUALIZACJA PROGRAMU PRACY KASY";

            // For _14, the title depends on tryb: 1 gives switch-on, 2 gives switch-off, and any
            // other value gives the combined title.
            if (zdarzenie.typ._14 != null)
                switch (zdarzenie.typ._14.tryb)
                {
                    case 1:
                        return @"WŁĄCZENIE TRYBU SERWISOWEGO";
                    case 2:
                        return @"WYŁĄCZENIE TRYBU SERWISOWEGO";
                    default:
                        return @"WŁĄCZENIE/WYŁĄCZENIE TRYBU SERWISOWEGO";
                }

            if (zdarzenie.typ._15 != null)
                return @"WYMIANA PAMIĘCI CHRONIONEJ";

            if (zdarzenie.typ._16 != null)
                return @"PRZEGLĄD TECHNICZNY";

            if (zdarzenie.typ._17 != null)
                return @"PROGRAMOWANIE ŹRÓDŁA AKTUALIZACJI PROGRAMU PRACY KASY";

            if (zdarzenie.typ._18 != null)
                return @"ZMIANA ADRESU PUNKTU SPRZEDAŻY";

            if (zdarzenie.typ._19 != null)
                return @"WYMIANA KLUCZA PUBLICZNEGO";

            if (zdarzenie.typ._20 != null)
                return @"INNA BLOKADA REJESTRACJI TRANSAKCJI SPRZEDAŻY";

            if (zdarzenie.typ._21 != null)
                return @"ZAPIS HARMONOGRAMU TRANSMISJI";

            // Reached only when none of the known types is set. ZdarzenieDane then prints nothing
            // for the event.
            return "Zdarzenie";
        }


        /// <summary>
        /// Prywatna funkcja określająca jakie dane powinny zostać dodane na podstawie zdarzenia
        /// </summary>
        /// <param name="zdarzenie"></param>
        private void ZdarzenieDane(TDaneZdarzenia zdarzenie)
        {
            // Types are checked in the same order as in GetZdarzenieTittle, and the first non-null
            // one wins. An event with several types set gets the title and data of the lowest
            // number. Types 01–06, 11, 12 and 20 share Zdarzenie00.
            if (zdarzenie.typ._01 != null)
            {
                // Each branch returns after its renderer, so at most one type's data is printed.
                Zdarzenie00(zdarzenie.typ._01);
                return;
            }
            if (zdarzenie.typ._02 != null)
            {
                Zdarzenie00(zdarzenie.typ._02);
                return;
            }
            if (zdarzenie.typ._03 != null)
            {
                Zdarzenie00(zdarzenie.typ._03);
                return;
            }
            if (zdarzenie.typ._04 != null)
            {
                Zdarzenie00(zdarzenie.typ._04);
                return;
            }
            if (zdarzenie.typ._05 != null)
            {
                Zdarzenie00(zdarzenie.typ._05);
                return;
            }
            if (zdarzenie.typ._06 != null)
            {
                Zdarzenie00(zdarzenie.typ._06);
                return;
            }
            if (zdarzenie.typ._07 != null)
            {
                // Types with their own data go to a dedicated method. Their order here matches the
                // title checks, so the title and the data always describe the same type.
                Zdarzenie07(zdarzenie.typ._07);
                return;
            }
            if (zdarzenie.typ._08 != null)
            {
                Zdarzenie08(zdarzenie.typ._08);
                return;
            }
            if (zdarzenie.typ._09 != null)
            {
                Zdarzenie09(zdarzenie.typ._09);
                return;
            }
            if (zdarzenie.typ._10 != null)
            {
                Zdarzenie10(zdarzenie.typ._10);
                return;
            }
            if (zdarzenie.typ._11 != null)
            {
                Zdarzenie00(zdarzenie.typ._11);
                return;
            }
            if (zdarzenie.typ._12 != null)
            {
                Zdarzenie00(zdarzenie.typ._12);
                return;
            }
            if (zdarzenie.typ._13 != null)
            {
                Zdarzenie13(zdarzenie.typ._13);
                return;
            }
            if (zdarzenie.typ._14 != null)
            {
                Zdarzenie14(zdarzenie.typ._14);
                return;
            }
            if (zdarzenie.typ._15 != null)
            {
                Zdarzenie15(zdarzenie.typ._15);
                return;
            }
            if (zdarzenie.typ._16 != null)
            {
                Zdarzenie16(zdarzenie.typ._16);
                return;
            }
            if (zdarzenie.typ._17 != null)
            {
                Zdarzenie17(zdarzenie.typ._17);
                return;
            }
            if (zdarzenie.typ._18 != null)
            {
                Zdarzenie18(zdarzenie.typ._18);
                return;
            }
            if (zdarzenie.typ._19 != null)
            {
                Zdarzenie19(zdarzenie.typ._19);
                return;
            }
            if (zdarzenie.typ._20 != null)
            {
                // _20 uses the shared info-only renderer, like _01 to _06, _11 and _12.
                Zdarzenie00(zdarzenie.typ._20);
                return;
            }
            if (zdarzenie.typ._21 != null)
            {
                Zdarzenie21(zdarzenie.typ._21);
                return;
            }
            // With no type set, no data lines are added. The caller still prints the '-'
            // separator.
            return;

        }
        /// <summary>
        /// These last methods pass straight through to op, so they reflect everything written since
        /// the last Clear.
        /// </summary>
        public string GetFullString()
        {
            // Returns what op.GetFullString gives for all documents rendered so far.
            return op.GetFullString();
        }
        public void SetOutputDefaults()
        {
            // Passed straight to op; nothing in this class is reset.
            op.SetOutputDefaults();
        }
        public RichTextBox GetOutput()
        {
            // Returns op's RichTextBox. With the parameterless constructor, the result depends on
            // what OperacjeNaLini does without a box.
            return op.GetOutput();
        }
        public System.Drawing.Font GetFont()
        {
            // Font comes from op.
            return op.GetFont();
        }
        public int GetLineCount()
        {
            // Line count comes from op and covers all documents rendered since the last Clear.
            return op.GetLineCount();
        }

        /// <summary>
        /// Pole przechowujące dane podmiotu z obiektu IO
        /// </summary>
        private jpkPodmiot podmiot;
    }
}
