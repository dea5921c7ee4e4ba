/*
 * Turns button clicks and context-menu choices on the main form into report, status and settlement
 * commands for the connected device. Most handlers first pass notBusy(true). Several buttons share
 * one context menu, and its ItemClicked handler picks a routine by matching the clicked text
 * against lang.getValue strings and checking which button opened the menu. Report routines gather
 * values through modal dialogs, put a command into the shared CmdBuilder, either with BasicCommand
 * or as an ESCMFB … ESCMFE sequence, and then call wyslijDoDF, so filling the builder must come
 * right before each send. The two status handlers build an ESC '+' request, read the reply with
 * Odczytaj_zDF, turn the leading characters into bits and list them flag by flag in an oknoStatus
 * window.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using MemViewer;
using Telviro;
using Renci.SshNet;
using Renci.SshNet.Common;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace Simple_Tool
{
    public partial class GlowneOkno : System.Windows.Forms.Form
    {
        /// <summary>
        /// Has three outcomes. When daneDrukarki.IsOnline is false it sends "BF". When it is online
        /// and Control is not held it sends "B","c". When it is online and Control is held it asks
        /// for a number and hands the work to a background thread instead of wyslijDoDF.
        /// </summary>
        private void btnRaportDobowyWymuszony_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                if (daneDrukarki.IsOnline)
                {
                    bool wcisnietyCtrl = false;
                    // ModifierKeys is compared for equality, so only Control on its own counts.
                    // Control+Shift, for example, gives a different value and takes the plain
                    // "B","c" path.
                    if (Form.ModifierKeys == Keys.Control) { wcisnietyCtrl = true; }

                    if (wcisnietyCtrl == false)
                    {
                        // Only the builder is filled here. The send happens at the shared
                        // wyslijDoDF call at the end of the method.
                        CmdBuilder.BasicCommand("B", "c");
                    }
                    else
                    {
                        // A one-field text dialog. Labels and InputCollection each have one entry,
                        // so the single value is read back below as parameter 1.
                        oknoInput DialogKodKasjera = new oknoInput(OK, Anuluj);
                        DialogKodKasjera.NazwaOkna = lang.getValue(5, 0);
                        DialogKodKasjera.Labels = new string[] { "" };
                        DialogKodKasjera.InputCollection = new oknoInput.Type[] { oknoInput.Type.txt };
                        
                        if (DialogKodKasjera.ShowDialog() == DialogResult.OK)
                        {
                            // If the field is empty, nothing is sent and no message is shown.
                            if (DialogKodKasjera.GetStringParam(1) != "")
                            {
                                int KasjerID = 0;
                                // Text that is not an integer, or is outside the Int32 range,
                                // makes TryParse return false, and the click then does nothing.
                                if (Int32.TryParse(DialogKodKasjera.GetStringParam(1), out KasjerID))
                                {
                                    // CreateIN and RunIn run on a new thread stored in _watek,
                                    // which keeps the form responsive. The lambda captures
                                    // KasjerID, which has its parsed value by the time the thread
                                    // starts.
                                    this._watek = new Thread(() => RunIn("", CreateIN(KasjerID, inGenType.DobowyBezDruku)));
                                    _watek.Start();
                                }
                            }
                        }
                        // This return is reached on OK, on cancel and on a failed parse alike. It
                        // skips the wyslijDoDF below, so the Control path never sends through
                        // CmdBuilder.
                        return;
                    }
                }
                else
                {
                    // When the device is offline, Control is not checked, and this command goes
                    // out through the shared send below.
                    CmdBuilder.BasicCommand("BF");
                }
                wyslijDoDF();
            }
        }

        /// <summary>
        /// This button and btnRaportSzczegolowy open the same cmsRaporty menu. The menu's
        /// SourceControl is what later tells the two apart.
        /// </summary>
        private void btnRaportSumaryczny_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                CmsShow(btnRaportSumaryczny, cmsRaporty);
            }
        }

        /// <summary>
        /// Uses the same menu as btnRaportSumaryczny, so the item texts are identical. Only the
        /// source button changes which routine runs.
        /// </summary>
        private void btnRaportSzczegolowy_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                CmsShow(btnRaportSzczegolowy, cmsRaporty);
            }
        }

        /// <summary>
        /// Chooses a routine from two keys: the button that opened the menu, and the clicked item's
        /// text. For either button, text equal to lang.getValue(5, 253) goes to the …Data routine,
        /// 254 goes to …Numer and 294 goes to …Full.
        /// </summary>
        private void cmsRaporty_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The sender is taken to be the ContextMenuStrip. SourceControl holds the control the
            // menu was shown for through CmsShow.
            ContextMenuStrip cms = sender as ContextMenuStrip;
            Control _control = cms.SourceControl;
            string opt = e.ClickedItem.Text;

            if (_control == btnRaportSumaryczny)
            {
                // Matching is by exact text. A menu item only triggers a routine if it was created
                // with exactly the same lang string, so changing a translation on one side alone
                // leaves that item doing nothing.
                if (opt == lang.getValue(5, 253))
                {
                    RaportSumarycznyData();
                }
                if (opt == lang.getValue(5, 254))
                {
                    RaportSumarycznyNumer();
                }
                if (opt == lang.getValue(5, 294))
                {
                    RaportSumarycznyFull();
                }
            }
            // Checked separately, not with else. A menu opened from some other control matches
            // neither block and does nothing.
            if (_control == btnRaportSzczegolowy)
            {
                if (opt == lang.getValue(5, 253))
                {
                    RaportSzczegolowyData();
                }
                if (opt == lang.getValue(5, 254))
                {
                    RaportSzczegolowyNumer();
                }
                if (opt == lang.getValue(5, 294))
                {
                    RaportSzczegolowyFull();
                }
            }
        }

        /// <summary>
        /// Checks notBusy again, because it is reached from a menu click, not straight from the
        /// button handler.
        /// </summary>
        private void RaportSumarycznyFull()
        {
            if (notBusy(true))
            {
                // A bare basic command with no values. The detailed counterpart below differs only
                // in "Ha".
                CmdBuilder.BasicCommand("Hb");
                wyslijDoDF();
            }
        }

        private void RaportSzczegolowyFull()
        {
            if (notBusy(true))
            {
                CmdBuilder.BasicCommand("Ha");
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Asks for two numbers and sends them as "Hj" followed by the first value, ESCMFB1 and the
        /// second value. The method does not call notBusy itself. The only check was made when
        /// btnRaportSumaryczny opened the menu.
        /// </summary>
        private void RaportSumarycznyNumer()
        {
            OKNO_JEDNA_WARTOSC obj = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
            // After Set2 the dialog also uses the Label2 and Textbox2 pair, which is set below.
            obj.Set2();
            obj.NazwaOkna = lang.getValue(5, 5);
            obj.Label = lang.getValue(5, 255);
            obj.Label2 = lang.getValue(5, 256);
            // Both fields start at "0". Whatever text the user leaves there is sent exactly as
            // typed, because this method does no numeric check.
            obj.Textbox = "0";
            obj.Textbox2 = "0";
            DialogResult wynik = obj.ShowDialog();

            if (wynik == DialogResult.OK)
            {
                // The order matters. ESCMFB(true) opens the sequence, then the mnemonic and first
                // value go in, ESCMFB1 comes before the second value and ESCMFE closes it. For
                // example, entries 5 and 9 produce Hj, 5, ESCMFB1, 9, ESCMFE.
                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter("Hj");
                CmdBuilder.Parameter(obj.Textbox);
                CmdBuilder.ESCMFB1();
                CmdBuilder.Parameter(obj.Textbox2);
                CmdBuilder.ESCMFE();
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Same flow as RaportSumarycznyNumer, except that the two values come from a two-date
        /// picker and the mnemonic is "Hk".
        /// </summary>
        private void RaportSumarycznyData()
        {

            oknoDoubleCalendarPicker RaportData = new oknoDoubleCalendarPicker(OK, Anuluj);
            RaportData.LabelStart = lang.getValue(5, 13);
            RaportData.LabelStop = lang.getValue(5, 14);
            DialogResult result = RaportData.ShowDialog();

            if (result == DialogResult.OK)
            {
                string _data1 = "";
                string _data2 = "";

                // The picker's start and end strings go into the command unchanged. Their format
                // is whatever oknoDoubleCalendarPicker produces.
                _data1 = RaportData.Data_Poczatkowa;
                _data2 = RaportData.Data_Koncowa;

                // On cancel, the code never reaches this point and CmdBuilder is not touched.
                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter("Hk");
                CmdBuilder.Parameter(_data1);
                CmdBuilder.ESCMFB1();
                CmdBuilder.Parameter(_data2);
                CmdBuilder.ESCMFE();
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Matches RaportSumarycznyData line for line except that the mnemonic is "Hi".
        /// </summary>
        private void RaportSzczegolowyData()
        {

            oknoDoubleCalendarPicker RaportData = new oknoDoubleCalendarPicker(OK, Anuluj);
            RaportData.LabelStart = lang.getValue(5, 13);
            RaportData.LabelStop = lang.getValue(5, 14);
            DialogResult result = RaportData.ShowDialog();

            if (result == DialogResult.OK)
            {
                string _data1 = "";
                string _data2 = "";

                _data1 = RaportData.Data_Poczatkowa;
                _data2 = RaportData.Data_Koncowa;

                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter("Hi");
                CmdBuilder.Parameter(_data1);
                CmdBuilder.ESCMFB1();
                CmdBuilder.Parameter(_data2);
                CmdBuilder.ESCMFE();
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Matches RaportSumarycznyNumer except for the window title, lang (5, 3), and the mnemonic
        /// "Hn".
        /// </summary>
        private void RaportSzczegolowyNumer()
        {
            OKNO_JEDNA_WARTOSC obj = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
            obj.Set2();
            obj.NazwaOkna = lang.getValue(5, 3);
            obj.Label = lang.getValue(5, 255);
            obj.Label2 = lang.getValue(5, 256);
            obj.Textbox = "0";
            obj.Textbox2 = "0";
            DialogResult wynik = obj.ShowDialog();

            if (wynik == DialogResult.OK)
            {
                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter("Hn");
                CmdBuilder.Parameter(obj.Textbox);
                CmdBuilder.ESCMFB1();
                CmdBuilder.Parameter(obj.Textbox2);
                CmdBuilder.ESCMFE();
                wyslijDoDF();
            }
        }

        /// <summary>
        /// When online, it offers a two-item menu. When offline, it goes straight to
        /// RaportMiesiecznyFull with no menu.
        /// </summary>
        private void btnRaportMiesieczny_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                if (daneDrukarki.IsOnline)
                {
                    // cmsRaporty2 is shared with btnRaportEJ, which fills it with other items.
                    // Clearing it and refilling it before every show makes the items match the
                    // button that opened it.
                    cmsRaporty2.Items.Clear();
                    cmsRaporty2.Items.Add(lang.getValue(5, 295));
                    cmsRaporty2.Items.Add(lang.getValue(5, 296));
                    CmsShow(btnRaportMiesieczny, cmsRaporty2);
                }
                else
                {
                    // The offline path skips the menu, so only the "Hm" form can be reached here.
                    RaportMiesiecznyFull();
                }
            }
        }

        /// <summary>
        /// Serves both users of cmsRaporty2. SourceControl separates them: the monthly button maps
        /// lang 295 to RaportMiesiecznyFull and 296 to RaportMiesiecznySumaryczny.
        /// </summary>
        private void cmsRaporty2_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ContextMenuStrip cms = sender as ContextMenuStrip;
            Control _control = cms.SourceControl;
            string opt = e.ClickedItem.Text;

            if (_control == btnRaportMiesieczny)
            {
                if (opt == lang.getValue(5, 295))
                {
                    RaportMiesiecznyFull();
                }
                if (opt == lang.getValue(5, 296))
                {
                    RaportMiesiecznySumaryczny();
                }
            }
            // For btnRaportEJ, lang 24 maps to the checksum routine and lang 25 to the
            // closed-media routine. These are the texts added in btnRaportEJ_Click.
            if (_control == btnRaportEJ)
            {
                if (opt == lang.getValue(5, 24))
                {
                    RaportEJSumKontrolnych();
                }
                if (opt == lang.getValue(5, 25))
                {
                    RaportEJZamknietychNosnikow();
                }
            }
        }

        /// <summary>
        /// Asks for a month and a four-digit year and sends them packed into one parameter, "Hm" +
        /// MM + "-" + YY.
        /// </summary>
        private void RaportMiesiecznyFull()
        {
            OKNO_JEDNA_WARTOSC obj = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
            obj.Set2();
            // The fields are filled with the previous month. If the current month is 3, the boxes
            // show 02 and the current year. In January the month wraps to 12 and the year goes
            // back by one.
            if (DateTime.Now.Month != 1)
            {
                obj.Textbox = (DateTime.Now.Month - 1).ToString("D2");
                obj.Textbox2 = DateTime.Now.Year.ToString("D4");
            }
            else
            {
                obj.Textbox = "12";
                obj.Textbox2 = (DateTime.Now.Year - 1).ToString("D4");
            }
            obj.NazwaOkna = lang.getValue(5, 15);
            obj.Label = lang.getValue(5, 16);
            obj.Label2 = lang.getValue(5, 17);
            // These limits cap the typed month at two characters and the year at four. They do not
            // check the range, so a month such as 13 still goes through.
            obj.maxLength1 = 2;
            obj.maxLength2 = 4;
            DialogResult result = obj.ShowDialog();
            if (result == DialogResult.OK)
            {
                int mnt, yr;
                // The try block covers both the conversions and the send. A failure in either one,
                // or in wyslijDoDF itself, shows the same message.
                try
                {
                    // An empty field, non-digit text, or a value above 32767 makes Convert.ToInt16
                    // throw, and control goes to the catch block.
                    mnt = Convert.ToInt16(obj.Textbox);
                    // Keeps only the year's offset from 2000. A year ending in 09 gives 9,
                    // formatted below as "09". A year below 2000 gives a negative number, and D2
                    // then writes it with a minus sign, such as "-05".
                    yr = Convert.ToInt16(obj.Textbox2) - 2000;
                    CmdBuilder.ESCMFB(true);
                    // The mnemonic, month and year form a single parameter. For example, month 7
                    // and year offset 9 give "Hm07-09".
                    CmdBuilder.Parameter("Hm" + mnt.ToString("D2") + "-" + yr.ToString("D2"));
                    CmdBuilder.ESCMFE();
                    wyslijDoDF();
                }
                catch
                {
                    // UIThreadMsg shows lang (1, 26) and nothing is sent.
                    UIThreadMsg(lang.getValue(1, 26));
                }

            }
        }

        /// <summary>
        /// Identical to RaportMiesiecznyFull, with the same prefill, limits and error handling. The
        /// only difference is the "Hms" prefix.
        /// </summary>
        private void RaportMiesiecznySumaryczny()
        {
            OKNO_JEDNA_WARTOSC obj = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
            obj.Set2();
            if (DateTime.Now.Month != 1)
            {
                obj.Textbox = (DateTime.Now.Month - 1).ToString("D2");
                obj.Textbox2 = DateTime.Now.Year.ToString("D4");
            }
            else
            {
                obj.Textbox = "12";
                obj.Textbox2 = (DateTime.Now.Year - 1).ToString("D4");
            }
            obj.NazwaOkna = lang.getValue(5, 15);
            obj.Label = lang.getValue(5, 16);
            obj.Label2 = lang.getValue(5, 17);
            obj.maxLength1 = 2;
            obj.maxLength2 = 4;
            DialogResult result = obj.ShowDialog();
            if (result == DialogResult.OK)
            {
                int mnt, yr;
                try
                {
                    mnt = Convert.ToInt16(obj.Textbox);
                    yr = Convert.ToInt16(obj.Textbox2) - 2000;
                    CmdBuilder.ESCMFB(true);
                    // For example, month 7 and year offset 9 give "Hms07-09".
                    CmdBuilder.Parameter("Hms" + mnt.ToString("D2") + "-" + yr.ToString("D2"));
                    CmdBuilder.ESCMFE();
                    wyslijDoDF();
                }
                catch
                {
                    UIThreadMsg(lang.getValue(1, 26));
                }
            }
        }

        /// <summary>
        /// Opens cmsRozliczenie. Its item handler below runs confirmRozliczenie before any command
        /// is built.
        /// </summary>
        private void btnRaportRozliczeniowy_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                CmsShow(btnRaportRozliczeniowy, cmsRozliczenie);
            }
        }

        /// <summary>
        /// Each item text is a range label (lang 253, 254 or 294) followed by " (" + lang 295 or
        /// 296 + ")". The 295 form passes Full = true and the 296 form passes false, which matches
        /// how the monthly menu maps those same two strings.
        /// </summary>
        private void cmsRozliczenie_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ContextMenuStrip cms = sender as ContextMenuStrip;
            Control _control = cms.SourceControl;
            string opt = e.ClickedItem.Text;

            if (_control == btnRaportRozliczeniowy)
            {
                // The text is built here the same way the menu items must have been built,
                // including the space and the char ')'. Any difference in spacing stops the match.
                if (opt == lang.getValue(5, 253) + " (" + lang.getValue(5, 295) + ')')
                {
                    RaportRozliczeniowyData(true);
                }
                if (opt == lang.getValue(5, 254) + " (" + lang.getValue(5, 295) + ')')
                {
                    RaportRozliczeniowyNumer(true);
                }
                if (opt == lang.getValue(5, 294) + " (" + lang.getValue(5, 295) + ')')
                {
                    RaportRozliczeniowyFull(true);
                }
                if (opt == lang.getValue(5, 253) + " (" + lang.getValue(5, 296) + ')')
                {
                    RaportRozliczeniowyData(false);
                }
                if (opt == lang.getValue(5, 254) + " (" + lang.getValue(5, 296) + ')')
                {
                    RaportRozliczeniowyNumer(false);
                }
                if (opt == lang.getValue(5, 294) + " (" + lang.getValue(5, 296) + ')')
                {
                    RaportRozliczeniowyFull(false);
                }
            }
        }
        
        /// <summary>
        /// Full selects the variant. When it is false, an "s" is inserted straight after the "Hd"
        /// mnemonic.
        /// </summary>
        private void RaportRozliczeniowyData(Boolean Full)
        {
            // && short-circuits, so the confirmation dialog only appears when the form is not
            // busy. The date picker only opens after confirmation.
            if (notBusy(true) && confirmRozliczenie())
            {
                oknoDoubleCalendarPicker RaportData = new oknoDoubleCalendarPicker(OK, Anuluj);
                RaportData.LabelStart = lang.getValue(5, 13);
                RaportData.LabelStop = lang.getValue(5, 14);
                DialogResult result = RaportData.ShowDialog();

                if (result == DialogResult.OK)
                {
                    string _data1 = "";
                    string _data2 = "";

                    _data1 = RaportData.Data_Poczatkowa;
                    _data2 = RaportData.Data_Koncowa;

                    CmdBuilder.ESCMFB(true);
                    CmdBuilder.Parameter("Hd");
                    // For the false case, the parts go in as "Hd", "s", start date, and so on.
                    // Everything after that is the same for both variants.
                    if (Full == false) { CmdBuilder.Parameter("s"); }
                    CmdBuilder.Parameter(_data1);
                    CmdBuilder.ESCMFB1();
                    CmdBuilder.Parameter(_data2);
                    // All three settlement routines end with ESCMFB2 and the same fixed "123456"
                    // parameter before ESCMFE. Date and number routines add it as a third value,
                    // and RaportRozliczeniowyFull adds it directly after the mnemonic.
                    CmdBuilder.ESCMFB2();
                    CmdBuilder.Parameter("123456");
                    CmdBuilder.ESCMFE();
                    wyslijDoDF();
                }
            }
        }
        
        /// <summary>
        /// Same structure as RaportRozliczeniowyData, except that the values come from the
        /// two-number dialog, defaulting to "0", and the mnemonic is "Hl".
        /// </summary>
        private void RaportRozliczeniowyNumer(Boolean Full)
        {
            if (notBusy(true) && confirmRozliczenie())
            {
                OKNO_JEDNA_WARTOSC obj = new OKNO_JEDNA_WARTOSC(OK, Anuluj);
                obj.Set2();
                obj.NazwaOkna = lang.getValue(5, 302);
                obj.Label = lang.getValue(5, 255);
                obj.Label2 = lang.getValue(5, 256);
                obj.Textbox = "0";
                obj.Textbox2 = "0";
                DialogResult wynik = obj.ShowDialog();

                if (wynik == DialogResult.OK)
                {
                    CmdBuilder.ESCMFB(true);
                    CmdBuilder.Parameter("Hl");
                    if (Full == false) { CmdBuilder.Parameter("s"); }
                    CmdBuilder.Parameter(obj.Textbox);
                    CmdBuilder.ESCMFB1();
                    CmdBuilder.Parameter(obj.Textbox2);
                    CmdBuilder.ESCMFB2();
                    CmdBuilder.Parameter("123456");
                    CmdBuilder.ESCMFE();
                    wyslijDoDF();
                }
            }
        }

        /// <summary>
        /// Needs no input values. The command is "Hr", an optional "s", then "123456".
        /// </summary>
        private void RaportRozliczeniowyFull(Boolean Full)
        {
            if (notBusy(true) && confirmRozliczenie())
            {
                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter("Hr");
                if (Full == false) { CmdBuilder.Parameter("s"); }
                CmdBuilder.Parameter("123456");
                CmdBuilder.ESCMFE();
                wyslijDoDF();
            }
        }

        /// <summary>
        /// Returns whether a settlement command may go ahead. When GetStatusReadOnly() is true it
        /// returns true straight away without asking. Otherwise it returns true only if the
        /// confirmation dialog ends with DialogResult.Yes.
        /// </summary>
        private Boolean confirmRozliczenie()
        {
            Boolean result = false;
            if (GetStatusReadOnly() == false)
            {
                oknoCzyPewien CzyPewien = new oknoCzyPewien(lang.getValue(1, 44),
                														  lang.getValue(1, 45));
                CzyPewien.NazwaOkna = lang.getValue(5, 301);
                CzyPewien.Linia1 = lang.getValue(5, 298);
                CzyPewien.Linia2 = lang.getValue(5, 299);
                // runawayButton takes runningAtRD. The dialog's button behaviour depends on that
                // value.
                CzyPewien.runawayButton = runningAtRD;
                CzyPewien.CheckConfirm = lang.getValue(5, 300);

                DialogResult odp = CzyPewien.ShowDialog();

                // No, closing the window and any result other than Yes leave result false, and the
                // calling routine then sends nothing.
                if (odp == DialogResult.Yes)
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Uses the char overload of BasicCommand, not the string overloads used elsewhere.
        /// </summary>
        private void btnRaportTowarowZablokowanych_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                CmdBuilder.BasicCommand('Y');
                wyslijDoDF();
            }
        }

        private void btnRaportKasowaniaRAM_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                CmdBuilder.BasicCommand("aR");
                wyslijDoDF();
            }
        }

        private void btnRaportZmianStawekVat_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                CmdBuilder.BasicCommand("KG");
                wyslijDoDF();
            }
        }

        /// <summary>
        /// The dialog builds the command itself. This handler only sets localized labels and combo
        /// entries and then passes the dialog's Rozkaz to wyslijDoDF.
        /// </summary>
        private void btnRaportZdarzen_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                oknoRaportyZdarzen zdarzenia = new oknoRaportyZdarzen(OK, Anuluj);
                zdarzenia.NazwaOkna = lang.getValue(5, 260);

                zdarzenia.LabelZakres = lang.getValue(5, 261);
                zdarzenia.LabelNrStart = lang.getValue(5, 262);
                zdarzenia.LabelNrKoniec = lang.getValue(5, 263);
                zdarzenia.LabelDataStart = lang.getValue(5, 264);
                zdarzenia.LabelDataKoniec = lang.getValue(5, 265);
                zdarzenia.LabelTyp = lang.getValue(5, 266);
                zdarzenia.LabelGrpNumery = lang.getValue(5, 291);
                zdarzenia.LabelGrpDaty = lang.getValue(5, 292);

                // The range combo has three entries, lang (5, 267) to (5, 269).
                zdarzenia.SetComboZakres(new string[] { lang.getValue(5, 267), lang.getValue(5, 268), lang.getValue(5, 269) });
                // The type combo has 22 entries: lang (5, 293) first, then (5, 270) through (5,
                // 290) in order. Inserting or reordering entries moves the position of every later
                // item.
                zdarzenia.SetComboTypy(new string[] { lang.getValue(5, 293),
                                                                  lang.getValue(5, 270),
                                                                  lang.getValue(5, 271),
                                                                  lang.getValue(5, 272),
                                                                  lang.getValue(5, 273),
                                                                  lang.getValue(5, 274),
                                                                  lang.getValue(5, 275),
                                                                  lang.getValue(5, 276),
                                                                  lang.getValue(5, 277),
                                                                  lang.getValue(5, 278),
                                                                  lang.getValue(5, 279),
                                                                  lang.getValue(5, 280),
                                                                  lang.getValue(5, 281),
                                                                  lang.getValue(5, 282),
                                                                  lang.getValue(5, 283),
                                                                  lang.getValue(5, 284),
                                                                  lang.getValue(5, 285),
                                                                  lang.getValue(5, 286),
                                                                  lang.getValue(5, 287),
                                                                  lang.getValue(5, 288),
                                                                  lang.getValue(5, 289),
                                                                  lang.getValue(5, 290) });

                // Uses the wyslijDoDF overload that takes the command text, so CmdBuilder is
                // neither filled nor read here. On cancel, nothing is sent.
                if (DialogResult.OK == zdarzenia.ShowDialog()) wyslijDoDF(zdarzenia.Rozkaz);

            }
        }

        /// <summary>
        /// Fills the shared cmsRaporty2 with two items, lang (5, 24) and (5, 25), and shows it for
        /// btnRaportEJ. The selection is handled in cmsRaporty2_ItemClicked.
        /// </summary>
        private void btnRaportEJ_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                cmsRaporty2.Items.Clear();
                cmsRaporty2.Items.Add(lang.getValue(5, 24));
                cmsRaporty2.Items.Add(lang.getValue(5, 25));
                CmsShow(btnRaportEJ, cmsRaporty2);
            }
        }
        /// <summary>
        /// It is not gated by notBusy here. The busy check happened when btnRaportEJ opened the
        /// menu. "pCa" and "pCA" differ only in the case of the last letter.
        /// </summary>
        private void RaportEJSumKontrolnych()
        {
            CmdBuilder.BasicCommand("pCa");
            wyslijDoDF();
        }
        private void RaportEJZamknietychNosnikow()
        {
            CmdBuilder.BasicCommand("pCA");
            wyslijDoDF();
        }

        /// <summary>
        /// Requests the long status, then shows a window. The window lists 16 flag lines from the
        /// first two reply characters, followed by fields cut from fixed positions of the rest of
        /// the reply.
        /// </summary>
        private void btnStatusDlugi_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                string wynik = "";

                // The request is built in CmdBuilder but sent and answered through Odczytaj_zDF,
                // not wyslijDoDF.
                CmdBuilder.New();
                CmdBuilder.ESC();
                CmdBuilder.Char('+');
                CmdBuilder.Hex(10);

                // The literal string "ERROR" is the failure marker. For that reply, no window is
                // shown.
                wynik = Odczytaj_zDF(paramType.NormalParam);
                // Any exception in this block is swallowed and no window appears. That includes a
                // reply shorter than the fixed positions below, which makes Remove or Substring
                // throw.
                try
                {
                    if (wynik != "ERROR")
                    {
                        // Code page 28591 is ISO-8859-1. It maps each character code from 0 to 255
                        // to a single byte of the same value, so the first two characters become
                        // exactly two status bytes, or 16 bits.
                        Byte[] bajtyStatusu = Encoding.GetEncoding(28591).GetBytes(wynik.Remove(2));
                        // Removes the two status characters, so the fixed positions below count
                        // from the first character after them.
                        wynik = wynik.Remove(0, 2);

                        //  BitArray zawiera tablice bitów, ale jednakże każdy blok jest "wywrócony" tyłem.
                        //  Najpierw mamy najmniej znaczący bit, potem kolejne.
                        BitArray bityStatusu = new BitArray(bajtyStatusu);
                        // offset is the running bit index into bityStatusu and counts up once per
                        // flag. The long status has 16 flags over its two bytes, so offset ends at
                        // 16. The bit argument passed alongside it restarts at 0–7 for each block.
                        int offset = 0;
                        StatusText StatusText = new StatusText(lang.Country, StatusText.Type.Dlugi);
                        oknoStatus OknoStatus = new oknoStatus(OK);
                        // A narrower window than the extended status, which uses width 488.
                        OknoStatus.Szerokosc = 356;
                        OknoStatus.NazwaOkna = lang.getValue(5, 19);
                        OknoStatus.AddToStatus(lang.getValue(5, 20), true);
                        OknoStatus.AddToStatus("---------------------------------------------------------------------------------------------------", true);
                        // The first block's offsets 0–7 are the BitArray positions of the first
                        // status byte.
                        addStatusLine(OknoStatus, bityStatusu, 0, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 1, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 2, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 3, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 4, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 5, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 6, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 7, offset, StatusText);
                        offset += 1;
                        OknoStatus.AddToStatus("", true);
                        OknoStatus.AddToStatus(lang.getValue(5, 32), true);
                        OknoStatus.AddToStatus("---------------------------------------------------------------------------------------------------", true);
                        // Offsets here continue from 8 to 15. In BitArray these positions hold the
                        // bits of the second status byte.
                        addStatusLine(OknoStatus, bityStatusu, 0, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 1, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 2, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 3, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 4, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 5, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 6, offset, StatusText);
                        offset += 1;
                        addStatusLine(OknoStatus, bityStatusu, 7, offset, StatusText);
                        offset += 1;
                        OknoStatus.AddToStatus("", true);
                        OknoStatus.AddToStatus("---------------------------------------------------------------------------------------------------", true);
                        // The three two-character pairs are shown in reverse order. A remainder
                        // that starts "563412" displays as "12:34:56".
                        OknoStatus.AddToStatus(lang.getValue(5, 37) + ": " + wynik.Substring(4, 2) + ":" + wynik.Substring(2, 2) + ":" + wynik.Substring(0, 2), false);
                        // Characters 6–11 are shown as three pairs in their original order,
                        // separated by "-". Character 12 is never displayed.
                        OknoStatus.AddToStatus("  " +
                            wynik.Substring(6, 2) + "-" +
                            wynik.Substring(8, 2) + "-" +
                            wynik.Substring(10, 2), true);
                        OknoStatus.AddToStatus("", true);
                        // Five characters starting at position 13.
                        OknoStatus.AddToStatus(lang.getValue(5, 38) + ": " + wynik.Substring(13, 5), true);
                        // Three more pairs taken from positions 18–23.
                        OknoStatus.AddToStatus(lang.getValue(5, 39) + ": " + wynik.Substring(18, 2) + "-" + wynik.Substring(20, 2) + "-" + wynik.Substring(22, 2), true);
                        // Everything from position 24 to the end of the reply is shown as one
                        // value.
                        OknoStatus.AddToStatus(lang.getValue(5, 40) + ": " + wynik.Substring(24), true);
                        OknoStatus.ShowDialog();
                    }
                }
                catch (Exception)
                {
                }

            }
        }

        /// <summary>
        /// Requests the extended status and lists 64 flag lines, eight blocks of eight, split under
        /// two headings. Unlike the long status, it has no try/catch, so exceptions from the steps
        /// below are not caught here.
        /// </summary>
        private void btnStatusRozszerzony_Click(object sender, EventArgs e)
        {
            if (notBusy(true))
            {
                string wynik = "";

                CmdBuilder.New();
                CmdBuilder.ESC();
                CmdBuilder.Char('+');
                // The same ESC '+' request as the long status, but with Hex(12) in place of
                // Hex(10).
                CmdBuilder.Hex(12);

                wynik = Odczytaj_zDF(paramType.NormalParam);
                if (wynik != "ERROR")
                {

                    // The whole reply is converted, not just its start. Each character gives eight
                    // bits, so the eight blocks below take up the first eight characters' worth of
                    // positions.
                    Byte[] bajtyStatusu = Encoding.GetEncoding(28591).GetBytes(wynik);

                    //  BitArray zawiera tablice bitów, ale jednakże każdy blok jest "wywrócony" tyłem.
                    //  Najpierw mamy najmniej znaczący bit, potem kolejne.
                    BitArray bityStatusu = new BitArray(bajtyStatusu);
                    // offset runs from 0 to 63 across the eight blocks. Block n uses offsets
                    // 8·(n−1) to 8·n−1, the BitArray positions of reply byte n−1. For example,
                    // block 5 covers offsets 32–39.
                    int offset = 0;
                    StatusText StatusText = new StatusText(lang.Country, StatusText.Type.Rozszerzony);
                    oknoStatus OknoStatus = new oknoStatus(OK);
                    // A wider window than the long status's 356, to fit this variant's text.
                    OknoStatus.Szerokosc = 488;
                    OknoStatus.NazwaOkna = lang.getValue(5, 19);
                    OknoStatus.AddToStatus(lang.getValue(5, 41), true);
                    OknoStatus.AddToStatus("----------------------------------------------------------------------------------------------------------------------------------------------", true);
                    // Each block heading is lang (5, 42) followed by the block number. These
                    // numbers are written directly in each call and are not derived from offset.
                    OknoStatus.AddToStatus(lang.getValue(5, 42) + " 1", true);
                    addStatusLine(OknoStatus, bityStatusu, 0, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 1, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 2, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 3, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 4, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 5, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 6, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 7, offset, StatusText);
                    offset += 1;
                    OknoStatus.AddToStatus(lang.getValue(5, 42) + " 2", true);
                    addStatusLine(OknoStatus, bityStatusu, 0, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 1, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 2, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 3, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 4, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 5, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 6, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 7, offset, StatusText);
                    offset += 1;
                    OknoStatus.AddToStatus(lang.getValue(5, 42) + " 3", true);
                    addStatusLine(OknoStatus, bityStatusu, 0, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 1, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 2, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 3, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 4, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 5, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 6, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 7, offset, StatusText);
                    offset += 1;
                    OknoStatus.AddToStatus(lang.getValue(5, 42) + " 4", true);
                    addStatusLine(OknoStatus, bityStatusu, 0, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 1, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 2, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 3, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 4, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 5, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 6, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 7, offset, StatusText);
                    offset += 1;
                    OknoStatus.AddToStatus("", true);
                    // Blocks 5 to 8 are listed under this second heading, and offset carries on
                    // from 32.
                    OknoStatus.AddToStatus(lang.getValue(5, 72), true);
                    OknoStatus.AddToStatus("----------------------------------------------------------------------------------------------------------------------------------------------", true);
                    OknoStatus.AddToStatus(lang.getValue(5, 42) + " 5", true);
                    addStatusLine(OknoStatus, bityStatusu, 0, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 1, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 2, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 3, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 4, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 5, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 6, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 7, offset, StatusText);
                    offset += 1;
                    OknoStatus.AddToStatus(lang.getValue(5, 42) + " 6", true);
                    addStatusLine(OknoStatus, bityStatusu, 0, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 1, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 2, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 3, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 4, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 5, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 6, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 7, offset, StatusText);
                    offset += 1;
                    OknoStatus.AddToStatus(lang.getValue(5, 42) + " 7", true);
                    addStatusLine(OknoStatus, bityStatusu, 0, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 1, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 2, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 3, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 4, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 5, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 6, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 7, offset, StatusText);
                    offset += 1;
                    OknoStatus.AddToStatus(lang.getValue(5, 42) + " 8", true);
                    addStatusLine(OknoStatus, bityStatusu, 0, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 1, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 2, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 3, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 4, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 5, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 6, offset, StatusText);
                    offset += 1;
                    addStatusLine(OknoStatus, bityStatusu, 7, offset, StatusText);
                    offset += 1;
                    // ToTheTop is called before ShowDialog, so the list opens scrolled to its
                    // first line.
                    OknoStatus.ToTheTop();
                    OknoStatus.ShowDialog();
                }

            }
        }
    }
}
