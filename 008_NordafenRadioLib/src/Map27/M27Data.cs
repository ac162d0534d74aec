using System;
using System.Linq;

using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Map27
{
    /// <summary>
    /// MAP27 data message. It is parsed from received bytes or built from an address and up to 88
    /// data bytes.
    /// </summary>
    public class M27Data : Map27Message
    {
        private Mpt1327Address _address;
        private byte[] _data;

        public Mpt1327Address Address {
            get { return _address; }
        }

        public byte[] Data {
            get { return _data; }
        }

        internal M27Data(byte[] buffer, int max_len, int ix)
        {
            // total_len is the end index. The check below therefore tests max_len itself against
            // the 5-byte minimum.
            int total_len = (ix + max_len);
            if ((total_len - ix) < 5) {
                throw new Map27Exception(Map27Error.Parsing, "Buffer too small");
            }

            // ix moves forward through the header. The address parser advances it by reference.
            _msgCode = (Map27MsgCode)buffer[ix++];

            _address = Mpt1327Address.ParseFromMap27(buffer, ref ix);
            if (_address == null) {
                throw new Map27Exception(Map27Error.Parsing, "Could not parse Mpt1327 address");
            }

            // Then there are the options bits, status bits and CCITT CRC in the last 3 bytes
            byte options_byte = (byte)(buffer[ix++] & 0x0f);

            // Skip over the options bytes
            ix += options_byte;

            // And the status byte.
            ix++;

            // Now there is stuff we don't quite understand yet
            // I believe this is an example pad byte followed by some thing with at least
            // 3 bits. Usually at the end is 010 <CR>.  Unfortunately ACK uses 1 as well.
            // But this all seems to be
            // optional.  At least we can say that.
            if (ix >= total_len) {
                // Only reached when the options and status skip go past the end. The data must be
                // at least one byte.
                throw new Map27Exception(Map27Error.Parsing, "Buffer too small");
            }

            // Everything after the status byte up to total_len becomes the data, e.g. total_len 20
            // with ix 12 gives 8 bytes.
            _data = new byte[(total_len - ix)];
            Array.Copy(buffer, ix, _data, 0, (total_len - ix));
        }

        public M27Data(Mpt1327Address address, byte[] data)
        {
            // Up to 22 bytes is sent as SST and up to 88 as MST; anything longer throws. A null
            // data array throws NullReferenceException here.
            if (data.Length <= 22) {
                _msgCode = Map27MsgCode.SST;
            }
            else if (data.Length <= (88)) {
                _msgCode = Map27MsgCode.MST;
            }
            else {
                throw new Map27Exception(Map27Error.General, "Data message too long (over 88 bytes)");
            }

            _address = address;
            _data = data;
        }

        public override string Description()
        {
            return String.Format("Data Message: Address={0}, Message={1}", _address, Conversions.ToHexString(_data, 0, false));
        }

        protected override void FormatPayload(byte[] buffer, ref int ix_p)
        {
			int ix = ix_p;

            // A data message looks a lot like dispatch, but without the priority.  Pretty simple.
            buffer[ix++] = (byte)_msgCode;
            _address.FormatToMap27(buffer, ref ix);

			// And now a couple of option bytes
			buffer[ix++] = 0x00;
            // Fixed option bytes. The parser reads the low nibble of the first one as the count of
            // option bytes to skip.
            buffer[ix++] = 0x87;

            Array.Copy(_data, 0, buffer, ix, _data.Length);
            ix += _data.Length;

            // The caller's index is advanced past everything written.
            ix_p = ix;
        }

        // Supplementary message to deal with weirdness in getting an M27 ACK back from a single byte 0x10
        public static readonly byte[] RadioPingBytes = new byte[] { 0x02, 0x10, 0x06 };
    }
}
