#nullable enable

namespace Nordafen.Ublox.Protocol.Messages
{
    /// <summary>
    /// A configuration item key number: identifies the item uniquely and indicates the configuration item's size.
    /// </summary>
    public class UbxCfgKey
    {
        public byte Size { get; set; }
        public byte Group { get; set; }
        public ushort ID { get; set; }

        public override string ToString() => $"{Group}/{ID} (0x{ToU32():X8}, size={Size})";

        /// <summary>
        /// Size is the 3-bit field at bits 28 to 30, Group bits 16 to 23, ID bits 0 to 15; bits 24
        /// to 27 and 31 are dropped. Example: 0x10110025 gives Size 1, Group 0x11, ID 0x25.
        /// </summary>
        public static UbxCfgKey FromU32(uint value)
        {
            return new()
            {
                Size = (byte)((value >> 28) & 0x7),
                Group = (byte)(value >> 16),
                ID = (ushort)(value & 0xFFFF),
            };
        }

        /// <summary>
        /// Rebuilds the key from its parts; any bits dropped in FromU32 come back as zero.
        /// </summary>
        public uint ToU32()
        {
            return (uint)((Size & 0x7) << 28 | (Group & 0xFF) << 16 | (ID & 0xFFFF));
        }
    }
}
