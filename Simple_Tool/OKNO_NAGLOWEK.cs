/*
 * Edits the printer header as a column of LiniaNaglowka controls built in the constructor, one per
 * line, each with a format, an alignment and text. Before showing the window, the caller sets
 * Poprzedni or NaglowekDF and calls Aktualizuj_Elementy_Okna; the window is filled from Poprzedni
 * when it is set, otherwise from the printer lines. The user may refill from the printer lines,
 * load or save an XML file, or centre every line. On OK both outputs are rebuilt from the
 * controls: Poprzedni in file form, and Naglowek in the printer form chosen by onlineDF.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace Simple_Tool
{
    /// <summary>
    /// Okno edycji linii nagłówka (serwis). Każda linia to kontrolka LiniaNaglowka; liczba linii i
    /// ich długość przychodzą z konstruktora. Linie można odczytać z nagłówka drukarki, wczytać z
    /// pliku XML, zapisać do pliku i wyśrodkować.
    /// </summary>
    public class OKNO_NAGLOWEK : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_anuluj;
        private System.Windows.Forms.Button button_odczytaj;
        private System.Windows.Forms.Button button_laduj;
        private System.Windows.Forms.Button button_zapisz;
        private System.Windows.Forms.Button button_centruj;
        private System.Windows.Forms.Panel panel_linie;
        private System.ComponentModel.IContainer components;
        //==========================================================================
                                //ZMIENNE
        //==========================================================================
        LiniaNaglowka[] _linie;
        int _maxZnakow;
        string[] _naglowekDF;
        bool _onlineDF;
        /// <summary>
        /// When non-null, this takes priority over _naglowekDF when the window is filled.
        /// </summary>
        string[] _poprzedni;
        /// <summary>
        /// Stays null until OK is pressed.
        /// </summary>
        string[] _naglowek;
        string _errorMsg1, _errorMsg2, _errorMsg3;
        //==========================================================================
                            //WŁASNOŚCI
        //============================================================================
        public string NazwaOkna
        {
            set { this.Text = value; }
        }
        public string Odczytaj
        {
            set { button_odczytaj.Text = value; }
        }
        public string Zapisz
        {
            set { button_zapisz.Text = value; }
        }
        public string Laduj
        {
            set { button_laduj.Text = value; }
        }
        public string Centruj
        {
            set { button_centruj.Text = value; }
        }
        /// <summary>
        /// Błąd odczytu pliku.
        /// </summary>
        public string ErrorMsg1
        {
            set { _errorMsg1 = value; }
        }
        /// <summary>
        /// Tekst przed szczegółami wyjątku.
        /// </summary>
        public string ErrorMsg2
        {
            set { _errorMsg2 = value; }
        }
        /// <summary>
        /// Błąd zapisu pliku.
        /// </summary>
        public string ErrorMsg3
        {
            set { _errorMsg3 = value; }
        }
        /// <summary>
        /// Zapisywana do pliku jako LICZBA_ZNAKOW.
        /// </summary>
        public int MaxZnakow
        {
            set { _maxZnakow = value; }
        }
        /// <summary>
        /// Linie nagłówka odczytane z drukarki (odpowiedź na Ln podzielona po '\n').
        /// </summary>
        public string[] NaglowekDF
        {
            set { _naglowekDF = value; }
        }
        /// <summary>
        /// Drukarka online: Naglowek podaje linie w postaci LiniaDlaOnline, inaczej LiniaDlaDF.
        /// </summary>
        public bool onlineDF
        {
            set { _onlineDF = value; }
        }
        /// <summary>
        /// Linie w postaci "format|wyrównanie|tekst", jak w pliku nagłówka. Ustawione przed
        /// Aktualizuj_Elementy_Okna wypełniają okno; po OK zawierają linie z okna.
        /// </summary>
        public string[] Poprzedni
        {
            get { return _poprzedni; }
            set { _poprzedni = value; }
        }
        /// <summary>
        /// Linie dla drukarki, wypełniane przy OK. Zwracana jest ta sama tablica, więc zmiany
        /// wywołującego w jej elementach zostają.
        /// </summary>
        public string[] Naglowek
        {
            get { return _naglowek; }
        }
        //===========================================================================
                            //KONSTRUKTOR
        //===========================================================================
        public OKNO_NAGLOWEK(int maxLines, int maxChars, string ok, string anuluj, string langId)
        {
            InitializeComponent();
            button_OK.Text = ok;
            button_anuluj.Text = anuluj;
            _maxZnakow = maxChars;

            _linie = new LiniaNaglowka[maxLines];
            for (int i = 0; i < maxLines; i++)
            {
                _linie[i] = new LiniaNaglowka(i, maxChars, langId);
                _linie[i].TabIndexTextbox = i;
                panel_linie.Controls.Add(_linie[i]);
            }
            // Linie stoją co 25 px od Top = 10 (LiniaNaglowka.Pozycja). Przyciski są zakotwiczone
            // u dołu, więc idą za wysokością okna.
            panel_linie.Height = 15 + maxLines * 25;
            // For example, with 4 lines the panel is 15 + 4 * 25 = 115 px high and its bottom is 6
            // + 115 = 121, so the client height becomes 162, the same size the designer sets.
            ClientSize = new Size(ClientSize.Width, panel_linie.Bottom + 41);
        }
        //===========================================================================
                            //METODA AKTUALIZUJĄCA
        //===========================================================================
        /// <summary>
        /// Wypełnia linie poprzednimi wartościami, a gdy ich nie ma, nagłówkiem z drukarki.
        /// </summary>
        public void Aktualizuj_Elementy_Okna()
        {
            if (_poprzedni != null)
            {
                for (int i = 0; i < _linie.Length && i < _poprzedni.Length; i++)
                    WczytajLinie(_linie[i], _poprzedni[i]);
            }
            else
                WczytajNaglowekDF();
        }

        /// <summary>
        /// Linie nagłówka drukarki do ostatniej niepustej trafiają do linii okna, najwyżej tyle,
        /// ile okno ma linii, z formatem i wyrównaniem 0; dalsze linie okna zostają bez zmian.
        /// Przy odpowiedzi ERROR (tablica z null) nic się nie zmienia.
        /// </summary>
        private void WczytajNaglowekDF()
        {
            OperacjeNaLinii op = new OperacjeNaLinii();
            // The count is capped at the window's line count, so extra printer lines are dropped
            // instead of being indexed past the end of _linie.
            int liczbaLinii = Math.Min(op.WypełnioneLinieNaglowka(_naglowekDF), _linie.Length);
            for (int i = 0; i < liczbaLinii; i++)
            {
                // The printer line is taken whole as text; unlike WczytajLinie, no format or
                // alignment is parsed from it.
                _linie[i].Linia = _naglowekDF[i];
                _linie[i].FormatId = 0;
                _linie[i].WyrownanieId = 0;
            }
        }

        /// <summary>
        /// dane: "F|A|tekst" - format w pierwszym znaku, wyrównanie w trzecim, tekst od piątego.
        /// </summary>
        private void WczytajLinie(LiniaNaglowka linia, string dane)
        {
            // Example: "1|2|Sklep" gives text "Sklep", format 1 and alignment 2, while "0|1|" has
            // length 4 and gives an empty text.
            linia.Linia = dane.Length > 4 ? dane.Substring(4) : "";
            // Only one character each is read for format and alignment, so both ids are single
            // digits in this form.
            linia.FormatId = Convert.ToInt16(dane.Substring(0, 1));
            linia.WyrownanieId = Convert.ToInt16(dane.Substring(2, 1));
        }
        //===========================================================================
                        //Przyciski w oknie
        //===========================================================================
        private void button_odczytaj_Click(object sender, EventArgs e)
        {
            // It reuses the NaglowekDF lines set before the window was shown.
            WczytajNaglowekDF();
        }

        private void button_centruj_Click(object sender, EventArgs e)
        {
            foreach (LiniaNaglowka linia in _linie)
                linia.SetCenter();
        }

        /// <summary>
        /// Plik jak w oknie głównym: NAGLOWEK{LICZBA_ZNAKOW, LICZBA_LINII, Linia_N}. Linie, których
        /// plik nie podaje, zostają puste; LICZBA_LINII ponad liczbę linii okna jest obcinana.
        /// </summary>
        private void button_laduj_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Plik XML| *.xml";
            dialog.DefaultExt = "xml";
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources referenced by the file are not fetched
                // while loading.
                doc.XmlResolver = null;
                doc.Load(dialog.FileName);
                // Clearing happens only after the file has parsed; if an element lookup or a
                // number fails below, the window keeps the cleared or partly loaded lines.
                foreach (LiniaNaglowka linia in _linie)
                    linia.Linia = String.Empty;
                // Only a NAGLOWEK root element matches; any other root leaves every line empty.
                foreach (XmlNode naglowek in doc.SelectNodes("/NAGLOWEK"))
                {
                    // A missing or non-numeric LICZBA_LINII throws and ends in the message below.
                    // LICZBA_ZNAKOW is not read, so loading never changes _maxZnakow.
                    int liczbaLinii = Convert.ToInt16(naglowek.SelectSingleNode("LICZBA_LINII").InnerText);
                    // Example: a file saved from a six-line window, loaded into a four-line one,
                    // has only Linia_1 to Linia_4 read.
                    if (liczbaLinii > _linie.Length) liczbaLinii = _linie.Length;
                    for (int i = 0; i < liczbaLinii; i++)
                        WczytajLinie(_linie[i], naglowek.SelectSingleNode("Linia_" + (i + 1).ToString()).InnerText);
                }
            }
            catch (Exception ex)
            {
                // The message joins the read-error text, the prefix text and the exception
                // details.
                MessageBox.Show(_errorMsg1 + "\r\n " + _errorMsg2 + ex);
            }
        }

        private void button_zapisz_Click(object sender, EventArgs e)
        {
            SaveFileDialog plik = new SaveFileDialog();
            plik.Filter = "Plik XML| *.xml";
            plik.DefaultExt = "xml";
            if (plik.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                XElement naglowek = new XElement("NAGLOWEK");
                // _maxZnakow starts as the constructor's maxChars but can be replaced through
                // MaxZnakow, so the written value follows that setter.
                naglowek.Add(new XElement("LICZBA_ZNAKOW", _maxZnakow.ToString()));
                // Every window line is written, empty ones included, so loading the file into a
                // window of the same size restores all lines.
                naglowek.Add(new XElement("LICZBA_LINII", _linie.Length.ToString()));
                for (int i = 0; i < _linie.Length; i++)
                    naglowek.Add(new XElement("Linia_" + (i + 1).ToString(), _linie[i].LiniaDlaPliku()));
                XDocument xml_doc = new XDocument();
                xml_doc.Add(naglowek);
                // An existing file with the chosen name is replaced.
                xml_doc.Save(plik.FileName);
            }
            catch (Exception ex)
            {
                // The message names the target file before the exception details.
                MessageBox.Show(_errorMsg3 + plik.FileName + "\r\n " + _errorMsg2 + ex);
            }
        }

        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // LiniaDlaPliku i LiniaDlaDF obcinają linię do jej długości i wyrównują ją.
            _poprzedni = new string[_linie.Length];
            // New arrays are made on each OK, so an array returned by Naglowek before this press
            // is left unchanged.
            _naglowek = new string[_linie.Length];
            for (int i = 0; i < _linie.Length; i++)
            {
                _poprzedni[i] = _linie[i].LiniaDlaPliku();
                // onlineDF picks which form the printer lines take, while Poprzedni always gets
                // the file form so it can refill the window next time.
                _naglowek[i] = _onlineDF ? _linie[i].LiniaDlaOnline() : _linie[i].LiniaDlaDF();
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        private void button_anuluj_Click(object sender, System.EventArgs e)
        {
            // Cancel leaves Poprzedni and Naglowek as they were, so Naglowek is still null if OK
            // was never pressed.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button_OK = new System.Windows.Forms.Button();
            this.button_anuluj = new System.Windows.Forms.Button();
            this.button_odczytaj = new System.Windows.Forms.Button();
            this.button_laduj = new System.Windows.Forms.Button();
            this.button_zapisz = new System.Windows.Forms.Button();
            this.button_centruj = new System.Windows.Forms.Button();
            this.panel_linie = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            //
            // panel_linie
            //
            this.panel_linie.Location = new System.Drawing.Point(6, 6);
            this.panel_linie.Name = "panel_linie";
            this.panel_linie.Size = new System.Drawing.Size(737, 115);
            this.panel_linie.TabIndex = 0;
            //
            // button_odczytaj
            //
            this.button_odczytaj.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button_odczytaj.Location = new System.Drawing.Point(8, 130);
            this.button_odczytaj.Name = "button_odczytaj";
            this.button_odczytaj.Size = new System.Drawing.Size(118, 23);
            this.button_odczytaj.TabIndex = 1;
            this.button_odczytaj.Text = "Odczytaj";
            this.button_odczytaj.UseVisualStyleBackColor = true;
            this.button_odczytaj.Click += new System.EventHandler(this.button_odczytaj_Click);
            //
            // button_laduj
            //
            this.button_laduj.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button_laduj.Location = new System.Drawing.Point(130, 130);
            this.button_laduj.Name = "button_laduj";
            this.button_laduj.Size = new System.Drawing.Size(118, 23);
            this.button_laduj.TabIndex = 2;
            this.button_laduj.Text = "Wczytaj";
            this.button_laduj.UseVisualStyleBackColor = true;
            this.button_laduj.Click += new System.EventHandler(this.button_laduj_Click);
            //
            // button_zapisz
            //
            this.button_zapisz.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button_zapisz.Location = new System.Drawing.Point(252, 130);
            this.button_zapisz.Name = "button_zapisz";
            this.button_zapisz.Size = new System.Drawing.Size(118, 23);
            this.button_zapisz.TabIndex = 3;
            this.button_zapisz.Text = "Zapisz";
            this.button_zapisz.UseVisualStyleBackColor = true;
            this.button_zapisz.Click += new System.EventHandler(this.button_zapisz_Click);
            //
            // button_centruj
            //
            this.button_centruj.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button_centruj.Location = new System.Drawing.Point(374, 130);
            this.button_centruj.Name = "button_centruj";
            this.button_centruj.Size = new System.Drawing.Size(118, 23);
            this.button_centruj.TabIndex = 4;
            this.button_centruj.Text = "Wyśrodkuj";
            this.button_centruj.UseVisualStyleBackColor = true;
            this.button_centruj.Click += new System.EventHandler(this.button_centruj_Click);
            //
            // button_OK
            //
            this.button_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button_OK.Location = new System.Drawing.Point(502, 130);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(118, 23);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            //
            // button_anuluj
            //
            this.button_anuluj.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_anuluj.Location = new System.Drawing.Point(624, 130);
            this.button_anuluj.Name = "button_anuluj";
            this.button_anuluj.Size = new System.Drawing.Size(118, 23);
            this.button_anuluj.TabIndex = 6;
            this.button_anuluj.Text = "Anuluj";
            this.button_anuluj.UseVisualStyleBackColor = true;
            this.button_anuluj.Click += new System.EventHandler(this.button_anuluj_Click);
            //
            // OKNO_NAGLOWEK
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_anuluj;
            this.ClientSize = new System.Drawing.Size(749, 162);
            this.Controls.Add(this.button_anuluj);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_centruj);
            this.Controls.Add(this.button_zapisz);
            this.Controls.Add(this.button_laduj);
            this.Controls.Add(this.button_odczytaj);
            this.Controls.Add(this.panel_linie);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKNO_NAGLOWEK";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OKNO_NAGLOWEK";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
