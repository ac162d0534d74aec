/*
 * Emergency states coded 0 to 4 with int backing; Exited, at 0, is the default.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.SignalingControl
{
    public enum EmergencyStatus : int
    {
        Exited = 0x00,
        EmergencyAlarm = 0x01,
        EmergencyCall = 0x02,
        EmergencyDecodedAlarm = 0x03,
        EmergencyDecodedCall = 0x04
    }
}
