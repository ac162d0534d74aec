/*
 * Represents a MAP27 status message with the same layout as M27Result: a code byte, a three-byte
 * address, a length byte whose low nibble is skipped, then a status byte. The public constructor
 * fixes the code to Status; the internal one takes the code from the buffer.
 */
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Map27
{
    public class M27Status : Map27Message
    {
        private Mpt1327Address _address;
        private byte _status;
        public Mpt1327Address Address { get { return _address; } }
        public byte Status { get { return _status; } }

        internal M27Status(byte[] buffer, int max_len, int ix)
        {
            int ix_end = ix + max_len;
            // The code, address and length byte need five bytes; the status byte is checked after
            // the skip.
            if (ix_end - ix < 5) throw new Map27Exception(Map27Error.Parsing, "Buffer too small");
            _msgCode = (Map27MsgCode)buffer[ix++];
            _address = Mpt1327Address.ParseFromMap27(buffer, ref ix);
            if (_address == null) throw new Map27Exception(Map27Error.Parsing, "Could not parse Mpt1327 address");
            int len = (int)(buffer[ix++] & 0x0F);
            ix += len;
            // ix_end comes from max_len, not buffer.Length; e.g. ix 0, max_len 6 and length 0 put
            // the status at index 5, which passes.
            if (ix >= ix_end) throw new Map27Exception(Map27Error.Parsing, "Buffer too small");
            _status = buffer[ix++];
        }

        public M27Status(Mpt1327Address address, byte status)
        {
            _msgCode = Map27MsgCode.Status;
            _address = address;
            _status = status;
        }

        public override string Description()
        {
            return string.Format("Status Message: Address={0}, Status={1}", _address, _status);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix_p)
        {
            int ix = ix_p;
            buffer[ix++] = (byte)_msgCode;
            _address.FormatToMap27(buffer, ref ix);
            // Zero extra bytes, so the status byte follows the length byte directly.
            buffer[ix++] = 0;
            buffer[ix++] = _status;
            ix_p = ix;
        }
    }
}
