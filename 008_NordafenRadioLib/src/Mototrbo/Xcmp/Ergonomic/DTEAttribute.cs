/*
 * Sparse byte-backed text attributes; Normal (0x00) and Normal2 (0x16) are distinct values, so
 * comparisons must handle both.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public enum DTEAttribute : byte
    {
        Normal = 0x00,
        Bold = 0x01,
        Underline = 0x04,
        Blink = 0x05,
        ReverseVideoOn = 0x07,
        NotDisplayed = 0x08,
        Normal2 = 0x16,
        NoUnderline = 0x18,
        NoBlink = 0x19,
        NoReverse = 0x1B
    }

}
