/*
 * Event types
 *******************
 */
namespace Nordafen.SpriteLib.Protocol
{
    public enum EvtType
    {
        /// <summary>
        /// Values 1 to 25 are contiguous and 0 is INVALID, so default(EvtType) is INVALID.
        /// </summary>
        INVALID = 0,
        IMMEDIATE_REQUEST = 1,
        PTT = 2,
        TURN = 3,
        SPEEDING = 4,
        IGNITION_ON = 5,
        IGNITION_OFF = 6,
        RADIO_ON = 7,
        RADIO_OFF = 8,
        STOPPED = 9,
        MOVING = 10,
        GPS_FIX = 11,
        GPS_NO_FIX = 12,
        DISTANCE = 13,
        VIO = 14,
        PERIODIC = 15,
        WAYPOINT = 16,
        EMERGENCY = 17,
        CHANNEL_CHANGE = 18,
        TRACKING = 19,
        SAFE_AREA = 20,
        RSSI_CAPTURE = 21,
        USER_INPUT = 22,
        POLYGON = 23,
        POLYGON_OUT = 24,
        WAYPOINT_OUT = 25,

        /// <summary>
        /// ALL and NONE lie at 1000 and 1001, outside 0 to 25, so a range check on 1 to 25 excludes
        /// them.
        /// </summary>
        ALL = 1000,
        NONE = 1001
    };
}
