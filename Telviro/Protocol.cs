using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;

namespace Telviro
{
    /// <summary>
    /// Komunikacja z drukarką fiskalną przez RS232 albo TCP.
    /// Rozkazy: ESC '+' x (zapytania statusu) albo ESC MFB ... [ESC MFB1 ...] [ESC MFB2 ...] ESC MFE.
    /// Odpowiedzi: ACK 0x06, NAK 0x15 albo ramka danych ESC 'r' lenHi lenLo dane.
    /// </summary>
    public class Protocol
    {
        public enum Interface { Default, Ethernet, Rs232 }
        public enum Result { Unknown, OK, ACK, NAK, ConnectionTimeout, ConnectionLimitReached, NoConnection, ReconnectFail, BadParametr, RecivedUnrecognised, PortOpenFail, OutOfPaper }

        /// <summary>
        /// Ustawienia portu szeregowego, jako tekst tak jak w config.xml (StopBits/Parity to nazwy
        /// System.IO.Ports, np. "Two", "None"). Timeout w ms na jeden odczyt.
        /// </summary>
        public class SerialSettings
        {
            public string Port { get; set; } = "COM1";
            public string BaudRate { get; set; } = "115200";
            public string DataBits { get; set; } = "8";
            public string StopBits { get; set; } = "Two";
            public string Parity { get; set; } = "None";
            public int Timeout { get; set; } = 5000;
        }
        /// <summary>
        /// Ustawienia TCP: port drukarki (adres podaje użytkownik przy Connect) i timeout w ms.
        /// </summary>
        public class EthernetSettings
        {
            public int Port { get; set; } = 6090;
            public int Timeout { get; set; } = 5000;
        }

        private const int DEFAULT_MAX_READ_ATTEMPTS = 10;
        /// <summary>
        /// Ile razy czekać Timeout na pierwszy bajt odpowiedzi (między próbami - zapytanie o obecność).
        /// </summary>
        public int MAX_READ_ATTEMPTS = DEFAULT_MAX_READ_ATTEMPTS;

        public SerialSettings SerialConfig { get; } = new SerialSettings();
        public EthernetSettings EthernetConfig { get; } = new EthernetSettings();
        public Interface CurrentInterface { get; set; } = Interface.Default;
        /// <summary>
        /// Drukarka słowacka: bajty MFB..MFE 0xB0..0xB3 zamiast 0x80..0x83
        /// </summary>
        public bool IsSK { get; set; }
        public bool IsRS { get { return CurrentInterface == Interface.Rs232; } }
        /// <summary>
        /// Strona kodowa tekstu rozkazów (Encoding.GetEncoding), domyślnie CP852
        /// </summary>
        public int PRINTER_ENCODING { get; private set; } = 852;
        public Result OK { get { return Result.OK; } }

        public byte ESC { get { return 0x1B; } }
        public byte MFB { get { return (byte)(IsSK ? 0xB0 : 0x80); } }
        public byte MFB1 { get { return (byte)(IsSK ? 0xB1 : 0x81); } }
        public byte MFB2 { get { return (byte)(IsSK ? 0xB2 : 0x82); } }
        public byte MFE { get { return (byte)(IsSK ? 0xB3 : 0x83); } }

        /// <summary>
        /// ESC '+' 'p' - obecność drukarki; odpowiedź ESC 'r' 00 01 status, bit 0 statusu = brak papieru
        /// </summary>
        public byte[] CommandStatus { get { return new byte[] { 0x1B, (byte)'+', (byte)'p' }; } }
        /// <summary>
        /// ESC '+' 'c' - kod ostatniego błędu; odpowiedź ESC 'r' 00 02 hi lo
        /// </summary>
        public byte[] CommandErrorCode { get { return new byte[] { 0x1B, (byte)'+', (byte)'c' }; } }
        /// <summary>
        /// ESC '+' 'e' - opis ostatniego błędu; odpowiedź ESC 'r' lenHi lenLo tekst
        /// </summary>
        public byte[] CommandError { get { return new byte[] { 0x1B, (byte)'+', (byte)'e' }; } }

