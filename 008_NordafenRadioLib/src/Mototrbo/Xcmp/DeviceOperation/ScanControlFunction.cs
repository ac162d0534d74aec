/*
 * Scan control actions; Status, at 0x80, sits apart from the action codes 0 to 2.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{

    public enum ScanControlFunction
    {
        Disable = 0x00,
        Enable = 0x01,
        NuisanceDelete = 0x02,
        Status = 0x80
    }

}
