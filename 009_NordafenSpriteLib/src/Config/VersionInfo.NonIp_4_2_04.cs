/*
 * Builds a new VersionInfo that describes one configuration layout: first the display groups
 * through AddG, then the event types through AddE, then every parameter through AddP. Each AddP
 * line ties a parameter type to a data type, an encoding, an event and a caption. The event is
 * NONE for general settings, ALL for every event, or one named event. The sixth AddP argument is a
 * group id that, apart from 0, repeats a first argument given to AddG. Captions and option tables
 * come from static members of the partial VersionInfo class, so other layouts can reuse them.
 */
using System;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {

        #region V4
        /// <summary>
        /// Reads the shared caption fields, bit tables and _idPassthru, and fills a local instance
        /// that it returns only after the last AddP call. Each call builds and returns a separate
        /// object.
        /// </summary>
        private static VersionInfo Get4_2_04_NonIp()
        {
            VersionInfo version = new VersionInfo();
            // Number of waypoints: the multiplicity passed to AddP for all three waypoint
            // parameters (circle, hysteresis and flags).
            uint waypointCount = 20;
            // The first argument is the group id that later AddP lines pass as their sixth
            // argument. Group 5 holds the base address and port, 3 the bundle and quota limits, 4
            // the waypoint lists, and 6 the loop, message handler, UART and sprite age settings.
            version.AddG(5, -1, _gServer);
            version.AddG(3, -1, _gBandwidth);
            version.AddG(4, -1, _gWaypoints);
            // The pass-through group uses the shared _idPassthru field instead of a literal. The
            // pass-through parameters pass the same field, so group and parameters stay matched
            // whatever its value.
            version.AddG(_idPassthru, -1, _gPassthru);
            // Groups -3 and -2 take literal captions ending in a bar instead of shared caption
            // fields. Later the -2 group receives the WDT parameters, while no parameter in this
            // list names -3.
            version.AddG(-3, -1, "Events|");
            version.AddG(-2, -1, "Miscellaneous|");
            version.AddG(6, -1, _gTechnical);
            // All events are registered here, before any parameter that names an event type. The
            // third argument is 4 for periodic and VIO, 2 for distance and 1 for every other
            // event.
            version.AddE(EvtType.PTT, _ePttEvent, 1);
            version.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            version.AddE(EvtType.VIO, _eVioEvent, 4);
            version.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
            version.AddE(EvtType.EMERGENCY, _eEmergencyEvent, 1);
            version.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
            version.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            version.AddE(EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
            version.AddE(EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
            version.AddE(EvtType.MOVING, _eMovingEvent, 1);
            version.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            version.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
            version.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
            version.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
            version.AddE(EvtType.TRACKING, _eTrackingEvent, 1);
            version.AddE(EvtType.TURN, _eTurnEvent, 1);
            version.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);
            version.AddE(EvtType.SAFE_AREA, _eSafeAreaEvent, 1);
            // RSSI capture is the last event added; its suspend time and flags parameters below
            // are bound to EvtType.RSSI_CAPTURE.
            version.AddE(EvtType.RSSI_CAPTURE, _eRssiCaptureEvent, 1);

            // Parameters down to the base port pass only the six required arguments. Their group
            // id sorts them: 3 for bundle, quota and acknowledge window, and 5 for base address
            // and port.
            version.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3);
            version.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3);
            version.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3);
            version.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3);
            version.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3);
            version.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3);
            // The base address is the only entry in this block with DType.MototrboId and
            // EType.U32_U32; its neighbours use UInt with UINTVAR_U32.
            version.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pBaseAddress_MOTO, 5);
            version.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBasePort, 5);
            // Every waypoint parameter ends with the same waypoint count and a trailing 4
            // (FLG_COLLATE). Keep these arguments the same across the three lines.
            version.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 4);
            version.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 4);
            // Waypoint flags differ from circle and hysteresis in carrying a bit table,
            // _bWaypointFlags_2, where the other two pass null.
            version.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 4);
            // EvtType.ALL binds the enabled, report form and flags parameters to every event
            // rather than to one. They use group 0 like the per-event parameters that follow.
            version.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0);
            // Bitmask and combo box parameters pass their table as the eighth argument. Here the
            // seventh argument is 0, while option flags, the combo boxes and the pass-through and
            // WDT flags pass 1.
            version.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO);
            version.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO_LOGGING_2);
            // From here each parameter names the single event it tunes, for example
            // REQUIRED_DISTANCE only for DISTANCE, which AddE registered above.
            version.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0);
            version.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
            // Every speed threshold here (speeding, moving, stopped and turn) pairs DType.Double
            // with EType.UINTVAR_DBLx10. Distances and times stay UInt with UINTVAR_U32.
            version.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0);
            version.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);
            version.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);
            version.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0);
            version.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0);
            version.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
            version.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);
            // The VIO watch mask uses the NONIP variants of both caption and bit table, and
            // EType.U16_U16 where the VIO conditions above use U8_U8.
            version.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0, _bVioWatchBitmask_NONIP);
            version.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
            version.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);
            // The same caption as the quota suspend time, but this one belongs to the PTT event.
            version.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0);
            version.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0);
            version.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0);
            // RSSI suspend time uses U16_U16, where the PTT and quota suspend times use
            // UINTVAR_U32.
            version.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16, EvtType.RSSI_CAPTURE, _pRssiSuspendTime, 0);
            version.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.RSSI_CAPTURE, _pRssiEventFlags, 0, 0, _bRssiEventOptions);
            version.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnMinBearing, 0);
            version.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0);
            version.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0);
            version.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0);
            version.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0);
            version.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0);
            version.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0);
            // Option flags are the only parameter in this list with EType.VALUEMASK_U32. It uses
            // the _3 caption and the NONIP_2 bit table, is bound to no event and stays in group 0.
            version.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_3, 0, 1, _bOptionFlags_NONIP_2);
            version.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0);
            version.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0);
            version.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0);
            // Group 6 starts here and takes every parameter through the UART1 lines, all with
            // EvtType.NONE.
            version.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, 6);
            version.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, 6);
            version.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, 6);
            version.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, 6);
            version.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, 6);
            version.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, 6);
            version.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, 6);
            version.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, 6);
            version.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            version.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, 6);
            version.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, 6);
            version.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, 6);
            version.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, 6);
            version.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, 6);
            version.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pSpriteMaxAge, 6);
            // Combo boxes take their choices from the table in the eighth argument. UART0 and
            // UART1 share _bParity and _bStopBits, so editing either table changes the choices for
            // both ports.
            version.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMhDataReqFunction, 6, 1, _bMhDataReqFunction);
            version.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart0Baudrate, 6);
            version.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Pacing, 6);
            version.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Flags, 6);
            version.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0DataLength, 6);
            version.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0Parity, 6, 1, _bParity);
            version.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0StopBits, 6, 1, _bStopBits);
            version.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0CharDelay, 6);
            // The UART1 lines mirror UART0 line for line, with the same data types, encodings and
            // group, and differ only in PType and caption. Change both blocks together to keep the
            // two ports alike.
            version.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart1Baudrate, 6);
            version.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Pacing, 6);
            version.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Flags, 6);
            version.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1DataLength, 6);
            version.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1Parity, 6, 1, _bParity);
            version.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1StopBits, 6, 1, _bStopBits);
            version.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1CharDelay, 6);
            // Pass-through parameters name _idPassthru as their group, matching the AddG call for
            // that group. Only the flags entry carries a bit table.
            version.AddP(PType.PASSTHRU_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pPassthruFlags, _idPassthru, 1, _bPassthruFlags);
            version.AddP(PType.PASSTHRU_STX, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruStx, _idPassthru);
            version.AddP(PType.PASSTHRU_ETX, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruEtx, _idPassthru);
            version.AddP(PType.PASSTHRU_ESC, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruEsc, _idPassthru);
            version.AddP(PType.PASSTHRU_MAX_CHAR_DELAY, DType.UInt, EType.U32_U32, EvtType.NONE, _pPassthruMaxCharDelay, _idPassthru);
            // The TMP option flags and the power-down and pending-shutdown timeouts sit in group
            // 0. The TMP loop interval and the emergency check count sit in group 6.
            version.AddP(PType.TMP_OPTION_FLAGS, DType.ComboBox, EType.U32_U32, EvtType.NONE, _pTmpOptionFlags, 0, 1, _bTmpOptionFlagsMoto);
            version.AddP(PType.TMP_POWER_DOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPowerDownTimeout, 0);
            version.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPendingShutdownTimeout, 0);
            // The WDT parameters go in group -2, the one registered above with the literal
            // "Miscellaneous|" caption. Only the WDT flags carry a bit table.
            version.AddP(PType.WDT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWdtFlags, -2, 1, _bWdtFlags);
            version.AddP(PType.WDT_RADIO_CHECK_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pWdtRadioCheckLimit, -2);
            version.AddP(PType.WDT_RADIO_CHECK_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtRadioCheckPeriod, -2);
            version.AddP(PType.WDT_PASSTHRU_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtPassthruPeriod, -2);
            version.AddP(PType.WDT_HOST_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtHostPeriod, -2);
            // By this point the layout holds seven groups, nineteen events and every parameter
            // listed above; nothing is added after this line.
            return version;
        }
        #endregion
    }
}
