/*
 * Runs a modal dialog where the user picks a report range and an event type. The range choices are
 * all days, a span of fiscal day numbers, a span of dates, or, only through the JPK constructor, a
 * span of JPKID numbers. Picking a range shows and enables its input group and sets the one-letter
 * key that MakeRozkaz uses. OK fills an empty end number from the start number, builds the Rozkaz
 * command text and closes with DialogResult.OK. After the dialog closes, the caller reads the
 * result either as that command string or through the typed properties EventType, Zakres,
 * NrStart/NrKoniec, DataStart/DataKoniec and JpkIdStart/JpkIdKoniec.
 */
using System.Windows.Forms;
using System;

namespace MemViewer
{
    public partial class oknoRaportyZdarzen : Form
    {
        /// <summary>
        /// Command text built by MakeRozkaz, filled only when OK is accepted with a range selected;
        /// it stays null if the dialog is cancelled or OK is never accepted.
        /// </summary>
        public string Rozkaz;
        /// <summary>
        /// One-letter range key written into Rozkaz, set in cboZakres_SelectedIndexChanged: 'a' for
        /// index 0, 'n' for 1, 'i' for 2. Index 3 does not assign it, so it keeps its previous
        /// value, or '\0' if no range was picked before.
        /// </summary>
        private char keyChar;

        /// <summary>
        /// Tytuł okna
        /// </summary>
        public string NazwaOkna
        {
            // The window title is the form's own Text, so setting this also changes the caption
            // bar.
            get { return this.Text; }
            set { this.Text = value; }
        }
        #region Texty na formularzu
        /// <summary>
        /// Label nad kontrolką zakresu
        /// </summary>
        public string LabelZakres { set { labelZakres.Text = value; } }
        /// <summary>
        /// Label nad textBox numeru początkowego
        /// </summary>
        public string LabelNrStart { set { labelNrStart.Text = value; } }
        /// <summary>
        /// Label nad textBox numeru końcowego
        /// </summary>
        public string LabelNrKoniec { set { labelNrKoniec.Text = value; } }
        /// <summary>
        /// Label nad kontrolką daty początkowej
        /// </summary>
        public string LabelDataStart { set { labelDataStart.Text = value; } }
        /// <summary>
        /// Label nad kontrolką daty końcowej
        /// </summary>
        public string LabelDataKoniec { set { labelDataKoniec.Text = value; } }
        /// <summary>
        /// Label nad comboBox wyboru typu zdarzeń
        /// </summary>
        public string LabelTyp { set { labelTyp.Text = value; } }
        /// <summary>
        /// Tytuł boksu numerów
        /// </summary>
        public string LabelGrpNumery { set { grpNumery.Text = value; } }
        /// <summary>
        /// Tytuł boksu dat
        /// </summary>
        public string LabelGrpDaty { set { grpDaty.Text = value; } }

        /// <summary>
        /// Sets the caption of the first JPKID text box. SetLanguageStrings does not cover this
        /// label or the next one.
        /// </summary>
        public string LabelJpkidStart { set { labelJpkStart.Text = value; } }
        public string LabelJpkidKoniec { set { labelJpkKoniec.Text = value; } }
        #endregion
        #region Setup Comboboxów
        /// <summary>
        /// Replaces all items. The order of the array matters: the switch statements in
        /// cboZakres_SelectedIndexChanged, MakeRozkaz and Zakres act on the position, not the text,
        /// so index 0 must be the full range, 1 numbers, 2 dates and 3 JPKID.
        /// </summary>
        public void SetComboZakres(string[] lista)
        {
            this.cboZakres.Items.Clear();
            cboZakres.Items.AddRange(lista);
        }
        /// <summary>
        /// Replaces all event-type items. Position matters as in SetComboZakres: index 0 means
        /// every event type, and indices 1 to 21 are mapped by position in MakeRozkaz and
        /// EventType.
        /// </summary>
        public void SetComboTypy(string[] lista)
        {
            this.cboTypZdarzen.Items.Clear();
            cboTypZdarzen.Items.AddRange(lista);
        }
        #endregion
        #region Konstruktory
        /// <summary>
        /// Metoda konstruktora okna raportów
        /// </summary>
        public oknoRaportyZdarzen(string ok, string anuluj)
        {
            // Unlike the other constructors, this one does not fill either combo box or set the
            // time pickers, so the caller must call SetComboZakres and SetComboTypy before showing
            // the form.
            InitializeComponent();
            btnOK.Text = ok;
            btnAnuluj.Text = anuluj;
            // In the designer the date group sits at x=278, outside the 284-pixel-wide client
            // area. Moving it onto the numbers group makes the groups share one slot, and the
            // Visible switching in cboZakres_SelectedIndexChanged shows one at a time.
            grpDaty.Location = grpNumery.Location;
            grpEmpty.Location = grpNumery.Location;
            dtpKoniec.Value = DateTime.Now;
            dtpStart.Value = DateTime.Now;
        }
        #endregion

