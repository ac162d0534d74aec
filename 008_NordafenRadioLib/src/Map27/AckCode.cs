/*
 * Acknowledgement codes with explicit values that are out of order and have gaps; Success is 0 and
 * so is the enum's default value.
 */
namespace Nordafen.RadioLib.Map27
{
    public enum AckCode
    {
        Success = 0,
        BusySystem = 2,
        BusyUnitEngaged = 10,
        BusyDiverted = 38,
        NackAborted = 8,
        NackInvalidCall = 3,
        NackOverload = 11,
        NackOutOfReach = 4,
        NackRejected = 12,
        NackDiverted = 6,
        NackDivertedToGroup = 22,
        NackDivertFail = 14,
    }

}