        private TcpClient tcp;
        private SerialPort rs;
        /// <summary>
        /// Strumień otwartego połączenia (TCP albo port szeregowy)
        /// </summary>
        private Stream link;
        private string lastKind, lastName;
        private byte[] response = new byte[4];
        private byte[] presenceResponse = new byte[1];
        private bool presenceStatusOK;
        /// <summary>
        /// CheckPresence złapał spóźniony ACK/NAK rozkazu; następny Recive zwraca OK bez czytania
        /// z 0x00 w buforze, a wywołujący przepisuje bajt przez CopyByteFromPresenceResponce.
        /// </summary>
        private bool statusFromPresence;

        #region Połączenie
        /// <summary>
        /// "TCP" + adres IP (port z EthernetConfig) albo "RS" + nazwa portu (reszta z SerialConfig).
        /// Otwarte połączenie jest najpierw zamykane.
        /// </summary>
        public Result Connect(string kind, string name)
        {
            Close();
            if (string.IsNullOrWhiteSpace(name)) return Result.BadParametr;
            lastKind = kind;
            lastName = name;
            if (kind == "TCP")
            {
                CurrentInterface = Interface.Ethernet;
                try
                {
                    tcp = new TcpClient();
                    if (!tcp.ConnectAsync(name, EthernetConfig.Port).Wait(EthernetConfig.Timeout))
                    {
                        Close();
                        return Result.NoConnection;
                    }
                    link = tcp.GetStream();
                    return Result.OK;
                }
                catch
                {
                    Close();
                    return Result.NoConnection;
                }
            }
            if (kind == "RS")
            {
                CurrentInterface = Interface.Rs232;
                return OpenSerial(name, SerialConfig.BaudRate);
            }
            return Result.BadParametr;
        }

        private Result OpenSerial(string port, string baud)
        {
            try
            {
                rs = new SerialPort(port, int.Parse(baud), (Parity)Enum.Parse(typeof(Parity), SerialConfig.Parity, true),
                    int.Parse(SerialConfig.DataBits), (StopBits)Enum.Parse(typeof(StopBits), SerialConfig.StopBits, true));
                try
                {
                    rs.Open();
                    link = rs.BaseStream;
                }
                catch (IOException)
                {
                    link = OpenMonoPty(rs);
                }
                return Result.OK;
            }
            catch
            {
                Close();
                return Result.PortOpenFail;
            }
        }

