/*
 * Fills the form's captions from the active Language table and keeps a small store of remembered
 * values between runs. Each setLang method reads a numbered group of entries by index, appends
 * dots or dotsLine to some captions, and then overrides some of them for online (IsOnline) or SK
 * (IsSK) printers, so the override blocks must stay after the general assignments. The language
 * combo handler rebuilds the Language object and runs every setLang method plus the header
 * rebuild. The poprzedni list of PoprzednieDane ID/Value pairs is filled by loadLastSession, read
 * and replaced through the Previous helpers and sessionIP, and written back by saveLastSession
 * together with the last command list. The rest handles the header line editor and its XML export,
 * the log window toggle, reading the printer clock with the "LG" command, and the connection-type
 * and COM-port choices, each of which ends with Rozlacz.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Simple_Tool
{
    public partial class GlowneOkno : Form
    {
        /// <summary>
        /// Takes captions from group 4 of the language table. The first sixteen buttons use
        /// consecutive indexes 0 to 15 and the rest use fixed indexes. SaleEnterTab is called only
        /// once every caption is set.
        /// </summary>
        private void setLangSprzedaz()
        {
            // Running index into group 4, so the order of these lines must match the order of the
            // entries. Adding or removing a line shifts every caption that follows it.
            int x = 0;
            btnSprzedazOtwarcieParagonu.Text = lang.getValue(4, x); x++;
            btnSprzedazOtwarcieFVat.Text = lang.getValue(4, x) + dots; x++;
            btnSprzedazNabywcaNIP.Text = lang.getValue(4, x) + dots; x++;
            btnSprzedazNabywcaNazwa.Text = lang.getValue(4, x) + dots; x++;
            btnSprzedazNowaPozycja.Text = lang.getValue(4, x) + dots; x++;
            btnSprzedazPodsumowanie.Text = lang.getValue(4, x) + dots; x++;
            btnSprzedazStopka.Text = lang.getValue(4, x) + dots; x++;
            btnSprzedazPlatnosc.Text = lang.getValue(4, x) + dots; x++;
            btnSprzedazPlatnoscWalua.Text = lang.getValue(4, x) + dots; x++;
            btnSprzedazPrzeliczenieWaluty.Text = lang.getValue(4, x) + dots; x++;
            btnSprzedazKaucja.Text = lang.getValue(4, x) + dots; x++;
            btnSprzedazZakonczenie.Text = lang.getValue(4, x); x++;
            btnSprzedazZakonczenieFVat.Text = lang.getValue(4, x) + dots; x++;
            btnSprzedazAnuluj.Text = lang.getValue(4, x); x++;
            btnSprzedazParagonPrzyklad.Text = lang.getValue(4, x); x++;
            btnSprzedazFVatPrzyklad.Text = lang.getValue(4, x); x++;
            x = 57;
            x++;
            // The discount button gets a two-line caption: entry 129, a newline, then entry 130
            // and the dots.
            btnSprzedazRabatPodw.Text = lang.getValue(4, 129) + "\n" + lang.getValue(4, 130) + dots;
            btnSprzedazAnulujPozycje.Text = lang.getValue(4, 131) + dots;
            btnSprzedazZaliczka.Text = lang.getValue(4, 160) + dots;
            btnSprzedazRozliczenieObce.Text = lang.getValue(4, 161) + dots;

            grpSprzedazNiefiskKaucja.Text = lang.getValue(4, 162) + dots;
            
            btnSprzedazZwrotStart.Text = lang.getValue(4, 163);
            btnSprzedazZwrotPozycja.Text = lang.getValue(4, 164) + dots;
            btnSprzedazZwrotKoniec.Text = lang.getValue(4, 165);

            btnSprzedazRozliczenieZaliczki.Text = lang.getValue(4, 178) + dots;

            btnSprzedazParagonPrzykladAnulowany.Text = lang.getValue(4, 180);

            btnSprzedazFVatAnulowanaPrzyklad.Text = lang.getValue(4, 229);


            // SK printers overwrite captions that were set above. The discount button drops its
            // second line, and the finish, cancel and footer buttons take entries 211 to 213
            // without dots. This block has to stay below the general assignments.
            if (daneDrukarki.IsSK)
            {
                btnSprzedazRabatPodw.Text = lang.getValue(4, 129) + dots;
                btnSprzedazSkOtworzZwrot.Text = lang.getValue(4, 183);
                btnSprzedazSkZwrotOpakowan.Text = lang.getValue(4, 184);

                btnSprzedazSkPlatnoscFVat.Text = lang.getValue(4, 185);
                btnSprzedazSkPlatnoscFVatExt.Text = lang.getValue(4, 186);

                btnSprzedazSkWplataWyplata.Text = lang.getValue(4, 187);
                btnSprzedazSkRaportNeplatnyDoklad.Text = lang.getValue(4, 188);
                btnSprzedazSkRaportTekst.Text = lang.getValue(4, 189);
                btnSprzedazSkRaportKoniec.Text = lang.getValue(4, 190);
                btnSprzedazSkParagonManualny.Text = lang.getValue(4, 204);
                btnSprzedazSkRaportStandard.Text = lang.getValue(4, 194);
                labSprzedazSkRaport.Text = lang.getValue(4, 210);

                btnSprzedazZakonczenie.Text = lang.getValue(4, 211);
                btnSprzedazAnuluj.Text = lang.getValue(4, 212);
                btnSprzedazStopka.Text = lang.getValue(4, 213);

                btnSprzedazSkKopiaParagonu.Text = lang.getValue(4, 214);

                btnSprzedazSkZwrotManualny.Text = lang.getValue(4, 216);
                btnSprzedazSkZwrotTowaru.Text = lang.getValue(4, 217);

                btnSprzedazSkRaportOtworzTrening.Text = lang.getValue(4, 218);
                btnSprzedazSkRaportZamknijTrening.Text = lang.getValue(4, 219);
            }

            SaleEnterTab();
        }
        /// <summary>
        /// Takes captions from group 5. Index 0 is used for both the reports label and its group
        /// box, and index 9 for both the status label and its group box, because x is not advanced
        /// between each pair.
        /// </summary>
        private void setLangRaporty()
        {
            int x = 0;
            labRaporty.Text = lang.getValue(5, x);
            groupBox_raporty.Text = lang.getValue(5, x); x++;
            btnRaportDobowy.Text = lang.getValue(5, x); x++;
            btnRaportDobowyWymuszony.Text = lang.getValue(5, x); x++;
            btnRaportSzczegolowy.Text = lang.getValue(5, x) + dots; x++;
            btnRaportMiesieczny.Text = lang.getValue(5, x) + dots; x++;
            btnRaportSumaryczny.Text = lang.getValue(5, x) + dots; x++;
            btnRaportInformacyjny.Text = lang.getValue(5, x); x++;
            btnRaportTowarowZablokowanych.Text = lang.getValue(5, x); x++;
            btnRaportKasowaniaRAM.Text = lang.getValue(5, x); x++;


            labStatusy.Text = lang.getValue(5, x);
            groupBox_Statusy.Text = lang.getValue(5, x); x++;
            btnStatusDlugi.Text = lang.getValue(5, x); x++;
            btnStatusRozszerzony.Text = lang.getValue(5, x); x++;
            btnStatusWewnetrzny.Text = lang.getValue(5, x); x++;

            // The reports context menu is cleared first so that repeated language changes don't
            // stack items. It then gets three items: entries 253, 254 and 294.
            x = 253;
            cmsRaporty.Items.Clear();
            cmsRaporty.Items.Add(lang.getValue(5, x)); x++;
            cmsRaporty.Items.Add(lang.getValue(5, x)); x++;
            cmsRaporty.Items.Add(lang.getValue(5, 294)); 
            // Entry 257 goes to the VAT-rate report button, 258 is skipped, and 259 goes to the
            // events report button.
            x = 257;
            btnRaportZmianStawekVat.Text = lang.getValue(5, x); x++;
            x++;
            btnRaportZdarzen.Text = lang.getValue(5, x) + dots; x++;

            // The second menu gets entries 295 and 296, and x then reaches 297 for the settlement
            // button.
            x = 295;
            cmsRaporty2.Items.Clear();
            cmsRaporty2.Items.Add(lang.getValue(5, x)); x++;
            cmsRaporty2.Items.Add(lang.getValue(5, x)); x++;

            btnRaportRozliczeniowy.Text = lang.getValue(5, x) + dots; x++;

            // Each of entries 253, 254 and 294 is paired with entry 295 in parentheses. Online
            // printers also get a 296 variant right after each pair, so the menu has 3 items
            // offline and 6 online, and the item positions differ between the two.
            cmsRozliczenie.Items.Clear();
            cmsRozliczenie.Items.Add(lang.getValue(5, 253) + " (" + lang.getValue(5, 295) + ')');
            if (daneDrukarki.IsOnline) cmsRozliczenie.Items.Add(lang.getValue(5, 253) + " (" + lang.getValue(5, 296) + ')');
            cmsRozliczenie.Items.Add(lang.getValue(5, 254) + " (" + lang.getValue(5, 295) + ')');
            if (daneDrukarki.IsOnline) cmsRozliczenie.Items.Add(lang.getValue(5, 254) + " (" + lang.getValue(5, 296) + ')');
            cmsRozliczenie.Items.Add(lang.getValue(5, 294) + " (" + lang.getValue(5, 295) + ')');
            if (daneDrukarki.IsOnline) cmsRozliczenie.Items.Add(lang.getValue(5, 294) + " (" + lang.getValue(5, 296) + ')');

            btnStatusCzas.Text = lang.getValue(5, 249);
            btnStatusStawki.Text = lang.getValue(5, 250);
            btnStatusDaneDrukarki.Text = lang.getValue(5, 251);

            btnTotParagon.Text = lang.getValue(5, 90);
            btnTotFVat.Text = lang.getValue(5, 91);
            labTotalizery.Text = lang.getValue(5, 96);
            btnTotCounter.Text = lang.getValue(5, 97);
            btnTotSetting.Text = lang.getValue(5, 99);


            // On online printers the forced daily report caption becomes two lines: entry 1, a
            // line break, then entry 303.
            if (daneDrukarki.IsOnline)
            {
                btnRaportDobowyWymuszony.Text = lang.getValue(5, 1) + Environment.NewLine + lang.getValue(5, 303);
                btnStatusOnline.Text = lang.getValue(5, 252);
            }

            btnRaportEJ.Text = lang.getValue(5, 23);
            // ReportsEnterTab runs after all report captions are in place.
            ReportsEnterTab();
        }
        /// <summary>
        /// Takes captions from group 6. Indexes 0 to 13 are consecutive.
        /// </summary>
        private void setLangSerwis()
        {
            int x = 0;
            btnSerwisDataCzas.Text = lang.getValue(6, x) + dots; x++;
            btnSerwisOdblokowanieRAM.Text = lang.getValue(6, x); x++;
            btnSerwisOdblokowanieFiskMem.Text = lang.getValue(6, x); x++;
            btnSerwisFiskalizacjaOld.Text = lang.getValue(6, x) + dots; x++;
            btnSerwisNaglowek.Text = lang.getValue(6, x) + dots; x++; 
            btnSerwisKodTerminala.Text = lang.getValue(6, x) + dots; x++;
            btnSerwisStawkiVat.Text = lang.getValue(6, x) + dots; x++;
            btnSerwisSwobodnyRozkaz.Text = lang.getValue(6, x) + dots; x++;
            btnSerwisFpcIN.Text = lang.getValue(6, x) + dots; x++;
            btnSerwisFormatFiskMem.Text = lang.getValue(6, x); x++;
            btnSerwisDaneFabryczne.Text = lang.getValue(6, x); x++;
            btnSerwisDaneSprzetowe.Text = lang.getValue(6, x); x++;
            btnSerwisInitFiskMem.Text = lang.getValue(6, x) + dots; x++;
            btnSerwisNrUnik.Text = lang.getValue(6, x) + dots; x++;

            // After the unique-number button x is 14, and these two steps skip entries 14 and 15
            // so the label gets entry 16.
            x++;
            x++;

            labSerwis1SerInit.Text = lang.getValue(6, x) + " >>"; x++; 

            // Entry 17 is skipped, so the fiscal label gets entry 18.
            x++;

            labSerwis2Fisk.Text = lang.getValue(6, x) + " >>"; x++;

            // From here on the indexes are fixed: 46 and 47 for the storage buttons, 53 for the
            // error list, 55 for the point address, and 63 for online fiscalisation.
            x = 46;
            btnSerwisInitNosnik.Text = lang.getValue(6, x); x++;
            btnSerwisZamknijNosnik.Text = lang.getValue(6, x); x++;


            x = 53;
            btnSerwisListaBledow.Text = lang.getValue(6, x) + dots; x++;

            x = 55;
            btnSerwisAdresPunktu.Text = lang.getValue(6, x) + dots; x++;

            x = 63;
            btnSerwisFiskalizacjaOnline.Text = lang.getValue(6, x) + dots; x++;

            btnSerwisTestSzuflady.Text = lang.getValue(6, 133);

            // The header button is set in both branches. Online printers use entry 82, and offline
            // printers use entry 4, the same one as the sequential assignment above. The storage
            // init button is replaced only online. The review button gets entry 166 with dots
            // online and entry 141 without dots offline.
            if (daneDrukarki.IsOnline)
            {
                btnSerwisNaglowek.Text = lang.getValue(6, 82) + dots;
                btnSerwisInitNosnik.Text = lang.getValue(6, 112);
                btnSerwisPrzeglad.Text = lang.getValue(6, 166) + dots;
            }
            else
            { 
                btnSerwisNaglowek.Text = lang.getValue(6, 4) + dots;
                btnSerwisPrzeglad.Text = lang.getValue(6, 141);
            }
            btnSerwisCertyfikat.Text= lang.getValue(6, 83) + dots;
            btnSerwisSaveToTPM.Text = lang.getValue(6, 118);
            btnSerwisCertSerwCRK.Text = lang.getValue(6, 119);
            btnSerwisPrzekazCert.Text = lang.getValue(6, 120);
            btnSerwisRepoState.Text = lang.getValue(6, 121);
            btnSerwisCPDTest.Text = lang.getValue(6, 122);
            btnSerwisTestEnviroment.Text = lang.getValue(6, 125);
            btnSerwisForceSendCPD.Text= lang.getValue(6, 128);
            btnLoadDisplayImage.Text = lang.getValue(6, 134) + dotsLine;
            btnSerwisRaportTech.Text = lang.getValue(6, 141);
            btnSerwisColorChange.Text = lang.getValue(6, 142);
            btnSerwisKonfiguracja.Text = lang.getValue(6, 145) + dots;
            btnSerwisPassword.Text = lang.getValue(6, 158);
            btnSerwisErrorIgnored.Text = lang.getValue(6, 161);
            btnSerwisSftpCertyfikat.Text = lang.getValue(6, 219);
            btnSerwisSoftReset.Text = lang.getValue(6, 230);


            // These buttons get captions only on SK printers.
            if (daneDrukarki.IsSK)
            {
                btnSerwisSkMail.Text = lang.getValue(6, 178) + dots;
                btnSerwisSkLokalizacja.Text = lang.getValue(6, 189) + dots;
                btnSerwisSkNTP.Text = lang.getValue(6, 207) + dots;
                btnSerwisSkPoprawDane.Text = lang.getValue(6, 208) + dots;
                btnSerwisSkWydrukNiewyslanych.Text = lang.getValue(6, 214) + dots;
                btnSerwisSkSaveRTC.Text = lang.getValue(6, 217);
                btnSerwisSkSetMAC.Text = lang.getValue(6, 218) + dots;
                btnSerwisSkReset.Text = lang.getValue(6, 230);
            }

        }
        /// <summary>
        /// Takes captions from group 7. Indexes 0 to 2 are consecutive and then the counter resumes
        /// at 5. Entries 3 and 4 are kept for the read button below, whose caption depends on
        /// IsOnline.
        /// </summary>
        private void setLangMemoryViever()
        {
            int x = 0;
            tapMvTree.Text = lang.getValue(7, x); x++;
            tapView.Text = lang.getValue(7, x); x++;
            btnMvRefreshTree.Text = lang.getValue(7, x); x++;

            x = 5;
            btnZdarzeniaPM.Text = lang.getValue(7, x); x++;
            btnRapFiskPM.Text = lang.getValue(7, x); x++;
            btnDobowyPM.Text = lang.getValue(7, x); x++;
            btnParagonPM.Text = lang.getValue(7, x); x++;
            btnParagonAnulPM.Text = lang.getValue(7, x); x++;
            btnFakturaPM.Text = lang.getValue(7, x); x++;
            btnFakturaAnulPM.Text = lang.getValue(7, x); x++;
            btnNiefiskPM.Text = lang.getValue(7, x); x++;
            btnByJpkidPM.Text = lang.getValue(7, x); x++;
            btnNieudanePM.Text = lang.getValue(7, x); x++;
            btnHarmonogramPM.Text = lang.getValue(7, x); x++;
            btnGrafikaPM.Text = lang.getValue(7, x); x++;
            btnProtLoadAll.Text = lang.getValue(7, x); x++;
            labMvEjStatus.Text = lang.getValue(7, x); x++;
            labMvEjTotalSize.Text = lang.getValue(7, x); x++;
            labMvEjFreeSpace.Text = lang.getValue(7, x); x++;
            labMvEj0.Text = lang.getValue(7, x); x++;
            labMvEj1.Text = lang.getValue(7, x); x++;
            btnMvEjLoad.Text = lang.getValue(7, x); x++;
            btnMvEjDrukParagon.Text = lang.getValue(7, x); x++;
            btnMvEjDrukFaktura.Text = lang.getValue(7, x); x++;
            btnMvEjDrukRapDob.Text = lang.getValue(7, x); x++;
            btnMvEjDrukAllDay.Text = lang.getValue(7, x); x++;
            btnWydrukPM.Text = lang.getValue(7, 125);

            if (daneDrukarki.IsOnline)
            {
                btnMvOdczytajPchr.Text = lang.getValue(7, 3);
            }
            else
            {
                btnMvOdczytajPchr.Text = lang.getValue(7, 4);
            }
        }

        /// <summary>
        /// Writes lastSession.dat as marked blocks. A "---SWB---" line is followed by the stored
        /// command list, and a "---PRV---" line is followed by one getString line per remembered
        /// entry. loadLastSession reads this same layout.
        /// </summary>
        private void saveLastSession()
        {
            List<string> output = new List<string>();
            
            if(_listaRozkazow != null)
            {
                // Passes a list longer than 20 entries through Program.SubArray(…, 0, 20) and
                // assigns the result back to the field, so the list held in memory changes as well
                // as the file.
                if(_listaRozkazow.Length > 20)              
                    _listaRozkazow = Program.SubArray(_listaRozkazow, 0, 20);

                output.Add("---SWB---");
                output.AddRange(_listaRozkazow);
            }

            // Unless the access level is RnD, every entry whose ID contains "SerwisNaglowek" is
            // removed from the list in memory before writing, so it is not saved.
            if (!AccessLevel.IsRnD) poprzedni.RemoveAll(prv => prv.ID.Contains("SerwisNaglowek"));

            if(poprzedni.Count > 0)
            {
                output.Add("---PRV---");
                foreach(PoprzednieDane p in poprzedni) output.Add(p.getString());
            }

            // Nothing is written when there is no command list and no remembered entry. In that
            // case an existing lastSession.dat is left as it was.
            if(output.Count > 0) File.WriteAllLines(configPath + "lastSession.dat", output.ToArray());            
        }
        /// <summary>
        /// Reads lastSession.dat line by line, with a marker line switching which block later lines
        /// go to. Lines that appear before any marker are ignored. Afterwards it applies any stored
        /// button colours.
        /// </summary>
        private void loadLastSession()
        {
            if (File.Exists(configPath + "lastSession.dat"))
            {
                String[] loadData = File.ReadAllLines(configPath + "lastSession.dat");

                bool swb = false;
                bool prv = false;
                // This local list hides the field of the same name. The field is replaced through
                // this._listaRozkazow only when at least one command line was read.
                List<string> _listaRozkazow = new List<string>();
                List<string> _poprzednieDane = new List<string>();

                foreach (String line in loadData)
                {
                    if(line == "---SWB---")
                    {
                        swb = true;
                        prv = false;
                        continue;
                    }
                    if (line == "---PRV---")
                    {
                        swb = false;
                        prv = true;
                        continue;
                    }
                    if(swb)
                    {
                        _listaRozkazow.Add(line);
                        continue;
                    }
                    if(prv)
                    {
                        _poprzednieDane.Add(line);
                        continue;
                    }
                }

                if(_listaRozkazow.Count > 0)
                    this._listaRozkazow = _listaRozkazow.ToArray();

                // Parsed entries are appended to poprzedni without clearing it, so entries already
                // in the list stay ahead of the loaded ones.
                if(_poprzednieDane.Count > 0)
                {
                    PoprzednieDane pd;
                    foreach(String p in _poprzednieDane)
                    {
                        pd = new PoprzednieDane();
                        pd.setString(p);
                        poprzedni.Add(pd);
                    }
                }

                // The stored value is an ARGB integer. If it fails to parse, the text colour falls
                // back to ControlText, and the background below falls back to Control. Find
                // returns the first entry with the ID.
                if (poprzedni.Exists(pd => pd.ID == "BtnFore"))
                {
                    int kolor = 0;

                    Color value = Int32.TryParse(poprzedni.Find(pd => pd.ID == "BtnFore").Value, out kolor) ? Color.FromArgb(kolor) : Color.FromKnownColor(KnownColor.ControlText);
                    ChangeButtonColors(value, this.Controls, ChangeColors.Text);
                }

                if (poprzedni.Exists(pd => pd.ID == "BtnBack"))
                {
                    int kolor = 0;

                    Color value = Int32.TryParse(poprzedni.Find(pd => pd.ID == "BtnBack").Value, out kolor) ? Color.FromArgb(kolor) : Color.FromKnownColor(KnownColor.Control);
                    ChangeButtonColors(value, this.Controls, ChangeColors.BackGround);
                }
            }
        }
        /// <summary>
        /// Keeps the "PolaczenieIP" entry in step with the IP box. While START is true, a stored
        /// address is first copied into the box. In every case the old entry is removed and a new
        /// one holding the box's current text is appended at the end of the list.
        /// </summary>
        private void sessionIP()
        {
            string IpID = "PolaczenieIP";

            if (poprzedni.Exists(x => x.ID == IpID))
            {
                var ip = poprzedni.Find(x => x.ID == IpID);

                if(START)
                    txtEthIP.Text = ip.Value;

                poprzedni.Remove(poprzedni.Find(x => x.ID == IpID));
            }
            poprzedni.Add(new PoprzednieDane() { ID = IpID, Value = txtEthIP.Text });
        }

        /// <summary>
        /// Returns the Value of the first entry whose ID matches exactly, or DefaultValue (an empty
        /// string unless given) when there is none.
        /// </summary>
        private string PreviousValue(string Id, string DefaultValue = "")
        {
            if (poprzedni.Exists(x => x.ID == Id))
            {            
                PoprzednieDane getValue = poprzedni.Find(x => x.ID == Id);
                return getValue.Value;
            }
            return DefaultValue;
        }

        private bool PreviousExists(string Id)
        {
            return poprzedni.Exists(x => x.ID == Id);
        }

        /// <summary>
        /// Replaces a value by removing the first entry with this ID and appending a new one. Only
        /// that first match is removed, so any later entry with the same ID stays.
        /// </summary>
        private void PreviousSave(string NewValue, string Id)
        {
            if (poprzedni.Exists(x => x.ID == Id))
            {
                poprzedni.Remove(poprzedni.Find(x => x.ID == Id));
            }
            poprzedni.Add(new PoprzednieDane() { ID = Id, Value = NewValue });
        }

        /// <summary>
        /// Removes only the first entry with this ID. The call does nothing if no entry has it.
        /// </summary>
        private void PreviousRemove(string Id)
        {
            if (poprzedni.Exists(x => x.ID == Id))
            {
                poprzedni.Remove(poprzedni.Find(x => x.ID == Id));
            }
        }


        /// <summary>
        /// Loads the language named in the combo box. OK and Anuluj are the last and second-to-last
        /// entries of group 1, and the log window's save and delete captions are the third and
        /// fourth from the end. Every caption group and the header lines are then rebuilt.
        /// </summary>
        private void comboBox_Lang_SelectedIndexChanged(object sender, EventArgs e)
        {
            _langID = cboLang.Text;
            lang = new Language(_langID, true);

            OK = lang.getValue(1, lang.getLength(1) - 2);
            Anuluj = lang.getValue(1, lang.getLength(1) - 1);

            _Log.ErrorMsg = lang.getValue(1, 36);
            _Log.OK = OK;
            _Log.Zapisz = lang.getValue(1, lang.getLength(1) - 3);
            _Log.Kasuj = lang.getValue(1, lang.getLength(1) - 4);

            setLangGlobal();
            setLangOgolne();
            setLangSprzedaz();
            setLangRaporty();
            setLangSerwis();
            setLangMemoryViever();

            Load_naglowekGroupBox();

            // If the loaded table reports a different country than the one requested, the
            // selection is reset to the first entry. When that changes the selection, this handler
            // runs again for it.
            if (_langID != lang.Country) cboLang.SelectedIndex = 0;
        }
        /// <summary>
        /// Opens the LAN scan dialog with translated texts and the current ports. On OK the TCP
        /// port is taken over and initProtocol runs before the chosen IP is put in the box.
        /// </summary>
        private void btnScanLan_Click(object sender, EventArgs e)
        {
            oknoScanLan skanowanie = new oknoScanLan(OK, Anuluj);

            skanowanie.NazwaOkna = lang.getValue(1, 5);
            skanowanie.LabelUDP = lang.getValue(1, 3);
            skanowanie.LabelTCP = lang.getValue(1, 4);
            skanowanie.ButtonScan = lang.getValue(1, 6);
            skanowanie.UdpPort = UDP_Port;
            skanowanie.TcpPort = TCP_Port;
            skanowanie.Err_portOpen = lang.getValue(1, 56);
            skanowanie.Err_printerSelect = lang.getValue(1, 25);
            skanowanie.Err_tcp = lang.getValue(1, 60);


            if (skanowanie.ShowDialog() == DialogResult.OK)
            {
                TCP_Port = skanowanie.TcpPort;
                initProtocol();
                txtEthIP.Text = skanowanie.IP;

                // The connection is closed only when the scanned IP differs from previousIp, which
                // is updated first.
                if(txtEthIP.Text != previousIp)
                {
                    previousIp = txtEthIP.Text;
                    Rozlacz();
                }
            }
        }
        /// <summary>
        /// Acts as a three-way toggle. A hidden log is shown in the normal state, a visible normal
        /// log is hidden, and a visible minimised or maximised log is restored to normal.
        /// </summary>
        private void btnLog_Click(object sender, EventArgs e)
        {
            if (!_Log.Visible)
            {
                _Log.Show();                
                _Log.WindowState = FormWindowState.Normal;
            }
            else
            {
                if (_Log.WindowState == FormWindowState.Normal)
                {
                    _Log.Hide();
                }
                else
                {
                    _Log.WindowState = FormWindowState.Normal;                    
                }
            }
        }

        /// <summary>
        /// Sends the "LG" command and reads the reply. A reply of "ERROR" gives an empty string, as
        /// does a reply with no run of 12 digits.
        /// </summary>
        private String GetPrinterTime()
        {
            String datetimeFromPrinter = "";
            CmdBuilder.BasicCommand("LG");
            datetimeFromPrinter = Odczytaj_zDF(paramType.NormalParam);


            if (datetimeFromPrinter == "ERROR") return "";

            Match datetime = Regex.Match(datetimeFromPrinter, @"\d{12}").Success ?
            Regex.Match(datetimeFromPrinter, @"\d{12}") : null;

            if (datetime != null)
            {
                // The first 12-digit run is read as hour, minute, day, month, two-digit year, then
                // second. If parsing fails, PrinterTime is set to DateTime.MinValue and that value
                // is formatted and returned.
                DateTime.TryParseExact(datetime.Value, "HHmmddMMyyss", CultureInfo.InvariantCulture, DateTimeStyles.None, out daneDrukarki.PrinterTime);
                return daneDrukarki.PrinterTime.ToString("HH:mm:ss dd-MM-yyyy");
            }

            return "";
        }
        private void Load_naglowekGroupBox()
        {
            // The connection thread calls this too; the header lines are controls, and creating
            // them (fonts, text measuring) off the UI thread corrupts Mono's drawing library.
            if (_naglowekGroupBox.InvokeRequired) { _naglowekGroupBox.Invoke(new MethodInvoker(Load_naglowekGroupBox)); return; }

            // Empty boxes are set to "0" so that the numeric check below passes for them.
            if (textBox_naglowekLiczbaLinii.Text == "") textBox_naglowekLiczbaLinii.Text = "0";
            if (textBox__naglowekLiczbaZnakow.Text == "") textBox__naglowekLiczbaZnakow.Text = "0";
            if (!string.IsNullOrWhiteSpace(textBox_naglowekLiczbaLinii.Text) && IsNumeric(textBox_naglowekLiczbaLinii.Text) &&
                !string.IsNullOrWhiteSpace(textBox__naglowekLiczbaZnakow.Text) && IsNumeric(textBox__naglowekLiczbaZnakow.Text))
            {
                if (_naglowekGroupBox.InvokeRequired) { _naglowekGroupBox.Invoke(new MethodInvoker(() => { _naglowekGroupBox.Controls.Clear(); })); }
                else { _naglowekGroupBox.Controls.Clear(); }

                Convert.ToInt16(textBox_naglowekLiczbaLinii.Text);
                Convert.ToInt16(textBox__naglowekLiczbaZnakow.Text);

                // The number of lines built comes from _maxLnNaglowka and their width from
                // _maxDlNaglowka, not from the two text boxes. The earlier Clear keeps repeated
                // calls, such as a language change, from stacking lines.
                for (int iterator = 0; iterator < _maxLnNaglowka; iterator++)
                {
                    LiniaNaglowka linia = new LiniaNaglowka(iterator, _maxDlNaglowka, _langID);

                    if (_naglowekGroupBox.InvokeRequired) { _naglowekGroupBox.Invoke(new MethodInvoker(() => { _naglowekGroupBox.Controls.Add(linia); })); }
                    else { _naglowekGroupBox.Controls.Add(linia); }

                }
            }
            else { UIThreadMsg("Nieprawidłowe wartości w polu Liczba Liniii Nagłówka lub Liczba Znaków w Nagłówku"); }

            if (_naglowekGroupBox.InvokeRequired) { _naglowekGroupBox.Invoke(new MethodInvoker(() => { _naglowekGroupBox.Refresh(); })); }
            else { _naglowekGroupBox.Refresh(); }
        }
        /// <summary>
        /// Cancels every tab switch while _tabLock is true.
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (_tabLock == true) e.Cancel = true;
        }
        /// <summary>
        /// Enables the tab control only when an access level is set and it is RnD. The change is
        /// marshalled to the UI thread when called from another thread.
        /// </summary>
        private void TabRdEnable()
        {
            if (AccessLevel != null && AccessLevel.IsRnD)
            {
                if (tabControl.InvokeRequired)
                { tabControl.Invoke(new MethodInvoker(() => { tabControl.Enabled = true; })); }
                else { tabControl.Enabled = true; }
            }
        }
        /// <summary>
        /// Reads the first _maxLnNaglowka controls of the header box as header lines, in the order
        /// Load_naglowekGroupBox added them. Controls[i] throws if the box holds fewer controls
        /// than that.
        /// </summary>
        private void button_zapisz_do_Pliku_Click(object sender, EventArgs e)
        {
            SaveFileDialog plik = new SaveFileDialog();
            DialogResult wynik = new DialogResult();
            String[] naglowekGroupBoxString = new String[_maxLnNaglowka];
            for (int i = 0; i < _maxLnNaglowka; i++)
            {
                LiniaNaglowka linia = _naglowekGroupBox.Controls[i] as LiniaNaglowka;
                naglowekGroupBoxString[i] = linia.LiniaDlaPliku();
            }
            plik.Filter = "Plik XML| *.xml";
            plik.DefaultExt = "xml";
            wynik = plik.ShowDialog();

            if (wynik == DialogResult.OK)
            {
                // The character count comes from the text box and the line count from
                // _maxLnNaglowka.
                zapiszNaglowekDoPliku(plik.FileName, textBox__naglowekLiczbaZnakow.Text, _maxLnNaglowka.ToString(), naglowekGroupBoxString);
            }
        }
        /// <summary>
        /// Builds a NAGLOWEK root holding LICZBA_ZNAKOW, LICZBA_LINII and one Linia_N element per
        /// line, numbered from 1. For example, Liczba_Linii "3" writes Linia_1 to Linia_3 from
        /// naglowek[0] to naglowek[2], so the array must hold at least that many items. A failure
        /// while parsing or saving is caught and shown as a message.
        /// </summary>
        private void zapiszNaglowekDoPliku(String Plik, String Liczba_Znakow, String Liczba_Linii, String[] naglowek)
        {
            try
            {
                XDocument xml_doc = new XDocument();//Utworzenie pliku XML
                XElement naglow_plik = new XElement("NAGLOWEK");
                naglow_plik.Add(new XElement("LICZBA_ZNAKOW", Liczba_Znakow));
                naglow_plik.Add(new XElement("LICZBA_LINII", Liczba_Linii));
                for (int i = Convert.ToInt16(Liczba_Linii), j = 0; j < i; j++)
                {
                    naglow_plik.Add(new XElement("Linia_" + (j + 1).ToString(), naglowek[j]));
                }
                xml_doc.Add(naglow_plik);
                xml_doc.Save(Plik);
            }
            catch (Exception e) { UIThreadMsg(lang.getValue(1, 28) + "naglowek.xml ! \r\n " + lang.getValue(1, 18) + e); }
        }
        private void Zapisz_do_Config()
        {
            SaveToConfigFile(port, speed, data_bits, stop_bits, parity, UDP_Port, TCP_Port, Code_Page, NumberOfLines, charsPerLine, textFormat);
        }
        /// <summary>
        /// Stores the selected port in both the form field and the protocol's serial settings, then
        /// disconnects so that the next connection uses the new port.
        /// </summary>
        private void cboRsCom_SelectedIndexChanged(object sender, EventArgs e)
        {
            port = cboRsCom.Text;
            Protocol.SerialConfig.Port = port;
            
            Rozlacz();
        }
        /// <summary>
        /// Index 0 selects TCP, 1 selects serial and 2 selects offline. For TCP and serial, the tab
        /// control and the code-page box are disabled and the chosen type is recorded in
        /// _poprzedniePołączenie.
        /// </summary>
        private void cboConnectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboConnectionType.SelectedIndex == 0)
            {
                grpConnectionEthernet.Visible = true;
                grpConnectionEthernet.Enabled = true;
                grpConnectionSerial.Visible = false;
                tabControl.Enabled = false;
                groupBox_StronaKodowa.Enabled = false;
                RODZAJ_POLACZENIA = "TCP";
                _poprzedniePołączenie = RODZAJ_POLACZENIA;
            }
            if (cboConnectionType.SelectedIndex == 1)
            {
                // The serial group is moved onto the Ethernet group's position so the two share
                // one spot. The COM list is read again each time, and the stored port and speed
                // are put back into their combos.
                grpConnectionSerial.Location = grpConnectionEthernet.Location;
                RODZAJ_POLACZENIA = "RS";
                grpConnectionEthernet.Visible = false;
                grpConnectionSerial.Visible = true;
                grpConnectionSerial.Enabled = true;
                tabControl.Enabled = false;
                groupBox_StronaKodowa.Enabled = false;
                cboRsCom.Items.Clear();
                cboRsCom.Items.AddRange(Protocol.GetAvailableComPorts());
                cboRsCom.Text = port;
                cboRsSpeed.Text = speed;
                _poprzedniePołączenie = RODZAJ_POLACZENIA;
            }
            // Only the offline choice calls LoadOffline. Every other choice sends the offline
            // group behind the other controls, and every choice ends by disconnecting.
            if(cboConnectionType.SelectedIndex == 2)
            {
                LoadOffline();
            }
            else
            {
                grpOffline.SendToBack();
            }
            Rozlacz();
        }

    }
}
