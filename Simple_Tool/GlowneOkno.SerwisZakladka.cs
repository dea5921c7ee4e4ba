/*
 * Prepares the service tab. It decides whether the service group is shown from the printer's
 * country and the access level, asking for a password when needed. SerwisExtended then lays out
 * the service buttons on a ButtonAligment grid, by access level and online state, before setting
 * the background and loading the RD buttons through TabRd. A separate fixed layout serves the "SK"
 * country. Placement always runs before HideOnline and before the final Przeglad visibility line,
 * so those later visibility settings win over it.
 */
using System;
using System.Windows.Forms;
using Simple_Tool.Properties;

namespace Simple_Tool
{
    public partial class GlowneOkno : Form
    {
        /* nowa grupa funkcji dla Serwisu - moduł SerwisBa */

        private void SerwisEnterTab()
        {

            // The "SK" country shows the group without any access-level check or password.
            switch (daneDrukarki.Country)
            {
                case "SK":
                    grpSerwis.Visible = true; // sekcja użytkownika --- rozpoznanie się do fiskalizatora dla Slovenskiej usługiserwisowej
                    SerwisExtended();
                    break;

                default:
                    // Other countries skip the prompt only when the level is already Service.
                    if (AccessLevel.IsService)
                    {
                        grpSerwis.Visible = true; // sekcja użytkownika --- rozpoznanie się do fiskalizatora dla polskiej usługi serwisowej
                        SerwisExtended();
                    }
                    else
                    {
                        grpSerwis.Visible = false;
                        // EnterPassword itself shows the group and builds its contents when the
                        // level rises above User.
                        EnterPassword(); // ask for password
                        // Still at User level after the prompt, including after a cancelled
                        // prompt, means the user is sent back to the first tab.
                        if (AccessLevel.IsUser)
                        {
                            this.UIThreadMsg(lang.getValue(Lang.kod.Common, (int)Lang.ComKey.AccessDeniedInstru)); // pokazuje wiadomość
                            tabControl.SelectedIndex = 0; // redirect to another tab
                            grpSerwis.Visible = false;
                        }
                    }
                    break;
            }

            // MemoryViewer runs on every path, including after the user is sent back to the first
            // tab.
            MemoryViewer(); 

            /* przy wejściu w sekcję serwisową uruchamiana jest funkcja sprawdzająca poziom dostępu */
            /* jeżeli "używkownik" nię ma odpowiedniego poziomu dostępu, domyślną sekcją staje  sie sekcja uzytkownika */
        }// SerwisEnterTab; 

        /* dialog logowania do serwisu */
        private void btnPassword_Click(object sender, EventArgs e)
        {
            // Same check as entering the tab, but a failure here also refreshes MemoryViewer and
            // reloads the RD buttons.
            EnterPassword();
            if (AccessLevel.IsUser)
            {
                this.UIThreadMsg(lang.getValue(Lang.kod.Common, (int)Lang.ComKey.AccessDeniedInstru)); // pokazuje wiadomość
                tabControl.SelectedIndex = 0; // redirect to another tab
                grpSerwis.Visible = false;

                MemoryViewer();
                // wczytaj przyciski RD
                this.TabRd();
            }
        }// btnPassword_Click

        private void EnterPassword()
        {
            // metoda odpowiedzialna za poprawne ustalenie poziomu dostępu
            OKNO_LOGOWANIA okienko = new OKNO_LOGOWANIA(this.OK, this.Anuluj);
            okienko.NazwaOkna = lang.getValue(Lang.kod.Common, (int)Lang.ComKey.LoginProtectLevel);
            okienko.CheckBoxLabel = lang.getValue(Lang.kod.Common, (int)Lang.ComKey.LoginRememberPass);

            // Cancelling keeps the current access level and the stored hash unchanged.
            if (okienko.ShowDialog() != DialogResult.OK)
            {   // cancel
                return;
            }

            // zapamiętaj hasło, jak wymaga użytkownik
            if (okienko.Zapamietaj)
            {
                // Only the password's hash code is kept, not the text itself.
                this._passHash = okienko.Haslo.GetHashCode();
            }

            /* przy poprawnym wpisaniu hasła logowania do poziomu serwisowego,
               ustawiane sa uprawnienia dla zestawu formatek serwisowych */
            AccessLevel.SetLevel(okienko.Haslo); // ustaw poziom dostępu

            // Any level other than User, whatever SetLevel decided, shows the service group and
            // builds its buttons.
            if (!AccessLevel.IsUser)
            {// widoczność tak - bez względu na połączenie z drukarką
                grpSerwis.Visible = true; // sekcja użytkownika --- rozpoznanie się do fiskalizatora dla polskiej usługi serwisowej
                SerwisExtended(); // wygenerowanie uprawnionej zawartości dla podsekcji Serwis
            }
        }// EnterPassword

