/*
 * Holds a class ID and raw payload bytes for messages without a dedicated type; formatting copies
 * the bytes verbatim, while parsing is unsupported and throws.
 */
using System;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxGeneric: UbloxMessage
    {
        public byte[] Payload { get; set; } = new byte[0];

        public UbxGeneric(UBClassID classID, byte[] payload = null) : base(classID)
        {
            // Null becomes an empty array, so formatting then writes nothing.
            Payload = payload ?? new byte[0];
        }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            throw new NotImplementedException();
        }
        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            foreach (var b in Payload)
            {
                buffer[ix++] = b;
            }
        }
    }
}
