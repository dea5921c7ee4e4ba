/*
 * Keeps a timestamped, coloured log of serial traffic in a read-only rich text box that other
 * threads can also write to. Unless showLog is off, each AddToLog overload picks a tag from the id
 * and takes the static LockKey. Off the UI thread it queues the append with BeginInvoke. The text
 * goes through parseLog, which names control and high bytes and, for most ids, quotes printable
 * characters through QuoteMarks; byte arrays are shown either as that text or as hex, following
 * the ASCII/HEX radio buttons. The string overload also archives and empties the box once it
 * passes logMaxLimit characters. Closing only hides the window until SaveLogAndClose sets _close,
 * and the save button can write [ST] lines out in the .in form through SaveAsIn.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Simple_Tool
{
    public partial class OKNO_LOG : Form
    {
        

        /// <summary>
        /// Static, so one lock orders AddToLog calls across every OKNO_LOG instance. It covers
        /// choosing the tag, building the timestamp and queuing the append, but not the append
        /// itself when that is marshalled with BeginInvoke.
        /// </summary>
        private static readonly object LockKey = new object();


        /// <summary>
        /// Measured against RichTextBox.TextLength by SaveLogAndClear. A box of exactly 500000
        /// characters is kept; at 500001 the next string AddToLog call archives the text and clears
        /// the box.
        /// </summary>
        private const int logMaxLimit = 500000; // maksymalna dlugosc LOG'a

        /// <summary>
        /// Question shown in the Yes/No box of the Kasuj button; it is set only through the
        /// ErrorMsg setter.
        /// </summary>
        private string _errorMsg;
        /// <summary>
        /// Gate for OKNO_LOG_FormClosing: while it is false every close request is cancelled and
        /// the window is hidden instead.
        /// </summary>
        private bool _close;
        /// <summary>
        /// Prefix of the file-type descriptions in the save dialog filter; it is set through the
        /// File setter.
        /// </summary>
        private string _file;
        /// <summary>
        /// Supplies the ESC, MFB, MFE, MFB1 and MFB2 values that parseLog replaces with their names
        /// in the displayed text.
        /// </summary>
        private Telviro.Protocol Protocol;

        /// <summary>
        /// When false, the string, byte and byte[] AddToLog overloads return before doing anything;
        /// AddToLog_stream and Clear do not check it.
        /// </summary>
        public bool showLog = true;

        /// <summary>
        /// Identyfikatory wpisów dla AddToLog (nazwy ze switch: 0 ST, 1 DF, 4 INFO)
        /// </summary>
        public static class LogType
        {
            /// <summary>
            /// Ids 2 and 3 are used below as bare numbers. 2 is tagged IN and coloured orange. 3 is
            /// what the byte[] overload turns ToSERIAL into, so that parseLog treats the bytes
            /// differently while the tag stays ST.
            /// </summary>
            public const int ToSERIAL = 0;
            public const int FromSERIAL = 1;
            public const int Warning = 4;
        }

        /// <summary>
        /// The protocol is only read here, so the field keeps whatever the caller's variable held
        /// at construction. _close starts false, so the form can only be hidden until
        /// SaveLogAndClose runs.
        /// </summary>
        public OKNO_LOG(ref Telviro.Protocol protocol)
        {
            InitializeComponent();
            _close = false;
            Protocol = protocol;
        }

        /// <summary>
        /// Appends one line as "[HH:mm:ss.fff] [tag] : text". The id picks the tag, the colour set
        /// by Colors and the way parseLog rewrites the text; an id with no case, including the
        /// default -1, is tagged ??. Before the append, SaveLogAndClear archives and clears the box
        /// if it has grown past logMaxLimit, so the new line starts the fresh log.
        /// </summary>
        public void AddToLog(string newLine, int id = -1)
        {
            // Returns before taking the lock, so a muted line is dropped for good and costs no UI
            // work.
            if (!showLog) // wyciszenie log'a
            {
                return;
            }

            string endpoint_name;

            // Held until the append is queued (other thread) or done (UI thread), so lines from
            // several threads reach the box in the order in which they got the lock.
            lock (LockKey) // zabezpiecza przed wywolaniem logu z wielu watkow
            {
                MethodInvoker method = null;

                // rozszerzenie id na nazwe robocza
                switch (id)
                {
                
                    case LogType.ToSERIAL:
                        endpoint_name = "ST";
                        break;

                    case LogType.FromSERIAL:
                        endpoint_name = "DF";
                        break;

                    // Id 2 has no LogType constant; it gets the IN tag, and Colors paints it
                    // orange.
                    case 2:
                        endpoint_name = "IN";
                        break;

                    case LogType.Warning:
                        endpoint_name = "INFO";
                        break;

                    default:
                        endpoint_name = "??";
                        break;
                }

                // The time is read here, on the calling thread, so a queued line shows when it was
                // logged rather than when the UI thread appended it. Example: 14:03:07.045 with id
                // 1 gives "[14:03:07.045] [DF] : ".
                var timeStamp = "[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] [" + endpoint_name + "] : ";

                // Reading the default colour first lets Colors("", baseColor) restore it after the
                // coloured line, so the next line does not inherit the colour.
                System.Drawing.Color baseColor = rtfLog.ForeColor;
                if (rtfLog.InvokeRequired)
                {
                    method = new MethodInvoker(() =>
                    {
                        // Runs on the UI thread, so the size check and the clearing happen in the
                        // same order as the appends.
                        SaveLogAndClear(false); // zapisz jesli nalezy i wyczysc
                        Colors(newLine, baseColor, id); // kolorowanie
                        rtfLog.AppendText(timeStamp + parseLog(newLine, id) + Environment.NewLine);
                        rtfLog.ScrollToCaret(); // scroll

                        Colors("", baseColor);
                    });
                    // BeginInvoke queues the append in call order and returns, so LockKey is not
                    // held while waiting for the UI thread.
                    rtfLog.BeginInvoke(method);
                }
                else
                {
                    // Same steps as the queued branch, run directly when already on the UI thread;
                    // this branch also writes a space between the text and the line break.
                    SaveLogAndClear(); // zapisz jesli nalezy i wyczysc
                    Colors(newLine, baseColor, id); // kolorowanie
                    rtfLog.AppendText(timeStamp + parseLog(newLine, id) + " " + Environment.NewLine);
                    rtfLog.ScrollToCaret();

                    Colors("", baseColor);
                }
            }
        }

        /// <summary>
        /// Appends parsed text with no timestamp, tag or line break, so successive calls run
        /// together on one line. It takes no lock, ignores showLog and the size check, and sets no
        /// colour. Invoke blocks the caller until the UI thread has appended the text.
        /// </summary>
        public void AddToLog_stream(string data, int id)
        {
            MethodInvoker method = null;

            if (rtfLog.InvokeRequired)
            {
                method = new MethodInvoker(() =>
                {
                    rtfLog.AppendText(parseLog(data, id));
                    rtfLog.ScrollToCaret(); // scroll
                });
                rtfLog.Invoke(method);
            }
            else
            {
                rtfLog.AppendText(parseLog(data, id));
                rtfLog.ScrollToCaret();
            }
        }

        /// <summary>
        /// Wraps the single byte in a one-element array so it goes through the byte[] overload's
        /// tagging and ASCII/HEX display.
        /// </summary>
        public void AddToLog(byte newLineByte, int id)
        {
            AddToLog(new byte[] {newLineByte}, id);
        }


        /// <summary>
        /// Logs raw bytes, shown through parseLog in ASCII mode or as two-digit hex pairs in HEX
        /// mode. It does not call SaveLogAndClear, so only lines from the string overload trigger
        /// the size archive.
        /// </summary>
        public void AddToLog(byte[] newLineBinary, int id)
        {
            if (!showLog)   // wyciszenie log'a
            {
                return;
            }

            string endpoint_name;

            lock (LockKey)  // zabezpiecza przed wywolaniem logu z wielu watkow
            {
                MethodInvoker method = null;

                // funkcja zalicza dane binarne jako id = 3 = out, przyporzadkowanie id -> string
                switch (id)
                {
                    case LogType.ToSERIAL:
                        endpoint_name = "ST";
                        break;

                    case LogType.FromSERIAL:
                        endpoint_name = "DF";
                        break;

                    case 2:
                        endpoint_name = "IN";
                        break;

                    // 3 is the id this method gives ToSERIAL lines below; a caller passing 3
                    // directly gets the same ST tag.
                    case 3:
                        endpoint_name = "ST";
                        break;

                    case LogType.Warning:
                        endpoint_name = "INFO";
                        break;

                    default:
                        endpoint_name = "??";
                        break;
                }

                // The switch has already chosen ST, so only Colors and parseLog see 3. parseLog
                // then leaves printable characters unquoted but still writes spaces as SP.
                // Example: bytes 41 20 42 in ASCII mode give "A SP B", whereas the string overload
                // with ToSERIAL gives "A B".
                if (id == LogType.ToSERIAL)
                {
                    // ustawia kolor zielony dla transmisji binarnej
                    id = 3;
                }

                var timeStamp = "[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] [" + endpoint_name + "] : ";

                System.Drawing.Color baseColor = rtfLog.ForeColor;


                // The text, decoded byte for byte (ISO-8859-1) so that ESC, MFB..MFE and every
                // byte above 0x7F keep their value for parseLog's names and 0xNN forms (which
                // SaveAsIn turns back into the same bytes), is used for ASCII display and
                // colouring. HEX display uses the raw bytes, so it shows exactly what was passed
                // in.
                string newLine = Encoding.GetEncoding(28591).GetString(newLineBinary);
                // zabezpiecza przed wysypywaniem
                if (rtfLog.InvokeRequired)
                {
                    // Both hexLine and newLine are built before queuing, so the queued append
                    // never reads the caller's array after this call returns.
                    string hexLine = BinaryToString(newLineBinary);
                    method = new MethodInvoker(() =>
                    {
                        Colors(newLine, baseColor, id); // kolorowanie
                        // The radio button is read when the UI thread runs the append, so
                        // switching the mode also affects lines that are still queued.
                        if (rbtAscii.Checked)
                        {
                            rtfLog.AppendText(timeStamp + parseLog(newLine, id) + Environment.NewLine);
                        }
                        else
                        {
                            rtfLog.AppendText(timeStamp + hexLine + Environment.NewLine);
                        }

                        rtfLog.ScrollToCaret(); // scroll

                        Colors("", baseColor); // czyszczenie
                    });
                    rtfLog.BeginInvoke(method);
                }
                else
                {
                    Colors(newLine, baseColor, id); // kolorowanie
                    if (rbtAscii.Checked)
                    {
                        // Example: bytes 41 0D with ToSERIAL become "A\r" and then "A CR ". In
                        // ASCII mode that text plus one more space is appended after the header;
                        // in HEX mode the line shows "41 0D ".
                        rtfLog.AppendText(timeStamp + parseLog(newLine, id) + " " + Environment.NewLine);
                    }
                    else
                    {
                        rtfLog.AppendText(timeStamp + BinaryToString(newLineBinary) + Environment.NewLine);
                    }
                    rtfLog.ScrollToCaret();

                    Colors("", baseColor);
                }
            }
        }

        /// <summary>
        /// Sets SelectionColor for the AppendText that follows. Each AddToLog call runs it before
        /// appending and again with an empty string afterwards to return to baseColor. ACK and NAK,
        /// either as words or as the single characters 0x06 and 0x15, are coloured only on
        /// FromSERIAL lines. The checks run in order and later ones overwrite earlier ones, so an
        /// empty line always gets baseColor whatever its id.
        /// </summary>
        public void Colors(string newLine, System.Drawing.Color baseColor, int id = -1)
        {
            if (newLine == "ACK" || newLine == "\u0006")
            {
                if (id == LogType.FromSERIAL) { rtfLog.SelectionColor = System.Drawing.Color.GreenYellow; }
            }

            if (newLine == "NAK" || newLine == "\u0015")
            {
                if (id == LogType.FromSERIAL) { rtfLog.SelectionColor = System.Drawing.Color.FromArgb(220, 0, 0); }
            }

            // Id 2 lines are orange and INFO lines light grey whatever their text. Ids 0, 3 and
            // unlisted ids keep the colour already selected, which is baseColor after the previous
            // reset.
            if (id == 2) { rtfLog.SelectionColor = System.Drawing.Color.Orange; } // kolorowanie dla danych wejsciowych

            if (id == LogType.Warning) { rtfLog.SelectionColor = System.Drawing.Color.LightGray; } // kolorowanie dla informacji

            if (newLine == "") { rtfLog.SelectionColor = baseColor; } // czyszczenie kolorowania
        }
        /// <summary>
        /// Empties the box from any thread, blocking until the UI thread has done it. Unlike
        /// SaveLogAndClear and the Kasuj button, it writes no file and asks no question.
        /// </summary>
        public void Clear()
        {
            MethodInvoker method = null;

            if (rtfLog.InvokeRequired)
            {
                method = new MethodInvoker(() =>
                {
                    rtfLog.Text = "";
                });
                rtfLog.Invoke(method);
            }
            else
            {
                rtfLog.Text = "";
            }
        }


        /// <summary>
        /// Builds display text in three passes. First QuoteMarks runs for most ids. Then spaces
        /// become SP for ids other than 0, 2 and 4. Finally ESC, the MFB/MFE codes and several
        /// control characters become names, and the remaining listed codes become 0xNN. Spaces are
        /// converted before any names are inserted, so the spaces around the names never turn into
        /// SP. Example: FromSERIAL "A B" becomes "'A' SP 'B'".
        /// </summary>
        private string parseLog(string newLine, int id)
        {
            // Only FromSERIAL and unlisted ids, such as -1, are quoted; the exact texts ACK and
            // NAK are left bare.
            if ((id != LogType.ToSERIAL) && (id != 2) && (id != 3) && (id != LogType.Warning) && (newLine != "ACK") && (newLine != "NAK")) // dodanie bialych spacji dla komunikatow
            {
                newLine = QuoteMarks(newLine); // komunikaty obustronnie w cudzyslow
            }
            // Spaces stay literal for ToSERIAL strings and for IN and INFO lines. Binary ToSERIAL
            // lines, remapped to 3, still get SP, which SaveAsIn later turns into ~.
            if ((id != LogType.ToSERIAL) && (id != 2) && (id != LogType.Warning)) // dodaje SP dla innych danych nie wejsciowych
            {
                newLine = newLine.Replace(char.ToString(' '), " SP ");
            }

            // Named replacements run before the 0xNN block, so a code that matches one of them is
            // shown by name. For example, \r is already CR when the 0x0D rule runs, so that rule
            // finds nothing.
            newLine = newLine.Replace(char.ToString((char)Protocol.ESC), " ESC ");
            newLine = newLine.Replace(char.ToString('\u0006'), " ACK ");
            newLine = newLine.Replace(char.ToString('\u0015'), " NAK ");
            newLine = newLine.Replace(char.ToString('\n'), " LF ");
            newLine = newLine.Replace(char.ToString('\r'), " CR ");
            newLine = newLine.Replace(char.ToString('\0'), " NUL " );

            newLine = newLine.Replace(char.ToString((char)Protocol.MFB), " MFB ");
            newLine = newLine.Replace(char.ToString((char)Protocol.MFE), " MFE ");
            newLine = newLine.Replace(char.ToString((char)Protocol.MFB1), " MFB1 ");
            newLine = newLine.Replace(char.ToString((char)Protocol.MFB2), " MFB2 ");

            newLine = newLine.Replace(char.ToString(((char)0x01)), " 0x01 ");
            newLine = newLine.Replace(char.ToString(((char)0x02)), " 0x02 ");
            newLine = newLine.Replace(char.ToString(((char)0x03)), " 0x03 ");
            newLine = newLine.Replace(char.ToString(((char)0x04)), " 0x04 ");
            newLine = newLine.Replace(char.ToString(((char)0x05)), " 0x05 ");
            newLine = newLine.Replace(char.ToString(((char)0x07)), " 0x07 ");
            newLine = newLine.Replace(char.ToString(((char)0x08)), " 0x08 ");
            newLine = newLine.Replace(char.ToString(((char)0x09)), " 0x09 ");
            newLine = newLine.Replace(char.ToString(((char)0x0B)), " 0x0B ");
            newLine = newLine.Replace(char.ToString(((char)0x0C)), " 0x0C ");
            newLine = newLine.Replace(char.ToString(((char)0x0D)), " 0x0D ");
            newLine = newLine.Replace(char.ToString(((char)0x0E)), " 0x0E ");
            newLine = newLine.Replace(char.ToString(((char)0x0F)), " 0x0F ");
            newLine = newLine.Replace(char.ToString(((char)0x10)), " 0x10 ");
            newLine = newLine.Replace(char.ToString(((char)0x11)), " 0x11 ");
            newLine = newLine.Replace(char.ToString(((char)0x12)), " 0x12 ");
            newLine = newLine.Replace(char.ToString(((char)0x13)), " 0x13 ");
            newLine = newLine.Replace(char.ToString(((char)0x14)), " 0x14 ");
            newLine = newLine.Replace(char.ToString(((char)0x15)), " 0x15 ");
            newLine = newLine.Replace(char.ToString(((char)0x16)), " 0x16 ");
            newLine = newLine.Replace(char.ToString(((char)0x17)), " 0x17 ");
            newLine = newLine.Replace(char.ToString(((char)0x18)), " 0x18 ");
            newLine = newLine.Replace(char.ToString(((char)0x19)), " 0x19 ");
            newLine = newLine.Replace(char.ToString(((char)0x1A)), " 0x1A ");
            newLine = newLine.Replace(char.ToString(((char)0x1B)), " 0x1B ");
            newLine = newLine.Replace(char.ToString(((char)0x1C)), " 0x1C ");
            newLine = newLine.Replace(char.ToString(((char)0x1D)), " 0x1D ");
            newLine = newLine.Replace(char.ToString(((char)0x1E)), " 0x1E ");
            newLine = newLine.Replace(char.ToString(((char)0x1F)), " 0x1F ");

            // These compare the decoded char code; binary lines are decoded byte for byte, so
            // for them the char code is the raw byte.
            newLine = newLine.Replace(char.ToString(((char)0x80)), " 0x80 ");
            newLine = newLine.Replace(char.ToString(((char)0x81)), " 0x81 ");
            newLine = newLine.Replace(char.ToString(((char)0x82)), " 0x82 ");
            newLine = newLine.Replace(char.ToString(((char)0x83)), " 0x83 ");
            newLine = newLine.Replace(char.ToString(((char)0x84)), " 0x84 ");
            newLine = newLine.Replace(char.ToString(((char)0x85)), " 0x85 ");
            newLine = newLine.Replace(char.ToString(((char)0x86)), " 0x86 ");
            newLine = newLine.Replace(char.ToString(((char)0x87)), " 0x87 ");
            newLine = newLine.Replace(char.ToString(((char)0x88)), " 0x88 ");
            newLine = newLine.Replace(char.ToString(((char)0x89)), " 0x89 ");
            newLine = newLine.Replace(char.ToString(((char)0x8A)), " 0x8A ");
            newLine = newLine.Replace(char.ToString(((char)0x8B)), " 0x8B ");
            newLine = newLine.Replace(char.ToString(((char)0x8C)), " 0x8C ");
            newLine = newLine.Replace(char.ToString(((char)0x8D)), " 0x8D ");
            newLine = newLine.Replace(char.ToString(((char)0x8E)), " 0x8E ");
            newLine = newLine.Replace(char.ToString(((char)0x8F)), " 0x8F ");
            newLine = newLine.Replace(char.ToString(((char)0x90)), " 0x90 ");
            newLine = newLine.Replace(char.ToString(((char)0x91)), " 0x91 ");
            newLine = newLine.Replace(char.ToString(((char)0x92)), " 0x92 ");
            newLine = newLine.Replace(char.ToString(((char)0x93)), " 0x93 ");
            newLine = newLine.Replace(char.ToString(((char)0x94)), " 0x94 ");
            newLine = newLine.Replace(char.ToString(((char)0x95)), " 0x95 ");
            newLine = newLine.Replace(char.ToString(((char)0x96)), " 0x96 ");
            newLine = newLine.Replace(char.ToString(((char)0x97)), " 0x97 ");
            newLine = newLine.Replace(char.ToString(((char)0x98)), " 0x98 ");
            newLine = newLine.Replace(char.ToString(((char)0x99)), " 0x99 ");
            newLine = newLine.Replace(char.ToString(((char)0x9A)), " 0x9A ");
            newLine = newLine.Replace(char.ToString(((char)0x9B)), " 0x9B ");
            newLine = newLine.Replace(char.ToString(((char)0x9C)), " 0x9C ");
            newLine = newLine.Replace(char.ToString(((char)0x9D)), " 0x9D ");
            newLine = newLine.Replace(char.ToString(((char)0x9E)), " 0x9E ");
            newLine = newLine.Replace(char.ToString(((char)0x9F)), " 0x9F ");

            newLine = newLine.Replace(char.ToString(((char)0xA0)), " 0xA0 ");
            newLine = newLine.Replace(char.ToString(((char)0xA1)), " 0xA1 ");
            newLine = newLine.Replace(char.ToString(((char)0xA2)), " 0xA2 ");
            newLine = newLine.Replace(char.ToString(((char)0xA3)), " 0xA3 ");
            newLine = newLine.Replace(char.ToString(((char)0xA4)), " 0xA4 ");
            newLine = newLine.Replace(char.ToString(((char)0xA5)), " 0xA5 ");
            newLine = newLine.Replace(char.ToString(((char)0xA6)), " 0xA6 ");
            newLine = newLine.Replace(char.ToString(((char)0xA7)), " 0xA7 ");
            newLine = newLine.Replace(char.ToString(((char)0xA8)), " 0xA8 ");
            newLine = newLine.Replace(char.ToString(((char)0xA9)), " 0xA9 ");
            newLine = newLine.Replace(char.ToString(((char)0xAA)), " 0xAA ");
            newLine = newLine.Replace(char.ToString(((char)0xAB)), " 0xAB ");
            newLine = newLine.Replace(char.ToString(((char)0xAC)), " 0xAC ");
            newLine = newLine.Replace(char.ToString(((char)0xAD)), " 0xAD ");
            newLine = newLine.Replace(char.ToString(((char)0xAE)), " 0xAE ");
            newLine = newLine.Replace(char.ToString(((char)0xAF)), " 0xAF ");
            newLine = newLine.Replace(char.ToString(((char)0xB0)), " 0xB0 ");
            newLine = newLine.Replace(char.ToString(((char)0xB1)), " 0xB1 ");
            newLine = newLine.Replace(char.ToString(((char)0xB2)), " 0xB2 ");
            newLine = newLine.Replace(char.ToString(((char)0xB3)), " 0xB3 ");
            newLine = newLine.Replace(char.ToString(((char)0xB4)), " 0xB4 ");
            newLine = newLine.Replace(char.ToString(((char)0xB5)), " 0xB5 ");
            newLine = newLine.Replace(char.ToString(((char)0xB6)), " 0xB6 ");
            newLine = newLine.Replace(char.ToString(((char)0xB7)), " 0xB7 ");
            newLine = newLine.Replace(char.ToString(((char)0xB8)), " 0xB8 ");
            newLine = newLine.Replace(char.ToString(((char)0xB9)), " 0xB9 ");
            newLine = newLine.Replace(char.ToString(((char)0xBA)), " 0xBA ");
            newLine = newLine.Replace(char.ToString(((char)0xBB)), " 0xBB ");
            newLine = newLine.Replace(char.ToString(((char)0xBC)), " 0xBC ");
            newLine = newLine.Replace(char.ToString(((char)0xBD)), " 0xBD ");
            newLine = newLine.Replace(char.ToString(((char)0xBE)), " 0xBE ");
            newLine = newLine.Replace(char.ToString(((char)0xBF)), " 0xBF ");

            newLine = newLine.Replace(char.ToString(((char)0xC0)), " 0xC0 ");
            newLine = newLine.Replace(char.ToString(((char)0xC1)), " 0xC1 ");
            newLine = newLine.Replace(char.ToString(((char)0xC2)), " 0xC2 ");
            newLine = newLine.Replace(char.ToString(((char)0xC3)), " 0xC3 ");
            newLine = newLine.Replace(char.ToString(((char)0xC4)), " 0xC4 ");
            newLine = newLine.Replace(char.ToString(((char)0xC5)), " 0xC5 ");
            newLine = newLine.Replace(char.ToString(((char)0xC6)), " 0xC6 ");
            newLine = newLine.Replace(char.ToString(((char)0xC7)), " 0xC7 ");
            newLine = newLine.Replace(char.ToString(((char)0xC8)), " 0xC8 ");
            newLine = newLine.Replace(char.ToString(((char)0xC9)), " 0xC9 ");
            newLine = newLine.Replace(char.ToString(((char)0xCA)), " 0xCA ");
            newLine = newLine.Replace(char.ToString(((char)0xCB)), " 0xCB ");
            newLine = newLine.Replace(char.ToString(((char)0xCC)), " 0xCC ");
            newLine = newLine.Replace(char.ToString(((char)0xCD)), " 0xCD ");
            newLine = newLine.Replace(char.ToString(((char)0xCE)), " 0xCE ");
            newLine = newLine.Replace(char.ToString(((char)0xCF)), " 0xCF ");
            newLine = newLine.Replace(char.ToString(((char)0xD0)), " 0xD0 ");
            newLine = newLine.Replace(char.ToString(((char)0xD1)), " 0xD1 ");
            newLine = newLine.Replace(char.ToString(((char)0xD2)), " 0xD2 ");
            newLine = newLine.Replace(char.ToString(((char)0xD3)), " 0xD3 ");
            newLine = newLine.Replace(char.ToString(((char)0xD4)), " 0xD4 ");
            newLine = newLine.Replace(char.ToString(((char)0xD5)), " 0xD5 ");
            newLine = newLine.Replace(char.ToString(((char)0xD6)), " 0xD6 ");
            newLine = newLine.Replace(char.ToString(((char)0xD7)), " 0xD7 ");
            newLine = newLine.Replace(char.ToString(((char)0xD8)), " 0xD8 ");
            newLine = newLine.Replace(char.ToString(((char)0xD9)), " 0xD9 ");
            newLine = newLine.Replace(char.ToString(((char)0xDA)), " 0xDA ");
            newLine = newLine.Replace(char.ToString(((char)0xDB)), " 0xDB ");
            newLine = newLine.Replace(char.ToString(((char)0xDC)), " 0xDC ");
            newLine = newLine.Replace(char.ToString(((char)0xDD)), " 0xDD ");
            newLine = newLine.Replace(char.ToString(((char)0xDE)), " 0xDE ");
            newLine = newLine.Replace(char.ToString(((char)0xDF)), " 0xDF ");

            newLine = newLine.Replace(char.ToString(((char)0xE0)), " 0xE0 ");
            newLine = newLine.Replace(char.ToString(((char)0xE1)), " 0xE1 ");
            newLine = newLine.Replace(char.ToString(((char)0xE2)), " 0xE2 ");
            newLine = newLine.Replace(char.ToString(((char)0xE3)), " 0xE3 ");
            newLine = newLine.Replace(char.ToString(((char)0xE4)), " 0xE4 ");
            newLine = newLine.Replace(char.ToString(((char)0xE5)), " 0xE5 ");
            newLine = newLine.Replace(char.ToString(((char)0xE6)), " 0xE6 ");
            newLine = newLine.Replace(char.ToString(((char)0xE7)), " 0xE7 ");
            newLine = newLine.Replace(char.ToString(((char)0xE8)), " 0xE8 ");
            newLine = newLine.Replace(char.ToString(((char)0xE9)), " 0xE9 ");
            newLine = newLine.Replace(char.ToString(((char)0xEA)), " 0xEA ");
            newLine = newLine.Replace(char.ToString(((char)0xEB)), " 0xEB ");
            newLine = newLine.Replace(char.ToString(((char)0xEC)), " 0xEC ");
            newLine = newLine.Replace(char.ToString(((char)0xED)), " 0xED ");
            newLine = newLine.Replace(char.ToString(((char)0xEE)), " 0xEE ");
            newLine = newLine.Replace(char.ToString(((char)0xEF)), " 0xEF ");
            newLine = newLine.Replace(char.ToString(((char)0xF0)), " 0xF0 ");
            newLine = newLine.Replace(char.ToString(((char)0xF1)), " 0xF1 ");
            newLine = newLine.Replace(char.ToString(((char)0xF2)), " 0xF2 ");
            newLine = newLine.Replace(char.ToString(((char)0xF3)), " 0xF3 ");
            newLine = newLine.Replace(char.ToString(((char)0xF4)), " 0xF4 ");
            newLine = newLine.Replace(char.ToString(((char)0xF5)), " 0xF5 ");
            newLine = newLine.Replace(char.ToString(((char)0xF6)), " 0xF6 ");
            newLine = newLine.Replace(char.ToString(((char)0xF7)), " 0xF7 ");
            newLine = newLine.Replace(char.ToString(((char)0xF8)), " 0xF8 ");
            newLine = newLine.Replace(char.ToString(((char)0xF9)), " 0xF9 ");
            newLine = newLine.Replace(char.ToString(((char)0xFA)), " 0xFA ");
            newLine = newLine.Replace(char.ToString(((char)0xFB)), " 0xFB ");
            newLine = newLine.Replace(char.ToString(((char)0xFC)), " 0xFC ");
            newLine = newLine.Replace(char.ToString(((char)0xFD)), " 0xFD ");
            newLine = newLine.Replace(char.ToString(((char)0xFE)), " 0xFE ");
            newLine = newLine.Replace(char.ToString(((char)0xFF)), " 0xFF ");
            // DEL is converted last; its position does not matter, because none of the earlier
            // replacements insert it.
            newLine = newLine.Replace(char.ToString(((char)0x7F)), " 0x7F ");

            // Drops the = of the =0x form that SaveAsIn writes, so such text shows as plain 0xNN.
            newLine = newLine.Replace("=0x", "0x");

            // wycinanie dodatkowego statusu dla polecenia IS
            newLine = newLine.Replace("'ODCZYT'", "ACK");
            // QuoteMarks turns a standalone ODCZYT into 'ODCZYT', so the quoted form is replaced
            // first to avoid quotes around ACK; the bare form covers unquoted ids and longer runs.
            newLine = newLine.Replace("ODCZYT", "ACK");

            // Removes the single space that a leading named or 0xNN code leaves at the start.
            // Example: "\x02A" with ToSERIAL becomes " 0x02 A" and then "0x02 A". Only one space
            // is removed, and an empty line is left as it is.
            if (newLine != "") { if (newLine[0] == ' ') { newLine = newLine.Remove(0,1); } }

            return newLine;
        }

        /// <summary>
        /// Wraps each printable ASCII character except space in single quotes, then deletes every
        /// "''" pair, which merges neighbouring characters into one quoted run. Example: "AB"
        /// becomes "'A'B", then "'A''B'", then "'AB'". "A B" stays as "'A' 'B'" because the space
        /// keeps the quotes apart. Characters outside 0x21-0x7E pass through unchanged for parseLog
        /// to name.
        /// </summary>
        private string QuoteMarks(string newLine)
        {
            newLine = newLine.Replace(char.ToString('!'), "'" + '!' + "'");
            newLine = newLine.Replace(char.ToString('"'), "'" + '"' + "'");
            newLine = newLine.Replace(char.ToString('#'), "'" + '#' + "'");
            newLine = newLine.Replace(char.ToString('$'), "'" + '$' + "'");
            newLine = newLine.Replace(char.ToString('%'), "'" + '%' + "'");
            newLine = newLine.Replace(char.ToString('&'), "'" + '&' + "'");
            newLine = newLine.Replace(char.ToString('\''),"'" + '\'' + "'");
            newLine = newLine.Replace(char.ToString('('), "'" + '(' + "'");
            newLine = newLine.Replace(char.ToString(')'), "'" + ')' + "'");
            newLine = newLine.Replace(char.ToString('*'), "'" + '*' + "'");
            newLine = newLine.Replace(char.ToString('+'), "'" + '+' + "'");
            newLine = newLine.Replace(char.ToString(','), "'" + ',' + "'");
            newLine = newLine.Replace(char.ToString('-'), "'" + '-' + "'");
            newLine = newLine.Replace(char.ToString('.'), "'" + '.' + "'");
            newLine = newLine.Replace(char.ToString('/'), "'" + '/' + "'");
            newLine = newLine.Replace(char.ToString('0'), "'" + '0' + "'");
            newLine = newLine.Replace(char.ToString('1'), "'" + '1' + "'");
            newLine = newLine.Replace(char.ToString('2'), "'" + '2' + "'");
            newLine = newLine.Replace(char.ToString('3'), "'" + '3' + "'");
            newLine = newLine.Replace(char.ToString('4'), "'" + '4' + "'");
            newLine = newLine.Replace(char.ToString('5'), "'" + '5' + "'");
            newLine = newLine.Replace(char.ToString('6'), "'" + '6' + "'");
            newLine = newLine.Replace(char.ToString('7'), "'" + '7' + "'");
            newLine = newLine.Replace(char.ToString('8'), "'" + '8' + "'");
            newLine = newLine.Replace(char.ToString('9'), "'" + '9' + "'");
            newLine = newLine.Replace(char.ToString(':'), "'" + ':' + "'");
            newLine = newLine.Replace(char.ToString(';'), "'" + ';' + "'");
            newLine = newLine.Replace(char.ToString('<'), "'" + '<' + "'");
            newLine = newLine.Replace(char.ToString('='), "'" + '=' + "'");
            newLine = newLine.Replace(char.ToString('>'), "'" + '>' + "'");
            newLine = newLine.Replace(char.ToString('?'), "'" + '?' + "'");
            newLine = newLine.Replace(char.ToString('@'), "'" + '@' + "'");
            newLine = newLine.Replace(char.ToString('A'), "'" + 'A' + "'");
            newLine = newLine.Replace(char.ToString('B'), "'" + 'B' + "'");
            newLine = newLine.Replace(char.ToString('C'), "'" + 'C' + "'");
            newLine = newLine.Replace(char.ToString('D'), "'" + 'D' + "'");
            newLine = newLine.Replace(char.ToString('E'), "'" + 'E' + "'");
            newLine = newLine.Replace(char.ToString('F'), "'" + 'F' + "'");
            newLine = newLine.Replace(char.ToString('G'), "'" + 'G' + "'");
            newLine = newLine.Replace(char.ToString('H'), "'" + 'H' + "'");
            newLine = newLine.Replace(char.ToString('I'), "'" + 'I' + "'");
            newLine = newLine.Replace(char.ToString('J'), "'" + 'J' + "'");
            newLine = newLine.Replace(char.ToString('K'), "'" + 'K' + "'");
            newLine = newLine.Replace(char.ToString('L'), "'" + 'L' + "'");
            newLine = newLine.Replace(char.ToString('M'), "'" + 'M' + "'");
            newLine = newLine.Replace(char.ToString('N'), "'" + 'N' + "'");
            newLine = newLine.Replace(char.ToString('O'), "'" + 'O' + "'");
            newLine = newLine.Replace(char.ToString('P'), "'" + 'P' + "'");
            newLine = newLine.Replace(char.ToString('Q'), "'" + 'Q' + "'");
            newLine = newLine.Replace(char.ToString('R'), "'" + 'R' + "'");
            newLine = newLine.Replace(char.ToString('S'), "'" + 'S' + "'");
            newLine = newLine.Replace(char.ToString('T'), "'" + 'T' + "'");
            newLine = newLine.Replace(char.ToString('U'), "'" + 'U' + "'");
            newLine = newLine.Replace(char.ToString('V'), "'" + 'V' + "'");
            newLine = newLine.Replace(char.ToString('W'), "'" + 'W' + "'");
            newLine = newLine.Replace(char.ToString('X'), "'" + 'X' + "'");
            newLine = newLine.Replace(char.ToString('Y'), "'" + 'Y' + "'");
            newLine = newLine.Replace(char.ToString('Z'), "'" + 'Z' + "'");
            newLine = newLine.Replace(char.ToString('['), "'" + '[' + "'");
            newLine = newLine.Replace(char.ToString('\\'),"'" + '\\' + "'");
            newLine = newLine.Replace(char.ToString(']'), "'" + ']' + "'");
            newLine = newLine.Replace(char.ToString('^'), "'" + '^' + "'");
            newLine = newLine.Replace(char.ToString('_'), "'" + '_' + "'");
            newLine = newLine.Replace(char.ToString('`'), "'" + '`' + "'");
            newLine = newLine.Replace(char.ToString('a'), "'" + 'a' + "'");
            newLine = newLine.Replace(char.ToString('b'), "'" + 'b' + "'");
            newLine = newLine.Replace(char.ToString('c'), "'" + 'c' + "'");
            newLine = newLine.Replace(char.ToString('d'), "'" + 'd' + "'");
            newLine = newLine.Replace(char.ToString('e'), "'" + 'e' + "'");
            newLine = newLine.Replace(char.ToString('f'), "'" + 'f' + "'");
            newLine = newLine.Replace(char.ToString('g'), "'" + 'g' + "'");
            newLine = newLine.Replace(char.ToString('h'), "'" + 'h' + "'");
            newLine = newLine.Replace(char.ToString('i'), "'" + 'i' + "'");
            newLine = newLine.Replace(char.ToString('j'), "'" + 'j' + "'");
            newLine = newLine.Replace(char.ToString('k'), "'" + 'k' + "'");
            newLine = newLine.Replace(char.ToString('l'), "'" + 'l' + "'");
            newLine = newLine.Replace(char.ToString('m'), "'" + 'm' + "'");
            newLine = newLine.Replace(char.ToString('n'), "'" + 'n' + "'");
            newLine = newLine.Replace(char.ToString('o'), "'" + 'o' + "'");
            newLine = newLine.Replace(char.ToString('p'), "'" + 'p' + "'");
            newLine = newLine.Replace(char.ToString('q'), "'" + 'q' + "'");
            newLine = newLine.Replace(char.ToString('r'), "'" + 'r' + "'");
            newLine = newLine.Replace(char.ToString('s'), "'" + 's' + "'");
            newLine = newLine.Replace(char.ToString('t'), "'" + 't' + "'");
            newLine = newLine.Replace(char.ToString('u'), "'" + 'u' + "'");
            newLine = newLine.Replace(char.ToString('v'), "'" + 'v' + "'");
            newLine = newLine.Replace(char.ToString('w'), "'" + 'w' + "'");
            newLine = newLine.Replace(char.ToString('x'), "'" + 'x' + "'");
            newLine = newLine.Replace(char.ToString('y'), "'" + 'y' + "'");
            newLine = newLine.Replace(char.ToString('z'), "'" + 'z' + "'");
            newLine = newLine.Replace(char.ToString('{'), "'" + '{' + "'");
            newLine = newLine.Replace(char.ToString('|'), "'" + '|' + "'");
            newLine = newLine.Replace(char.ToString('}'), "'" + '}' + "'");
            newLine = newLine.Replace(char.ToString('~'), "'" + '~' + "'");

            newLine = newLine.Replace("''", "");

            return newLine;
        }

        /// <summary>
        /// SaveLogAndClear compares this with logMaxLimit; it counts characters in the box, not
        /// bytes in any file.
        /// </summary>
        public int logLength
        {
            get { return rtfLog.TextLength; }
        }
        
        /// <summary>
        /// Folder Log w bieżącym katalogu (tworzony, gdy go brak), z separatorem na końcu.
        /// </summary>
        private static string FolderLogu()
        {
            // Path.Combine adds no trailing separator, and callers append a file name directly to
            // the result, so any separator between folder and file name has to come from
            // GlowneOkno.logFolderName. CreateDirectory does nothing when the folder already
            // exists.
            string folder = Path.Combine(Environment.CurrentDirectory, GlowneOkno.logFolderName);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Writes the whole log to lastLOG.txt in the log folder, replacing any earlier copy, then
        /// actually closes the form. A failed write is swallowed, so the window closes anyway.
        /// </summary>
        public void SaveLogAndClose()
        {
          
            try
            {
                System.IO.File.WriteAllText(FolderLogu() + @"lastLOG.txt", rtfLog.Text.Replace("\n", Environment.NewLine));
            }

            catch
            {


            }

              // Set before Close so that OKNO_LOG_FormClosing lets this close through instead of
              // cancelling it and hiding the window.
              _close = true;
           Close();

           
        }

        /// <summary>
        /// Sprawdza długość log-a i zapisuje log w zależności od długości.
        /// </summary>
        public void SaveLogAndClear(bool forceClear = false)
        {
            // The string AddToLog calls this before each append; forceClear archives and empties
            // the box whatever its length. Example: at 500001 characters, the next line first
            // causes SimpleTool_Log_ plus the dd-MM-yyyy_HH.mm stamp and .txt to be written and
            // the box to be cleared, and then that line is appended to the empty box.
            if (logLength > logMaxLimit || forceClear)
            {
               
                    try
                    {
                        // The name has minute resolution and WriteAllText overwrites, so two
                        // archives in the same minute keep only the later one. RichTextBox text
                        // uses bare \n breaks, which are written out as Environment.NewLine.
                        System.IO.File.WriteAllText(FolderLogu() + @"SimpleTool_Log_" + DateTime.Now.ToString("dd-MM-yyyy_HH.mm") + ".txt", rtfLog.Text.Replace("\n", Environment.NewLine));
                    }

                    catch
                    {


                    }
                // Runs whether or not the write succeeded, so text that could not be archived is
                // still removed.
                rtfLog.Text = "";
               

            }
        }

        /// <summary>
        /// Write-only setters for the three button captions, so the owner can set the labels from
        /// outside.
        /// </summary>
        public string OK
        {
            set { button_OK.Text = value; }
        }

        public string Zapisz
        {
            set { button_zapisz.Text = value; }
        }

        public string Kasuj
        {
            set { button_kasujLog.Text = value; }
        }

        /// <summary>
        /// Sets the question asked in the Kasuj button's confirmation box.
        /// </summary>
        public string ErrorMsg
        {
            set { _errorMsg = value; }
        }

        /// <summary>
        /// Sets the prefix shown in the save dialog's file-type names.
        /// </summary>
        public string File
        {
            set { _file = value; }
        }

        /// <summary>
        /// Reads the ASCII radio button; the setter checks one button and unchecks the other. The
        /// mode decides how later byte[] lines are shown and whether the save dialog offers .in.
        /// </summary>
        public bool AsciiMode
        {
            get { return rbtAscii.Checked; }
            set
            {
                rbtAscii.Checked = value;
                rbtHex.Checked = !value;
            }
        }

        /// <summary>
        /// Formats each byte as two uppercase hex digits followed by a space, so {0x41, 0x0D} gives
        /// "41 0D " and an empty array gives an empty string.
        /// </summary>
        private string BinaryToString(byte[] bin)
        {
            string hex = string.Empty;

            for (int i = 0; i < bin.Length; i++)
            {
                hex += bin[i].ToString("X2") + ' ';
            }

            return hex;
        }

        /// <summary>
        /// Only hides the window; the text stays, and AddToLog keeps appending to the hidden box.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Offers .txt, plus .in in ASCII mode. It then writes either the whole log as text or, for
        /// a name ending in .in, only the [ST] lines through SaveAsIn. The suggested name follows
        /// the same pattern as the archives written by SaveLogAndClear.
        /// </summary>
        private void button_zapisz_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            DialogResult result = DialogResult.None;

            if (rbtAscii.Checked)
            {
                sfd.Filter = _file + " TXT| *.txt| In|*.in";
            }
            else
            {
                sfd.Filter = _file + " TXT| *.txt";
            }
            sfd.DefaultExt = "txt|in";
            sfd.FileName = @"SimpleTool_Log_" + DateTime.Now.ToString("dd-MM-yyyy_HH.mm");

            result = sfd.ShowDialog();

            if (result == DialogResult.OK)
            {
                // The extension is taken from the last three characters of the chosen path and
                // compared case-sensitively. Only a name ending exactly in .in goes to SaveAsIn;
                // any other name, such as LOG.IN, is written as plain text whatever filter was
                // picked.
                if (sfd.FileName.Substring(sfd.FileName.Length - 3, 3) == ".in")
                {
                    SaveAsIn(sfd.FileName);
                }
                else
                {
                    // The box's \n breaks become Environment.NewLine in the file.
                    System.IO.File.WriteAllText(sfd.FileName, rtfLog.Text.Replace("\n", Environment.NewLine));
                }
            }
        }

        /// <summary>
        /// Turns every close request into a hide while _close is false, so the form and its log
        /// stay alive for the next Show. Only SaveLogAndClose sets _close and so lets the form
        /// really close.
        /// </summary>
        private void OKNO_LOG_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !_close;

            if (!_close)
            {
                Hide();
            }
        }

        /// <summary>
        /// Asks with _errorMsg and clears the box only on Yes; nothing is written to a file first.
        /// </summary>
        private void button_kasujLog_Click(object sender, EventArgs e)
        {
            DialogResult result = DialogResult.None;

            result = MessageBox.Show(_errorMsg, "", MessageBoxButtons.YesNo);

            if (result == DialogResult.Yes)
            {
                rtfLog.Clear();
            }
        }

       

        /// <summary>
        /// Writes an .in file: a one-line header, then the text of each [ST] line with its
        /// timestamp and tag cut off. Spaces shown as SP become ~, and 0xNN becomes =0xNN. Lines
        /// with other tags, and lines without " : ", are skipped. Example: "[12:55:20.732] [ST] :
        /// IA1234 SP 0x20 SP O" is written as "IA1234~=0x20~O".
        /// </summary>
        public void SaveAsIn(string path)
        {
            string line;
            

            // WriteAllText replaces any existing file, so the header starts the file fresh and the
            // loop below appends one line per [ST] entry.
            System.IO.File.WriteAllText(path, "* SimpleTool .IN Log" + DateTime.Now.ToString("dd-MM-yyyy_HH.mm") + " *" + Environment.NewLine);

            foreach (string line2 in rtfLog.Lines)
            {
                line = "";
                // The first " : " ends the "[time] [tag] : " header, because the timestamp uses
                // colons with no spaces around them.
                var index = line2.IndexOf(" : ");

                if (index != -1)
                {
                    // The header is kept together with the separator, and only this part is
                    // searched for [ST], so a line with another tag whose text contains [ST] is
                    // not taken.
                    line = line2.Substring(0, index + 3);

                    if (line.Contains("[ST]"))
                    { 
                        string new_line = line2.Substring(line.Length); // wycinanie komentarzy (ex. "[12:55:20.732] : IA1234 SP 0x20 SP O")
                        // Turning " SP " into ~ relies on the spaces that parseLog always puts
                        // around SP. Literal spaces in ToSERIAL string lines, which parseLog
                        // leaves as they are, stay in the file, and so does the trailing space
                        // left by the UI-thread append.
                        System.IO.File.AppendAllText(path, new_line.Replace(" SP ", "~").Replace("0x", "=0x") + Environment.NewLine);
                    }
                }
            }
                
                
                
        }
    }
}
