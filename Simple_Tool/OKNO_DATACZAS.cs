/*
 * Lets the user pick an hour, minute, second, day, month and year on six spinners, and hands the
 * choice back once the dialog closes with OK. The caller builds it with the two button captions
 * and sets the texts. It then calls Aktualizuj_Elementy_Okna to apply them and load the current
 * time and date, and then shows it. Each spinner's ValueChanged handler wraps its value round at
 * the ends. The day, month and year handlers read each other's spinners to keep the day inside the
 * chosen month. The time and date getters read the spinners live, while the year comes from an
 * offset stored only by the OK click.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Simple_Tool
{
    /// <summary>
    /// Dialog for picking a time and a date. Hour, minute, second, day and month are read straight
    /// from the spinners. The year is returned as an offset from 2000 through Rok.
    /// </summary>
    public class OKNO_DATACZAS : System.Windows.Forms.Form
    {
        /// <summary>
        /// Esc also clicks this button, because it is the form's CancelButton.
        /// </summary>
        private System.Windows.Forms.Button button_anuluj;
        /// <summary>
        /// This is the form's AcceptButton, so Enter presses it and stores the year.
        /// </summary>
        private System.Windows.Forms.Button button_OK;
        /// <summary>
        /// Each spinner's range runs one step past the valid values at both ends: hour -1..24,
        /// minute and second -1..60, month 0..13, day 0..32. The ValueChanged handlers catch those
        /// extra steps and wrap them round.
        /// </summary>
        private System.Windows.Forms.NumericUpDown _Godzina;
        private System.Windows.Forms.Label label_godzina;
        private System.Windows.Forms.NumericUpDown _Sekundy;
        private System.Windows.Forms.NumericUpDown _Minuty;
        /// <summary>
        /// Its 2000..2099 range has no extra steps, so the year stops at the ends instead of
        /// wrapping.
        /// </summary>
        private System.Windows.Forms.NumericUpDown _Rok;
        private System.Windows.Forms.NumericUpDown _Miesiac;
        private System.Windows.Forms.Label label_data;
        private System.Windows.Forms.NumericUpDown _Dzien;
        private System.ComponentModel.IContainer components;
        //==========================================================================                             
                                //ZMIENNE
        //==========================================================================
        private string _zegarDF;
        /// <summary>
        /// These texts reach the window only when Aktualizuj_Elementy_Okna runs. Setting the
        /// properties alone changes nothing on screen.
        /// </summary>
        private string _labelGodzina;
        private string _labelData;
        private string _nazwaOkna;
        //===========================================================================
                            //WŁASNOŚCI
        //============================================================================ 
        public int Godzina
        {
            get
            {
                // Reads the spinner live, so it also works after Cancel. Once a change has
                // settled, the wrap handlers leave the hour in 0..23.
                return Convert.ToInt16(_Godzina.Value);
            }
        }
        public int Minuta
        {
            get
            {
                return Convert.ToInt16(_Minuty.Value);
            }
        }
        public int Sekunda
        {
            get
            {
                return Convert.ToInt16(_Sekundy.Value);
            }
        }
        public int Dzien
        {
            get
            {
                return Convert.ToInt16(_Dzien.Value);
            }
        }
        public int Miesiac
        {
            get
            {
                return Convert.ToInt16(_Miesiac.Value);
            }
        }
        /// <summary>
        /// Filled only by the OK click. With the 2000..2099 year range it is 0..99, so 2024 gives
        /// 24. Before OK is ever pressed it is 0.
        /// </summary>
        public int Rok 
        {
            get
            {
                return _rok;
            }
        }
        
        //===========================================================================
                            //WŁASNOŚCI do ustawiania
        //===========================================================================
        public string ZegarDF
        {
            set
            {
                _zegarDF=value;
            }
        }
        public string LabelGodzina        
        {
            set
            {
                _labelGodzina=value;
            }
        }
        public string LabelData
        {
            set
            {
                _labelData=value;
            }
        }
        public string NazwaOkna
        {
            set
            {
                _nazwaOkna=value;
            }
        }
        /// <summary>
        /// Call this after the setters and before showing the dialog. It loads the current time and
        /// date. If the current year falls outside 2000..2099, setting _Rok.Value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void Aktualizuj_Elementy_Okna()
        {
            Text=_nazwaOkna;
            label_godzina.Text=_labelGodzina;
            label_data.Text=_labelData;
            // Each part is the current time formatted as two-digit text, such as "07" for 7 a.m.
            // with "HH", and then parsed back to a number.
            _Godzina.Value=Convert.ToInt16(System.DateTime.Now.ToString("HH"));
            _Minuty.Value=Convert.ToInt16(System.DateTime.Now.ToString("mm"));
            _Sekundy.Value=Convert.ToInt16(System.DateTime.Now.ToString("ss"));
            // Month is set before day, so on a reused dialog the month handler first pulls an old
            // day down to fit the new month.
            _Miesiac.Value=Convert.ToInt16(System.DateTime.Now.ToString("MM"));
            _Dzien.Value=Convert.ToInt16(System.DateTime.Now.ToString("dd"));
            // The year goes last so that _Rok_ValueChanged checks a February day against the final
            // year.
            _Rok.Value=Convert.ToInt16(System.DateTime.Now.ToString("yyyy"));
        }

        //===========================================================================
                        //ZMIENNE PUBLICZNE DO ZWRACANIA
        //===========================================================================
        int _rok;
        //===========================================================================
                            //KONSTRUKTOR
        //===========================================================================
        public OKNO_DATACZAS(string ok,string anuluj)
        {
            // Must come first, since the buttons exist only after it runs. The captions passed in
            // replace the designer's text.
            InitializeComponent();
            button_anuluj.Text=anuluj;
            button_OK.Text=ok;
        }

        //===========================================================================
                        //PRZYCISK OK
        //===========================================================================
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // Stored before closing. Cancel leaves Rok at its previous value.
            _rok = Convert.ToInt16(_Rok.Value) - 2000;
            // The designer gives button_OK a DialogResult of Cancel. This assignment runs after
            // the button's own one, and it is what makes the dialog return OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        //===========================================================================
                        //PRZYCISK Anuluj
        //===========================================================================
        private void button_anuluj_Click(object sender, System.EventArgs e)
        {
            // This is the same value the designer already gives this button. The stored year is
            // left as it was.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Wraps month 13 to 1 and month 0 to 12. On reaching February, a day above 28 is pulled
        /// down to that month's last day. On reaching a 30-day month, day 31 is pulled down to 30.
        /// </summary>
        private void _Miesiac_ValueChanged(object sender, EventArgs e)
        {
            // Reached by stepping up from December or by typing 13. Setting 1 re-enters this
            // handler, which then finds nothing to change.
            if (_Miesiac.Value == 13)
            {
                _Miesiac.Value = 1;
            }
            if (_Miesiac.Value == 0)
            {
                _Miesiac.Value = 12;
            }
            // Changing the month does not run the day handler, so the day is clamped here: 31
            // March stepped up becomes 30 April, not 1.
            if (_MiesiacMa30Dni() && (_Dzien.Value > 30))
            {
                _Dzien.Value = 30;
            }
            if ((_Miesiac.Value == 2) &&
                (_Dzien.Value > 28))
            {
                // Year % 4 matches the leap-year rule throughout 2000..2099, because 2000 is a
                // leap year and 2100 is out of range.
                if (_Rok.Value % 4 == 0)
                {
                    _Dzien.Value = 29;
                }
                else
                {
                    _Dzien.Value = 28;
                }
            }
        }

        /// <summary>
        /// Setting Value again raises ValueChanged once more. The new value is in range, so the
        /// handler stops there.
        /// </summary>
        private void _Godzina_ValueChanged(object sender, EventArgs e)
        {
            // Wraps do not carry into the date: 23 stepped up becomes 0 on the same day.
            if (_Godzina.Value == 24)
            {
                _Godzina.Value = 0;
            }
            if (_Godzina.Value == -1)
            {
                _Godzina.Value = 23;
            }
        }

        private void _Minuty_ValueChanged(object sender, EventArgs e)
        {
            // Wraps without carrying into the hour, so 59 stepped up gives 0 and the hour stays
            // put.
            if (_Minuty.Value == 60)
            {
                _Minuty.Value = 0;
            }
            if (_Minuty.Value == -1)
            {
                _Minuty.Value = 59;
            }
        }

        private void _Sekundy_ValueChanged(object sender, EventArgs e)
        {
            // Same wrap as the minutes, with no carry into the minute.
            if (_Sekundy.Value == 60)
            {
                _Sekundy.Value = 0;
            }
            if (_Sekundy.Value == -1)
            {
                _Sekundy.Value = 59;
            }
        }

        /// <summary>
        /// Day 32, or a day past the end of February or a 30-day month, wraps to 1. Day 0 wraps to
        /// 29 or 28 in February, to 30 in a 30-day month and to 31 in every other month.
        /// </summary>
        private void _Dzien_ValueChanged(object sender, EventArgs e)
        {
            // Wrapping stays inside the month. 30 April stepped up gives 31, which fails the
            // 30-day test and becomes 1 April. 28 February 2025 goes to 29 and then to 1.
            if ((_Dzien.Value == 32) ||
                ((_Miesiac.Value == 2) &&
                (_Rok.Value % 4 == 0) &&
                (_Dzien.Value > 29)) ||
                ((_Miesiac.Value == 2) &&
                (_Rok.Value % 4 != 0) &&
                (_Dzien.Value > 28)) ||
                (_MiesiacMa30Dni() && (_Dzien.Value > 30)))
            {
                _Dzien.Value = 1;
            }
            // A day just set to 1 above has re-entered this handler and is no longer 0, so at most
            // one of the two blocks acts on a change.
            if (_Dzien.Value == 0)
            {
                if (_Miesiac.Value == 2)
                {
                    if (_Rok.Value % 4 == 0)
                    {
                        _Dzien.Value = 29;
                    }
                    else
                    {
                        _Dzien.Value = 28;
                    }
                    
                }
                
                else if (_MiesiacMa30Dni())
                {
                    _Dzien.Value = 30;
                }
                else
                {
                    _Dzien.Value = 31;
                }
            }
        }

        private bool _MiesiacMa30Dni()
        {
            // Returns false for February, so callers test month 2 on their own. The day handler
            // treats every other month not listed here as 31 days.
            return (_Miesiac.Value == 4) || (_Miesiac.Value == 6) ||
                (_Miesiac.Value == 9) || (_Miesiac.Value == 11);
        }

        /// <summary>
        /// Changing the year can leave 29 February in a non-leap year. For example, 2024 to 2025
        /// turns day 29 into 28.
        /// </summary>
        private void _Rok_ValueChanged(object sender, EventArgs e)
        {
            if ((_Miesiac.Value == 2) &&
                (_Dzien.Value > 28))
            {
                if (_Rok.Value % 4 == 0)
                {
                    _Dzien.Value = 29;
                }
                else
                {
                    _Dzien.Value = 28;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so it stays null and the base
            // call alone disposes the controls.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit let each spinner take Minimum, Maximum and Value in any order,
        /// with range checks deferred until EndInit. A decimal built from {1, 0, 0, -2147483648}
        /// has the sign bit set in its last element, which gives -1. The ValueChanged handlers are
        /// attached after the designer values (year 2000, month 1, day 1), so those starting values
        /// do not run them. ControlBox is off, so the title bar has no close box.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_anuluj = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this._Godzina = new System.Windows.Forms.NumericUpDown();
            this.label_godzina = new System.Windows.Forms.Label();
            this._Sekundy = new System.Windows.Forms.NumericUpDown();
            this._Minuty = new System.Windows.Forms.NumericUpDown();
            this._Rok = new System.Windows.Forms.NumericUpDown();
            this._Miesiac = new System.Windows.Forms.NumericUpDown();
            this.label_data = new System.Windows.Forms.Label();
            this._Dzien = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)this._Godzina).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._Sekundy).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._Minuty).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._Rok).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._Miesiac).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._Dzien).BeginInit();
            this.SuspendLayout();
            //
            // button_anuluj
            //
            this.button_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_anuluj.Location = new System.Drawing.Point(131, 102);
            this.button_anuluj.Name = "button_anuluj";
            this.button_anuluj.Size = new System.Drawing.Size(122, 23);
            this.button_anuluj.TabIndex = 7;
            this.button_anuluj.Text = "Anuluj";
            this.button_anuluj.UseVisualStyleBackColor = true;
            this.button_anuluj.Click += new System.EventHandler(this.button_anuluj_Click);
            //
            // button_OK
            //
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_OK.Location = new System.Drawing.Point(7, 102);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(122, 23);
            this.button_OK.TabIndex = 6;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            //
            // _Godzina
            //
            this._Godzina.Location = new System.Drawing.Point(57, 31);
            this._Godzina.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this._Godzina.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this._Godzina.Name = "_Godzina";
            this._Godzina.Size = new System.Drawing.Size(48, 20);
            this._Godzina.TabIndex = 0;
            this._Godzina.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._Godzina.ValueChanged += new System.EventHandler(this._Godzina_ValueChanged);
            //
            // label_godzina
            //
            this.label_godzina.AutoSize = true;
            this.label_godzina.Location = new System.Drawing.Point(54, 15);
            this.label_godzina.Name = "label_godzina";
            this.label_godzina.Size = new System.Drawing.Size(49, 13);
            this.label_godzina.TabIndex = 39;
            this.label_godzina.Text = "Godzina:";
            //
            // _Sekundy
            //
            this._Sekundy.Location = new System.Drawing.Point(165, 31);
            this._Sekundy.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this._Sekundy.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this._Sekundy.Name = "_Sekundy";
            this._Sekundy.Size = new System.Drawing.Size(48, 20);
            this._Sekundy.TabIndex = 2;
            this._Sekundy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._Sekundy.ValueChanged += new System.EventHandler(this._Sekundy_ValueChanged);
            //
            // _Minuty
            //
            this._Minuty.Location = new System.Drawing.Point(111, 31);
            this._Minuty.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this._Minuty.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this._Minuty.Name = "_Minuty";
            this._Minuty.Size = new System.Drawing.Size(48, 20);
            this._Minuty.TabIndex = 1;
            this._Minuty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._Minuty.ValueChanged += new System.EventHandler(this._Minuty_ValueChanged);
            //
            // _Rok
            //
            this._Rok.Location = new System.Drawing.Point(165, 70);
            this._Rok.Maximum = new decimal(new int[] {
            2099,
            0,
            0,
            0});
            this._Rok.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this._Rok.Name = "_Rok";
            this._Rok.Size = new System.Drawing.Size(48, 20);
            this._Rok.TabIndex = 5;
            this._Rok.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._Rok.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this._Rok.ValueChanged += new System.EventHandler(this._Rok_ValueChanged);
            //
            // _Miesiac
            //
            this._Miesiac.Location = new System.Drawing.Point(111, 70);
            this._Miesiac.Maximum = new decimal(new int[] {
            13,
            0,
            0,
            0});
            this._Miesiac.Name = "_Miesiac";
            this._Miesiac.Size = new System.Drawing.Size(48, 20);
            this._Miesiac.TabIndex = 4;
            this._Miesiac.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._Miesiac.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._Miesiac.ValueChanged += new System.EventHandler(this._Miesiac_ValueChanged);
            //
            // label_data
            //
            this.label_data.AutoSize = true;
            this.label_data.Location = new System.Drawing.Point(54, 54);
            this.label_data.Name = "label_data";
            this.label_data.Size = new System.Drawing.Size(33, 13);
            this.label_data.TabIndex = 43;
            this.label_data.Text = "Data:";
            //
            // _Dzien
            //
            this._Dzien.Location = new System.Drawing.Point(57, 70);
            this._Dzien.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this._Dzien.Name = "_Dzien";
            this._Dzien.Size = new System.Drawing.Size(48, 20);
            this._Dzien.TabIndex = 3;
            this._Dzien.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._Dzien.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._Dzien.ValueChanged += new System.EventHandler(this._Dzien_ValueChanged);
            //
            // OKNO_DATACZAS
            //
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_anuluj;
            this.ClientSize = new System.Drawing.Size(257, 129);
            this.ControlBox = false;
            this.Controls.Add(this._Rok);
            this.Controls.Add(this._Miesiac);
            this.Controls.Add(this.label_data);
            this.Controls.Add(this._Dzien);
            this.Controls.Add(this._Sekundy);
            this.Controls.Add(this._Minuty);
            this.Controls.Add(this.label_godzina);
            this.Controls.Add(this._Godzina);
            this.Controls.Add(this.button_anuluj);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "OKNO_DATACZAS";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OKNO_DATACZAS";
            ((System.ComponentModel.ISupportInitialize)this._Godzina).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._Sekundy).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._Minuty).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._Rok).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._Miesiac).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._Dzien).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
