/*
 * Builds the parameter description for one firmware release in its non-IP form, returning a
 * VersionInfo that lists GUI groups, reportable events and configurable parameters. Groups are
 * registered first with AddG, then events with AddE, then parameters with AddP. Each parameter's
 * sixth argument reuses a group id registered above, such as 3, 4, 5, 6, 8, 9 or _idPassthru. Two
 * local counts set how many copies the per-channel and waypoint parameters get. Each call
 * constructs and returns a new object.
 */
using System;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        #region Firmware Versions

        /// <summary>
        /// Private static factory. Every entry is fixed in code, so supporting a different firmware
        /// means changing these calls, not passing arguments.
        /// </summary>
        private static VersionInfo Get0_9_00_NonIp()
        {
            // A new instance is made on each call, so two calls never share one object.
            VersionInfo v = new VersionInfo();

            // Number of waypoints: the multiplicity of the three waypoint parameters.
            uint waypointCount = 20;
            // Number of data revert channels: the multiplicity of the voice/data channel and
            // repeater latitude/longitude parameters. CP_BASE_ADDRESSES also uses this count (8).
            uint revertChannelCount = 8;

            // Setup the categories for GUI grouping.
            v.AddG(5          , -1, _gServer);
            // Group 8 passes 5 as its second argument, which is the id of the server group
            // registered just above. Top-level groups pass -1 instead. The voice/data channel and
            // repeater coordinate rows below use group 8.
            v.AddG(8          ,  5, _gMototrboDataRevert);
            // Group 9 also passes 5 as its second argument. Only CP_BASE_ADDRESSES below is placed
            // in group 9.
            v.AddG(9          ,  5, _gMototrboCapacityPlus);
            // Group 3 holds the six bundle and quota parameters that start the parameter list.
            v.AddG(3          , -1, _gBandwidth);
            // Group 4 holds the three waypoint rows, each repeated waypointCount times.
            v.AddG(4          , -1, _gWaypoints);
            // _idPassthru serves as this group's id and as the group argument of the five passthru
            // rows, so changing it moves them together.
            v.AddG(_idPassthru, -1, _gPassthru);
            // The ids -3 and -2 take literal names instead of shared name fields, and no AddP call
            // in this method uses either id.
            v.AddG(-3         , -1, "Events|");
            v.AddG(-2         , -1, "Miscellaneous|");
            // Group 6 collects the loop, timeout, radio-handling and UART rows near the end.
            v.AddG(6          , -1, _gTechnical);

            // Setup the available events.
            v.AddE(EvtType.PTT           , _ePttEvent           , 1);
            // PERIODIC and VIO pass 4 as the third argument, DISTANCE passes 2, and every other
            // event passes 1. The meaning of that number is decided inside AddE.
            v.AddE(EvtType.PERIODIC      , _ePeriodicEvent      , 4);
            v.AddE(EvtType.VIO           , _eVioEvent           , 4);
            v.AddE(EvtType.DISTANCE      , _eDistanceEvent      , 2);
            // EMERGENCY, RADIO_OFF, WAYPOINT and CHANNEL_CHANGE have no AddP row naming their own
            // event type, so only the rows that pass EvtType.ALL relate to them.
            v.AddE(EvtType.EMERGENCY     , _eEmergencyEvent     , 1);
            v.AddE(EvtType.GPS_FIX       , _eGpsFixEvent        , 1);
            v.AddE(EvtType.GPS_NO_FIX    , _eGpsNoFixEvent      , 1);
            v.AddE(EvtType.IGNITION_OFF  , _eIgnitionOffEvent   , 1);
            v.AddE(EvtType.IGNITION_ON   , _eIgnitionOnEvent    , 1);
            v.AddE(EvtType.MOVING        , _eMovingEvent        , 1);
            v.AddE(EvtType.RADIO_OFF     , _eRadioOffEvent      , 1);
            v.AddE(EvtType.RADIO_ON      , _eRadioOnEvent       , 1);
            v.AddE(EvtType.SPEEDING      , _eSpeedingEvent      , 1);
            v.AddE(EvtType.STOPPED       , _eStoppedEvent       , 1);
            v.AddE(EvtType.TRACKING      , _eTrackingEvent      , 1);
            v.AddE(EvtType.TURN          , _eTurnEvent          , 1);
            v.AddE(EvtType.WAYPOINT      , _eWaypointEvent      , 1);
            v.AddE(EvtType.CHANNEL_CHANGE, _eChannelChangeEvent , 1);


            // Setup the parameters.

            v.AddP(PType.BUNDLE_MAX_SIZE               , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pBundleMaxSize                , 3);
            // The bundle and quota rows all use UInt display with UINTVAR_U32 encoding. They pass
            // EvtType.NONE because they are not tied to one event.
            v.AddP(PType.BUNDLE_TIMER                  , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pBundleTimer                  , 3);
            v.AddP(PType.QUOTA_MAX_TRANSMISSIONS       , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pQuotaMaxTransmissions        , 3);
            v.AddP(PType.QUOTA_TIME_INTERVAL           , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pQuotaTimeInterval            , 3);
            v.AddP(PType.QUOTA_SUSPEND_TIME            , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pQuotaSuspendTime               , 3);
            v.AddP(PType.LF_UN_ACK_COUNT_WINDOW        , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pLFUnAckCountWindow           , 3);

            // This is shown as a combo box whose choices come from _bMhRadioControlMode, with a
            // count of 1.
            v.AddP(PType.MH_RADIO_CONTROL_MODE         , DType.ComboBox , EType.U8_U8           , EvtType.NONE           , _pMhRadioControlMode           , 5                , 1           , _bMhRadioControlMode);
            // BASE_ADDRESS uses MototrboId display with fixed U32_U32 encoding. BASE_PORT, on the
            // next line, uses the variable-length UINTVAR_U32 encoding.
            v.AddP(PType.BASE_ADDRESS                  , DType.MototrboId,EType.U32_U32         , EvtType.NONE           , _pBaseAddress_MOTO             , 5);
            v.AddP(PType.BASE_PORT                     , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pBasePort                     , 5);
            // The four rows from here through MH_CHZN_LON all take revertChannelCount and a
            // trailing 4. With the count at 8, each of them is registered for 8 entries. The null
            // argument means no option table.
            v.AddP(PType.VOICE_CHANNEL                 , DType.Channel  , EType.U32_U32         , EvtType.NONE           , _pVoiceChannel                 , 8                , revertChannelCount , null, 4);
            v.AddP(PType.DATA_CHANNEL                  , DType.Channel  , EType.U32_U32         , EvtType.NONE           , _pDataChannel                  , 8                , revertChannelCount , null, 4);
            // Latitude and longitude use separate encodings, LAT_DBL and LNG_DBL, although both
            // display as Double.
            v.AddP(PType.MH_CHZN_LAT                   , DType.Double   , EType.LAT_DBL         , EvtType.NONE           , _pMHChznLat                    , 8                , revertChannelCount , null, 4);
            v.AddP(PType.MH_CHZN_LON                   , DType.Double   , EType.LNG_DBL         , EvtType.NONE           , _pMHChznLon                    , 8                , revertChannelCount , null, 4);
            // This row uses the same count of 8 but goes to group 9, and it omits the trailing 4
            // that the four revert-channel rows pass.
            v.AddP(PType.CP_BASE_ADDRESSES             , DType.MototrboId,EType.U32_U32         , EvtType.NONE           , _pCpBaseAddresses              , 9                , revertChannelCount , null);

            // waypointCount, at 20, gives each of these three rows 20 entries in group 4, each
            // also with a trailing 4.
            v.AddP(PType.WAYPOINT_CIRCLE               , DType.Circle   , EType.CIRCLE          , EvtType.NONE           , _pWaypointCircle               , 4                , waypointCount, null, 4);
            v.AddP(PType.WAYPOINT_HYSTERESIS           , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pWaypointHysteresis           , 4                , waypointCount, null, 4);
            // Among the waypoint rows, only the flags row carries an option table,
            // _bWaypointFlags, shown as a bitmask.
            v.AddP(PType.WAYPOINT_FLAGS                , DType.Bitmask  , EType.U8_U8           , EvtType.NONE           , _pWaypointFlags                , 4                , waypointCount, _bWaypointFlags, 4);

            // These three rows pass EvtType.ALL instead of a single event type, and they take 0 as
            // their group.
            v.AddP(PType.EVENT_ENABLED                 , DType.CheckBox , EType.BOOL_BOOL       , EvtType.ALL            , _pEventEnabled                 , 0);
            // The report form uses a variable-length bitmask encoding, while the event flags use a
            // fixed 16-bit one. Each has its own table with a _MOTO suffix.
            v.AddP(PType.EVENT_REPORT_FORM             , DType.Bitmask  , EType.VARBITMASK_U32  , EvtType.ALL            , _pEventReportForm              , 0                , 0, _bEventReportForm_MOTO);
            v.AddP(PType.EVENT_FLAGS                   , DType.Bitmask  , EType.U16_U16         , EvtType.ALL            , _pEventFlags                   , 0                , 0, _bEventFlags_MOTO_LOGGING);
            // From here to TURN_TIME_INTERVAL, each row names exactly one event type from those
            // registered with AddE.
            v.AddP(PType.REQUIRED_DISTANCE             , DType.UInt     , EType.UINTVAR_U32     , EvtType.DISTANCE       , _pRequiredDistance             , 0);
            v.AddP(PType.VIO_CONDITIONS                , DType.Bitmask  , EType.U8_U8           , EvtType.VIO            , _pVioConditions                , 0                , 0, _bVioConditions);
            // Speed thresholds pair Double display with UINTVAR_DBLx10 encoding, and the moving,
            // stopped and turn speed rows below follow the same pattern. Distances and times stay
            // UInt with UINTVAR_U32.
            v.AddP(PType.SPEEDING_MIN_SPEED            , DType.Double   , EType.UINTVAR_DBLx10  , EvtType.SPEEDING       , _pSpeedingMinSpeed             , 0);
            v.AddP(PType.IGNITION_ON_REPORT_DELAY      , DType.UInt     , EType.UINTVAR_U32     , EvtType.IGNITION_ON    , _pIgnitionOnReportDelay        , 0);
            v.AddP(PType.IGNITION_OFF_REPORT_DELAY     , DType.UInt     , EType.UINTVAR_U32     , EvtType.IGNITION_OFF   , _pIgnitionOffReportDelay       , 0);
            v.AddP(PType.RADIO_ON_REPORT_DELAY         , DType.UInt     , EType.UINTVAR_U32     , EvtType.RADIO_ON       , _pRadioOnReportDelay           , 0);
            v.AddP(PType.STOPPED_REQUIRED_TIME         , DType.UInt     , EType.UINTVAR_U32     , EvtType.STOPPED        , _pStoppedRequiredTime          , 0);
            v.AddP(PType.GPS_FIX_TIME_REQUIRED         , DType.UInt     , EType.UINTVAR_U32     , EvtType.GPS_FIX        , _pGpsFixTimeRequired           , 0);
            v.AddP(PType.GPS_NO_FIX_TIME_REQUIRED      , DType.UInt     , EType.UINTVAR_U32     , EvtType.GPS_NO_FIX     , _pGpsNoFixTimeRequired         , 0);

            // Both VIO_WATCH_BITMASK and VIO_CONDITIONS on the earlier line are tied to
            // EvtType.VIO. The watch mask uses the _NONIP name and table and a 16-bit encoding.
            v.AddP(PType.VIO_WATCH_BITMASK             , DType.Bitmask  , EType.U16_U16         , EvtType.VIO            , _pVioWatchBitmask_NONIP        , 0                , 0, _bVioWatchBitmask_NONIP);
            // The periodic event has two rows: an interval, and a bitmask of conditions drawn from
            // _bPeriodicConditions.
            v.AddP(PType.PERIODIC_TIME_INTERVAL        , DType.UInt     , EType.UINTVAR_U32     , EvtType.PERIODIC       , _pPeriodicTimeInterval         , 0);
            v.AddP(PType.PERIODIC_CONDITIONS           , DType.Bitmask  , EType.U8_U8           , EvtType.PERIODIC       , _pPeriodicConditions           , 0                , 0, _bPeriodicConditions);
            v.AddP(PType.PTT_SUSPEND_TIME              , DType.UInt     , EType.UINTVAR_U32     , EvtType.PTT            , _pPttSuspendTime               , 0);
            // The tracking event has two plain UInt rows, an interval and a length.
            v.AddP(PType.TRACKING_TIME_INTERVAL        , DType.UInt     , EType.UINTVAR_U32     , EvtType.TRACKING       , _pTrackingTimeInterval         , 0);
            v.AddP(PType.TRACKING_LENGTH               , DType.UInt     , EType.UINTVAR_U32     , EvtType.TRACKING       , _pTrackingLength               , 0);
            v.AddP(PType.MOVING_MIN_SPEED              , DType.Double   , EType.UINTVAR_DBLx10  , EvtType.MOVING         , _pMovingMinSpeed               , 0);
            // The moving and stopped events each pair a Double speed row with a UInt distance row,
            // in the same encodings.
            v.AddP(PType.MOVING_MIN_DISTANCE           , DType.UInt     , EType.UINTVAR_U32     , EvtType.MOVING         , _pMovingMinDistance            , 0);
            v.AddP(PType.STOPPED_MAX_SPEED             , DType.Double   , EType.UINTVAR_DBLx10  , EvtType.STOPPED        , _pStoppedMaxSpeed              , 0);
            v.AddP(PType.STOPPED_MAX_DISTANCE          , DType.UInt     , EType.UINTVAR_U32     , EvtType.STOPPED        , _pStoppedMaxDistance           , 0);
            v.AddP(PType.TURN_MIN_SPEED                , DType.Double   , EType.UINTVAR_DBLx10  , EvtType.TURN           , _pTurnMinSpeed                 , 0);
            v.AddP(PType.TURN_TIME_INTERVAL            , DType.UInt     , EType.UINTVAR_U32     , EvtType.TURN           , _pTurnTimeInterval             , 0);

            // OPTION_FLAGS is the only row with VALUEMASK_U32 encoding. It takes the
            // _bOptionFlags_NONIP table and a count of 1 in group 0.
            v.AddP(PType.OPTION_FLAGS                  , DType.Bitmask  , EType.VALUEMASK_U32   , EvtType.NONE           , _pOptionFlags_2                , 0                , 1, _bOptionFlags_NONIP);
            v.AddP(PType.AVERAGE_SPEED_INTERVAL        , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pAverageSpeedInterval         , 0);
            // The confidence level uses the single-byte U8_U8 encoding even though it displays as
            // UInt.
            v.AddP(PType.CONFIDENCE_LEVEL              , DType.UInt     , EType.U8_U8           , EvtType.NONE           , _pConfidenceLevel              , 0);

            // This row is in group 0, while the loop and timing rows that follow start group 6.
            v.AddP(PType.TECH_STOP_TIME_REQUIRED       , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pTechStopTimeRequired         , 0);
            // Every row from here through UART1_CHAR_DELAY is in group 6 and passes EvtType.NONE.
            v.AddP(PType.EVENT_LOOP_INTERVAL           , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pEventLoopInterval            , 6);
            v.AddP(PType.RSSI_VALID_TIME               , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pRssiValidTime                , 6);
            v.AddP(PType.TMP_LOOP_INTERVAL             , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pTmpLoopInterval              , 6);
            v.AddP(PType.LMP_LOOP_INTERVAL             , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pLmpLoopInterval              , 6);
            v.AddP(PType.LMP_MIN_REQUEST_INTERVAL      , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pLmpMinRequestInterval        , 6);
            v.AddP(PType.LMP_PERIODIC_ENABLED          , DType.CheckBox , EType.BOOL_BOOL       , EvtType.NONE           , _pLmpPeriodicenabled           , 6);
            v.AddP(PType.MH_NOT_BUSY_INTERVAL          , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pMHNotBusyInterval            , 6);
            v.AddP(PType.MH_MIN_STATE_TIMEOUT          , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pMHMinStateTimeout            , 6);
            v.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT       , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pMHMinSendMsgTimeout          , 6);
            v.AddP(PType.MH_INTER_MSG_DELAY            , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pMHInterMsgDelay              , 6);
            v.AddP(PType.MH_MSG_ABORTED_DELAY          , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pMHMsgAbortedDelay            , 6);
            // The tone and retry limit are stored in one byte (U8_U8), so they are narrower than
            // the surrounding UINTVAR_U32 timing rows.
            v.AddP(PType.MH_PTT_DISABLED_TONE          , DType.UInt     , EType.U8_U8           , EvtType.NONE           , _pMHPttDisabledTone            , 6);
            v.AddP(PType.MH_SEND_RETRY_LIMIT           , DType.UInt     , EType.U8_U8           , EvtType.NONE           , _pMHSendRetryLimit             , 6);
            // The emergency check count uses a fixed 16-bit encoding, unlike the variable-length
            // timing rows around it.
            v.AddP(PType.TMP_EMG_CHECK_CNT             , DType.UInt     , EType.U16_U16         , EvtType.NONE           , _pTmpEmgCheckCnt               , 6);
            v.AddP(PType.SPRITE_MAX_AGE                , DType.UInt     , EType.UINTVAR_U32     , EvtType.NONE           , _pSpriteMaxAge                 , 6);
            // In the UART0 rows, the baud rate uses fixed 32-bit encoding and pacing and flags use
            // 16 bits, while data length and char delay use one byte.
            v.AddP(PType.UART0_BAUD_RATE               , DType.UInt     , EType.U32_U32         , EvtType.NONE           , _pUart0Baudrate                , 6);
            v.AddP(PType.UART0_PACING                  , DType.UInt     , EType.U16_U16         , EvtType.NONE           , _pUart0Pacing                  , 6);
            v.AddP(PType.UART0_FLAGS                   , DType.UInt     , EType.U16_U16         , EvtType.NONE           , _pUart0Flags                   , 6);
            v.AddP(PType.UART0_DATA_LENGTH             , DType.UInt     , EType.U8_U8           , EvtType.NONE           , _pUart0DataLength              , 6);
            // Parity and stop bits are combo boxes with a count of 1. They share the _bParity and
            // _bStopBits tables with the matching UART1 rows.
            v.AddP(PType.UART0_PARITY                  , DType.ComboBox , EType.U8_U8           , EvtType.NONE           , _pUart0Parity                  , 6                , 1, _bParity);
            v.AddP(PType.UART0_STOP_BITS               , DType.ComboBox , EType.U8_U8           , EvtType.NONE           , _pUart0StopBits                , 6                , 1, _bStopBits);
            v.AddP(PType.UART0_CHAR_DELAY              , DType.UInt     , EType.U8_U8           , EvtType.NONE           , _pUart0CharDelay               , 6);
            // The UART1 rows repeat UART0 row by row in display type, encoding and table, so an
            // edit to one port's row has a counterpart line in the other block.
            v.AddP(PType.UART1_BAUD_RATE               , DType.UInt     , EType.U32_U32         , EvtType.NONE           , _pUart1Baudrate                , 6);
            v.AddP(PType.UART1_PACING                  , DType.UInt     , EType.U16_U16         , EvtType.NONE           , _pUart1Pacing                  , 6);
            v.AddP(PType.UART1_FLAGS                   , DType.UInt     , EType.U16_U16         , EvtType.NONE           , _pUart1Flags                   , 6);
            v.AddP(PType.UART1_DATA_LENGTH             , DType.UInt     , EType.U8_U8           , EvtType.NONE           , _pUart1DataLength              , 6);
            v.AddP(PType.UART1_PARITY                  , DType.ComboBox , EType.U8_U8           , EvtType.NONE           , _pUart1Parity                  , 6                , 1, _bParity);
            v.AddP(PType.UART1_STOP_BITS               , DType.ComboBox , EType.U8_U8           , EvtType.NONE           , _pUart1StopBits                , 6                , 1, _bStopBits);
            v.AddP(PType.UART1_CHAR_DELAY              , DType.UInt     , EType.U8_U8           , EvtType.NONE           , _pUart1CharDelay               , 6);

            // PASSTHRU_FLAGS is the only passthru row that passes a count and an option table. The
            // other four stop after the group argument, so whatever AddP uses for absent arguments
            // applies to them.
            v.AddP(PType.PASSTHRU_FLAGS                , DType.Bitmask  , EType.U8_U8           , EvtType.NONE           , _pPassthruFlags                , _idPassthru      , 1, _bPassthruFlags);
            v.AddP(PType.PASSTHRU_STX                  , DType.UInt     , EType.U8_U8           , EvtType.NONE           , _pPassthruStx                  , _idPassthru);
            v.AddP(PType.PASSTHRU_ETX                  , DType.UInt     , EType.U8_U8           , EvtType.NONE           , _pPassthruEtx                  , _idPassthru);
            v.AddP(PType.PASSTHRU_ESC                  , DType.UInt     , EType.U8_U8           , EvtType.NONE           , _pPassthruEsc                  , _idPassthru);
            // The maximum character delay is encoded in 32 bits, while STX, ETX and ESC above are
            // single bytes.
            v.AddP(PType.PASSTHRU_MAX_CHAR_DELAY       , DType.UInt     , EType.U32_U32         , EvtType.NONE           , _pPassthruMaxCharDelay         , _idPassthru);

            // TMP_OPTION_FLAGS is shown as a combo box with choices from _bTmpOptionFlagsMoto,
            // encoded in 32 bits with a count of 1.
            v.AddP(PType.TMP_OPTION_FLAGS              , DType.ComboBox , EType.U32_U32         , EvtType.NONE           , _pTmpOptionFlags               , 0                , 1, _bTmpOptionFlagsMoto);
            // Both timeout rows use fixed 32-bit encoding and group 0.
            v.AddP(PType.TMP_POWER_DOWN_TIMEOUT        , DType.UInt     , EType.U32_U32         , EvtType.NONE           , _pTmpPowerDownTimeout          , 0);
            v.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT  , DType.UInt     , EType.U32_U32         , EvtType.NONE           , _pTmpPendingShutdownTimeout    , 0);

            // The populated instance is handed to the caller; this method keeps no reference to
            // it.
            return v;
        }
        #endregion
    }
}
