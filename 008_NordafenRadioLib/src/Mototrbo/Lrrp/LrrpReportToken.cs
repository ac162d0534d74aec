/*
 * Token codes for location report fields, with END at 0. A numeric suffix is the code in hex, e.g.
 * RESULT_37 is 55 (0x37), so names sharing a stem are distinct codes that each need matching.
 */
namespace Nordafen.RadioLib.Mototrbo.Lrrp
{
    public enum LrrpReportToken
    {
        END = 0,
        REQUEST_ID_22 = 34,
        REQUEST_ID_23 = 35,
        REQUEST_ID_24 = 36,
        CIRCLE_2D = 81,
        CIRCLE_3D_54 = 84,
        CIRCLE_3D_55 = 85,
        DIRECTION_HOR = 86,
        INFO_TIME_34 = 52,
        INFO_TIME_35 = 53,
        LEV_CONF = 101,
        POINT_2D = 102,
        POINT_3D_69 = 105,
        POINT_3D_6A = 106,
        PROTOCOL_VERSION = 54,
        RESULT_37 = 55,
        RESULT_38 = 56,
        RESULT_39 = 57,
        SPEED_HOR = 108,
        SPEED_VRT = 112
    }

}
