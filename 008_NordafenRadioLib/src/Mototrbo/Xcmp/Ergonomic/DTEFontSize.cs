/*
 * Byte-backed font sizes coded 0 to 2; Small is the default.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public enum DTEFontSize : byte
    {
        Small = 0x00,
        Medium = 0x01,
        Large = 0x02
    }

}
