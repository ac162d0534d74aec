/*
 * Zone and channel query results, coded the same as the scan control results.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{

    public enum ZoneChannelResult
    {
        Success = 0x00,
        Failure = 0x01,
        InvalidMode = 0x02,
        InvalidParameter = 0x04
    }

}
