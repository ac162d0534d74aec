/*
 * Tests the communication stacks against real peers on loopback: a TCP stack that connects to a
 * TcpListener, a UDP stack whose first bind fails on an occupied port and later succeeds, and pipe
 * server/client pairs of both versions. WaitFor polls a condition and fails the test through an
 * assertion once its deadline passes. Receive builds on WaitFor to wait for a non-null message
 * from a stack. Each test stops its stacks in a finally block, so a failed assertion does not
 * leave sockets or threads running.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Nordafen.Common.Communications;
using Nordafen.Common.Communications.Packets;
using Nordafen.Common.Communications.Tcp;
using Nordafen.Common.Communications.Udp;
using Nordafen.Common.Utility;
using Xunit;

namespace Nordafen.Tests.Common
{
    public class CommunicationTests
    {
        /// <summary>
        /// Polls every 10 ms and checks the deadline only after a false result, so a condition that
        /// is already true returns at once. With the default 5000 ms there are about 500 polls
        /// before Assert.True fails with the text of what.
        /// </summary>
        internal static void WaitFor(Func<bool> condition, string what, int ms = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The stack's Receive returns null while nothing has arrived, so the lambda both stores
        /// the message and ends the wait. The cast then expects a byte array.
        /// </summary>
        static byte[] Receive(ICommunicationStack stack)
        {
            object rx = null;
            WaitFor(() => (rx = stack.Receive()) != null, "a message");
            return (byte[])rx;
        }

        [Fact]
        public void TcpStackConnectsSendsReceivesAndSeesDisconnect()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // the stack's configuration.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var stack = new SimpleTcpStack(new TcpConfiguration("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, true));
            bool connected = false, disconnected = false;
            stack.Connected += (s, e) => connected = true;
            stack.Disconnected += (s, e) => disconnected = true;
            try
            {
                stack.Start();
                // A 5,000,000 microsecond (5 s) poll waits for the stack's pending connection, so
                // AcceptSocket below does not block forever if Start never connects.
                Assert.True(listener.Server.Poll(5000000, SelectMode.SelectRead));
                using (var peer = listener.AcceptSocket())
                {
                    WaitFor(() => connected, "Connected");
                    stack.TransmitString("hello");
                    var buf = new byte[16];
                    peer.ReceiveTimeout = 5000;
                    // ToString(0, count) turns only the bytes actually received into text, so the
                    // unused tail of the 16-byte buffer is left out.
                    Assert.Equal("hello", buf.ToString(0, peer.Receive(buf)));
                    peer.Send("world".ToBytes());
                    Assert.Equal("world", Receive(stack).ToString(0));
                }
                // Leaving the using block closes the peer socket, and the stack has to notice this
                // and raise Disconnected.
                WaitFor(() => disconnected, "Disconnected");
            }
            finally { stack.Stop(true); listener.Stop(); }
        }

        [Fact]
        public void UdpStackRetriesBindAfterDelaySendsAndReceivesWithAddress()
        {
            using (var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // Mono sets ReuseAddress on new sockets; without it the port is held against the layer's bind.
                var occupant = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                occupant.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, false);
                occupant.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                // The stack is configured with the very endpoint the occupant socket holds, so its
                // first bind is expected to fail.
                var stack = new SimpleUdpStack(new UdpConfiguration((IPEndPoint)occupant.LocalEndPoint, false));
                bool connected = false, failed = false, disconnected = false;
                stack.Connected += (s, e) => connected = true;
                stack.Disconnected += (s, e) => disconnected = true;
                // The failure is detected only through the text of a debug message, so the test
                // depends on the "Failed to bind" prefix.
                stack.UdpLayer.NewDebugMessage += (s, e) => failed |= e.DebugMessage.StartsWith("Failed to bind");
                try
                {
                    stack.Start();
                    WaitFor(() => failed, "bind failure");
                    occupant.Close();
                    // The failed bind is retried after the 5 s reconnect delay, not on every tick.
                    Thread.Sleep(1000);
                    Assert.False(connected);
                    // The 8 s limit covers the rest of the retry delay after the 1 s sleep, plus
                    // the time the bind takes.
                    WaitFor(() => connected, "Connected", 8000);
                    stack.TransmitWithAddress((IPEndPoint)peer.Client.LocalEndPoint, new byte[] { 1, 2, 3 });
                    peer.Client.ReceiveTimeout = 5000;
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    Assert.Equal(new byte[] { 1, 2, 3 }, peer.Receive(ref from));
                    // The reply goes to the address the stack's datagram came from, which checks
                    // that the stack receives on the endpoint it sends from.
                    peer.Send(new byte[] { 9, 8 }, 2, from);
                    byte[] rx = null;
                    IPEndPoint sender = null;
                    WaitFor(() => (rx = stack.ReceiveWithAddress(out sender)) != null, "datagram");
                    Assert.Equal(new byte[] { 9, 8 }, rx);
                    // ReceiveWithAddress must report the sender's endpoint as well as the payload.
                    Assert.Equal(peer.Client.LocalEndPoint, sender);
                    stack.Stop(true);
                    // Disconnected is checked right after Stop returns, so the stack has to raise
                    // it during Stop.
                    Assert.True(disconnected);
                }
                finally { stack.Stop(true); occupant.Close(); }
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PacketPipeStacksFrameMessagesBothWays(bool v2)
        {
            // A fresh GUID in the pipe name keeps separate runs from meeting on the same pipe.
            string name = "nordafen-test-" + Guid.NewGuid().ToString("N");
            // Both versions share the CommunicationStack<byte[]> base, so the rest of the test is
            // the same for each.
            CommunicationStack<byte[]> server = v2 ? (CommunicationStack<byte[]>)new PacketPipeServerStackV2(name) : new PacketPipeServerStack(name);
            CommunicationStack<byte[]> client = v2 ? (CommunicationStack<byte[]>)new PacketPipeClientStackV2(name) : new PacketPipeClientStack(name);
            // Framing bytes of both versions inside the payload; V1 also carries a body past 1000 bytes.
            var msg = Enumerable.Range(0, v2 ? 300 : 2000).Select(i => (byte)i).Concat(new byte[] { 2, 3, 0x10, 0xEC, 0xDE }).ToArray();
            try
            {
                server.Start();
                client.Start();
                WaitFor(() => server.IsConnected && client.IsConnected, "pipe connect", 10000);
                // msg is 2005 bytes for V1 (the values 0..255 repeating over 2000 bytes, then five
                // framing bytes) and 305 bytes for V2. The server must hand it back whole, with
                // the framing bytes kept as data.
                client.Transmit(msg);
                Assert.Equal(msg, Receive(server));
                // A reply that starts with 0xDE checks framing in the server-to-client direction
                // too.
                server.Transmit(new byte[] { 0xDE, 7 });
                Assert.Equal(new byte[] { 0xDE, 7 }, Receive(client));
            }
            finally { client.Stop(true); server.Stop(true); }
        }
    }
}
