/*
 * Shutdown reasons coded 0 to 3; NotSpecified, at 0, is the default.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{

    public enum ShutdownReason
    {
        NotSpecified = 0x00,
        PowerButtonPressed = 0x01,
        IgnitionInactive = 0x02,
        RemoteCommand = 0x03
    }

}
