/*
 * Builds the VersionInfo description returned by Get5_1_02_Tait by making three kinds of calls on
 * one fresh instance. AddG registers groups, AddE registers event types and AddP registers
 * configuration parameters, each parameter with its data type, encoding, owning event type and
 * label. The only state they share is the local rval, which each call adds to and which is
 * returned once every entry is in place. The parameters come in runs that share a trailing
 * integer, and the waypoint entries reuse one local count.
 */
using System;
using System.Collections.Generic;

using Nordafen.Common;
using Nordafen.SpriteLib.Protocol;
using Nordafen.SpriteLib.Transport;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Private and static, so only code inside VersionInfo can call it. It takes no input and
        /// builds a new instance on each call, so no two callers share a table built here.
        /// </summary>
        private static VersionInfo Get5_1_02_Tait()
        {
            // An empty instance that every Add call below fills in.
            VersionInfo rval = new VersionInfo();
            // Number of waypoints: the multiplicity of the three waypoint parameters below.
            uint waypointCount = 20;
            // AddG takes an integer id, -1 and a label. The ids here are 5, 3, 4, -3, -2 and 6,
            // registered in that order. Four of them (3, 4, 5 and 6) reappear as the trailing
            // integer of AddP calls below.
            rval.AddG(5, -1, _gServer);
            rval.AddG(3, -1, _gBandwidth);
            rval.AddG(4, -1, _gWaypoints);
            // These two entries pass literal labels that end in a pipe, with negative ids, where
            // the other AddG calls pass a named label.
            rval.AddG(-3, -1, "Events|");
            rval.AddG(-2, -1, "Miscellaneous|");
            rval.AddG(6, -1, _gTechnical);

            // Events.
            rval.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            // Each AddE call pairs an EvtType with its label and an integer. PERIODIC and VIO pass
            // 4, DISTANCE passes 2 and every other event passes 1.
            rval.AddE(EvtType.VIO, _eVioEvent, 4);
            rval.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
            rval.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
            rval.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            rval.AddE(EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
            rval.AddE(EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
            rval.AddE(EvtType.MOVING, _eMovingEvent, 1);
            rval.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            rval.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
            rval.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
            rval.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
            rval.AddE(EvtType.TRACKING, _eTrackingEvent, 1);
            rval.AddE(EvtType.TURN, _eTurnEvent, 1);
            rval.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);

            // Configuration.
            rval.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3);
            // The first six parameters share the trailing value 3, the same id registered with
            // _gBandwidth. All six are unsigned integers with the UINTVAR_U32 encoding and no
            // owning event.
            rval.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3);
            rval.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3);
            rval.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3);
            rval.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3);
            rval.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3);
            // BASE_ADDRESS is the only entry with the trailing value 5, the same id passed with
            // _gServer. It is also the only one using the Mpt1327Address data type, encoded as
            // U32_U32.
            rval.AddP(PType.BASE_ADDRESS, DType.Mpt1327Address, EType.U32_U32, EvtType.NONE, _pBaseAddress_TAIT, 5);
            // The three waypoint entries pass waypointCount (20) after the trailing 4, then a
            // table or null, then another 4. Changing waypointCount changes all three together, so
            // their counts can't drift apart.
            rval.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 4);
            rval.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 4);
            // WAYPOINT_FLAGS is the only waypoint entry with a bit table, _bWaypointFlags; the
            // circle and hysteresis entries pass null in that place.
            rval.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags, 4);
            // From here, entries start naming an event type. The next three (enabled, report form
            // and flags) pass EvtType.ALL. Later entries name one event, such as DISTANCE for
            // REQUIRED_DISTANCE, which was registered above with AddE.
            rval.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0);
            // Bitmask entries outside the waypoint block pass 0 as the count and then their bit
            // table. Compare the waypoint entries, which pass 20 through waypointCount.
            rval.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_HW);
            rval.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_HW_LOGGING);
            rval.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0);
            rval.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
            // The speed thresholds (speeding, moving, stopped and turn) use DType.Double with the
            // UINTVAR_DBLx10 encoding. The distance and time entries beside them stay UInt with
            // UINTVAR_U32.
            rval.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0);
            rval.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);
            rval.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);
            rval.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0);
            rval.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0);
            rval.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
            rval.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);
            rval.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask, 0, 0, _bVioWatchBitmask_HW);
            rval.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
            rval.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);
            rval.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0);
            rval.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0);
            rval.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0);
            rval.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0);
            rval.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0);
            rval.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0);
            rval.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0);
            rval.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0);
            rval.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0);
            rval.AddP(PType.OPTION_FLAGS, DType.UInt, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags, 0);
            rval.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0);
            rval.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0);
            rval.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0);
            // Entries with the trailing value 6 match the id registered with _gTechnical. They run
            // from here through UART1_CHAR_DELAY, and every one passes EvtType.NONE.
            rval.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, 6);
            rval.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, 6);
            rval.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, 6);
            rval.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, 6);
            rval.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, 6);
            rval.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, 6);
            rval.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, 6);
            rval.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, 6);
            rval.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            rval.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, 6);
            rval.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, 6);
            rval.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, 6);
            rval.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, 6);
            rval.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, 6);
            // The M27 entries mix widths. T0 to T4 use U16_U16, while ACKR, N2, N3 and BAUD_INDEX
            // use U8_U8, so each value must fit its encoding width.
            rval.AddP(PType.M27_T0, DType.UInt, EType.U16_U16, EvtType.NONE, _pM27T0, 6);
            rval.AddP(PType.M27_T1, DType.UInt, EType.U16_U16, EvtType.NONE, _pM27T1, 6);
            rval.AddP(PType.M27_T2, DType.UInt, EType.U16_U16, EvtType.NONE, _pM27T2, 6);
            rval.AddP(PType.M27_T3, DType.UInt, EType.U16_U16, EvtType.NONE, _pM27T3, 6);
            rval.AddP(PType.M27_T4, DType.UInt, EType.U16_U16, EvtType.NONE, _pM27T4, 6);
            rval.AddP(PType.M27_ACKR, DType.UInt, EType.U8_U8, EvtType.NONE, _pM27AckR, 6);
            rval.AddP(PType.M27_N2, DType.UInt, EType.U8_U8, EvtType.NONE, _pM27N2, 6);
            rval.AddP(PType.M27_N3, DType.UInt, EType.U8_U8, EvtType.NONE, _pM27N3, 6);
            rval.AddP(PType.M27_BAUD_INDEX, DType.UInt, EType.U8_U8, EvtType.NONE, _pM27BaudIndex, 6);
            // Each UART block lists baud rate, pacing, flags, data length, parity, stop bits and
            // character delay. The UART1 block repeats UART0's types and encodings one for one.
            rval.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart0Baudrate, 6);
            rval.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Pacing, 6);
            rval.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Flags, 6);
            rval.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0DataLength, 6);
            // Combo-box entries pass 1 as the count and then a table of choices. UART0 and UART1
            // both pass _bParity and _bStopBits, so one table feeds both ports.
            rval.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0Parity, 6, 1, _bParity);
            rval.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0StopBits, 6, 1, _bStopBits);
            rval.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0CharDelay, 6);
            rval.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart1Baudrate, 6);
            rval.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Pacing, 6);
            rval.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Flags, 6);
            rval.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1DataLength, 6);
            rval.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1Parity, 6, 1, _bParity);
            rval.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1StopBits, 6, 1, _bStopBits);
            rval.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1CharDelay, 6);
            // TMP_OPTION_FLAGS and the two timeouts after it pass the trailing value 0, not 6.
            // TMP_OPTION_FLAGS is a combo box over U32_U32 with its own table,
            // _bTmpOptionFlagsTait.
            rval.AddP(PType.TMP_OPTION_FLAGS, DType.ComboBox, EType.U32_U32, EvtType.NONE, _pTmpOptionFlags, 0, 1, _bTmpOptionFlagsTait);
            rval.AddP(PType.TMP_POWER_DOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPowerDownTimeout, 0);
            rval.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPendingShutdownTimeout, 0);

            // rval is returned only after every call above has run, so the caller receives all
            // groups, events and parameters at once.
            return rval;
        }
    }
}
