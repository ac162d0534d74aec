/*
 * Unlike its byte-backed neighbours, this enum uses the default int backing; Success is 0.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public enum DisplayResult
    {
        Success = 0x00,
        Failure = 0x01
    }
}
