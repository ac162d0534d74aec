/*
 * This enum shares its name with Dip.CallType, so qualify it by namespace when both namespaces are
 * imported.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.SignalingControl
{
    public enum CallType : int
    {
        NoCallFeatures = 0x00,
        CallAlert = 0x02,
        EnhancedPrivateCall = 0x04,
        GroupCall = 0x06,
        DispatchCall = 0x07
    }
}
