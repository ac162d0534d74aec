using System;

using Nordafen.Common.Communications;
using Nordafen.Common.Communications.Serial;
using Nordafen.Common.Utility;
using Nordafen.RadioLib;
using Nordafen.RadioLib.Map27;
using Nordafen.SpriteLib.Protocol;
using System.Collections.Generic;

namespace Nordafen.SpriteLib.Transport
{
    /// <summary>
    /// Communication service over M27/serial.
    /// </summary>
    public class Map27Comm : IDeviceComm
    {
        Map27Stack _stack;
        Nordafen.RadioLib.Addressing.Mpt1327Address _address;
        bool _needsReset;

        /// <summary>
        /// Each baud rate is tried once, in order. A dequeued rate is not put back, so after the
        /// queue empties Process no longer probes.
        /// </summary>
        Queue<int> _escapeBaudrates = new Queue<int>();
        TTimer _doEscapesTimer = new TTimer(3000);
        /// <summary>
        /// Prebuilt MAP27 frames, sent as raw bytes during the baud-rate probe.
        /// </summary>
        byte[] _exitDormantM27 = new byte[] { 0x16, 0x10, 0x02, 0x00, 0x04, 0x04, 0x05, 0x10, 0x03, 0x52, 0xd4 };
        byte[] _enterDormantM27 = new byte[] { 0x16, 0x10, 0x02, 0x00, 0x08, 0x08, 0x09, 0x10, 0x03, 0x81, 0x86 };

        int _comPort;
        public int ComPort
        {
            get { return _comPort; }
        }

        bool _needsEscape;

        int _finalBaudrate;
        int _currentBaudrate;

        public bool IsRawConnected { get { return _stack.SerialLayer.IsConnected; } }
        public bool IsLinkConnected { get { return _stack.IsConnected; } }

        public Map27Comm(int comPort, int baudrate)
            : this(comPort, baudrate, false, new int[] { })
        {
        }

        /// <summary>
        /// escapeBaudrates may be empty; then no probing takes place and the port stays at
        /// baudrate.
        /// </summary>
        public Map27Comm(int comPort, int baudrate, bool needsReset, params int[] escapeBaudrates)
        {
            this._comPort = comPort;
            this._finalBaudrate = baudrate;
            _currentBaudrate = baudrate;

            foreach (int escapeBaudrate in escapeBaudrates)
            {
                _escapeBaudrates.Enqueue(escapeBaudrate);
            }

            _needsReset = needsReset;
            // Fixed radio address used both for sending and for acknowledging received data.
            _address = new Nordafen.RadioLib.Addressing.Mpt1327Address(0, 1);

            _needsEscape = _escapeBaudrates.Count > 0;

            var configuration = GetConfiguration();
            // Sets the initial line states that OnSerialLayerConnected toggles when a reset is
            // requested.
            configuration.InitialDtrEnable = true;
            configuration.InitialRtsEnable = false;

            _stack = new Map27Stack(configuration);
            _stack.SerialLayer.NewDebugMessage += OnSerialLayerDebugMessage;
            _stack.SerialLayer.Connected += OnSerialLayerConnected;
            _stack.Map27Layer.NewDebugMessage += OnMap27LayerDebugMessage;
            _stack.Map27Layer.IsRadio = true;
            _stack.Map27Layer.DebugLink = false;

            // The timer delays the first probe so that a link that comes up on its own is not
            // disturbed.
            if (_escapeBaudrates.Count > 0)
            {
                _doEscapesTimer.Start();
            }
        }

        void OnSerialLayerConnected(object sender, EventArgs e)
        {
            // Runs once on the first connect: RTS and DTR are pulsed with 100 ms gaps, then the
            // flag is cleared so that later reconnects skip it.
            if (_needsReset)
            {
                var port = _stack.SerialLayer.Port;
                port.RtsEnable = true; port.DtrEnable = false;
                System.Threading.Thread.Sleep(100);
                port.DtrEnable = true;
                System.Threading.Thread.Sleep(100);
                port.RtsEnable = false;
                System.Threading.Thread.Sleep(100);
                _needsReset = false;
            }
        }

        /// <summary>
        /// Reads _currentBaudrate, so Process changes the rate by updating that field and
        /// restarting.
        /// </summary>
        SerialConfiguration GetConfiguration()
        {
            return new SerialConfiguration(_comPort, _currentBaudrate, false);
        }

