/*
 * Device management functions; Query is 0, and the codes 0x01 and 0x02 have no member.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{

    public enum XcmpDevMgmtFunction
    {
        Query = 0x00,
        Start = 0x03,
        Stop = 0x04,
        Reset = 0x05,
        EnterBootloader = 0x06,
        ExitBootloader = 0x07
    }

}
