/*
 * Edits one header line: a text box holds the line's text, and two drop-down lists choose a print
 * format and an alignment, with all captions read from Language group 2. The constructors fill
 * both lists and place the control by its line number. Leaving the text box or changing the
 * alignment rewrites the text in place with spaces. The line is exported as a DF string with a
 * one-character prefix, an online string with a two-character prefix, a pipe-separated file record
 * or a trailer string. _format is written by both the format-list handler and FormatujOnline, so
 * each export reads whichever prefix was written last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Simple_Tool
{
    public partial class LiniaNaglowka : UserControl
    {
        /// <summary>
        /// Source of every caption below; each one is read from its group 2 by index.
        /// </summary>
        Language lang;
        /// <summary>
        /// Localized captions are kept so that WyrownajLinie and LiniaTrailer can compare the
        /// lists' displayed text against them.
        /// </summary>
        string NormalnaText, PodwojnaWysokosc, PodwojnaSzerokosc, PodwojnaSzerokoscIWysokosc, WytluszczonaCzcionka;
        string WysrodkowanaLinia, WyrownanaDoLewejLinia, WyrownanaDoPrawejLinia;
        /// <summary>
        /// Data sources of the two lists. Their order fixes the indices the switches rely on:
        /// format 0 normal, 1 double height, 2 double width, 3 double width and height, 4 the fifth
        /// entry; alignment 0 left, 1 centre, 2 right.
        /// </summary>
        string[] listaFormat, listaWyrownanie;
        /// <summary>
        /// Maximum characters per line. Text is cut to this length, and right and centre padding
        /// are measured against it, or against half of it for double-width formats.
        /// </summary>
        int _maxDlugosc;
        /// <summary>
        /// Prefix prepended by LiniaDlaDF and LiniaDlaOnline and returned by Format. The
        /// format-list handler sets it to empty or one character; FormatujOnline overwrites it with
        /// two characters.
        /// </summary>
        string _format;
        /// <summary>
        /// Write-only, so the parent can order the text boxes of several lines; both lists stay out
        /// of the tab order because their TabStop is false.
        /// </summary>
        public int TabIndexTextbox { set { TextBox_linia.TabIndex = value; } }
        public string Format
        {
            get { return _format; }
        }
        public string Linia
        {
            get { return TextBox_linia.Text; }
            set
            {
                // From another thread the setter marshals onto the UI thread with Invoke. Setting
                // the text does not realign it; realignment happens on Leave or on export.
                if (TextBox_linia.InvokeRequired)
                    TextBox_linia.Invoke(new MethodInvoker(() => { TextBox_linia.Text = value; }));
                else
                    TextBox_linia.Text = value;
            }
        }
        public string Wyrownanie
        {
            // Returns the displayed localized caption rather than an index, so the value depends
            // on the chosen language.
            get { return comboBox_wyrownanie.Text; }
        }
        public int FormatId
        {
            get
            {
                return comboBox_format.SelectedIndex;
            }
            set
            {
                // A new index raises SelectedIndexChanged, which rewrites _format. The ComboBox
                // throws for any index outside -1..4.
                if (comboBox_format.InvokeRequired)
                    comboBox_format.Invoke(new MethodInvoker(() => { comboBox_format.SelectedIndex = value; }));
                else
                    comboBox_format.SelectedIndex = value;
            }
        }
        public int WyrownanieId
        {
            get { return comboBox_wyrownanie.SelectedIndex; }
            set
            {
                // A new index raises SelectedValueChanged, which realigns the current text.
                if (comboBox_wyrownanie.InvokeRequired)
                    comboBox_wyrownanie.Invoke(new MethodInvoker(() => { comboBox_wyrownanie.SelectedIndex = value; }));
                else
                    comboBox_wyrownanie.SelectedIndex = value;
            }
        }
        /// <summary>
        /// Standard header line; the fifth format entry is caption 4.
        /// </summary>
        public LiniaNaglowka(int nrLini, int maxDlLini, string langId)
        {
            InitializeComponent();
            lang = new Language(langId, false);
            Init(nrLini, maxDlLini);
        }
        /// <summary>
        /// With czyTrailer the fifth format entry is caption 8 instead of caption 4, and
        /// WytluszczonaCzcionka stays null. Otherwise the control is built exactly as by the first
        /// constructor.
        /// </summary>
        public LiniaNaglowka(int nrLini, int maxDlLini, bool czyTrailer, string langId)
        {
            InitializeComponent();
            lang = new Language(langId, false);
            if (czyTrailer)
            {
                NormalnaText = lang.getValue(2, 0);
                PodwojnaWysokosc = lang.getValue(2, 1);
                PodwojnaSzerokosc = lang.getValue(2, 2);
                PodwojnaSzerokoscIWysokosc = lang.getValue(2, 3);
                string Grafika = lang.getValue(2, 8);
                WysrodkowanaLinia = lang.getValue(2, 5);
                WyrownanaDoLewejLinia = lang.getValue(2, 6);
                WyrownanaDoPrawejLinia = lang.getValue(2, 7);
                listaFormat = new string[] { NormalnaText, PodwojnaWysokosc, PodwojnaSzerokosc, PodwojnaSzerokoscIWysokosc, Grafika };
                listaWyrownanie = new string[] { WyrownanaDoLewejLinia, WysrodkowanaLinia, WyrownanaDoPrawejLinia };
                Pozycja(nrLini);
                comboBox_format.DataSource = listaFormat;
                comboBox_wyrownanie.DataSource = listaWyrownanie;
                _maxDlugosc = maxDlLini;
            }
            else
                Init(nrLini, maxDlLini);
        }
        /// <summary>
        /// Public, so it can be called again to reload captions, rebind both lists and move the
        /// control; lang must already be set.
        /// </summary>
        public void Init(int nrLini, int maxDlLini)
        {
            NormalnaText = lang.getValue(2, 0);
            PodwojnaWysokosc = lang.getValue(2, 1);
            PodwojnaSzerokosc = lang.getValue(2, 2);
            PodwojnaSzerokoscIWysokosc = lang.getValue(2, 3);
            WytluszczonaCzcionka = lang.getValue(2, 4);
            WysrodkowanaLinia = lang.getValue(2, 5);
            WyrownanaDoLewejLinia = lang.getValue(2, 6);
            WyrownanaDoPrawejLinia = lang.getValue(2, 7);
            listaFormat = new string[] { NormalnaText, PodwojnaWysokosc, PodwojnaSzerokosc, PodwojnaSzerokoscIWysokosc, WytluszczonaCzcionka };
            listaWyrownanie = new string[] { WyrownanaDoLewejLinia, WysrodkowanaLinia, WyrownanaDoPrawejLinia };
            Pozycja(nrLini);
            comboBox_format.DataSource = listaFormat;
            comboBox_wyrownanie.DataSource = listaWyrownanie;
            _maxDlugosc = maxDlLini;
        }

        private void Pozycja(int nrLini)
        {
            this.Top = 10 + nrLini * 25;
            this.Left = 2;
        }
        public void SetCenter()
        {
            // Assigning Text to a DropDownList selects the entry with that caption, and the
            // alignment handler then runs as for a user choice.
            comboBox_wyrownanie.Text = WysrodkowanaLinia;
        }
        void WyrownajLinie()
        {
            // Blank or whitespace-only text is left untouched, so an empty line never gains
            // padding.
            if (!String.IsNullOrWhiteSpace(TextBox_linia.Text))
            {
                // Over-long text is cut before alignment. With a limit of 40, a 45-character line
                // keeps its first 40 characters.
                if (TextBox_linia.Text.Length > _maxDlugosc)
                    TextBox_linia.Text = TextBox_linia.Text.Remove(_maxDlugosc);
                OperacjeNaLinii op = new OperacjeNaLinii();
                // Alignment is chosen by the displayed caption, so the three captions must differ.
                if (comboBox_wyrownanie.Text == WyrownanaDoLewejLinia)
                {
                    TextBox_linia.Text = op.OdetnijPoczatkoweSpacje(TextBox_linia.Text);
                }
                if (comboBox_wyrownanie.Text == WyrownanaDoPrawejLinia)
                {
                    // Double-width formats pad to half the limit, so a limit of 40 pads to 20.
                    // PadLeft only adds spaces when the text is shorter than the target, and
                    // leading spaces already in the text stay.
                    if (comboBox_format.Text == PodwojnaSzerokosc || comboBox_format.Text == PodwojnaSzerokoscIWysokosc)
                    {
                        TextBox_linia.Text = TextBox_linia.Text.PadLeft(_maxDlugosc / 2, ' ');
                    }
                    else
                    {
                        TextBox_linia.Text = TextBox_linia.Text.PadLeft(_maxDlugosc, ' ');
                    }
                }
                if (comboBox_wyrownanie.Text == WysrodkowanaLinia)
                {
                    string pady = "";
                    // The text first passes through op.OdetnijPoczatkoweSpacje, as in left
                    // alignment, and the padding is computed from the length it returns.
                    TextBox_linia.Text = op.OdetnijPoczatkoweSpacje(TextBox_linia.Text);
                    if (comboBox_format.Text == PodwojnaSzerokosc || comboBox_format.Text == PodwojnaSzerokoscIWysokosc)
                    {
                        // Half of the free width, rounded down, is prepended. With a limit of 40
                        // and a 10-character text, double width gives (20-10)/2 = 5 spaces and
                        // other formats give (40-10)/2 = 15. Text longer than the target makes the
                        // count negative, so no spaces are added.
                        for (int i = 0; i < ((_maxDlugosc / 2) - TextBox_linia.Text.Length) / 2; i++)
                        {
                            pady = pady.Insert(0, " ");
                        }
                    }
                    else
                    {
                        for (int i = 0; i < (_maxDlugosc - TextBox_linia.Text.Length) / 2; i++)
                        {
                            pady = pady.Insert(0, " ");
                        }
                    }
                    TextBox_linia.Text = TextBox_linia.Text.Insert(0, pady);
                }
            }
        }
        private void comboBox_wyrownanie_SelectedValueChanged(object sender, EventArgs e)
        {
            WyrownajLinie();
        }
        private void TextBox_linia_Leave(object sender, EventArgs e)
        {
            WyrownajLinie();
        }
        /// <summary>
        /// Realigns first, so the returned text carries its padding, then prepends _format. After
        /// FormatujOnline has run, that prefix stays the two-character online one until the format
        /// selection changes.
        /// </summary>
        public string LiniaDlaDF()
        {
            WyrownajLinie();
            return _format + TextBox_linia.Text;
        }
        public string LiniaDlaOnline()
        {
            // This export encodes alignment in the prefix instead of in spaces, and it does not
            // realign the text.
            FormatujOnline();
            OperacjeNaLinii op = new OperacjeNaLinii();
            // An empty box yields an empty string with no prefix.
            if (TextBox_linia.Text != "")
                return _format + op.OdetnijPoczatkoweSpacje(TextBox_linia.Text);
            return "";
        }
        public string TylkoLinia()
        {
            // Returns the same text as LiniaDlaOnline but without a prefix; _format is not
            // touched.
            OperacjeNaLinii op = new OperacjeNaLinii();
            if (TextBox_linia.Text != "")
                return op.OdetnijPoczatkoweSpacje(TextBox_linia.Text);
            return "";
        }
        private void FormatujOnline()
        {
            byte format;
            byte wyrownanie;
            // The format byte equals the list index for 0..4. Index -1 (nothing selected) and any
            // other value fall back to 0.
            int idx = comboBox_format.SelectedIndex;
            // wykonałem poniższe switche, aby format był uniwersalny dla każdej aplikacji operatorskiej
            switch (idx)
            {
                case 0:
                    format = 0x0000;
                    break;
                case 1:
                    format = 0x0001;
                    break;
                case 2:
                    format = 0x0002;
                    break;
                case 4:
                    format = 0x0004;
                    break;
                case 3:
                    format = 0x0003;
                    break;
                default:
                    format = 0x0000;
                    break;
            }
            // Alignment takes the top two bits (0x00, 0x40, 0x80), which stay clear of the format
            // values 0..4, so OR-ing keeps both readable.
            switch (comboBox_wyrownanie.SelectedIndex)
            {
                case 0:
                    wyrownanie = 0x00;
                    break;
                case 1:
                    wyrownanie = 0x40;
                    break;
                case 2:
                    wyrownanie = 0x80;
                    break;
                default:
                    wyrownanie = 0x00;
                    break;
            }

            // Example: double width (index 2) with centred alignment (index 1) gives 0x02 | 0x40 =
            // 0x42, so _format becomes the character 0x10 followed by the character 0x42.
            _format = '\x0010' + ((char)(format | wyrownanie)).ToString();
        }
        private void comboBox_format_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 and unknown indices give an empty prefix; indices 1..4 give the single
            // character with that code.
            switch (comboBox_format.SelectedIndex)
            {
                case 0:
                    _format = "";
                    break;
                case 1:
                    _format = "\x01";
                    break;
                case 2:
                    _format = "\x02";
                    break;
                case 4:
                    _format = "\x04";
                    break;
                case 3:
                    _format = "\x03";
                    break;
                default:
                    _format = "";
                    break;
            }
        }
        public string LiniaDlaPliku()
        {
            WyrownajLinie();
            // Realigns, then writes the two indices and the text separated by pipes. Right-aligned
            // normal text, for example, becomes "0|2|" followed by the padded text.
            return comboBox_format.SelectedIndex.ToString() + "|" + comboBox_wyrownanie.SelectedIndex.ToString() + "|" + TextBox_linia.Text;
        }
        public string LiniaTrailer()
        {
            // The letter L, R or C comes from the alignment caption and stays empty if none
            // matches; the format index follows, so centred normal text starts with "C0".
            string litera = "";
            if (comboBox_wyrownanie.Text == WyrownanaDoLewejLinia)
                litera = "L";
            if (comboBox_wyrownanie.Text == WyrownanaDoPrawejLinia)
                litera = "R";
            if (comboBox_wyrownanie.Text == WysrodkowanaLinia)
                litera = "C";
            litera = litera + comboBox_format.SelectedIndex.ToString();
            // Index 4, which is the graphics entry when built by the trailer constructor, emits
            // only the letter and index, without the text.
            if (comboBox_format.SelectedIndex != 4)
            {
                OperacjeNaLinii op = new OperacjeNaLinii();
                litera = litera + op.OdetnijPoczatkoweSpacje(TextBox_linia.Text);
            }
            return litera;
        }
    }
}
