/*
 * Reads diagnostic, rate, totals, counter and setting data from the printer and shows each result
 * to the user in a dialog or message, as part of the main window. Each button handler starts with
 * a busy check. The query handlers then build a command in the shared CmdBuilder, fetch the reply
 * with Odczytaj_zDF and stop without showing anything when the reply is the exact string "ERROR".
 * Most handlers do this on a worker thread kept in the shared _watek field and return to the
 * window's thread through Invoke or UIThreadMsg; the internal status handler works on the window's
 * thread. The two daily totals buttons share the cmsTots menu, whose click handler picks the
 * parameter for TotDobowy, and the counter and setting buttons first let the user pick a name from
 * a fixed list.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Net.Configuration;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Renci.SshNet;
using Telviro;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Simple_Tool
{
    public partial class GlowneOkno : Form
    {

        #region Diagnostyka

        /// <summary>
        /// Reads the printer's internal status as a bit field and lists every bit with its
        /// description. It shows nine groups of 16 bits, plus a tenth group when
        /// daneDrukarki.IsOnline is set. It runs on the window's thread, so the window waits for
        /// the reply.
        /// </summary>
        private void btnStatusWewnetrzny_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            
            string odp = "";
            // The command is assembled in CmdBuilder as ESC, '+', 'f', starting with New(), before
            // Odczytaj_zDF is called to fetch the reply.
            CmdBuilder.New();
            CmdBuilder.ESC();
            CmdBuilder.Char('+');
            CmdBuilder.Char('f');
            odp = Odczytaj_zDF(paramType.NormalParam);
            // Any reply other than the exact string "ERROR" is decoded; on "ERROR" no window is
            // shown.
            if (odp != "ERROR")
            {

                // Code page 28591 (ISO-8859-1) maps each character code from 0 to 255 to one byte
                // of the same value, so the reply text becomes its raw bytes one for one. For
                // example, a character with code 0xC1 becomes byte 0xC1.
                byte[] b = Encoding.GetEncoding(28591).GetBytes(odp);
                // BitArray numbers bits from the least significant bit of the first byte, so index
                // 0 is bit 0 of byte 0 and index 9 is bit 1 of byte 1. The nine fixed groups read
                // indices 0 to 143, so the reply must hold at least 18 bytes, or 20 when the tenth
                // group is added. A shorter reply makes the BitArray indexer throw
                // ArgumentOutOfRangeException.
                BitArray bity = new BitArray(b);


                // i is the running bit position across all groups. It grows by one after each line
                // and is never reset, so group n covers positions 16*(n-1) to 16*n-1, while the
                // bit argument restarts at 0 in each group.
                int i = 0;
                // The description table depends on lang.Country and on the internal status type.
                // For each line, addStatusLine asks it for the text and, through IsWew, whether
                // the two bytes of each group are swapped.
                StatusText textHandler = new StatusText(lang.Country, StatusText.Type.Wewnetrzny);

                // SDF collects every line, and it is shown only after all groups have been added.
                oknoStatus SDF = new oknoStatus(OK);
                SDF.Szerokosc = 505;
                SDF.NazwaOkna = lang.getValue(5, 19);
                // Each group gets a heading made of the localized label and the group number,
                // followed by a separator line.
                SDF.AddToStatus(lang.getValue(5, 81) +" 1", true);
                SDF.AddToStatus("----------------------------------------------------------------------------------------------------------------------------------------------------", true);
                // The bit argument is the number shown in the line, from 0 to 15, while i is the
                // absolute position. In this first group both are equal, so bit 3 is passed with i
                // = 3.
                addStatusLine(SDF, bity, 0, i, textHandler); i++;
                addStatusLine(SDF, bity, 1, i, textHandler); i++;
                addStatusLine(SDF, bity, 2, i, textHandler); i++;
                addStatusLine(SDF, bity, 3, i, textHandler); i++;
                addStatusLine(SDF, bity, 4, i, textHandler); i++;
                addStatusLine(SDF, bity, 5, i, textHandler); i++;
                addStatusLine(SDF, bity, 6, i, textHandler); i++;
                addStatusLine(SDF, bity, 7, i, textHandler); i++;
                addStatusLine(SDF, bity, 8, i, textHandler); i++;
                addStatusLine(SDF, bity, 9, i, textHandler); i++;
                addStatusLine(SDF, bity, 10, i, textHandler); i++;
                addStatusLine(SDF, bity, 11, i, textHandler); i++;
                addStatusLine(SDF, bity, 12, i, textHandler); i++;
                addStatusLine(SDF, bity, 13, i, textHandler); i++;
                addStatusLine(SDF, bity, 14, i, textHandler); i++;
                addStatusLine(SDF, bity, 15, i, textHandler); i++;

                SDF.AddToStatus("",true);
                SDF.AddToStatus(lang.getValue(5, 81) + " 2", true);
                SDF.AddToStatus("----------------------------------------------------------------------------------------------------------------------------------------------------", true);
                // In the second group the bit numbers run 0 to 15 again while i runs 16 to 31, so
                // this group covers bytes 2 and 3 of the reply.
                addStatusLine(SDF, bity, 0, i, textHandler); i++;
                addStatusLine(SDF, bity, 1, i, textHandler); i++;
                addStatusLine(SDF, bity, 2, i, textHandler); i++;
                addStatusLine(SDF, bity, 3, i, textHandler); i++;
                addStatusLine(SDF, bity, 4, i, textHandler); i++;
                addStatusLine(SDF, bity, 5, i, textHandler); i++;
                addStatusLine(SDF, bity, 6, i, textHandler); i++;
                addStatusLine(SDF, bity, 7, i, textHandler); i++;
                addStatusLine(SDF, bity, 8, i, textHandler); i++;
                addStatusLine(SDF, bity, 9, i, textHandler); i++;
                addStatusLine(SDF, bity, 10, i, textHandler); i++;
                addStatusLine(SDF, bity, 11, i, textHandler); i++;
                addStatusLine(SDF, bity, 12, i, textHandler); i++;
                addStatusLine(SDF, bity, 13, i, textHandler); i++;
                addStatusLine(SDF, bity, 14, i, textHandler); i++;
                addStatusLine(SDF, bity, 15, i, textHandler); i++;
                
                SDF.AddToStatus("",true);
                SDF.AddToStatus(lang.getValue(5, 81) + " 3", true);
                SDF.AddToStatus("----------------------------------------------------------------------------------------------------------------------------------------------------", true);
                // In the third group i runs 32 to 47, which covers bytes 4 and 5.
                addStatusLine(SDF, bity, 0, i, textHandler); i++;
                addStatusLine(SDF, bity, 1, i, textHandler); i++;
                addStatusLine(SDF, bity, 2, i, textHandler); i++;
                addStatusLine(SDF, bity, 3, i, textHandler); i++;
                addStatusLine(SDF, bity, 4, i, textHandler); i++;
                addStatusLine(SDF, bity, 5, i, textHandler); i++;
                addStatusLine(SDF, bity, 6, i, textHandler); i++;
                addStatusLine(SDF, bity, 7, i, textHandler); i++;
                addStatusLine(SDF, bity, 8, i, textHandler); i++;
                addStatusLine(SDF, bity, 9, i, textHandler); i++;
                addStatusLine(SDF, bity, 10, i, textHandler); i++;
                addStatusLine(SDF, bity, 11, i, textHandler); i++;
                addStatusLine(SDF, bity, 12, i, textHandler); i++;
                addStatusLine(SDF, bity, 13, i, textHandler); i++;
                addStatusLine(SDF, bity, 14, i, textHandler); i++;
                addStatusLine(SDF, bity, 15, i, textHandler); i++;

                SDF.AddToStatus("",true);
                SDF.AddToStatus(lang.getValue(5, 81) + " 4", true);
                SDF.AddToStatus("----------------------------------------------------------------------------------------------------------------------------------------------------", true);
                addStatusLine(SDF, bity, 0, i, textHandler); i++;
                addStatusLine(SDF, bity, 1, i, textHandler); i++;
                addStatusLine(SDF, bity, 2, i, textHandler); i++;
                addStatusLine(SDF, bity, 3, i, textHandler); i++;
                addStatusLine(SDF, bity, 4, i, textHandler); i++;
                addStatusLine(SDF, bity, 5, i, textHandler); i++;
                addStatusLine(SDF, bity, 6, i, textHandler); i++;
                addStatusLine(SDF, bity, 7, i, textHandler); i++;
                addStatusLine(SDF, bity, 8, i, textHandler); i++;
                addStatusLine(SDF, bity, 9, i, textHandler); i++;
                addStatusLine(SDF, bity, 10, i, textHandler); i++;
                addStatusLine(SDF, bity, 11, i, textHandler); i++;
                addStatusLine(SDF, bity, 12, i, textHandler); i++;
                addStatusLine(SDF, bity, 13, i, textHandler); i++;
                addStatusLine(SDF, bity, 14, i, textHandler); i++;
                addStatusLine(SDF, bity, 15, i, textHandler); i++;

                SDF.AddToStatus("",true);
                SDF.AddToStatus(lang.getValue(5, 81) + " 5", true);
                SDF.AddToStatus("----------------------------------------------------------------------------------------------------------------------------------------------------", true);
                addStatusLine(SDF, bity, 0, i, textHandler); i++;
                addStatusLine(SDF, bity, 1, i, textHandler); i++;
                addStatusLine(SDF, bity, 2, i, textHandler); i++;
                addStatusLine(SDF, bity, 3, i, textHandler); i++;
                addStatusLine(SDF, bity, 4, i, textHandler); i++;
                addStatusLine(SDF, bity, 5, i, textHandler); i++;
                addStatusLine(SDF, bity, 6, i, textHandler); i++;
                addStatusLine(SDF, bity, 7, i, textHandler); i++;
                addStatusLine(SDF, bity, 8, i, textHandler); i++;
                addStatusLine(SDF, bity, 9, i, textHandler); i++;
                addStatusLine(SDF, bity, 10, i, textHandler); i++;
                addStatusLine(SDF, bity, 11, i, textHandler); i++;
                addStatusLine(SDF, bity, 12, i, textHandler); i++;
                addStatusLine(SDF, bity, 13, i, textHandler); i++;
                addStatusLine(SDF, bity, 14, i, textHandler); i++;
                addStatusLine(SDF, bity, 15, i, textHandler); i++;

                SDF.AddToStatus("",true);
                SDF.AddToStatus(lang.getValue(5, 81) + " 6", true);
                SDF.AddToStatus("----------------------------------------------------------------------------------------------------------------------------------------------------", true);
                addStatusLine(SDF, bity, 0, i, textHandler); i++;
                addStatusLine(SDF, bity, 1, i, textHandler); i++;
                addStatusLine(SDF, bity, 2, i, textHandler); i++;
                addStatusLine(SDF, bity, 3, i, textHandler); i++;
                addStatusLine(SDF, bity, 4, i, textHandler); i++;
                addStatusLine(SDF, bity, 5, i, textHandler); i++;
                addStatusLine(SDF, bity, 6, i, textHandler); i++;
                addStatusLine(SDF, bity, 7, i, textHandler); i++;
                addStatusLine(SDF, bity, 8, i, textHandler); i++;
                addStatusLine(SDF, bity, 9, i, textHandler); i++;
                addStatusLine(SDF, bity, 10, i, textHandler); i++;
                addStatusLine(SDF, bity, 11, i, textHandler); i++;
                addStatusLine(SDF, bity, 12, i, textHandler); i++;
                addStatusLine(SDF, bity, 13, i, textHandler); i++;
                addStatusLine(SDF, bity, 14, i, textHandler); i++;
                addStatusLine(SDF, bity, 15, i, textHandler); i++;

                SDF.AddToStatus("",true);
                SDF.AddToStatus(lang.getValue(5, 81) + " 7", true);
                SDF.AddToStatus("----------------------------------------------------------------------------------------------------------------------------------------------------", true);
                addStatusLine(SDF, bity, 0, i, textHandler); i++;
                addStatusLine(SDF, bity, 1, i, textHandler); i++;
                addStatusLine(SDF, bity, 2, i, textHandler); i++;
                addStatusLine(SDF, bity, 3, i, textHandler); i++;
                addStatusLine(SDF, bity, 4, i, textHandler); i++;
                addStatusLine(SDF, bity, 5, i, textHandler); i++;
                addStatusLine(SDF, bity, 6, i, textHandler); i++;
                addStatusLine(SDF, bity, 7, i, textHandler); i++;
                addStatusLine(SDF, bity, 8, i, textHandler); i++;
                addStatusLine(SDF, bity, 9, i, textHandler); i++;
                addStatusLine(SDF, bity, 10, i, textHandler); i++;
                addStatusLine(SDF, bity, 11, i, textHandler); i++;
                addStatusLine(SDF, bity, 12, i, textHandler); i++;
                addStatusLine(SDF, bity, 13, i, textHandler); i++;
                addStatusLine(SDF, bity, 14, i, textHandler); i++;
                addStatusLine(SDF, bity, 15, i, textHandler); i++;

                SDF.AddToStatus("",true);
                SDF.AddToStatus(lang.getValue(5, 81) + " 8", true);
                SDF.AddToStatus("----------------------------------------------------------------------------------------------------------------------------------------------------", true);
                addStatusLine(SDF, bity, 0, i, textHandler); i++;
                addStatusLine(SDF, bity, 1, i, textHandler); i++;
                addStatusLine(SDF, bity, 2, i, textHandler); i++;
                addStatusLine(SDF, bity, 3, i, textHandler); i++;
                addStatusLine(SDF, bity, 4, i, textHandler); i++;
                addStatusLine(SDF, bity, 5, i, textHandler); i++;
                addStatusLine(SDF, bity, 6, i, textHandler); i++;
                addStatusLine(SDF, bity, 7, i, textHandler); i++;
                addStatusLine(SDF, bity, 8, i, textHandler); i++;
                addStatusLine(SDF, bity, 9, i, textHandler); i++;
                addStatusLine(SDF, bity, 10, i, textHandler); i++;
                addStatusLine(SDF, bity, 11, i, textHandler); i++;
                addStatusLine(SDF, bity, 12, i, textHandler); i++;
                addStatusLine(SDF, bity, 13, i, textHandler); i++;
                addStatusLine(SDF, bity, 14, i, textHandler); i++;
                addStatusLine(SDF, bity, 15, i, textHandler); i++;
                
                SDF.AddToStatus("",true);
                SDF.AddToStatus(lang.getValue(5, 81) + " 9", true);
                SDF.AddToStatus("----------------------------------------------------------------------------------------------------------------------------------------------------", true);
                // In the last fixed group i runs 128 to 143, which covers bytes 16 and 17, the
                // highest bytes read when the printer is not online.
                addStatusLine(SDF, bity, 0, i, textHandler); i++;
                addStatusLine(SDF, bity, 1, i, textHandler); i++;
                addStatusLine(SDF, bity, 2, i, textHandler); i++;
                addStatusLine(SDF, bity, 3, i, textHandler); i++;
                addStatusLine(SDF, bity, 4, i, textHandler); i++;
                addStatusLine(SDF, bity, 5, i, textHandler); i++;
                addStatusLine(SDF, bity, 6, i, textHandler); i++;
                addStatusLine(SDF, bity, 7, i, textHandler); i++;
                addStatusLine(SDF, bity, 8, i, textHandler); i++;
                addStatusLine(SDF, bity, 9, i, textHandler); i++;
                addStatusLine(SDF, bity, 10, i, textHandler); i++;
                addStatusLine(SDF, bity, 11, i, textHandler); i++;
                addStatusLine(SDF, bity, 12, i, textHandler); i++;
                addStatusLine(SDF, bity, 13, i, textHandler); i++;
                addStatusLine(SDF, bity, 14, i, textHandler); i++;
                addStatusLine(SDF, bity, 15, i, textHandler); i++;

                // The tenth group, with i from 144 to 159 (bytes 18 and 19), is added only when
                // daneDrukarki reports the printer online; otherwise those bytes are never read.
                if (daneDrukarki.IsOnline)
                {
                    SDF.AddToStatus("",true);
                    SDF.AddToStatus(lang.getValue(5, 81) + " 10", true);
                    SDF.AddToStatus("----------------------------------------------------------------------------------------------------------------------------------------------------", true);
                    addStatusLine(SDF, bity, 0, i, textHandler); i++;
                    addStatusLine(SDF, bity, 1, i, textHandler); i++;
                    addStatusLine(SDF, bity, 2, i, textHandler); i++;
                    addStatusLine(SDF, bity, 3, i, textHandler); i++;
                    addStatusLine(SDF, bity, 4, i, textHandler); i++;
                    addStatusLine(SDF, bity, 5, i, textHandler); i++;
                    addStatusLine(SDF, bity, 6, i, textHandler); i++;
                    addStatusLine(SDF, bity, 7, i, textHandler); i++;
                    addStatusLine(SDF, bity, 8, i, textHandler); i++;
                    addStatusLine(SDF, bity, 9, i, textHandler); i++;
                    addStatusLine(SDF, bity, 10, i, textHandler); i++;
                    addStatusLine(SDF, bity, 11, i, textHandler); i++;
                    addStatusLine(SDF, bity, 12, i, textHandler); i++;
                    addStatusLine(SDF, bity, 13, i, textHandler); i++;
                    addStatusLine(SDF, bity, 14, i, textHandler); i++;
                    addStatusLine(SDF, bity, 15, i, textHandler); i++;
                }



                SDF.ToTheTop();
                // ShowDialog blocks this handler until the user closes the window.
                SDF.ShowDialog();
            }

        }

        /// <summary>
        /// Sends the "Lx" query on a worker thread and shows the reply as a two-column list of name
        /// and value pairs.
        /// </summary>
        private void btnStatusOnline_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;
            // The worker thread is stored in the shared _watek field, replacing any earlier
            // reference; every handler here reuses this field.
            _watek = new Thread(() =>
            {
                CmdBuilder.BasicCommand("Lx");
                string odp = Odczytaj_zDF(paramType.NormalParam);
                // The reply is a '#'-separated sequence that alternates names and values. For
                // example, "#A#1#B#2#" splits into "", "A", "1", "B", "2" and "", and the empty
                // pieces at the ends are dropped next.
                string[] lista = odp.Split('#');

                // Empty pieces and lone ";" pieces are discarded, so only the names and values
                // remain, in their original order.
                string[] np = lista.Where(s => s != string.Empty && s != ";").ToArray();

                // An odd count means a name without a value, so nothing is shown. An "ERROR" reply
                // also ends here, because it splits into a single piece. An empty list passes this
                // check and opens an empty window.
                if (np.Length != 0 && np.Length % 2 != 0) return;

                // The status window is made and shown on the window's thread, as UIThreadMsg does.
                Invoke(new MethodInvoker(() => {
                oknoStatus SDF = new oknoStatus(OK);
                SDF.NazwaOkna = lang.getValue(5, 252);
                SDF.Width = 400;
                SDF.Height = 200;
                // The loop steps two at a time, pairing np[a] as the name with np[a + 1] as its
                // value; the even count checked above keeps a + 1 in range.
                for (int a = 0; a < np.Length; a += 2)
                {
                    // The name is padded to 10 characters so the values line up; for example, "A"
                    // and "1" give "A" followed by nine spaces and then "1".
                    string str = np[a].PadRight(10) + np[a + 1];
                    SDF.AddToStatus(str, true);
                }
                SDF.ShowDialog();
                }));

            });
            _watek.Start();
        }

        /// <summary>
        /// Reads the printer's time through GetPrinterTime on a worker thread and shows the
        /// returned text in a message, unless the call returned "ERROR".
        /// </summary>
        private void btnStatusCzas_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;
            _watek = new Thread(() =>
            {
                string info = GetPrinterTime();
                if (info == "ERROR") return;
                UIThreadMsg(info);

            });
            _watek.Start();
        }

        /// <summary>
        /// Sends "LN" and lists the rates the printer reports, labelled with letters from A onward.
        /// Each rate is shown as a percentage or as one of two special localized texts.
        /// </summary>
        private void btnStatusStawki_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;
            _watek = new Thread(() =>
            {
                CmdBuilder.BasicCommand("LN");
                string odp = Odczytaj_zDF(paramType.NormalParam);
                if (odp == "ERROR") return;

                Byte il_stawek = 0;
                
                // The first character is the rate count. If it is not a digit, TryParse leaves
                // il_stawek at 0 and no rows are listed.
                byte.TryParse(odp.Substring(0, 1), out il_stawek);
                // The remainder holds one 4-character field per rate, so its length must be a
                // multiple of 4; otherwise nothing is shown.
                odp = odp.Substring(1);
                if (odp.Length % 4 != 0) return;

                // The status window is made and shown on the window's thread, as UIThreadMsg does.
                Invoke(new MethodInvoker(() => {
                oknoStatus SDF = new oknoStatus(OK);
                SDF.NazwaOkna = lang.getValue(5, 250);
                SDF.Width = 200;
                SDF.Height = 200;
                // The loop runs il_stawek - 1 times, so a leading '5' lists rows A to D from the
                // first four fields. A count of 0 or 1 lists no rows.
                for (int i = 0; i < il_stawek - 1; i++)
                {
                    // 65 is the character code of 'A', so i = 0 gives " A" and i = 2 gives " C",
                    // each padded to 10 characters before the value is appended.
                    string str = " " + ((char)(65 + i)).ToString().PadRight(10);
                    // Field i starts at character i * 4; for example, i = 2 reads characters 8 to
                    // 11 of the remainder.
                    var text = odp.Substring(i * 4, 4);
                    switch (text)
                    {
                        // The two fixed patterns "????" and "====" are shown as localized texts
                        // instead of numbers.
                        case "????":
                            str += lang.getValue(4, 55);
                            break;
                        case "====":
                            str += lang.getValue(4, 56);
                            break;
                        default:
                            // Any other field is read as two integer digits and two decimal
                            // digits, so "2300" becomes "23,00%" and "0800" becomes "08,00%".
                            str += text.Insert(2, ",") + '%';
                            break;
                    }
                    SDF.AddToStatus(str, true);
                }
                SDF.ShowDialog();
                }));

            });
            _watek.Start();
        }

        /// <summary>
        /// Shows the printer data already held in daneDrukarki in a window. The worker thread does
        /// no work of its own; it only hands the work back to the window's thread through Invoke.
        /// </summary>
        private void btnStatusDaneDrukarki_Click(object sender, EventArgs e)
        {
            if (notBusy(true) == false) return;

            _watek = new Thread(() =>
            {

                // Everything shown here comes from daneDrukarki, which is already held in memory,
                // so no printer command is sent.
                // The status window is made and shown on the window's thread, as UIThreadMsg does.
                Invoke(new MethodInvoker(() => {
                oknoStatus SDF = new oknoStatus(OK);
                SDF.NazwaOkna = lang.getValue(5, 251);
                SDF.Width = 300;
                SDF.Height = 250;
                SDF.AddToStatus(lang.getValue(5, 248) + " : " + daneDrukarki.ModelDrukarki, true);
                SDF.AddToStatus(lang.getValue(5, 247) + " : " + daneDrukarki.WersjaProgramuKasy, true);
                SDF.AddToStatus(lang.getValue(5, 246) + " : " + daneDrukarki.Build, true);
                SDF.AddToStatus(lang.getValue(5, 245) + " : " + daneDrukarki.Country, true);
                SDF.AddToStatus(lang.getValue(5, 244) + " : " + daneDrukarki.NumerUnikatowy, true);
                SDF.AddToStatus("------------------------------------", true);
                SDF.AddToStatus(lang.getValue(5, 243) + " : " + daneDrukarki.PrinterIP, true);
                SDF.AddToStatus(lang.getValue(5, 242) + " : " + daneDrukarki.PrinterID, true);
                SDF.AddToStatus(lang.getValue(5, 241) + " : " + daneDrukarki.PrinterPaper, true);
                // The font size line is added only when FontSize is not an empty string.
                if (daneDrukarki.FontSize != String.Empty)
                    SDF.AddToStatus(lang.getValue(5, 240) + " : " + daneDrukarki.FontSize, true);

                SDF.ShowDialog();
                }));



            });
            _watek.Start();
        }
        #endregion
        #region StatusText
        /// <summary>
        /// Adds one line for a single status bit to the window. bit is the number shown, bitIndex
        /// is the absolute position used to look up the description, and bInd is the position
        /// actually read from bity. When the description table reports IsWew, the two bytes of each
        /// 16-bit group are swapped: bits 0 to 7 are read 8 positions later and bits 8 to 15 are
        /// read 8 positions earlier. For example, in the second group bit 3 has bitIndex 19 and
        /// reads bity[27], while bit 12 has bitIndex 28 and reads bity[20].
        /// </summary>
        private void addStatusLine(oknoStatus SDF, BitArray bity, int bit, int bitIndex, StatusText Opis)
        {
            int bInd = bitIndex;
            if (Opis.IsWew == true)
            {
                bInd = bit < 8 ? bitIndex +8 : bitIndex - 8;
            }
            // The same bity[bInd] value is passed both as the shown state and to GetOpis. GetOpis
            // itself is looked up by the unswapped bitIndex.
            SDF.AddToStatus(bit, bity[bInd], Opis.GetOpis(bitIndex, bity[bInd]));
        }

        #endregion
        #region Tot

        /// <summary>
        /// Handles a pick in the shared cmsTots menu. The control the menu was opened from decides
        /// which pair of entries applies, and the entry's text is compared with the localized
        /// labels to choose the parameter for TotDobowy.
        /// </summary>
        private void cmsTots_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            
            ContextMenuStrip cms = sender as ContextMenuStrip;
            // SourceControl tells which of the two totals buttons opened the menu, since both of
            // them show cmsTots.
            Control ctrl = cms.SourceControl;
            string opis = e.ClickedItem.Text;

            // From btnTotParagon the two entries give '0' and '1'; from btnTotFVat they give '2'
            // and '3'. Text that matches no label starts no query.
            if (ctrl == btnTotParagon)
            {
                if(opis== lang.getValue(5, 92))
                    TotDobowy('0');
                if (opis == lang.getValue(5, 93))
                    TotDobowy('1');
                return;
            }
            if (ctrl == btnTotFVat)
            {
                if (opis == lang.getValue(5, 94))
                    TotDobowy('2');
                if (opis == lang.getValue(5, 95))
                    TotDobowy('3');
            }

        }

        /// <summary>
        /// Refills cmsTots with the two entries labelled 92 and 93 and opens the menu at the
        /// button. These items must match the labels that cmsTots_ItemClicked compares against.
        /// </summary>
        private void btnTotParagon_Click(object sender, EventArgs e)
        {
            if (Busy(true)) return;
            cmsTots.Items.Clear();
            cmsTots.Items.Add(lang.getValue(5, 92));
            cmsTots.Items.Add(lang.getValue(5, 93));
            CmsShow(btnTotParagon, cmsTots);
            return;
        }

       
        /// <summary>
        /// Sends "LO" with a one-character parameter on a worker thread and shows seven amounts,
        /// one for each rate from A to G. The reply must hold at least 70 characters, ten per
        /// amount.
        /// </summary>
        private void TotDobowy(char cmdParam)
        {
            _watek = new Thread(() =>
            {
                // The command is framed by ESCMFB(true) and ESCMFE, with "LO" and the parameter as
                // its two parameters in between.
                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter("LO");
                CmdBuilder.Parameter(cmdParam);
                CmdBuilder.ESCMFE();

                string odp = Odczytaj_zDF(paramType.NormalParam);
                if (odp == "ERROR") return;

                string stawka_a = "";
                string stawka_b = "";
                string stawka_c = "";
                string stawka_d = "";
                string stawka_e = "";
                string stawka_f = "";
                string stawka_g = "";

                // Each 10-digit field gets a comma before its last two digits, loses its leading
                // zeros and is padded back to at least five characters. For example, "0000012345"
                // becomes "123,45", "0000000005" becomes "00,05" and "0000000000" becomes "00,00".
                stawka_a = odp.Substring(0, 10).Insert(8, ",").TrimStart('0').PadLeft(5, '0');
                // The fields follow one after another: rate B is characters 10 to 19, rate C is 20
                // to 29, and so on up to rate G at 60 to 69.
                stawka_b = odp.Substring(10, 10).Insert(8, ",").TrimStart('0').PadLeft(5, '0');
                stawka_c = odp.Substring(20, 10).Insert(8, ",").TrimStart('0').PadLeft(5, '0');
                stawka_d = odp.Substring(30, 10).Insert(8, ",").TrimStart('0').PadLeft(5, '0');
                stawka_e = odp.Substring(40, 10).Insert(8, ",").TrimStart('0').PadLeft(5, '0');
                stawka_f = odp.Substring(50, 10).Insert(8, ",").TrimStart('0').PadLeft(5, '0');
                stawka_g = odp.Substring(60, 10).Insert(8, ",").TrimStart('0').PadLeft(5, '0');




                // Each line is localized label 27, then the rate letter, then its amount. Every
                // line ends with a newline, including the last one.
                string info = lang.getValue(6, 27) + " A  " + stawka_a + Environment.NewLine 
                    + lang.getValue(6, 27) + " B  " + stawka_b + Environment.NewLine
                    + lang.getValue(6, 27) + " C  " + stawka_c + Environment.NewLine
                    + lang.getValue(6, 27) + " D  " + stawka_d + Environment.NewLine    
                    + lang.getValue(6, 27) + " E  " + stawka_e + Environment.NewLine     
                    + lang.getValue(6, 27) + " F  " + stawka_f + Environment.NewLine      
                    + lang.getValue(6, 27) + " G  " + stawka_g + Environment.NewLine;
                
                UIThreadMsg(info);
               

            });
            _watek.Start();
        }


        /// <summary>
        /// Refills cmsTots with the two entries labelled 94 and 95 and opens the menu at
        /// btnTotFVat; picking one leads to TotDobowy with '2' or '3'.
        /// </summary>
        private void btnTotFVat_Click(object sender, EventArgs e)
        {
            if (Busy(true)) return;
            cmsTots.Items.Clear();
            cmsTots.Items.Add(lang.getValue(5, 94));
            cmsTots.Items.Add(lang.getValue(5, 95));
            CmsShow(btnTotFVat, cmsTots);
            return;
        }

        /// <summary>
        /// Lets the user pick one counter name from a fixed list, then sends "LT" with that name on
        /// a worker thread and shows the reply.
        /// </summary>
        private void btnTotCounter_Click(object sender, EventArgs e)
        {

            if (Busy(true)) return;


            // The names are passed to the printer unchanged as the command parameter. Their order
            // only sets the order shown in the combo box.
            string[] rodzaj_liczaknow = new string[]
            {
                "tra.tot"
                , "tra.tot.v"
                , "tra.tot_diff"
                , "tra.tot_diff.v"
                , "tra.tot_pack"
                , "tra.tot_pack_d"
                , "tra.void"
                , "tra.disc"
                , "tra.uplf"
                , "tra.void.v"
                , "tra.disc.v"
                , "tra.uplf.v"
                , "tra.tot_disc"
                , "tra.tot_uplf"
                , "tra.tot_disc.v"
                , "tra.tot_uplf.v"
                , "tra_n.pay"
                , "tra_n.pay.p"
                , "tra_n.pay_r"
                , "tra_n.pay_r.p"
                , "tra_n.item_ln"
                , "tra_n.void"
                , "tra_n.disc"
                , "tra_n.uplf"
                , "tra_n.void_r"
                , "tra_n.disc_r"
                , "tra_n.uplf_r"
                , "tra_n.tot_disc"
                , "tra_n.tot_uplf"
                , "tra_n.tot_disc_r"
                , "tra_n.tot_uplf_r"
                , "day.tot"
                , "day.tot.v"
                , "day.tot_canc"
                , "day.vat"
                , "day.vat.v"
                , "day.rcpt_tot"
                , "day.rcpt_tot.v"
                , "day.rcpt_tot_canc"
                , "day.rcpt_vat"
                , "day.rcpt_vat.v"
                , "day.inv_tot"
                , "day.inv_tot.v"
                , "day.inv_tot_canc"
                , "day.inv_vat"
                , "day.inv_vat.v"
                , "day.rcpt_pay.p"
                , "day.rcpt_change"
                , "day.rcpt_change.p"
                , "day.rcpt_void"
                , "day.rcpt_disc"
                , "day.rcpt_uplf"
                , "day.rcpt_tot_disc"
                , "day.rcpt_tot_uplf"
                , "day.last_tot"
                , "day.last_rcpt_tot"
                , "day.last_inv_tot"
                , "day_n.rcpt_open"
                , "day_n.rcpt_clos"
                , "day_n.rcpt_canc"
                , "day_n.inv_open"
                , "day_n.inv_clos"
                , "day_n.inv_canc"
                , "day_n.printouts"
                , "day_n.printouts_async"
                , "day_n.printouts_fis"
                , "day_n.printouts_nfis"
                , "day_n.rcpt_itemln"
                , "day_n.rcpt_void"
                , "day_n.rcpt_disc"
                , "day_n.rcpt_uplf"
                , "day_n.rcpt_void_r"
                , "day_n.rcpt_disc_r"
                , "day_n.rcpt_uplf_r"
                , "day_n.rcpt_tot_disc"
                , "day_n.rcpt_tot_uplf"
                , "day_n.rcpt_tot_disc_r"
                , "day_n.rcpt_tot_uplf_r"
                , "grn.tot"
                , "grn.tot.v"
                , "grn.vat"
                , "grn.vat.v"
                , "grn.rcpt_tot"
                , "grn.rcpt_tot.v"
                , "grn.rcpt_vat"
                , "grn.rcpt_vat.v"
                , "grn.inv_tot"
                , "grn.inv_tot.v"
                , "grn.inv_vat"
                , "grn.inv_vat.v"
                , "grn_n.rcpt_open"
                , "grn_n.rcpt_clos"
                , "grn_n.rcpt_canc"
                , "grn_n.inv_open"
                , "grn_n.inv_clos"
                , "grn_n.printouts"
                , "grn_n.printouts_fis"
                , "grn_n.printouts_nfis"
				, "grn_n.fm_vat"
				, "grn_n.fm_head"
				, "grn_n.fm_serv"
				, "grn_n.day_open"
				, "grn_n.day_clos"

            };



            // The dialog has one combo box, input 1, filled with the counter names and starting at
            // the first one, "tra.tot".
            oknoInput ui = new oknoInput(OK, Anuluj);
            ui.NazwaOkna = lang.getValue(5, 97);
            ui.Labels = new string[] { lang.getValue(5, 98) };
            ui.InputCollection = new oknoInput.Type[] { oknoInput.Type.ComboBox };
            ui.SetComboList(1, rodzaj_liczaknow);
            ui.SetComboIndex(1, 0);

            // Closing the dialog with anything other than OK sends no command.
            if (ui.ShowDialog() != DialogResult.OK) return;



            // The thread captures the dialog object and reads the user's choice from it after the
            // dialog has closed.
            _watek = new Thread(() =>
            {
                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter("LT");
                // The chosen name is read back from input 1, the same index that was used to fill
                // the combo box.
                CmdBuilder.Parameter(ui.GetStringParam(1));
                CmdBuilder.ESCMFE();
                // This reply is read with the argument 5 rather than the paramType.NormalParam
                // used by the other queries here.
                string odp = Odczytaj_zDF(5);
                if (odp == "ERROR")
                    return;
                // Each '+' is put at the start of a new line, so values that begin with '+' are
                // shown one per line. For example, "+1+2" becomes a leading newline, then "+1" and
                // "+2" on separate lines.
                UIThreadMsg(odp.Replace("+","\n+"));

            });
            _watek.Start();
        }





        #endregion
        #region Ustawienia

        /// <summary>
        /// Lets the user pick one setting name, then sends "Lc" with that name on a worker thread
        /// and shows the raw reply.
        /// </summary>
        private void btnTotSetting_Click(object sender, EventArgs e)
        {

            if (Busy(true)) return;



            // The index comments give each name's position in the combo box; keep them in step
            // when inserting or removing names.
            string[] Settings = new string[]
            {
                // 0
                "software.debug",
                // 1
                "software.version",
                // 2
                "software.product",
                // 3
                "software.type_id",
                // 4
                "software.hal_id",
                // 5
                "software.hal_ver",
                // 6
                "software.prn_ver",
                // 7
                "software.country",
                // 8
                "software.disp_cust_ver",
                // 9
                "software.disp_oper_ver",
                // 10
                "software.int.build",
                // 11
                "prn.station.rcpt",
                // 12
                "prn.station.jrn",
                // 13
                "prn.station.doc",
                // 14
                "prn.station.check",
                // 15
                "prn.cutter",
                // 16
                "prn.cutter.partial",
                // 17
                "prn.cutter.full",
                // 18
                "prn.cutter.pap_save",
                // 19
                "prn.pap.with_copy",
                // 20
                "prn.pap.spacing",
                // 21
                "prn.barcodes",
                // 22
                "prn.graph",
                // 23
                "prn.graph.max_nmb",
                // 24
                "prn.graph.max_x",
                // 25
                "prn.graph.max_y",
                // 26
                "prn.graph.div_x",
                // 27
                "prn.graph.div_y",
                // 28
                "prn.density",
                // 29
                "prn.used_paper.rcpt",
                // 30
                "hw.cd1",
                // 31
                "hw.cd2",
                // 32
                "hw.audio",
                // 33
                "hw.xtal",
                // 34
                "hw.serial.a",
                // 35
                "hw.serial.a.speed",
                // 36
                "hw.serial.a.parity",
                // 37
                "hw.serial.a.stops",
                // 38
                "hw.fismem.size",
                // 39
                "hw.flashmem.size",
                // 40
                "ej.option",
                // 41
                "ej.always_enabled",
                // 42
                "ej.enable_once",
                // 43
                "ej.blocks",
                // 44
                "ej.memsize",
                // 45
                "tot_max.vat",
                // 46
                "tot_max.group",
                // 47
                "tot_max.payment",
                // 48
                "tot_max.fuel",
                // 49
                "tot_max.cat",
                // 50
                "tot_max.dep",
                // 51
                "limit.header.maxln",
                // 52
                "limit.header.lnmaxlen",
                // 53
                "limit.dtrailer.maxln",
                // 54
                "limit.dtrailer.lnmaxlen",
                // 55
                "limit.strailer.maxln",
                // 56
                "limit.strailer.lnmaxlen",
                // 57
                "limit.wmessage.maxln",
                // 58
                "limit.wmessage.lnmaxlen",
                // 59
                "itemdb.check",
                // 60
                "itemdb.full",
                // 61
                "receipt_buffer_enabled",
                // 62
                "receipt_buffer_min_size",
                // 63
                "receipt_buffer_max_size",
                // 64
                "receipt_buffer_tot_corrections",
                // 65
                "round.amount.d0",
                // 66
                "round.amount.d1",
                // 67
                "round.quantity.d0",
                // 68
                "round.quantity.d1",
                // 69
                "round.price.d0",
                // 70
                "round.price.d1",
                // 71
                "round.total.d0",
                // 72
                "round.total.d1",
                // 73
                "lang.national",
                // 74
                "lang.english",
                // 75
                "lang.other_menu",
                // 76
                "fis.pos_id_req",
                // 77
                "fis.operator_req",
                // 78
                "fis.canc_recpt_time",
                // 79
                "receipt.void",
                // 80
                "receipt.void_r",
                // 81
                "receipt.discount",
                // 82
                "receipt.discount_r",
                // 83
                "receipt.uplift",
                // 84
                "receipt.uplift_r",
                // 85
                "receipt.bonus",
                // 86
                "receipt.bonus_r",
                // 87
                "receipt.empties",
                // 88
                "receipt.empties_r",
                // 89
                "receipt.misc",
                // 90
                "receipt.misc_r",
                // 91
                "receipt.return",
                // 92
                "receipt.return_r",
                // 93
                "receipt.per_void",
                // 94
                "receipt.per_void_r",
                // 95
                "receipt.per_discount",
                // 96
                "receipt.per_discount_r",
                // 97
                "receipt.per_uplift",
                // 98
                "receipt.per_uplift_r",
                // 99
                "receipt.per_bonus",
                // 100
                "receipt.per_bonus_r",
                // 101
                "receipt.per_empties",
                // 102
                "receipt.per_empties_r",
                // 103
                "receipt.per_misc",
                // 104
                "receipt.per_misc_r",
                // 105
                "receipt.per_return",
                // 106
                "receipt.per_return_r",
                // 107
                "receipt.tot_disc",
                // 108
                "receipt.tot_disc_r",
                // 109
                "receipt.tot_per_disc",
                // 110
                "receipt.tot_per_disc_r",
                // 111
                "receipt.tot_uplf",
                // 112
                "receipt.tot_uplf_r",
                // 113
                "receipt.tot_per_uplf",
                // 114
                "receipt.tot_per_uplf_r",
                // 115
                "receipt.total_zero",
                // 116
                "invoice.void",
                // 117
                "invoice.void_r",
                // 118
                "invoice.discount",
                // 119
                "invoice.discount_r",
                // 120
                "invoice.uplift",
                // 121
                "invoice.uplift_r",
                // 122
                "invoice.bonus",
                // 123
                "invoice.bonus_r",
                // 124
                "invoice.empties",
                // 125
                "invoice.empties_r",
                // 126
                "invoice.misc",
                // 127
                "invoice.misc_r",
                // 128
                "invoice.return",
                // 129
                "invoice.return_r",
                // 130
                "invoice.per_void",
                // 131
                "invoice.per_void_r",
                // 132
                "invoice.per_discount",
                // 133
                "invoice.per_discount_r",
                // 134
                "invoice.per_uplift",
                // 135
                "invoice.per_uplift_r",
                // 136
                "invoice.per_bonus",
                // 137
                "invoice.per_bonus_r",
                // 138
                "invoice.per_empties",
                // 139
                "invoice.per_empties_r",
                // 140
                "invoice.per_misc",
                // 141
                "invoice.per_misc_r",
                // 142
                "invoice.per_return",
                // 143
                "invoice.per_return_r",
                // 144
                "invoice.tot_disc",
                // 145
                "invoice.tot_disc_r",
                // 146
                "invoice.tot_per_disc",
                // 147
                "invoice.tot_per_disc_r",
                // 148
                "invoice.tot_uplf",
                // 149
                "invoice.tot_uplf_r",
                // 150
                "invoice.tot_per_uplf",
                // 151
                "invoice.tot_per_uplf_r",
                // 152
                "invoice.total_zero",
                // 153
                "refund.void",
                // 154
                "refund.void_r",
                // 155
                "refund.discount",
                // 156
                "refund.discount_r",
                // 157
                "refund.uplift",
                // 158
                "refund.uplift_r",
                // 159
                "refund.bonus",
                // 160
                "refund.bonus_r",
                // 161
                "refund.empties",
                // 162
                "refund.empties_r",
                // 163
                "refund.misc",
                // 164
                "refund.misc_r",
                // 165
                "refund.return",
                // 166
                "refund.return_r",
                // 167
                "refund.per_void",
                // 168
                "refund.per_void_r",
                // 169
                "refund.per_discount",
                // 170
                "refund.per_discount_r",
                // 171
                "refund.per_uplift",
                // 172
                "refund.per_uplift_r",
                // 173
                "refund.per_bonus",
                // 174
                "refund.per_bonus_r",
                // 175
                "refund.per_empties",
                // 176
                "refund.per_empties_r",
                // 177
                "refund.per_misc",
                // 178
                "refund.per_misc_r",
                // 179
                "refund.per_return",
                // 180
                "refund.per_return_r",
                // 181
                "refund.tot_disc",
                // 182
                "refund.tot_disc_r",
                // 183
                "refund.tot_per_disc",
                // 184
                "refund.tot_per_disc_r",
                // 185
                "refund.tot_uplf",
                // 186
                "refund.tot_uplf_r",
                // 187
                "refund.tot_per_uplf",
                // 188
                "refund.tot_per_uplf_r",
                // 189
                "refund.total_zero",
                // 190
                "net.ip",
                // 191
                "net.gateway",
                // 192
                "net.mac"
            };


            // One combo box, input 1, lists all the setting names with the first one selected.
            // SetNarrow(140) is applied before the dialog opens.
            oknoInput ui = new oknoInput(OK, Anuluj);
            ui.NazwaOkna = lang.getValue(5, 99);
            ui.Labels = new string[] { lang.getValue(5, 100) };
            ui.InputCollection = new oknoInput.Type[] { oknoInput.Type.ComboBox };
            ui.SetComboList(1, Settings);
            ui.SetComboIndex(1, 0); 
            ui.SetNarrow(140);

            // Only OK continues to the query; any other result sends nothing.
            if (ui.ShowDialog() != DialogResult.OK) return;



            _watek = new Thread(() =>
            {
                // The framing matches the counter query: ESCMFB(true), then "Lc", then the chosen
                // name, then ESCMFE.
                CmdBuilder.ESCMFB(true);
                CmdBuilder.Parameter("Lc");
                CmdBuilder.Parameter(ui.GetStringParam(1));
                CmdBuilder.ESCMFE();

                string odp = Odczytaj_zDF(paramType.NormalParam);
                if (odp == "ERROR") return;
                // The reply is shown unchanged, unlike the counter query, which splits its reply
                // at each '+'.
                UIThreadMsg(odp);

            });
            _watek.Start();
        }
        #endregion
    }
}
