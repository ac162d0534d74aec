/*
 * Data transfer functions; no member is 0, so the default matches none.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DataTransfer
{

    public enum XcmpDataFunction
    {
        SingleDataUnit = 0x01,
        SingleDataUnitBroadcast = 0x02,
        DataSessionStart = 0x10,
        DataSessionEnd = 0x11
    }

}
