/*
 * Alarm codes are numbered 0 to 8, plus ALL (1000) and NONE (1001), which sit well outside that
 * range.
 */
namespace Nordafen.SpriteLib.Pds
{
    public enum CasAlarm
    {
        Clear = 0,
        NoGps = 1,
        RssiL1 = 2,
        RssiL2 = 3,
        GpsL1 = 4,
        GpsL2 = 5,
        GpsL3 = 6,
        GpsL4 = 7,
        Emergency = 8,

        ALL = 1000,
        NONE = 1001
    }
}
