/*
 * Device management states numbered 0 to 6 without gaps; Default, at 0, is the default value.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{

    public enum XcmpDevMgmtState
    {
        Default = 0x00,
        NoDetect = 0x01,
        Enabled = 0x02,
        Disable = 0x03,
        Program = 0x04,
        Reset = 0x05,
        Bootloader = 0x06
    }

}
