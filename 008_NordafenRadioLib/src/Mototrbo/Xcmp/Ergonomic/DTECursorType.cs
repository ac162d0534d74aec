/*
 * Byte-backed cursor kinds coded 0 to 2; Default is 0.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public enum DTECursorType : byte
    {
        Default = 0x00,
        Block = 0x01,
        Line = 0x02
    }

}
