using System;

using Nordafen.Common.ParseFormat;
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Map27
{
    /// <summary>
    /// Parse-only MAP27 numbering range message: individual and group base and highest numbers.
    /// </summary>
    public class M27NumberingInformation : Map27Message
    {
        private Mpt1327Address _address;

        private bool _indIs3Digit;
        private ushort _indBase;
        private ushort _indHighest;

        private bool _groupIs3Digit;
        private ushort _groupBase;
        private ushort _groupHighest;


        public Mpt1327Address Address
        {
            get { return _address; }
        }

        internal M27NumberingInformation(byte[] buffer, int max_len, int ix)
        {
            // 13 bytes are required before any field is read.
            if (max_len < 13) { throw new Map27Exception(Map27Error.Parsing, "Buffer too small"); }

            // The format of this goofy message is as follows.
            //
            // <loc>~l01E:<IND base><IND highest><Group base><Group highest> <CCITT FCS>
            //
            // Both groups and individuals can be 3 or 4 digit.  If the 4th digit is 0x5 a 3
            // digit address is used.  There is no mechanism currently to have non standard
            // address sizes.
            _msgCode = (Map27MsgCode)buffer[ix++];

            // A null address is not checked here. The ranges below are read from ix regardless.
            _address = Mpt1327Address.ParseFromMap27(buffer, ref ix);

            ushort temp = NetworkBitConverter.ToUInt16(buffer, ix);

            // The top bit flags 3-digit numbering and the low 15 bits are the base, e.g. 0x8123
            // gives 3-digit with base 0x123.
            _indIs3Digit = ((temp & 0x8000) > 0) ? true : false;
            _indBase = (ushort)(temp & 0x7fff);

            _indHighest = NetworkBitConverter.ToUInt16(buffer, (ix + 2));

            temp = NetworkBitConverter.ToUInt16(buffer, (ix + 4));

            _groupIs3Digit = ((temp & 0x8000) > 0) ? true : false;
            _groupBase = (ushort)(temp & 0x7fff);

            _groupHighest = NetworkBitConverter.ToUInt16(buffer, (ix + 6));
        }

        public override string Description()
        {
            return String.Format("Numbering Information: Address={0}", _address);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix_p)
        {
            // Formatting always throws; this message is receive-only.
            throw new Map27Exception(Map27Error.Formatting, "This message type cannot be formatted.");
        }
    }
}
