/*
 * Builds the parameter catalogue for the non-IP 4.2.23 firmware by filling one new VersionInfo and
 * returning it. The catalogue has three parts: group numbers with their labels, event types with a
 * phrase and a small count, and parameter entries. Each parameter entry names its protocol type,
 * display type, encoding, owning event, phrase and group number, and may also give a repeat count,
 * an option table and a flags value. The parameters refer to the groups and events only by number
 * and EvtType, so the three parts must stay consistent with one another.
 */
using System;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    /// <summary>
    /// Parameter definitions and DPE phrases for parameters, events, and configurable DPE phrases associated with a particular version of SPRITE firmware.
    /// </summary>
    public partial class VersionInfo
    {
        /// <summary>
        /// Every call constructs and fills a fresh VersionInfo, so no caller shares an instance
        /// with another through this method.
        /// </summary>
        private static VersionInfo Get4_2_23_NonIp()
        {
            // Every AddG, AddE and AddP call below goes to this one object, which is returned
            // unchanged at the end.
            VersionInfo vers = new VersionInfo();
            // Number of waypoints: the multiplicity of the waypoint parameters below (circle,
            // hysteresis and flags).
            uint waypointCount = 20;
            // Number of IOP entries: the multiplicity of the seven I/O pin parameters below, which
            // must all use the same value to be edited as one repeated block.
            uint iopCount = 3;

            // The first AddG argument is the group number that AddP calls pass in their sixth
            // position. Group 5 holds the base and XRT addresses, group 3 the bundle and quota
            // limits, group 4 the waypoints, and group 6 the technical timings. A new group number
            // used in AddP needs a matching entry here.
            vers.AddG(5, -1, _gServer);
            vers.AddG(3, -1, _gBandwidth);
            vers.AddG(4, -1, _gWaypoints);
            vers.AddG(_idPassthru, -1, _gPassthru);
            // These two labels are literals, while the other groups use shared fields. Group -2
            // collects the WDT entries near the end. Group -3 gets no parameters in this method;
            // event-specific parameters pass group 0 and name their event in the fourth argument
            // instead.
            vers.AddG(-3, -1, "Events|");
            vers.AddG(-2, -1, "Miscellaneous|");
            vers.AddG(6, -1, _gTechnical);

            // The third argument is 1 for most events. It is 4 for PERIODIC and VIO and 2 for
            // DISTANCE.
            vers.AddE(EvtType.PTT, _ePttEvent, 1);
            vers.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            vers.AddE(EvtType.VIO, _eVioEvent, 4);
            vers.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
            vers.AddE(EvtType.EMERGENCY, _eEmergencyEvent, 1);
            vers.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
            vers.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            vers.AddE(EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
            vers.AddE(EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
            vers.AddE(EvtType.MOVING, _eMovingEvent, 1);
            vers.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            vers.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
            vers.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
            vers.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
            vers.AddE(EvtType.TRACKING, _eTrackingEvent, 1);
            vers.AddE(EvtType.TURN, _eTurnEvent, 1);
            vers.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);
            vers.AddE(EvtType.SAFE_AREA, _eSafeAreaEvent, 1);
            vers.AddE(EvtType.RSSI_CAPTURE, _eRssiCaptureEvent, 1);

            // EvtType.NONE marks parameters that are not tied to any event. Most unsigned values
            // pair DType.UInt with EType.UINTVAR_U32, while fixed-width encodings such as U8_U8
            // and U16_U16 appear further down.
            vers.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3);
            vers.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3);
            vers.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3);
            vers.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3);
            vers.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3);
            vers.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3);
            // Both radio addresses use DType.MototrboId over EType.U32_U32. XRT_ADDRESS adds a
            // count of 1, no option table, and 16u as the last argument; no other entry in this
            // method passes 16u.
            vers.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pBaseAddress_MOTO, 5);
            vers.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBasePort, 5);
            vers.AddP(PType.XRT_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pXrtAddress, 5, 1, null, 16u);
            // The three waypoint parameters share waypointCount and the flags value 4u, so each
            // waypoint carries a circle, a hysteresis and a flags byte; a different count on one
            // of them would leave the waypoints mismatched.
            vers.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 4u);
            vers.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 4u);
            vers.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 4u);
            // The first three event parameters use EvtType.ALL with group 0 and count 0. Every
            // parameter after them up to OPTION_FLAGS names one specific event type instead.
            vers.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0);
            // Bitmask entries pass their bit-definition table as the eighth argument; entries
            // without one pass null or stop before it. The _MOTO and _2 suffixes select which
            // table variant this firmware uses.
            vers.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO);
            vers.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO_LOGGING_2);
            vers.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0);
            vers.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
            // The four speed thresholds (speeding, moving, stopped and turn) are the only entries
            // that pair DType.Double with EType.UINTVAR_DBLx10. The other numeric values in this
            // method are integers.
            vers.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0);
            vers.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);
            vers.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);
            vers.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0);
            vers.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0);
            vers.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
            vers.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);
            // The VIO watch mask uses the _NONIP phrase and table over a 16-bit encoding, while
            // VIO_CONDITIONS above is an 8-bit mask.
            vers.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0, _bVioWatchBitmask_NONIP);
            vers.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
            vers.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);
            vers.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0);
            vers.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0);
            vers.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0);
            // Unlike the PTT and quota suspend times, which use UINTVAR_U32, the RSSI suspend time
            // is encoded as a fixed U16_U16.
            vers.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16, EvtType.RSSI_CAPTURE, _pRssiSuspendTime, 0);
            vers.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.RSSI_CAPTURE, _pRssiEventFlags, 0, 0, _bRssiEventOptions);
            vers.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnMinBearing, 0);
            vers.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0);
            vers.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0);
            vers.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0);
            vers.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0);
            vers.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0);
            vers.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0);
            // OPTION_FLAGS is the only entry encoded as EType.VALUEMASK_U32. It sits in group 0
            // with EvtType.NONE and count 1, so it belongs to no event.
            vers.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_3, 0, 1, _bOptionFlags_NONIP_2);
            vers.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0);
            vers.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0);
            vers.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0);
            // From here on, most entries fall in group 6, the technical group. They are loop
            // intervals, message-handler timeouts and retry limits, with widths from U8_U8 up to
            // UINTVAR_U32.
            vers.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, 6);
            vers.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, 6);
            vers.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, 6);
            vers.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, 6);
            vers.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, 6);
            vers.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, 6);
            vers.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, 6);
            vers.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, 6);
            vers.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            vers.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, 6);
            vers.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, 6);
            vers.AddP(PType.MH_RADIO_BUSY_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHRadioBusyDelay, 6);
            vers.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, 6);
            vers.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, 6);
            vers.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, 6);
            vers.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pSpriteMaxAge, 6);
            // Each ComboBox entry passes count 1 and a table of choices in the eighth argument,
            // because the choices come from that table.
            vers.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMhDataReqFunction, 6, 1, _bMhDataReqFunction);
            // The UART0 and UART1 blocks are parallel and differ only in PType and phrase. They
            // use the same encodings and share the _bParity and _bStopBits tables, so a change to
            // one port's row usually needs the same change on the other.
            vers.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart0Baudrate, 6);
            vers.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Pacing, 6);
            vers.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Flags, 6);
            vers.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0DataLength, 6);
            vers.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0Parity, 6, 1, _bParity);
            vers.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0StopBits, 6, 1, _bStopBits);
            vers.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0CharDelay, 6);
            vers.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart1Baudrate, 6);
            vers.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Pacing, 6);
            vers.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Flags, 6);
            vers.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1DataLength, 6);
            vers.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1Parity, 6, 1, _bParity);
            vers.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1StopBits, 6, 1, _bStopBits);
            vers.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1CharDelay, 6);
            // The passthrough entries use _idPassthru, the same number registered by AddG above.
            // Only PASSTHRU_FLAGS gives a count and a table; the others omit the trailing
            // arguments.
            vers.AddP(PType.PASSTHRU_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pPassthruFlags, _idPassthru, 1, _bPassthruFlags);
            vers.AddP(PType.PASSTHRU_STX, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruStx, _idPassthru);
            vers.AddP(PType.PASSTHRU_ETX, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruEtx, _idPassthru);
            vers.AddP(PType.PASSTHRU_ESC, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruEsc, _idPassthru);
            vers.AddP(PType.PASSTHRU_MAX_CHAR_DELAY, DType.UInt, EType.U32_U32, EvtType.NONE, _pPassthruMaxCharDelay, _idPassthru);
            // TMP_OPTION_FLAGS is shown as a ComboBox even though it is encoded over a full
            // U32_U32. Its choices come from _bTmpOptionFlagsMoto.
            vers.AddP(PType.TMP_OPTION_FLAGS, DType.ComboBox, EType.U32_U32, EvtType.NONE, _pTmpOptionFlags, 6, 1, _bTmpOptionFlagsMoto);
            vers.AddP(PType.TMP_POWER_DOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPowerDownTimeout, 6);
            vers.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPendingShutdownTimeout, 6);
            vers.AddP(PType.TMP_QUERY_PERIOD, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpQueryPeriod, 6);
            // The watchdog entries use group -2, the Miscellaneous label registered above. Only
            // WDT_FLAGS passes a count and a bitmask table.
            vers.AddP(PType.WDT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWdtFlags, -2, 1, _bWdtFlags);
            vers.AddP(PType.WDT_RADIO_CHECK_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pWdtRadioCheckLimit, -2);
            vers.AddP(PType.WDT_RADIO_CHECK_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtRadioCheckPeriod, -2);
            vers.AddP(PType.WDT_PASSTHRU_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtPassthruPeriod, -2);
            vers.AddP(PType.WDT_HOST_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtHostPeriod, -2);
            // The I/O pin parameters share iopCount and the flags value 4u, which gives iopCount
            // pins that each have bit number, edge type, edge count, debounce, sequence, guard and
            // off times.
            vers.AddP(PType.TMP_IOP_BIT_NUMBER, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pTmpIopBitNumber, 6, iopCount, _bTmpIopBitNumber, 4u);
            vers.AddP(PType.TMP_IOP_EDGE_TYPE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pTmpIopEdgeType, 6, iopCount, _bTmpIopEdgeType, 4u);
            vers.AddP(PType.TMP_IOP_EDGE_COUNT, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pTmpIopEdgeCount, 6, iopCount, _bTmpIopEdgeCount, 4u);
            // Debounce is an 8-bit value, while sequence, guard and off times are 16-bit. Keep
            // these widths when adding pins, because the count and flags must stay equal across
            // the block.
            vers.AddP(PType.TMP_IOP_DEBOUNCE_MS, DType.UInt, EType.U8_U8, EvtType.NONE, _pTmpIopDebounceMs, 6, iopCount, null, 4u);
            vers.AddP(PType.TMP_IOP_SEQUENCE_TIME, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpIopSequenceTime, 6, iopCount, null, 4u);
            vers.AddP(PType.TMP_IOP_GUARD_TIME, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpIopGuardTime, 6, iopCount, null, 4u);
            vers.AddP(PType.TMP_IOP_OFF_TIME, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpIopOffTime, 6, iopCount, null, 4u);

            // The returned VersionInfo holds everything registered above. Any entry left out here
            // cannot be looked up through this instance.
            return vers;
        }
    }
}
