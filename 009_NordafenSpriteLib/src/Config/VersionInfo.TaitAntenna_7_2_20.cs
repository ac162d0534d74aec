/*
 * Builds and returns a new VersionInfo filled from a fixed table of calls: AddG calls first, then
 * one AddE call per EvtType, then AddP rows keyed by PType. Each AddP row pairs a PType with a
 * DType, an EType, an EvtType, a field, and one to four integer or list arguments. The method
 * takes no input and keeps nothing between calls, so each call starts again from an empty
 * VersionInfo. Every value it passes is a literal, an enum member or an existing field.
 */
using System;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Being private and static, this is reachable only from code inside VersionInfo, in any
        /// part of the partial class. Callers get the finished object back, not a shared instance.
        /// </summary>
        private static VersionInfo Get7_2_20_TaitAntenna()
        {
            // Filled by the calls below in the order written, then returned at the end. No row is
            // added conditionally, so every result carries the same set of rows.
            VersionInfo vInfo = new VersionInfo();

            // Number of waypoints, passed only to the waypoint parameters, in the same AddP
            // argument slot (the multiplicity) where other rows pass 1 or 0.
            const uint waypointCount = 20;

            // Headings

            vInfo.AddG(5, -1, _gServer);
            // Every AddG call passes -1 as its second argument. The positive first arguments, 3 to
            // 6, are the same values that AddP rows pass right after their field. The event and
            // miscellaneous AddP rows pass 0, and no AddG call here uses 0.
            vInfo.AddG(3, -1, _gBandwidth);
            vInfo.AddG(4, -1, _gWaypoints);
            // These two calls pass literal strings ending in '|' instead of shared fields, along
            // with negative first arguments. Neither -3 nor -2 appears as an integer argument in
            // any AddP row below.
            vInfo.AddG(-3, -1, "Events|");
            vInfo.AddG(-2, -1, "Miscellaneous|");
            vInfo.AddG(6, -1, _gTechnical);

            // Event Types

            vInfo.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            vInfo.AddE(EvtType.VIO, _eVioEvent, 4);
            // The third AddE argument is 4 for PERIODIC and VIO, 2 for DISTANCE and 1 for the
            // thirteen types that follow. That makes sixteen event types registered in total.
            vInfo.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
            vInfo.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
            vInfo.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            vInfo.AddE(EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
            vInfo.AddE(EvtType.IGNITION_ON, _eIgnitionOnEvent,  1);
            vInfo.AddE(EvtType.MOVING, _eMovingEvent, 1);
            vInfo.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            vInfo.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
            vInfo.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
            vInfo.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
            vInfo.AddE(EvtType.TRACKING,_eTrackingEvent, 1);
            vInfo.AddE(EvtType.TURN, _eTurnEvent, 1);
            vInfo.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);
            vInfo.AddE(EvtType.SAFE_AREA, _eSafeAreaEvent, 1);


            // Server Parameters

            vInfo.AddP(PType.BUNDLE_MAX_SIZE,            DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pBundleMaxSize, 3);
            vInfo.AddP(PType.BUNDLE_TIMER,               DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pBundleTimer, 3);
            vInfo.AddP(PType.QUOTA_MAX_TRANSMISSIONS,    DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pQuotaMaxTransmissions, 3);
            vInfo.AddP(PType.QUOTA_TIME_INTERVAL,        DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pQuotaTimeInterval, 3);
            vInfo.AddP(PType.QUOTA_SUSPEND_TIME,         DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pQuotaSuspendTime, 3);
            // All six server rows share DType.UInt, EType.UINTVAR_U32 and EvtType.NONE, and each
            // passes 3 as its only integer. The BASE_ADDRESS row that follows is the only one
            // passing 5, and the only one with the address DType.
            vInfo.AddP(PType.LF_UN_ACK_COUNT_WINDOW,     DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pLFUnAckCountWindow, 3);

            // Tait Antenna Specific

            vInfo.AddP(PType.BASE_ADDRESS,               DType.Mpt1327Address,  EType.U32_U32,          EvtType.NONE, _pBaseAddress_TAIT, 5);

            // Bandwidth Efficiency Parameters

            vInfo.AddP(PType.WAYPOINT_CIRCLE,            DType.Circle,          EType.CIRCLE,           EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 4);
            vInfo.AddP(PType.WAYPOINT_HYSTERESIS,        DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 4);
            // The three waypoint rows are the only ones whose multiplicity slot holds
            // waypointCount (20) rather than 0 or 1. Of the three, only WAYPOINT_FLAGS, a Bitmask
            // row, passes a non-null list. The other two pass null so that the trailing 4 still
            // lands in its positional slot.
            vInfo.AddP(PType.WAYPOINT_FLAGS,             DType.Bitmask,         EType.U8_U8,            EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 4 );

            // Event Parameters

            vInfo.AddP(PType.EVENT_ENABLED,              DType.CheckBox,        EType.BOOL_BOOL,        EvtType.ALL, _pEventEnabled, 0);
            // Bitmask rows supply the names of their bits through the bitmask argument. The 0
            // before it fills the multiplicity slot.
            vInfo.AddP(PType.EVENT_REPORT_FORM,          DType.Bitmask,         EType.VARBITMASK_U32,   EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_HW);
            // EVENT_ENABLED, EVENT_REPORT_FORM and EVENT_FLAGS are the only rows tagged
            // EvtType.ALL rather than a single event type. Each row from here to
            // TURN_TIME_INTERVAL is instead tagged with one specific EvtType.
            vInfo.AddP(PType.EVENT_FLAGS,                DType.Bitmask,         EType.U16_U16,          EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_HW_LOGGING);

            // A single event type can own several rows, and they need not be adjacent. STOPPED,
            // for example, owns STOPPED_REQUIRED_TIME here plus STOPPED_MAX_SPEED and
            // STOPPED_MAX_DISTANCE further down. TURN likewise owns TURN_MIN_BEARING,
            // TURN_MIN_SPEED and TURN_TIME_INTERVAL.
            vInfo.AddP(PType.REQUIRED_DISTANCE,          DType.UInt,            EType.UINTVAR_U32,      EvtType.DISTANCE, _pRequiredDistance, 0);

            // As with the other Bitmask rows in this block, 0 fills the multiplicity slot and the
            // names come from the list argument. VIO_WATCH_BITMASK below has the same event type
            // but uses EType.U16_U16 instead of U8_U8.
            vInfo.AddP(PType.VIO_CONDITIONS,             DType.Bitmask,         EType.U8_U8,            EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);

            // DType.Double appears in only four rows: SPEEDING_MIN_SPEED, MOVING_MIN_SPEED,
            // STOPPED_MAX_SPEED and TURN_MIN_SPEED. Each of them pairs it with
            // EType.UINTVAR_DBLx10, and no other DType uses that EType.
            vInfo.AddP(PType.SPEEDING_MIN_SPEED,         DType.Double,          EType.UINTVAR_DBLx10,   EvtType.SPEEDING, _pSpeedingMinSpeed, 0);

            vInfo.AddP(PType.IGNITION_ON_REPORT_DELAY,   DType.UInt,            EType.UINTVAR_U32,      EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);
            vInfo.AddP(PType.IGNITION_OFF_REPORT_DELAY,  DType.UInt,            EType.UINTVAR_U32,      EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);

            vInfo.AddP(PType.RADIO_ON_REPORT_DELAY,      DType.UInt,            EType.UINTVAR_U32,      EvtType.RADIO_ON, _pRadioOnReportDelay, 0);

            vInfo.AddP(PType.STOPPED_REQUIRED_TIME,      DType.UInt,            EType.UINTVAR_U32,      EvtType.STOPPED, _pStoppedRequiredTime, 0);

            vInfo.AddP(PType.GPS_FIX_TIME_REQUIRED,      DType.UInt,            EType.UINTVAR_U32,      EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
            vInfo.AddP(PType.GPS_NO_FIX_TIME_REQUIRED,   DType.UInt,            EType.UINTVAR_U32,      EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);

            // This is the second VIO row; VIO_CONDITIONS above is the first. The two carry
            // different lists and different encodings, so their bits are named independently.
            vInfo.AddP(PType.VIO_WATCH_BITMASK,          DType.Bitmask,         EType.U16_U16,          EvtType.VIO, _pVioWatchBitmask, 0, 0, _bVioWatchBitmask_Antenna);

            vInfo.AddP(PType.PERIODIC_TIME_INTERVAL,     DType.UInt,            EType.UINTVAR_U32,      EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
            // PERIODIC_CONDITIONS is a Bitmask row with EType.U8_U8, the same pairing
            // VIO_CONDITIONS uses. It draws on its own list argument.
            vInfo.AddP(PType.PERIODIC_CONDITIONS,        DType.Bitmask,         EType.U8_U8,            EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);

            vInfo.AddP(PType.PTT_SUSPEND_TIME,           DType.UInt,            EType.UINTVAR_U32,      EvtType.PTT, _pPttSuspendTime, 0);

            vInfo.AddP(PType.TRACKING_TIME_INTERVAL,     DType.UInt,            EType.UINTVAR_U32,      EvtType.TRACKING, _pTrackingTimeInterval, 0);
            vInfo.AddP(PType.TRACKING_LENGTH,            DType.UInt,            EType.UINTVAR_U32,      EvtType.TRACKING, _pTrackingLength, 0);

            vInfo.AddP(PType.TURN_MIN_BEARING,           DType.UInt,            EType.UINTVAR_U32,      EvtType.TURN, _pTurnMinBearing, 0);

            vInfo.AddP(PType.MOVING_MIN_SPEED,           DType.Double,          EType.UINTVAR_DBLx10,   EvtType.MOVING, _pMovingMinSpeed, 0);
            vInfo.AddP(PType.MOVING_MIN_DISTANCE,        DType.UInt,            EType.UINTVAR_U32,      EvtType.MOVING, _pMovingMinDistance, 0);

            vInfo.AddP(PType.STOPPED_MAX_SPEED,          DType.Double,          EType.UINTVAR_DBLx10,   EvtType.STOPPED, _pStoppedMaxSpeed, 0);
            vInfo.AddP(PType.STOPPED_MAX_DISTANCE,       DType.UInt,            EType.UINTVAR_U32,      EvtType.STOPPED, _pStoppedMaxDistance, 0);

            vInfo.AddP(PType.TURN_MIN_SPEED,             DType.Double,          EType.UINTVAR_DBLx10,   EvtType.TURN, _pTurnMinSpeed, 0);
            vInfo.AddP(PType.TURN_TIME_INTERVAL,         DType.UInt,            EType.UINTVAR_U32,      EvtType.TURN, _pTurnTimeInterval, 0);

            // Miscellaneous Parameters

            vInfo.AddP(PType.OPTION_FLAGS,               DType.UInt,            EType.VALUEMASK_U32,    EvtType.NONE, _pOptionFlags, 0);
            // The miscellaneous rows pass 0 after the field, like the event rows, but are tagged
            // EvtType.NONE. OPTION_FLAGS above is the only row using EType.VALUEMASK_U32.
            vInfo.AddP(PType.AVERAGE_SPEED_INTERVAL,     DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pAverageSpeedInterval, 0);
            vInfo.AddP(PType.CONFIDENCE_LEVEL,           DType.UInt,            EType.U8_U8,            EvtType.NONE, _pConfidenceLevel, 0);

            vInfo.AddP(PType.TECH_STOP_TIME_REQUIRED,    DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pTechStopTimeRequired, 0);

            // Technical Parameters

            vInfo.AddP(PType.EVENT_LOOP_INTERVAL,        DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pEventLoopInterval, 6);

            // Technical rows pass 6 after the field. They add a multiplicity and a list only when
            // their DType is ComboBox or Bitmask.
            vInfo.AddP(PType.RSSI_VALID_TIME,            DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pRssiValidTime, 6);

            vInfo.AddP(PType.TMP_LOOP_INTERVAL,          DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pTmpLoopInterval, 6);

            vInfo.AddP(PType.LMP_LOOP_INTERVAL,          DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pLmpLoopInterval, 6);

            vInfo.AddP(PType.LMP_MIN_REQUEST_INTERVAL,   DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pLmpMinRequestInterval, 6);

            // This is the second DType.CheckBox row. Like EVENT_ENABLED it pairs CheckBox with
            // EType.BOOL_BOOL, but it is tagged EvtType.NONE rather than ALL.
            vInfo.AddP(PType.LMP_PERIODIC_ENABLED,       DType.CheckBox,        EType.BOOL_BOOL,        EvtType.NONE, _pLmpPeriodicenabled, 6);

            vInfo.AddP(PType.MH_NOT_BUSY_INTERVAL,       DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pMHNotBusyInterval, 6);
            vInfo.AddP(PType.MH_MIN_STATE_TIMEOUT,       DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pMHMinStateTimeout, 6);
            vInfo.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT,    DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            vInfo.AddP(PType.MH_INTER_MSG_DELAY,         DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pMHInterMsgDelay, 6);
            vInfo.AddP(PType.MH_MSG_ABORTED_DELAY,       DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pMHMsgAbortedDelay, 6);
            vInfo.AddP(PType.MH_PTT_DISABLED_TONE,       DType.UInt,            EType.U8_U8,            EvtType.NONE, _pMHPttDisabledTone, 6);
            vInfo.AddP(PType.MH_SEND_RETRY_LIMIT,        DType.UInt,            EType.U8_U8,            EvtType.NONE, _pMHSendRetryLimit, 6);

            vInfo.AddP(PType.TMP_EMG_CHECK_CNT,          DType.UInt,            EType.U16_U16,          EvtType.NONE, _pTmpEmgCheckCnt, 6);

            vInfo.AddP(PType.SPRITE_MAX_AGE,             DType.UInt,            EType.UINTVAR_U32,      EvtType.NONE, _pSpriteMaxAge, 6);

            // The M27 rows mix three fixed-width encodings: U32_U32 for the interim-ack timeout,
            // U16_U16 for T0 to T4, and U8_U8 for the remaining four. In every case DType stays
            // UInt.
            vInfo.AddP(PType.M27_INTERIM_ACK_TIMEOUT,    DType.UInt,            EType.U32_U32,          EvtType.NONE, _pM27InterimAckTimeout, 6);
            vInfo.AddP(PType.M27_T0,                     DType.UInt,            EType.U16_U16,          EvtType.NONE, _pM27T0, 6);
            vInfo.AddP(PType.M27_T1,                     DType.UInt,            EType.U16_U16,          EvtType.NONE, _pM27T1, 6);
            vInfo.AddP(PType.M27_T2,                     DType.UInt,            EType.U16_U16,          EvtType.NONE, _pM27T2, 6);
            vInfo.AddP(PType.M27_T3,                     DType.UInt,            EType.U16_U16,          EvtType.NONE, _pM27T3, 6);
            vInfo.AddP(PType.M27_T4,                     DType.UInt,            EType.U16_U16,          EvtType.NONE, _pM27T4, 6);
            vInfo.AddP(PType.M27_ACKR,                   DType.UInt,            EType.U8_U8,            EvtType.NONE, _pM27AckR, 6);
            vInfo.AddP(PType.M27_N2,                     DType.UInt,            EType.U8_U8,            EvtType.NONE, _pM27N2, 6);
            vInfo.AddP(PType.M27_N3,                     DType.UInt,            EType.U8_U8,            EvtType.NONE, _pM27N3, 6);
            vInfo.AddP(PType.M27_BAUD_INDEX,             DType.UInt,            EType.U8_U8,            EvtType.NONE, _pM27BaudIndex, 6);

            // The UART0 rows and the UART1 rows below pair field for field with identical DType
            // and EType. Both blocks also share the _bParity and _bStopBits lists. Changing an
            // encoding in one block does not change it in the other.
            vInfo.AddP(PType.UART0_BAUD_RATE,            DType.UInt,            EType.U32_U32,          EvtType.NONE, _pUart0Baudrate, 6);
            vInfo.AddP(PType.UART0_PACING,               DType.UInt,            EType.U16_U16,          EvtType.NONE, _pUart0Pacing, 6);
            vInfo.AddP(PType.UART0_FLAGS,                DType.UInt,            EType.U16_U16,          EvtType.NONE, _pUart0Flags, 6);
            vInfo.AddP(PType.UART0_DATA_LENGTH,          DType.UInt,            EType.U8_U8,            EvtType.NONE, _pUart0DataLength, 6);
            // ComboBox rows in the technical block pass 1 in the multiplicity slot, unlike the
            // event Bitmask rows above, which pass 0. In both cases the list argument supplies the
            // choices.
            vInfo.AddP(PType.UART0_PARITY,               DType.ComboBox,        EType.U8_U8,            EvtType.NONE, _pUart0Parity, 6, 1, _bParity);
            vInfo.AddP(PType.UART0_STOP_BITS,            DType.ComboBox,        EType.U8_U8,            EvtType.NONE, _pUart0StopBits, 6, 1, _bStopBits);
            vInfo.AddP(PType.UART0_CHAR_DELAY,           DType.UInt,            EType.U8_U8,            EvtType.NONE, _pUart0CharDelay, 6);

            vInfo.AddP(PType.UART1_BAUD_RATE,            DType.UInt,            EType.U32_U32,          EvtType.NONE, _pUart1Baudrate, 6);
            vInfo.AddP(PType.UART1_PACING,               DType.UInt,            EType.U16_U16,          EvtType.NONE, _pUart1Pacing, 6);
            vInfo.AddP(PType.UART1_FLAGS,                DType.UInt,            EType.U16_U16,          EvtType.NONE, _pUart1Flags, 6);
            vInfo.AddP(PType.UART1_DATA_LENGTH,          DType.UInt,            EType.U8_U8,            EvtType.NONE, _pUart1DataLength, 6);
            vInfo.AddP(PType.UART1_PARITY,               DType.ComboBox,        EType.U8_U8,            EvtType.NONE, _pUart1Parity, 6, 1, _bParity);
            vInfo.AddP(PType.UART1_STOP_BITS,            DType.ComboBox,        EType.U8_U8,            EvtType.NONE, _pUart1StopBits, 6, 1, _bStopBits);
            vInfo.AddP(PType.UART1_CHAR_DELAY,           DType.UInt,            EType.U8_U8,            EvtType.NONE, _pUart1CharDelay, 6);

            // TMP_OPTION_FLAGS and the two timeouts after it pass 0 after the field, matching the
            // event and miscellaneous rows, while the rows around them pass 6. TMP_OPTION_FLAGS is
            // the only ComboBox row with EType.U32_U32.
            vInfo.AddP(PType.TMP_OPTION_FLAGS,           DType.ComboBox,        EType.U32_U32,          EvtType.NONE, _pTmpOptionFlags, 0, 1, _bTmpOptionFlagsTait);
            vInfo.AddP(PType.TMP_POWER_DOWN_TIMEOUT,     DType.UInt,            EType.U32_U32,          EvtType.NONE, _pTmpPowerDownTimeout, 0);
            vInfo.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT, DType.UInt,          EType.U32_U32,          EvtType.NONE, _pTmpPendingShutdownTimeout, 0);

            // WDT_FLAGS is a Bitmask row that passes 1 in the multiplicity slot, not 0. It is the
            // only Bitmask row outside the waypoint and event blocks.
            vInfo.AddP(PType.WDT_FLAGS,                  DType.Bitmask,         EType.U8_U8,            EvtType.NONE, _pWdtFlags, 6, 1, _bWdtFlags);
            vInfo.AddP(PType.WDT_RADIO_CHECK_LIMIT,      DType.UInt,            EType.U8_U8,            EvtType.NONE, _pWdtRadioCheckLimit, 6);
            vInfo.AddP(PType.WDT_RADIO_CHECK_PERIOD,     DType.UInt,            EType.U16_U16,          EvtType.NONE, _pWdtRadioCheckPeriod, 6);
            vInfo.AddP(PType.WDT_HOST_PERIOD,            DType.UInt,            EType.U16_U16,          EvtType.NONE, _pWdtHostPeriod, 6);


            // The seven TMP_IOP rows and the three waypoint rows are the only ones passing a
            // fourth trailing argument, which is 4 in every case. The ComboBox rows here supply
            // their choices through the list argument.
            vInfo.AddP(PType.TMP_IOP_BIT_NUMBER,         DType.ComboBox,        EType.U8_U8,            EvtType.NONE, _pTmpIopBitNumber,   6, 1, _bTmpIopBitNumber_5300,        4);
            vInfo.AddP(PType.TMP_IOP_EDGE_TYPE,          DType.ComboBox,        EType.U8_U8,            EvtType.NONE, _pTmpIopEdgeType,    6, 1, _bTmpIopEdgeType,              4);
            vInfo.AddP(PType.TMP_IOP_EDGE_COUNT,         DType.ComboBox,        EType.U8_U8,            EvtType.NONE, _pTmpIopEdgeCount,   6, 1, _bTmpIopEdgeCount,             4);
            // In the UInt IOP rows, null stands in the list slot only so that the trailing 4 keeps
            // its position in the argument list.
            vInfo.AddP(PType.TMP_IOP_DEBOUNCE_MS,        DType.UInt,            EType.U8_U8,            EvtType.NONE, _pTmpIopDebounceMs,  6, 1, null,                         4);
            vInfo.AddP(PType.TMP_IOP_SEQUENCE_TIME,      DType.UInt,            EType.U16_U16,          EvtType.NONE, _pTmpIopSequenceTime,6, 1, null,                         4);
            vInfo.AddP(PType.TMP_IOP_GUARD_TIME,         DType.UInt,            EType.U16_U16,          EvtType.NONE, _pTmpIopGuardTime,   6, 1, null,                         4);
            vInfo.AddP(PType.TMP_IOP_OFF_TIME,           DType.UInt,            EType.U16_U16,          EvtType.NONE, _pTmpIopOffTime,     6, 1, null,                         4);

            // Returned with every row added above; no validation or checking step runs first.
            return vInfo;
        }

      }
}
