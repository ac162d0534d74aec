/*
 * Call request results; besides the shared codes 0x00, 0x02 and 0x04, the codes 0x10 to 0x12 add
 * feature, busy and target errors.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.SignalingControl
{
    public enum CallResult : int
    {
        Success = 0x00,
        InvalidMode = 0x02,
        InvalidParameter = 0x04,
        FeatureDisabled = 0x10,
        RadioBusy = 0x11,
        InvalidTargetAddress = 0x12
    }
}