        private void SerwisExtended()
        {
    
            // The country decides the layout. The "SK" branch skips HideOnline, SpecialUser and
            // the Przeglad version check.
            switch (daneDrukarki.Country)
            {
                case "SK":
                    this.AlignSerwisButtonsSk();

                    /* wygenerowanie / zmiana kolorystyki dla podsekcji Serwis  */
                    SerwisBackground();

                    // wczytaj przyciski RD
                    this.TabRd();
                    break;
    
                default:
                    // AlignSerwisButtons places the buttons first, then HideOnline hides the
                    // online-only ones.
                    this.AlignSerwisButtons();
                    this.HideOnline();

                    /* wygenerowanie / zmiana kolorystyki dla podsekcji Serwis  */
                    this.SerwisBackground();

                    /* wstępny braket funkcji tylko dla vD */
                    this.SpecialUser();

                    /* przycisk przegląd jest widoczny od vD_2.05 */
                    this.btnSerwisPrzeglad.Visible = daneDrukarki.Version2_05;

                    // wczytaj przyciski RD
                    this.TabRd();
                    break;
            }
        }// SerwisExtended
        
        private void AlignSerwisButtons()
        {
            // Every control in grpSerwis goes through HideAllButtons before each layout, so
            // buttons from an earlier level do not carry over.
            var gridSx = new ButtonAligment(6, 28);
            gridSx.HideAllButtons(grpSerwis.Controls);

            /* kondycja uruchamia przyciski główe */
            if (AccessLevel.IsUser)
            {
                // User level places no buttons at all.
                return;
            }

            // These buttons are placed for every level above User. Some of them may be hidden
            // later by HideOnline.
            gridSx.AlignButton(this.btnSerwisDataCzas, 0, 0, ButtonAligment.ButtonSize.DoubleHeight);
            gridSx.AlignButton(this.btnSerwisPassword, 7, 0, ButtonAligment.ButtonSize.Narrow);
            gridSx.AlignButton(this.btnSerwisColorChange, 7, 0, ButtonAligment.ButtonSize.NarrowLow);
            gridSx.AlignButton(this.btnSerwisSwobodnyRozkaz, 0, 5, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisFpcIN, 1, 5, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisInitNosnik, 2, 5, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisCertyfikat, 3, 5, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisSaveToTPM, 4, 5, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisPrzekazCert, 5, 5, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisTestSzuflady, 0, 6, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisPrzeglad, 1, 6, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisKonfiguracja, 2, 6, ButtonAligment.ButtonSize.Normal); 
            gridSx.AlignButton(this.btnSerwisSftpCertyfikat, 3, 6, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisCertSerwCRK, 4, 6, ButtonAligment.ButtonSize.Normal);
            // Offline, ErrorIgnored is placed again further down, at (4,5).
            gridSx.AlignButton(this.btnSerwisErrorIgnored, 5, 6, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisSoftReset, 6, 5, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisForceSendCPD, 7, 2, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisRepoState, 7, 3, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisCPDTest, 7, 4, ButtonAligment.ButtonSize.Normal);

            /* lista kodów błędów */
            gridSx.AlignButton(this.btnSerwisListaBledow, 7, 6, ButtonAligment.ButtonSize.Normal);


            // Each level adds its own buttons to the common set. A level not listed keeps only the
            // common ones.
            switch (AccessLevel.CurrentLevel)
            {
                case AccessControl.AccessLevel.Service:
                    /* uruchamiane są wszystkie przyciski z poziomu serwisowego, z wyłączeniem danych fabrycznych oraz wyzerowania nośnika */
                    gridSx.AlignButton(this.btnSerwisOdblokowanieRAM, 1, 0, ButtonAligment.ButtonSize.Normal);
                    gridSx.AlignButton(this.btnSerwisOdblokowanieFiskMem, 2, 0, ButtonAligment.ButtonSize.Normal);
                    gridSx.AlignButton(this.btnSerwisNaglowek, 3, 0, ButtonAligment.ButtonSize.DoubleHeight);
                    gridSx.AlignButton(this.btnSerwisKodTerminala, 4, 0, ButtonAligment.ButtonSize.DoubleHeight);
                    gridSx.AlignButton(this.btnSerwisAdresPunktu, 1, 1, ButtonAligment.ButtonSize.Normal);

                    /* ustawienie higher section w "wyższej linii" oraz odpowiednie wyzerowanie button4 i button5 */
                    gridSx.AlignButton(this.btnSerwisStawkiVat, 2, 1, ButtonAligment.ButtonSize.Normal);
                    gridSx.AlignButton(this.btnSerwisFiskalizacjaOnline, 5, 1, ButtonAligment.ButtonSize.Normal);

                    break;

                // Production spreads the data buttons over row 2 with DoubleHeight, unlike
                // Service.
                case AccessControl.AccessLevel.Production:
                    gridSx.AlignButton(this.btnSerwisOdblokowanieRAM,       1, 0, ButtonAligment.ButtonSize.Normal);
                    gridSx.AlignButton(this.btnSerwisInitFiskMem,           2, 0, ButtonAligment.ButtonSize.Normal);
                    gridSx.AlignButton(this.btnSerwisOdblokowanieFiskMem,   3, 0, ButtonAligment.ButtonSize.Normal);
                    gridSx.AlignButton(this.btnSerwisNrUnik,                4, 0, ButtonAligment.ButtonSize.Normal);

                    gridSx.AlignButton(this.btnSerwisNaglowek,      1, 2, ButtonAligment.ButtonSize.DoubleHeight);
                    gridSx.AlignButton(this.btnSerwisAdresPunktu,   2, 2, ButtonAligment.ButtonSize.DoubleHeight);
                    gridSx.AlignButton(this.btnSerwisKodTerminala,  3, 2, ButtonAligment.ButtonSize.DoubleHeight);
                    gridSx.AlignButton(this.btnSerwisStawkiVat,     4, 2, ButtonAligment.ButtonSize.DoubleHeight);

                    /* ustawienie higher section w "wyższej linii" oraz odpowiednie wyzerowanie button4 i button5 */
                    gridSx.AlignButton(this.btnSerwisFiskalizacjaOnline, 5, 3, ButtonAligment.ButtonSize.Normal);

                    gridSx.AlignButton(this.btnSerwisCFP2, 1, 4, ButtonAligment.ButtonSize.Normal, true);
                    break;

                // RnD gets the Production layout plus TestEnviroment and LoadDisplayImage.
                case AccessControl.AccessLevel.RnD:
                    // przycisk włącza/wyłącza zdalny tryb Enviromental dla drukarków online
                    gridSx.AlignButton(this.btnSerwisTestEnviroment, 7, 1, ButtonAligment.ButtonSize.Normal);

                    /* uruchamiane są wszystkie przyciski */
                    gridSx.AlignButton(this.btnSerwisOdblokowanieRAM, 1, 0, ButtonAligment.ButtonSize.Normal);
                    gridSx.AlignButton(this.btnSerwisInitFiskMem, 2, 0, ButtonAligment.ButtonSize.Normal);
                    gridSx.AlignButton(this.btnSerwisOdblokowanieFiskMem, 3, 0, ButtonAligment.ButtonSize.Normal);
                    gridSx.AlignButton(this.btnSerwisNrUnik, 4, 0, ButtonAligment.ButtonSize.Normal);

                    gridSx.AlignButton(this.btnSerwisNaglowek, 1, 2, ButtonAligment.ButtonSize.DoubleHeight);
                    gridSx.AlignButton(this.btnSerwisAdresPunktu, 2, 2, ButtonAligment.ButtonSize.DoubleHeight);
                    gridSx.AlignButton(this.btnSerwisKodTerminala, 3, 2, ButtonAligment.ButtonSize.DoubleHeight);
                    gridSx.AlignButton(this.btnSerwisStawkiVat, 4, 2, ButtonAligment.ButtonSize.DoubleHeight);

                    /* ustawienie higher section w "wyższej linii" oraz odpowiednie wyzerowanie button4 i button5 */
                    gridSx.AlignButton(this.btnSerwisFiskalizacjaOnline, 5, 3, ButtonAligment.ButtonSize.Normal);

                    /* wysłanie obrazka */
                    gridSx.AlignButton(this.btnLoadDisplayImage, 7, 5, ButtonAligment.ButtonSize.Normal);

                    gridSx.AlignButton(this.btnSerwisCFP2, 1, 4, ButtonAligment.ButtonSize.Normal, true);
                    break;
            }

            // For an offline printer, later calls place some buttons again. For example, in
            // Production, OdblokowanieRAM moves from (1,0) to (2,0) and FormatFiskMem takes (1,0).
            if (!daneDrukarki.IsOnline)
            {
                // Cells (3,5) and (4,5) belong to Certyfikat and SaveToTPM, which HideOnline hides
                // when the printer is offline.
                gridSx.AlignButton(this.btnSerwisZamknijNosnik, 3, 5, ButtonAligment.ButtonSize.Normal);
                gridSx.AlignButton(this.btnSerwisErrorIgnored, 4, 5, ButtonAligment.ButtonSize.Normal);

                switch (AccessLevel.CurrentLevel)
                {
                    case AccessControl.AccessLevel.Service:
                        // StawkiVat moves from (2,1) to (5,1), the cell FiskalizacjaOnline holds
                        // when the printer is online.
                        gridSx.AlignButton(this.btnSerwisStawkiVat, 5, 1, ButtonAligment.ButtonSize.Normal);
                        gridSx.AlignButton(this.btnSerwisFiskalizacjaOld, 1, 1, ButtonAligment.ButtonSize.DoubleWidth);
                        break;
                    case AccessControl.AccessLevel.Production:
                        gridSx.AlignButton(this.btnSerwisFormatFiskMem, 1, 0, ButtonAligment.ButtonSize.Normal);
                        gridSx.AlignButton(this.btnSerwisOdblokowanieRAM, 2, 0, ButtonAligment.ButtonSize.Normal);
                        gridSx.AlignButton(this.btnSerwisDaneFabryczne, 3, 0, ButtonAligment.ButtonSize.Normal);
                        gridSx.AlignButton(this.btnSerwisDaneSprzetowe, 4, 0, ButtonAligment.ButtonSize.Normal);
                        gridSx.AlignButton(this.btnSerwisInitFiskMem, 5, 0, ButtonAligment.ButtonSize.Normal);

                        gridSx.AlignButton(this.btnSerwisOdblokowanieFiskMem, 1, 2, ButtonAligment.ButtonSize.Normal);
                        gridSx.AlignButton(this.btnSerwisNrUnik, 2, 2, ButtonAligment.ButtonSize.Normal);

                        gridSx.AlignButton(this.btnSerwisNaglowek, 3, 2, ButtonAligment.ButtonSize.DoubleHeight);
                        gridSx.AlignButton(this.btnSerwisKodTerminala, 4, 2, ButtonAligment.ButtonSize.DoubleHeight);
                        gridSx.AlignButton(this.btnSerwisStawkiVat, 5, 2, ButtonAligment.ButtonSize.DoubleHeight);
                        gridSx.AlignButton(this.btnSerwisFiskalizacjaOld, 1, 3, ButtonAligment.ButtonSize.DoubleWidth);
                        break;
                    // The offline RnD layout repeats the offline Production layout.
                    case AccessControl.AccessLevel.RnD:
                        gridSx.AlignButton(this.btnSerwisFormatFiskMem, 1, 0, ButtonAligment.ButtonSize.Normal);
                        gridSx.AlignButton(this.btnSerwisOdblokowanieRAM, 2, 0, ButtonAligment.ButtonSize.Normal);
                        gridSx.AlignButton(this.btnSerwisDaneFabryczne, 3, 0, ButtonAligment.ButtonSize.Normal);
                        gridSx.AlignButton(this.btnSerwisDaneSprzetowe, 4, 0, ButtonAligment.ButtonSize.Normal);
                        gridSx.AlignButton(this.btnSerwisInitFiskMem, 5, 0, ButtonAligment.ButtonSize.Normal);

                        gridSx.AlignButton(this.btnSerwisOdblokowanieFiskMem, 1, 2, ButtonAligment.ButtonSize.Normal);
                        gridSx.AlignButton(this.btnSerwisNrUnik, 2, 2, ButtonAligment.ButtonSize.Normal);

                        gridSx.AlignButton(this.btnSerwisNaglowek, 3, 2, ButtonAligment.ButtonSize.DoubleHeight);
                        gridSx.AlignButton(this.btnSerwisKodTerminala, 4, 2, ButtonAligment.ButtonSize.DoubleHeight);
                        gridSx.AlignButton(this.btnSerwisStawkiVat, 5, 2, ButtonAligment.ButtonSize.DoubleHeight);
                        gridSx.AlignButton(this.btnSerwisFiskalizacjaOld, 1, 3, ButtonAligment.ButtonSize.DoubleWidth);

                        break;
                }
            }
        }

