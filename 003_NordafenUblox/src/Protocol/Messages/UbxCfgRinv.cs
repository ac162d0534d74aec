namespace Nordafen.Ublox.Protocol.Messages
{
    /// <summary>
    /// Sent by the receiver to communicate information stored in the flash information area. Should be polled
    /// (empty message without payload) to retrieve the flash information area data.
    /// 
    /// This can be used to determine the hardware and software level that is running on the receiver; it can
    /// also be used to confirm that the last firmware update was successful.
    /// </summary>
    public class UbxCfgRinv : UbloxMessage
    {
        public UbxCfgRinv() : base(UBClassID.CFG_RINV) { }

        public byte Flag { get; set; }
        public string? Data { get; set; }

        protected override string ChildDescription => "Value=" + Data;

        /// <summary>
        /// Everything after the flag byte up to the end of the buffer is taken as text, so a
        /// trailing checksum or padding in the buffer ends up in Data.
        /// </summary>
        protected override void FormatPayload(byte[] buffer, ref int ix) => throw new System.NotSupportedException();

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            Flag = PayloadReader.ReadU8(buffer, ref ix);
            // Encoding.Default depends on the host platform, so non-ASCII bytes may decode
            // differently between machines.
            Data = System.Text.Encoding.Default.GetString(PayloadReader.Bytes(buffer, ref ix, buffer.Length - ix));
        }
    }
}
