/*
 * Shutdown operations; no member is 0, so the default matches none.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{

    public enum ShutdownOperation
    {
        Shutdown = 0x01,
        Reset = 0x02
    }

}
