/*
 * Scan control results: Success is 0, and 0x03 has no member.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{

    public enum ScanControlResult
    {
        Success = 0x00,
        Failure = 0x01,
        InvalidMode = 0x02,
        InvalidParameter = 0x04
    }

}
