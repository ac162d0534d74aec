/*
 * Builds the configuration layout for the 0.8.00 Nexedge variant and returns it as a single
 * VersionInfo. A new instance is filled in three passes: named groups with AddG, event types with
 * AddE, then every configurable parameter with AddP. Each parameter entry ties a protocol id
 * (PType) to a display type (DType), a wire encoding (EType), an owning event (EvtType), a label,
 * a group number and, for some entries, a repeat count plus a list of named bits or choices. The
 * labels, group names and bit lists come from fields shared across the partial class.
 */
using System;

using Nordafen.SpriteLib.Protocol;


namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Every call allocates a new VersionInfo and repeats all registrations; nothing is cached
        /// in this method.
        /// </summary>
        private static VersionInfo Get0_8_00_Nexedge()
        {
            VersionInfo info = new VersionInfo();

            // Number of waypoints: the multiplicity passed only to the three waypoint parameters.
            uint waypointCount = 20;

            // The group numbers 3, 4, 5 and 6 given to AddG reappear as the group argument of AddP
            // below. This is how parameters pair with groups by number: for example,
            // _pBaseAddress_NX passes 5, the same number as _gServer.
            info.AddG(5, -1, _gServer);
            info.AddG(3, -1, _gBandwidth);
            info.AddG(4, -1, _gWaypoints);
            info.AddG(-3, -1, "Events|"); // Shows in the Config TreeView on all boards
            info.AddG(-2, -1, "Miscellaneous|");
            info.AddG(6, -1, _gTechnical);

            // Each event type is registered with its label and a trailing number. That number is 4
            // for periodic and VIO, 2 for distance, and 1 for every other event.
            info.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            info.AddE(EvtType.VIO, _eVioEvent, 4);
            info.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
            info.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
            info.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            info.AddE(EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
            info.AddE(EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
            info.AddE(EvtType.MOVING, _eMovingEvent, 1);
            info.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            info.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
            info.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
            info.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
            info.AddE(EvtType.TRACKING, _eTrackingEvent, 1);
            info.AddE(EvtType.TURN, _eTurnEvent, 1);
            info.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);

            // These six bundle, quota and unacknowledged-count settings belong to no event
            // (EvtType.NONE). All use group 3, the number registered for _gBandwidth, and all use
            // the same variable-length unsigned encoding.
            info.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3);
            info.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3);
            info.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3);
            info.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3);
            info.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3);
            info.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3);

            // The base address is the only entry using the NexedgeId display type and the U32_U32
            // encoding in group 5.
            info.AddP(PType.BASE_ADDRESS, DType.NexedgeId, EType.U32_U32, EvtType.NONE, _pBaseAddress_NX, 5);
            // The three waypoint entries share group 4 and the same waypointCount. Each is
            // therefore repeated 20 times, giving 20 × 3 = 60 values, and editing waypointCount
            // resizes all three together. Only the flags entry supplies a bit list; circle and
            // hysteresis pass null.
            info.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null);
            info.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags);
            info.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null);

            // The EvtType.ALL entries apply to every registered event rather than to one. The
            // bitmask variants pass their bit definitions with 0 in the repeat slot, unlike the
            // waypoint entries above, which pass waypointCount there.
            info.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0);
            info.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_HW);
            info.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_HW_LOGGING);
            // From here to the speed and time settings, each parameter is bound to exactly one
            // event type, so it is configured only in the context of that event.
            info.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0);
            info.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
            // Speed thresholds for speeding, moving, stopped and turn use DType.Double with the
            // UINTVAR_DBLx10 encoding, while times and distances stay UInt with UINTVAR_U32. A new
            // speed setting should follow this pairing to match its siblings.
            info.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0);
            info.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);
            info.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);
            info.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0);
            info.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0);
            info.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
            info.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);
            info.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask, 0, 0, _bVioWatchBitmask_HW);
            info.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
            info.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);
            info.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0);
            info.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0);
            info.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0);
            info.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0);
            info.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0);
            info.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0);
            info.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0);
            info.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0);
            info.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0);

            // These four general settings are event-independent and sit in group 0. Option flags
            // use the VALUEMASK_U32 encoding, and the confidence level is a single byte.
            info.AddP(PType.OPTION_FLAGS, DType.UInt, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags, 0);
            info.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0);
            info.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0);
            info.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0);

            // Group 6 is the number registered for _gTechnical. Every loop interval,
            // message-handler timing, UART and response-timeout entry that follows uses it.
            info.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, 6);
            info.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, 6);
            info.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, 6);
            info.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, 6);
            info.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, 6);
            info.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, 6);
            info.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, 6);
            info.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, 6);
            info.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            info.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, 6);
            info.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, 6);
            // The PTT tone and retry limit are single-byte values, so the encoding here is U8_U8
            // rather than the variable-length form used by neighbouring timings.
            info.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, 6);
            info.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, 6);
            info.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, 6);

            // The UART0 and UART1 blocks match line for line apart from their ids and labels. Baud
            // rate is 32-bit, pacing and flags are 16-bit, and data length and character delay are
            // single bytes.
            info.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart0Baudrate, 6);
            info.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Pacing, 6);
            info.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Flags, 6);
            info.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0DataLength, 6);
            // Parity and stop bits are ComboBox entries with a repeat of 1, drawing on the shared
            // lists _bParity and _bStopBits, so both ports offer identical choices.
            info.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0Parity, 6, 1, _bParity);
            info.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0StopBits, 6, 1, _bStopBits);
            info.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0CharDelay, 6);

            info.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart1Baudrate, 6);
            info.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Pacing, 6);
            info.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Flags, 6);
            info.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1DataLength, 6);
            info.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1Parity, 6, 1, _bParity);
            info.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1StopBits, 6, 1, _bStopBits);
            info.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1CharDelay, 6);

            // The two response timeouts use fixed 32-bit encoding in the technical group, unlike
            // most other timings, which use the variable-length form.
            info.AddP(PType.NXEG_TMO_RSP1, DType.UInt, EType.U32_U32, EvtType.NONE, _pNxegTmoRsp1, 6);
            info.AddP(PType.NXEG_TMO_RSP2, DType.UInt, EType.U32_U32, EvtType.NONE, _pNxegTmoRsp2, 6);

            // TMP option flags are shown as a ComboBox driven by the variant-specific list
            // _bTmpOptionFlagsNexedge. Together with the two TMP timeouts, they sit in group 0
            // with fixed 32-bit encoding.
            info.AddP(PType.TMP_OPTION_FLAGS, DType.ComboBox, EType.U32_U32, EvtType.NONE, _pTmpOptionFlags, 0, 1, _bTmpOptionFlagsNexedge);
            info.AddP(PType.TMP_POWER_DOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPowerDownTimeout, 0);
            info.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPendingShutdownTimeout, 0);

            // The caller receives the fully populated instance; no registrations happen after this
            // point.
            return info;
        }
    }
}
