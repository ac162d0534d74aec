/*
 * Version information kinds to request; HostSoftware is 0, and the other kinds use sparse higher
 * codes.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceDiscovery
{

    public enum XcmpVerInfoType
    {
        HostSoftware = 0x00,
        RfBand = 0x63,
        PowerLevel = 0x65,
        OptionBoardFirmware = 0x80,
        OptionBoardHardware = 0x81
    }

}
