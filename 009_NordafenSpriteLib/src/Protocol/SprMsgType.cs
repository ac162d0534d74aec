/*
 * SPriteXYZ messages types.
 ***********************************
 */
namespace Nordafen.SpriteLib.Protocol
{
    public enum SprMsgType
    {
        /// <summary>
        /// Codes 1 to 11 are contiguous, and later groups begin at 32, 48 and 60. The numbers 12 to
        /// 31, 38 to 47 and 50 to 59 are unassigned, so casting any of them yields an unnamed
        /// value.
        /// </summary>
        IMMEDIATE_REQUEST = 1,
        IMMEDIATE_RESPONSE = 2,
        AUTONOMOUS_REPORT = 3,
        LOG_RETRIEVAL_REQUEST = 4,
        LOG_RETRIEVAL_REPORT = 5,
        REPORT_ACK = 6,
        PROXY_MESSAGE = 7,
        CONFIGURATION_SET = 8,
        CONFIGURATION_SET_RESPONSE = 9,
        CONFIGURATION_GET = 10,
        CONFIGURATION_GET_RESPONSE = 11,

        // Post SD 2.2.0 Additions
        SYSTEM_ID_REQUEST = 32,
        SYSTEM_ID_RESPONSE = 33,
        COMMISSION_REQUEST = 34,
        COMMISSION_RESPONSE = 35,
        INFO_GET = 36,
        INFO_GET_RESPONSE = 37,
        /// <summary>
        /// REQUEST_INPUT and its response take 48 and 49, separate from the 32 to 37 group above.
        /// </summary>
        REQUEST_INPUT = 48,
        REQUEST_INPUT_RESPONSE = 49,

        // CLIENT_AUTH support
        ACCESS_REQUEST = 60,
        ACCESS_UPDATE = 61,
        ACCESS_BEACON = 62
    }
}