        /// <summary>
        /// This method can be called periodically for a device that is already connected and spriteness
        /// needs to be verified, or re-found.
        /// </summary>
        public void Process()
        {
            // Probing only makes sense when the serial port is open but no MAP27 link exists.
            if (this.IsLinkConnected || !this.IsRawConnected)
            {
                // there's no point running this check in these states because we either have
                // a M27 connection, or we don't even have serial (and hence should not be
                // worrying about the problem we're going to fix here.
                return;
            }

            if (_doEscapesTimer.HasFired())
            {
                // Each candidate rate gets a restart and up to 5 exit-dormant frames 200 ms apart,
                // about one second per rate. Probing stops at the first rate that brings the link
                // up.
                while (!this.IsLinkConnected && _escapeBaudrates.Count > 0)
                {
                    _currentBaudrate = _escapeBaudrates.Dequeue();
                    this.Stop();
                    this.Start();
                    // This method blocks the calling thread for the whole probe.
                    System.Threading.Thread.Sleep(100); // give it time to initialize
                    for (int i = 0; i < 5; ++i)
                    {
                        _stack.SerialLayer.TransmitRawData(_exitDormantM27);
                        System.Threading.Thread.Sleep(200);

                        if (this.IsLinkConnected)
                        {
                            break;
                        }
                    }
                }

                // settle the baudrate as the one the user has selected
                if (_currentBaudrate != _finalBaudrate)
                {
                    _currentBaudrate = _finalBaudrate;
                    this.Stop();
                    this.Start();
                }
            }

        }

        /// <summary>
        /// Connects using the current configuration.
        /// </summary>
        public void Start()
        {
            // The configuration is reapplied on each start so that a changed _currentBaudrate
            // takes effect; the queues are cleared so that no stale frames carry over.
            _stack.SerialLayer.Configuration = this.GetConfiguration();
            _stack.ClearQueues();
            _stack.Start();
        }

        public void Stop()
        {
            _stack.Stop(true);
        }

        /// <summary>
        /// Posts a SpriteMessage to the M27 threads queued.
        /// </summary>
        /// <param name="message"></param>
        public void SendSpriteMessage(SpriteMessage message)
        {
            var rawMessage = message.Format();
            // A message that cannot be formatted is silently dropped.
            if (rawMessage == null) return;

            // The length field is one byte, so rawMessage must be under 256 bytes or the length
            // wraps. The header takes 3 bytes ahead of the payload.
            var tinyHeader = new TinyHeader(1, 1, TinyProtocol.Raw, (byte)rawMessage.Length);
            var data = new byte[rawMessage.Length + 3];

            tinyHeader.TaitFormat(data, 0);
            rawMessage.CopyTo(data, 3);

            M27Data m27 = new M27Data(_address, data);
            _stack.Transmit(m27);
        }

        /// <summary>
        /// Retrieves a sprite message that may have been received, and if it's an ack then it writes back the ack
        /// </summary>
        /// <returns>null if there is some unknown M27 message, or a non-sprite m27 message</returns>
        public SpriteMessage ReceiveSpriteMessage()
        {
            M27Data m27 = _stack.ReceiveCasted() as M27Data;
            if (m27 == null)
            {
                return null;
            }

            // Every MAP27 data message is acknowledged before parsing, even if it is later
            // rejected.
            M27Result res = new M27Result(_address, AckCode.Success);
            _stack.Transmit(res);

            // For unknown reasons, the TinyHeader class' Length contains 6, which is not length, and whatever is the length
            // in the buffer is 3.
            if (m27.Data.Length > 3)
            {
                TinyHeader th = TinyHeader.TaitParse(m27.Data, 0); // first byte
                // Only source app 1 is treated as Sprite, and the buffer must hold the declared
                // length after the 3-byte header.
                if (th.SrcApp == 1 && m27.Data.Length >= th.Length + 3)
                {
                    uint ix = 3;
                    SpriteMessage msg;
                    string errorMsg;

                    // Parses a single message starting after the header; bytes after it are
                    // ignored.
                    if (SpriteMessage.TryParse(m27.Data, (uint)m27.Data.Length, ref ix, out msg, out errorMsg))
                    {
                        return msg;
                    }
                    else
                    {
                        DebugMessage(string.Format("Failed to parse Sprite message: {0}, {1}", errorMsg, Conversions.ToHexString(m27.Data, 3, false)));
                    }
                }
            }

            return null;
        }

        void OnSerialLayerDebugMessage(object sender, DebugMessageEventArgs e)
        {
            DebugMessage("R: " + e.DebugMessage);
        }

        void OnMap27LayerDebugMessage(object sender, DebugMessageEventArgs e)
        {
            DebugMessage("M: " + e.DebugMessage);
        }

        private void DebugMessage(string debugMessage)
        {
            if (NewDebugMessage != null)
            {
                NewDebugMessage(this, new DebugMessageEventArgs(debugMessage));
            }
        }

        /// <summary>
        /// Debug messages regarding the operation of the M27 engine.
        /// </summary>
        public event DebugMessageEventHandler NewDebugMessage;
    }
}
