/*
 * Maps the eight-byte CFG-SBAS payload: four single-byte fields followed by the 32-bit ScanMode1,
 * read and written in the same order.
 */
using System;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxCfgSbas : UbloxMessage
    {
        public UbxCfgSbas() : base(UBClassID.CFG_SBAS) { }

        public byte Mode { get; set; } = 1;
        /// <summary>
        /// Range | DiffCorr is sent as 0x03.
        /// </summary>
        public Usage Usages { get; set; } = Usage.Range | Usage.DiffCorr;
        public byte MaxSbas { get; set; } = 3;
        public byte ScanMode2 { get; set; }
        public uint ScanMode1 { get; set; } = 0x7A389;

        [Flags]
        public enum Usage : byte
        {
            Range = 1,
            DiffCorr = 1 << 1,
            Integrity = 1 << 2,
        }


        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            Mode = PayloadReader.ReadU8(buffer, ref ix);
            Usages = (Usage)PayloadReader.ReadU8(buffer, ref ix);
            MaxSbas = PayloadReader.ReadU8(buffer, ref ix);
            // ScanMode2 comes before ScanMode1 in the payload even though it is declared after it.
            // Reads and writes follow the payload order, not the property order.
            ScanMode2 = PayloadReader.ReadU8(buffer, ref ix);
            ScanMode1 = PayloadReader.ReadU32(buffer, ref ix);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU8(buffer, ref ix, Mode);
            PayloadWriter.WriteU8(buffer, ref ix, (byte)Usages);
            PayloadWriter.WriteU8(buffer, ref ix, MaxSbas);
            PayloadWriter.WriteU8(buffer, ref ix, ScanMode2);
            PayloadWriter.WriteU32(buffer, ref ix, ScanMode1);
        }
    }
}
