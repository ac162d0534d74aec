/*
 * Scan states: Off is 0, the default, and On is 1.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{

    public enum ScanControlState
    {
        Off = 0x00,
        On = 0x01
    }

}
