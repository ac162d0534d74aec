/*
 * Radio status conditions to query, with sparse codes from 0x02 to 0x0E; zero has no member.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceDiscovery
{

    public enum XcmpRStatusCondition
    {
        RSSI = 0x02,
        ModelNumber = 0x07,
        SerialNumber = 0x08,
        ESN = 0x09,
        CurrentSignalingMode = 0x0D,
        MototrboId = 0x0E
    }

}
