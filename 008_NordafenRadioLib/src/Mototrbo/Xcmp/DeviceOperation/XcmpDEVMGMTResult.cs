/*
 * Here InvalidParameter is 0x03, unlike the 0x04 used by the other result enums.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{

    public enum XcmpDevMgmtResult
    {
        Success = 0x00,
        Failure = 0x01,
        InvalidMode = 0x02,
        InvalidParameter = 0x03
    }

}
