/*
 * A single function at 0x80; default(ZoneChannelFunction) is 0 and matches no member.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{

    public enum ZoneChannelFunction
    {
        QueryZoneAndChannel = 0x80
    }

}
