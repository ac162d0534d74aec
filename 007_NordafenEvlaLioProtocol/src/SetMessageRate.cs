/*
 * Asks the device to set the output rate of one message on a given transport and index. The
 * payload is twelve bytes: transport, index, two reserved bytes, protocol, options, a 16-bit
 * message id, the rate and three reserved bytes.
 */
using System;

namespace Nordafen.EvlaLio.Protocol
{
    public class SetMessageRate : P1Message
    {
        public MessageRateTransport Transport { get; set; }
        public byte Index { get; set; }
        public Protocol Protocol { get; set; }
        public SetMessageRateOptions Options { get; set; }
        public MessageId MessageId { get; set; }
        public MessageRate Rate { get; set; }

        public SetMessageRate() : base(MessageType.SetMessageRate) { }

        protected override string ChildDescription => $"Transport={Transport}, Index={Index}, Protocol={Protocol}, Options={Options}, MessageId={MessageId}, Rate={Rate}";

        protected override void ParsePayload(byte[] buffer)
        {
            var ix = 0;
            Transport = (MessageRateTransport)Prs.U8(buffer, ref ix);
            Index = Prs.U8(buffer, ref ix);
            Prs.Reserved(buffer, ref ix, 2);
            Protocol = (Protocol)Prs.U8(buffer, ref ix);
            Options = (SetMessageRateOptions)Prs.U8(buffer, ref ix);
            MessageId = (MessageId)Prs.U16(buffer, ref ix);
            // Parsing stops after the rate byte. The three trailing reserved bytes are not read.
            Rate = (MessageRate)Prs.U8(buffer, ref ix);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            Fmt.U8(buffer, ref ix, (byte)Transport);
            Fmt.U8(buffer, ref ix, Index);
            Fmt.Reserved(buffer, ref ix, 2);
            Fmt.U8(buffer, ref ix, (byte)Protocol);
            Fmt.U8(buffer, ref ix, (byte)Options);
            Fmt.U16(buffer, ref ix, (ushort)MessageId);
            Fmt.U8(buffer, ref ix, (byte)Rate);
            // The trailing padding brings the payload to 12 bytes (8 fixed bytes + 1 rate byte + 3
            // reserved).
            Fmt.Reserved(buffer, ref ix, 3);
        }

        /// <summary>
        /// Builds an NMEA rate request aimed at MessageRateTransport.CurrentInterface with index 0
        /// and no options. Only the message id and rate vary.
        /// </summary>
        public static SetMessageRate CreateNmea(MessageId messageId, MessageRate rate)
        {
            return new SetMessageRate
            {
                Transport = MessageRateTransport.CurrentInterface,
                Index = 0,
                Protocol = Protocol.NMEA,
                Options = SetMessageRateOptions.None,
                MessageId = messageId,
                Rate = rate
            };
        }
    }
}
