/*
 * Byte-backed display regions 0 to 6, where Overlay is 0 and Line1 is 1.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public enum DisplayRegion : byte
    {
        Overlay = 0x00,
        Line1 = 0x01,
        Line2 = 0x02,
        Region3 = 0x03,
        Region4 = 0x04,
        Region5 = 0x05,
        Region6 = 0x06
    }
}
