/*
 * Decodes RXM-PMP messages in two layouts, chosen by the first payload byte: version 0 with a
 * fixed-size data block and version 1 with a length-prefixed one. Both layouts fill the same
 * header fields and skip the data bytes, so only the metadata is kept. ToString appends FecBits
 * and Ebno, and FormatPayload throws, so this message can only be read.
 */
using System;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxRxmPmp : UbloxMessage
    {
        public UbxRxmPmp()
            : base(UBClassID.RXM_PMP)
        {
        }

        public byte Version { get; set; }
        public uint TimeTag { get; set; }
        public uint UniqueWord1 { get; set; }
        public uint UniqueWord2 { get; set; }
        public ushort ServiceIdentifier { get; set; }
        public byte UniqueWordBitErrors { get; set; }
        public ushort FecBits { get; set; }
        public double Ebno { get; set; }

        public override string ToString()
        {
            return base.ToString() + string.Format(" {0}, {1:F3}", FecBits, Ebno);
        }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            Version = PayloadReader.ReadU8(buffer, ref ix);
            if (Version == 0)
            {
                // In version 0, three bytes after the version are skipped, so TimeTag starts at
                // offset 4.
                ix += 3;
                TimeTag = PayloadReader.ReadU32(buffer, ref ix);
                UniqueWord1 = PayloadReader.ReadU32(buffer, ref ix);
                UniqueWord2 = PayloadReader.ReadU32(buffer, ref ix);
                ServiceIdentifier = PayloadReader.ReadU16(buffer, ref ix);
                ix += 1;
                UniqueWordBitErrors = PayloadReader.ReadU8(buffer, ref ix);
                // Skips a fixed 504-byte block. FecBits then sits at offset 524 and Ebno at 526,
                // so a version 0 payload takes 527 bytes.
                ix += 504;
                FecBits = PayloadReader.ReadU16(buffer, ref ix);
                // The raw value is in eighths, so 20 gives 2.5.
                Ebno = PayloadReader.ReadU8(buffer, ref ix) / 8.0;
            }
            else if (Version == 1)
            {
                ix += 1;
                // Version 1 gives the data length up front, but the data is skipped only after the
                // fixed fields. It starts at offset 24, so the whole payload takes 24 +
                // payloadSize bytes.
                int payloadSize = PayloadReader.ReadU16(buffer, ref ix);
                TimeTag = PayloadReader.ReadU32(buffer, ref ix);
                UniqueWord1 = PayloadReader.ReadU32(buffer, ref ix);
                UniqueWord2 = PayloadReader.ReadU32(buffer, ref ix);
                ServiceIdentifier = PayloadReader.ReadU16(buffer, ref ix);
                ix += 1;
                UniqueWordBitErrors = PayloadReader.ReadU8(buffer, ref ix);
                FecBits = PayloadReader.ReadU16(buffer, ref ix);
                Ebno = PayloadReader.ReadU8(buffer, ref ix) / 8.0;
                ix += 1;
                ix += payloadSize;
            }
            else
            {
                // Any other version throws rather than reading an unknown layout.
                throw new NotImplementedException("Unhandled message version: " + Version);
            }
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            throw new NotImplementedException();
        }
    }
}
