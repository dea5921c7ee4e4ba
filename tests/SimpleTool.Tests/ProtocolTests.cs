/*
 * Tests the program's protocol layer on its own, without the main window. Each test gets a fresh
 * Serwer started on free ports, a Protocol whose Ethernet port points at it, and a CommandBuilder
 * bound to that Protocol. The tests check the exact bytes the builder frames, and the ACK, OK and
 * NAK results and responses of SendCommand over TCP. Others run a script on a CFP_Printer row and
 * scan the LAN over UDP. Dispose disconnects the protocol before stopping the server, so no
 * connection stays open into the next test's server.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PrinterStandIn;
using Simple_Tool.CFP2;
using Telviro;
using Xunit;

namespace SimpleTool.Tests
{
    /// <summary>
    /// Printer communication through the program's Telviro classes, against the printer stand-in
    /// (stubs/PrinterStandIn) started in-process on free loopback ports.
    /// </summary>
    public class ProtocolTests : IDisposable
    {
        readonly Serwer drukarka = new Serwer();
        readonly Protocol protocol = new Protocol();
        readonly CommandBuilder builder;

        public ProtocolTests()
        {
            // Zero lets the server take free ports; Port and UdpPort are read back afterwards, so
            // the Protocol is pointed at the real port here, before any Connect.
            drukarka.Start(0, 0);
            protocol.EthernetConfig.Port = drukarka.Port;
            var p = protocol;
            builder = new CommandBuilder(ref p);
        }

        public void Dispose()
        {
            protocol.Disconnect(Protocol.Interface.Default);
            drukarka.Stop();
        }

        [Fact]
        public void CommandBuilderFramesCommandsByteForByte()
        {
            builder.ESCMFB(true);
            builder.Parameter("DTowar");
            builder.NUL();
            builder.Parameter("1 * 10.00");
            builder.ESCMFB1();
            builder.Parameter("a10.00");
            builder.ESCMFB2();
            builder.Char('A');
            builder.ESCMFE();
            // Command holds only the last built frame. ESC 0x80 opens it, parameters follow as
            // ASCII, NUL separates them, ESC 0x81 and ESC 0x82 start the next fields and ESC 0x83
            // closes it.
            Assert.Equal(new byte[] { 0x1B, 0x80, (byte)'D', (byte)'T', (byte)'o', (byte)'w', (byte)'a', (byte)'r', 0x00,
                (byte)'1', (byte)' ', (byte)'*', (byte)' ', (byte)'1', (byte)'0', (byte)'.', (byte)'0', (byte)'0',
                0x1B, 0x81, (byte)'a', (byte)'1', (byte)'0', (byte)'.', (byte)'0', (byte)'0', 0x1B, 0x82, (byte)'A', 0x1B, 0x83 }, builder.Command);

            // The second frame replaces the first in Command rather than being appended; the name
            // and value travel as one field joined by a newline.
            builder.ConfigSet("code_page", "16", true);
            Assert.Equal(new byte[] { 0x1B, 0x80, (byte)'%', (byte)'s', 0x1B, 0x81 }.Concat(Ascii("code_page\n16")).Concat(new byte[] { 0x1B, 0x83 }), builder.Command);

            // The builder shares this Protocol, so setting IsSK changes framing: the same kind of
            // command now opens with ESC 0xB0 and closes with ESC 0xB3 instead of 0x80 and 0x83.
            protocol.IsSK = true;
            builder.BasicCommand("LP");
            Assert.Equal(new byte[] { 0x1B, 0xB0, (byte)'L', (byte)'P', 0x1B, 0xB3 }, builder.Command);
        }

        [Fact]
        public void ProtocolGetsAckDataAndNakWithItsErrorOverTcp()
        {
            Assert.Equal(Protocol.Result.OK, protocol.Connect("TCP", "127.0.0.1"));
            builder.ConfigSet("printer.paper", "1", true);
            // A setting write is answered with a bare ACK, while the read below returns OK and
            // carries data.
            Assert.Equal(Protocol.Result.ACK, protocol.SendCommand(builder.Command, Protocol.Interface.Default));
            builder.ConfigRead("printer.paper", true);
            Assert.Equal(Protocol.Result.OK, protocol.SendCommand(builder.Command, Protocol.Interface.Default));
            // The value starts after the first four characters of the response; here it is the "1"
            // written just before.
            Assert.Equal("1", protocol.GetStringResponse().Substring(4));

            // An item with no open receipt is refused; as in the main window, the error queries go
            // out after the command's connection is closed, so SendCommand connects again.
            builder.BasicCommand("DTowar");
            Assert.Equal(Protocol.Result.NAK, protocol.SendCommand(builder.Command, Protocol.Interface.Default));
            protocol.Disconnect(Protocol.Interface.Default);
            Assert.Equal(Protocol.Result.OK, protocol.SendCommand(protocol.CommandErrorCode, Protocol.Interface.Default));
            // The error code comes back as a raw frame and is compared byte for byte; the error
            // text query then returns the printer's message for that error.
            Assert.Equal(new byte[] { 0x1B, 0x72, 0x00, 0x02, 0x00, 0x01 }, protocol.GetResponse());
            Assert.Equal(Protocol.Result.OK, protocol.SendCommand(protocol.CommandError, Protocol.Interface.Default));
            Assert.Equal("Brak otwartego paragonu", protocol.GetStringResponse().Substring(4));
        }

        [Fact]
        public void ScriptRunsAReceiptWithItsTotalOnAPrinterRow()
        {
            var okno = new Form();
            var wiersz = new CFP_Printer("127.0.0.1") { Checked = true };
            okno.Controls.Add(wiersz);
            okno.Show();
            // The row builds its own private Protocol from the IP alone, so reflection redirects
            // that Protocol to the server's port before Start.
            var fp210 = (Protocol)typeof(CFP_Printer).GetField("fp210", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wiersz);
            fp210.EthernetConfig.Port = drukarka.Port;
            // File holds the script lines the row runs in order: open, a 2 × 1.25 item worth 2.50
            // in rate A, the *TOWAR and *SUMM steps, then end.
            wiersz.File = new[] { "C", "DMleko NUL 2 ~ * ~ 1.25 ESC MFB1 a2.50 ESC MFB2 A", "*TOWAR", "*SUMM", "E" };

            wiersz.Start();
            var czas = Stopwatch.StartNew();
            while (!wiersz.ThreadRunning && czas.ElapsedMilliseconds < 5000) Thread.Sleep(10);
            // After waiting up to 5 s for the row's thread to start, this waits up to 30 s in
            // total for it to finish, pumping messages so the row's UI updates can run.
            while (wiersz.ThreadRunning && czas.ElapsedMilliseconds < 30000) { Application.DoEvents(); Thread.Sleep(10); }
            okno.Close();

            Assert.False(wiersz.ThreadRunning);
            // Daily receipt totals: rate A holds 2.50 + 10.00 in hundredths, the receipt is closed.
            builder.BasicCommand("LO0");
            Assert.Equal(Protocol.Result.OK, protocol.SendCommand(builder.Command, Protocol.Interface.Ethernet, "127.0.0.1"));
            // The 70 characters are ten-digit fields; only the first holds 1250, and the other six
            // fields are zero.
            Assert.Equal("0000001250" + new string('0', 60), protocol.GetStringResponse().Substring(4));
        }

        [Fact]
        public void LanScanFindsThePrinterOnLoopback()
        {
            // The scan goes to the server's UDP port on loopback only, and Assert.Single requires
            // exactly one reply.
            var drukarki = new PrinterLanScan { Address = "127.0.0.1", Port = drukarka.UdpPort }.GetPrinters();

            var d = Assert.Single(drukarki);
            Assert.Equal("127.0.0.1", d.IP);
            Assert.Equal("STANDIN", d.Model);
            Assert.Equal(drukarka.Drukarka.NumerUnikatowy, d.UniqNo);
            // The scan reports the TCP port as text, so it is compared with Port.ToString().
            Assert.Equal(drukarka.Port.ToString(), d.TcpPort);
        }

        static byte[] Ascii(string s) { return System.Text.Encoding.ASCII.GetBytes(s); }
    }
}
