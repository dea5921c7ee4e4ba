using System.Collections.Generic;
using System.Text;

namespace Telviro
{
    /// <summary>
    /// Składa rozkaz drukarki bajt po bajcie. Bajty ESC/MFB/MFB1/MFB2/MFE bierze z Protocol
    /// (zestaw SK gdy IsSK), tekst koduje stroną kodową drukarki (PRINTER_ENCODING).
    /// </summary>
    public class CommandBuilder
    {
        private readonly Protocol protocol;
        private readonly List<byte> command = new List<byte>();

        public CommandBuilder(ref Protocol protocol)
        {
            this.protocol = protocol;
        }

        /// <summary>
        /// Rozkaz w postaci wysyłanej przez TCP
        /// </summary>
        public byte[] Command { get { return command.ToArray(); } }
        /// <summary>
        /// Rozkaz dla RS: gdy długość jest wielokrotnością 64 (pełne pakiety 64 B portu USB-COM,
        /// po których drukarka czeka na dalsze dane), dopisywany jest jeden bajt NUL za rozkazem
        /// </summary>
        public byte[] CommandNot64
        {
            get
            {
                List<byte> tmp = new List<byte>(command);
                if (tmp.Count > 0 && tmp.Count % 64 == 0) tmp.Add(0x00);
                return tmp.ToArray();
            }
        }
        public bool IsEmpty { get { return command.Count == 0; } }

        public void New()
        {
            command.Clear();
        }
        public void ClearCommand()
        {
            command.Clear();
        }

        private void Text(string text)
        {
            command.AddRange(Encoding.GetEncoding(protocol.PRINTER_ENCODING).GetBytes(text));
        }

        public void ESC()
        {
            command.Add(protocol.ESC);
        }
        public void Char(char c)
        {
            Text(c.ToString());
        }
        /// <summary>
        /// Dopisuje bajt o podanej wartości (np. Hex(10) = 0x0A)
        /// </summary>
        public void Hex(int value)
        {
            command.Add((byte)value);
        }
        public void Parameter(string text)
        {
            Text(text);
        }
        public void Parameter(char c)
        {
            Text(c.ToString());
        }

        /// <summary>
        /// ESC MFB - początek rozkazu; nowy = true czyści wcześniej zbudowany rozkaz
        /// </summary>
        public void ESCMFB(bool nowy = false)
        {
            if (nowy) New();
            command.Add(protocol.ESC);
            command.Add(protocol.MFB);
        }
        public void ESCMFB1()
        {
            command.Add(protocol.ESC);
            command.Add(protocol.MFB1);
        }
        public void ESCMFB2()
        {
            command.Add(protocol.ESC);
            command.Add(protocol.MFB2);
        }
        public void ESCMFE()
        {
            command.Add(protocol.ESC);
            command.Add(protocol.MFE);
        }

        public void LF()
        {
            command.Add(0x0A);
        }
        /// <summary>
        /// LF, potem tekst
        /// </summary>
        public void LF(string text)
        {
            LF();
            Text(text);
        }
        public void LF(char c)
        {
            LF();
            Text(c.ToString());
        }
        public void LFCR()
        {
            command.Add(0x0A);
            command.Add(0x0D);
        }
        public void NUL()
        {
            command.Add(0x00);
        }

        /// <summary>
        /// Nowy rozkaz: ESC MFB cmd ESC MFE
        /// </summary>
        public void BasicCommand(string cmd)
        {
            ESCMFB(true);
            Text(cmd);
            ESCMFE();
        }
        public void BasicCommand(char cmd)
        {
            BasicCommand(cmd.ToString());
        }
        /// <summary>
        /// Nowy rozkaz z parametrem po LF: ESC MFB cmd LF param ESC MFE (np. "B","c" = "B LF c")
        /// </summary>
        public void BasicCommand(string cmd, string param)
        {
            ESCMFB(true);
            Text(cmd);
            LF(param);
            ESCMFE();
        }

        /// <summary>
        /// ESC MFB %r ESC MFB1 nazwa ESC MFE; nowy = true zaczyna nowy rozkaz, false dopisuje ramkę
        /// </summary>
        public void ConfigRead(string name, bool nowy)
        {
            ESCMFB(nowy);
            Text("%r");
            ESCMFB1();
            Text(name);
            ESCMFE();
        }
        /// <summary>
        /// ESC MFB %s ESC MFB1 nazwa LF wartość ESC MFE
        /// </summary>
        public void ConfigSet(string name, string value, bool nowy)
        {
            ESCMFB(nowy);
            Text("%s");
            ESCMFB1();
            Text(name);
            LF(value);
            ESCMFE();
        }
        /// <summary>
        /// ESC MFB %c ESC MFB1 s ESC MFE - zapis ustawień
        /// </summary>
        public void ConfigSave(bool nowy)
        {
            ESCMFB(nowy);
            Text("%c");
            ESCMFB1();
            Text("s");
            ESCMFE();
        }
    }
}
