/*
 * Builds the description of every setting for one device build by filling a fresh VersionInfo in a
 * fixed sequence. Six AddG calls register numbered categories, seventeen AddE calls register event
 * types, and a long run of AddP calls registers the parameters. Each parameter call passes a
 * PType, a display type (DType), an encoding (EType), the event type it belongs to, a name and a
 * category number; some also pass a count, an option list and a trailing value. The method is
 * private and static, so every _g, _e, _p and _b name it uses must be a static or constant member
 * reachable from VersionInfo. Each call builds and returns its own instance.
 */
using System;
using System.Windows.Forms;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        #region Private methods

        /// <summary>
        /// Everything is added to a local instance through the partial class's own AddG, AddE and
        /// AddP, so the caller sees the object only after the last registration has run.
        /// </summary>
        private static VersionInfo Get7_2_30_TaitAntenna()
        {
            // Starts from the parameterless constructor; every category, event and parameter
            // registered below goes onto this one instance.
            VersionInfo info = new VersionInfo();

            // Number of waypoints: the multiplicity of the three waypoint settings below.
            uint waypointCount = 20u;

            // Number of IOP entries: the multiplicity of the seven TMP_IOP settings at the end.
            uint iopCount = 1u;

            // Categories

            info.AddG(5, -1, _gServer);
            // Each AddG call passes its category number first. The server category uses 5 and
            // bandwidth uses 3, and the parameter calls pass the same numbers: BASE_ADDRESS passes
            // 5, and the six bundle, quota and LF settings pass 3. Renumbering a category here
            // without changing those calls breaks that match.
            info.AddG(3, -1, _gBandwidth);
            // Waypoints use 4, the number passed by the three waypoint settings and by no other
            // parameter call.
            info.AddG(4, -1, _gWaypoints);
            // Events and Miscellaneous are the only categories with negative numbers (-3 and -2).
            // No AddP call in this method passes a negative number, while many pass 0, a number no
            // AddG call uses.
            info.AddG(-3, -1, "Events|");
            info.AddG(-2, -1, "Miscellaneous|");
            // Technical uses 6, the number carried by the long run of loop, MH, M27, UART,
            // watchdog and TMP_IOP settings. The six calls do not run in numeric order; they run
            // as 5, 3, 4, -3, -2, 6.
            info.AddG(6, -1, _gTechnical);

            // Events

            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.PERIODIC,     _ePeriodicEvent, 4u);
            // PERIODIC and VIO are the only events registered with 4u. DISTANCE is registered with
            // 2u, and every other event with 1u. Keep the trailing value as given when adding or
            // moving an event, since these calls differ only in type, name and that number.
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.VIO,          _eVioEvent, 4u);
            // DISTANCE has exactly one event-specific parameter below, REQUIRED_DISTANCE.
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.DISTANCE,     _eDistanceEvent, 2u);
            // GPS_FIX and GPS_NO_FIX each get one timing parameter further down:
            // GPS_FIX_TIME_REQUIRED and GPS_NO_FIX_TIME_REQUIRED.
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.GPS_FIX,      _eGpsFixEvent, 1u);
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.GPS_NO_FIX,   _eGpsNoFixEvent, 1u);
            // IGNITION_OFF and IGNITION_ON each get one report-delay parameter later:
            // IGNITION_OFF_REPORT_DELAY and IGNITION_ON_REPORT_DELAY.
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1u);
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.IGNITION_ON,  _eIgnitionOnEvent, 1u);
            // MOVING is referenced by two parameters below, MOVING_MIN_SPEED and
            // MOVING_MIN_DISTANCE, and they sit next to each other.
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.MOVING,       _eMovingEvent, 1u);
            // RADIO_OFF has no parameter that names it, while RADIO_ON is paired with
            // RADIO_ON_REPORT_DELAY.
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.RADIO_OFF,    _eRadioOffEvent, 1u);
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.RADIO_ON,     _eRadioOnEvent, 1u);
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.SPEEDING,     _eSpeedingEvent, 1u);
            // STOPPED is named by three parameters, which are not next to each other:
            // STOPPED_REQUIRED_TIME sits among the report delays, and STOPPED_MAX_SPEED and
            // STOPPED_MAX_DISTANCE come later.
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.STOPPED,      _eStoppedEvent, 1u);
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.TRACKING,     _eTrackingEvent, 1u);
            // TURN is named by three parameters: TURN_MIN_BEARING, then TURN_MIN_SPEED and
            // TURN_TIME_INTERVAL further down.
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.TURN,         _eTurnEvent, 1u);
            // No parameter names EvtType.WAYPOINT. The waypoint settings pass EvtType.NONE and
            // category 4 instead.
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.WAYPOINT,     _eWaypointEvent, 1u);
            // SAFE_AREA is registered but named by no parameter call below.
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.SAFE_AREA,    _eSafeAreaEvent, 1u);
            // USER_INPUT is named by one parameter, USER_INPUT_STATUS.
            info.AddE(Nordafen.SpriteLib.Protocol.EvtType.USER_INPUT,   _eUserInputEvent, 1u);

            // Parameters

            info.AddP(PType.BUNDLE_MAX_SIZE,              DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pBundleMaxSize, 3);
            // BUNDLE_TIMER and the four settings after it follow the shape of BUNDLE_MAX_SIZE:
            // DType.UInt, EType.UINTVAR_U32, EvtType.NONE and category 3, with no count or option
            // list.
            info.AddP(PType.BUNDLE_TIMER,                 DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pBundleTimer, 3);
            info.AddP(PType.QUOTA_MAX_TRANSMISSIONS,      DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pQuotaMaxTransmissions, 3);
            info.AddP(PType.QUOTA_TIME_INTERVAL,          DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pQuotaTimeInterval, 3);
            info.AddP(PType.QUOTA_SUSPEND_TIME,           DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pQuotaSuspendTime, 3);
            info.AddP(PType.LF_UN_ACK_COUNT_WINDOW,       DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pLFUnAckCountWindow, 3);
            // BASE_ADDRESS is the only setting with DType.Mpt1327Address, and the only one passing
            // category 5. It alone sits under the number given with _gServer, and it takes the
            // _TAIT name.
            info.AddP(PType.BASE_ADDRESS,                 DType.Mpt1327Address, EType.U32_U32,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pBaseAddress_TAIT, 5);
            // The three waypoint settings all pass waypointCount and the trailing 4u. They must
            // keep the same pair so they are treated as one unit.
            info.AddP(PType.WAYPOINT_CIRCLE,              DType.Circle,         EType.CIRCLE,         Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pWaypointCircle, 4, waypointCount, null, 4u);
            // With waypointCount at 20, the circle, the hysteresis and the flags setting are each
            // registered with 20. The hysteresis, like the circle, passes null where the flags
            // setting passes an option list.
            info.AddP(PType.WAYPOINT_HYSTERESIS,          DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pWaypointHysteresis, 4, waypointCount, null, 4u);
            // WAYPOINT_FLAGS is the only waypoint setting with fixed choices. Its bits come from
            // _bWaypointFlags_2, and it is stored as EType.U8_U8.
            info.AddP(PType.WAYPOINT_FLAGS,               DType.Bitmask,        EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 4u);
            // EVENT_ENABLED, EVENT_REPORT_FORM and EVENT_FLAGS are the only settings passing
            // EvtType.ALL rather than a single event type, and all three use category 0.
            info.AddP(PType.EVENT_ENABLED,                DType.CheckBox,       EType.BOOL_BOOL,      Nordafen.SpriteLib.Protocol.EvtType.ALL,
                                                       _pEventEnabled, 0);
            // Settings with an option list that are tied to an event (ALL, VIO or PERIODIC) pass
            // 0u as the count. Those passing EvtType.NONE pass 1u or more: OPTION_FLAGS, parity,
            // stop bits and WDT_FLAGS pass 1u, the waypoint settings waypointCount and the IOP
            // settings iopCount.
            info.AddP(PType.EVENT_REPORT_FORM,            DType.Bitmask,        EType.VARBITMASK_U32, Nordafen.SpriteLib.Protocol.EvtType.ALL,
                                                       _pEventReportForm, 0, 0u, _bEventReportForm_HW);
            // EVENT_FLAGS is stored as EType.U16_U16, while EVENT_REPORT_FORM uses
            // EType.VARBITMASK_U32. Each takes its own list, _bEventFlags_HW_LOGGING and
            // _bEventReportForm_HW.
            info.AddP(PType.EVENT_FLAGS,                  DType.Bitmask,        EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.ALL,
                                                       _pEventFlags, 0, 0u, _bEventFlags_HW_LOGGING);
            // From here to TURN_MIN_BEARING, most settings name one event type and use category 0;
            // the order does not follow the AddE order above.
            info.AddP(PType.REQUIRED_DISTANCE,            DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.DISTANCE,
                                                       _pRequiredDistance, 0);
            // VIO is named by two settings: VIO_CONDITIONS here, stored in 8 bits, and
            // VIO_WATCH_BITMASK further down, stored in 16 bits.
            info.AddP(PType.VIO_CONDITIONS,               DType.Bitmask,        EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.VIO,
                                                       _pVioConditions, 0, 0u, _bVioConditions);
            // The speed settings SPEEDING_MIN_SPEED, MOVING_MIN_SPEED, STOPPED_MAX_SPEED and
            // TURN_MIN_SPEED are the only ones with DType.Double, and each uses
            // EType.UINTVAR_DBLx10. Keep that pairing when adding another speed.
            info.AddP(PType.SPEEDING_MIN_SPEED,           DType.Double,         EType.UINTVAR_DBLx10, Nordafen.SpriteLib.Protocol.EvtType.SPEEDING,
                                                       _pSpeedingMinSpeed, 0);
            // The three report delays share one shape (UInt, UINTVAR_U32, category 0) and differ
            // only in the event type and name.
            info.AddP(PType.IGNITION_ON_REPORT_DELAY,     DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.IGNITION_ON,
                                                       _pIgnitionOnReportDelay, 0);
            info.AddP(PType.IGNITION_OFF_REPORT_DELAY,    DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.IGNITION_OFF,
                                                       _pIgnitionOffReportDelay, 0);
            info.AddP(PType.RADIO_ON_REPORT_DELAY,        DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.RADIO_ON,
                                                       _pRadioOnReportDelay, 0);
            info.AddP(PType.STOPPED_REQUIRED_TIME,        DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.STOPPED,
                                                       _pStoppedRequiredTime, 0);
            info.AddP(PType.GPS_FIX_TIME_REQUIRED,        DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.GPS_FIX,
                                                       _pGpsFixTimeRequired, 0);
            info.AddP(PType.GPS_NO_FIX_TIME_REQUIRED,     DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.GPS_NO_FIX,
                                                       _pGpsNoFixTimeRequired, 0);
            // VIO_WATCH_BITMASK takes the _Antenna list, so the choices it offers come from that
            // list alone.
            info.AddP(PType.VIO_WATCH_BITMASK,            DType.Bitmask,        EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.VIO,
                                                       _pVioWatchBitmask, 0, 0u, _bVioWatchBitmask_Antenna);
            info.AddP(PType.PERIODIC_TIME_INTERVAL,       DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.PERIODIC,
                                                       _pPeriodicTimeInterval, 0);
            // PERIODIC_CONDITIONS is an 8-bit bitmask with its own list, while
            // PERIODIC_TIME_INTERVAL above it is a plain number.
            info.AddP(PType.PERIODIC_CONDITIONS,          DType.Bitmask,        EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.PERIODIC,
                                                       _pPeriodicConditions, 0, 0u, _bPeriodicConditions);
            info.AddP(PType.PTT_SUSPEND_TIME,             DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.PTT,
                                                       _pPttSuspendTime, 0);
            // TRACKING_TIME_INTERVAL and TRACKING_LENGTH are the two TRACKING settings, both plain
            // UInt with UINTVAR_U32.
            info.AddP(PType.TRACKING_TIME_INTERVAL,       DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.TRACKING,
                                                       _pTrackingTimeInterval, 0);
            info.AddP(PType.TRACKING_LENGTH,              DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.TRACKING,
                                                       _pTrackingLength, 0);
            info.AddP(PType.TURN_MIN_BEARING,             DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.TURN,
                                                       _pTurnMinBearing, 0);
            // USER_INPUT_STATUS is a plain UInt stored in one byte (U8_U8), with no option list.
            info.AddP(PType.USER_INPUT_STATUS,            DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.USER_INPUT,
                                                       _pUserInputStatus, 0);
            // BYTE_22_FLAGS is a CheckBox stored as EType.U8_U8, unlike EVENT_ENABLED and
            // LMP_PERIODIC_ENABLED, which use BOOL_BOOL. It passes category 0, while
            // BYTE_22_TIMEOUT on the next call passes 6.
            info.AddP(PType.BYTE_22_FLAGS,                DType.CheckBox,       EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pByte22Flags, 0);
            info.AddP(PType.BYTE_22_TIMEOUT,              DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pByte22Timeout, 6);
            // OPTION_FLAGS is the only setting using EType.VALUEMASK_U32. It takes the
            // Tait-suffixed name and list and passes a count of 1u.
            info.AddP(PType.OPTION_FLAGS,                 DType.Bitmask,        EType.VALUEMASK_U32,  Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pOptionFlags_Tait, 0, 1u, _bOptionFlags_Tait);
            // MOVING_MIN_SPEED and MOVING_MIN_DISTANCE pair a Double speed with a UInt distance,
            // the same pattern as the two STOPPED_MAX settings that follow.
            info.AddP(PType.MOVING_MIN_SPEED,             DType.Double,         EType.UINTVAR_DBLx10, Nordafen.SpriteLib.Protocol.EvtType.MOVING,
                                                       _pMovingMinSpeed, 0);
            info.AddP(PType.MOVING_MIN_DISTANCE,          DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.MOVING,
                                                       _pMovingMinDistance, 0);
            info.AddP(PType.STOPPED_MAX_SPEED,            DType.Double,         EType.UINTVAR_DBLx10, Nordafen.SpriteLib.Protocol.EvtType.STOPPED,
                                                       _pStoppedMaxSpeed, 0);
            info.AddP(PType.STOPPED_MAX_DISTANCE,         DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.STOPPED,
                                                       _pStoppedMaxDistance, 0);
            // TURN_MIN_SPEED and TURN_TIME_INTERVAL complete the three TURN settings begun with
            // TURN_MIN_BEARING.
            info.AddP(PType.TURN_MIN_SPEED,               DType.Double,         EType.UINTVAR_DBLx10, Nordafen.SpriteLib.Protocol.EvtType.TURN,
                                                       _pTurnMinSpeed, 0);
            info.AddP(PType.TURN_TIME_INTERVAL,           DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.TURN,
                                                       _pTurnTimeInterval, 0);
            // AVERAGE_SPEED_INTERVAL, CONFIDENCE_LEVEL and TECH_STOP_TIME_REQUIRED go back to
            // EvtType.NONE but stay in category 0. CONFIDENCE_LEVEL is the only one of the three
            // stored in one byte.
            info.AddP(PType.AVERAGE_SPEED_INTERVAL,       DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pAverageSpeedInterval, 0);
            info.AddP(PType.CONFIDENCE_LEVEL,             DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pConfidenceLevel, 0);
            info.AddP(PType.TECH_STOP_TIME_REQUIRED,      DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pTechStopTimeRequired, 0);
            // EVENT_LOOP_INTERVAL and RSSI_VALID_TIME start the run of category 6 settings, all
            // with EvtType.NONE.
            info.AddP(PType.EVENT_LOOP_INTERVAL,          DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pEventLoopInterval, 6);
            info.AddP(PType.RSSI_VALID_TIME,              DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pRssiValidTime, 6);

            // The TMP and LMP loop settings are plain UInt values in UINTVAR_U32, except
            // LMP_PERIODIC_ENABLED, which is a CheckBox stored as BOOL_BOOL.
            info.AddP(PType.TMP_LOOP_INTERVAL,            DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pTmpLoopInterval, 6);
            info.AddP(PType.LMP_LOOP_INTERVAL,            DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pLmpLoopInterval, 6);
            info.AddP(PType.LMP_MIN_REQUEST_INTERVAL,     DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pLmpMinRequestInterval, 6);
            info.AddP(PType.LMP_PERIODIC_ENABLED,         DType.CheckBox,       EType.BOOL_BOOL,      Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pLmpPeriodicenabled, 6);
            // The MH settings mix encodings: the intervals, timeouts and delays use UINTVAR_U32,
            // while MH_PTT_DISABLED_TONE and MH_SEND_RETRY_LIMIT are single bytes.
            info.AddP(PType.MH_NOT_BUSY_INTERVAL,         DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pMHNotBusyInterval, 6);
            info.AddP(PType.MH_MIN_STATE_TIMEOUT,         DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pMHMinStateTimeout, 6);
            info.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT,      DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pMHMinSendMsgTimeout, 6);
            info.AddP(PType.MH_INTER_MSG_DELAY,           DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pMHInterMsgDelay, 6);
            info.AddP(PType.MH_MSG_ABORTED_DELAY,         DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pMHMsgAbortedDelay, 6);
            info.AddP(PType.MH_PTT_DISABLED_TONE,         DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pMHPttDisabledTone, 6);
            info.AddP(PType.MH_SEND_RETRY_LIMIT,          DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pMHSendRetryLimit, 6);
            // TMP_EMG_CHECK_CNT is held in 16 bits, and SPRITE_MAX_AGE after it uses the
            // variable-length UINTVAR_U32.
            info.AddP(PType.TMP_EMG_CHECK_CNT,            DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pTmpEmgCheckCnt, 6);
            info.AddP(PType.SPRITE_MAX_AGE,               DType.UInt,           EType.UINTVAR_U32,    Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pSpriteMaxAge, 6);
            // M27_INTERIM_ACK_TIMEOUT is the only M27 setting in 32 bits. The timers T0 to T4 use
            // U16_U16, and ACKR, N2, N3 and the baud index use one byte each.
            info.AddP(PType.M27_INTERIM_ACK_TIMEOUT,      DType.UInt,           EType.U32_U32,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pM27InterimAckTimeout, 6);
            info.AddP(PType.M27_T0,                       DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pM27T0, 6);
            info.AddP(PType.M27_T1,                       DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pM27T1, 6);
            info.AddP(PType.M27_T2,                       DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pM27T2, 6);
            info.AddP(PType.M27_T3,                       DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pM27T3, 6);
            info.AddP(PType.M27_T4,                       DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pM27T4, 6);
            info.AddP(PType.M27_ACKR,                     DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pM27AckR, 6);
            info.AddP(PType.M27_N2,                       DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pM27N2, 6);
            info.AddP(PType.M27_N3,                       DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pM27N3, 6);
            info.AddP(PType.M27_BAUD_INDEX,               DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pM27BaudIndex, 6);
            // The UART0 block and the UART1 block below are built with the same DType and EType
            // for each field. The parity and stop-bit settings of both ports share the same
            // _bParity and _bStopBits lists, so editing one list changes the choices for both.
            info.AddP(PType.UART0_BAUD_RATE,              DType.UInt,           EType.U32_U32,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart0Baudrate, 6);
            info.AddP(PType.UART0_PACING,                 DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart0Pacing, 6);
            info.AddP(PType.UART0_FLAGS,                  DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart0Flags, 6);
            info.AddP(PType.UART0_DATA_LENGTH,            DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart0DataLength, 6);
            // Parity and stop bits are the only UART fields shown as ComboBox. Each passes a count
            // of 1u with its list; the other UART fields are plain UInt.
            info.AddP(PType.UART0_PARITY,                 DType.ComboBox,       EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart0Parity, 6, 1u, _bParity);
            info.AddP(PType.UART0_STOP_BITS,              DType.ComboBox,       EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart0StopBits, 6, 1u, _bStopBits);
            info.AddP(PType.UART0_CHAR_DELAY,             DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart0CharDelay, 6);
            // UART1 repeats the UART0 shapes field for field: baud rate in 32 bits, pacing and
            // flags in 16, and the rest in one byte.
            info.AddP(PType.UART1_BAUD_RATE,              DType.UInt,           EType.U32_U32,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart1Baudrate, 6);
            info.AddP(PType.UART1_PACING,                 DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart1Pacing, 6);
            info.AddP(PType.UART1_FLAGS,                  DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart1Flags, 6);
            info.AddP(PType.UART1_DATA_LENGTH,            DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart1DataLength, 6);
            info.AddP(PType.UART1_PARITY,                 DType.ComboBox,       EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart1Parity, 6, 1u, _bParity);
            info.AddP(PType.UART1_STOP_BITS,              DType.ComboBox,       EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart1StopBits, 6, 1u, _bStopBits);
            info.AddP(PType.UART1_CHAR_DELAY,             DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pUart1CharDelay, 6);
            // Both TMP power timeouts pass category 0, even though the settings around them pass
            // 6. Both are stored as U32_U32.
            info.AddP(PType.TMP_POWER_DOWN_TIMEOUT,       DType.UInt,           EType.U32_U32,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pTmpPowerDownTimeout, 0);
            info.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT, DType.UInt,           EType.U32_U32,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pTmpPendingShutdownTimeout, 0);
            // WDT_FLAGS is an 8-bit bitmask with a count of 1u and its own list. The three WDT
            // values after it are plain numbers in 8 or 16 bits.
            info.AddP(PType.WDT_FLAGS,                    DType.Bitmask,        EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pWdtFlags, 6, 1u, _bWdtFlags);
            info.AddP(PType.WDT_RADIO_CHECK_LIMIT,        DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pWdtRadioCheckLimit, 6);
            info.AddP(PType.WDT_RADIO_CHECK_PERIOD,       DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pWdtRadioCheckPeriod, 6);
            info.AddP(PType.WDT_HOST_PERIOD,              DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pWdtHostPeriod, 6);
            // The bit-number options come from the 5300-specific list. The IOP settings share
            // iopCount and the trailing 4u, and they must keep both in step.
            info.AddP(PType.TMP_IOP_BIT_NUMBER,           DType.ComboBox,       EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pTmpIopBitNumber, 6, iopCount, _bTmpIopBitNumber_5300, 4u);
            // TMP_IOP_EDGE_TYPE and TMP_IOP_EDGE_COUNT are ComboBox settings with their own lists,
            // and they pass the same iopCount and 4u as the bit-number setting.
            info.AddP(PType.TMP_IOP_EDGE_TYPE,            DType.ComboBox,       EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pTmpIopEdgeType, 6, iopCount, _bTmpIopEdgeType, 4u);
            info.AddP(PType.TMP_IOP_EDGE_COUNT,           DType.ComboBox,       EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pTmpIopEdgeCount, 6, iopCount, _bTmpIopEdgeCount, 4u);
            // The last four IOP settings are plain numbers and pass null for the list, but they
            // still carry iopCount and 4u. With iopCount at 1u, each of the seven IOP settings is
            // registered with a count of 1.
            info.AddP(PType.TMP_IOP_DEBOUNCE_MS,          DType.UInt,           EType.U8_U8,          Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pTmpIopDebounceMs, 6, iopCount, null, 4u);
            info.AddP(PType.TMP_IOP_SEQUENCE_TIME,        DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pTmpIopSequenceTime, 6, iopCount, null, 4u);
            info.AddP(PType.TMP_IOP_GUARD_TIME,           DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pTmpIopGuardTime, 6, iopCount, null, 4u);
            info.AddP(PType.TMP_IOP_OFF_TIME,             DType.UInt,           EType.U16_U16,        Nordafen.SpriteLib.Protocol.EvtType.NONE,
                                                       _pTmpIopOffTime, 6, iopCount, null, 4u);
            // Returned only after every category, event and parameter above has been added.
            return info;
        }
        #endregion
    }
}
