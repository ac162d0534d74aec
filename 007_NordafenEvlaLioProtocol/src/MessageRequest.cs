namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// Message request - asks the device to send a message of the given type
    /// </summary>
    public class MessageRequest : P1Message
    {
        public MessageType MessageTypeRequest { get; set; }

        public MessageRequest() : base(MessageType.MessageRequest) { }

        /// <summary>
        /// Only the two-byte type is read; the trailing reserved bytes are ignored.
        /// </summary>
        protected override void ParsePayload(byte[] payloadBytes)
        {
            var ix = 0;
            MessageTypeRequest = (MessageType)Prs.U16(payloadBytes, ref ix);
        }

        /// <summary>
        /// Payload is 4 bytes: the requested type and two pad bytes.
        /// </summary>
        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            Fmt.U16(buffer, ref ix, (ushort)MessageTypeRequest);
            Fmt.Reserved(buffer, ref ix, 2);
        }
    }
}