        // Wydarzenia kolejnych etapów pracy okna ---------------------------------
        #region Wydarzenia
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no range chosen (SelectedIndex -1), the click does nothing and the dialog stays
            // open.
            if (cboZakres.SelectedIndex != -1)
            {
                // An empty end value defaults to the start value, so a single entry selects one
                // item: start "7" with an empty end becomes 7..7. This must run before MakeRozkaz,
                // which copies the text boxes.
                if (txtJpkStart.Text != "" && txtJpkKoniec.Text == "")
                    txtJpkKoniec.Text = txtJpkStart.Text;
                if (txtNrStart.Text != "" && txtNrKoniec.Text == "")
                    txtNrKoniec.Text = txtNrStart.Text;
                MakeRozkaz();
                // Setting DialogResult before Close is what makes ShowDialog return OK to the
                // caller.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void cboZakres_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each case shows the group that matches the range and hides the others. Case 0 only
            // disables the groups; it leaves their visibility as it was. A group enabled here
            // stays enabled when another range is chosen later, but it is hidden then.
            switch (cboZakres.SelectedIndex)
            {
                    //Raporty zdarzeń ze wszystkich Dob Fiskalnych
                case 0:
                    keyChar = 'a';
                    grpDaty.Enabled = false;
                    grpNumery.Enabled = false;
                    grpJPKID.Enabled = false;
                    break;
                    //Raporty zdarzeń z określonego zakresu numerów dób fiskalnych
                case 1:
                    keyChar = 'n';
                    grpDaty.Visible = false;
                    grpNumery.Visible = true;
                    grpNumery.Enabled = true;
                    grpJPKID.Visible = false;
                    break;
                    //Raporty zdarzeń w zakresie dat
                case 2:
                    keyChar = 'i';
                    grpNumery.Visible = false;
                    grpDaty.Enabled = true;
                    grpDaty.Visible = true;
                    grpJPKID.Visible = false;
                    break;
                // The JPKID case leaves keyChar unchanged, and MakeRozkaz writes no JPKID values,
                // so for this range callers read JpkIdStart and JpkIdKoniec instead of Rozkaz.
                case 3:
                    grpNumery.Visible = false;
                    grpDaty.Visible = false;
                    grpJPKID.Visible = true;
                    grpJPKID.Enabled = true;
                    break;
            }
        }
        #endregion
        #region 
        /// <summary>
        /// Assembles the command as prefix, key, range values, optional event type, then
        /// terminator. Example: numbers 12 to 15 with event index 2 give "ESC MFB U n 12 ESC MFB1
        /// 15 ESC MFB2 serv_mode_on ESC MFE ". Only the range and type indices and the text boxes
        /// or date pickers feed it.
        /// </summary>
        private void MakeRozkaz()
        {
            Rozkaz = "";
            Rozkaz = "ESC MFB U " + keyChar + " ";
            // Index 0 (all days) appends no range values. Index 3 also matches neither inner
            // branch, so for both the key is followed directly by the event part or the
            // terminator.
            if (cboZakres.SelectedIndex > 0)
            {
                if (cboZakres.SelectedIndex == 1)
                {
                    Rozkaz += txtNrStart.Text;
                    Rozkaz += " ESC MFB1 ";
                    Rozkaz += txtNrKoniec.Text;
                }
                if (cboZakres.SelectedIndex == 2)
                {
                    // Writes the date as dd-MM-yy. The year loses its first two digits through
                    // Remove(0, 2), so 5 March 2024 becomes "05-03-24". The time pickers are not
                    // used here, only in DataStart and DataKoniec.
                    Rozkaz += dtpStart.Value.Day.ToString("D2") + "-" + dtpStart.Value.Month.ToString("D2") + "-" +
                              dtpStart.Value.Year.ToString().Remove(0, 2);
                    Rozkaz += " ESC MFB1 ";
                    Rozkaz += dtpKoniec.Value.Day.ToString("D2") + "-" + dtpKoniec.Value.Month.ToString("D2") + "-" +
                              dtpKoniec.Value.Year.ToString().Remove(0, 2);
                }
            }
            // Index 0 ("all types") adds nothing. For other indices, the separator number depends
            // on whether a range was written: with key 'a' there are no range values, so the type
            // follows MFB1; otherwise it follows MFB2, after the end value's MFB1.
            if (cboTypZdarzen.SelectedIndex > 0)
            {
                if (keyChar == 'a')
                {
                    Rozkaz += " ESC MFB1 ";
                }
                else
                {
                    Rozkaz += " ESC MFB2 ";
                }
                // Maps the combo position to the event keyword, in the same order as the plTypy
                // lists in the constructors. Editing either list without the other shifts every
                // entry.
                switch (cboTypZdarzen.SelectedIndex)
                {
                    case 1:
                        Rozkaz += "err_continuum";
                        break;
                    case 2:
                        Rozkaz += "serv_mode_on";
                        break;
                    case 3:
                        Rozkaz += "serv_mode_off";
                        break;
                    case 4:
                        Rozkaz += "err_sales_lock";
                        break;
                    case 5:
                        Rozkaz += "err_protec_data";
                        break;
                    case 6:
                        Rozkaz += "err_ram_clear";
                        break;
                    case 7:
                        Rozkaz += "err_prg_update";
                        break;
                    case 8:
                        Rozkaz += "err_power_break";
                        break;
                    case 9:
                        Rozkaz += "program_update";
                        break;
                    case 10:
                        Rozkaz += "date_change";
                        break;
                    case 11:
                        Rozkaz += "protec_change";
                        break;
                    case 12:
                        Rozkaz += "update_source";
                        break;
                    case 13:
                        Rozkaz += "repo_config";
                        break;
                    case 14:
                        Rozkaz += "key_change";
                        break;
                    case 15:
                        Rozkaz += "technical_survey";
                        break;
                    case 16:
                        Rozkaz += "database_clean";
                        break;
                    case 17:
                        Rozkaz += "end_of_life";
                        break;
                    case 18:
                        Rozkaz += "currency_change";
                        break;
                    case 19:
                        Rozkaz += "fiscalization";
                        break;
                    case 20:
                        Rozkaz += "sale_address";
                        break;
                    case 21:
                        Rozkaz += "vat_change";
                        break;
                }
            }
            // The terminator is always appended, with a trailing space, whatever the range and
            // type.
            Rozkaz += " ESC MFE ";
        }
        #endregion
        #region Public
        /// <summary>
        /// Typ kodu zdarzenia do raportu
        /// </summary>
        public int EventType
        {
            // Turns the event-type combo position into a numeric code. The codes are not in index
            // order (index 1 gives 6, index 2 gives 18), so this table must change together with
            // the plTypy lists and the keyword switch in MakeRozkaz. Index 0 and no selection both
            // give -1.
            get
            {
                int typ = -1;
                switch (cboTypZdarzen.SelectedIndex)
                {
                    case 0:
                        typ = -1;
                        break;
                    case 1:
                        typ = 6;
                        break;
                    case 2:
                        typ = 18;
                        break;
                    case 3:
                        typ = 19;
                        break;
                    case 4:
                        typ = 4;
                        break;
                    case 5:
                        typ = 2;
                        break;
                    case 6:
                        typ = 1;
                        break;
                    case 7:
                        typ = 5;
                        break;
                    case 8:
                        typ = 3;
                        break;
                    case 9:
                        typ = 17;
                        break;
                    case 10:
                        typ = 8;
                        break;
                    case 11:
                        typ = 20;
                        break;
                    case 12:
                        typ = 23;
                        break;
                    case 13:
                        typ = 11;
                        break;
                    case 14:
                        typ = 24;
                        break;
                    case 15:
                        typ = 21;
                        break;
                    case 16:
                        typ = 22;
                        break;
                    case 17:
                        typ = 16;
                        break;
                    case 18:
                        typ = 9;
                        break;
                    case 19:
                        typ = 14;
                        break;
                    case 20:
                        typ = 27;
                        break;
                    case 21:
                        typ = 7;
                        break;
                }
                return typ;
            }
        }
        /// <summary>
        /// String  typu raportowań zdarzeń
        /// </summary>
        public string Zakres
        {
            get
            {
                // Returns a fixed keyword for the selected range, or an empty string when nothing
                // is selected or the index is past 3.
                string zakres = "";
                switch (cboZakres.SelectedIndex)
                {
                    case 0:
                        zakres = "all";
                        break;
                    case 1:
                        zakres = "numery";
                        break;
                    case 2:
                        zakres = "daty";
                        break;
                    case 3:
                        zakres = "jpkid";
                        break;
                }
                return zakres;
            }
        }
        /// <summary>
        /// Początkowy numer Dobowy do raportowania
        /// </summary>
        public string NrStart
        {
            // Raw text of the start box, capped at 4 characters by the designer. It is not checked
            // to be numeric, and it is empty when the user typed nothing.
            get { return txtNrStart.Text; }
        }
        /// <summary>
        /// End numer Dobowy do raportowania
        /// </summary>
        public string NrKoniec
        {
            get { return txtNrKoniec.Text; }
        }
        /// <summary>
        /// Początkowa data i czas do raportowania
        /// </summary>
        public DateTime DataStart
        {
            // Combines the calendar day from dtpStart with the time of day from dtpStartTime. For
            // example, dtpStart on 5 March at 14:37 and dtpStartTime at 00:00 give 5 March 00:00.
            // The pickers' own dates and times are otherwise ignored.
            get { DateTime datka = dtpStart.Value; return datka.Date + dtpStartTime.Value.TimeOfDay; }
        }
        /// <summary>
        /// Końcowa data i czas do raportowania
        /// </summary>
        public DateTime DataKoniec
        {
            // Same combination as DataStart: the day comes from dtpKoniec and the time from
            // dtpKoniecTime, which setUpRaporty and the JPK constructor set to 23:59:59, so the
            // default covers the whole selected day.
            get { DateTime datka = dtpKoniec.Value; return datka.Date + dtpKoniecTime.Value.TimeOfDay; }
        }
        /// <summary>
        /// Metoda konstruktora okna z raportami
        /// </summary>
        public oknoRaportyZdarzen()
        {
            // This parameterless form uses the fixed Polish texts and the three-entry range list
            // from setUpRaporty, so the JPKID range cannot be selected.
            InitializeComponent();
            setUpRaporty();
        }

