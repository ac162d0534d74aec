/*
 * Turns platform enum values into display text: a readable name and a model designation. Both
 * switches return "unknown" for any value they do not list.
 */
namespace Nordafen.SpriteLib.Protocol
{
    /// <summary>
    /// Extents existing Platform enumeration to include short and branded names.
    /// </summary>
    public static class SpriteEnumerations
    {
        /// <summary>
        /// Name shown to users for each platform; TagNode maps to the generic "Node".
        /// </summary>
        public static string PlatformName(SpritePlatform platform)
        {
            switch (platform)
            {
                case SpritePlatform.Gob: return "Option Board";
                case SpritePlatform.TaitMpt: return "Tait MPT";
                case SpritePlatform.Nexedge: return "Nexedge";
                case SpritePlatform.NonIp: return "Mototrbo HW";
                case SpritePlatform.TaitMptAntenna: return "Tait MPT Antenna";
                case SpritePlatform.NexedgeAntenna: return "Nexedge Antenna";
                case SpritePlatform.TagNode: return "Node";
                default: return "unknown";
            }
        }

        /// <summary>
        /// Model designation; the two antenna platforms share one model and differ only by the
        /// bracketed suffix.
        /// </summary>
        public static string PlatformModel(SpritePlatform platform)
        {
            switch (platform)
            {
                case SpritePlatform.Gob: return "TW25X";
                case SpritePlatform.TaitMpt: return "TW201";
                case SpritePlatform.Nexedge: return "TW202";
                case SpritePlatform.NonIp: return "TW200";
                case SpritePlatform.TaitMptAntenna: return "TW5300 (MPT)";
                case SpritePlatform.NexedgeAntenna: return "TW5300 (Nexegde)";
                case SpritePlatform.TagNode: return "Node";
                default: return "unknown";
            }
        }
    }
}
