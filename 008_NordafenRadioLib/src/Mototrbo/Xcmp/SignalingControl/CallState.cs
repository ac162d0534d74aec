/*
 * Call progress states; no member is 0 or 0x05, so those values are undefined.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.SignalingControl
{
    public enum CallState : int
    {
        CallDecoded = 0x01,
        CallInProgress = 0x02,
        CallEnded = 0x03,
        CallInitiated = 0x04,
        NoAck = 0x06,
        CallInHangtime = 0x07
    }
}
