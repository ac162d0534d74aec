/*
 * Builds one VersionInfo that describes a configuration layout. It lists named groups, event types
 * with a small count each, and parameters with their data type, wire encoding, owning event and
 * group number. Get4_2_02_NonIp creates an empty VersionInfo and fills it in three runs of calls,
 * AddG, then AddE, then AddP, and returns it. It keeps no state besides the object it builds. Most
 * parameter rows reuse group numbers also passed to AddG, and event types that AddE registers,
 * apart from EvtType.NONE and EvtType.ALL.
 */
namespace Nordafen.SpriteLib.Config
{
    using System;
    using Nordafen.SpriteLib.Protocol;

    public partial class VersionInfo
    {
        /// <summary>
        /// Every call adds to the one local instance, so each call to this method returns a new,
        /// separate table.
        /// </summary>
        private static VersionInfo Get4_2_02_NonIp()
        {
            // The object starts empty, and everything it holds comes from the Add calls below, in
            // the order they appear.
            VersionInfo versionInfo = new VersionInfo();

            // Number of waypoints: the multiplicity passed to every waypoint parameter below, so
            // the circle, hysteresis and flags lists always have the same count.
            uint waypointCount = 20;

            // Each group entry pairs a number with a name and passes -1 as its second argument.
            // The numbers 3, 4, 5, 6 and _idPassthru come back as the sixth argument of the AddP
            // rows further down.
            versionInfo.AddG(5, -1, _gServer);
            versionInfo.AddG(3, -1, _gBandwidth);
            versionInfo.AddG(4, -1, _gWaypoints);
            versionInfo.AddG(_idPassthru, -1, _gPassthru);
            // These two groups have negative numbers and literal names ending in a pipe, not
            // shared name fields like the other groups. No AddP row in this method passes -3 or
            // -2.
            versionInfo.AddG(-3, -1, "Events|");
            versionInfo.AddG(-2, -1, "Miscellaneous|");
            versionInfo.AddG(6, -1, _gTechnical);

            // The third argument is 1 for most events. PERIODIC and VIO pass 4 and DISTANCE passes
            // 2, so keep these values when reordering or copying rows.
            versionInfo.AddE(EvtType.PTT, _ePttEvent, 1);
            versionInfo.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            versionInfo.AddE(EvtType.VIO, _eVioEvent, 4);
            versionInfo.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
            versionInfo.AddE(EvtType.EMERGENCY, _eEmergencyEvent, 1);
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
            versionInfo.AddE(EvtType.RSSI_CAPTURE, _eRssiCaptureEvent, 1);

            // Rows whose sixth argument is 3 line up with the group that AddG registered with 3.
            // These six all hold unsigned values encoded as UINTVAR_U32 and belong to no event.
            versionInfo.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3);
            versionInfo.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3);
            versionInfo.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3);
            versionInfo.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3);
            versionInfo.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3);
            versionInfo.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3);
            // The base address is the only row here with DType.MototrboId. It pairs with a fixed
            // U32_U32 encoding and shares group 5 with the base port.
            versionInfo.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pBaseAddress_MOTO, 5);
            versionInfo.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBasePort, 5);
            // Waypoint entries add a count (waypointCount), a bitmask or list table (null when
            // none) and a trailing 4. All three waypoint rows must keep these extra arguments
            // equal.
            versionInfo.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 4);
            // Hysteresis uses the plain unsigned encoding but keeps the waypoint count and
            // trailing 4 of the circle row. Only the flags row below supplies a table.
            versionInfo.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 4);
            // The flags row is the one waypoint row that passes a table, _bWaypointFlags_2, which
            // fits its Bitmask data type. The other two pass null.
            versionInfo.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 4);
            // EvtType.ALL ties these three rows to every event, not to one. They sit under group
            // number 0, which none of the AddG calls above passes.
            versionInfo.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0);
            // Bitmask rows take two more arguments: a number, 0 here, and the table of bit
            // choices.
            versionInfo.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO);
            versionInfo.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO_LOGGING_2);
            // From here the fourth argument names the single event that each parameter belongs to.
            // For example, REQUIRED_DISTANCE goes with the DISTANCE event that was registered with
            // a count of 2.
            versionInfo.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0);
            versionInfo.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
            // Each Double speed row in this method (speeding, moving, stopped and turn) uses
            // EType.UINTVAR_DBLx10, while the distance and time rows stay unsigned.
            versionInfo.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0);
            versionInfo.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);
            versionInfo.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);
            versionInfo.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0);
            versionInfo.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0);
            versionInfo.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
            versionInfo.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);
            // The VIO watch row uses fields ending in _NONIP and the U16_U16 encoding, while
            // VIO_CONDITIONS above uses U8_U8 with another table.
            versionInfo.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0, _bVioWatchBitmask_NONIP);
            versionInfo.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
            versionInfo.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);
            versionInfo.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0);
            versionInfo.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0);
            versionInfo.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0);
            // The RSSI suspend time uses the fixed U16_U16 encoding instead of UINTVAR_U32, unlike
            // the other suspend and delay times.
            versionInfo.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16, EvtType.RSSI_CAPTURE, _pRssiSuspendTime, 0);
            versionInfo.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.RSSI_CAPTURE, _pRssiEventFlags, 0, 0, _bRssiEventOptions);
            versionInfo.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnMinBearing, 0);
            versionInfo.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0);
            versionInfo.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0);
            versionInfo.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0);
            versionInfo.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0);
            versionInfo.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0);
            versionInfo.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0);
            // This row uses EType.VALUEMASK_U32 and passes 1 where the event-level Bitmask rows
            // pass 0.
            versionInfo.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_3, 0, 1, _bOptionFlags_NONIP_2);
            versionInfo.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0);
            versionInfo.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0);
            versionInfo.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0);
            // Rows in group 6 have no event. They mix UINTVAR_U32 with fixed U8_U8 and U16_U16
            // encodings, and one CheckBox stored as BOOL_BOOL.
            versionInfo.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, 6);
            versionInfo.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, 6);
            versionInfo.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, 6);
            versionInfo.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, 6);
            versionInfo.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, 6);
            versionInfo.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, 6);
            versionInfo.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, 6);
            versionInfo.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, 6);
            versionInfo.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            versionInfo.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, 6);
            versionInfo.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, 6);
            versionInfo.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, 6);
            versionInfo.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, 6);
            versionInfo.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, 6);
            versionInfo.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pSpriteMaxAge, 6);
            // ComboBox rows pass 1 and a table of choices, in the same layout as Bitmask rows.
            versionInfo.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMhDataReqFunction, 6, 1, _bMhDataReqFunction);
            // The baud rate uses a fixed U32_U32 encoding, while pacing and flags use U16_U16 and
            // the remaining settings use U8_U8.
            versionInfo.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart0Baudrate, 6);
            versionInfo.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Pacing, 6);
            versionInfo.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Flags, 6);
            versionInfo.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0DataLength, 6);
            // UART0 and UART1 share the _bParity and _bStopBits tables. The UART1 block repeats
            // these seven rows with the same types and encodings.
            versionInfo.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0Parity, 6, 1, _bParity);
            versionInfo.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0StopBits, 6, 1, _bStopBits);
            versionInfo.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0CharDelay, 6);
            versionInfo.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart1Baudrate, 6);
            versionInfo.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Pacing, 6);
            versionInfo.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Flags, 6);
            versionInfo.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1DataLength, 6);
            versionInfo.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1Parity, 6, 1, _bParity);
            versionInfo.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1StopBits, 6, 1, _bStopBits);
            versionInfo.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1CharDelay, 6);
            // Passthru rows pass the group number _idPassthru as their sixth argument. This
            // Bitmask row also passes 1 and the _bPassthruFlags table.
            versionInfo.AddP(PType.PASSTHRU_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pPassthruFlags, _idPassthru, 1, _bPassthruFlags);
            // These rows pass only six arguments, so no count and no table come with them.
            versionInfo.AddP(PType.PASSTHRU_STX, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruStx, _idPassthru);
            versionInfo.AddP(PType.PASSTHRU_ETX, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruEtx, _idPassthru);
            versionInfo.AddP(PType.PASSTHRU_ESC, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruEsc, _idPassthru);
            versionInfo.AddP(PType.PASSTHRU_MAX_CHAR_DELAY, DType.UInt, EType.U32_U32, EvtType.NONE, _pPassthruMaxCharDelay, _idPassthru);
            // The TMP rows go back to group 0. The option flags are a ComboBox over a U32_U32
            // value with the _bTmpOptionFlagsMoto table.
            versionInfo.AddP(PType.TMP_OPTION_FLAGS, DType.ComboBox, EType.U32_U32, EvtType.NONE, _pTmpOptionFlags, 0, 1, _bTmpOptionFlagsMoto);
            versionInfo.AddP(PType.TMP_POWER_DOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPowerDownTimeout, 0);
            versionInfo.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPendingShutdownTimeout, 0);

            // The caller gets the table with every group, event and parameter row above in place.
            return versionInfo;
        }
    }
}
