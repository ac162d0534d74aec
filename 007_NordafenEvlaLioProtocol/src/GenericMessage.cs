namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// Generic message type - If we haven't explicitly implemented it, use this to cover the payload
    /// </summary>
    public class GenericMessage : P1Message
    {
        public byte[] Payload { get; set; }
        
        public GenericMessage(MessageType messageType) : base(messageType) { }

        /// <summary>
        /// The payload bytes are kept as given, with no copy made.
        /// </summary>
        protected override void ParsePayload(byte[] payloadBytes)
        {
            Payload = payloadBytes;
        }
        /// <summary>
        /// Writes the payload back unchanged, so unknown types round-trip.
        /// </summary>
        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            Fmt.Bytes(buffer, ref ix, Payload);
        }
    }
}
