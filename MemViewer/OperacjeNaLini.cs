/*
 * Lays out fixed-width text lines and appends them to a RichTextBox. String helpers pad, centre
 * and join text against _maxDlLn, and the Line, MultiLine and BreakLine methods write the results.
 * Every method that touches the control checks InvokeRequired and reruns its work through Invoke,
 * so callers on worker threads reach the control's own thread; the ThreadUnsafe_ methods do the
 * actual writing and expect to already be on that thread. HtmlLine cuts a line at closing tags,
 * reads each segment's text-align, and places left, centre and right text in one row, or wraps
 * them when they don't fit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace MemViewer
{
    public class OperacjeNaLini
    {
        private enum HtmlAlign
        { 
            Unknown,
            Left,
            Center,
            Right,
        }
        

        /// <summary>
        /// The control that receives all output; it is either passed in by the caller or created by
        /// the parameterless constructor.
        /// </summary>
        private RichTextBox output;
        /// <summary>
        /// Target line width in characters, used by the alignment helpers; BreakLine uses a fixed
        /// 56 instead of this value.
        /// </summary>
        private int _maxDlLn = 56;

        public OperacjeNaLini(RichTextBox outputBox)
        {
            output = outputBox;
        }

        /// <summary>
        /// Creates a RichTextBox that belongs to no form, so output can be built and read back with
        /// GetFullString without being shown.
        /// </summary>
        public OperacjeNaLini( )
        {
            output = new RichTextBox( );
            SetOutputDefaults();
        }

        public int MaxDlugoscLini
        {
            get
            {
                return _maxDlLn;
            }
            set
            {
                _maxDlLn = value;
            }
        }

        /// <summary>
        /// Right-aligns by padding on the left to the full width; a string already that wide or
        /// wider is returned unchanged.
        /// </summary>
        public string DoPrawa(string linia)
        {
            return linia.PadLeft(_maxDlLn, ' ');
        }

        public string DoPrawa(string linia, int zwezenie)
        {
            return linia.PadLeft(_maxDlLn - zwezenie, ' ');
        }

        /// <summary>
        /// Adds only left padding of (width - length) / 2, rounded down, and nothing on the right.
        /// Example: "ABC" at width 56 gets 26 spaces. A longer line gets none because the loop
        /// bound is negative.
        /// </summary>
        public string DoSrodka(string linia)
        {
            string wynik = "";
            for (int i = 0; i < (_maxDlLn - linia.Length) / 2; i++)
            {
                wynik = wynik.Insert(0, " ");
            }

            return wynik + linia;
        }

        public string DoSrodka(string linia, int MaxSzerokoscLini)
        {
            string wynik = "";
            for (int i = 0; i < (MaxSzerokoscLini - linia.Length) / 2; i++)
            {
                wynik = wynik.Insert(0, " ");
            }

            return wynik + linia;
            
        }

        /// <summary>
        /// Overwrites the first poLewej.Length characters of linia with poLewej, keeping the total
        /// length. String.Remove throws when poLewej is longer than linia.
        /// </summary>
        public string WstawNaLewo(string linia, string poLewej)
        {
            linia = linia.Remove(0, poLewej.Length);

            linia = poLewej + linia;

            return linia;
        }

        /// <summary>
        /// Fills the gap with spaces so the result is exactly the width. Example: "A" and "B" at 56
        /// get 54 spaces. When the combined length reaches or exceeds the width, the right text
        /// moves to its own right-aligned line.
        /// </summary>
        public string LewoPrawo(string lewo, string prawo)
        {
            string linia = string.Empty;

            if ((lewo + prawo).Length < _maxDlLn)
            {
                int padSize = _maxDlLn - lewo.Length - prawo.Length;
                linia = lewo + new string(' ', padSize) + prawo;
            }
            else
            {
                linia = lewo + Environment.NewLine + prawo.PadLeft( _maxDlLn, ' ' );
            }

            return linia;
        }

        /// <summary>
        /// Right-aligns prawo to the full width and then writes lewo over its start, so where the
        /// two overlap the left text wins.
        /// </summary>
        public string LewoPrawo( string lewo, string prawo, bool limitLewo )
        {
            prawo = DoPrawa(prawo);

            // With limitLewo set, the left text is cut to 33 characters before it is written over
            // the right-aligned text.
            if (lewo.Length > 33 & limitLewo)
            {
                lewo = lewo.Remove(33);
            }

            lewo = WstawNaLewo(prawo, lewo);

            return lewo;

        }
        public string LewoPrawo(string lewo, string prawo, int zwezenie)
        {
            prawo = DoPrawa(prawo, zwezenie);

            if (lewo.Length > 33)
            {
                lewo = lewo.Remove(33);
            }

            lewo = WstawNaLewo(prawo, lewo);

            return lewo;
        }

        /// <summary>
        /// Splits the width into three columns of _maxDlLn / 3 characters, 18 at width 56.
        /// </summary>
        public string NaTrzy(string lewo, string srodek, string prawo)
        {
            int align = _maxDlLn / 3;

            prawo = DoPrawa(prawo);

            srodek = srodek.PadLeft(align, ' ');

            // Both lewo and srodek are padded on the left, so each ends at its column's right
            // edge; together they form 36 characters that go over the right-aligned prawo.
            lewo = lewo.PadLeft(align, ' ');

            return LewoPrawo(lewo + srodek, prawo, false);
        }

        /// <summary>
        /// Divides by 100 in decimal, so there is no binary rounding. Example: 12345 gives
        /// "123.45", with the decimal separator taken from the current culture.
        /// </summary>
        public string Zlote(ulong KwotaWGroszach)
        {
            decimal result = Math.Round((decimal)KwotaWGroszach / 100, 2);

            return result.ToString("0.00");
        }

        /// <summary>
        /// The "-" is prepended whenever negative is true, without looking at the sign of the
        /// amount itself.
        /// </summary>
        public string Zlote(long KwotaWGroszach, bool negative = false)
        {
            decimal money = Math.Round((decimal)KwotaWGroszach / 100, 2);
            string text = money.ToString("0.00");
            if (negative)
            {
                text = "-" + text;
            }
            return text;
        }

        /// <summary>
        /// Text that does not parse as a long is returned unchanged instead of throwing.
        /// </summary>
        public string Zlote(string KwotaWGroszach)
        {
            long result;

            if (long.TryParse(KwotaWGroszach, out result))
            {
                return Math.Round((decimal)result / 100, 2).ToString("0.00");
            }

            return KwotaWGroszach;
        }

        public string Zlote(string KwotaWGroszach, char padChar)
        {
            string money = Zlote(KwotaWGroszach);
            // Adds at most one padChar, only when the result is shorter than 5 characters.
            // Example: "1.23" becomes padChar + "1.23".
            if (money.Length < 5)
                money = padChar + money;

            return money;
        }

        /// <summary>
        /// Returns the decoded bytes as uppercase hex rather than as text.
        /// </summary>
        public string Base64Decode(string base64Encoded)
        {
            if (base64Encoded == "")
                return "";

            try
            {
                byte[] decodedBytes = Convert.FromBase64String(base64Encoded);
                return GetHexString(decodedBytes, 0, decodedBytes.Length);
            }
            catch 
            {
                // Any decoding failure returns the input as given, so a caller cannot tell bad
                // input from a plain string.
                return base64Encoded;
            }
        }

        /// <summary>
        /// Takes the slice through SubArray and writes two uppercase hex digits per byte. Example:
        /// {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public static string GetHexString(byte[] array, int index, int length)
        {
            string retVal = "";
            array = array.SubArray(index, length);
            for (int i = 0; i < array.Length; i++)
            {
                retVal += array[i].ToString("X2");
            }
            return retVal;
        }

        public void Line(string linia)
        {
            // Invoke blocks until the delegate has run on the control's thread. The early return
            // keeps the text from being appended a second time.
            if( output.InvokeRequired )
            {
                output.Invoke( ( MethodInvoker ) delegate
                {
                    output.AppendText(linia + Environment.NewLine);
                } );

                return;
            }

            output.AppendText(linia + Environment.NewLine);
        }

        public void Line(string linia, bool bold)
        {
            if( output.InvokeRequired )
            {
                output.Invoke( ( MethodInvoker ) delegate
                {
                    ThreadUnsafe_LineBold( linia, bold );
                } );

                return;
            }

            ThreadUnsafe_LineBold( linia, bold );
        }

        public void ThreadUnsafe_LineBold( string linia, bool bold )
        {
            if (bold)
            {
                // SelectionFont is set before appending so the new text takes the bold style, and
                // it is reset afterwards so later appends are regular.
                output.SelectionFont = new System.Drawing.Font(output.Font, System.Drawing.FontStyle.Bold);
                output.AppendText(linia + Environment.NewLine);
                output.SelectionFont = new System.Drawing.Font(output.Font, System.Drawing.FontStyle.Regular);
                return;
            }

            output.AppendText(linia + Environment.NewLine);
        }

        public void Line(string linia, bool bold, float fontSize)
        {
            if( output.InvokeRequired )
            {
                output.Invoke( ( MethodInvoker ) delegate
                {
                    ThreadUnsafe_LineBoldFont( linia, bold, fontSize );
                } );

                return;
            }

            ThreadUnsafe_LineBoldFont( linia, bold, fontSize );
        }

        /// <summary>
        /// fontSize is used only when bold is true; otherwise the line takes whatever selection
        /// font is current.
        /// </summary>
        public void ThreadUnsafe_LineBoldFont( string linia, bool bold, float fontSize )
        {
            if (bold)
            {
                System.Drawing.Font baseFont = output.Font;
                // boldFont is only a template for the requested size; the bold style is applied on
                // the next line.
                var boldFont = new System.Drawing.Font(baseFont.FontFamily, fontSize);
                output.SelectionFont = new System.Drawing.Font(boldFont, System.Drawing.FontStyle.Bold);
                output.AppendText(linia + Environment.NewLine);
                output.SelectionFont = new System.Drawing.Font(baseFont, System.Drawing.FontStyle.Regular);
                return;
            }

            output.AppendText(linia + Environment.NewLine);
        }

        public void Line(string lewo, string prawo, bool boldLewo, bool boldPrawo)
        {
            if( output.InvokeRequired )
                {
                    output.Invoke((MethodInvoker) delegate
                    {
                            ThreadUnsafe_LineLewoPrawoBoldBold( lewo, prawo, boldLewo, boldPrawo );
                    } );
                    return;
                }

            ThreadUnsafe_LineLewoPrawoBoldBold( lewo, prawo, boldLewo, boldPrawo );
        }

        public void ThreadUnsafe_LineLewoPrawoBoldBold( string lewo, string prawo, bool boldLewo, bool boldPrawo )
        {
            // Padding prawo to the full width and then removing lewo.Length leading characters
            // makes lewo plus prawo exactly the width. Remove throws when lewo is longer than the
            // padded prawo.
            prawo = DoPrawa(prawo);
            prawo = prawo.Remove(0, lewo.Length);
            if (boldLewo)
            {
                output.SelectionFont = new System.Drawing.Font(output.Font, System.Drawing.FontStyle.Bold);
                output.AppendText(lewo);
                output.SelectionFont = new System.Drawing.Font(output.Font, System.Drawing.FontStyle.Regular);
            }
            else
            {
                output.AppendText(lewo);
            }

            if (boldPrawo)
            {
                output.SelectionFont = new System.Drawing.Font(output.Font, System.Drawing.FontStyle.Bold);
                output.AppendText(prawo);
                output.SelectionFont = new System.Drawing.Font(output.Font, System.Drawing.FontStyle.Regular);
            }
            else
            {
                output.AppendText(prawo);
            }

            output.AppendText(Environment.NewLine);
        }

        public void MultiLine(string text, int maxLineLength)
        {
            // Groups characters by index / maxLineLength into consecutive chunks. Example:
            // "ABCDEFG" with 3 gives "ABC", "DEF" and "G". Empty text writes nothing, and 0 throws
            // DivideByZeroException.
            var res = text.Select((c, i) => new { Char = c, Index = i })
                .GroupBy(o => o.Index / maxLineLength)
                    .Select(g => new string(g.Select(o => o.Char).ToArray()))
                        .ToList();

            foreach (string singleLine in res)
            {
                Line(singleLine);
            }

        }

        public void MultiLine(string text, int maxLineLength, bool doPrawa)
        {
            var res = text.Select((c, i) => new { Char = c, Index = i }).GroupBy(o => o.Index / maxLineLength).Select(g => new string(g.Select(o => o.Char).ToArray())).ToList();
            foreach (string singleLine in res)
            {
                if (doPrawa)
                {
                    Line(DoPrawa(singleLine));
                }
                else
                {
                    Line(singleLine);
                }
            }
        }

        /// <summary>
        /// The first chunk shares its line with the label through LewoPrawo, and later chunks are
        /// right-aligned under it.
        /// </summary>
        public void MultiLine(string doLewa, string text, int maxLineLength)
        {
            var res = text.Select((c, i) => new { Char = c, Index = i })
                .GroupBy(o => o.Index / maxLineLength)
                    .Select(g => new string(g.Select(o => o.Char).ToArray()))
                        .ToList();

            for (int i = 0; i < res.Count; i++)
            {
                if (i == 0)
                {
                    Line(LewoPrawo(doLewa, res[i]));
                }
                else
                {
                    Line(DoPrawa(res[i]));
                }
            }

        }

        public void MultiLine(string doLewa, string text, int maxLineLength, bool red)
        {
            var res = text.Select((c, i) => new { Char = c, Index = i })
                .GroupBy(o => o.Index / maxLineLength)
                    .Select(g => new string(g.Select(o => o.Char).ToArray()))
                        .ToList();

            for (int i = 0; i < res.Count; i++)
            {
                if (i == 0)
                {
                    // The colour is set before every line and never reset here, so text written
                    // afterwards stays dark red until SetColorBlack is called.
                    if (red) SetColorRed();
                    Line(LewoPrawo(doLewa, res[i]));
                }
                else
                {
                    if (red) SetColorRed();
                    Line(DoPrawa(res[i]));
                }
            }
        }

        public void BreakLine(char spacerChar)
        {
            string breakLine = "";

            // The divider is always 56 characters long, whatever MaxDlugoscLini is set to.
            for (int i = 0; i < 56; i++)
            {
                breakLine += spacerChar.ToString();
            }

            Line(breakLine);
        }

        public void SkipLines(int linesToSkip)
        {
            for (int i = 0; i < linesToSkip; i++)
            {
                Line("");
            }
        }

        public void Clear()
        {
            if( output.InvokeRequired )
            {
                output.Invoke((MethodInvoker) delegate
                {
                    output.Clear();
                } );

                return;
            }

            output.Clear();
        }

        public string GetFullString()
        {
            string result = string.Empty;

            // The local variable is captured by the delegate, and because Invoke is synchronous it
            // has been filled in before the return.
            if( output.InvokeRequired )
            {
                output.Invoke((MethodInvoker) delegate
                {
                    result = output.Text;
                } );
            }
            else
            {
                result = output.Text;
            }

            return result;
        }

        /// <summary>
        /// Writes nothing when failed is false; otherwise it writes a divider followed by a centred
        /// notice.
        /// </summary>
        public void DocVerFlag(bool failed)
        {
            if( failed )
            {
                BreakLine('-');
                Line(DoSrodka("DOKUMENT NIEZWERYFIKOWANY"));
            }
        }

        /// <summary>
        /// Replaces all content at once, which also drops any bold or colour formatting already
        /// applied.
        /// </summary>
        public void SetText(string text)
        {
            if( output.InvokeRequired )
            {
                output.Invoke( ( MethodInvoker ) delegate
                {
                    output.Text = text;
                } );

                return;
            }

            output.Text = text;
        }

        public void SetColorRed()
        {
            if( output.InvokeRequired )
            {
                output.Invoke( ( MethodInvoker ) delegate
                {
                    output.SelectionColor = System.Drawing.Color.DarkRed;
                } );

                return;
            }

            output.SelectionColor = System.Drawing.Color.DarkRed;
        }

        public void SetColorBlack()
        {
            if( output.InvokeRequired )
            {
                output.Invoke( ( MethodInvoker ) delegate
                {
                    output.SelectionColor = System.Drawing.Color.Black;
                } );

                return;
            }

            output.SelectionColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Sets a fixed-pitch font so that the character-count padding used everywhere else lines
        /// columns up on screen.
        /// </summary>
        public void SetOutputDefaults()
        {
            output.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        }

        public RichTextBox GetOutput()
        {
            return output;
        }

        public System.Drawing.Font GetFont()
        {
            return output.Font;
        }

        public int GetLineCount()
        {
            return output.Lines.Length;
        }

        public string DataIGodzina(DateTime data, char spacerChar)
        {
            return data.Year.ToString("D4") + spacerChar + data.Month.ToString("D2") + spacerChar + data.Day.ToString("D2") +
                    " " + data.Hour.ToString("D2") + ":" + data.Minute.ToString("D2");
        }

        public string DataIGodzina(DateTime data)
        {
            return DataIGodzina(data, '-');
        }

        public string Data(DateTime data, char spacerChar)
        {
            return data.Year.ToString("D4") + spacerChar + data.Month.ToString("D2") + spacerChar + data.Day.ToString("D2");
        }

        public string Data(DateTime data)
        {
            return Data(data, '-');
        }

        /// <summary>
        /// DateTime.ToLocalTime treats an Unspecified kind as UTC and leaves a Local kind unchanged
        /// before formatting.
        /// </summary>
        public string DataIGodzinaLocal(DateTime data)
        {
            return DataIGodzina(data.ToLocalTime(), '-');
        }

        /// <summary>
        /// Blank input writes nothing. Of several segments with the same alignment, the last one
        /// wins.
        /// </summary>
        public void HtmlLine(string line)
        {
            if (string.IsNullOrWhiteSpace(line))
                return;

            List<string> strings = splitByHtml(line);

            string lewo = string.Empty;
            string srodek = string.Empty;
            string prawo = string.Empty;
            string zadne = string.Empty;

            foreach (string str in strings)
            {
                string text;
                HtmlAlign aligment = TextAndAligment(str, out text);
                switch (aligment)
                {
                    case HtmlAlign.Left:
                        lewo = text;
                        break;
                    case HtmlAlign.Center:
                        srodek = text;
                        break;
                    case HtmlAlign.Right:
                        prawo = text;
                        break;
                    default:
                        zadne = text;
                        break;
                }
            }

            // With no aligned text, only the last unaligned segment is written, wrapped at the
            // line width.
            if (string.IsNullOrWhiteSpace(lewo + srodek + prawo))
            {
                if (!string.IsNullOrWhiteSpace(zadne))
                {
                    MultiLine(zadne, _maxDlLn);
                }
                return;
            }

            // The free space is split in two, and an odd extra space goes before the centre text.
            // Example: parts totalling 25 at width 56 leave 31, placed as 16 before the centre and
            // 15 after it.
            if ((lewo + srodek + prawo).Length < _maxDlLn)
            {
                int padSize = _maxDlLn - lewo.Length - srodek.Length - prawo.Length;
                int remainder = padSize % 2;

                string sentence = lewo + new string(' ', (padSize / 2) + remainder) + srodek + new string(' ', (padSize / 2)) + prawo;
                Line(sentence);
            }
            else
            {
                // When the parts don't fit together, each one goes on its own lines, and the right
                // part is right-aligned.
                if (!string.IsNullOrWhiteSpace(lewo))
                    MultiLine(lewo, _maxDlLn);

                if (!string.IsNullOrWhiteSpace(srodek))
                    MultiLine(srodek, _maxDlLn);

                if (!string.IsNullOrWhiteSpace(prawo))
                    MultiLine(prawo, _maxDlLn, true);
            }
        }

        /// <summary>
        /// Cuts the line just after each closing tag and appends any trailing text as a last piece.
        /// Example: "&lt;p&gt;a&lt;/p&gt;&lt;p&gt;b&lt;/p&gt;x" gives "&lt;p&gt;a&lt;/p&gt;",
        /// "&lt;p&gt;b&lt;/p&gt;" and "x".
        /// </summary>
        private List<string> splitByHtml(string line)
        {
            List<string> result = new List<string>();
            int startIndex = 0;
            int endIndex = 0;

            while (endIndex < line.Length)
            {
                endIndex = getIndexOfHtmlEnd(line, startIndex);
                if (endIndex == -1)
                {
                    break;
                }
                result.Add(line.Substring(startIndex, endIndex - startIndex));

                startIndex = endIndex;
            }


            // This runs after the -1 break as well, because -1 is less than the length; a line
            // ending exactly at a closing tag adds no extra piece.
            if (endIndex < line.Length)
            {
                result.Add(line.Substring(startIndex));
            }

            return result;
        }

        /// <summary>
        /// Returns the index just past the '&gt;' of the next "&lt;/...&gt;" at or after
        /// startIndex, or -1 when there is none.
        /// </summary>
        private int getIndexOfHtmlEnd(string line, int startIndex = 0)
        {
            int index = line.IndexOf('<', startIndex);

            if (index == -1)
                return index;

            if (line.Length > index + 1 && line[index + 1] == '/')
            {
                index = line.IndexOf('>', index);
                if (index == -1)
                    return index;

                return index + 1;
            }

            // A '<' that does not start a closing tag is skipped, and the search resumes from the
            // next character.
            return getIndexOfHtmlEnd(line, index + 1);
        }

        /// <summary>
        /// A segment that does not start with '&lt;', or has no '&gt;', keeps its raw text and is
        /// returned as Unknown.
        /// </summary>
        private HtmlAlign TextAndAligment(string html, out string text)
        {
            text = html;
            if (string.IsNullOrWhiteSpace(html))
                return HtmlAlign.Unknown;

            if (html[0] != '<')
                return HtmlAlign.Unknown;

            int position = html.IndexOf('>');
            if (position == -1)
                return HtmlAlign.Unknown;

            position++;

            // The text runs from just after the first '>' to the next "</", or to the end when
            // there is no closing tag, and is trimmed.
            int endPosition = html.IndexOf("</", position);

            text = endPosition != -1 ? html.Substring(position, endPosition - position) : html.Substring(position);
            text = text.Trim();

            // text-align is searched only inside the opening tag, because the search count stops
            // at the first '>'.
            int alignPosition = html.IndexOf("text-align", 0, position);
            if (alignPosition != -1)
            {
                alignPosition += "text-align".Length;

                string aligmentStyle = html.Substring(alignPosition, position - alignPosition).ToLower();

                // The checks run in the order left, center, right, so a style containing more than
                // one of those words resolves to the first match.
                if (aligmentStyle.Contains("left"))
                    return HtmlAlign.Left;

                if (aligmentStyle.Contains("center"))
                    return HtmlAlign.Center;

                if (aligmentStyle.Contains("right"))
                    return HtmlAlign.Right;
            }

            return HtmlAlign.Unknown;
        }
    }
}
