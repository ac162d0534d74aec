#nullable enable

using System;
using System.Collections.Generic;
using UBcfgKey = Nordafen.Ublox.Protocol.Messages.UbxCfgKey;

namespace Nordafen.Ublox.Protocol.Messages
{

    /// <summary>
    /// Configuration items can be queried individually by using the 'Poll Request' (see use_get) or
    /// bulk-queried by sending a 'Poll Request' with an empty key list. The version field indicates the
    /// command version. Layer indicates from which layer the configuration items where read and can have
    /// only one of the following values: RAM (0), BBR (1) or Flash (2). If kLayerDefault is requested, the
    /// values actually used are from the first item found in the following layer order: RAM, BBR, Flash or
    /// default.
    /// 
    /// Note: If the lists mask is set, no bulk-query operation will be performed; only the list is queried.
    /// 
    /// Undefined items are flagged as defined: 0 (with a value of 'L' (0)). Unknown items not supported
    /// by the receiver firmware version but defined in the requesting firmware version are not answered. If
    /// the requested position is out of range, an empty version 0 message will be output.
    /// </summary>
    public class UbxCfgValGetResponse : UbloxMessage
    {
        public UbxCfgValGetResponse() : base(UBClassID.CFG_VALGET) { }

        // Version 0x00 of the message. If the poll response is splitted into multiple messages, only the first one will contain this field
        public byte MessageVersion { get; set; } = 1;
        public UbxCfgLayer Layer { get; set; }
        public ushort Position { get; set; } // If the response has been splitted into multiple messages, the position of this message in the total response
        public List<Tuple<UBcfgKey, ulong>> Values { get; set; } = new(); // key-value pairs; get all values from message depending on payload length.

        protected override void FormatPayload(byte[] buffer, ref int ix) => throw new System.NotSupportedException();

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            MessageVersion = PayloadReader.ReadU8(buffer, ref ix);
            Layer = (UbxCfgLayer)PayloadReader.ReadU8(buffer, ref ix);
            Position = PayloadReader.ReadU16(buffer, ref ix);

            // The test needs more than four bytes left, so a key is read only when at least one
            // value byte follows it.
            while (ix + 4 < buffer.Length)
            {
                var key = UBcfgKey.FromU32(PayloadReader.ReadU32(buffer, ref ix));
                // Key.Size selects the value width: 1 is one bit held in a byte, 2 one byte, 3 two
                // bytes, 4 four bytes, 5 eight bytes; other sizes throw and stop parsing.
                ulong value = key.Size switch
                {
                    1 => (ulong)(PayloadReader.ReadU8(buffer, ref ix) & 0x01), // 1-bit
                    2 => PayloadReader.ReadU8(buffer, ref ix), // 1-byte
                    3 => PayloadReader.ReadU16(buffer, ref ix), // 2-byte
                    4 => PayloadReader.ReadU32(buffer, ref ix), // 4-byte
                    5 => PayloadReader.ReadU64(buffer, ref ix), // 8-byte
                    _ => throw new Exception("invalid ubx cfg value size"),
                };
                // Keys stay in receive order and duplicates are kept; TryGetValue returns the
                // first match.
                Values.Add(new Tuple<UBcfgKey, ulong>(key, value));
            }
        }

        public ulong GetValue(uint key)
        {
            if (!TryGetValue(key, out var ret))
            {
                throw new Exception($"No value for key 0x{key:X8}.");
            }
            return ret;
        }

        /// <summary>
        /// Linear search over Values; value is 0 when the key is missing.
        /// </summary>
        public bool TryGetValue(uint key, out ulong value)
        {
            value = 0;
            foreach (var (cfgKey, cfgValue) in Values)
            {
                if (cfgKey.ToU32() == key)
                {
                    value = cfgValue;
                    return true;
                }
            }
            return false;
        }
    }
}
