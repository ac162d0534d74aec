using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Nordafen.Common.Communications;
using Nordafen.Common.Communications.Serial;
using Nordafen.Common.Communications.Tcp;
using Nordafen.RadioLib.Addressing;
using Nordafen.RadioLib.Dip;
using Nordafen.RadioLib.Map27;
using Nordafen.RadioLib.Mototrbo.Xcmp;
using Nordafen.RadioLib.Mototrbo.Xcmp.DeviceDiscovery;
using Nordafen.RadioLib.Mototrbo.Xnl;
using Nordafen.RadioLib.Zalnodor;
using Xunit;

namespace Nordafen.Tests.Radio
{
    /// <summary>
    /// The radio links, each started as its stack and run against a peer over loopback TCP. The
    /// serial stacks get a TcpLayer in place of their serial layer.
    /// </summary>
    public class RadioLinkTests
    {
        /// <summary>
        /// Polls up to 200 times at 50 ms, about ten seconds in all. It then evaluates the
        /// condition once more, so the result reflects the final state even when the loop ran out.
        /// </summary>
        static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++) Thread.Sleep(50);
            return condition();
        }

        /// <summary>
        /// Uses the same bound as WaitFor and returns null on timeout, which the callers' IsType
        /// checks then reject.
        /// </summary>
        static T Receive<T>(CommunicationStack<T> stack) where T : class
        {
            T message = null;
            for (int i = 0; i < 200 && (message = stack.ReceiveCasted()) == null; i++) Thread.Sleep(50);
            return message;
        }

        /// <summary>
        /// Waiting at most ten seconds for the connection keeps a stack that never connects from
        /// hanging the test. The receive timeout makes a blocking read on the peer throw after ten
        /// seconds instead of waiting forever.
        /// </summary>
        static Socket Accept(TcpListener listener)
        {
            var accept = listener.AcceptSocketAsync();
            Assert.True(accept.Wait(10000));
            accept.Result.ReceiveTimeout = 10000;
            return accept.Result;
        }

        /// <summary>
        /// Targets whatever port the listener was given; the ascii flag goes straight into the TCP
        /// configuration.
        /// </summary>
        static TcpLayer ClientLayer(TcpListener listener, bool ascii)
        {
            return new TcpLayer("loopback", new TcpConfiguration(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port, ascii));
        }

        // MAP27 link frame: SYN DLE STX body (DLE doubled) DLE ETX CRC16 (0xFFFF start, inverted).
        static byte[] Map27Frame(params byte[] body)
        {
            // The CRC is taken over the unescaped body plus the closing DLE ETX, so a body byte
            // 0x10 counts once in the CRC but is sent twice.
            ushort crc = 0xFFFF;
            foreach (byte b in body.Concat(new byte[] { 0x10, 0x03 })) crc = Crc.SingleByte(crc, b);
            crc ^= 0xFFFF;
            var escaped = body.SelectMany(b => b == 0x10 ? new byte[] { b, b } : new[] { b });
            // The CRC is sent high byte first, after DLE ETX.
            return new byte[] { 0x16, 0x10, 0x02 }.Concat(escaped).Concat(new byte[] { 0x10, 0x03, (byte)(crc >> 8), (byte)crc }).ToArray();
        }

        static void Write(NetworkStream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }

        // Reads link frames until one with the given link control byte; returns its body.
        static byte[] ReadMap27Frame(NetworkStream stream, byte linkControl)
        {
            while (true)
            {
                // Skips any bytes before SYN, then the DLE STX that follows it.
                while (stream.ReadByte() != 0x16) { }
                stream.ReadByte(); stream.ReadByte();
                var body = new System.Collections.Generic.List<byte>();
                while (true)
                {
                    int b = stream.ReadByte();
                    // A DLE followed by ETX ends the body. Otherwise the second byte is kept, so a
                    // doubled 0x10 comes out as a single byte.
                    if (b == 0x10 && (b = stream.ReadByte()) == 0x03) break;
                    body.Add((byte)b);
                }
                // The two CRC bytes are read past without being checked.
                stream.ReadByte(); stream.ReadByte();
                // A frame with any other link control byte is dropped, and reading carries on.
                if (body[0] == linkControl) return body.ToArray();
            }
        }

        [Fact]
        public void Map27StackAsRadioConnectsOnLinkAckAndExchangesData()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var stack = new Map27Stack(new SerialConfiguration(1, 9600, false));
            stack.Map27Layer.IsRadio = true;
            // The stack is built with a serial configuration, but its serial layer is swapped for
            // the TCP client layer before Start.
            stack.AddLayer(ClientLayer(listener, false), Placement.Replace, stack.SerialLayer);
            stack.Start();
            try
            {
                using (var peer = new NetworkStream(Accept(listener), true))
                {
                    // The stack's first frame has link control 0x01. The peer answers with a 0x02
                    // frame, after which the stack reports connected and sends its own 0x02 frame.
                    Assert.Equal(new byte[] { 0x01, 0x06, 0x01, 0x01 }, ReadMap27Frame(peer, 0x01));
                    Write(peer, Map27Frame(0x02, 0x01, 0x01, 0x00));
                    Assert.True(WaitFor(() => stack.IsConnected));
                    Assert.Equal(new byte[] { 0x02, 0x01, 0x01, 0x00 }, ReadMap27Frame(peer, 0x02));

                    var address = new Mpt1327Address(0, 1);
                    byte[] data = { 0x10, 0x20, 0x30 };
                    // A 0x04 frame carries a four-byte link header followed by the formatted MAP27
                    // message; the transfer check below strips the same header.
                    Write(peer, Map27Frame(new byte[] { 0x04, 0x01, 0x01, 0x00 }.Concat(new M27Data(address, data).Format()).ToArray()));
                    var received = Assert.IsType<M27Data>(Receive(stack));
                    Assert.Equal(data, received.Data);
                    Assert.Equal("0-0001", received.Address.ToString());
                    // After taking the data, the stack sends another 0x02 frame that differs from
                    // the first only in its second byte.
                    Assert.Equal(new byte[] { 0x02, 0x02, 0x01, 0x00 }, ReadMap27Frame(peer, 0x02));

                    stack.Transmit(new M27Result(address, AckCode.Success));
                    var transfer = ReadMap27Frame(peer, 0x04);
                    // Skip(4) drops the link header, so the rest must equal the formatted result.
                    Assert.Equal(new M27Result(address, AckCode.Success).Format(), transfer.Skip(4).ToArray());
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the stack and the listener are shut down
                // either way.
                stack.Stop(true);
                listener.Stop();
            }
        }

        [Fact]
        public void ZalnodorRadioSideAndDteSideExchangeLongData()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The DTE stack connects out to the listener, and the radio-side stack is given the
            // accepted socket, so the two stacks talk directly.
            var dte = new ZalnodorStack(new ZalnodorConfiguration(ZalnodorProtocol.Nexedge), new SerialConfiguration(1, 9600, true));
            dte.AddLayer(ClientLayer(listener, true), Placement.Replace, dte.SerialLayer);
            dte.Start();
            var radio = new OppositeZalnodorStack(new OppositeZalnodorConfiguration(ZalnodorProtocol.Nexedge), new SerialConfiguration(2, 9600, true));
            // Accept returns only once the DTE's TcpLayer has connected, which needs dte.Start
            // above.
            var socket = Accept(listener);
            radio.AddLayer(new TcpLayer("radio", new TcpConfiguration((IPEndPoint)socket.RemoteEndPoint, true), socket), Placement.Replace, radio.SerialLayer);
            radio.Start();
            try
            {
                // The DTE polls the radio and is connected once the radio's acknowledgements come.
                Assert.True(WaitFor(() => dte.IsConnected && radio.IsConnected));

                dte.Transmit(new NeLongDataMessage(0, new NexedgeAddress(1), Nordafen.Common.Utility.Conversions.ToBytes("HELLO")));
                ZalnodorMessage atRadio;
                // Polls and acknowledgements arrive mixed in with the data, so ResponseCommand
                // messages are skipped. A null from Receive ends the loop and then fails the type
                // check.
                while ((atRadio = Receive(radio)) is ResponseCommand) { }
                var up = Assert.IsType<NeOppositeLongDataMessage>(atRadio);
                Assert.Equal("HELLO", Nordafen.Common.Utility.Conversions.ToString(up.Data, 0));

                radio.Transmit(new NeOppositeLongDataMessage(0, new NexedgeAddress(1), new NexedgeAddress(1), Nordafen.Common.Utility.Conversions.ToBytes("WORLD")));
                ZalnodorMessage atDte;
                while ((atDte = Receive(dte)) is ResponseCommand) { }
                var down = Assert.IsType<NeLongDataMessage>(atDte);
                Assert.Equal("WORLD", Nordafen.Common.Utility.Conversions.ToString(down.Data, 0));
            }
            finally
            {
                dte.Stop(true);
                radio.Stop(true);
                listener.Stop();
            }
        }

        [Fact]
        public void DipStackLogsInAndSendsKeepAlives()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The DIP stack uses TCP itself, so it connects straight to the listener.
            var stack = new DipStack(new DipLayerConfiguration(new Mpt1327Address(1, 2345)), new TcpConfiguration(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port, true));
            stack.Start();
            try
            {
                using (var peer = new NetworkStream(Accept(listener), true))
                using (var reader = new StreamReader(peer))
                {
                    // The stack logs in first and stays unconnected until the peer answers the
                    // login.
                    Assert.Equal("li:2:10012345:", reader.ReadLine());
                    Assert.False(stack.IsConnected);
                    // The answer is sent as a newline-terminated ASCII line, matching the
                    // line-based reading on this side.
                    Write(peer, System.Text.Encoding.ASCII.GetBytes("li:2:0:\n"));
                    Assert.True(WaitFor(() => stack.IsConnected));
                    string line;
                    // Login lines sent again before the answer took effect are skipped; the next
                    // line must be the keep-alive.
                    while ((line = reader.ReadLine()) == "li:2:10012345:") { }
                    Assert.Equal("ka:", line);
                }
            }
            finally
            {
                stack.Stop(true);
                listener.Stop();
            }
        }

        [Fact]
        public void XcmpStackReadsTheEsnFromTheStandInRadio()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "mototrbo_radio.py"))) dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            var info = new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "mototrbo_radio.py") + "\" --port 0 --esn 0102030405060708")
            { UseShellExecute = false, RedirectStandardOutput = true };
            using (var radio = Process.Start(info))
            {
                int port = int.Parse(radio.StandardOutput.ReadLine().Split(':').Last());
                // The stack connects over TCP as a PC device. IsConnected is awaited before any
                // request is sent.
                var stack = new XcmpStack(new XnlConfiguration(XnlDeviceType.Pc), new TcpConfiguration(IPAddress.Loopback, port, false));
                stack.Start();
                try
                {
                    Assert.True(WaitFor(() => stack.IsConnected));

                    stack.Transmit(new RadioStatusRequest(XcmpRStatusCondition.ESN));
                    var status = Assert.IsType<RadioStatusReply>(Receive(stack));
                    Assert.Equal(XcmpRStatusCondition.ESN, status.Condition);
                    Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, status.Value);
                }
                finally
                {
                    stack.Stop(true);
                    // Kill runs even when an assertion fails, and the using block then releases
                    // the process handle.
                    radio.Kill();
                }
            }
        }
    }
}
