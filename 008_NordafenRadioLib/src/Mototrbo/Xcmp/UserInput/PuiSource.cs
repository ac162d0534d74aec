/*
 * Byte-backed input sources; the values 0x01 and 0x02 have no member.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.UserInput
{
    public enum PuiSource : byte
    {
        INTERNAL_DEVICE = 0x00,
        EXTERNAL_DEVICE = 0x03
    }

}
