using System;
using System.Text;

//! @ingroup internal
namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// This class parses the incoming bytestream from the device, emitting FusionEngine messages and NMEA messages.
    /// </summary>
    public class P1Parser
    {
        #region Events

        /// <summary>
        /// Provides an interface for finding a FusionEngine message in the bytestream.
        /// </summary>
        public event Action<P1Message> P1MessageFound;

        /// <summary>
        /// Provides an interface for finding an NMEA message in the bytestream.
        /// </summary>
        public event Action<string> NmeaMessageFound;

        #endregion Events

        /// <summary>
        /// The same 1024-byte buffer holds one binary message or one NMEA sentence at a time, so a
        /// binary message can be at most 1024 bytes.
        /// </summary>
        private readonly byte[] _buffer = new byte[1024];
        private enum State
        {
            Idle,
            /// <summary>
            /// After '.' the parser waits for '1'; any other byte drops the match and the search
            /// starts over.
            /// </summary>
            EvlaLioSyncByte,
            EvlaLioReading,
            NmeaReading,
        }
        private State _state = State.Idle;
        private int _ix;
        private int? _p1MessageLength;

        /// <summary>
        /// Constructor. Resets the parser.
        /// </summary>
        public P1Parser() { Reset(); }

        /// <summary>
        /// Resets the parser to drop any data currently in the buffer.
        /// </summary>
        public void Reset()
        {
            _state = State.Idle;
            _ix = 0;
            _p1MessageLength = null;
        }

        /// <summary>
        /// Add bytes to the the input buffer from the device. The function may call the event callbacks if a complete message is parsed.
        /// </summary>
        public void Feed(byte[] data)
        {
            int pos = 0;
            while (pos < data.Length)
            {
                try
                {
                    for (; pos < data.Length; pos++)
                    {
                        var b = data[pos];
                        // Sanity-check the buffer index before writing to the input buffer
                        if (_ix >= _buffer.Length)
                        {
                            Reset();
                            continue;
                        }

                        switch (_state)
                        {
                            case State.Idle:
                                if (b == 0x2E)  // '.'
                                {
                                    _buffer[_ix++] = b;
                                    _state = State.EvlaLioSyncByte;
                                    continue;
                                }
                                else if (b == 0x24)  // '$'
                                {
                                    // The '$' is not stored; it is put back in front when the sentence
                                    // is raised.
                                    _state = State.NmeaReading;
                                    continue;
                                }
                                break;

                            case State.EvlaLioSyncByte:
                                if (b == 0x31)  // '1'
                                {
                                    _buffer[_ix++] = b;
                                    _state = State.EvlaLioReading;
                                    continue;
                                }
                                else
                                {
                                    Reset();
                                    continue;
                                }

                            case State.EvlaLioReading:
                                _buffer[_ix++] = b;
                                // Once 20 header bytes are in, the payload length is read from offset
                                // 16 as a little-endian U32.
                                if (_ix == 20)  // header length
                                {
                                    int ix = 16;  // payload length offset
                                    uint payloadLength = Prs.U32(_buffer, ref ix);
                                    // The limit keeps a full message (24 + payload) within the buffer:
                                    // 24 + 1000 = 1024. A larger length is treated as corrupt and
                                    // dropped.
                                    if (payloadLength <= 1000)
                                    {
                                        // 24 is the header plus 4 more bytes; e.g. a 100-byte payload
                                        // gives a 124-byte message.
                                        _p1MessageLength = 24 + (int)payloadLength;
                                    }
                                    else
                                    {
                                        Reset();
                                    }
                                }

                                // Before the header is complete _p1MessageLength is null, so this test
                                // is false until the length is known.
                                if (_p1MessageLength == _ix)
                                {
                                    P1Message message = P1Message.Parse(_buffer);
                                    P1MessageFound?.Invoke(message);
                                    Reset();
                                }
                                continue;

                            case State.NmeaReading:
                                // The sentence ends at '*'; the checksum after it is never read, and
                                // those bytes go back to idle scanning.
                                if (b == 0x2A)  // '*'
                                {
                                    if (_ix > 0)
                                    {
                                        var nmea = Encoding.Default.GetString(_buffer, 0, _ix);
                                        NmeaMessageFound?.Invoke("$" + nmea);
                                    }

                                    Reset();
                                }
                                else if (char.IsControl((char)b))
                                {
                                    Reset();
                                }
                                else
                                {
                                    _buffer[_ix++] = b;
                                }
                                break;
                        }
                    }
                }
                catch
                {
                    // A throw from parsing or from a subscriber throws away everything held so far,
                    // and the rest of this chunk is scanned from idle.
                    Reset();
                    pos++;
                }
            }
        }
    }
}
