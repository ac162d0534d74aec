using System;
using System.Linq;
using System.Text;

namespace Nordafen.Ublox.Protocol
{
    /// <summary>
    /// Separate the byte stream into individual packets, send them to parse
    /// </summary>
    public class UbloxParser
    {
        /// <summary>
        /// For binary frames, the payload is raised as class/ID plus payload only. Frames with a
        /// bad checksum are dropped without any event.
        /// </summary>
        public event Action<Tuple<UBClassID, byte[]>> UbloxMessageFound;
        public event Action<string> NmeaMessageFound;
        public event Action<byte[]> RtcmMessageFound;

        /// <summary>
        /// This buffer holds one frame at a time. A frame longer than 2048 bytes causes a reset and
        /// is lost.
        /// </summary>
        private byte[] _buffer = new byte[2048];
        private State _state;
        private int _ix;

        private enum State
        {
            Idle,
            UbloxPreamble2,
            UbloxReading,
            NmeaReading,
            RTCMReading
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public UbloxParser() => Reset();

        /// <summary>
        /// Back to initial state
        /// </summary>
        public void Reset()
        {
            _state = State.Idle;
            _ix = 0;
        }

        /// <summary>
        /// Process the bytes and produce parsed versions of the data.
        /// </summary>
        /// <param name="data">arbitrary set of new data bytes (does not need to be aligned at the beginning of a packet)</param>
        public void Feed(byte[] data)
        {
            int pos = 0;
            while (pos < data.Length)
            {
                try
                {
                    for (; pos < data.Length; pos++)
                    {
                        byte b = data[pos];
                        // This will only happen when it's a < $ > string or < 0xB5 > and we encounter a buffer overflow.
                        // In reality, this will never happen because the bin and nmea bufs take more than enough, but this will "act a little better" if randomly it happens.
                        // If something happened that truncated or shortened a < 0xB5 >...<cr><lf>, it could accidentally consume subsequent binary strings.
                        if (_ix >= _buffer.Length)
                        {
                            Reset();
                            continue;
                        }

                        switch (_state)
                        {
                            case State.Idle: // <- - - - Init
                                if (b == UbloxMessage.Preamble1) // Binary frame
                                {
                                    // The preamble bytes are not stored, so _buffer[0] holds the class
                                    // byte once reading starts.
                                    _state = State.UbloxPreamble2;
                                }
                                else if (b == '$') // Check for NMEA
                                {
                                    _state = State.NmeaReading;
                                }
                                else if (b == 0xD3) // Check for RTCM
                                {
                                    _buffer[_ix++] = b;
                                    _state = State.RTCMReading;
                                }
                                break;
                            case State.UbloxPreamble2:
                                _state = (b == UbloxMessage.Preamble2) ? State.UbloxReading : State.Idle;
                                break;
                            case State.UbloxReading:
                                {
                                    _buffer[_ix++] = b;
                                    // Nothing is checked until class, ID and the two length bytes have
                                    // arrived.
                                    if (_ix < 6)
                                    {
                                        continue;
                                    }

                                    // +------------+------------+------------+--- - - ---+---------+---------+
                                    // | Preamble 1 | Preamble 2 | Class & ID | Payload   | CKS lsb | CKS msb |
                                    // +------------+------------+------------+--- - - ---+---------+---------+
                                    // |               6 Byte       |                    |      2 Byte       |
                                    //                              <-- Datapoint 'length' --> 
                                    int ix = 2;
                                    int msgLen = PayloadReader.ReadU16(_buffer, ref ix);
                                    // The frame is complete when the buffer holds 4 header bytes,
                                    // msgLen payload bytes and 2 checksum bytes.
                                    if (_ix != msgLen + 6)
                                    {
                                        continue;
                                    }

                                    ix = _ix - 2;
                                    ushort rx = PayloadReader.ReadU16(_buffer, ref ix);
                                    // The checksum runs from offset 0, which here is the class byte,
                                    // because the preamble was never stored.
                                    ushort cs = UbloxUtility.Checksum(_buffer, 0, _ix - 2);
                                    if (rx == cs)
                                    {
                                        var classID = (UBClassID)((_buffer[0] << 8) + _buffer[1]);
                                        byte[] payload = _buffer.Skip(4).Take(msgLen).ToArray();
                                        UbloxMessageFound?.Invoke(Tuple.Create(classID, payload));
                                    }

                                    Reset();
                                    break;
                                }
                            case State.NmeaReading: // <- - - - Nmea frame
                                // A new binary preamble in the middle of a sentence abandons the
                                // sentence.
                                if (b == UbloxMessage.Preamble1)
                                {
                                    Reset();
                                    _state = State.UbloxPreamble2; // Previous nmea packet was broken and stream starts new 
                                    continue;
                                }

                                // The two checksum characters after '*' arrive in Idle state and are
                                // ignored there. The "$" was never stored, so it is added back.
                                if (b == '*') // NMEA packet end - checksum after next two bytes
                                {
                                    if (_ix > 0)
                                    {
                                        string nmea = Encoding.Default.GetString(_buffer, 0, _ix);

                                        // The checksum is not verified.
                                        nmea = "$" + nmea;
                                        NmeaMessageFound?.Invoke(nmea);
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
                            case State.RTCMReading:
                                _buffer[_ix++] = b;
                                if (_ix >= 6)
                                {
                                    // make sure the total length is right
                                    int ix = 1;
                                    // The 10-bit length is taken from bytes 1 and 2. A total of 6
                                    // covers 3 header bytes and the 3-byte CRC, which is not verified.
                                    int msgLen = PayloadReader.ConvertBitsToInt(((PayloadReader.ReadU8(_buffer, ref ix) << 8) + PayloadReader.ReadU8(_buffer, ref ix)), position: 0, numberOfBits: 10);
                                    if (_ix == msgLen + 6)
                                    {
                                        // copy the whole buffer to bytes and raise the event
                                        ix = 0; // Needed because we come in here with _ix as the position.  The UbxMessages all parse from 0 because they have a header that we chop off before doing the CKSUM
                                        RtcmMessageFound?.Invoke(PayloadReader.Bytes(_buffer, ref ix, _ix));
                                        Reset();
                                    }
                                }

                                break;
                        }
                    }
                }
                catch // in case something goes wrong
                {
                    Reset();
                    pos++;
                }
            }
        }
    }
}
