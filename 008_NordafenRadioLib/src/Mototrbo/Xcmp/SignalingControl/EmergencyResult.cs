/*
 * Here InvalidMode is 0x03, whereas the other result enums use 0x02.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.SignalingControl
{
    public enum EmergencyResult : byte
    {
        Success = 0x00,
        Failure = 0x01,
        InvalidMode = 0x03
    }
}
