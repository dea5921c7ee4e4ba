// STAND-IN: a stand-in for the fiscal printer (a device), not the device. It listens on TCP
// 127.0.0.1 or, with --host, another loopback address (a new connection per command, or several commands on one connection), answers
// the LAN-scan UDP query on 127.0.0.1, and can offer a pseudo serial port through socat.
//   mono stubs/PrinterStandIn/bin/Debug/net48/PrinterStandIn.exe --port 6090 --country PL [--udp 6000] [--serial /tmp/ttyFP0] [--pchr DIR] [--host 127.0.0.2]
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PrinterStandIn
{
    /// <summary>
    /// Serwer drukarki zastępczej: TCP, zapytanie UDP skanowania sieci i port szeregowy przez socat.
    /// </summary>
    public class Serwer
    {
        public readonly Drukarka Drukarka = new Drukarka();
        public int Port { get; private set; }
        public int UdpPort { get; private set; }
        /// <summary>Adres, na którym serwer słucha (TCP i UDP); domyślnie 127.0.0.1.</summary>
        public IPAddress Adres = IPAddress.Loopback;
        TcpListener tcp;
        UdpClient udp;
        Process socat;
        string sciezkaSerial;
        volatile bool dziala;

        /// <summary>
        /// Uruchamia serwer na 127.0.0.1. port 0 = dowolny wolny port; udpPort -1 = bez UDP, 0 =
        /// dowolny wolny; serial = ścieżka łącza pseudo portu szeregowego (socat) albo null.
        /// </summary>
        public void Start(int port, int udpPort = -1, string serial = null)
        {
            dziala = true;
            tcp = new TcpListener(Adres, port);
            tcp.Start();
            Port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            new Thread(Akceptuj) { IsBackground = true }.Start();
            if (udpPort >= 0)
            {
                udp = new UdpClient(new IPEndPoint(Adres, udpPort));
                UdpPort = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
                new Thread(Skanowanie) { IsBackground = true }.Start();
            }
            sciezkaSerial = serial;
            if (serial != null) new Thread(() => Socat(serial)) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            dziala = false;
            tcp.Stop();
            if (udp != null) udp.Close();
            try { if (socat != null && !socat.HasExited) socat.Kill(); } catch { }
            // socat zabity nie usuwa swojego łącza.
            if (sciezkaSerial != null) File.Delete(sciezkaSerial);
        }

        void Akceptuj()
        {
            while (dziala)
            {
                TcpClient k;
                try { k = tcp.AcceptTcpClient(); } catch { return; }
                new Thread(() => Obsluz(k)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Jedno połączenie: dowolnie wiele żądań, dopóki druga strona nie zamknie.</summary>
        void Obsluz(TcpClient k)
        {
            using (k)
            {
                var s = k.GetStream();
                var buf = new List<byte>();
                var czytaj = new byte[4096];
                k.Client.ReceiveTimeout = 300;
                while (dziala)
                {
                    int n;
                    bool bezczynnosc = false;
                    try { n = s.Read(czytaj, 0, czytaj.Length); }
                    catch (IOException) { n = -1; bezczynnosc = true; }
                    catch { return; }
                    if (n == 0) return;
                    if (n > 0) buf.AddRange(czytaj.Take(n));
                    // Po przerwie kończy się też ramka bez ESC MFE (np. "#W1"), o ile coś czeka.
                    if (bezczynnosc && buf.Count == 0) continue;
                    var odp = Drukarka.Przetworz(buf, bezczynnosc);
                    try { if (odp.Length > 0) s.Write(odp, 0, odp.Length); } catch { return; }
                }
            }
        }

        /// <summary>Zapytanie 1B 2B 76 na UDP: odpowiedź "Model;Serial;UniqNo;TcpPort" do nadawcy.</summary>
        void Skanowanie()
        {
            while (dziala)
            {
                var od = new IPEndPoint(IPAddress.Any, 0);
                byte[] z;
                try { z = udp.Receive(ref od); } catch { if (dziala) continue; return; }
                if (z.Length != 3 || z[0] != Drukarka.ESC || z[1] != (byte)'+' || z[2] != Drukarka.ZAP_ID) continue;
                string odp;
                lock (Drukarka) odp = Drukarka.Model + ";" + Drukarka.NumerSeryjny + ";" + Drukarka.NumerUnikatowy + ";" + Port;
                var b = Encoding.ASCII.GetBytes(odp);
                try { udp.Send(b, b.Length, od); } catch { }
            }
        }

        /// <summary>Pseudo port szeregowy: socat łączy pty (link = sciezka) z portem TCP; wznawiany po zamknięciu portu.</summary>
        void Socat(string sciezka)
        {
            while (dziala)
            {
                try
                {
                    socat = Process.Start(new ProcessStartInfo("socat", "pty,link=" + sciezka + ",raw,echo=0 tcp:127.0.0.1:" + Port) { UseShellExecute = false });
                    socat.WaitForExit();
                }
                catch (System.ComponentModel.Win32Exception e) { Console.Error.WriteLine("socat: " + e.Message); return; }
                Thread.Sleep(200);
            }
        }

        public static int Main(string[] args)
        {
            int port = 6090, udpPort = -1;
            var serwer = new Serwer();
            string kraj = "PL", serial = null, pchr = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--udp": udpPort = int.Parse(args[i + 1]); break;
                    case "--country": kraj = args[i + 1].ToUpperInvariant(); break;
                    case "--serial": serial = args[i + 1]; break;
                    case "--pchr": pchr = args[i + 1]; break;
                    case "--host": serwer.Adres = IPAddress.Parse(args[i + 1]); break;
                    default: Console.Error.WriteLine("usage: PrinterStandIn.exe [--port 6090] [--country PL|SK] [--udp 6000] [--serial /tmp/ttyFP0] [--pchr DIR] [--host 127.0.0.2]"); return 2;
                }
            }
            serwer.Drukarka.Kraj = kraj;
            serwer.Drukarka.Pchr.Folder = pchr;
            serwer.Start(port, udpPort, serial);
            Console.WriteLine("Printer stand-in (not a device): TCP " + serwer.Adres + ":" + serwer.Port + ", country " + kraj
                + (udpPort >= 0 ? ", UDP " + serwer.Adres + ":" + serwer.UdpPort : "") + (serial != null ? ", serial " + serial : ""));
            var koniec = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; koniec.Set(); };
            koniec.WaitOne();
            serwer.Stop();
            return 0;
        }
    }
}