        /// <summary>
        /// The SK layout is fixed and does not depend on the access level or the online state.
        /// </summary>
        private void AlignSerwisButtonsSk()
        {
            var gridSx = new ButtonAligment(6, 28);
            // This uses HideAll, not the HideAllButtons used in the other layout.
            gridSx.HideAll(grpSerwis.Controls);

            gridSx.AlignButton(this.btnSerwisSwobodnyRozkaz, 0, 0, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisFpcIN, 1, 0, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisCertyfikat, 2, 0, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisForceSendCPD, 3, 0, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisSkWydrukNiewyslanych, 4, 0, ButtonAligment.ButtonSize.Normal);

            gridSx.AlignButton(this.btnSerwisSkMail, 0, 1, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisSkLokalizacja, 1, 1, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisSkNTP, 2, 1, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisSkPoprawDane, 3, 1, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisSkSaveRTC, 4, 1, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisSkSetMAC, 5, 1, ButtonAligment.ButtonSize.Normal);
            gridSx.AlignButton(this.btnSerwisSkReset, 0, 2, ButtonAligment.ButtonSize.Normal);
        }

        /// <summary>
        /// Only the non-SK path calls this, and always after AlignSerwisButtons, so it can hide
        /// buttons that were just placed.
        /// </summary>
        private void HideOnline()
        {
            btnSerwisFiskalizacjaOnline.Visible = daneDrukarki.IsOnline;
            btnSerwisAdresPunktu.Visible = daneDrukarki.IsOnline;
            // TestEnviroment is the only button here that also needs the RnD level.
            btnSerwisTestEnviroment.Visible = daneDrukarki.IsOnline && AccessLevel.IsRnD;
            btnSerwisForceSendCPD.Visible = daneDrukarki.IsOnline;
            btnSerwisRepoState.Visible = daneDrukarki.IsOnline;
            btnSerwisCPDTest.Visible = daneDrukarki.IsOnline;
            btnSerwisCertyfikat.Visible = daneDrukarki.IsOnline;
            btnSerwisCertSerwCRK.Visible = daneDrukarki.IsOnline;
            btnSerwisSaveToTPM.Visible = daneDrukarki.IsOnline;
            btnSerwisPrzekazCert.Visible = daneDrukarki.IsOnline;
            btnSerwisPrzeglad.Visible = daneDrukarki.IsOnline;
            btnSerwisSftpCertyfikat.Visible = daneDrukarki.IsOnline;
        }

