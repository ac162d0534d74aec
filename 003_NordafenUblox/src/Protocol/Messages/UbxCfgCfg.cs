/*
 * Carries three 32-bit configuration masks for clear, save and load, read and written as twelve
 * little-endian payload bytes in that order. The three static presets each set one mask to
 * CfgMask.All and leave the other two at zero. Every property access builds a new instance, so a
 * caller may change the result without affecting later calls.
 */
namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxCfgCfg : UbloxMessage
    {
        public UbxCfgCfg() : base(UBClassID.CFG_CFG) { }

        /// <summary>
        /// Clear all configuration.
        /// </summary>
        public static UbxCfgCfg ClearAll => new UbxCfgCfg()
        {
            ClearMask = CfgMask.All,
            SaveMask = 0,
            LoadMask = 0
        };

        /// <summary>
        /// Save all features to NVM
        /// </summary>
        public static UbxCfgCfg SaveAll => new UbxCfgCfg()
        {
            ClearMask = 0,
            SaveMask = CfgMask.All,
            LoadMask = 0
        };
        /// <summary>
        /// Loads every section, with the clear and save masks left at zero.
        /// </summary>
        public static UbxCfgCfg LoadAll => new UbxCfgCfg()
        {
            ClearMask = 0,
            SaveMask = 0,
            LoadMask = CfgMask.All
        };

        public CfgMask ClearMask { get; set; }
        public CfgMask SaveMask { get; set; }
        public CfgMask LoadMask { get;set; }

        /// <summary>
        /// The read order must match FormatPayload (clear, save, load), so a formatted message
        /// parses back to the same masks.
        /// </summary>
        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            ClearMask = (CfgMask)PayloadReader.ReadU32(buffer, ref ix);
            SaveMask = (CfgMask)(PayloadReader.ReadU32(buffer, ref ix));
            LoadMask = (CfgMask)(PayloadReader.ReadU32(buffer, ref ix));
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU32(buffer, ref ix, (uint)ClearMask);
            PayloadWriter.WriteU32(buffer, ref ix, (uint)SaveMask);
            PayloadWriter.WriteU32(buffer, ref ix, (uint)LoadMask);
        }
    }
}
