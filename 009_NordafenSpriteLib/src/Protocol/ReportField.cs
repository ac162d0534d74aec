/*
 *  Report fields
 *******************/
namespace Nordafen.SpriteLib.Protocol
{
    /// <summary>
    /// Fields are numbered 0 to 22 with no gaps; several are declared on one line, but each still
    /// takes the next number.
    /// </summary>
    public enum ReportField
    {
        CNF = 0,
        LAT = 1, LON = 2, HAC = 3, ALT = 4, VAC = 5, HSP = 6, VSP = 7, BEA = 8,
        FTM = 9,
        ODU = 10,
        OD2 = 11,
        RTM = 12,
        ITM = 13,
        RSS = 14,
        VCU = 15, VCH = 16, ETM = 17, ASP = 18, WAY = 19, FirmwareVersion = 20, CFV = 21,
        CFU = 22
    }
}
