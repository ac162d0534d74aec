/*
 * Byte-backed screen saver actions; QueryState sits at 0x80, apart from 0 and 1.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public enum ScreenSaverFunction : byte
    {
        Suspend = 0x00,
        Reset = 0x01,
        QueryState = 0x80
    }
}
