/*
 * Reads a SEC-UNIQID reply of nine bytes: a version byte, three reserved bytes and five bytes of
 * chip ID. MessageVersion is 1 and UniqueId is null until a payload is parsed, and FormatPayload
 * throws.
 */
using System;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxSecUniqid : UbloxMessage
    {
        public byte MessageVersion { get; set; } = 1;

        public UbxSecUniqid()
            : base(UBClassID.SEC_UNIQID)
        {

        }

        /// <summary>
        /// 40-bit unique chip ID
        /// </summary>
        public byte[] UniqueId { get; set; }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            MessageVersion = PayloadReader.ReadU8(buffer, ref ix);
            PayloadReader.Reserved(buffer, ref ix, 3);
            UniqueId = PayloadReader.Bytes(buffer, ref ix, 5);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            throw new NotImplementedException();
        }
    }
}
