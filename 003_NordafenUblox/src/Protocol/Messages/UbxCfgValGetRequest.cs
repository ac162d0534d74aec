#nullable enable

using System.Collections.Generic;
using System.Linq;
using UBcfgKey = Nordafen.Ublox.Protocol.Messages.UbxCfgKey;

namespace Nordafen.Ublox.Protocol.Messages
{
    /// <summary>
    /// Configuration items can be queried individually by using the 'Poll Request' (see use) or
    /// bulk-queried by sending 'Poll Request' with an empty key list. As with 'Set' commands the version
    /// field indicated the command version. An empty 'keys[]' field indicates that all items shall be output.
    /// Layer indicates from which layer the configuration should be queried and can have only one of the
    /// following values: RAM (0), BBR (1) or Flash (2).
    /// 
    /// The receiver responses to the 'Get' command indicate from which layer the value was read.
    /// 
    /// Undefined items are flagged as defined: 0 (with a value of 'L' (0)). Unknown items not supported
    /// by the receiver firmware version but defined in the requesting firmware version are not answered.
    /// </summary>
    public class UbxCfgValGetRequest : UbloxMessage
    {
        /// <summary>
        /// Layer defaults to RAM; exactly one layer value is sent because Layer is a single enum,
        /// not flags.
        /// </summary>
        public UbxCfgValGetRequest(UbxCfgLayer layer = UbxCfgLayer.RAM) : base(UBClassID.CFG_VALGET) { Layer = layer; }

        public byte MessageVersion { get; } // Version 0x00 of the message does not have a version field.
        public UbxCfgLayer Layer { get; set; }
        public List<UbxCfgKey> Keys { get; set; } = new();

        protected override string ChildDescription => "Keys=" + string.Join(",", Keys.Select(x => x.ToU32().ToString("X8")));

        public UbxCfgValGetRequest Add(UbxCfgKey key)
        {
            Keys.Add(key);
            return this;
        }

        public UbxCfgValGetRequest Add(uint key)
        {
            return Add(UbxCfgKey.FromU32(key));
        }

        protected override void ParsePayload(byte[] buffer, ref int ix) => throw new System.NotSupportedException();

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU8(buffer, ref ix, MessageVersion);
            PayloadWriter.WriteU8(buffer, ref ix, (byte)Layer);
            PayloadWriter.Reserved(buffer, ref ix, 2);

            // An empty Keys list writes only the four header bytes, which asks for all items.
            foreach (var key in Keys)
            {
                PayloadWriter.WriteU32(buffer, ref ix, key.ToU32());
            }
        }

        /// <summary>
        /// Produces one request per key in the same layer, e.g. three keys become three one-key
        /// requests; with no keys it returns an empty list.
        /// </summary>
        public List<UbxCfgValGetRequest> SplitIntoSingles()
        {
            return Keys.Select(x => new UbxCfgValGetRequest(Layer).Add(x)).ToList();
        }
    }
}
