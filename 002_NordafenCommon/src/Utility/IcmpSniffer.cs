/*
 * Listens on a raw ICMP socket bound to one local address and reports destination-unreachable
 * messages that quote a UDP packet. Each one is wrapped in a UdpUndeliverable and raised through
 * Undeliverable; other ICMP packets are only logged as hex through DebugMessage. A background
 * thread opens the socket, reads in a loop and reopens the socket after any failure, and both
 * events are raised on that thread. Start and Stop coordinate with the loop through _keepRunning
 * and the _thread reference.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Nordafen.Common.Utility
{
    public class IcmpSniffer
    {
        public IPAddress IPAddress { get; private set; }
        public bool IsRunning { get { return _thread != null && _thread.IsAlive; } }

        private Socket _socket;
        private Thread _thread;
        private bool _keepRunning = false;

        public event EventHandler<EventArgs<string>> DebugMessage;
        public event EventHandler<EventArgs<UdpUndeliverable>> Undeliverable;

        public IcmpSniffer(IPAddress ipAddress)
        {
            IPAddress = ipAddress;
        }

        public void Start()
        {
            if (IsRunning)
                return;

            _keepRunning = true;
            _thread = new Thread(RunThreadStart);
            _thread.Name = "ICMP Sniffer";
            _thread.IsBackground = true;
            _thread.Start();
        }

        public void Stop()
        {
            if (!IsRunning)
                return;

            _keepRunning = false;
            // Clearing _thread also ends an old loop if Start runs again before that loop notices,
            // because each loop compares its own thread with _thread.
            _thread = null;
        }

        private void RunThreadStart()
        {
            // Captured once so this loop can tell when Stop or a restart has replaced it.
            var thisThread = _thread;

            var bytes = new byte[512];

            while (_keepRunning && thisThread == _thread)
            {
                if (_socket == null)
                {
                    try
                    {
                        //bind on existing IP from MotoTrbo repeater protocol
                        _socket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);
                        _socket.Bind(new IPEndPoint(IPAddress, 0));
                        // ReceiveAll with an input value of 1 turns on receiving all packets of
                        // this protocol that arrive at the bound interface.
                        _socket.IOControl(IOControlCode.ReceiveAll, new byte[] { 1, 0, 0, 0 }, new byte[] { 1, 0, 0, 0 });
                        Log("ICMP Bound to " + IPAddress);
                    }
                    catch
                    {
                        // On failure the socket is dropped and the thread waits 10 seconds before
                        // retrying. The wait ends early if Stop clears _keepRunning.
                        CloseSocket();
                        Delay(10000);
                    }
                    continue;
                }

                EndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                int n;
                try
                {
                    n = _socket.ReceiveFrom(bytes, bytes.Length, SocketFlags.None, ref remote);
                }
                catch (Exception ex)
                {
                    Log($"Failed to read ICMP packet: " + ex.Message);
                    // The cleared socket is rebuilt on the next pass, which is how read errors are
                    // recovered.
                    CloseSocket();
                    continue;
                }

                    
                // Stop can happen while ReceiveFrom is blocked, so a packet that arrives after it
                // is dropped here.
                if (!_keepRunning)
                {
                    break;
                }

                // Byte 20 is the ICMP type, where 3 means destination unreachable. Byte 37 is the
                // protocol field of the quoted IP header, where 17 means UDP. Both offsets assume
                // 20-byte IP headers, as UdpUndeliverable does.
                if (n >= UdpUndeliverable.MinLength && bytes[20] == 3 && bytes[37] == 17)
                {
                    // The received bytes are copied because the shared buffer is overwritten by
                    // the next read.
                    var b = new byte[n];
                    Array.Copy(bytes, b, n);
                    var up = new UdpUndeliverable(b);
                    Log(up.Description);
                    if (Undeliverable != null)
                        Undeliverable(this, new EventArgs<UdpUndeliverable>(up));
                }
                else
                {
                    Log(string.Format("ICMP packet returned by {0} ignored: {1}", remote, bytes.ToHexString(0, n, true)));
                }
            }
            CloseSocket();
        }

        private void CloseSocket()
        {
            if (_socket != null)
            {
                try
                {
                    _socket.Close();
                }
                catch { }
                _socket = null;
            }
        }

        private void Delay(int millis)
        {
            var t = new TTimer(millis, false);
            t.Start();
            // Polls every 10 ms so that Stop can cut the wait short.
            while (_keepRunning && !t.HasFired(false))
                Thread.Sleep(10);
        }

        private void Log(string message)
        {
            if (DebugMessage != null)
                DebugMessage(this, new EventArgs<string>(message));
        }
    }
}
