/*
 * Builds the configuration description for one device variant by creating a VersionInfo and
 * filling it through calls on that single instance. AddG takes a number and a label, AddE takes an
 * event type, a label and a count, and AddP takes a parameter id, a display type, an encoding, an
 * EvtType, a label and a trailing number. Most AddP lines end in one of the values 3 to 6 that are
 * also passed first to AddG, or in 0. Most parameters scoped to a single event name an EvtType
 * that also has an AddE line.
 */
using System;
using System.Collections.Generic;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Private and static, so only members of the partial VersionInfo class reach it. Each call
        /// starts from a new VersionInfo and reads only the shared static label and table fields
        /// plus the literals written here.
        /// </summary>
        private static VersionInfo Get7_1_04_TaitAntenna()
        {
            // Every Add call below goes to this one instance, and nothing else holds it until it
            // is returned at the end.
            var v = new VersionInfo();
            // Number of waypoints, passed only to the three waypoint parameters below. Every other
            // parameter uses the shorter AddP overload or passes 0 or 1 in this position.
            uint waypointCount = 20u;

            // The first argument of each AddG call is 5, 3, 4, -3, -2 or 6, and -1 is always
            // second. The positive values match the trailing numbers on the AddP lines. For
            // example, the bundle and quota parameters pass 3 like the _gBandwidth line, and the
            // waypoint parameters pass 4 like the _gWaypoints line.
            v.AddG(5, -1, _gServer);
            v.AddG(3, -1, _gBandwidth);
            v.AddG(4, -1, _gWaypoints);
            // The two negative entries take literal labels ending in a vertical bar rather than a
            // shared static field. No AddP line passes -3 or -2 in its trailing position. The
            // event and general parameters pass 0 there instead.
            v.AddG(-3, -1, "Events|");
            v.AddG(-2, -1, "Miscellaneous|");
            v.AddG(6, -1, _gTechnical);

            // Fifteen event types are registered, each with its shared label field and a count.
            // PERIODIC and VIO pass 4, DISTANCE passes 2, and every other event passes 1.
            v.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            v.AddE(EvtType.VIO, _eVioEvent, 4);
            v.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
            v.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
            v.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            v.AddE(EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
            v.AddE(EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
            v.AddE(EvtType.MOVING, _eMovingEvent, 1);
            v.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            v.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
            v.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
            v.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
            v.AddE(EvtType.TRACKING, _eTrackingEvent, 1);
            v.AddE(EvtType.TURN, _eTurnEvent, 1);
            v.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);

            // Each AddP line gives, in order, the parameter id, the display type, the encoding,
            // the EvtType it is scoped to, the label field and the trailing number. Integers shown
            // as DType.UInt mostly use UINTVAR_U32, while fixed-width ones use U8_U8, U16_U16 or
            // U32_U32.
            v.AddP(PType.BUNDLE_MAX_SIZE,               DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pBundleMaxSize,              3);
            v.AddP(PType.BUNDLE_TIMER,                  DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pBundleTimer,                3);
            v.AddP(PType.QUOTA_MAX_TRANSMISSIONS,       DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pQuotaMaxTransmissions,      3);
            v.AddP(PType.QUOTA_TIME_INTERVAL,           DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pQuotaTimeInterval,          3);
            v.AddP(PType.QUOTA_SUSPEND_TIME,            DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pQuotaSuspendTime,             3);
            v.AddP(PType.LF_UN_ACK_COUNT_WINDOW,        DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pLFUnAckCountWindow,         3);
            // The base address is the only parameter that ends in 5 and the only one shown as
            // DType.Mpt1327Address. It is stored with the fixed U32_U32 encoding, and its label
            // field carries the _TAIT suffix.
            v.AddP(PType.BASE_ADDRESS,                  DType.Mpt1327Address,EType.U32_U32,         EvtType.NONE,      _pBaseAddress_TAIT,           5);
            // The three waypoint parameters are the only lines with a ninth argument, and all
            // three receive the same waypointCount of 20 and a final 4. Circle and hysteresis pass
            // null for the table, while the flags bitmask passes _bWaypointFlags.
            v.AddP(PType.WAYPOINT_CIRCLE,               DType.Circle,       EType.CIRCLE,           EvtType.NONE,      _pWaypointCircle,             4, waypointCount, null, 4);
            v.AddP(PType.WAYPOINT_HYSTERESIS,           DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pWaypointHysteresis,         4, waypointCount, null, 4);
            v.AddP(PType.WAYPOINT_FLAGS,                DType.Bitmask,      EType.U8_U8,            EvtType.NONE,      _pWaypointFlags,              4, waypointCount, _bWaypointFlags, 4);
            // EVENT_ENABLED, EVENT_REPORT_FORM and EVENT_FLAGS are scoped with EvtType.ALL rather
            // than one event type. The two bitmask lines pass 0 as the count, together with tables
            // whose names carry _HW suffixes.
            v.AddP(PType.EVENT_ENABLED,                 DType.CheckBox,     EType.BOOL_BOOL,        EvtType.ALL,       _pEventEnabled,               0);
            v.AddP(PType.EVENT_REPORT_FORM,             DType.Bitmask,      EType.VARBITMASK_U32,   EvtType.ALL,       _pEventReportForm,            0, 0, _bEventReportForm_HW);
            v.AddP(PType.EVENT_FLAGS,                   DType.Bitmask,      EType.U16_U16,          EvtType.ALL,       _pEventFlags,                 0, 0, _bEventFlags_HW_LOGGING);
            // From here through TURN_TIME_INTERVAL, each line names one event type. Most of them
            // pair with the event of that name registered above, for example REQUIRED_DISTANCE
            // with DISTANCE.
            v.AddP(PType.REQUIRED_DISTANCE,             DType.UInt,         EType.UINTVAR_U32,      EvtType.DISTANCE,  _pRequiredDistance,           0);
            v.AddP(PType.VIO_CONDITIONS,                DType.Bitmask,      EType.U8_U8,            EvtType.VIO,       _pVioConditions,              0, 0, _bVioConditions);
            // Speed thresholds are the only parameters shown as DType.Double. In all four cases
            // (SPEEDING, MOVING, STOPPED and TURN), that display type is paired with the
            // UINTVAR_DBLx10 encoding.
            v.AddP(PType.SPEEDING_MIN_SPEED,            DType.Double,       EType.UINTVAR_DBLx10,   EvtType.SPEEDING,  _pSpeedingMinSpeed,           0);
            v.AddP(PType.IGNITION_ON_REPORT_DELAY,      DType.UInt,         EType.UINTVAR_U32,      EvtType.IGNITION_ON, _pIgnitionOnReportDelay,    0);
            v.AddP(PType.IGNITION_OFF_REPORT_DELAY,     DType.UInt,         EType.UINTVAR_U32,      EvtType.IGNITION_OFF,_pIgnitionOffReportDelay,   0);
            v.AddP(PType.RADIO_ON_REPORT_DELAY,         DType.UInt,         EType.UINTVAR_U32,      EvtType.RADIO_ON,  _pRadioOnReportDelay,         0);
            v.AddP(PType.STOPPED_REQUIRED_TIME,         DType.UInt,         EType.UINTVAR_U32,      EvtType.STOPPED,   _pStoppedRequiredTime,        0);
            v.AddP(PType.GPS_FIX_TIME_REQUIRED,         DType.UInt,         EType.UINTVAR_U32,      EvtType.GPS_FIX,   _pGpsFixTimeRequired,         0);
            v.AddP(PType.GPS_NO_FIX_TIME_REQUIRED,      DType.UInt,         EType.UINTVAR_U32,      EvtType.GPS_NO_FIX,_pGpsNoFixTimeRequired,       0);
            // The VIO watch bitmask uses the 16-bit encoding and a table with the _Antenna suffix.
            // VIO_CONDITIONS, above it, uses U8_U8 with _bVioConditions, so the two VIO bitmasks
            // do not share a width or a table.
            v.AddP(PType.VIO_WATCH_BITMASK,             DType.Bitmask,      EType.U16_U16,          EvtType.VIO,       _pVioWatchBitmask,            0, 0, _bVioWatchBitmask_Antenna);
            v.AddP(PType.PERIODIC_TIME_INTERVAL,        DType.UInt,         EType.UINTVAR_U32,      EvtType.PERIODIC,  _pPeriodicTimeInterval,       0);
            v.AddP(PType.PERIODIC_CONDITIONS,           DType.Bitmask,      EType.U8_U8,            EvtType.PERIODIC,  _pPeriodicConditions,         0, 0, _bPeriodicConditions);
            v.AddP(PType.PTT_SUSPEND_TIME,              DType.UInt,         EType.UINTVAR_U32,      EvtType.PTT,       _pPttSuspendTime,             0);
            v.AddP(PType.TRACKING_TIME_INTERVAL,        DType.UInt,         EType.UINTVAR_U32,      EvtType.TRACKING,  _pTrackingTimeInterval,       0);
            v.AddP(PType.TRACKING_LENGTH,               DType.UInt,         EType.UINTVAR_U32,      EvtType.TRACKING,  _pTrackingLength,             0);
            v.AddP(PType.MOVING_MIN_SPEED,              DType.Double,       EType.UINTVAR_DBLx10,   EvtType.MOVING,    _pMovingMinSpeed,             0);
            v.AddP(PType.MOVING_MIN_DISTANCE,           DType.UInt,         EType.UINTVAR_U32,      EvtType.MOVING,    _pMovingMinDistance,          0);
            v.AddP(PType.STOPPED_MAX_SPEED,             DType.Double,       EType.UINTVAR_DBLx10,   EvtType.STOPPED,   _pStoppedMaxSpeed,            0);
            v.AddP(PType.STOPPED_MAX_DISTANCE,          DType.UInt,         EType.UINTVAR_U32,      EvtType.STOPPED,   _pStoppedMaxDistance,         0);
            v.AddP(PType.TURN_MIN_SPEED,                DType.Double,       EType.UINTVAR_DBLx10,   EvtType.TURN,      _pTurnMinSpeed,               0);
            v.AddP(PType.TURN_TIME_INTERVAL,            DType.UInt,         EType.UINTVAR_U32,      EvtType.TURN,      _pTurnTimeInterval,           0);
            // OPTION_FLAGS is the only parameter with VALUEMASK_U32, yet it is shown as plain
            // DType.UInt with no table, unlike the other flag parameters, which pass a bitmask or
            // combo table.
            v.AddP(PType.OPTION_FLAGS,                  DType.UInt,         EType.VALUEMASK_U32,    EvtType.NONE,      _pOptionFlags,                0);
            v.AddP(PType.AVERAGE_SPEED_INTERVAL,        DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pAverageSpeedInterval,       0);
            v.AddP(PType.CONFIDENCE_LEVEL,              DType.UInt,         EType.U8_U8,            EvtType.NONE,      _pConfidenceLevel,            0);
            v.AddP(PType.TECH_STOP_TIME_REQUIRED,       DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pTechStopTimeRequired,       0);
            // From EVENT_LOOP_INTERVAL through UART1_CHAR_DELAY, every line ends in 6, the number
            // passed alongside _gTechnical to AddG.
            v.AddP(PType.EVENT_LOOP_INTERVAL,           DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pEventLoopInterval,          6);
            v.AddP(PType.RSSI_VALID_TIME,               DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pRssiValidTime,              6);
            v.AddP(PType.TMP_LOOP_INTERVAL,             DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pTmpLoopInterval,            6);
            v.AddP(PType.LMP_LOOP_INTERVAL,             DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pLmpLoopInterval,            6);
            v.AddP(PType.LMP_MIN_REQUEST_INTERVAL,      DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pLmpMinRequestInterval,      6);
            // LMP_PERIODIC_ENABLED is one of only two CheckBox parameters and the only one scoped
            // to EvtType.NONE. It uses BOOL_BOOL like EVENT_ENABLED.
            v.AddP(PType.LMP_PERIODIC_ENABLED,          DType.CheckBox,     EType.BOOL_BOOL,        EvtType.NONE,      _pLmpPeriodicenabled,         6);
            v.AddP(PType.MH_NOT_BUSY_INTERVAL,          DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pMHNotBusyInterval,          6);
            v.AddP(PType.MH_MIN_STATE_TIMEOUT,          DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pMHMinStateTimeout,          6);
            v.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT,       DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pMHMinSendMsgTimeout,        6);
            v.AddP(PType.MH_INTER_MSG_DELAY,            DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pMHInterMsgDelay,            6);
            v.AddP(PType.MH_MSG_ABORTED_DELAY,          DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pMHMsgAbortedDelay,          6);
            v.AddP(PType.MH_PTT_DISABLED_TONE,          DType.UInt,         EType.U8_U8,            EvtType.NONE,      _pMHPttDisabledTone,          6);
            v.AddP(PType.MH_SEND_RETRY_LIMIT,           DType.UInt,         EType.U8_U8,            EvtType.NONE,      _pMHSendRetryLimit,           6);
            v.AddP(PType.TMP_EMG_CHECK_CNT,             DType.UInt,         EType.U16_U16,          EvtType.NONE,      _pTmpEmgCheckCnt,             6);
            v.AddP(PType.SPRITE_MAX_AGE,                DType.UInt,         EType.UINTVAR_U32,      EvtType.NONE,      _pSpriteMaxAge,               6);
            // Among the M27 settings, only the interim-ack timeout uses U32_U32. The T0 to T4
            // timers use U16_U16, while AckR, N2, N3 and the baud index use U8_U8.
            v.AddP(PType.M27_INTERIM_ACK_TIMEOUT,       DType.UInt,         EType.U32_U32,          EvtType.NONE,      _pM27InterimAckTimeout,       6);
            v.AddP(PType.M27_T0,                        DType.UInt,         EType.U16_U16,          EvtType.NONE,      _pM27T0,                      6);
            v.AddP(PType.M27_T1,                        DType.UInt,         EType.U16_U16,          EvtType.NONE,      _pM27T1,                      6);
            v.AddP(PType.M27_T2,                        DType.UInt,         EType.U16_U16,          EvtType.NONE,      _pM27T2,                      6);
            v.AddP(PType.M27_T3,                        DType.UInt,         EType.U16_U16,          EvtType.NONE,      _pM27T3,                      6);
            v.AddP(PType.M27_T4,                        DType.UInt,         EType.U16_U16,          EvtType.NONE,      _pM27T4,                      6);
            v.AddP(PType.M27_ACKR,                      DType.UInt,         EType.U8_U8,            EvtType.NONE,      _pM27AckR,                    6);
            v.AddP(PType.M27_N2,                        DType.UInt,         EType.U8_U8,            EvtType.NONE,      _pM27N2,                      6);
            v.AddP(PType.M27_N3,                        DType.UInt,         EType.U8_U8,            EvtType.NONE,      _pM27N3,                      6);
            v.AddP(PType.M27_BAUD_INDEX,                DType.UInt,         EType.U8_U8,            EvtType.NONE,      _pM27BaudIndex,               6);
            // The UART0 and UART1 blocks list the same seven settings in the same order with
            // identical display types and encodings, differing only in parameter ids and label
            // fields. A change to one block's encodings therefore leaves the two UARTs
            // inconsistent unless it is repeated in the other.
            v.AddP(PType.UART0_BAUD_RATE,               DType.UInt,         EType.U32_U32,          EvtType.NONE,      _pUart0Baudrate,              6);
            v.AddP(PType.UART0_PACING,                  DType.UInt,         EType.U16_U16,          EvtType.NONE,      _pUart0Pacing,                6);
            v.AddP(PType.UART0_FLAGS,                   DType.UInt,         EType.U16_U16,          EvtType.NONE,      _pUart0Flags,                 6);
            v.AddP(PType.UART0_DATA_LENGTH,             DType.UInt,         EType.U8_U8,            EvtType.NONE,      _pUart0DataLength,            6);
            // For the parity and stop-bit combo boxes, 1 is passed in the position that holds
            // waypointCount on the waypoint lines. The same _bParity and _bStopBits tables are
            // shared by both UARTs.
            v.AddP(PType.UART0_PARITY,                  DType.ComboBox,     EType.U8_U8,            EvtType.NONE,      _pUart0Parity,                6, 1, _bParity);
            v.AddP(PType.UART0_STOP_BITS,               DType.ComboBox,     EType.U8_U8,            EvtType.NONE,      _pUart0StopBits,              6, 1, _bStopBits);
            v.AddP(PType.UART0_CHAR_DELAY,              DType.UInt,         EType.U8_U8,            EvtType.NONE,      _pUart0CharDelay,             6);
            v.AddP(PType.UART1_BAUD_RATE,               DType.UInt,         EType.U32_U32,          EvtType.NONE,      _pUart1Baudrate,              6);
            v.AddP(PType.UART1_PACING,                  DType.UInt,         EType.U16_U16,          EvtType.NONE,      _pUart1Pacing,                6);
            v.AddP(PType.UART1_FLAGS,                   DType.UInt,         EType.U16_U16,          EvtType.NONE,      _pUart1Flags,                 6);
            v.AddP(PType.UART1_DATA_LENGTH,             DType.UInt,         EType.U8_U8,            EvtType.NONE,      _pUart1DataLength,            6);
            v.AddP(PType.UART1_PARITY,                  DType.ComboBox,     EType.U8_U8,            EvtType.NONE,      _pUart1Parity,                6, 1, _bParity);
            v.AddP(PType.UART1_STOP_BITS,               DType.ComboBox,     EType.U8_U8,            EvtType.NONE,      _pUart1StopBits,              6, 1, _bStopBits);
            v.AddP(PType.UART1_CHAR_DELAY,              DType.UInt,         EType.U8_U8,            EvtType.NONE,      _pUart1CharDelay,             6);
            // TMP_OPTION_FLAGS is a ComboBox like the UART parity and stop-bit settings and passes
            // 1 and a table in the same positions. It differs from them by using the 32-bit
            // encoding and ending in 0 rather than 6.
            v.AddP(PType.TMP_OPTION_FLAGS,              DType.ComboBox,     EType.U32_U32,          EvtType.NONE,      _pTmpOptionFlags,             0, 1, _bTmpOptionFlagsTait);
            // The two TMP timeouts that close the list are fixed-width U32_U32 integers with a
            // trailing 0, like the other general parameters above.
            v.AddP(PType.TMP_POWER_DOWN_TIMEOUT,        DType.UInt,         EType.U32_U32,          EvtType.NONE,      _pTmpPowerDownTimeout,        0);
            v.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT,  DType.UInt,         EType.U32_U32,          EvtType.NONE,      _pTmpPendingShutdownTimeout,  0);

            // The object is returned only after every group, event and parameter call has run on
            // it.
            return v;
        }
    }
}
