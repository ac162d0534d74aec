/*
 * Shutdown results, with the same codes as the data transfer results.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{

    public enum ShutdownResult
    {
        Success = 0x00,
        Failure = 0x01,
        InvalidParameter = 0x04
    }

}
