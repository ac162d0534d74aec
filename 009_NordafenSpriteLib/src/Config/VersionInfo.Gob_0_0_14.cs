/*
 * Builds the configuration description for one firmware release by filling a new VersionInfo
 * through three kinds of calls. AddG takes a number, -1 and a label. AddE takes an event type, a
 * label and a small count. AddP takes a parameter id, a DType, an EType, an EvtType, a label, a
 * group number and sometimes a count and a bitmask table. Two local switches choose which blocks
 * run: with their fixed values, the movement-related groups, events and parameters are always
 * added and the man-down and heartbeat ones never are. The option flags and technical settings are
 * outside both switches, so every returned object carries them.
 */
using System;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    /// <summary>
    /// A factory class to generate Config lists for different firmware versions.
    /// </summary>
    public partial class VersionInfo
    {
        #region Version Specific Config Lists

        /// <summary>
        /// Takes no input and reads only static label fields, bitmask tables and enum values. Each
        /// call therefore builds a new VersionInfo with the same content.
        /// </summary>
        static private VersionInfo Get0_0_14_GOB()
        {
            var vi = new VersionInfo();

            // Both switches are plain locals that are set here and never changed, so the if
            // statements below always take the same path. Every block guarded by move runs, and
            // every block guarded by mdHb is skipped.
            var move = true;
            var mdHb = false;

            if (move)
            {
                // The positive first arguments here (5, 3, 4) come back as the group-number
                // argument of the AddP calls further down. For example, the server block passes 5
                // and the waypoint block passes 4. The negative -3 is paired with a literal label
                // ending in a vertical bar instead of a shared label field.
                vi.AddG(5, -1, _gServer);
                vi.AddG(3, -1, _gBandwidth);
                vi.AddG(4, -1, _gWaypoints);
                vi.AddG(-3, -1, "Events|");
            }

            if (mdHb)
            {
                // Numbers 1 and 2 match the group-number argument of the man-down and heartbeat
                // parameters in the mdHb block below. With mdHb false, neither these two groups
                // nor those parameters are added.
                vi.AddG(1, -1, _gMandown);
                vi.AddG(2, -1, _gHeartbeat);
            }

            // This entry and the technical group numbered 6 are added outside both switches, so
            // every result has them whatever move and mdHb hold.
            vi.AddG(-2, -1, "Miscellaneous|");

            vi.AddG(6, -1, _gTechnical);

            if (move)
            {
                // Adds one entry per event type, each with a count: PERIODIC and VIO pass 4u,
                // DISTANCE passes 2u, and all the others pass 1u. The event-specific AddP calls
                // below refer to these same EvtType values. No event type is added outside this
                // move block.
                vi.AddE(EvtType.PTT            , _ePttEvent            , 1u);
                vi.AddE(EvtType.PERIODIC       , _ePeriodicEvent       , 4u);
                vi.AddE(EvtType.VIO            , _eVioEvent            , 4u);
                vi.AddE(EvtType.DISTANCE       , _eDistanceEvent       , 2u);
                vi.AddE(EvtType.EMERGENCY      , _eEmergencyEvent      , 1u);
                vi.AddE(EvtType.GPS_FIX        , _eGpsFixEvent         , 1u);
                vi.AddE(EvtType.GPS_NO_FIX     , _eGpsNoFixEvent       , 1u);
                vi.AddE(EvtType.IGNITION_OFF   , _eIgnitionOffEvent    , 1u);
                vi.AddE(EvtType.IGNITION_ON    , _eIgnitionOnEvent     , 1u);
                vi.AddE(EvtType.MOVING         , _eMovingEvent         , 1u);
                vi.AddE(EvtType.RADIO_OFF      , _eRadioOffEvent       , 1u);
                vi.AddE(EvtType.RADIO_ON       , _eRadioOnEvent        , 1u);
                vi.AddE(EvtType.SPEEDING       , _eSpeedingEvent       , 1u);
                vi.AddE(EvtType.STOPPED        , _eStoppedEvent        , 1u);
                vi.AddE(EvtType.TRACKING       , _eTrackingEvent       , 1u);
                vi.AddE(EvtType.TURN           , _eTurnEvent           , 1u);
                vi.AddE(EvtType.WAYPOINT       , _eWaypointEvent       , 1u);
                vi.AddE(EvtType.CHANNEL_CHANGE , _eChannelChangeEvent  , 1u);
            }

            if (move)
            {
                // These five bundle and quota settings use group 3, the number given to AddG with
                // _gBandwidth. They are tied to no event, and all of them pair DType.UInt with
                // EType.UINTVAR_U32.
                vi.AddP(PType.BUNDLE_MAX_SIZE               , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pBundleMaxSize               , 3);
                vi.AddP(PType.BUNDLE_TIMER                  , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pBundleTimer                 , 3);
                vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS       , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pQuotaMaxTransmissions       , 3);
                vi.AddP(PType.QUOTA_TIME_INTERVAL           , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pQuotaTimeInterval           , 3);
                vi.AddP(PType.QUOTA_SUSPEND_TIME            , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pQuotaSuspendTime              , 3);

                // Group 5 matches the AddG call made with _gServer. The two address entries share
                // one DType/EType pair (MototrboId with U32_U32), the ports share UInt with
                // UINTVAR_U32, and both channel entries use DType.Channel with U32_U32.
                vi.AddP(PType.MH_RADIO_CONTROL_MODE         , DType.CheckBox    , EType.BOOL_BOOL         , EvtType.NONE  , _pMHRadioControlDisabled     , 5);
                vi.AddP(PType.BASE_ADDRESS                  , DType.MototrboId  , EType.U32_U32           , EvtType.NONE  , _pDataIpAddress_MOTO          , 5);
                vi.AddP(PType.BASE_PORT                     , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pDataPort                    , 5);
                vi.AddP(PType.DATA_CHANNEL                  , DType.Channel     , EType.U32_U32           , EvtType.NONE  , _pDataChannel_OLD             , 5);
                vi.AddP(PType.VOICE_IP_ADDRESS              , DType.MototrboId  , EType.U32_U32           , EvtType.NONE  , _pVoiceIpAddress              , 5);
                vi.AddP(PType.VOICE_PORT                    , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pVoicePort                   , 5);
                vi.AddP(PType.VOICE_CHANNEL                 , DType.Channel     , EType.U32_U32           , EvtType.NONE  , _pVoiceChannel_OLD            , 5);

                // Number of waypoints: the waypoint parameters pass this multiplicity where the
                // event parameters pass 0u and the man-down and option parameters pass 1u. All
                // three waypoint entries must share it.
                const uint waypointCount = 20;
                // Group 4 matches _gWaypoints. Only WAYPOINT_FLAGS supplies a bitmask table. The
                // circle and hysteresis entries pass null for it but still pass waypointCount.
                vi.AddP(PType.WAYPOINT_CIRCLE               , DType.Circle      , EType.CIRCLE            , EvtType.NONE  , _pWaypointCircle              , 4, waypointCount, null);
                vi.AddP(PType.WAYPOINT_FLAGS                , DType.Bitmask     , EType.U8_U8             , EvtType.NONE  , _pWaypointFlags               , 4, waypointCount, _bWaypointFlags);
                vi.AddP(PType.WAYPOINT_HYSTERESIS           , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pWaypointHysteresis          , 4, waypointCount, null);


                // From here to the end of this block, every entry uses group 0, and the bitmask
                // entries pass a count of 0u. The first three pass EvtType.ALL, so they are not
                // tied to one event. Each later entry names a single event type: STOPPED owns
                // three, and VIO, PERIODIC, TRACKING, MOVING and TURN own two each. EMERGENCY,
                // RADIO_OFF and WAYPOINT get no event-specific entry.
                vi.AddP(PType.EVENT_ENABLED                 , DType.CheckBox    , EType.BOOL_BOOL         , EvtType.ALL   , _pEventEnabled                , 0);
                vi.AddP(PType.EVENT_REPORT_FORM             , DType.Bitmask     , EType.VARBITMASK_U32    , EvtType.ALL   , _pEventReportForm             , 0, 0u, _bEventReportForm_MOTO);
                vi.AddP(PType.EVENT_FLAGS                   , DType.Bitmask     , EType.U16_U16           , EvtType.ALL   , _pEventFlags                  , 0, 0u, _bEventFlags_MOTO);
                vi.AddP(PType.REQUIRED_DISTANCE             , DType.UInt        , EType.UINTVAR_U32       , EvtType.DISTANCE    , _pRequiredDistance               , 0);
                vi.AddP(PType.VIO_CONDITIONS                , DType.Bitmask     , EType.U8_U8             , EvtType.VIO         , _pVioConditions                  , 0, 0u, _bVioConditions);
                // Speed settings pair DType.Double with EType.UINTVAR_DBLx10, and so do
                // MOVING_MIN_SPEED, STOPPED_MAX_SPEED and TURN_MIN_SPEED below. Distance, time and
                // delay settings stay UInt with UINTVAR_U32.
                vi.AddP(PType.SPEEDING_MIN_SPEED            , DType.Double      , EType.UINTVAR_DBLx10    , EvtType.SPEEDING    , _pSpeedingMinSpeed               , 0);
                vi.AddP(PType.IGNITION_ON_REPORT_DELAY      , DType.UInt        , EType.UINTVAR_U32       , EvtType.IGNITION_ON , _pIgnitionOnReportDelay          , 0);
                vi.AddP(PType.IGNITION_OFF_REPORT_DELAY     , DType.UInt        , EType.UINTVAR_U32       , EvtType.IGNITION_OFF     , _pIgnitionOffReportDelay         , 0);
                vi.AddP(PType.RADIO_ON_REPORT_DELAY         , DType.UInt        , EType.UINTVAR_U32       , EvtType.RADIO_ON    , _pRadioOnReportDelay             , 0);
                vi.AddP(PType.STOPPED_REQUIRED_TIME         , DType.UInt        , EType.UINTVAR_U32       , EvtType.STOPPED     , _pStoppedRequiredTime            , 0);
                vi.AddP(PType.GPS_FIX_TIME_REQUIRED         , DType.UInt        , EType.UINTVAR_U32       , EvtType.GPS_FIX     , _pGpsFixTimeRequired             , 0);
                vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED      , DType.UInt        , EType.UINTVAR_U32       , EvtType.GPS_NO_FIX  , _pGpsNoFixTimeRequired           , 0);
                // The watch bitmask uses the _GOB table, as does the option flags entry further
                // down. The report form and event flags above use the _MOTO tables.
                vi.AddP(PType.VIO_WATCH_BITMASK             , DType.Bitmask     , EType.U16_U16           , EvtType.VIO         , _pVioWatchBitmask                , 0, 0u, _bVioWatchBitmask_GOB);
                vi.AddP(PType.PERIODIC_TIME_INTERVAL        , DType.UInt        , EType.UINTVAR_U32       , EvtType.PERIODIC    , _pPeriodicTimeInterval           , 0);
                vi.AddP(PType.PERIODIC_CONDITIONS           , DType.Bitmask     , EType.U8_U8             , EvtType.PERIODIC    , _pPeriodicConditions             , 0, 0u, _bPeriodicConditions);
                vi.AddP(PType.PTT_SUSPEND_TIME              , DType.UInt        , EType.UINTVAR_U32       , EvtType.PTT         , _pPttSuspendTime                 , 0);
                vi.AddP(PType.TRACKING_TIME_INTERVAL        , DType.UInt        , EType.UINTVAR_U32       , EvtType.TRACKING    , _pTrackingTimeInterval           , 0);
                vi.AddP(PType.TRACKING_LENGTH               , DType.UInt        , EType.UINTVAR_U32       , EvtType.TRACKING    , _pTrackingLength                 , 0);
                vi.AddP(PType.CHANNEL_CHANGE_DELAY          , DType.UInt        , EType.UINTVAR_U32       , EvtType.CHANNEL_CHANGE        , _pChannelChangeDelay             , 0);
                vi.AddP(PType.MOVING_MIN_SPEED              , DType.Double      , EType.UINTVAR_DBLx10    , EvtType.MOVING      , _pMovingMinSpeed                 , 0);
                vi.AddP(PType.MOVING_MIN_DISTANCE           , DType.UInt        , EType.UINTVAR_U32       , EvtType.MOVING      , _pMovingMinDistance              , 0);
                vi.AddP(PType.STOPPED_MAX_SPEED             , DType.Double      , EType.UINTVAR_DBLx10    , EvtType.STOPPED     , _pStoppedMaxSpeed                , 0);
                vi.AddP(PType.STOPPED_MAX_DISTANCE          , DType.UInt        , EType.UINTVAR_U32       , EvtType.STOPPED     , _pStoppedMaxDistance             , 0);
                vi.AddP(PType.TURN_MIN_SPEED                , DType.Double      , EType.UINTVAR_DBLx10    , EvtType.TURN        , _pTurnMinSpeed                   , 0);
                vi.AddP(PType.TURN_TIME_INTERVAL            , DType.UInt        , EType.UINTVAR_U32       , EvtType.TURN        , _pTurnTimeInterval               , 0);
            }


            if (mdHb)
            {
                // Every entry in this block uses group 1 except the five from HB_ENABLED to
                // HB_REPLY_TIMEOUT, which use group 2. Bitmask entries here pass a count of 1u
                // rather than 0u. While mdHb stays false, none of them reach the returned object.
                vi.AddP(PType.MD_ENABLED                    , DType.CheckBox    , EType.BOOL_BOOL         , EvtType.NONE  , _pMDEnabled                   , 1);
                vi.AddP(PType.MD_FLAGS                      , DType.Bitmask     , EType.U16_U16           , EvtType.NONE  , _pMDFlags                     , 1, 1u, _bMDFlags_rev2);
                vi.AddP(PType.MD_ENABLE_BUTTON_ID           , DType.UInt        , EType.U16_U16           , EvtType.NONE  , _pMDEnableButtonId            , 1);
                vi.AddP(PType.MD_ENABLE_BUTTON_STATE        , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pMDEnableButtonState         , 1);
                vi.AddP(PType.MD_DISABLE_BUTTON_ID          , DType.UInt        , EType.U16_U16           , EvtType.NONE  , _pMDDisableButtonId           , 1);
                vi.AddP(PType.MD_DISABLE_BUTTON_STATE       , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pMDDisableButtonState        , 1);
                vi.AddP(PType.MD_TILT_FLAGS                 , DType.Bitmask     , EType.U8_U8             , EvtType.NONE  , _pMDTiltFlags                 , 1, 1u, _bMDTiltFlags);
                vi.AddP(PType.MD_TILT_TIMEOUT               , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pMDTiltTimeout               , 1);
                vi.AddP(PType.MD_TILT_REF                   , DType.XYZ         , EType.U32_U32           , EvtType.NONE  , _pMDTiltRef                   , 1);
                vi.AddP(PType.MOV_TILT_ANGLE                , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pMovTiltAngle                , 1);
                // Both watchdog flag entries share the _bMDWDFlags table. Each pairs it with its
                // own timeout entry directly below.
                vi.AddP(PType.MD_WD1_FLAGS                  , DType.Bitmask     , EType.U8_U8             , EvtType.NONE  , _pMDWD1Flags                  , 1, 1u, _bMDWDFlags);
                vi.AddP(PType.MD_WD1_TIMEOUT                , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pMDWD1Timeout                , 1);
                vi.AddP(PType.MD_WD2_FLAGS                  , DType.Bitmask     , EType.U8_U8             , EvtType.NONE  , _pMDWD2Flags                  , 1, 1u, _bMDWDFlags);
                vi.AddP(PType.MD_WD2_TIMEOUT                , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pMDWD2Timeout                , 1);
                vi.AddP(PType.MD_LWT                        , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pMDLwt                       , 1);
                vi.AddP(PType.MD_BEACON_FLAGS               , DType.Bitmask     , EType.U8_U8             , EvtType.NONE  , _pMDBeaconFlags               , 1, 1u, _bMDBeaconFlags);

                vi.AddP(PType.HB_ENABLED                    , DType.CheckBox    , EType.BOOL_BOOL         , EvtType.NONE  , _pHBEnabled                   , 2);
                vi.AddP(PType.MD_IP_ADDRESS                 , DType.MototrboId  , EType.U32_U32           , EvtType.NONE  , _pMDIpAddress                 , 2);
                vi.AddP(PType.MD_PORT                       , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pMDPort                      , 2);
                vi.AddP(PType.HB_INTERVAL                   , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pHBInterval                  , 2);
                vi.AddP(PType.HB_REPLY_TIMEOUT              , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pHBReplyTimeout              , 2);

                // These MOV_ entries depend on mdHb rather than move and use group 1. They are
                // therefore left out of the result together with the man-down settings, even
                // though movement groups are included.
                vi.AddP(PType.MOV_JERK_LENGTH                   , DType.UInt        , EType.U16_U16           , EvtType.NONE  , _pMovJerkLength               , 1);
                vi.AddP(PType.MOV_JERK_THRESHOLD                , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pMovJerkThreshold            , 1);
                vi.AddP(PType.MOV_VIBR_LENGTH                   , DType.UInt        , EType.U16_U16           , EvtType.NONE  , _pMovVibrLength               , 1);
                vi.AddP(PType.MOV_VIBR_THRESHOLD                , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pMovVibrThreshold            , 1);
                vi.AddP(PType.MOV_KK_XY_THRESHOLD               , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pMovKKXYThreshold            , 1);
                vi.AddP(PType.MOV_KK_Z_THRESHOLD                , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pMovKKZThreshold             , 1);
                vi.AddP(PType.MOV_KK_TIME_LIMIT                 , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pMovKKTimeLimit              , 1);
                vi.AddP(PType.MOV_KK_LATENCY                    , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pMovKKLatency                , 1);
                vi.AddP(PType.MOV_KK_WINDOW                     , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pMovKKWindow                 , 1);
            }


            // This entry is guarded by neither switch, so every result has it. It is the only
            // entry in the method that uses EType.VALUEMASK_U32, and it passes group 0 with a
            // count of 1u.
            vi.AddP(PType.OPTION_FLAGS                      , DType.Bitmask     , EType.VALUEMASK_U32     , EvtType.NONE  , _pOptionFlags                 , 0, 1u, _bOptionFlags_GOB);


            if (move)
            {
                // A second move block comes after the option flags. Its three entries use group 0
                // and no event, and they are added because move is true.
                vi.AddP(PType.AVERAGE_SPEED_INTERVAL            , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pAverageSpeedInterval        , 0);
                vi.AddP(PType.CONFIDENCE_LEVEL                  , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pConfidenceLevel             , 0);
                vi.AddP(PType.TECH_STOP_TIME_REQUIRED           , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pTechStopTimeRequired        , 0);
            }


            // These entries are added unconditionally with group 6, the number passed to AddG with
            // _gTechnical. Every result therefore contains all fourteen of them, from
            // EVENT_LOOP_INTERVAL through TMP_EMG_CHECK_CNT.
            vi.AddP(PType.EVENT_LOOP_INTERVAL               , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pEventLoopInterval           , 6);
            vi.AddP(PType.RSSI_VALID_TIME                   , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pRssiValidTime               , 6);
            vi.AddP(PType.TMP_LOOP_INTERVAL                 , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pTmpLoopInterval             , 6);
            vi.AddP(PType.LMP_LOOP_INTERVAL                 , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pLmpLoopInterval             , 6);
            vi.AddP(PType.LMP_MIN_REQUEST_INTERVAL          , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pLmpMinRequestInterval       , 6);
            vi.AddP(PType.LMP_PERIODIC_ENABLED              , DType.CheckBox    , EType.BOOL_BOOL         , EvtType.NONE  , _pLmpPeriodicenabled          , 6);
            vi.AddP(PType.MH_NOT_BUSY_INTERVAL              , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pMHNotBusyInterval           , 6);
            vi.AddP(PType.MH_MIN_STATE_TIMEOUT              , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pMHMinStateTimeout           , 6);
            vi.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT           , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pMHMinSendMsgTimeout         , 6);
            vi.AddP(PType.MH_INTER_MSG_DELAY                , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pMHInterMsgDelay             , 6);
            vi.AddP(PType.MH_MSG_ABORTED_DELAY              , DType.UInt        , EType.UINTVAR_U32       , EvtType.NONE  , _pMHMsgAbortedDelay           , 6);
            vi.AddP(PType.MH_PTT_DISABLED_TONE              , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pMHPttDisabledTone           , 6);
            vi.AddP(PType.MH_SEND_RETRY_LIMIT               , DType.UInt        , EType.U8_U8             , EvtType.NONE  , _pMHSendRetryLimit            , 6);
            vi.AddP(PType.TMP_EMG_CHECK_CNT                 , DType.UInt        , EType.U16_U16           , EvtType.NONE  , _pTmpEmgCheckCnt              , 6);

            // With the current switch values, the result holds the server, bandwidth, waypoint,
            // events, miscellaneous and technical groups and all eighteen event types. It also
            // holds every move and unconditional parameter, but none of the mdHb ones.
            return vi;
        }
        #endregion
    }
}
