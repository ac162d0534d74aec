/*
 * Byte-backed emergency actions; Status is 0x08, and zero has no member.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.SignalingControl
{
    public enum EmergencyFunction : byte
    {
        EnterAlarm = 0x01,
        EnterCall = 0x02,
        ExitEmergency = 0x03,
        EnableEmergencyRemoteMonitor = 0x04,
        Status = 0x08
    }
}
