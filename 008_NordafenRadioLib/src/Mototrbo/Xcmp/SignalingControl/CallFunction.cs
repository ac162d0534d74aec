/*
 * Call actions with an explicit int backing; zero has no member.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.SignalingControl
{
    public enum CallFunction : int
    {
        Initiate = 0x01,
        Query = 0x02
    }
}
