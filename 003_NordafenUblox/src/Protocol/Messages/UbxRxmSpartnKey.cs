/*
 * Reads an RXM-SPARTNKEY message, which lists all key headers first and all key bytes after them.
 * ParsePayload therefore makes two passes. The first reads each eight-byte header and sizes
 * KeyInfo.Data from its length byte, and the second fills each Data in the same order from the
 * bytes after the last header. FormatPayload throws.
 */
using System;
using System.Collections.Generic;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxRxmSpartnKey : UbloxMessage
    {
        public class KeyInfo
        {
            public ushort ValidFromWeek { get; set; }
            public uint ValidFromTime { get; set; }
            public byte[] Data { get; set; } = new byte[0];
        }



        public UbxRxmSpartnKey() : base(UBClassID.RXM_SPARTNKEY)
        {
        }

        public byte Version { get; set; }
        public List<KeyInfo> Keys { get; set; } = new List<KeyInfo>();


        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            throw new NotImplementedException();
        }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            Version = PayloadReader.ReadU8(buffer, ref ix);
            int n = PayloadReader.ReadU8(buffer, ref ix);
            PayloadReader.Reserved(buffer, ref ix, 2);
            while (n-- > 0)
            {
                PayloadReader.Reserved(buffer, ref ix, 1);
                var k = new KeyInfo();
                var keyLength = PayloadReader.ReadU8(buffer, ref ix);
                // The new array only records the length here. The second loop replaces it with the
                // actual bytes.
                k.Data = new byte[keyLength];
                k.ValidFromWeek = PayloadReader.ReadU16(buffer, ref ix);
                k.ValidFromTime = PayloadReader.ReadU32(buffer, ref ix);
                Keys.Add(k);
            }
            // Example with two keys of 16 and 32 bytes: the headers end at offset 4 + 2 × 8 = 20,
            // the first key's bytes are 20–35 and the second's are 36–67. A zero-length key reads
            // nothing and keeps its empty array.
            foreach (var key in Keys)
            {
                if (key.Data.Length > 0)
                    key.Data = PayloadReader.Bytes(buffer, ref ix, key.Data.Length);
            }
        }
    }
}
