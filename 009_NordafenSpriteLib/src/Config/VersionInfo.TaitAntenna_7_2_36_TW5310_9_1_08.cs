/*
 * Two private static builders each create a new VersionInfo, fill it through one fixed sequence of
 * AddG, AddE and AddP calls on that instance, and return it. The first makes six AddG calls,
 * seventeen AddE calls and a long run of AddP calls. The second makes the same six AddG calls in
 * the same order, then a single AddP call. In every AddP call the sixth argument is either a
 * literal group id that appears as the first AddG argument, the literal 0, or _idTechnical. The
 * labels, choice lists and group ids passed in are static members of the partial VersionInfo
 * class. The builders share no state beyond those members.
 */
using System;
using System.Windows.Forms;

using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config {
    public partial class VersionInfo {

        /// <summary>
        /// Each call builds its result from scratch, so callers never share the instance it
        /// returns. The AddG calls come first, then the AddE calls, then the AddP calls. Keep that
        /// order when inserting entries, since AddP refers to group ids and event types through its
        /// arguments.
        /// </summary>
        private static VersionInfo Get7_2_36_TaitAntenna () {

            // Number of waypoints, passed to the waypoint entries only, in the multiplicity slot
            // that the entries below with a choice list fill with 1u or 0.
            uint waypointCount = 20u;
            // Number of IOP entries; assigned just before the TMP_IOP block so those seven calls
            // share one value. Keep it assigned before its first use, or the compiler rejects the
            // read.
            uint iopCount;

            VersionInfo versionInfo;
            versionInfo = new VersionInfo();


            // The first argument is a group id that AddP calls reuse: 3 for the bundle and quota
            // entries, 5 for BASE_ADDRESS, and 4 for the waypoint entries. No AddP call in this
            // file passes -3 or -2. Event and miscellaneous entries pass 0 instead.
            versionInfo.AddG(5, -1, _gServer);
            versionInfo.AddG(3, -1, _gBandwidth);
            versionInfo.AddG(4, -1, _gWaypoints);
            // Only the two negative ids take literal label strings, each ending in "|". The other
            // four groups take static label members.
            versionInfo.AddG(-3, -1, "Events|");
            versionInfo.AddG(-2, -1, "Miscellaneous|");
            versionInfo.AddG(6, -1, _gTechnical);


            // The third argument is 4 for PERIODIC and VIO, 2 for DISTANCE and 1 for every other
            // event type. Each EvtType used here is later named by one or more AddP entries that
            // take that event type.
            versionInfo.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            versionInfo.AddE(EvtType.VIO, _eVioEvent, 4);
            versionInfo.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
            versionInfo.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
            versionInfo.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            versionInfo.AddE(EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
            versionInfo.AddE(EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
            versionInfo.AddE(EvtType.MOVING, _eMovingEvent, 1);
            versionInfo.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            versionInfo.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
            versionInfo.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
            versionInfo.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
            versionInfo.AddE(EvtType.TRACKING, _eTrackingEvent, 1);
            versionInfo.AddE(EvtType.TURN, _eTurnEvent, 1);
            versionInfo.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);
            versionInfo.AddE(EvtType.SAFE_AREA, _eSafeAreaEvent, 1);
            versionInfo.AddE(EvtType.USER_INPUT, _eUserInputEvent, 1);
        
            // software parameters (generic)
            versionInfo.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3);
            // All six entries in this block use DType.UInt with EType.UINTVAR_U32 and group 3.
            // Only these and BASE_ADDRESS use the non-zero literal groups 3 and 5.
            versionInfo.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3);
            versionInfo.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3);
            versionInfo.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3);
            versionInfo.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3);
            versionInfo.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3);
            // software parameters
            versionInfo.AddP(PType.BASE_ADDRESS, DType.Mpt1327Address, EType.U32_U32, EvtType.NONE, _pBaseAddress_TAIT, 5);
            // The waypoint entries are the only ones that pass both waypointCount and
            // FLG_COLLATE, which sets them apart from the other group-4 setting. Keep the four
            // arguments in this order.
            versionInfo.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, ParameterDefinition.FLG_COLLATE);
            versionInfo.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, ParameterDefinition.FLG_COLLATE);
            // This is the only waypoint entry with a choice list. The circle and hysteresis
            // entries pass null in that slot.
            versionInfo.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, ParameterDefinition.FLG_COLLATE);
            // These three entries take EvtType.ALL rather than one event type. The two bitmask
            // ones pass 0 for the multiplicity together with their hardware-specific lists.
            versionInfo.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0);
            // This is the only entry that uses EType.VARBITMASK_U32.
            versionInfo.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_HW);
            versionInfo.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_HW_LOGGING);
            versionInfo.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0);
            versionInfo.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
            // The four speed entries, SPEEDING_MIN_SPEED, MOVING_MIN_SPEED, STOPPED_MAX_SPEED and
            // TURN_MIN_SPEED, are the only ones typed DType.Double. All four use
            // EType.UINTVAR_DBLx10.
            versionInfo.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0);
            versionInfo.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);
            versionInfo.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);
            versionInfo.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0);
            versionInfo.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0);
            versionInfo.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
            versionInfo.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);
            // VIO_WATCH_BITMASK uses U16_U16 and the antenna-specific list. VIO_CONDITIONS, for
            // the same event, uses U8_U8 with a generic list.
            versionInfo.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask, 0, 0, _bVioWatchBitmask_Antenna);
            versionInfo.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
            versionInfo.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);
            versionInfo.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0);
            versionInfo.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0);
            versionInfo.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0);
            versionInfo.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnMinBearing, 0);
            versionInfo.AddP(PType.USER_INPUT_STATUS, DType.UInt, EType.U8_U8, EvtType.USER_INPUT, _pUserInputStatus, 0);
            // Both BYTE_22 entries use EvtType.NONE. The flags entry goes in group 0 and the
            // timeout entry goes in _idTechnical.
            versionInfo.AddP(PType.BYTE_22_FLAGS, DType.CheckBox, EType.U8_U8, EvtType.NONE, _pByte22Flags, 0);
            versionInfo.AddP(PType.BYTE_22_TIMEOUT, DType.UInt, EType.U16_U16, EvtType.NONE, _pByte22Timeout, _idTechnical);
            // OPTION_FLAGS is the only entry with EType.VALUEMASK_U32. It pairs the Tait label
            // variant with the Tait list variant.
            versionInfo.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_Tait_2, 0, 1u, _bOptionFlags_Tait_2);
            // UART0_BAUD_RATE here is a ComboBox in group 0 with the nmeaonly label and list. The
            // second builder defines the same PType as a plain UInt in _idTechnical, and
            // UART1_BAUD_RATE below is also a plain UInt.
            versionInfo.AddP(PType.UART0_BAUD_RATE, DType.ComboBox, EType.U32_U32, EvtType.NONE, _pUart0Baudrate_nmeaonly, 0, 1u, _bUart0Baudrate_nmeaonly);
            versionInfo.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0);
            versionInfo.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0);
            versionInfo.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0);
            versionInfo.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0);
            versionInfo.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0);
            versionInfo.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0);
            versionInfo.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0);
            versionInfo.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0);

            // TECH_STOP_TIME_REQUIRED is placed in group 0, while the loop interval next to it
            // goes in _idTechnical.
            versionInfo.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0);
            versionInfo.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, _idTechnical);

            // From here to the end, all entries use _idTechnical except the two TMP timeouts
            // marked further down.
            versionInfo.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, _idTechnical);
            versionInfo.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, _idTechnical);

            versionInfo.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, _idTechnical);
            versionInfo.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, _idTechnical);
            // LMP_PERIODIC_ENABLED is a CheckBox encoded as BOOL_BOOL, like EVENT_ENABLED.
            versionInfo.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, _idTechnical);

            // The first five MH timing entries use UINTVAR_U32. The tone and retry-limit entries
            // use fixed U8_U8.
            versionInfo.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, _idTechnical);
            versionInfo.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, _idTechnical);
            versionInfo.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, _idTechnical);
            versionInfo.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, _idTechnical);
            versionInfo.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, _idTechnical);
            versionInfo.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, _idTechnical);
            versionInfo.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, _idTechnical);

            versionInfo.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, _idTechnical);

            versionInfo.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pSpriteMaxAge, _idTechnical);
            // The M27 block mixes widths: the interim-ack timeout is U32_U32, T0 to T4 are
            // U16_U16, and the remaining four are U8_U8.
            versionInfo.AddP(PType.M27_INTERIM_ACK_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pM27InterimAckTimeout, _idTechnical);
            versionInfo.AddP(PType.M27_T0, DType.UInt, EType.U16_U16, EvtType.NONE, _pM27T0, _idTechnical);
            versionInfo.AddP(PType.M27_T1, DType.UInt, EType.U16_U16, EvtType.NONE, _pM27T1, _idTechnical);
            versionInfo.AddP(PType.M27_T2, DType.UInt, EType.U16_U16, EvtType.NONE, _pM27T2, _idTechnical);
            versionInfo.AddP(PType.M27_T3, DType.UInt, EType.U16_U16, EvtType.NONE, _pM27T3, _idTechnical);
            versionInfo.AddP(PType.M27_T4, DType.UInt, EType.U16_U16, EvtType.NONE, _pM27T4, _idTechnical);
            versionInfo.AddP(PType.M27_ACKR, DType.UInt, EType.U8_U8, EvtType.NONE, _pM27AckR, _idTechnical);
            versionInfo.AddP(PType.M27_N2, DType.UInt, EType.U8_U8, EvtType.NONE, _pM27N2, _idTechnical);
            versionInfo.AddP(PType.M27_N3, DType.UInt, EType.U8_U8, EvtType.NONE, _pM27N3, _idTechnical);
            versionInfo.AddP(PType.M27_BAUD_INDEX, DType.UInt, EType.U8_U8, EvtType.NONE, _pM27BaudIndex, _idTechnical);

            // The UART0 and UART1 blocks list the same settings in the same order. The exception
            // is the baud rate: UART0's is defined earlier in group 0, while UART1's is defined
            // here in the technical group.
            versionInfo.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Pacing, _idTechnical);
            versionInfo.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Flags, _idTechnical);
            versionInfo.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0DataLength, _idTechnical);
            // Both UARTs share the _bParity and _bStopBits lists. Their multiplicity is 1u,
            // matching the other ComboBox entries.
            versionInfo.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0Parity, _idTechnical, 1u, _bParity);
            versionInfo.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0StopBits, _idTechnical, 1u, _bStopBits);
            versionInfo.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0CharDelay, _idTechnical);
            versionInfo.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart1Baudrate, _idTechnical);
            versionInfo.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Pacing, _idTechnical);
            versionInfo.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Flags, _idTechnical);
            versionInfo.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1DataLength, _idTechnical);
            versionInfo.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1Parity, _idTechnical, 1u, _bParity);
            versionInfo.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1StopBits, _idTechnical, 1u, _bStopBits);
            versionInfo.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1CharDelay, _idTechnical);

            // These two timeouts use group 0 rather than _idTechnical, unlike their TMP
            // neighbours.
            versionInfo.AddP(PType.TMP_POWER_DOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPowerDownTimeout, 0);
            versionInfo.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPendingShutdownTimeout, 0);
            
            // WDT_FLAGS is a bitmask with multiplicity 1u but no FLG_COLLATE flag, unlike the IOP
            // entries further down.
            versionInfo.AddP(PType.WDT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWdtFlags, _idTechnical, 1u, _bWdtFlags);
            versionInfo.AddP(PType.WDT_RADIO_CHECK_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pWdtRadioCheckLimit, _idTechnical);
            versionInfo.AddP(PType.WDT_RADIO_CHECK_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtRadioCheckPeriod, _idTechnical);
            versionInfo.AddP(PType.WDT_HOST_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtHostPeriod, _idTechnical);
            // One entry (1u) for each TMP_IOP setting that follows. It matches the 1u given
            // literally for the other choice-list parameters.
            iopCount = 1u;
            // This uses the 5300-specific bit-number list. The other IOP entries use generic lists
            // or none, and all take the FLG_COLLATE flag.
            versionInfo.AddP(PType.TMP_IOP_BIT_NUMBER, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pTmpIopBitNumber, _idTechnical, iopCount, _bTmpIopBitNumber_5300, ParameterDefinition.FLG_COLLATE);
            versionInfo.AddP(PType.TMP_IOP_EDGE_TYPE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pTmpIopEdgeType, _idTechnical, iopCount, _bTmpIopEdgeType, ParameterDefinition.FLG_COLLATE);
            versionInfo.AddP(PType.TMP_IOP_EDGE_COUNT, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pTmpIopEdgeCount, _idTechnical, iopCount, _bTmpIopEdgeCount, ParameterDefinition.FLG_COLLATE);
            // The last four IOP entries are plain UInt values with no list. The first three are
            // ComboBox entries with lists. All seven share iopCount and _idTechnical.
            versionInfo.AddP(PType.TMP_IOP_DEBOUNCE_MS, DType.UInt, EType.U8_U8, EvtType.NONE, _pTmpIopDebounceMs, _idTechnical, iopCount, null, ParameterDefinition.FLG_COLLATE);
            versionInfo.AddP(PType.TMP_IOP_SEQUENCE_TIME, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpIopSequenceTime, _idTechnical, iopCount, null, ParameterDefinition.FLG_COLLATE);
            versionInfo.AddP(PType.TMP_IOP_GUARD_TIME, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpIopGuardTime, _idTechnical, iopCount, null, ParameterDefinition.FLG_COLLATE);
            versionInfo.AddP(PType.TMP_IOP_OFF_TIME, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpIopOffTime, _idTechnical, iopCount, null, ParameterDefinition.FLG_COLLATE);
            
            // The instance is returned with every entry added above. Nothing here clears or
            // reorders entries after they are added.
            return versionInfo;
        }

        /// <summary>
        /// This builder repeats the first builder's six group definitions, with the same ids and
        /// labels in the same order. It adds no events and only one parameter.
        /// </summary>
        private static VersionInfo Get9_1_08_TW5310 () {
            
            VersionInfo versionInfo;

            versionInfo = new VersionInfo();

            // These six calls match the first builder's group calls argument for argument. Any
            // change to the group ids should keep both builders in line with the AddP group
            // arguments that use them.
            versionInfo.AddG(5, -1, _gServer);
            versionInfo.AddG(3, -1, _gBandwidth);
            versionInfo.AddG(4, -1, _gWaypoints);
            versionInfo.AddG(-3, -1, "Events|");
            versionInfo.AddG(-2, -1, "Miscellaneous|");
            versionInfo.AddG(6, -1, _gTechnical);

            // Here UART0_BAUD_RATE is a plain UInt with U32_U32 in _idTechnical. It has no
            // multiplicity and no list, and it uses the _pUart0Baudrate label rather than the
            // nmeaonly variant.
            versionInfo.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart0Baudrate, _idTechnical);
                        
            // The returned instance holds only the six groups and this one parameter.
            return versionInfo;

        }
    }
}