        private void SerwisBackground()
        {
            // With IsSK set, the group has no background, and the label is left as it was.
            if (daneDrukarki.IsSK)
            {
                grpSerwis.BackgroundImage = null;
                return;
            }

            // Production shows the RD images and label text 17. Every other level shows the plain
            // images and text 16.
            if (AccessLevel.IsProduction)
            {
                // czy obsługa on-line?
                if (daneDrukarki.IsOnline)
                {
                    grpSerwis.BackgroundImage = Resources.SimpleTool_linieSerwisRD_online;
                    // Both online branches set the same label, so only the image depends on the
                    // online state.
                    labSerwis1SerInit.Text = lang.getValue(Lang.kod.Common, 17) + " >>";
                }
                else
                {
                    grpSerwis.BackgroundImage = Resources.SimpleTool_linieSerwisRD;
                    labSerwis1SerInit.Text = lang.getValue(Lang.kod.Common, 17) + " >>";
                }

            }
            else
            {
                if (daneDrukarki.IsOnline)
                {
                    // Non-Production levels get label text 16 whether the printer is online or
                    // not.
                    labSerwis1SerInit.Text = lang.getValue(Lang.kod.Common, 16) + " >>";
                    grpSerwis.BackgroundImage = Resources.SimpleTool_linieSerwis_online;
                }
                else
                {
                    labSerwis1SerInit.Text = lang.getValue(Lang.kod.Common, 16) + " >>";
                    grpSerwis.BackgroundImage = Resources.SimpleTool_linieSerwis;
                }
            }

        }// SerwisBackground; 
    }
}// namespace 
