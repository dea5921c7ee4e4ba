/*
 * A row control for one network device: it shows the device's IP, model, serial and labUnik text,
 * and plays a list of text command lines to that device over Ethernet. Start hands the lines to a
 * background thread running RunIn, which sends them one by one through the Odczytaj_zDF overloads.
 * Some keyword lines are rewritten or turned into polling loops before sending. The worker updates
 * the text box and progress bar only through properties that use Invoke to run on the UI thread.
 * The err and selected flags together pick the background colour, and the worker stops at its next
 * check once ForceStop is set, including by the STOP button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Simple_Tool.CFP2 {
    public partial class CFP_Printer : UserControl {
        #region FP210
        /// <summary>
        /// Protocol object that turns command text into bytes, sends them to the device at IP and
        /// holds the last response; used both directly and through CmdBuilder.
        /// </summary>
        private readonly Telviro.Protocol fp210;
        /// <summary>
        /// Builds commands from short keywords; the worker reads the result from CmdBuilder.Command
        /// after each BasicCommand call.
        /// </summary>
        private readonly Telviro.CommandBuilder CmdBuilder;
        #endregion

        #region IP
        /// <summary>
        /// Width and position of labIP as laid out in the designer; the constructors overwrite both
        /// with the label's real values and the IP setter centres new text against them.
        /// </summary>
        private int IPMaxWidth = 101;
        private Point IPLocation = new Point(24, 15);
        #endregion

        #region Kolory
        /// <summary>
        /// Background colours; the Base and Selected properties below choose between these four
        /// according to err and selected.
        /// </summary>
        private Color baseColor = Color.FromKnownColor(KnownColor.Control);
        private Color selectedColor = Color.FromKnownColor(KnownColor.LightBlue);
        private Color errorColor = Color.LightCoral;
        private Color selectedErrorColor = Color.MediumPurple;
        #endregion

        #region Odczyt plików
        /// <summary>
        /// Thread running RunIn; it is only replaced by Start and cleared by the STOP button, never
        /// joined or aborted.
        /// </summary>
        private Thread workThread = null;
        /// <summary>
        /// Command lines for the next run; set through File and read by Start.
        /// </summary>
        private string[] inFile = null;
        /// <summary>
        /// Set when any send fails; switches the background to the error colours until the next
        /// Start clears it.
        /// </summary>
        private bool err = false;
        /// <summary>
        /// True while focus is inside this control, set by the Enter and Leave handlers.
        /// </summary>
        private bool selected = false;
        /// <summary>
        /// Raised and lowered by the worker thread itself around RunIn; Start and File ignore calls
        /// while it is true.
        /// </summary>
        public bool ThreadRunning = false;
        /// <summary>
        /// Polled by RunIn before and after each line; set by the STOP button, by a failed send or
        /// by a HOLD line, and reset only when a new file passes.
        /// </summary>
        public bool ForceStop = false;
        #endregion

        #region Atrybuty
        /// <summary>
        /// The error variants win whenever err is set, so a selected row with a failed send shows
        /// MediumPurple.
        /// </summary>
        private Color Base => err ? errorColor : baseColor;
        private Color Selected => err ? selectedErrorColor : selectedColor;
        public bool Checked {
            get { return chkSelect.Checked; }
            set { chkSelect.Checked = value; }
        }
        /// <summary>
        /// The setter keeps the text centred within the original label area, relying on AutoSize to
        /// have resized the label to the new text before the offset is computed.
        /// </summary>
        public string IP {
            get { return labIP.Text; }
            set {
                labIP.Text = value;
                Point loc = IPLocation;
                // Example: if the new text makes the label 55 wide, the offset is (101 - 55) / 2 =
                // 23, so x moves from 24 to 47.
                loc.Offset(((IPMaxWidth - labIP.Size.Width) / 2), 0);
                labIP.Location = loc;
            }
        }
        /// <summary>
        /// Model, Serial and UnikID each centre their label horizontally in pnlDevice and keep its
        /// Y.
        /// </summary>
        public string Model {
            get { return labModel.Text; }
            set {
                labModel.Text = value;
                // Example with the designer sizes: (129 / 2) - (62 / 2) = 64 - 31 = 33 with
                // integer division.
                labModel.Location = new System.Drawing.Point(pnlDevice.Size.Width/2-labModel.Size.Width/2, labModel.Location.Y);
            }
        }
        public string Serial {
            get { return labSerial.Text; }
            set {
                labSerial.Text = value;
                labSerial.Location = new System.Drawing.Point(pnlDevice.Size.Width / 2 - labSerial.Size.Width / 2, labSerial.Location.Y);
            }
        }
        public string UnikID {
            get { return labUnik.Text; }
            set{ 
                labUnik.Text = value;
                labUnik.Location = new System.Drawing.Point(pnlDevice.Size.Width / 2 - labUnik.Size.Width / 2, labUnik.Location.Y);
            }
        }
        /// <summary>
        /// Write-only; a new array is silently ignored while a run is in progress, so the current
        /// run keeps its lines.
        /// </summary>
        public string[] File {
            set { if (!ThreadRunning) inFile = value; }
        }
        #endregion

        #region Konstruktory
        /// <summary>
        /// Reads the label's width and location after InitializeComponent so centring uses the
        /// laid-out values rather than the field defaults.
        /// </summary>
        public CFP_Printer() {
            InitializeComponent();
            IPMaxWidth = labIP.Size.Width;
            IPLocation = labIP.Location;

            fp210 = new Telviro.Protocol();
            // fp210 is handed to the builder by reference, so both work against the same protocol
            // instance.
            CmdBuilder = new Telviro.CommandBuilder(ref fp210);
        }
        public CFP_Printer(string IP) {
            InitializeComponent();
            IPMaxWidth = labIP.Size.Width;
            IPLocation = labIP.Location;
            // The IP is set only after IPMaxWidth and IPLocation are read, so the centring is
            // measured against the designer label, not the new text.
            this.IP = IP;

            fp210 = new Telviro.Protocol();
            CmdBuilder = new Telviro.CommandBuilder(ref fp210);
        }
        #endregion

        #region Odczyt plików
        /// <summary>
        /// Does nothing, without reporting why, if a run is already going, no lines were given or
        /// the row is not ticked; otherwise it clears the error colour and launches the worker.
        /// </summary>
        public void Start() {
            if (ThreadRunning) return;
            if (inFile == null) return;
            if (!Checked) return;
            err = false;
            RefreshColor();
            // The lambda reads inFile when the thread runs, not when Start is called.
            workThread = new Thread(() => {
                ThreadRunning = true;
                RunIn(inFile);
                ThreadRunning = false;
            });
            // A background thread does not keep the process alive when the window closes.
            workThread.IsBackground = true;
            workThread.Start();
        }
        /// <summary>
        /// Plays the lines in order, skipping empty ones. SUMM, any line containing "EJWAIT;",
        /// TOWAR and HOLD are handled before sending, and any other non-empty line goes to the
        /// device as text.
        /// </summary>
        private void RunIn(string[] inLines) {
            var intool = new Telviro.InTool.InTool();
            // If the helper rejects the lines, nothing is sent and the progress bar and ForceStop
            // are left untouched.
            if (intool.PassFile(inLines)) {
                // ForceStop is cleared only here, so a STOP pressed before this point does not
                // cancel the new run.
                ForceStop = false;
                try {
                    // The maximum is one above the line count, so the bar reaches its end only
                    // through the final assignment after a run that was not stopped.
                    ProgressMax = intool.LineCount + 1;
                    ProgressMin = 0;
                    ProgressValue = 0;
                }
                catch { }
                // The loop ends when CurrentLine reaches LineCount or on a break; each pass takes
                // the next line from the helper.
                while (intool.CurrentLine < intool.LineCount) {
                    string line = intool.NextLine();
                    string odpowiedź = "";
                    // Exceptions while updating the progress bar are swallowed so that a UI
                    // failure does not end the run.
                    try { ProgressValue = intool.CurrentLine; }
                    catch { }
                    if (ForceStop) break;
                    if (line != "") {
                        // SUMM first sends a fixed builder command and parses a number from its
                        // reply, then replaces the line with a command carrying that number.
                        if (line == "SUMM") {
                            double sum = 0;
                            CmdBuilder.BasicCommand("LTtra.tot");
                            odpowiedź = Odczytaj_zDF();
                            if (odpowiedź == "ERROR") {
                                ForceStop = true;
                                break;
                            }
                            // Only the last 10 characters are parsed, with a comma read as a
                            // decimal point. Example: a reply ending in "123,45" gives 123.45, and
                            // the line becomes "ESC MFB Q ESC MFB1 123.45 ESC MFE". If parsing
                            // fails, sum is 0 and "0.00" is sent.
                            double.TryParse(odpowiedź.Substring(Math.Max(0, odpowiedź.Length - 10)).Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out sum);
                            line = "ESC MFB Q ESC MFB1 " + sum.ToString("F2") + " ESC MFE";
                        }
                        // Polling line: the number after the first semicolon is how many times to
                        // poll, and the line itself is never sent.
                        if (line.Contains("EJWAIT;")) {
                            int waits = 0;
                            // A missing, non-numeric or zero count becomes 1, so there is always
                            // at least one poll.
                            int.TryParse(line.Split(';')[1], out waits);
                            if (waits == 0) waits = 1;
                            CmdBuilder.BasicCommand("LeS");
                            bool error = false;
                            // Each poll resends CmdBuilder.Command and waits 500 ms between polls.
                            // Example: "EJWAIT;4" polls at most 4 times, about 2 seconds in all.
                            for (int i = 0; i < waits; i++) {
                                odpowiedź = Odczytaj_zDF();
                                if (odpowiedź == "ERROR") {
                                    error = true;
                                    break;
                                }
                                string[] line_d = odpowiedź.Split('\n');
                                // Polling stops early when the reply's second newline-separated
                                // field is exactly "07"; running out of polls is not treated as an
                                // error.
                                if (line_d.Length > 1 && line_d[1] == "07") break;
                                Thread.Sleep(500);
                            }
                            if (error) {
                                ForceStop = true;
                                break;
                            }
                            // Skips the send below, since the polling already did the talking.
                            continue;
                        }
                        if (line == "TOWAR") {
                            // Replaces the keyword with a fixed command text, which is then sent
                            // like any other line.
                            line = "ESC MFB DTowar-Testowy A NUL 1 ~  ~ * ~ 10.00 ~  ESC MFB1 a10.00 ESC MFB2 A ESC MFE";
                        }
                        // HOLD ends the run without sending anything and without setting
                        // ForceStop, so the bar still jumps to its maximum afterwards.
                        if (line == "HOLD" || ForceStop) break;
                        // The text goes through fp210.ParseCommand before sending, so tokens such
                        // as ESC or MFB in the line are left for the protocol object to interpret.
                        odpowiedź = Odczytaj_zDF(line);
                        if (odpowiedź == "ERROR") {
                            // A failed send resets the bar to zero and marks the run as stopped,
                            // so the final fill below is skipped.
                            ProgressValue = 0;
                            ForceStop = true;
                            break;
                        }
                    }
                }
                if (!ForceStop) ProgressValue = ProgressMax;
            }
        }

        /// <summary>
        /// The three overloads funnel into the byte[] version: this one parses text, the
        /// parameterless one sends whatever CmdBuilder last built, so it must follow a BasicCommand
        /// call.
        /// </summary>
        private string Odczytaj_zDF(string Command) {
            byte[] Bytes = fp210.ParseCommand(Command, true);
            return Odczytaj_zDF(Bytes);
        }
        private string Odczytaj_zDF() {
            return Odczytaj_zDF(CmdBuilder.Command);
        }
        private string Odczytaj_zDF(byte[] Command) {
            // Shows the outgoing bytes in txtCommand first, decoded with the printer encoding and
            // made readable by parseLog.
            CommandTxt = parseLog(Encoding.GetEncoding(fp210.PRINTER_ENCODING).GetString(Command));
            // Sends to the address currently shown in labIP, over the Ethernet interface.
            var result = fp210.SendCommand(Command, Telviro.Protocol.Interface.Ethernet, IP);
            switch (result) {
                case Telviro.Protocol.Result.OK:
                    // On a full reply, the first 4 characters are dropped, and the rest is both
                    // displayed and returned.
                    CommandTxt = fp210.GetStringResponse(true).Substring(4);
                    return fp210.GetStringResponse(true).Substring(4);
                // A plain acknowledgement is returned as the literal "OK" and leaves the text box
                // showing the sent command.
                case Telviro.Protocol.Result.ACK:
                    return "OK";
                // Any other result shows its enum name, turns the row to the error colour and
                // returns "ERROR", which every caller in RunIn treats as a reason to stop.
                default:
                    CommandTxt = result.ToString();
                    err = true;
                    RefreshColor();
                    return "ERROR";
            }
        }
        /// <summary>
        /// Turns raw command text into a readable log line by replacing control and high characters
        /// with named or hexadecimal tokens, each padded with spaces.
        /// </summary>
        private string parseLog(string newLine) {
            // Spaces are replaced first, because every later token brings its own spaces, which
            // must stay as they are. Example: "A B" becomes "A SP B".
            newLine = newLine.Replace(char.ToString(' '), " SP ");
            // The protocol's named bytes are replaced before the numeric list, so if one of them
            // equals a listed code, its name is what appears.
            newLine = newLine.Replace(char.ToString((char)fp210.ESC), " ESC ");
            newLine = newLine.Replace(char.ToString('\x06'), " ACK ");
            newLine = newLine.Replace(char.ToString('\x15'), " NAK ");
            // LF and CR are named here, so the later 0x0D entry never finds anything left to
            // replace.
            newLine = newLine.Replace(char.ToString('\n'), " LF ");
            newLine = newLine.Replace(char.ToString('\r'), " CR ");
            newLine = newLine.Replace(char.ToString('\0'), " NUL ");
            newLine = newLine.Replace(char.ToString((char)fp210.MFB), " MFB ");
            newLine = newLine.Replace(char.ToString((char)fp210.MFE), " MFE ");
            newLine = newLine.Replace(char.ToString((char)fp210.MFB1), " MFB1 ");
            newLine = newLine.Replace(char.ToString((char)fp210.MFB2), " MFB2 ");
            newLine = newLine.Replace(char.ToString('\x01'), " 0x01 ");
            newLine = newLine.Replace(char.ToString('\x02'), " 0x02 ");
            newLine = newLine.Replace(char.ToString('\x03'), " 0x03 ");
            newLine = newLine.Replace(char.ToString('\x04'), " 0x04 ");
            newLine = newLine.Replace(char.ToString('\x05'), " 0x05 ");
            newLine = newLine.Replace(char.ToString('\x07'), " 0x07 ");
            newLine = newLine.Replace(char.ToString('\x08'), " 0x08 ");
            newLine = newLine.Replace(char.ToString('\x09'), " 0x09 ");
            newLine = newLine.Replace(char.ToString('\x0B'), " 0x0B ");
            newLine = newLine.Replace(char.ToString('\x0C'), " 0x0C ");
            newLine = newLine.Replace(char.ToString('\x0D'), " 0x0D ");
            newLine = newLine.Replace(char.ToString('\x0E'), " 0x0E ");
            newLine = newLine.Replace(char.ToString('\x0F'), " 0x0F ");
            newLine = newLine.Replace(char.ToString('\x10'), " 0x10 ");
            newLine = newLine.Replace(char.ToString('\x11'), " 0x11 ");
            newLine = newLine.Replace(char.ToString('\x12'), " 0x12 ");
            newLine = newLine.Replace(char.ToString('\x13'), " 0x13 ");
            newLine = newLine.Replace(char.ToString('\x14'), " 0x14 ");
            // NAK was already replaced above, so this 0x15 entry never matches.
            newLine = newLine.Replace(char.ToString('\x15'), " 0x15 ");
            newLine = newLine.Replace(char.ToString('\x16'), " 0x16 ");
            newLine = newLine.Replace(char.ToString('\x17'), " 0x17 ");
            newLine = newLine.Replace(char.ToString('\x18'), " 0x18 ");
            newLine = newLine.Replace(char.ToString('\x19'), " 0x19 ");
            newLine = newLine.Replace(char.ToString('\x1A'), " 0x1A ");
            newLine = newLine.Replace(char.ToString('\x1B'), " 0x1B ");
            newLine = newLine.Replace(char.ToString('\x1C'), " 0x1C ");
            newLine = newLine.Replace(char.ToString('\x1D'), " 0x1D ");
            newLine = newLine.Replace(char.ToString('\x1E'), " 0x1E ");
            newLine = newLine.Replace(char.ToString('\x1F'), " 0x1F ");
            // These entries match only where the printer encoding decoded a byte to exactly that
            // character.
            newLine = newLine.Replace(char.ToString('\x80'), " 0x80 ");
            newLine = newLine.Replace(char.ToString('\x81'), " 0x81 ");
            newLine = newLine.Replace(char.ToString('\x82'), " 0x82 ");
            newLine = newLine.Replace(char.ToString('\x83'), " 0x83 ");
            newLine = newLine.Replace(char.ToString('\x84'), " 0x84 ");
            newLine = newLine.Replace(char.ToString('\x85'), " 0x85 ");
            newLine = newLine.Replace(char.ToString('\x86'), " 0x86 ");
            newLine = newLine.Replace(char.ToString('\x87'), " 0x87 ");
            newLine = newLine.Replace(char.ToString('\x88'), " 0x88 ");
            newLine = newLine.Replace(char.ToString('\x89'), " 0x89 ");
            newLine = newLine.Replace(char.ToString('\x8A'), " 0x8A ");
            newLine = newLine.Replace(char.ToString('\x8B'), " 0x8B ");
            newLine = newLine.Replace(char.ToString('\x8C'), " 0x8C ");
            newLine = newLine.Replace(char.ToString('\x8D'), " 0x8D ");
            newLine = newLine.Replace(char.ToString('\x8E'), " 0x8E ");
            newLine = newLine.Replace(char.ToString('\x8F'), " 0x8F ");
            newLine = newLine.Replace(char.ToString('\x90'), " 0x90 ");
            newLine = newLine.Replace(char.ToString('\x91'), " 0x91 ");
            newLine = newLine.Replace(char.ToString('\x92'), " 0x92 ");
            newLine = newLine.Replace(char.ToString('\x93'), " 0x93 ");
            newLine = newLine.Replace(char.ToString('\x94'), " 0x94 ");
            newLine = newLine.Replace(char.ToString('\x95'), " 0x95 ");
            newLine = newLine.Replace(char.ToString('\x96'), " 0x96 ");
            newLine = newLine.Replace(char.ToString('\x97'), " 0x97 ");
            newLine = newLine.Replace(char.ToString('\x98'), " 0x98 ");
            newLine = newLine.Replace(char.ToString('\x99'), " 0x99 ");
            newLine = newLine.Replace(char.ToString('\x9A'), " 0x9A ");
            newLine = newLine.Replace(char.ToString('\x9B'), " 0x9B ");
            newLine = newLine.Replace(char.ToString('\x9C'), " 0x9C ");
            newLine = newLine.Replace(char.ToString('\x9D'), " 0x9D ");
            newLine = newLine.Replace(char.ToString('\x9E'), " 0x9E ");
            newLine = newLine.Replace(char.ToString('\x9F'), " 0x9F ");
            newLine = newLine.Replace(char.ToString('\xA0'), " 0xA0 ");
            newLine = newLine.Replace(char.ToString('\xA1'), " 0xA1 ");
            newLine = newLine.Replace(char.ToString('\xA2'), " 0xA2 ");
            newLine = newLine.Replace(char.ToString('\xA3'), " 0xA3 ");
            newLine = newLine.Replace(char.ToString('\xA4'), " 0xA4 ");
            newLine = newLine.Replace(char.ToString('\xA5'), " 0xA5 ");
            newLine = newLine.Replace(char.ToString('\xA6'), " 0xA6 ");
            newLine = newLine.Replace(char.ToString('\xA7'), " 0xA7 ");
            newLine = newLine.Replace(char.ToString('\xA8'), " 0xA8 ");
            newLine = newLine.Replace(char.ToString('\xA9'), " 0xA9 ");
            newLine = newLine.Replace(char.ToString('\xAA'), " 0xAA ");
            newLine = newLine.Replace(char.ToString('\xAB'), " 0xAB ");
            newLine = newLine.Replace(char.ToString('\xAC'), " 0xAC ");
            newLine = newLine.Replace(char.ToString('\xAD'), " 0xAD ");
            newLine = newLine.Replace(char.ToString('\xAE'), " 0xAE ");
            newLine = newLine.Replace(char.ToString('\xAF'), " 0xAF ");
            newLine = newLine.Replace(char.ToString('\xB0'), " 0xB0 ");
            newLine = newLine.Replace(char.ToString('\xB1'), " 0xB1 ");
            newLine = newLine.Replace(char.ToString('\xB2'), " 0xB2 ");
            newLine = newLine.Replace(char.ToString('\xB3'), " 0xB3 ");
            newLine = newLine.Replace(char.ToString('\xB4'), " 0xB4 ");
            newLine = newLine.Replace(char.ToString('\xB5'), " 0xB5 ");
            newLine = newLine.Replace(char.ToString('\xB6'), " 0xB6 ");
            newLine = newLine.Replace(char.ToString('\xB7'), " 0xB7 ");
            newLine = newLine.Replace(char.ToString('\xB8'), " 0xB8 ");
            newLine = newLine.Replace(char.ToString('\xB9'), " 0xB9 ");
            newLine = newLine.Replace(char.ToString('\xBA'), " 0xBA ");
            newLine = newLine.Replace(char.ToString('\xBB'), " 0xBB ");
            newLine = newLine.Replace(char.ToString('\xBC'), " 0xBC ");
            newLine = newLine.Replace(char.ToString('\xBD'), " 0xBD ");
            newLine = newLine.Replace(char.ToString('\xBE'), " 0xBE ");
            newLine = newLine.Replace(char.ToString('\xBF'), " 0xBF ");
            newLine = newLine.Replace(char.ToString('\xC0'), " 0xC0 ");
            newLine = newLine.Replace(char.ToString('\xC1'), " 0xC1 ");
            newLine = newLine.Replace(char.ToString('\xC2'), " 0xC2 ");
            newLine = newLine.Replace(char.ToString('\xC3'), " 0xC3 ");
            newLine = newLine.Replace(char.ToString('\xC4'), " 0xC4 ");
            newLine = newLine.Replace(char.ToString('\xC5'), " 0xC5 ");
            newLine = newLine.Replace(char.ToString('\xC6'), " 0xC6 ");
            newLine = newLine.Replace(char.ToString('\xC7'), " 0xC7 ");
            newLine = newLine.Replace(char.ToString('\xC8'), " 0xC8 ");
            newLine = newLine.Replace(char.ToString('\xC9'), " 0xC9 ");
            newLine = newLine.Replace(char.ToString('\xCA'), " 0xCA ");
            newLine = newLine.Replace(char.ToString('\xCB'), " 0xCB ");
            newLine = newLine.Replace(char.ToString('\xCC'), " 0xCC ");
            newLine = newLine.Replace(char.ToString('\xCD'), " 0xCD ");
            newLine = newLine.Replace(char.ToString('\xCE'), " 0xCE ");
            newLine = newLine.Replace(char.ToString('\xCF'), " 0xCF ");
            newLine = newLine.Replace(char.ToString('\xD0'), " 0xD0 ");
            newLine = newLine.Replace(char.ToString('\xD1'), " 0xD1 ");
            newLine = newLine.Replace(char.ToString('\xD2'), " 0xD2 ");
            newLine = newLine.Replace(char.ToString('\xD3'), " 0xD3 ");
            newLine = newLine.Replace(char.ToString('\xD4'), " 0xD4 ");
            newLine = newLine.Replace(char.ToString('\xD5'), " 0xD5 ");
            newLine = newLine.Replace(char.ToString('\xD6'), " 0xD6 ");
            newLine = newLine.Replace(char.ToString('\xD7'), " 0xD7 ");
            newLine = newLine.Replace(char.ToString('\xD8'), " 0xD8 ");
            newLine = newLine.Replace(char.ToString('\xD9'), " 0xD9 ");
            newLine = newLine.Replace(char.ToString('\xDA'), " 0xDA ");
            newLine = newLine.Replace(char.ToString('\xDB'), " 0xDB ");
            newLine = newLine.Replace(char.ToString('\xDC'), " 0xDC ");
            newLine = newLine.Replace(char.ToString('\xDD'), " 0xDD ");
            newLine = newLine.Replace(char.ToString('\xDE'), " 0xDE ");
            newLine = newLine.Replace(char.ToString('\xDF'), " 0xDF ");
            newLine = newLine.Replace(char.ToString('\xE0'), " 0xE0 ");
            newLine = newLine.Replace(char.ToString('\xE1'), " 0xE1 ");
            newLine = newLine.Replace(char.ToString('\xE2'), " 0xE2 ");
            newLine = newLine.Replace(char.ToString('\xE3'), " 0xE3 ");
            newLine = newLine.Replace(char.ToString('\xE4'), " 0xE4 ");
            newLine = newLine.Replace(char.ToString('\xE5'), " 0xE5 ");
            newLine = newLine.Replace(char.ToString('\xE6'), " 0xE6 ");
            newLine = newLine.Replace(char.ToString('\xE7'), " 0xE7 ");
            newLine = newLine.Replace(char.ToString('\xE8'), " 0xE8 ");
            newLine = newLine.Replace(char.ToString('\xE9'), " 0xE9 ");
            newLine = newLine.Replace(char.ToString('\xEA'), " 0xEA ");
            newLine = newLine.Replace(char.ToString('\xEB'), " 0xEB ");
            newLine = newLine.Replace(char.ToString('\xEC'), " 0xEC ");
            newLine = newLine.Replace(char.ToString('\xED'), " 0xED ");
            newLine = newLine.Replace(char.ToString('\xEE'), " 0xEE ");
            newLine = newLine.Replace(char.ToString('\xEF'), " 0xEF ");
            newLine = newLine.Replace(char.ToString('\xF0'), " 0xF0 ");
            newLine = newLine.Replace(char.ToString('\xF1'), " 0xF1 ");
            newLine = newLine.Replace(char.ToString('\xF2'), " 0xF2 ");
            newLine = newLine.Replace(char.ToString('\xF3'), " 0xF3 ");
            newLine = newLine.Replace(char.ToString('\xF4'), " 0xF4 ");
            newLine = newLine.Replace(char.ToString('\xF5'), " 0xF5 ");
            newLine = newLine.Replace(char.ToString('\xF6'), " 0xF6 ");
            newLine = newLine.Replace(char.ToString('\xF7'), " 0xF7 ");
            newLine = newLine.Replace(char.ToString('\xF8'), " 0xF8 ");
            newLine = newLine.Replace(char.ToString('\xF9'), " 0xF9 ");
            newLine = newLine.Replace(char.ToString('\xFA'), " 0xFA ");
            newLine = newLine.Replace(char.ToString('\xFB'), " 0xFB ");
            newLine = newLine.Replace(char.ToString('\xFC'), " 0xFC ");
            newLine = newLine.Replace(char.ToString('\xFD'), " 0xFD ");
            newLine = newLine.Replace(char.ToString('\xFE'), " 0xFE ");
            newLine = newLine.Replace(char.ToString('\xFF'), " 0xFF ");
            newLine = newLine.Replace(char.ToString('\x7F'), " 0x7F ");
            // Removes an equals sign that directly precedes a hexadecimal token.
            newLine = newLine.Replace("=0x", "0x");
            // The quoted form is replaced first so its quotes disappear with it; the bare form
            // follows.
            newLine = newLine.Replace("'ODCZYT'", "ACK");
            newLine = newLine.Replace("ODCZYT", "ACK");
            // Every token starts with a space, so a line beginning with a control character would
            // otherwise start with a blank; only one leading space is removed.
            if (newLine != "" && newLine[0] == ' ') newLine = newLine.Remove(0, 1);
            return newLine;
        }
        #endregion

        /// <summary>
        /// Sets ForceStop for the worker and disconnects the Default interface; the worker thread
        /// is only dereferenced, so it ends at its next ForceStop check or failed send.
        /// </summary>
        private void btnAction_Click(object sender, EventArgs e) {
            ForceStop = true;
            fp210.Disconnect(Telviro.Protocol.Interface.Default);
            workThread = null;
            ProgressValue = 0;
        }

        /// <summary>
        /// Write-only; Invoke runs the update on the UI thread and waits, so the worker can call it
        /// directly.
        /// </summary>
        private string CommandTxt { set { txtCommand.Invoke((MethodInvoker)(() => { txtCommand.Text = value; })); } }
        /// <summary>
        /// ProgressMax and ProgressMin read and write the bar through Invoke so the worker thread
        /// can use them.
        /// </summary>
        private int ProgressMax {
            get {
                int tmp = 0;
                prgFile.Invoke((MethodInvoker)(() => { tmp = prgFile.Maximum; }));
                return tmp;
            }
            set { prgFile.Invoke((MethodInvoker)(() => { prgFile.Maximum = value; })); }
        }
        private int ProgressMin {
            get {
                int tmp = 0;
                prgFile.Invoke((MethodInvoker)(() => { tmp = prgFile.Minimum; }));
                return tmp;
            }
            set { prgFile.Invoke((MethodInvoker)(() => { prgFile.Minimum = value; })); }
        }
        /// <summary>
        /// Clamps the value into the bar's current range instead of letting it throw. Example: with
        /// range 0 to 11, 15 shows as 11 and -1 shows as 0.
        /// </summary>
        private int ProgressValue {
            set {
                prgFile.Invoke((MethodInvoker)(() => {
                    if (prgFile.Minimum <= value && prgFile.Maximum >= value) prgFile.Value = value;
                    else if (prgFile.Minimum > value) prgFile.Value = prgFile.Minimum;
                    else if (prgFile.Maximum < value) prgFile.Value = prgFile.Maximum;
                }));
            }
        }
        /// <summary>
        /// The tiny 5x5 button is the focus target for the row; clicking it toggles the checkbox.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e) {
            chkSelect.Checked = !chkSelect.Checked;
        }
        /// <summary>
        /// Focus entering any child, including through the focus moves below, highlights the row;
        /// leaving removes the highlight.
        /// </summary>
        private void CFP_Printer_Enter(object sender, EventArgs e) {
            selected = true;
            RefreshColor();
        }
        private void CFP_Printer_Leave(object sender, EventArgs e) {
            selected = false;
            RefreshColor();
        }
        /// <summary>
        /// Shows the numeric key code of the released key in the command box.
        /// </summary>
        private void CFP_Printer_KeyUp(object sender, KeyEventArgs e) {
            txtCommand.Text = e.KeyValue.ToString();
        }
        /// <summary>
        /// Ticking the box or clicking a label moves focus to btnCheck, which selects this row
        /// through the Enter handler.
        /// </summary>
        private void chkSelect_CheckedChanged(object sender, EventArgs e) {
            btnCheck.Focus();
        }
        private void label_Click(object sender, EventArgs e) {
            btnCheck.Focus();
        }
        /// <summary>
        /// Uses Invoke so both the UI handlers and the worker thread can repaint; the colour comes
        /// from selected, err and the four colour fields.
        /// </summary>
        private void RefreshColor() {
            this.Invoke((MethodInvoker)(() => { BackColor = selected ? Selected : Base; }));
        }
    }
}
