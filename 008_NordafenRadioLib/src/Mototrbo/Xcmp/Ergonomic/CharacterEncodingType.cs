/*
 * Byte-backed encoding selector; IsoLatin8bit, at 0, is the default.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public enum CharacterEncodingType : byte
    {
        IsoLatin8bit = 0x00,
        Ucs2BE16bit = 0x01
    }

}
