/*
 * Handles the service tab of the main window by sending service commands to the connected printer.
 * Most handlers stop when the busy guard refuses, fill a dialog with values remembered by key,
 * build a command in the shared CmdBuilder, send it or read its reply, and then save the entered
 * values for next time. The status helpers read one binary reply and test single bits of it. RunIn
 * plays .in scripts line by line on a worker thread, turning some keywords into commands or waits,
 * and InError halts it by setting inForceStop. SpecialUser only restyles the form for certain
 * access flags.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Security.Policy;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

using Simple_Tool.Properties;
using Telviro;
using Telviro.InTool;

using Renci.SshNet;





namespace Simple_Tool
{

    public partial class GlowneOkno : Form
    {
        #region Special User

        /// <summary>
        /// Applies cosmetic changes for three special-user access flags, checked in order so that
        /// at most one branch runs. Each branch also depends on AccessLevel.KeySwitch, and the
        /// third runs only while the service tab is the selected tab.
        /// </summary>
        private void SpecialUser()
        {
            // With KeySwitch off, the service group gets a background image and each of its direct
            // child controls turns pink. With KeySwitch on, only the control colours go back to
            // light grey (225,225,225), and any background image set earlier stays in place.
            if (AccessLevel.SpecialUserAEllefen)
            {
                if (AccessLevel.KeySwitch == false)
                {
                    grpSerwis.BackgroundImage = Resources.ST_Adam_mlp;

                    foreach (Control _ctrl in grpSerwis.Controls)
                    {
                        _ctrl.BackColor = Color.HotPink;
                    }
                }
                else
                {
                    foreach (Control _ctrl in grpSerwis.Controls)
                    {
                        _ctrl.BackColor = Color.FromArgb(255, 225, 225, 225);
                    }
                }
            }
            else if (AccessLevel.SpecialUserDPeltetro && AccessLevel.KeySwitch == false)
            {
                // The extra button is looked up by name first, so repeated calls reuse the button
                // created earlier instead of adding another. In both cases the aligner positions
                // it again.
                var _aligner = new ButtonAligment(6, 28);
                Button _btnFrytki;

                if (grpSerwis.Controls.ContainsKey("btnFrytki"))
                    _btnFrytki = grpSerwis.Controls.Find("btnFrytki", false)[0] as Button;
                else
                {
                    _btnFrytki = new Button();

                    _btnFrytki.Name = "btnFrytki";
                    _btnFrytki.Text = lang.IsPL ? "Frytki" : "French Fries";
                    // The click handler passes a web address to Process.Start, which hands it to
                    // the shell.
                    _btnFrytki.Click += (obj, eArgs) => { Process.Start("https://www.pyszne.pl/frytkarz-kilinskiego#kategoria_Frytki"); };

                    grpSerwis.Controls.Add(_btnFrytki);
                }

                _aligner.AlignButton(_btnFrytki, 6, 0);
            }
            else if (AccessLevel.SpecialUserACebula && tabControl.SelectedTab == tabPage_serwis)
            {
                Color _bgColour;

                // With KeySwitch on, each call picks a new random colour from all KnownColor
                // values. With it off, the standard Control colour is restored.
                if (AccessLevel.KeySwitch)
                {
                    var _prng = new Random();
                    var _clrs = (KnownColor[])Enum.GetValues(typeof(KnownColor));
                    var _clr = _clrs[_prng.Next(_clrs.Length)];
                    _bgColour = Color.FromKnownColor(_clr);
                }
                else
                    _bgColour = Color.FromKnownColor(KnownColor.Control);

                BackColor = _bgColour;
                // The chosen colour goes to the form, its direct controls and every tab page of
                // tabControl.
                foreach (Control _ctrl in Controls)
                {
                    _ctrl.BackColor = _bgColour;
                }

                foreach (TabPage _tab in tabControl.TabPages)
                {
                    _tab.BackColor = _bgColour;
                }



            }

        }

        #endregion

        #region Odblokuj FM
        /// <summary>
        /// Reads the reply to "Kg" first and stops if that reply is "ERROR". Only then does it
        /// request the ESC + s binary reply, feed it to FM_Keygen and send "Km" followed by the
        /// computed key. A null binary reply ends the handler without sending anything.
        /// </summary>
        private void btnSerwisOdblokowanieFiskMem_Click(object sender, EventArgs e)
        {
            if (Busy())
                return;

            string _odp = "";
            CmdBuilder.BasicCommand("Kg");
            _odp = Odczytaj_zDF(paramType.NormalParam);
            if (_odp != "ERROR")
            {
                // The builder is reset with New before the ESC sequence is assembled, because this
                // command is built from several calls rather than one BasicCommand.
                CmdBuilder.New();
                CmdBuilder.ESC();
                CmdBuilder.Char('+');
                CmdBuilder.Char('s');
                byte[] _bin = OdczytajBin_zDF(paramType.NormalParam);
                if (_bin != null)
                {
                    var tmp = new FM_Keygen(_bin);
                    CmdBuilder.BasicCommand("Km" + tmp.Key);
                    wyslijDoDF();
                }
            }
        }
        #endregion

        #region Data czas
        /// <summary>
        /// Reads the printer clock, shows it in the dialog title and sends the chosen values as "I"
        /// + seconds,minutes,hours;day,month,year, each padded to at least two digits with D2. For
        /// example, 5 s, 7 min, 9 h on day 3 of month 4 with Rok 24 gives "I05,07,09;03,04,24". D2
        /// only pads and never truncates, so a Rok of 2024 would go out as four digits.
        /// </summary>
        private void btnSerwisDataCzas_Click(object sender, EventArgs e)
        {
            if (Busy())
                return;

            string _kraj = daneDrukarki.Country;
            string _zegarDF = GetPrinterTime();

            var _okno = new OKNO_DATACZAS(OK, Anuluj)
            {
                LabelData = lang.getValue(6, 20),
                LabelGodzina = lang.getValue(6, 21),
                ZegarDF = _zegarDF,
                NazwaOkna = lang.getValue(6, 19) + _zegarDF
            };

            // Aktualizuj_Elementy_Okna is called after every property has been assigned and before
            // ShowDialog, the same order the other dialogs here use.
            _okno.Aktualizuj_Elementy_Okna();
            DialogResult _wynik = _okno.ShowDialog();

            if (_wynik == DialogResult.OK)
            {
                CmdBuilder.BasicCommand(
                    $"I"+
                    $"{_okno.Sekunda:D2},{_okno.Minuta:D2},{_okno.Godzina:D2};" +
                    $"{_okno.Dzien:D2},{_okno.Miesiac:D2},{_okno.Rok:D2}");

                wyslijDoDF();
            }
        }
        #endregion

        #region Odblokuj RAM
        /// <summary>
        /// Sends the bare "Kv" command when the notBusy guard allows it. No dialog is shown and no
        /// reply is read here.
        /// </summary>
        private void btnSerwisOdblokowanieRAM_Click(object sender, EventArgs e)
        {
            if (notBusy())
            {
                CmdBuilder.BasicCommand("Kv");
                wyslijDoDF();
            }
        }
        #endregion

        #region Nagłówek
        /// <summary>
        /// Edits the printer header. The current header from serwisNaglowek goes to the dialog,
        /// together with up to _maxLnNaglowka lines remembered under keys SerwisNaglowek0,
        /// SerwisNaglowek1 and so on. The remembered lines are loaded only when the key ending in 0
        /// exists.
        /// </summary>
        private void btnSerwisNaglowek_Click(object sender, EventArgs e)
        {
            if (notBusy())
            {
                string[] _naglowekDF = this.serwisNaglowek();
                string kluczPoprzednich = "SerwisNaglowek";
                const int _maxLinii = 4;

                OKNO_NAGLOWEK _okno =
                    new OKNO_NAGLOWEK(_maxLnNaglowka, _maxDlNaglowka, OK, Anuluj, _langID);
                
                // The dialog title and the read-button caption come from different language
                // entries depending on whether the printer reports itself online.
                if (daneDrukarki.IsOnline)
                {
                    _okno.NazwaOkna = lang.getValue(6, 110);
                    _okno.Odczytaj = lang.getValue(6, 111);
                }
                else
                {
                    _okno.NazwaOkna = lang.getValue(6, 22);
                    _okno.Odczytaj = lang.getValue(2, 14);
                }
                _okno.Zapisz = lang.getValue(1, 39);
                _okno.Laduj = lang.getValue(1, 38);
                _okno.Centruj = lang.getValue(2, 137); //Wyśrodkuj
                _okno.ErrorMsg1 = lang.getValue(1, 27);
                _okno.ErrorMsg2 = lang.getValue(1, 18);
                _okno.ErrorMsg3 = lang.getValue(1, 28);
                _okno.MaxZnakow = _maxDlNaglowka;
                _okno.NaglowekDF = _naglowekDF;
                _okno.onlineDF = daneDrukarki.IsOnline;
                int i;

                /////////////////
                // Previous values
                if (PreviousExists(kluczPoprzednich + 0))
                {
                    string[] __prev = new string[_maxLnNaglowka];
                    for (i = 0; i < _maxLnNaglowka; i++)
                    {
                        __prev[i] = PreviousValue(kluczPoprzednich + i, "");
                    }
                    _okno.Poprzedni = __prev;
                }

                _okno.Aktualizuj_Elementy_Okna();
                DialogResult _wynik = _okno.ShowDialog();

                if (_wynik == DialogResult.OK)
                {
                    #region Spacjuj
                    for (int bs = 0; bs < _maxLinii; bs++)
                    {
                        for (int j = 0; j < _maxLnNaglowka; j++)
                        {
                            if (j < _maxLnNaglowka - 2 && _okno.Naglowek[j] == "")
                            {
                                if ((_okno.Naglowek[j + 1] != "") || (_okno.Naglowek[j + 2] != ""))
                                {
                                    _okno.Naglowek[j] = " ";
                                }
                            }
                        }
                    }
                    #endregion

                    #region Build command
                    CmdBuilder.ESCMFB(true);
                    CmdBuilder.Char('h');
                    for (i = 0; i < _maxLnNaglowka; i++)
                    {
                        if (i == 0)
                            CmdBuilder.Parameter(_okno.Naglowek[i]);
                        else
                            if (_okno.Naglowek[i] != string.Empty) // jeżeli pierwsza lin jest pusta, mamy puste opcje
                            CmdBuilder.LF(_okno.Naglowek[i]);
                    }
                    CmdBuilder.ESCMFE();
                    #endregion

                    // The values saved after sending are the dialog's Poprzedni entries, not the
                    // lines that were sent. They go under the same numbered keys that were loaded
                    // above.
                    wyslijDoDF();

                    /////////////////
                    // Previous save
                    for (i = 0; i < _maxLnNaglowka; i++)
                    {
                        PreviousSave(_okno.Poprzedni[i], kluczPoprzednich + i);
                    }
                }
            }
        }

        /// <summary>
        /// Sends "Ln" and splits the reply at each '\n' into header lines. On an "ERROR" reply the
        /// result is a one-element array whose single entry is null.
        /// </summary>
        private string[] serwisNaglowek()
        {
            string[] linie = new string[1];
            CmdBuilder.BasicCommand("Ln");
            string _odp = Odczytaj_zDF(paramType.NormalParam);
            if (_odp != "ERROR")
            {
                linie = _odp.Split('\n');
            }

            return linie;
        }
        #endregion

        #region Kod dostępu i operatora
        /// <summary>
        /// Sets the terminal and operator codes. Fields 1 and 2 start from built-in defaults,
        /// remembered values replace those defaults when present, and the two fields are sent
        /// joined with no separator, so "001" and "XY" give "J001XY". Nothing is sent or saved
        /// unless the dialog is confirmed.
        /// </summary>
        private void btnSerwisKodTerminala_Click(object sender, EventArgs e)
        {
            if (Busy())
                return;

            string serwisTerm = "SerwisTerm";
            string serwisOp = "SerwisOp";

            var _okno = new oknoInput(OK, Anuluj) { NazwaOkna = lang.getValue(6, 23) };
            _okno.Labels = new[] { lang.getValue(6, 24), lang.getValue(6, 25) };
            _okno.InputCollection = new[] { oknoInput.Type.txt, oknoInput.Type.txt };
            _okno.SetInputText(2, "Jan Kowalski");
            _okno.SetInputText(1, "001");

            // Previous values
            if (PreviousExists(serwisOp))
            {
                _okno.SetInputText(2, PreviousValue(serwisOp, ""));
            }
            if (PreviousExists(serwisTerm))
            {
                _okno.SetInputText(1, PreviousValue(serwisTerm, ""));
            }

            if (_okno.ShowDialog() != DialogResult.OK) return;

            CmdBuilder.BasicCommand("J" + _okno.GetStringParam(1) + _okno.GetStringParam(2));
            wyslijDoDF();

            // Previous save
            PreviousSave(_okno.GetStringParam(1), serwisTerm);
            PreviousSave(_okno.GetStringParam(2), serwisOp);
        }
        #endregion

        #region Rozkaz
        /// <summary>
        /// Sends a command typed by the user and keeps a history of 20 entries in _listaRozkazow,
        /// newest first. The array is created on first use with 20 null entries, before the busy
        /// check, so it exists even when the handler returns early.
        /// </summary>
        private void btnSerwisSwobodnyRozkaz_Click(object sender, EventArgs e)
        {
            if (_listaRozkazow == null)
                _listaRozkazow = new string[20];

            if (Busy())
                return;

            var _okno = new OKNO_ROZKAZ(OK, Anuluj, lang.getValue(6, 44), AccessLevel.IsRnD)
            {
                Error = lang.getValue(6, 43),
                ListaRozkazow = _listaRozkazow
            };

            // The dialog starts with the newest history entry unless that entry is an empty
            // string.
            if (_listaRozkazow[0] != "")
                _okno.Rozkaz = _listaRozkazow[0];

            _okno.Aktualizuj_Elementy_Okna();

            if (_okno.ShowDialog() != DialogResult.OK) return;

            // Every "0x" in the typed text is sent as "=0x", so "AB0x1B" goes out as "AB=0x1B".
            // The history keeps the text as typed.
            wyslijDoDF(_okno.Rozkaz.Replace("0x","=0x"));

            // An entry equal to the new command is removed (List.Remove drops only its first
            // occurrence), the command is inserted at the front, and the list is padded with empty
            // strings up to 20 before going to Program.SubArray with 0 and 20. For example,
            // entering "B" into a history "A","B","C" gives "B","A","C".
            List<string> _lista = new List<string>();
            _lista.AddRange(_listaRozkazow);

            if (_lista.Contains(_okno.Rozkaz))
            {
                _lista.Remove(_okno.Rozkaz);
            }
            _lista.Insert(0, _okno.Rozkaz);
            if (_lista.Count < 20)
            {
                _lista.AddRange(Enumerable.Repeat(string.Empty, 20-_lista.Count));
            }
            _listaRozkazow = Program.SubArray((_lista).ToArray(), 0, 20);
        }
        #endregion

        #region Fiskalizacja
        /// <summary>
        /// The NIP dialog is shown only when GetStatusZworki returns true. Otherwise a message is
        /// shown and _wynik stays Cancel, so nothing is sent.
        /// </summary>
        private void btnSerwisFiskalizacjaOld_Click(object sender, EventArgs e)
        {
            if (Busy())
                return;

            var _okno = new oknoInput(OK, Anuluj) { NazwaOkna = "Podaj NIP" };
            _okno.Labels = new[] { "NIP :" };
            _okno.InputCollection = new[] { oknoInput.Type.txt };

            var _wynik = DialogResult.Cancel;
            bool _zworka = GetStatusZworki();
            if (!_zworka)
            {
                UIThreadMsg(lang.getValue(1, 40));
            }
            if (_zworka) _wynik = _okno.ShowDialog();
            



            // Wykonanie polecenia
            if (_wynik == DialogResult.OK)
            {
                // The "Kf" + NIP command is built before the busy check. Its bytes are taken on
                // this thread, CommandNot64 for an RS protocol and Command otherwise, before the
                // worker starts. The worker reads the reply and, unless it is "ERROR", stores the
                // NIP and today's date in daneDrukarki.
                CmdBuilder.BasicCommand("Kf" + _okno.GetStringParam(1));
                // Przyjęty NIP trafia do raportu przeglądu technicznego (CreateIN), jak po fiskalizacji online.
                if (!notBusy(true)) return;
                string _nip = _okno.GetStringParam(1);
                byte[] _rozkaz = Protocol.IsRS ? CmdBuilder.CommandNot64 : CmdBuilder.Command;
                _watek = new Thread(() => { if (Odczytaj_zDF(_rozkaz) != "ERROR") { daneDrukarki.NumerNIP = _nip; daneDrukarki.DataFiskalizacji = DateTime.Today; } });
                _watek.Start();
            }
        }

        /// <summary>
        /// Sends ESC + f and turns the binary reply into a BitArray, whose bit k is bit k % 8
        /// (least significant first) of byte k / 8. Returns true when bit 10 or bit 11 is set, that
        /// is byte 1 masked with 0x04 or 0x08. A null reply gives false.
        /// </summary>
        private bool GetStatusZworki()
        {
            CmdBuilder.New();
            CmdBuilder.ESC();
            CmdBuilder.Char('+');
            CmdBuilder.Char('f');

            byte[] bin = OdczytajBin_zDF(paramType.NormalParam);

            if (bin != null)
            {
                var x = new BitArray(bin);
                return (x[11] || x[10]);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the same request as GetStatusZworki and returns bit 16, the lowest bit of byte 2
        /// (mask 0x01). A missing binary reply gives false.
        /// </summary>
        private bool GetStatusReadOnly()
        {
            CmdBuilder.New();
            CmdBuilder.ESC();
            CmdBuilder.Char('+');
            CmdBuilder.Char('f');

            byte[] bin = OdczytajBin_zDF(paramType.NormalParam);

            if (bin != null)
            {
                var x = new BitArray(bin);
                return x[16];
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the status request with "+f" as one parameter and returns bit 11 (byte 1, mask
        /// 0x08). Error is always assigned: entry (1,21) with colons removed when the bit is set or
        /// the reply is null, and entry (1,40) when the bit is clear.
        /// </summary>
        private bool GetStatusFiscalReady(out string Error)
        {
            CmdBuilder.New();
            CmdBuilder.ESC();
            CmdBuilder.Parameter("+f");
            
            byte[] bin = OdczytajBin_zDF(paramType.NormalParam);

            if (bin != null)
            {
                var x = new BitArray(bin);
                if(x[11])
                    Error = lang.getValue(1, 21).Replace(":", "");
                else
                    Error = lang.getValue(1, 40);
                return x[11];
            }
            else
            {
                Error = lang.getValue(1, 21).Replace(":", "");
                return false;
            }
        }

        /// <summary>
        /// Returns true when bit 135 (byte 16, mask 0x80) or bit 21 (byte 2, mask 0x20) is clear.
        /// It returns false only when both bits are set or no reply arrives. Reading bit 135 needs
        /// a reply of at least 17 bytes.
        /// </summary>
        private bool GetStatusKeyLoadOK()
        {
            CmdBuilder.New();
            CmdBuilder.ESC();
            CmdBuilder.Char('+');
            CmdBuilder.Char('f');

            byte[] bin = OdczytajBin_zDF(paramType.NormalParam);
            
            if (bin != null)
            {
                var x = new BitArray(bin);
                return !x[135] || !x[21];
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region CFP2
        /// <summary>
        /// Opens the CFP2 window modally with both constructor flags false. No busy check is made
        /// first.
        /// </summary>
        private void btnSerwisCFP2_Click(object sender, EventArgs e)
        {
            Simple_Tool.CFP2.CFPWindow X = new Simple_Tool.CFP2.CFPWindow(false,false);

            X.ShowDialog();
        }
        #endregion

        #region IN FPC
        /// <summary>
        /// Runs one or more selected .in scripts on a worker thread. Holding exactly Control with
        /// no other modifier when the button is clicked asks for a repeat count. The key state is
        /// read at the start because ModifierKeys reports the keys held at the moment it is read.
        /// </summary>
        private void btnSerwisFpcIN_Click(object sender, EventArgs e)
        {
            if (notBusy())
            {
                var _wcisnietyCtrl = false;
                if (ModifierKeys == Keys.Control)
                    _wcisnietyCtrl = true;

                int loopMax =1;

                const string prevKey = "InPathPrevious";
                OpenFileDialog opf = new OpenFileDialog();
                opf.Filter = "Plik IN| *.in;*.IN";
                opf.Multiselect = true;
                opf.FileName = PreviousValue(prevKey, "");


                if (opf.ShowDialog() == DialogResult.OK)
                {
                    if (_wcisnietyCtrl)
                    {
                        var okno = new oknoInput(OK, Anuluj) { NazwaOkna = lang.getValue(6, 140) };
                        okno.Labels = new[] { string.Empty };
                        okno.InputCollection = new[] { oknoInput.Type.txt };

                        var rct = okno.ShowDialog();

                        if (rct == DialogResult.OK)
                        {
                            // A non-numeric entry makes TryParse set loopMax to 0, so the worker
                            // runs no script at all. Without Control, or when this dialog is
                            // cancelled, the count stays 1.
                            int.TryParse(okno.GetStringParam(1), out loopMax);
                        }
                    }

                    // Previous save
                    PreviousSave(opf.FileName, prevKey);


                    // The worker runs every selected file in order, loopMax times over. RunIn
                    // clears inForceStop when a script starts and InError sets it, so a failure in
                    // one file stops both the remaining files and the remaining repetitions.
                    _watek = new Thread(() =>
                    {
                        for (int i = 0; i < loopMax; i++)
                        {
                            for (var idx = 0; idx < opf.FileNames.Length; idx++)
                            {
                                RunIn(opf.FileNames[idx]);
                                if (inForceStop)
                                    break;
                            }
                            if (inForceStop)
                                break;
                        }
                    });
                    _watek.Start();
                }
            }
        }

        /// <summary>
        /// Builds script lines for a test run of the given type. Each type except the inspection
        /// report ends with a *LOOP line naming its section and the count, so loops = 5 gives
        /// "*LOOP [Receipt] 5". The receipt and invoice types start with *GLOBALWAIT 250 and loop
        /// their [Item] section 3 times. Any other type returns an empty array.
        /// </summary>
        private string[] CreateIN(int loops, inGenType typ)
        {
            var list = new List<string>();
            switch (typ)
            {
                case inGenType.Paragon:
                    {
                        list.Add("*GLOBALWAIT 250");
                        list.Add(@"[Receipt]");
                        list.Add(@"C"); // Otwarcie paragonu
                        list.Add(@"[Item]");
                        list.Add(@"*TOWAR"); //Pozycja paragonu
                        list.Add(@"*LOOP [Item] 3"); // 3 Losowe pozycje
                        list.Add(@"*SUMM"); // Subtotal
                        list.Add(@"E"); //Zapłata całą sumą
                        list.Add("*LOOP [Receipt] " + loops); 
                    }
                    break;
                // Differs from Paragon only in ending each receipt with the void line instead of
                // *SUMM and E.
                case inGenType.ParagonAnulowany:
                    {
                        list.Add("*GLOBALWAIT 250");
                        list.Add("[Receipt]");
                        list.Add("C");
                        list.Add("[Item]");
                        list.Add("*TOWAR");
                        list.Add("*LOOP [Item] 3");
                        list.Add("T ESC MFB1 c"); // Blind Void
                        list.Add("*LOOP [Receipt] " + loops);
                    }
                    break;
                case inGenType.Faktura:
                    {
                        list.Add("*GLOBALWAIT 250");
                        list.Add(@"*{Rand;1000;9000;fvNo}");
                        list.Add(@"[Invoice]");
                        list.Add("CFV/{fvNo;++;10;1}"); // Tworzenie noego nr dokumentu
                        list.Add(@"j111-22-33-444"); // NIP wystawcy
                        list.Add(@"iLanmezo-Telviro ~ Sp. ~ z ~ o.o. LF ul.Przykladowa ~ 1 LF 00-000 ~ Miasto LF  LF  LF  LF");
                        list.Add(@"[Item]");
                        list.Add("*TOWAR");
                        list.Add("*LOOP [Item] 3");
                        list.Add("*SUMM");
                        list.Add("E");
                        list.Add("*LOOP [Invoice] " + loops);
                    }
                    break;
                // Differs from Faktura only in ending each invoice with the void line instead of
                // *SUMM and E.
                case inGenType.FakturaAnulowana:
                    {
                        list.Add("*GLOBALWAIT 250");
                        list.Add("*{Rand;1000;9000;fvNo}");
                        list.Add("[Invoice]");
                        list.Add("CFV/{fvNo;++;10;1}"); // Tworzenie noego nr dokumentu
                        list.Add(@"j111-22-33-444"); // NIP wystawcy
                        list.Add(@"iLanmezo-Telviro ~ Sp. ~ z ~ o.o. LF ul.Przykladowa ~ 1 LF 00-000 ~ Miasto LF  LF  LF  LF");
                        list.Add(@"[Item]");
                        list.Add("*TOWAR");
                        list.Add("*LOOP [Item] 3");
                        list.Add("T ESC MFB1 c");
                        list.Add("*LOOP [Invoice] " + loops);
                    }
                    break;
                case inGenType.Dobowy:
                    {
                        list.Add("[DailyReport]");
                        list.Add("B");
                        list.Add("*LOOP [DailyReport] " + loops);
                    }
                    break;
                // Differs from Dobowy only in sending "B LF c" instead of "B".
                case inGenType.DobowyBezDruku:
                    {
                        list.Add("[DailyReport]");
                        list.Add("B LF c");
                        list.Add("*LOOP [DailyReport] " + loops);
                    }
                    break;
                // The inspection report is built once from daneDrukarki and ignores loops. Spaces
                // inside printed text are written as ~, and Replace applies the same rule to the
                // model name. The evidence number line appears only when that number is not empty.
                // With an empty NIP the report prints "Niefiskalna" in place of the NIP and
                // fiscalisation date lines.
                case inGenType.RaportPrzegladuTechnicznego:
                    {
                        list.Add("Z5001");
                        list.Add(@"Z505B\B1\J1RAPORT~OBOWIĄZKOWEGO~PRZEGLĄDU~TECHNICZNEGO");
                        list.Add("Z5002");
                        list.Add(@"Z505BWersja~programu~kasy:~" + daneDrukarki.WersjaProgramuKasy);
                        list.Add(@"Z505BNumer~Unikatowy:~" + daneDrukarki.NumerUnikatowy);
                        list.Add(@"Z505BTyp:~" + daneDrukarki.ModelDrukarki.Replace(' ', '~'));
                        if (daneDrukarki.NumerEwidencyjny != string.Empty) list.Add(@"Z505BNumer~Ewidencyjny:~" + daneDrukarki.NumerEwidencyjny);
                        if (daneDrukarki.NumerNIP != string.Empty)
                        {
                            list.Add(@"Z505BNumer~NIP:~" + daneDrukarki.NumerNIP);
                            list.Add(@"Z505BData~Fiskalizacji:~" + daneDrukarki.GetDataFiskalizacji());
                        }
                        else list.Add(@"Z505BNumer~NIP:~Niefiskalna");
                        // SDPrc is printed with three decimals, so 12.3456 becomes 12.346 followed
                        // by %, using the current culture's decimal separator. Online printers get
                        // a different label.
                        if (daneDrukarki.IsOnline) list.Add("Z505BZapełnienie~Pamieci~Chronionej:~" + daneDrukarki.SDPrc.ToString("F3") + '%');
                        else list.Add("Z505BZapełnienie~Nośnika~EJ:~" + daneDrukarki.SDPrc.ToString("F3") + '%');
                        list.Add("Z5002");
                        list.Add(@"Z505B\B1Zakres:");
                        list.Add("Z505B[~]~Sprawdzenie~stanu~plomb~na~obudowie~kasy,");
                        list.Add("Z505Ba~w~przypadku~kas~bez~programu~aplikacyjnego");
                        list.Add("Z505B(drukarek~fiskalnych)-również~stanu~plomb~na");
                        list.Add("Z505Bmodule~fiskalnym~kasy,~oraz~zgodnośći~ich~z");
                        list.Add("Z505Bzapisem~w~ksiązce~kasy~i~dokumentacją~związaną");
                        list.Add("Z505Bz~wykonywanym~serwisem~kasy.");
                        list.Add("Z505B[~]~Sprawdzenie~stanu~obudowy~kasy.");
                        list.Add("Z505B[~]~Sprawdzenie~czytelności~dokumentów~");
                        list.Add("Z505Bfiskalnych~drukownych~przez~kasę.");
                        list.Add("Z505B[~]~Sprawdzenie~programu~pracy~kasy~i~programu");
                        list.Add("Z505Barchiwizującego,~jego~wersji~co~do~zgodności~z");
                        list.Add("Z505Bzapisami~w~książce~kasy~i~dokumentacją~związaną");
                        list.Add("Z505Bz~wykonywanym~serwisem~kasy.");
                        list.Add("Z505B[~]~Sprawdzenie~poprawności~działania~kasy,~w");
                        list.Add("Z505Bszczególności~w~zakresie~emisji~dokumentów");
                        list.Add("Z505Bfiskalnych.");
                        list.Add("Z505B[~]~Sprawdzenie~poprawności~działania~");
                        list.Add("Z505Bwyświetlacza~klienta");
                        list.Add("Z505B[~]~Sprawdzenie~stanu~pamięci~fiskalnej~i~moduł");
                        list.Add("Z505Bfiskalnego~kasy~co~do~zgodności~z~dokumentacją");
                        list.Add("Z505Bzwiązaną~z~wykonywanym~serwisem~kasy.");
                        list.Add("Z505B[~]~Sprawdzenie~stanu~technicznego~akumulatorów");
                        list.Add("Z505Blub~baterii~wewnętrznego~zasilania~kasy");
                        list.Add("Z505B(wydruk~raportu~statystycznego~przy~odłączonym");
                        list.Add("Z505Bzasilaczu)");
                        list.Add("Z5002");
                        list.Add(@"Z505B\B1Zalecenia:");
                        list.Add("Z505BUżytkować~zgodnie~z~instrukcją~obsługi.");
                        list.Add("Z505BNastępny~obowiązkowy~przegląd~techniczny~w");
                        list.Add("Z505Bnieprzekraczalnym~terminie:");
                        list.Add("Z5002");
                        list.Add("N");
                    }
                    break;
                case inGenType.RaportInformacyjny:
                    {
                        list.Add("[InformationReport]");
                        list.Add("aI");
                        list.Add("*LOOP [InformationReport] " + loops);
                    }
                    break;
                default:
                    break;
            }
            return list.ToArray();
        }
        /// <summary>
        /// Plays a script. InTool reads the file, and when inLines is given PassFile is also
        /// called, and its result alone decides whether the run starts. During the run autoCzekaj
        /// is off and inRunning and CheckErrorCodes are true. All three are restored after the
        /// loop, whether the run finished or stopped.
        /// </summary>
        private void RunIn(string inPath, string[] inLines = null)
        {
            InTool _tool = new InTool();
            bool _ok = false;
            _ok = _tool.ReadFile(inPath);
            if (inLines != null)
            {
                _ok = _tool.PassFile(inLines);
            }
            if (_ok)
            {
                autoCzekaj = false;
                inForceStop = false;
                StartCzekaj(true);
                _Log.AddToLog("InTool START",2);
                inRunning = true;
                CheckErrorCodes = true;
                // Each turn takes the next line. If inForceStop is true the run ends before that
                // line is used, and empty lines are skipped. Messages gathered by InTool are
                // copied to the log and cleared before the line is handled.
                while (_tool.CurrentLine < _tool.LineCount)
                {
                    string _line = _tool.NextLine();
                    string _mOut = "";

                    if (inForceStop)
                    {
                        _Log.AddToLog("InTool STOP", 2);
                        break;
                    }

                    if (_line != "")
                    {
                        if (_tool.MsgAvailable)
                        {
                            var msgs = _tool.GetMessages();
                            foreach (var _msg in msgs)
                            {
                                _Log.AddToLog(_msg,2);
                            }
                            _tool.ClearMsg();
                        }

                        // The reply to "LTtra.tot" is cut to its last 10 characters, commas become
                        // periods, and the text is parsed with the invariant culture. A reply
                        // ending in "   123,45" yields 123.45, and the line becomes "ESC MFB Q ESC
                        // MFB1 123.45 ESC MFE", with the separator of the current culture. If
                        // parsing fails, the value is 0.
                        if (_line == "SUMM")
                        {
                            double Val = 0.0;
                            CmdBuilder.BasicCommand("LTtra.tot");
                            _mOut = Odczytaj_zDF(paramType.NormalParam);
                            if (_mOut == "ERROR")
                            {
                                InError();
                                break;
                            }
                            else
                            {
                                double.TryParse(_mOut.Substring(Math.Max(0, _mOut.Length - 10)).Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Val);

                                _line = "ESC MFB Q ESC MFB1 " + Val.ToString("F2") + " ESC MFE";
                            }
                        }

                        // EJWAIT;n polls "LeS" up to n times, 500 ms apart, and an n that is 0,
                        // missing or non-numeric becomes 1. So "EJWAIT;6" waits about three
                        // seconds at most, plus reply time. The EJWAIT line itself is never sent:
                        // the loop moves on to the next line, or stops through InError on an
                        // "ERROR" reply. Running out of tries is not treated as an error.
                        if (_line.Contains("EJWAIT;"))
                        {
                            int liczbaProb = 0;
                            int.TryParse(_line.Split(';')[1], out liczbaProb);
                            if (liczbaProb == 0) liczbaProb = 1;
                            bool _brk = false;
                            for (int i = 0; i < liczbaProb; i++)
                            {
                                // Every send empties the builder, so each poll builds LeS anew.
                                CmdBuilder.BasicCommand("LeS");
                                _mOut = Odczytaj_zDF(paramType.NormalParam);
                                if (_mOut == "ERROR")
                                {
                                    _brk = true;
                                    break;
                                }
                                var linieOdpowiedzi = _mOut.Split('\n');
                                // The second line of the "LeS" reply equals "07" when the wait is
                                // over. A reply of one line keeps the wait going.
                                if (linieOdpowiedzi.Length > 1 && linieOdpowiedzi[1] == "07")
                                    break;
                                Thread.Sleep(500);
                            }
                            if (!_brk)
                                continue;
                            else
                            {
                                InError();
                                break;
                            }
                        }

                        // TOWAR is replaced by the line from GetExampleSaleItemLine and then sent
                        // like any other line.
                        if (_line == "TOWAR")
                        {
                            _line = GetExampleSaleItemLine();
                        }
                        // HOLD is never sent. It pauses with a yes/no question, and answering No
                        // ends the run without InError, so no error is logged and FINISH still is.
                        if (_line == "HOLD")
                        {
                            StopCzekaj();
                            DialogResult _result1 = UIThredMsgYesNo(lang.getValue(6, 159), "InTool Hold");
                            if (_result1 == DialogResult.No)
                            {
                                break;
                            }
                            else
                            {
                                StartCzekaj(true);
                            }
                        }
                        else
                        {
                            // Each line is sent and its reply read. When LastErrorCode is 0x8004,
                            // the same line is sent up to two more times, 2.5 s apart, and the
                            // last reply decides the outcome. An "ERROR" reply stops the script
                            // through InError.
                            _mOut = Odczytaj_zDF(_line, paramType.NormalParam);
                            if (LastErrorCode == 0x8004)
                            {
                                for (int i = 0; i < 2; i++)
                                {
                                    StartCzekaj(true);
                                    Thread.Sleep(2500);
                                    _mOut = Odczytaj_zDF(_line, paramType.NormalParam);
                                    if (LastErrorCode != 0x8004)
                                        break;
                                }
                            }
                            if (_mOut == "ERROR")
                            {
                                InError();
                                break;
                            }
                        }
                    }
                }
                // FINISH is logged unless the run ended through inForceStop. Both a completed
                // script and a HOLD answered with No count as finished.
                if (!inForceStop)
                    _Log.AddToLog("InTool FINISH",2);
                inRunning = false;
                CheckErrorCodes = false;
                StopCzekaj();
                autoCzekaj = true;
            }
            else
            {
                // Reached when InTool could not take the file or the passed lines; nothing is sent
                // in that case.
                UIThreadMsg("Błąd otwarcia pliku .in");
            }
        }

        /// <summary>
        /// Logs "InTool ERROR" with a suffix naming LastError, for example ": NAK", and with no
        /// suffix for None and ACK. Any other value not handled in the switch gives a bare ": "
        /// suffix. Setting inForceStop also stops the file and repeat loops in
        /// btnSerwisFpcIN_Click.
        /// </summary>
        private void InError()
        {
            string _s = "";
            if (LastError != ConnectionErrorType.None && LastError != ConnectionErrorType.ACK)
            {
                _s = ": ";
                switch (LastError)
                {
                    case ConnectionErrorType.None:
                        break;
                    case ConnectionErrorType.NAK:
                        _s += "NAK";
                        break;
                    case ConnectionErrorType.ACK:
                        break;
                    case ConnectionErrorType.DfPresenceCheckFailed:
                        _s += "DfPresenceCheckFailed";
                        break;
                    case ConnectionErrorType.DfConnectFailed:
                        _s += "DfConnectFailed";
                        break;
                    case ConnectionErrorType.StUiFail:
                        _s += "ST Error";
                        break;
                    case ConnectionErrorType.PortOpenFail:
                        _s += "Failed to open Port";
                        break;
                    case ConnectionErrorType.OutOfPaper:
                        _s += "Printer out of paper";
                        break;
                    case ConnectionErrorType.UnknownByte:
                        _s += "Unknown Byte Recived";
                        break;
                }
            }
            _Log.AddToLog("InTool ERROR" + _s, 2);
            inForceStop = true;
        }
        #endregion

        #region Matryca VAT
        /// <summary>
        /// Sends the VAT matrix as "KD" followed by the seven rates A to G joined without
        /// separators. The seven remembered fields are loaded only when the key for A exists. After
        /// sending, the A–G field values are saved, while the command itself uses the Stawka
        /// values.
        /// </summary>
        private void btnSerwisStawkiVat_Click(object sender, EventArgs e)
        {
            if (Busy())
                return;

            string serwisStawkaV = "SerwisStawkaV";

            var _okno = new OKNO_STAWKI_VAT(OK, Anuluj) { NazwaOkna = lang.getValue(6, 26) };
            _okno.Label = lang.getValue(6, 27);

            // Previous values
            if (PreviousExists(serwisStawkaV + "A"))
            {
                _okno.A = PreviousValue(serwisStawkaV + "A", "");
                _okno.B = PreviousValue(serwisStawkaV + "B", "");
                _okno.C = PreviousValue(serwisStawkaV + "C", "");
                _okno.D = PreviousValue(serwisStawkaV + "D", "");
                _okno.E = PreviousValue(serwisStawkaV + "E", "");
                _okno.F = PreviousValue(serwisStawkaV + "F", "");
                _okno.G = PreviousValue(serwisStawkaV + "G", "");
            }

            _okno.Aktualizuj_Elementy_Okna();
            DialogResult _wynik = _okno.ShowDialog();

            // Wykonanie polecenia
            if (_wynik == DialogResult.OK)
            {
                CmdBuilder.BasicCommand("KD" + _okno.StawkaA + _okno.StawkaB + _okno.StawkaC + _okno.StawkaD + _okno.StawkaE + _okno.StawkaF + _okno.StawkaG);
                wyslijDoDF();

                // Previous save
                PreviousSave(_okno.A, serwisStawkaV + "A");
                PreviousSave(_okno.B, serwisStawkaV + "B");
                PreviousSave(_okno.C, serwisStawkaV + "C");
                PreviousSave(_okno.D, serwisStawkaV + "D");
                PreviousSave(_okno.E, serwisStawkaV + "E");
                PreviousSave(_okno.F, serwisStawkaV + "F");
                PreviousSave(_okno.G, serwisStawkaV + "G");
            }
        }
        #endregion

        #region Formatuj FM
        /// <summary>
        /// Sends the bare "Kq" command when notBusy allows it. No confirmation dialog is shown
        /// here.
        /// </summary>
        private void btnSerwisFormatFiskMem_Click(object sender, EventArgs e)
        {
            if (notBusy())
            {
                CmdBuilder.BasicCommand("Kq");
                wyslijDoDF();
            }
        }
        #endregion

        #region Dane Fabryczne
        /// <summary>
        /// Sends "Kp" plus the entered text. The field starts with a built-in default that a
        /// remembered value replaces, and the value is saved only after the dialog is confirmed.
        /// </summary>
        private void btnSerwisDaneFabryczne_Click(object sender, EventArgs e)
        {
            if (Busy())
                return;

            string serwisDFab = "SerwisDFab";

            var _okno = new oknoInput(OK, Anuluj) { NazwaOkna = lang.getValue(6, 28) };
            _okno.Labels = new[] { lang.getValue(6, 29) };
            _okno.InputCollection = new[] { oknoInput.Type.txt };
            _okno.SetInputText(1, "Lanmezo-Telviro Sp. z o.o.");

            // Previous values
            if (PreviousExists(serwisDFab))
            {
                _okno.SetInputText(1, PreviousValue(serwisDFab, ""));
            }

            if (_okno.ShowDialog() == DialogResult.OK)
            {
                CmdBuilder.BasicCommand("Kp" + _okno.GetStringParam(1));
                wyslijDoDF();

                // Previous save
                PreviousSave(_okno.GetStringParam(1), serwisDFab);
            }
        }
        #endregion

        #region Dane Sprzętowe
        /// <summary>
        /// Follows the same pattern with "Kh": a default of "abcdef", replaced by a remembered
        /// value when one exists, and nothing sent or saved on cancel.
        /// </summary>
        private void btnSerwisDaneSprzetowe_Click(object sender, EventArgs e)
        {
            if (Busy())
                return;

            string serwisDSpt = "SerwisDSpt";

            var _okno = new oknoInput(OK, Anuluj) { NazwaOkna = lang.getValue(6, 30) };
            _okno.Labels = new[] { lang.getValue(6, 31) };
            _okno.InputCollection = new[] { oknoInput.Type.txt };
            _okno.SetInputText(1, "abcdef");

            // Previous values
            if (PreviousExists(serwisDSpt))
            {
                _okno.SetInputText(1, PreviousValue(serwisDSpt, ""));
            }

            if (_okno.ShowDialog() != DialogResult.OK) return;
            CmdBuilder.BasicCommand("Kh" + _okno.GetStringParam(1));
            wyslijDoDF();

            // Previous save
            PreviousSave(_okno.GetStringParam(1), serwisDSpt);
        }
        #endregion

        #region Numer Unikatowy
        /// <summary>
        /// Sends "Ks" plus the entered number. In exact production mode the text field is swapped
        /// for an IncDecDTextbox, set up with 3 and 10 through SetDTxtTextLengthOne and
        /// SetDTxtTextLengthTwo. The remembered value is applied after that swap.
        /// </summary>
        private void btnSerwisNrUnik_Click(object sender, EventArgs e)
        {
            if (Busy())
                return;

            string serwisNrUnik = "SerwisNrUnik";

            var _okno = new oknoInput(OK, Anuluj) { NazwaOkna = lang.getValue(6, 32) };
            _okno.Labels = new[] { lang.getValue(6, 33) };
            _okno.InputCollection = new[] { oknoInput.Type.txt };

            if (AccessLevel.IsProductionExact)
            {
                _okno.InputCollection = new[] { oknoInput.Type.IncDecDTextbox };
                _okno.SetDoubleTextboxSize(1, 30, -1);
                _okno.SetDTxtTextLengthOne(1, 3);
                _okno.SetDTxtTextLengthTwo(1, 10);
            }
            // Previous values
            if (PreviousExists(serwisNrUnik))
            {
                _okno.SetInputText(1, PreviousValue(serwisNrUnik, ""));
            }

            if (_okno.ShowDialog() != DialogResult.OK) return;
            CmdBuilder.BasicCommand("Ks" + _okno.GetStringParam(1));
            wyslijDoDF();

            // Previous save
            PreviousSave(_okno.GetStringParam(1), serwisNrUnik);
        }
        #endregion
    }
}
