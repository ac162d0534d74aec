/*
 * Decodes and encodes the device's list of message rates for one transport and index. A fixed
 * eight-byte block carries the source, response code, entry count, transport and index. One
 * eight-byte record follows for each Entry, holding protocol, a flags byte, message id, configured
 * rate and effective rate. The count on the wire drives the parse loop, while FormatPayload
 * derives the count from Entries.Count.
 */
using System;
using System.Collections.Generic;

namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// Message Rate Response binary 0x0E
    /// </summary>
    public class MessageRateResponse : P1Message
    {
        public ConfigurationSource Source { get; set; }
        public ResponseCode ResponseCode { get; set; }
        public MessageRateTransport Transport { get; set; }
        public MessageRateResponse() : base(MessageType.MessageRateResponse) { }
        protected override string ChildDescription => $"Source={Source}, Response={ResponseCode}, Transport={Transport}, Index={Index}, Entries={Entries.Count}";

        public byte Index { get; set; }
        /// <summary>
        /// Starts empty, and ParsePayload appends rather than replaces. P1Message.Parse gets a new
        /// instance from CreateEmpty for this type, so each parse starts with an empty list.
        /// </summary>
        public List<Entry> Entries { get; set; } = new List<Entry>();
        protected override void ParsePayload(byte[] buffer)
        {
            var ix = 0;
            Source = (ConfigurationSource)Prs.U8(buffer, ref ix);
            ResponseCode = (ResponseCode)Prs.U8(buffer, ref ix);
            // The entry count is read before transport and index. The loop below consumes exactly
            // this many records; for example, n = 3 reads 24 bytes after the eight-byte block.
            var n = Prs.U16(buffer, ref ix);
            Transport = (MessageRateTransport)Prs.U8(buffer, ref ix);
            Index = Prs.U8(buffer, ref ix);
            Prs.Reserved(buffer, ref ix, 2);

            // Post-decrement runs the body n times, so with n = 0 no records are read.
            while (n-- > 0)
            {
                var entry = new Entry();
                entry.Protocol = (Protocol)Prs.U8(buffer, ref ix);
                // Only bit 0 of the flags byte is kept, and other bits are dropped. Format writes
                // back 1 or 0.
                entry.DiffersFromSaved = (Prs.U8(buffer, ref ix) & 0x1) > 0;
                entry.MessageId = (MessageId)Prs.U16(buffer, ref ix);
                entry.ConfiguredRate = (MessageRate)Prs.U8(buffer, ref ix);
                entry.EffectiveRate = (MessageRate)Prs.U8(buffer, ref ix);
                Prs.Reserved(buffer, ref ix, 2);
                Entries.Add(entry);
            }
        }
        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            Fmt.U8(buffer, ref ix, (byte)Source);
            Fmt.U8(buffer, ref ix, (byte)ResponseCode);
            // The count is cast to 16 bits to match the field width the parser reads.
            Fmt.U16(buffer, ref ix, (ushort)Entries.Count);
            Fmt.U8(buffer, ref ix, (byte)Transport);
            Fmt.U8(buffer, ref ix, Index);
            Fmt.Reserved(buffer, ref ix, 2);

            foreach (var entry in Entries)
            {
                Fmt.U8(buffer, ref ix, (byte)entry.Protocol);
                Fmt.U8(buffer, ref ix, entry.DiffersFromSaved ? (byte)1 : (byte)0);
                Fmt.U16(buffer, ref ix, (ushort)entry.MessageId);
                Fmt.U8(buffer, ref ix, (byte)entry.ConfiguredRate);
                Fmt.U8(buffer, ref ix, (byte)entry.EffectiveRate);
                Fmt.Reserved(buffer, ref ix, 2);
            }
        }

        /// <summary>
        /// One rate record. ToString prints the message id, then the configured and effective rates
        /// separated by a slash.
        /// </summary>
        public class Entry
        {
            public Protocol Protocol { get; set; }
            public bool DiffersFromSaved { get; set; }
            public MessageId MessageId { get; set; }
            public MessageRate ConfiguredRate { get; set; }
            public MessageRate EffectiveRate { get; set; }
            public override string ToString() => $"{MessageId} {ConfiguredRate}/{EffectiveRate}";
        }
    }
}
