/*
 * Represents a query for the output rate of one message, identified by transport, index, protocol,
 * configuration source and message id. ParsePayload and FormatPayload walk the same eight-byte
 * layout in the same order: transport, index, two reserved bytes, protocol, source and a 16-bit
 * message id.
 */
using System;

namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// get message rate request - Binary Message #0x0D
    /// </summary>
    public class GetMessageRate : P1Message
    {
        public MessageRateTransport Transport { get; set; }
        public byte Index { get; set; }
        public Protocol Protocol { get; set; }
        public ConfigurationSource Source { get; set; }
        public MessageId MessageId { get; set; }

        public GetMessageRate() : base(MessageType.GetMessageRate) { }

        protected override string ChildDescription => $"Transport={Transport}, Index={Index}, Protocol={Protocol}, Source={Source}, MessageId={MessageId}";

        protected override void ParsePayload(byte[] buffer)
        {
            var ix = 0;
            Transport = (MessageRateTransport)Prs.U8(buffer, ref ix);
            Index = Prs.U8(buffer, ref ix);
            // Both directions skip or write these two reserved bytes, which keeps protocol at
            // payload offset 4, source at 5 and the message id at 6 to 7.
            Prs.Reserved(buffer, ref ix, 2);
            Protocol = (Protocol)Prs.U8(buffer, ref ix);
            Source = (ConfigurationSource)Prs.U8(buffer, ref ix);
            MessageId = (MessageId)Prs.U16(buffer, ref ix);
        }
        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            Fmt.U8(buffer, ref ix, (byte)Transport);
            Fmt.U8(buffer, ref ix, Index);
            Fmt.Reserved(buffer, ref ix, 2);
            Fmt.U8(buffer, ref ix, (byte)Protocol);
            Fmt.U8(buffer, ref ix, (byte)Source);
            Fmt.U16(buffer, ref ix, (ushort)MessageId);
        }
    }
}
