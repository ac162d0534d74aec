/*
 * Version query results, coded the same as the status query results: 0 and 0x04.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceDiscovery
{

    public enum XcmpVerInfoResult
    {
        Success = 0x00,
        InvalidParameter = 0x04
    }

}
