/*
 * Byte-backed display actions coded 0 to 2; Update is the default.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public enum DisplayFunction : byte
    {
        Update = 0x00,
        Query = 0x01,
        Close = 0x02
    }

}
