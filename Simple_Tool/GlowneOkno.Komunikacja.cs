namespace Simple_Tool {
	using MV;
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;
	using Telviro;
	public partial class GlowneOkno : Form {

		/// <summary>
		/// Wysyła podany rozkaz
		/// </summary>
		/// <param name="Rozkaz">TELVIRO command byte code</param>
		/// <param name="remove">Ile pierwszych bajtów zostanie pominiętych przy wyświetlaniu stringa</param>
		private string Odczytaj_zDF(byte[] Rozkaz, int remove = paramType.NormalParam) {
			Protocol.Result result = Protocol.Result.Unknown;
			LastError = ConnectionErrorType.Undefined;
			LastErrorCode = 0;
			autoStop = false;
			// A missing connection kind or name fails before the wait indicator starts or anything
			// is sent.
			if (string.IsNullOrWhiteSpace(GetRodzajPolaczenia()) || string.IsNullOrWhiteSpace(GetNazwaPolaczenia())) {
				UIThreadMsg(lang.getValue(1, 23));
				LastError = ConnectionErrorType.StUiFail;
				return "ERROR";
			}
			if (autoCzekaj) {
				StartCzekaj(false);
			}
			if (singleConnection) {
				result = Protocol.Connect(GetRodzajPolaczenia(), GetNazwaPolaczenia());
				if (result != Protocol.Result.OK) {
					goto ExitNow;
				}
			}
			// Stale bytes are dropped first, so that a late reply to an earlier command is not
			// read as this command's status.
			int purge = Protocol.Purge(Telviro.Protocol.Interface.Default);
			if (AccessLevel.IsRnD && purge != 0) {
				_Log.AddToLog("Recive buffor purged : " + purge.ToString(), OKNO_LOG.LogType.Warning);
            }
			result = Protocol.Send(Rozkaz, Telviro.Protocol.Interface.Default);
			if (result == Protocol.Result.OK) {
				_Log.AddToLog(Rozkaz, OKNO_LOG.LogType.ToSERIAL);
				if (dontWaitForAck == true) {
					result = Protocol.Result.ACK;
				} else {
					// The buffer holds only the status byte and three header bytes at first; it is
					// enlarged only once the payload length is known.
					Protocol.ResizeBuffer(4);
					Protocol.ClearBuffer();
                    int attempts = 0;
					for (; ; ) {
						// The stop request is consumed here so that the next command starts
						// without it.
						if (autoStopPressed) {
							result = Protocol.Result.ConnectionTimeout;
							autoStopPressed = false;
							break;
                        }
						if (timeoutDisabled) {
							// With the timeout off, reads repeat until one succeeds or stopCommand
							// is set. The flag is cleared so that the next command is not
							// cancelled.
							while (timeoutDisabled == true && ((result = Protocol.Recive(0, 1, Telviro.Protocol.Interface.Default)) != Protocol.Result.OK)) {
								if (stopCommand == true) {
									stopCommand = false;
									break;
								}
							}
						} else {
							result = Protocol.Recive(0, 1, Telviro.Protocol.Interface.Default);
						}

						if (result == Protocol.Result.OK) {
							if (attempts > 0) {
								// This check runs only after a presence query has run, because
								// only then can the presence response hold the real status byte.
								if (Protocol.GetResponse()[0] == 0) {
									// Jezeli w buforze otrzymano 0x00 - nieobecny stan drukarki
									if (Protocol.GetCheckPresenceResponse()[0] != Protocol.ESC && Protocol.GetCheckPresenceResponse()[0] != 0) {
										// sprawdzenie czy prawdziwa odpowiedz zostala zarejstrowana
										Protocol.CopyByteFromPresenceResponce(); // przepisanie prawdziwego bajtu statusu do tablicy odpowiedzi - NAK, ACK, NIC
									}
								}
							}
							break;
						} else {
							// Each failed read costs one attempt. Between reads, a presence query
							// decides what happens. No answer ends the command as a timeout. A
							// good status with the paper bit set ends it as OutOfPaper. Otherwise
							// waiting goes on and the stop button is enabled.
							if (attempts >= Protocol.MAX_READ_ATTEMPTS) {
								result = Protocol.Result.ConnectionLimitReached;
								break;
							} else {
								if (skipStatusCheck == false) {
									_Log.AddToLog(Protocol.CommandStatus, OKNO_LOG.LogType.ToSERIAL);
									if (Protocol.CheckPresence(Telviro.Protocol.Interface.Default) == true) {
										_Log.AddToLog(Protocol.GetCheckPresenceResponse(), OKNO_LOG.LogType.FromSERIAL);
										if (Protocol.PresenceStatusOK == true && Protocol.GetStatusBitPaper() == true) {
											result = Protocol.Result.OutOfPaper;
											break;
										}
									} else {
										result = Protocol.Result.ConnectionTimeout;
										break;
									}
								} else {
									result = Protocol.Result.ConnectionTimeout;
									break;
								}
								SetCzekajStopButton(true);
								autoStop = true;
							}
							attempts++;
                        }
					}
					// skipStatusCheck lasts for one waited command only.
					skipStatusCheck = false;
					// The first byte sorts the reply. ACK (6) and NAK (21) end the exchange, and
					// anything unknown is reported as unrecognised. ESC (27) leaves the result OK,
					// and a header and data follow.
					if (result == Protocol.OK) {
						switch (Protocol.GetResponse()[0]) {
							case 6: // ACK
								result = Protocol.Result.ACK;
								break;
							case 21: // NAK
								result = Protocol.Result.NAK;
								break;
							case 27: // PRESENCE
								break;
							default:
								result = Protocol.Result.RecivedUnrecognised;
								break;
						}
						if (result == Protocol.Result.OK) {
							result = Protocol.Recive(1, 3, Telviro.Protocol.Interface.Default);
							if (result == Protocol.Result.OK) {
								if (Protocol.GetResponse()[1] != 0x72) {
									result = Protocol.Result.RecivedUnrecognised;
								} else {
									// Payload length is big-endian in header bytes 2 and 3; for
									// example 0x01, 0x2C gives 1*256+44 = 300, so the buffer grows
									// to 304 and the payload is read from offset 4, after the
									// header.
									int dataLength = ((Protocol.GetResponse()[2]) * 256) + Protocol.GetResponse()[3];
									Protocol.ResizeBuffer(4 + dataLength);
									result = Protocol.Recive(4, dataLength, Telviro.Protocol.Interface.Default, null, false);
								}
							}
						}
					}
				}
			}
			// Every path gets here, including a failed Connect. The retry limit is reset, the
			// per-command connection is closed and the wait indicator stops.
			ExitNow:
			Protocol.ResetMaxAttempts();
			if (singleConnection) {
				Protocol.Disconnect(Telviro.Protocol.Interface.Default);
			}
			if (autoCzekaj) {
				StopCzekaj();
			}
			// The builder is emptied after every send, so the parameterless overloads must read it
			// before calling this method.
			CmdBuilder.ClearCommand();
			switch (result) {
				case Telviro.Protocol.Result.OK:
					_Log.AddToLog(Protocol.GetResponse(), OKNO_LOG.LogType.FromSERIAL);
					LastError = ConnectionErrorType.None;
					// On OK the first remove characters, by default the 4-byte header, are cut
					// off; remove must not exceed the response length.
					return Protocol.GetStringResponse().Substring(remove);
				case Telviro.Protocol.Result.ACK:
					_Log.AddToLog((byte)6, OKNO_LOG.LogType.FromSERIAL);
					LastError = ConnectionErrorType.ACK;
					return "OK";
			}
			// Only failed results reach this point, and the wait indicator is stopped even when
			// autoCzekaj is off.
			StopCzekaj();
			switch (result) {
				case Telviro.Protocol.Result.NAK:
					_Log.AddToLog((byte)21, OKNO_LOG.LogType.FromSERIAL);
					LastError = ConnectionErrorType.NAK;
					if (CheckErrorCodes) {
						_Log.AddToLog(Protocol.CommandErrorCode, OKNO_LOG.LogType.ToSERIAL);
						if (Protocol.SendCommand(Protocol.CommandErrorCode, Telviro.Protocol.Interface.Default) == Protocol.OK) {
							_Log.AddToLog(Protocol.GetResponse(), OKNO_LOG.LogType.FromSERIAL);
							if (Protocol.GetResponse().Length == 6) {
								// The error code is big-endian in bytes 4 and 5 of a 6-byte reply
								// (4 header bytes plus 2 data bytes); for example 0x80, 0x04 gives
								// 0x8004. Replies of any other length leave LastErrorCode at 0.
								LastErrorCode = ((int)(Protocol.GetResponse()[4]) << 8) | (Protocol.GetResponse()[5]);
							}
						}
					}
					_Log.AddToLog(Protocol.CommandError, OKNO_LOG.LogType.ToSERIAL);
					if (Protocol.SendCommand(Protocol.CommandError, Telviro.Protocol.Interface.Default) == Protocol.OK) {
						_Log.AddToLog(Protocol.GetResponse(), OKNO_LOG.LogType.FromSERIAL);
						// While a script runs, a NAK with code 0x8004 shows no message. Outside
						// scripts every NAK is shown unless skipErrorMsg is set.
						if (inRunning == false || LastErrorCode != 0x8004) {
							if (skipErrorMsg == false) {
								UIThreadMsg(lang.getValue(1, 21) + "\n" + ((Protocol.GetStringResponse().Substring(4) + "!")));

							}
						}
					}
					break;
				case Telviro.Protocol.Result.ConnectionTimeout:
				case Telviro.Protocol.Result.ConnectionLimitReached:
					if (skipErrorMsg == false) {
						UIThreadMsg(lang.getValue(1, 22));
					}
					LastError = ConnectionErrorType.DfPresenceCheckFailed;
					break;
				case Telviro.Protocol.Result.NoConnection:
				case Telviro.Protocol.Result.ReconnectFail:
					if (skipErrorMsg == false) {
						UIThreadMsg(lang.getValue(1, 22));
					}
					LastError = ConnectionErrorType.DfConnectFailed;
					CloseConnection();
					break;
				case Telviro.Protocol.Result.BadParametr:
					if (skipErrorMsg == false) {
						UIThreadMsg(lang.getValue(1, 23));
					}
					LastError = ConnectionErrorType.StUiFail;
					break;
				case Telviro.Protocol.Result.RecivedUnrecognised:
					if (skipErrorMsg == false) {
						UIThreadMsg("Unknown Byte Recived: 0x" + Protocol.GetResponse()[0].ToString("X2") + " 0x" + Protocol.GetResponse()[1].ToString("X2"));
					}
					LastError = ConnectionErrorType.UnknownByte;
					break;
				case Telviro.Protocol.Result.PortOpenFail:
					if (skipErrorMsg == false) {
						UIThreadMsg(lang.getValue(1, 56) + " " + GetNazwaPolaczenia() + " !");
                    }
					break;
				case Telviro.Protocol.Result.OutOfPaper:
					if (skipErrorMsg == false) {
						UIThreadMsg(lang.getValue(1, 59));
                    }
					LastError = ConnectionErrorType.OutOfPaper;
					break;
            }
			// skipErrorMsg covers a single failed command and is cleared here; successful results
			// return before this line without clearing it.
			skipErrorMsg = false;
			return "ERROR";
		}

		/// <summary>
		/// Wysyła komendę tworzoną przez klasę CommandBuilder
		/// </summary>
		/// <param name="remove">
		/// Ile pierwszych bajtów zostanie pominiętych przy wyświetlaniu stringa
		/// </param>
		private string Odczytaj_zDF(int remove = paramType.NormalParam) {
			// Over a serial link the CommandNot64 form of the built command is sent; otherwise the
			// Command form is sent.
			if (Protocol.IsRS) {
				return Odczytaj_zDF(CmdBuilder.CommandNot64, remove);
			} else {
				return Odczytaj_zDF(CmdBuilder.Command, remove);

			}
		}

		/// <summary>
		/// Wysyła podany rozkaz i zwraca tablicę w formacie byte[]
		/// </summary>
		/// <param name="Rozkaz">
		/// TELVIRO command byte code
		/// </param>
		/// <param name="remove">
		/// Ile pierwszych bajtów zostanie pominiętych przy wyświetlaniu stringa
		/// </param>
		/// <returns>
		/// null w przypadku wystąpienia błędu
		/// </returns>
		private byte[] OdczytajBin_zDF(string Rozkaz, int remove = paramType.NormalParam) {
			byte[] str = null;
			if (Odczytaj_zDF(Rozkaz) != "ERROR") {
				str = Protocol.GetResponse();
				str = Program.SubArray(str, remove, str.Length - remove);
			}
			return str;
		}

		/// <summary>
		/// Wysyła podany rozkaz i zwraca tablicę w formacie byte[]
		/// </summary>
		/// <param name="Rozkaz">
		/// TELVIRO command byte code
		/// </param>
		/// <param name="remove">
		/// Ile pierwszych bajtów zostanie pominiętych przy wyświetlaniu stringa
		/// </param>
		/// <returns>
		/// null w przypadku wystąpienia błędu
		/// </returns>
		private byte[] OdczytajBin_zDF(byte[] Rozkaz, int remove = paramType.NormalParam) {
			byte[] str = null;
			// Every result except ERROR, a bare ACK included, yields the raw response buffer,
			// which is sliced by remove separately from the string trimming.
			if (Odczytaj_zDF(Rozkaz) != "ERROR") {
				str = Protocol.GetResponse();
				str = Program.SubArray(str, remove, str.Length - remove);
			}
			return str;
		}

		/// <summary>
		/// Wysyła komendę tworzoną przez klasę CommandBuilder 
		/// </summary>
		/// <param name="remove">
		/// Ile pierwszych bajtów zostanie pominiętych przy wyświetlaniu stringa
		/// </param>
		/// <returns>
		/// null w przypadku wystąpienia błędu
		/// </returns>
		private byte[] OdczytajBin_zDF(int remove = paramType.NormalParam) {
			if (Protocol.IsRS) {
				return OdczytajBin_zDF(CmdBuilder.CommandNot64, remove);
			} else {
				return OdczytajBin_zDF(CmdBuilder.Command, remove);

			}
		}

		/// <summary>
		/// Sprawdza czy połączenie zostało otwarte poprawnie
		/// </summary>
		/// <returns>
		/// bool
		/// </returns>
		private bool OpenConnection() { // czy połączenie zostało poprawnie otwarte
			// With a connection per command, Odczytaj_zDF connects for each command, so success is
			// reported without connecting here.
			if (singleConnection) {
				return true;
            }
			Protocol.Result result = Protocol.Result.Unknown;
			result = Protocol.Connect(GetRodzajPolaczenia(), GetNazwaPolaczenia());
			if (result == Protocol.Result.OK) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Zamyka połączenie w przypadku drugorzędnego połączenia; ignoruje komendę w przypadku połączenia ciągłego 
		/// </summary>
		private void CloseConnection() {
			// With a connection per command, Odczytaj_zDF already disconnects after each command,
			// so this call does nothing.
			if (singleConnection) {
				return;
			}
			Rozlacz();
		}
		#region FormClosing
		/// <summary>
		/// zdarzenie wywoływane przy zamkniąciu okna i wywołujące funkcję czyszczącą i zwalniającą zasoby przed wyjściem z programu
		/// </summary>
		private void GLOWNE_OKNO_FormClosing(object sender, FormClosingEventArgs e) {
			// The worker thread is interrupted before the settings are saved and the port is
			// disconnected.
			if (_watek != null) {
				if (_watek.IsAlive) {
					_watek.Interrupt();
				}
			}
			_watek = null;
			StopCzekaj();
			// za pomocą zmiennych _ConfigLogAscii, _ConfigLogVisibility przechowywane są 
			// warości zmiennych które musza być zapisane : 
			// Informacja o tym, czy pokazywać okno_log
			_ConfigLogAscii = _Log.AsciiMode;
			_ConfigLogVisibility = _Log.Visible;
			_Log.SaveLogAndClose();
			Zapisz_do_Config();
			sessionIP();
			saveLastSession();
			Protocol.Disconnect(Telviro.Protocol.Interface.Default);
		}
		#endregion
		#region busy
		/// <summary>
		/// Informuje również czy zakończył się wątek zamykający port szeregowy
		/// </summary>
		private bool notBusy(bool ShowMsg = true) {
			if (_watek != null) {
				if (_watek.IsAlive) {
					if (ShowMsg) {
						UIThreadMsg(lang.getValue(1, 19));
					}
					return false;
				}
			}
			// The thread is no longer alive here, so Join returns at once.
			if (_watek != null) {
				_watek.Join(); // czeka na zakonczenie watku (np zamykania portu szeregowego)
			}
			return true;
		}

		/// <summary>
		/// Informuje również czy zakończył się wątek zamykający port szeregowy
		/// </summary>
		private bool Busy(bool ShowMsg = true) {
			return !notBusy(ShowMsg);
		}
		#endregion
        #region button_rozlacz
        private void button_rozlaczTCP_Click(object sender, EventArgs e) {
			Rozlacz();
		}

		private void button_rozlaczRS_Click(object sender, EventArgs e) {
			Rozlacz();
		}

		private void Rozlacz() {
			Protocol.Disconnect(Telviro.Protocol.Interface.Default);
			// Rozlacz is also reached from worker threads through CloseConnection, so the control
			// changes are marshalled; both branches must stay identical.
			if (tabControl.InvokeRequired) {
				tabControl.Invoke((MethodInvoker)delegate {
					tabControl.SelectedIndex = 0;
					tabControl.Enabled = false;
					textBox__naglowekLiczbaZnakow.Text = "0";
					textBox_naglowekLiczbaLinii.Text = "0";
					_naglowekGroupBox.Controls.Clear(); // usuniecie danych z naglowka - wszystkich opcji
					_naglowekGroupBox.Refresh();
					button_rozlaczTCP.Enabled = false;
					button_rozlaczRS.Enabled = false;
				});
			} else {
				tabControl.SelectedIndex = 0;
				tabControl.Enabled = false;
				textBox__naglowekLiczbaZnakow.Text = "0";
				textBox_naglowekLiczbaLinii.Text = "0";
				_naglowekGroupBox.Controls.Clear(); // usuniecie danych z naglowka - wszystkich opcji
				_naglowekGroupBox.Refresh();
				button_rozlaczTCP.Enabled = false;
				button_rozlaczRS.Enabled = false;
			}
			// A running script is flagged to stop, and the drop handler checks this flag between
			// files.
			if (inRunning) {
				inForceStop = true;
			}
			StopCzekaj();
			TabRdEnable();
			_watek = null;
		}
		#endregion

		/// <summary>
		/// Zwraca wybrany rodzaj połączenia 
		/// </summary>
		private string GetRodzajPolaczenia() {
			return RODZAJ_POLACZENIA;
		}
		/// <summary>
		/// Zwraca aktywny port szeregowy lub adres IP w zależności od uzywanego połączenia
		/// </summary>
		private string GetNazwaPolaczenia() {
			string nazwa = "";
			// Any connection kind other than RS or TCP yields an empty name, which makes
			// Odczytaj_zDF fail with StUiFail.
			if (RODZAJ_POLACZENIA == "RS") {
				if (cboRsCom.InvokeRequired) {
					cboRsCom.Invoke(new MethodInvoker(delegate {
						nazwa = cboRsCom.Text;
					}));
				} else {
					nazwa = cboRsCom.Text;
				}
			}
			if (RODZAJ_POLACZENIA == "TCP") {
				if (txtEthIP.InvokeRequired) {
					txtEthIP.Invoke(new MethodInvoker(delegate {
						nazwa = txtEthIP.Text;
					}));
				} else {
					nazwa = txtEthIP.Text;
				}
			}
			return nazwa;
		}

		/// <summary>
		/// Wywoływana wraz z zmianą zakładki; najwięcej procesów TELVIRO
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e) {
			if (tabControl.SelectedTab == tabControl.TabPages["tabPage_raporty"]) {
				ReportsEnterTab();
			}
			if (tabControl.SelectedTab == tabControl.TabPages["tabPage_sprzedaz"]) {
				SaleEnterTab();
			}
			if (tabControl.SelectedTab == tabControl.TabPages["tabPage_serwis"]) {
				SerwisEnterTab();
			}
			if (tabControl.SelectedTab == tabControl.TabPages["tabPage_RD"]) {
				RdEnterTab();
			}
			// The memory viewer opens only when no worker thread is running; otherwise the
			// selection goes back to the previous tab.
			if (tabControl.SelectedTab == tabControl.TabPages["tabPage_Mv"]) {
				if (notBusy(false)) {
					SetUpTabMemoryViewer(true);
				} else {
					tabControl.SelectedTab = previousTab;
                }
            }
            else if (previousTab == tabControl.TabPages["tabPage_Mv"]) {
				SetUpTabMemoryViewer(false);
            }
			previousTab = tabControl.SelectedTab;
		}

		/// <summary>
		/// Porównuje aktualną wersję z wersją publikowaną na dysku i informuje czy pojawiła sie nowa
		/// </summary>
		private bool nowaWersja(ref string version) {
			try {
				if (File.Exists(@"\\fileserver.example\tools\SimpleTool\version")) {
					string wersjaPubliczna = File.ReadAllText(@"\\fileserver.example\tools\SimpleTool\version");
					string wersja = Assembly.GetExecutingAssembly().GetName().Version.ToString();
					version = wersjaPubliczna;
					if (int.Parse(wersjaPubliczna.Split('.')[0]) > int.Parse(wersja.Split('.')[0])) {
						return true;
					}
					if (int.Parse(wersjaPubliczna.Split('.')[0]) < int.Parse(wersja.Split('.')[0])) {
						return false;
					}
					if (int.Parse(wersjaPubliczna.Split('.')[1]) > int.Parse(wersja.Split('.')[1])) {
						return true;
					}
					if (int.Parse(wersjaPubliczna.Split('.')[1]) < int.Parse(wersja.Split('.')[1])) {
						return false;
					}
					if (int.Parse(wersjaPubliczna.Split('.')[2]) > int.Parse(wersja.Split('.')[2])) {
						return true;
					}
					if (int.Parse(wersjaPubliczna.Split('.')[2]) < int.Parse(wersja.Split('.')[2])) {
						return false;
					}
					if (int.Parse(wersjaPubliczna.Split('.')[3]) > int.Parse(wersja.Split('.')[3])) {
						return true;
					}
				}
			} catch (Exception) {

			}
			return false;
		}

		/// <summary>
		/// Use this function ONLY to change combo from code
		/// set bool IsOnline = true/false;
		/// set combo in without calling this function
		/// </summary>
		private void cboOnlineDF_SelectedIndexChanged(object sender, EventArgs e) {
			// Index 0 means online and any other index means offline; the texts of every tab are
			// then reloaded.
			if (cboOnlineDF.SelectedIndex == 0) {
				daneDrukarki.IsOnline = true;
			} else {
				daneDrukarki.IsOnline = false;
			}
			setLangOgolne();
			setLangSerwis();
			setLangSprzedaz();
			setLangRaporty();
			setLangMemoryViever();
			SerwisExtended();
		}

		private void setComboOnlineDF() {
			if (daneDrukarki.IsOnline) {
				cboOnlineDF.SelectedIndex = 0;
			} else {
				cboOnlineDF.SelectedIndex = 1;
			}
		}

		#region hot-keysGLOWNE_OKNO_KeyDowns
		private void GlowneOkno_KeyDown(object sender, KeyEventArgs e) {
			if (e.Control && e.Alt && e.KeyCode == Keys.U) { // pobieranie najnowszej wersji oprogramowania
				UpdateSimpleTool(true);
			}
			if (e.Control && e.Alt && e.KeyCode == Keys.T) { // wył. timeout
				timeoutDisabled = !timeoutDisabled;
				if (timeoutDisabled) {
					Status_Bar_Text.Text = "TIMEOUT DISABLED";
				} else {
					Status_Bar_Text.Text = string.Empty;
				}
			}
			if (e.Control && e.Alt && e.KeyCode == Keys.A) { // wymusza bezwarunkowe traktowanie odpowiedzi ACK
				if (AccessLevel.IsRnD == false) {
					return;
				}
				dontWaitForAck = !dontWaitForAck;
				if (dontWaitForAck) {
					Status_Bar_Text.Text = "ALWAYS ACK";
				} else {
					Status_Bar_Text.Text = string.Empty;
				}
			}
			if (e.Control && e.Alt && e.KeyCode == Keys.R) { // otwiera Rd
				AccessLevel.KeySwitch = !AccessLevel.KeySwitch;
			}
			if (e.Control && e.Alt && e.KeyCode == Keys.Y) { // edycja timeoutu
				if (AccessLevel.IsRnD == false) {
					return;
				}
				if (notBusy() == false) {
					return;
				}
				oknoInput texts = new oknoInput(OK, Anuluj);
				texts.NazwaOkna = "Ustaw Timeout";
				texts.Labels = new string[] { "[ms]" };
				texts.InputCollection = new oknoInput.Type[] { oknoInput.Type.txt };
				texts.SetInputText(1, Protocol.SerialConfig.Timeout.ToString());
				if (texts.ShowDialog() == DialogResult.OK) {
					// TryParse overwrites the 5000 preset even when it fails, so non-numeric input
					// sets a timeout of 0.
					int timeoutToSet = 5000;
					int.TryParse(texts.GetStringParam(1), out timeoutToSet);
					Protocol.SerialConfig.Timeout = timeoutToSet;
					Protocol.EthernetConfig.Timeout = timeoutToSet;
				}
			}
			if (e.Control && e.Alt && e.KeyCode == Keys.S) { // check presence and paper !!! MUST BE LAST HotKey !!!
				if (notBusy()) {
					_watek = new Thread(() => {
						bool zworkaZalozona = GetStatusZworki();
						if (zworkaZalozona) {
							UIThreadMsg(lang.getValue(1, 58));
						} else if (LastError == ConnectionErrorType.None) {
							UIThreadMsg(lang.getValue(1, 40));
						}
					});
					_watek.Start();
				}
			}
		}
		#endregion
		#region UIModeSelectors
		/// <summary>
		/// obsluga kontrolki typu button_StatusBar
		/// </summary>
		private void SetStatusBarText(string textToSet) {
			if (statusStrip1.InvokeRequired) {
				statusStrip1.Invoke((MethodInvoker)(delegate {
					Status_Bar_Text.Text = textToSet;
					return;
				}));
			} else {
				Status_Bar_Text.Text = textToSet;
			}
		}

		/// <summary>
		/// obsluga kontrolki typu button_StatusBar
		/// </summary>
		private string GetStatusBarText() {
			return Status_Bar_Text.Text;
		}
		#endregion
		/// <summary>
		/// Wrapper for protocol disconnect function
		/// </summary>
		private void ForceDisconnect() {
			Protocol.Disconnect(Telviro.Protocol.Interface.Default);
			StopCzekaj();
		}
		#region drag_and_drop
		private void GLOWNE_OKNO_DragDrop(object sender, DragEventArgs e) {

			if (notBusy()) {
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (files.Length == 0) {
					return;
				}
				List<string> inFiles = new List<string>();
				for (int i = 0; i < files.Length; i++) {//filtrowanie tylko plików .in
					// Only names ending exactly in ".in" or ".IN" are kept. Names shorter than
					// three characters are skipped so that Substring stays in range.
					if (files[i].Length >= 3) {
						if (files[i].Substring(files[i].Length - 3) == ".in" || files[i].Substring(files[i].Length - 3) == ".IN") {
							inFiles.Add(files[i]);
						}
					}
				}
				if (inFiles.Count == 0) {
					return;
				}
				// Files run in drop order on one worker thread. While it lives, notBusy refuses
				// new work, and inForceStop ends the set between files.
				_watek = new Thread(() => {
					for (int i = 0; i < inFiles.Count; i++) {
						RunIn(inFiles[i]);
						if (inForceStop) { // przerwanie setu .in
							return;
						}
					}
				});
				_watek.Start();
			}
		}

		private void GLOWNE_OKNO_DragEnter(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				e.Effect = DragDropEffects.Copy;
			}
		}
		#endregion
		private void textBox_IP_Leave(object sender, EventArgs e) {
			if (txtEthIP.Text != previousIp) {
				previousIp = txtEthIP.Text;
				Rozlacz();
			}
		}
		#region cms
		private void CmsShow(Button btn, ContextMenuStrip cms) {
			cms.MinimumSize = new System.Drawing.Size(btn.Width - 2, 0);
			System.Drawing.Point point = new System.Drawing.Point(1, (btn.Height / 2) + 10);
			// A menu wider than the button is centred under it by shifting left by half the
			// excess; for example a 140-wide menu under a 100-wide button gives X = 1-20 = -19.
			if (cms.Width > btn.Width) {
				point.X -= (cms.Width - btn.Width) / 2;
			}
			// Mono's Show(Control, Point) leaves SourceControl empty, and the menus' handlers tell
			// their buttons apart by it; there it is set as a right click on the control sets it.
			typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(cms, new object[] { btn });
			cms.Show(btn, point);
		}

		#endregion

		private void button_test_Click(object sender, EventArgs e) {

		}

		private void LoadOffline() {
			grpConnectionSerial.Enabled = false;
			grpConnectionEthernet.Enabled = false;
			grpOffline.Visible = true;
			grpOffline.BringToFront();

			ButtonAligment uklad = new ButtonAligment(5, 30);
			uklad.HideAll(grpOffline.Controls);
			uklad.AlignButton(btnOffSumJson, 0, 0, ButtonAligment.ButtonSize.Normal);
		}

		private void btnOffSumJson_Click(object sender, EventArgs e) {
			if (Busy(true)) {
				return;
			}
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "JSON|*.json;*.JSON";
			if (ofd.ShowDialog() != DialogResult.OK) {
				// nic
				return;
			}
			string JsonToLoad = string.Empty;
			string filename = string.Empty;
			try {
				// The export is read as code page 852.
				JsonToLoad = File.ReadAllText(ofd.FileName, Encoding.GetEncoding("CP852"));
				filename = ofd.FileName.Substring(ofd.FileName.LastIndexOf('\\') + 1);
				// A name without a dot makes Substring throw; the catch then shows the load error.
				filename = filename.Substring(0, filename.LastIndexOf('.'));
			} catch {
				UIThreadMsg(lang.getValue(1, 26));
				return;
			}
			oknoInput oknoOpcji = new oknoInput(OK, Anuluj);
			oknoOpcji.NazwaOkna = lang.getValue(2, 142);
			oknoOpcji.Labels = new string[] { lang.getValue(2, 143), lang.getValue(2, 144) };
			oknoOpcji.InputCollection = new oknoInput.Type[] {
				oknoInput.Type.RadioButtonLeft,
				oknoInput.Type.RadioButtonLeft
			};
			oknoOpcji.SetInputChecked(1, true);
			if (oknoOpcji.ShowDialog() != DialogResult.OK) {
				// nic
				return;
			}
			StartCzekaj(false);
			SumUpJson sumUpJson = new SumUpJson();
			// The first option is preset as checked, and its state becomes breakOnRamClear.
			sumUpJson.breakOnRamClear = oknoOpcji.GetBoolParam(1);
			sumUpJson.ParseJson(JsonToLoad);
			StopCzekaj();
			if (!sumUpJson.GetResult()) {
				UIThreadMsg(lang.getValue(1, 26));
				return;
			}
			sumUpJson.GenerateRaport();
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.FileName = "PodliczenieDoby";
			// A bare ".json" name leaves filename empty, so the default name is kept.
			if (filename != string.Empty) {
				sfd.FileName = filename + ".rtf";
			}
			sfd.DefaultExt = "*.rtf";
			sfd.Filter = "Plik RTF|*.rtf";
			if (sfd.ShowDialog() != DialogResult.OK) {
				// nic
				return;
			}
			sumUpJson.SaveRtf(sfd.FileName);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
