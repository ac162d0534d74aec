/*
 * Byte-backed brightness actions; the adjusting actions are 0x00 to 0x04, while
 * GetDeviceBrightness is 0x80.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{

    public enum BrightnessFunction : byte
    {
        IncreaseBrightness = 0x00,
        DecreaseBrightness = 0x01,
        GoToMaxBrightness = 0x02,
        GoToMinBrightness = 0x03,
        GoToSetBrightness = 0x04,
        GetDeviceBrightness = 0x80
    }

}
