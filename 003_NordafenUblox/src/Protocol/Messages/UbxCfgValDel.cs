/*
 * Builds a CFG-VALDEL request: a version byte, the layer flags byte, two reserved bytes, then each
 * key as four bytes. Three keys give 4 + 12 = 16 bytes. MessageVersion has no setter and is never
 * assigned, so it is always 0. Parsing throws.
 */
#nullable enable

using System;
using System.Collections.Generic;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxCfgValDel : UbloxMessage
    {
        public UbxCfgValDel() : base(UBClassID.CFG_VALDEL) { }

        public byte MessageVersion { get; } // Version 0x00 of the message does not have a version field.
        public UbxCfgLayerFlags Layers { get; set; } // At least one bit shall be set.
        public List<UbxCfgKey> Keys { get; set; } = new();

        protected override void ParsePayload(byte[] buffer, ref int ix) => throw new System.NotSupportedException();

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU8(buffer, ref ix, MessageVersion);
            PayloadWriter.WriteU8(buffer, ref ix, (byte)Layers);
            PayloadWriter.Reserved(buffer, ref ix, 2);

            foreach (var key in Keys)
            {
                PayloadWriter.WriteU32(buffer, ref ix, key.ToU32());
            }
        }
    }
}
