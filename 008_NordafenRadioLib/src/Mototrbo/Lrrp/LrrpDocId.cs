/*
 * Document identifiers for location messages; each _NO_CD value is its report value plus
 * NO_CONSTANT_DATA (1), e.g. 6 and 7.
 */
namespace Nordafen.RadioLib.Mototrbo.Lrrp
{
    public enum LrrpDocId
    {
        IMMEDIATE_LOCATION_REPORT = 6,
        IMMEDIATE_LOCATION_REPORT_NO_CD = 7,
        TRIGGERED_LOCATION_REPORT = 12,
        TRIGGERED_LOCATION_REPORT_NO_CD = 13,
        UNSOLICITED_LOCATION_REPORT = 18,
        UNSOLICITED_LOCATION_REPORT_NO_CD = 19,
        NO_CONSTANT_DATA = 1
    }


}