        /// <summary>
        /// Mono: SerialPort.Open zawsze ustawia linię DTR, czego pseudoterminal (np. port z socat) nie
        /// obsługuje. Port otwiera wtedy strumień portu Mono (SerialPortStream) z tymi samymi
        /// ustawieniami, bez linii sterujących. Poza Mono (brak tego typu) otwarcie się nie udaje.
        /// </summary>
        private static Stream OpenMonoPty(SerialPort sp)
        {
            Type t = typeof(SerialPort).Assembly.GetType("System.IO.Ports.SerialPortStream");
            if (t == null) throw new IOException();
            BindingFlags st = BindingFlags.NonPublic | BindingFlags.Static;
            int fd = (int)t.GetMethod("open_serial", st).Invoke(null, new object[] { sp.PortName });
            if (fd == -1) throw new IOException();
            Stream s = (Stream)FormatterServices.GetUninitializedObject(t);
            t.GetField("fd", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(s, fd);
            s.WriteTimeout = SerialPort.InfiniteTimeout;
            if (!(bool)t.GetMethod("set_attributes", st).Invoke(null, new object[] { fd, sp.BaudRate, sp.Parity, sp.DataBits, sp.StopBits, Handshake.None }))
            {
                s.Dispose();
                throw new IOException();
            }
            return s;
        }

        public void Disconnect(Interface i)
        {
            Close();
        }

        private void Close()
        {
            try { if (link != null) link.Dispose(); } catch { }
            try { if (tcp != null) tcp.Close(); } catch { }
            try { if (rs != null) rs.Dispose(); } catch { }
            link = null;
            tcp = null;
            rs = null;
            statusFromPresence = false;
        }

        private bool Connected { get { return link != null; } }
        #endregion

        #region Wysyłanie i odbiór
        /// <summary>
        /// Odrzuca bajty czekające na odczyt, zwraca ich liczbę
        /// </summary>
        public int Purge(Interface i)
        {
            int n = 0, count;
            statusFromPresence = false;
            if (!Connected) return 0;
            byte[] tmp = new byte[1024];
            while ((count = ReadSome(tmp, 0, tmp.Length, 1)) > 0) n += count;
            return n;
        }

        /// <summary>
        /// Wysyła rozkaz; przy zerwanym połączeniu jedna próba ponownego połączenia
        /// </summary>
        public Result Send(byte[] cmd, Interface i)
        {
            if (!Connected) return Result.NoConnection;
            if (Write(cmd)) return Result.OK;
            if (Connect(lastKind, lastName) == Result.OK && Write(cmd)) return Result.OK;
            return Result.ReconnectFail;
        }

        private bool Write(byte[] data)
        {
            try
            {
                link.Write(data, 0, data.Length);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Czyta dokładnie count bajtów do bufora odpowiedzi od pozycji offset (bufor rośnie w razie potrzeby).
        /// wholeTimeout: true - Timeout na cały odczyt; false - Timeout liczony od nowa po każdej porcji
        /// danych (długie odpowiedzi przy wolnym RS). Czwarty parametr jest nieużywany (wywołujący podają null).
        /// </summary>
        public Result Recive(int offset, int count, Interface i, object unused = null, bool wholeTimeout = true)
        {
            if (statusFromPresence && offset == 0)
            {
                statusFromPresence = false;
                response[0] = 0;
                return Result.OK;
            }
            if (response.Length < offset + count) Array.Resize(ref response, offset + count);
            return Read(response, offset, count, wholeTimeout);
        }

        private Result Read(byte[] buf, int offset, int count, bool wholeTimeout)
        {
            if (!Connected) return Result.NoConnection;
            int timeout = tcp == null ? SerialConfig.Timeout : EthernetConfig.Timeout;
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            int got = 0;
            while (got < count)
            {
                int left = (int)(end - DateTime.Now).TotalMilliseconds;
                if (left <= 0) return Result.ConnectionTimeout;
                int n = ReadSome(buf, offset + got, count - got, left);
                if (n < 0) return Result.NoConnection;
                if (n > 0 && !wholeTimeout) end = DateTime.Now.AddMilliseconds(timeout);
                got += n;
            }
            return Result.OK;
        }

        /// <summary>
        /// Liczba odczytanych bajtów, 0 - upłynął czas, -1 - połączenie zamknięte
        /// </summary>
        private int ReadSome(byte[] buf, int offset, int count, int timeout)
        {
            try
            {
                if (tcp == null)
                {
                    link.ReadTimeout = timeout;
                    return link.Read(buf, offset, count);
                }
                if (!tcp.Client.Poll(timeout * 1000, SelectMode.SelectRead)) return 0;
                int n = link.Read(buf, offset, count);
                return n > 0 ? n : -1;
            }
            catch (TimeoutException)
            {
                return 0;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Pełna wymiana: (połączenie jeśli brak - z ip przez TCP albo jak przy ostatnim Connect),
        /// wysłanie, odczyt ACK / NAK / ramki danych. Połączenie otwarte tutaj jest tu zamykane.
        /// </summary>
        public Result SendCommand(byte[] cmd, Interface i, string ip = null)
        {
            bool own = false;
            if (!Connected)
            {
                Result r = ip != null ? Connect("TCP", ip) : Connect(lastKind, lastName);
                if (r != Result.OK) return r;
                own = true;
            }
            Result result = Exchange(cmd, i);
            if (own) Close();
            return result;
        }

        private Result Exchange(byte[] cmd, Interface i)
        {
            Purge(i);
            Result result = Send(cmd, i);
            if (result != Result.OK) return result;
            ResizeBuffer(4);
            ClearBuffer();
            result = Recive(0, 1, i);
            if (result != Result.OK) return result;
            switch (response[0])
            {
                case 0x06: return Result.ACK;
                case 0x15: return Result.NAK;
                case 0x1B: break;
                default: return Result.RecivedUnrecognised;
            }
            result = Recive(1, 3, i);
            if (result != Result.OK) return result;
            if (response[1] != 0x72) return Result.RecivedUnrecognised;
            int length = response[2] * 256 + response[3];
            ResizeBuffer(4 + length);
            return Recive(4, length, i, null, false);
        }
        #endregion

        #region Bufor odpowiedzi
        /// <summary>
        /// Cały bufor razem z 4 bajtami nagłówka
        /// </summary>
        public byte[] GetResponse()
        {
            return response;
        }

        /// <summary>
        /// Bufor jako tekst: bajt n = znak n (ISO-8859-1), żeby bity statusów przetrwały;
        /// printerEncoding = true dekoduje stroną kodową drukarki
        /// </summary>
        public string GetStringResponse(bool printerEncoding = false)
        {
            return Encoding.GetEncoding(printerEncoding ? PRINTER_ENCODING : 28591).GetString(response);
        }

        /// <summary>
        /// Zmienia rozmiar bufora zachowując zawartość
        /// </summary>
        public void ResizeBuffer(int size)
        {
            Array.Resize(ref response, size);
        }

        public void ClearBuffer()
        {
            Array.Clear(response, 0, response.Length);
        }
        #endregion

        #region Obecność drukarki
        /// <summary>
        /// Wysyła CommandStatus i czyta odpowiedź; false - brak odpowiedzi.
        /// Spóźniony ACK/NAK rozkazu przed ramką trafia na pozycję 0 odpowiedzi.
        /// </summary>
        public bool CheckPresence(Interface i)
        {
            presenceStatusOK = false;
            presenceResponse = new byte[1];
            if (!Connected || !Write(CommandStatus)) return false;
            byte[] p = new byte[5];
            if (Read(p, 0, 1, true) != Result.OK) return false;
            int start = 0;
            if (p[0] == 0x06 || p[0] == 0x15)
            {
                statusFromPresence = true;
                start = 1;
                if (Read(p, 1, 1, true) != Result.OK)
                {
                    presenceResponse = new byte[] { p[0] };
                    return true;
                }
            }
            if (p[start] == 0x1B && Read(p, start + 1, 3, true) == Result.OK && p[start + 1] == 0x72)
            {
                int length = p[start + 2] * 256 + p[start + 3];
                Array.Resize(ref p, start + 4 + length);
                presenceStatusOK = length > 0 && Read(p, start + 4, length, true) == Result.OK;
            }
            presenceResponse = p;
            return true;
        }

        public byte[] GetCheckPresenceResponse()
        {
            return presenceResponse;
        }

        /// <summary>
        /// Odpowiedź na CommandStatus była pełną ramką danych
        /// </summary>
        public bool PresenceStatusOK { get { return presenceStatusOK; } }

        /// <summary>
        /// Bit 0 pierwszego bajtu danych odpowiedzi na CommandStatus: brak papieru
        /// </summary>
        public bool GetStatusBitPaper()
        {
            if (!presenceStatusOK) return false;
            int start = presenceResponse[0] == 0x1B ? 0 : 1;
            return (presenceResponse[start + 4] & 0x01) != 0;
        }

        /// <summary>
        /// Przepisuje prawdziwy bajt statusu (ACK/NAK) z odpowiedzi na CommandStatus do bufora odpowiedzi
        /// </summary>
        public void CopyByteFromPresenceResponce()
        {
            response[0] = presenceResponse[0];
        }

        public void ResetMaxAttempts()
        {
            MAX_READ_ATTEMPTS = DEFAULT_MAX_READ_ATTEMPTS;
        }
        #endregion

        #region Strona kodowa i zapis tekstowy rozkazów
        /// <summary>
        /// CP852, MAZOVIA, 8859-2. Mazovia nie ma strony kodowej w .NET: najbliższa działająca
        /// to 437 (Mazovia to 437 z polskimi literami; polskie litery idą jako litery bez ogonków).
        /// </summary>
        public void SetCodePage(string name)
        {
            switch (name)
            {
                case "CP852": PRINTER_ENCODING = 852; break;
                case "MAZOVIA": PRINTER_ENCODING = 437; break;
                case "8859-2": PRINTER_ENCODING = 28592; break;
            }
        }

        /// <summary>
        /// Wartość code_page drukarki: 16 CP852, 19 Mazovia, 18 ISO 8859-2
        /// </summary>
        public void SetCodePage(int codePage)
        {
            switch (codePage)
            {
                case 16: SetCodePage("CP852"); break;
                case 19: SetCodePage("MAZOVIA"); break;
                case 18: SetCodePage("8859-2"); break;
            }
        }

        /// <summary>
        /// Zapis tekstowy na bajty: słowa rozdzielone spacją; ESC MFB MFB1 MFB2 MFE LF CR NUL to bajty
        /// sterujące, =0xNN w dowolnym miejscu słowa to bajt, inne słowa są sklejane bez odstępu
        /// (strona kodowa drukarki), apostrofy są usuwane, a '~' to spacja gdy tilde = true.
        /// </summary>
        public byte[] ParseCommand(string text, bool tilde)
        {
            List<byte> bytes = new List<byte>();
            if (text == null) return bytes.ToArray();
            Encoding enc = Encoding.GetEncoding(PRINTER_ENCODING);
            foreach (string token in text.Split(' '))
            {
                switch (token)
                {
                    case "": break;
                    case "ESC": bytes.Add(ESC); break;
                    case "MFB": bytes.Add(MFB); break;
                    case "MFB1": bytes.Add(MFB1); break;
                    case "MFB2": bytes.Add(MFB2); break;
                    case "MFE": bytes.Add(MFE); break;
                    case "LF": bytes.Add(0x0A); break;
                    case "CR": bytes.Add(0x0D); break;
                    case "NUL": bytes.Add(0x00); break;
                    default:
                        string t = token.Replace("'", "");
                        if (tilde) t = t.Replace('~', ' ');
                        int pos = 0;
                        foreach (Match m in Regex.Matches(t, "=0x([0-9A-Fa-f]{1,2})"))
                        {
                            bytes.AddRange(enc.GetBytes(t.Substring(pos, m.Index - pos)));
                            bytes.Add(Convert.ToByte(m.Groups[1].Value, 16));
                            pos = m.Index + m.Length;
                        }
                        bytes.AddRange(enc.GetBytes(t.Substring(pos)));
                        break;
                }
            }
            return bytes.ToArray();
        }
        #endregion

        #region RS232
        /// <summary>
        /// Porty zgłaszane przez system i port z ustawień (SerialConfig.Port), gdy istnieje, a system
        /// go nie zgłasza (np. pseudo port socat /tmp/ttyFP0 pod Mono).
        /// </summary>
        public string[] GetAvailableComPorts()
        {
            string[] ports = SerialPort.GetPortNames();
            return File.Exists(SerialConfig.Port) && !ports.Contains(SerialConfig.Port) ? ports.Concat(new[] { SerialConfig.Port }).ToArray() : ports;
        }

        /// <summary>
        /// Szuka drukarki na portach szeregowych (najpierw SerialConfig.Port, potem GetAvailableComPorts)
        /// i prędkościach (najpierw SerialConfig.BaudRate), pytając CommandStatus z krótkim czasem
        /// oczekiwania. Znaleziony port i prędkość zostają w SerialConfig, port jest zamykany.
        /// </summary>
        public Result AutoDetectPrinter(object unused)
        {
            Close();
            List<string> ports = new List<string> { SerialConfig.Port };
            ports.AddRange(GetAvailableComPorts());
            string[] speeds = new string[] { SerialConfig.BaudRate, "115200", "57600", "38400", "19200", "9600" };
            int timeout = SerialConfig.Timeout;
            SerialConfig.Timeout = 500;
            try
            {
                foreach (string port in ports.Where(p => !string.IsNullOrEmpty(p)).Distinct())
                {
                    foreach (string speed in speeds.Where(s => !string.IsNullOrEmpty(s)).Distinct())
                    {
                        if (OpenSerial(port, speed) != Result.OK) continue;
                        bool found = CheckPresence(Interface.Rs232) && PresenceStatusOK;
                        Close();
                        if (found)
                        {
                            SerialConfig.Port = port;
                            SerialConfig.BaudRate = speed;
                            CurrentInterface = Interface.Rs232;
                            return Result.OK;
                        }
                    }
                }
            }
            finally
            {
                SerialConfig.Timeout = timeout;
            }
            return Result.NoConnection;
        }
        #endregion

        public bool ResultToBool(Result r)
        {
            return r == Result.OK || r == Result.ACK;
        }
    }
}
