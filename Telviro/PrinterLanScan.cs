/*
 * Sends one query and then gathers every reply that arrives within the scan window. GetPrinters
 * returns one PrinterInfo per usable reply, possibly none.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Telviro
{
    /// <summary>
    /// Wyszukiwanie drukarek w sieci: jeden datagram UDP ESC '+' 'v' na Address:Port, potem przez
    /// 1,5 s zbierane odpowiedzi, każda w ASCII "Model;Serial;UniqNo;TcpPort"; IP = nadawca odpowiedzi.
    /// Domyślny adres z App.config (appSettings "LanScanAddress"), bez niego 255.255.255.255.
    /// </summary>
    public class PrinterLanScan
    {
        public class PrinterInfo
        {
            public string IP { get; set; }
            public string Model { get; set; }
            public string Serial { get; set; }
            public string UniqNo { get; set; }
            public string TcpPort { get; set; }
        }

        private const int ScanTime = 1500;
        public string Address { get; set; } = ConfigurationManager.AppSettings["LanScanAddress"] ?? "255.255.255.255";
        public int Port { get; set; } = 6000;

        public List<PrinterInfo> GetPrinters()
        {
            List<PrinterInfo> printers = new List<PrinterInfo>();
            using (UdpClient udp = new UdpClient())
            {
                udp.EnableBroadcast = true;
                udp.Send(new byte[] { 0x1B, (byte)'+', (byte)'v' }, 3, Address, Port);
                DateTime end = DateTime.Now.AddMilliseconds(ScanTime);
                int left;
                // The remaining time is worked out again on each pass and passed to Poll in
                // microseconds, so 400 ms left becomes 400000. The whole scan therefore ends about
                // 1.5 s after the send, even if replies keep arriving. It also ends early when a
                // Poll runs out with nothing to read.
                while ((left = (int)(end - DateTime.Now).TotalMilliseconds) > 0 && udp.Client.Poll(left * 1000, SelectMode.SelectRead))
                {
                    IPEndPoint from = null;
                    string[] fields = Encoding.ASCII.GetString(udp.Receive(ref from)).Split(';');
                    // A reply with fewer than four fields is skipped. Any field after the fourth
                    // is ignored.
                    if (fields.Length < 4) continue;
                    printers.Add(new PrinterInfo { IP = from.Address.ToString(), Model = fields[0], Serial = fields[1], UniqNo = fields[2], TcpPort = fields[3] });
                }
            }
            return printers;
        }
    }
}
