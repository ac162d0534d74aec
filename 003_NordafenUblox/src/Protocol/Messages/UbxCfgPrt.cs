/*
 * Defines two messages that share the CFG-PRT class id. One is a one-byte poll that names a port;
 * the other is the full 20-byte port configuration. Each reads and writes its fields in the same
 * order on parse and on format.
 */
namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxCfgPrtQuery : UbloxMessage
    {
        public UbxCfgPrtQuery() : base(UBClassID.CFG_PRT) { }

        /// <summary>
        /// Defaults to 1, the same value as UbxCfgPrt.UART1_ID.
        /// </summary>
        public byte PortID { get; set; } = 1;

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            PortID = PayloadReader.ReadU8(buffer, ref ix);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU8(buffer, ref ix, PortID);
        }
    }

    public class UbxCfgPrt : UbloxMessage
    {
        public UbxCfgPrt() : base(UBClassID.CFG_PRT) { }

        public const int UART1_ID = 1;

        public byte PortID { get; set; } = 1;
        public ushort TxReady { get; set; }
        public uint Mode { get; set; } = 0x8C0; // 8N1
        public uint BaudRate { get; set; } = 57_600;
        public ushort InProtoMask { get; set; } = 0x7;
        public ushort OutProtoMask { get; set; } = 0x3;
        public ushort Flags { get; set; }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            PortID = PayloadReader.ReadU8(buffer, ref ix);
            // Skips the reserved byte after PortID so that TxReady starts at offset 2.
            ix += 1; // reserved
            TxReady = PayloadReader.ReadU16(buffer, ref ix);
            Mode = PayloadReader.ReadU32(buffer, ref ix);
            BaudRate = PayloadReader.ReadU32(buffer, ref ix);
            InProtoMask = PayloadReader.ReadU16(buffer, ref ix);
            OutProtoMask = PayloadReader.ReadU16(buffer, ref ix);
            // Parsing ends at Flags, two bytes short of the 20 that FormatPayload writes.
            Flags = PayloadReader.ReadU16(buffer, ref ix);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU8(buffer, ref ix, PortID);
            PayloadWriter.Reserved(buffer, ref ix, 1);
            PayloadWriter.WriteU16(buffer, ref ix, TxReady);
            PayloadWriter.WriteU32(buffer, ref ix, Mode);
            PayloadWriter.WriteU32(buffer, ref ix, BaudRate);
            PayloadWriter.WriteU16(buffer, ref ix, InProtoMask);
            PayloadWriter.WriteU16(buffer, ref ix, OutProtoMask);
            PayloadWriter.WriteU16(buffer, ref ix, Flags);
            PayloadWriter.Reserved(buffer, ref ix, 2);
        }
    }
}
