/*
 * Byte-backed alignment codes; the values 0x04 and 0x05 have no member.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public enum DTEAlignment : byte
    {
        Left = 0x00,
        Right = 0x01,
        Center = 0x02,
        Full = 0x03,
        AutoScrolling = 0x06
    }

}
