/*
 * Two messages share the CFG_MSG class. UbxCfgMsgQuery formats only the class and ID bytes of a
 * target message, while UbxCfgMsg reads or writes that pair plus an enable byte. Both split the
 * 16-bit UBClassID into a high byte for the class and a low byte for the message ID.
 */
namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxCfgMsgQuery : UbloxMessage
    {
        public UbxCfgMsgQuery() : base(UBClassID.CFG_MSG) { }

        public UBClassID MsgClassID { get; set; }

        protected override void ParsePayload(byte[] buffer, ref int ix) => throw new System.NotSupportedException();

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            // For a target value of 0x0107 this writes 0x01 and then 0x07.
            PayloadWriter.WriteU8(buffer, ref ix,(byte)((ushort)MsgClassID >> 8));
            PayloadWriter.WriteU8(buffer, ref ix, (byte)(ushort)MsgClassID);
        }
    }

    public class UbxCfgMsg : UbloxMessage
    {
        public UbxCfgMsg() : base(UBClassID.CFG_MSG) { }

        public UBClassID MsgClassID { get; set; }
        public bool Enabled { get; set; }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            byte classID = PayloadReader.ReadU8(buffer, ref ix);
            byte messageID = PayloadReader.ReadU8(buffer, ref ix);
            // Rebuilds the 16-bit value with the class in the high byte, so class 0x01 and ID 0x07
            // give 0x0107.
            MsgClassID = (UBClassID)((classID << 8) + messageID);
             
            // For an eight-byte payload, one byte after the pair is skipped and Enabled comes from
            // the fourth byte; for any other length it comes from the third.
            if (buffer.Length == 8)
            {
                ix++; // skip it - we don't use the I2C, something else, rate
            }

            Enabled = PayloadReader.ReadU8(buffer, ref ix) > 0;
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU8(buffer, ref ix, (byte)((ushort)MsgClassID >> 8)); // the > 8 part of the cast is super important
            PayloadWriter.WriteU8(buffer, ref ix, (byte)(ushort)MsgClassID);
            // Enabled is written as 1 or 0, and any nonzero byte parses back as true.
            PayloadWriter.WriteU8(buffer, ref ix, (byte)(Enabled ? 1 : 0));
        }
    }
}
