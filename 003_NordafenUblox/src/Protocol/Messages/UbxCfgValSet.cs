/*
 * Builds and reads CFG-VALSET messages. Each message has a header of version, layer flags and two
 * reserved bytes, followed by pairs of a key and a value whose width comes from the key's Size.
 * Add calls chain to collect pairs, and FormatPayload writes them in list order. ParsePayload
 * rebuilds the list from a received payload.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;

using UBcfgKey = Nordafen.Ublox.Protocol.Messages.UbxCfgKey;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxCfgValSet : UbloxMessage
    {
        /// <summary>
        /// The constructor argument is assigned after the RAM initializer on Layers, so the
        /// argument decides the layers.
        /// </summary>
        public UbxCfgValSet(UbxCfgLayerFlags layers = UbxCfgLayerFlags.RAM) : base(UBClassID.CFG_VALSET) { Layers = layers; }

        public byte MessageVersion { get; set; } // Version 0x00 of the message does not have a version field.
        public UbxCfgLayerFlags Layers { get; set; } = UbxCfgLayerFlags.RAM;

        #pragma warning disable CS8619
        public List<Tuple<UBcfgKey, ulong>> Values { get; set; } = new();
        #pragma warning restore CS8619

        protected override string ChildDescription => $"{Layers}, Keys=" + string.Join(",", Values.Select(x => x.Item1.ToU32().ToString("X8")));

        public UbxCfgValSet Add(UBcfgKey key, ulong value)
        {
            Values.Add(Tuple.Create(key, value));
            return this;
        }

        public UbxCfgValSet Add(uint key, ulong value)
        {
            return Add(UBcfgKey.FromU32(key), value);
        }

        public List<UbxCfgValSet> SplitIntoSingles()
        {
            // Each single message copies Layers but not MessageVersion, which starts at 0 in the
            // new instances.
            return Values.Select(x => new UbxCfgValSet(Layers).Add(x.Item1, x.Item2)).ToList();
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU8(buffer, ref ix, MessageVersion);
            PayloadWriter.WriteU8(buffer, ref ix, (byte)Layers);
            PayloadWriter.Reserved(buffer, ref ix, 2);

            foreach (var (key, value) in Values)
            {
                PayloadWriter.WriteU32(buffer, ref ix, key.ToU32());

                var v = value;
                // Size is bits 28 to 30 of the key, as split by UbxCfgKey.FromU32. Sizes 1 to 5
                // select one bit (sent as a byte), then 1, 2, 4 or 8 bytes. Wider values are cut
                // to fit, so 0x12345 with size 3 is sent as 0x2345.
                switch (key.Size)
                {
                    case 1:
                        // Only the low bit is kept, so a value of 6 is written as 0.
                        PayloadWriter.WriteU8(buffer, ref ix, (byte)(v & 0x01)); // 1-bit
                        break;
                    case 2:
                        PayloadWriter.WriteU8(buffer, ref ix, (byte)v); // 1-byte
                        break;
                    case 3:
                        PayloadWriter.WriteU16(buffer, ref ix, (ushort)v); // 2-byte
                        break;
                    case 4:
                        PayloadWriter.WriteU32(buffer, ref ix, (uint)v); // 4-byte
                        break;
                    case 5:
                        PayloadWriter.WriteU64(buffer, ref ix, v); // 8-byte
                        break;
                    // Sizes 0, 6 and 7 stop formatting with an exception, after earlier pairs have
                    // already been written into buffer.
                    default: throw new Exception("invalid ubx cfg value size");
                }
            }
        }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            MessageVersion = PayloadReader.ReadU8(buffer, ref ix);
            Layers = (UbxCfgLayerFlags)PayloadReader.ReadU8(buffer, ref ix);
            PayloadReader.Reserved(buffer, ref ix, 2);

            // Loops while at least five bytes remain before the end of buffer, enough for a key
            // and one value byte.
            while (ix + 4 < buffer.Length)
            {
                var key = UBcfgKey.FromU32(PayloadReader.ReadU32(buffer, ref ix));
                ulong value = key.Size switch
                {
                    1 => (ulong)(PayloadReader.ReadU8(buffer, ref ix) & 0x01), // 1-bit
                    2 => PayloadReader.ReadU8(buffer, ref ix), // 1-byte
                    3 => PayloadReader.ReadU16(buffer, ref ix), // 2-byte
                    4 => PayloadReader.ReadU32(buffer, ref ix), // 4-byte
                    5 => PayloadReader.ReadU64(buffer, ref ix), // 8-byte
                    _ => throw new Exception("invalid ubx cfg value size"),
                };
                // Pairs are appended, so any values already in the list stay ahead of the parsed
                // ones.
                Values.Add(new Tuple<UBcfgKey, ulong>(key, value));
            }
        }
    }
}