        /// <summary>
        /// Resets the buttons, layout, dates and captions and fills both combos. The start time is
        /// set to midnight and the end time to 23:59:59 of today, so by default DataStart and
        /// DataKoniec span the current day.
        /// </summary>
        private void setUpRaporty()
        {
            this.btnOK.Text = "OK";
            this.btnAnuluj.Text = "Anuluj";
            grpDaty.Location = grpNumery.Location;
            grpEmpty.Location = grpNumery.Location;
            dtpKoniec.Value = DateTime.Now;
            dtpStart.Value = DateTime.Now;
            // The date part of the time pickers does not matter, because DataStart and DataKoniec
            // use only TimeOfDay from them.
            dtpStartTime.Value = new DateTime(dtpStart.Value.Year, dtpStart.Value.Month, dtpStart.Value.Day, 0, 0, 0);
            dtpKoniecTime.Value = new DateTime(dtpKoniecTime.Value.Year, dtpKoniecTime.Value.Month, dtpKoniecTime.Value.Day, 23, 59, 59);
            this.NazwaOkna = "Raporty Zdarzeń";
            LabelZakres = "Zakres Raportów";
            LabelNrStart = "Od numeru";
            LabelNrKoniec = "Do numeru";
            LabelDataStart = "Od daty";
            LabelDataKoniec = "Do daty";
            LabelTyp = "Typ zdarzeń";
            LabelGrpNumery = "Numery dób fiskalnych";
            LabelGrpDaty = "Daty";
            // Only three range entries, so index 3 (JPKID) is never reachable from this setup.
            string[] plZakres = { "Pełny Zakres Raportów", "Według numerów dób fiskalnych", "Według dat" };
            SetComboZakres(plZakres);
            string[] plTypy =
                {
                    "wszytkie",
                    "utraty ciągłości numeracji dokumentów",
                    "włączenia trybu serwisowego",
                    "wyłączenia trybu serwisowego",
                    "blokady rejestracji sprzedaży",
                    "błędu weryfikacji danych",
                    "awaryjnego zerowania pamięci operacyjnej",
                    "błędy aktualizacji programu pracy kasy",
                    "awarie zasilania",
                    "aktualizacje programu pracy kasy",
                    "zmiany daty i czasu",
                    "wymiany pamięci chronionej",
                    "programowanie źródła programu pracy kasy",
                    "zmiana konfiguracji połączenia z Repozytorium",
                    "wymiana klucza publicznego kasy",
                    "przeglądy techniczne",
                    "kasowanie bazy algorytmu weryfikującego",
                    "zakończenie pracy w trybie fiskalnym",
                    "zmiany waluty ewidencyjnej",
                    "raport fiskalizacji",
                    "zmiany adresu użytkowania",
                    "zmiany stawek VAT"
                };
            // The type list must keep the same order as the keyword switch in MakeRozkaz and the
            // code table in EventType, because all three are matched by position.
            SetComboTypy(plTypy);
        }

