/*
 * Represents a MAP27 acknowledgement carrying an address and an AckCode. Parsing reads a
 * message-code byte, a three-byte address, and a length byte whose low four bits give how many
 * bytes to skip, then the ack byte. Formatting picks the message code from the ack value and
 * writes the same layout with a zero length byte.
 */
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Map27
{
    public class M27Result : Map27Message
    {
        private AckCode _ackCode;
        private Mpt1327Address _address;

        public AckCode AckCode { get { return _ackCode; } }
        public Mpt1327Address Address { get { return _address; } }

        internal M27Result(byte[] buffer, int max_len, int ix)
        {
            int ix_end = ix + max_len;
            // Five bytes cover the code, address and length byte; the ack byte is checked
            // separately after the skip.
            if (ix_end - ix < 5) throw new Map27Exception(Map27Error.Parsing, "Buffer too small");
            _msgCode = (Map27MsgCode)buffer[ix++];
            _address = Mpt1327Address.ParseFromMap27(buffer, ref ix);
            if (_address == null) throw new Map27Exception(Map27Error.Parsing, "Could not parse Mpt1327 address");
            // Only the low nibble counts, so at most 15 bytes are skipped; e.g. a length byte of
            // 0x02 puts the ack two bytes further on.
            int len = (int)(buffer[ix++] & 0x0F);
            ix += len;
            if (ix >= ix_end) throw new Map27Exception(Map27Error.Parsing, "Buffer too small");
            _ackCode = (AckCode)buffer[ix++];
        }
        public M27Result(Mpt1327Address address, AckCode ackCode)
        {
            _address = address;
            _ackCode = ackCode;
        }

        public override string Description()
        {
            return string.Format("Result: Address={0}, Code={1}", _address, _ackCode);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix_p)
        {
            int ix = ix_p;
            byte ack = (byte)_ackCode;

            // The message code is derived at format time and overrides any earlier value: 0 gives
            // AckPositive, 1–7 give AckQueueing (e.g. 3), and 8 or above gives AckNegative.
            if (ack == 0)
                _msgCode = Map27MsgCode.AckPositive;
            else if (ack < 8)
                _msgCode = Map27MsgCode.AckQueueing;
            else
                _msgCode = Map27MsgCode.AckNegative;


            buffer[ix++] = (byte)_msgCode;
            _address.FormatToMap27(buffer, ref ix);
            // A zero length byte means the parser reads the ack code right after it.
            buffer[ix++] = 0;
            buffer[ix++] = (byte)_ackCode;
            ix_p = ix;
        }

        public override string ToString()
        {
            return string.Format("Result Message: {0}, address={1}", _ackCode, _address);
        }
    }
}
