namespace Nordafen.Ublox.Protocol
{
    /// <summary>
    /// Status of an incoming correction message. It is receive-only.
    /// </summary>
    public class UbxRxmRtcm : UbloxMessage
    {
        /// <summary>
        /// 0x02 for this version
        /// </summary>
        public byte Version { get; set; }

        /// <summary>
        /// Crc Check
        /// </summary>
        public bool CrcCheck { get; set; }

        /// <summary>
        /// Type of corrections used or applied by the receiver
        /// </summary>
        public int MessageUsed { get; set; }

        /// <summary>
        /// Message subtype, i.e. 1001 for RTCM 1001
        /// </summary>
        public int Subtype { get; set; }

        /// <summary>
        /// Stationary ID of RTCM Source
        /// </summary>
        public int RefStation { get; set; }

        /// <summary>
        /// RTCM Message type
        /// </summary>
        public int MessageType { get; set; }

        public UbxRxmRtcm() : base(UBClassID.RXM_RTCM) { }


        protected override void FormatPayload(byte[] buffer, ref int ix) => throw new System.NotSupportedException();


        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            Version = PayloadReader.ReadU8(buffer, ref ix);
            var flags = PayloadReader.ReadU8(buffer, ref ix);
            // Bit 0 holds the CRC result. Bits 1 and 2 hold the usage state, with values 0 to 3.
            CrcCheck = PayloadReader.ConvertBitsToInt(flags, position: 0, numberOfBits: 1) == 1;
            MessageUsed = PayloadReader.ConvertBitsToInt(flags, position: 1, numberOfBits: 2);

            Subtype = PayloadReader.ReadU16(buffer, ref ix);
            RefStation = PayloadReader.ReadU16(buffer, ref ix);
            MessageType = PayloadReader.ReadU16(buffer, ref ix);
        }
    }
}
