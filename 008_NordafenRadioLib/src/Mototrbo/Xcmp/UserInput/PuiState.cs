/*
 * RELEASE, DEACTIVATED and NO_MOVEMENT share 0, and PRESS and ACTIVATED share 1, so a value alone
 * cannot tell them apart.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.UserInput
{
    public enum PuiState : byte
    {
        RELEASE = 0x00,
        PRESS = 0x01,
        SHORT_PRESS = 0x02,
        LONG_PRESS = 0x03,
        EXTENDED = 0x04,
        DEACTIVATED = 0x00,
        ACTIVATED = 0x01,
        NO_MOVEMENT = 0x00
    }

}