        /// <summary>
        /// Raw JPKID start text, capped at 19 characters by the designer. It is not copied into
        /// Rozkaz, so callers must read it here.
        /// </summary>
        public string JpkIdStart
        {
            get { return txtJpkStart.Text; }
        }

        public string JpkIdKoniec
        {
            get { return txtJpkKoniec.Text; }
        }

        /// <summary>
        /// With JPK false this is the same as the parameterless constructor. With JPK true it adds
        /// the fourth range entry and moves grpJPKID into the shared slot, where the designer
        /// otherwise leaves it below the visible area.
        /// </summary>
        public oknoRaportyZdarzen(bool JPK)
        {
            InitializeComponent();
            if (!JPK)
                setUpRaporty();
            else
            {
                this.btnOK.Text = "OK";
                this.btnAnuluj.Text = "Anuluj";
                grpDaty.Location = grpNumery.Location;
                grpEmpty.Location = grpNumery.Location;
                grpJPKID.Location = grpNumery.Location;
                dtpKoniec.Value = DateTime.Now;
                dtpStart.Value = DateTime.Now;
                dtpStartTime.Value = new DateTime(dtpStart.Value.Year, dtpStart.Value.Month, dtpStart.Value.Day, 0, 0, 0);
                dtpKoniecTime.Value = new DateTime(dtpKoniecTime.Value.Year, dtpKoniecTime.Value.Month, dtpKoniecTime.Value.Day, 23, 59, 59);
                //przesuwanie godzin
                dtpStart.Value = dtpStart.Value.AddHours(-dtpStart.Value.Hour);
                // Together with the line above and below, this subtracts the current hour, minute
                // and second, so 14:37:52 becomes 00:37:52, then 00:00:52, then 00:00:00. Any
                // fraction of a second from DateTime.Now stays.
                dtpStart.Value = dtpStart.Value.AddMinutes(-dtpStart.Value.Minute);
                dtpStart.Value = dtpStart.Value.AddSeconds(-dtpStart.Value.Second);
                dtpKoniec.Value = dtpKoniec.Value.AddHours(-dtpKoniec.Value.Hour);
                dtpKoniec.Value = dtpKoniec.Value.AddMinutes(-dtpKoniec.Value.Minute);
                dtpKoniec.Value = dtpKoniec.Value.AddSeconds(-dtpKoniec.Value.Second);
                this.NazwaOkna = "Raporty Zdarzeń";
                LabelZakres = "Zakres Raportów";
                LabelNrStart = "Od numeru";
                LabelNrKoniec = "Do numeru";
                LabelDataStart = "Od daty";
                LabelDataKoniec = "Do daty";
                LabelTyp = "Typ zdarzeń";
                LabelGrpNumery = "Numery dób fiskalnych";
                LabelGrpDaty = "Daty";
                // The four entries line up with cases 0 to 3 in cboZakres_SelectedIndexChanged and
                // Zakres.
                string[] plZakres = { "Pełny Zakres", "Według numerów", "Według dat", "Według JPKID" };
                SetComboZakres(plZakres);
                string[] plTypy =
                {
                    "wszytkie",
                    "utraty ciągłości numeracji dokumentów",
                    "włączenia trybu serwisowego",
                    "wyłączenia trybu serwisowego",
                    "blokady rejestracji sprzedaży",
                    "błędu weryfikacji danych",
                    "awaryjnego zerowania pamięci operacyjnej",
                    "błędy aktualizacji programu pracy kasy",
                    "awarie zasilania",
                    "aktualizacje programu pracy kasy",
                    "zmiany daty i czasu",
                    "wymiany pamięci chronionej",
                    "programowanie źródła programu pracy kasy",
                    "zmiana konfiguracji połączenia z Repozytorium",
                    "wymiana klucza publicznego kasy",
                    "przeglądy techniczne",
                    "kasowanie bazy algorytmu weryfikującego",
                    "zakończenie pracy w trybie fiskalnym",
                    "zmiany waluty ewidencyjnej",
                    "raport fiskalizacji",
                    "zmiany adresu użytkowania",
                    "zmiany stawek VAT"
                };
                SetComboTypy(plTypy);
            }
        }
        #endregion

        /// <summary>
        /// Expects at least 11 entries, in this order: OK, cancel, title, range label, number
        /// labels, date labels, type label and both group titles. The catch swallows any exception,
        /// so a shorter array keeps the entries assigned before the failing index and leaves the
        /// rest as they were, and a null array changes nothing.
        /// </summary>
        public void SetLanguageStrings(string[] LangArray)
        {
            try
            {
                btnOK.Text = LangArray[0];
                btnAnuluj.Text = LangArray[1];
                this.NazwaOkna = LangArray[2];
                LabelZakres = LangArray[3];
                LabelNrStart = LangArray[4];
                LabelNrKoniec = LangArray[5];
                LabelDataStart = LangArray[6];
                LabelDataKoniec = LangArray[7];
                LabelTyp = LangArray[8];
                LabelGrpNumery = LangArray[9];
                LabelGrpDaty = LangArray[10];
            }
            catch
            {
                //jeżeli wystąpi jakikolwiek wyjątek - trudno - metoda nic nie robi; będzie widoczna jako nie przetłumaczona
            }
        }
    }
}
