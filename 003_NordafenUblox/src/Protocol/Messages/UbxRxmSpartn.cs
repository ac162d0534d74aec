/*
 * Reads an RXM-SPARTN status message, eight bytes in all. These are a version byte, a value taken
 * from bits of the second byte with PayloadReader.ConvertBitsToInt, a 16-bit subtype, two reserved
 * bytes and a 16-bit message type. Encoding is not supported, and FormatPayload throws.
 */
using System;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxRxmSpartn : UbloxMessage
    {
        public byte Version { get; set; }
        public int MessageUsed { get; set; }
        public int Subtype { get; set; }
        public int MessageType { get; set; }

        public UbxRxmSpartn()
            : base(UBClassID.RXM_SPARTN)
        {
        }
        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            throw new NotImplementedException();
        }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            Version = PayloadReader.ReadU8(buffer, ref ix);
            MessageUsed = PayloadReader.ConvertBitsToInt(PayloadReader.ReadU8(buffer, ref ix), 1, 2);
            Subtype = PayloadReader.ReadU16(buffer, ref ix);
            PayloadReader.Reserved(buffer, ref ix, 2);
            MessageType = PayloadReader.ReadU16(buffer, ref ix);
        }
    }
}
