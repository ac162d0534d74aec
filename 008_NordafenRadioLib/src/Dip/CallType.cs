/*
 * Gives each call type a fixed integer code; the codes are not contiguous, so an arbitrary integer
 * cast to this enum may name no member.
 */
namespace Nordafen.RadioLib.Dip
{
    public enum CallType
    {
        Speech = 115,
        NonPerscribedData = 110,
        Ascii = 97,
        Binary = 98,
        BCD = 99,
        BasicRegrouping = 100,
        PCCharData = 112,
        DynamicRegrouping = 103,
        Status = 116,
        RawMPTData = 114,
    }
}
