/*
 * Maps the three 16-bit CFG-RATE fields, six bytes in all, in the same order for parsing and
 * formatting. The defaults are 1000, 1 and 1.
 */
namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxCfgRate : UbloxMessage
    {
        public UbxCfgRate() : base(UBClassID.CFG_RATE) { }

        public ushort NmeaRate { get; set; } = 1_000;
        public ushort NavRate { get; set; } = 1;
        public ushort TimeRef { get; set; } = 1;

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            // The order here must match FormatPayload, since both move ix forward two bytes per
            // field.
            NmeaRate = PayloadReader.ReadU16(buffer, ref ix);
            NavRate = PayloadReader.ReadU16(buffer, ref ix);
            TimeRef = PayloadReader.ReadU16(buffer, ref ix);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU16(buffer, ref ix, NmeaRate);
            PayloadWriter.WriteU16(buffer, ref ix, NavRate);
            PayloadWriter.WriteU16(buffer, ref ix, TimeRef);
        }
    }
}
