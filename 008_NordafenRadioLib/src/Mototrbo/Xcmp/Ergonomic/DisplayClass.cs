/*
 * Byte-backed display classes 1 to 4; zero matches no member.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public enum DisplayClass : byte
    {
        HomeScreen = 0x01,
        GroupCall = 0x02,
        Menu = 0x03,
        MomentaryDisplay = 0x04,
    }

}
