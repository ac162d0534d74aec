/*
 * Fills one VersionInfo with the groups, events and parameter rows that Get4_2_22_NonIp describes,
 * then returns the finished object to its caller. AddG calls come first and register groups by a
 * numeric id and a name. AddE calls then register event types, each with a name and a small
 * number. AddP calls come last and add each parameter with its DType, EType, event type, name,
 * group id, multiplicity, optional table and flags value. Every nonzero group id given to AddP is
 * one that AddG registers here, and every row tied to a specific event names an event type that
 * AddE registers.
 */
using System;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Each call builds and returns a separate VersionInfo and keeps no reference to it, so
        /// callers never share an instance through this method.
        /// </summary>
        private static VersionInfo Get4_2_22_NonIp()
        {
            // All the AddG, AddE and AddP calls below fill this one local object, and the method
            // hands it back unchanged once the last row is added.
            var vInfo = new VersionInfo();
            // Number of waypoints, passed with the waypoint rows in the multiplicity position that
            // holds 1 or 0 elsewhere. Keep it the same on all of them so the rows stay lined up as
            // one set.
            const uint waypointCount = 20;
            // Number of IOP entries: the multiplicity of the seven input-bit rows below. Change it
            // on all of them together.
            const uint iopCount = 3;

            // The first argument is the group id that the AddP rows pass back as their group. For
            // example, the bundle and quota rows pass 3, and the waypoint rows pass 4.
            vInfo.AddG(5, -1, _gServer);
            vInfo.AddG(3, -1, _gBandwidth);
            vInfo.AddG(4, -1, _gWaypoints);
            vInfo.AddG(_idPassthru, -1, _gPassthru);
            // These two groups use negative ids and literal names rather than name fields. The WDT
            // rows below pass -2. No AddP row in this method passes -3.
            vInfo.AddG(-3, -1, "Events|");
            vInfo.AddG(-2, -1, "Miscellaneous|");
            vInfo.AddG(6, -1, _gTechnical);

            // The third argument is 1 for most events. PERIODIC and VIO pass 4, and DISTANCE
            // passes 2. Change it only together with whatever reads that value, because nothing
            // here uses it.
            vInfo.AddE(EvtType.PTT, _ePttEvent, 1);
            vInfo.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            vInfo.AddE(EvtType.VIO, _eVioEvent, 4);
            vInfo.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
            vInfo.AddE(EvtType.EMERGENCY, _eEmergencyEvent, 1);
            vInfo.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
            vInfo.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            vInfo.AddE(EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
            vInfo.AddE(EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
            vInfo.AddE(EvtType.MOVING, _eMovingEvent, 1);
            vInfo.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            vInfo.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
            vInfo.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
            vInfo.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
            vInfo.AddE(EvtType.TRACKING, _eTrackingEvent, 1);
            vInfo.AddE(EvtType.TURN, _eTurnEvent, 1);
            vInfo.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);
            vInfo.AddE(EvtType.SAFE_AREA, _eSafeAreaEvent, 1);
            vInfo.AddE(EvtType.RSSI_CAPTURE, _eRssiCaptureEvent, 1);

            // Rows with EvtType.NONE and a group id belong to a group and not to an event. These
            // six all sit in group 3 and pair DType.UInt with EType.UINTVAR_U32.
            vInfo.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3);
            vInfo.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3);
            vInfo.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3);
            vInfo.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3);
            vInfo.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3);
            vInfo.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3);
            // Both address rows pair DType.MototrboId with EType.U32_U32, while the port in the
            // same group 5 uses the variable-length unsigned encoding.
            vInfo.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pBaseAddress_MOTO, 5);
            vInfo.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBasePort, 5);
            // To reach the flags argument, this row spells out multiplicity 1 and a null table. It
            // is the only row here that passes 16 there. The waypoint and IOP rows pass 4.
            vInfo.AddP(PType.XRT_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pXrtAddress, 5, 1, null, 16);
            // The waypoint circle, hysteresis and flags each repeat waypointCount times. They are
            // read as one waypoint per index, so keep their counts equal.
            vInfo.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 4);
            vInfo.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 4);
            vInfo.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 4);
            // EvtType.ALL ties these three rows to events in general rather than to one event
            // type, and they pass no nonzero group.
            vInfo.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled);
            // The group 0 and multiplicity 0 are written out only because the arguments are
            // positional and the bitmask table comes after them.
            vInfo.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO);
            vInfo.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO_LOGGING_2);
            // Rows bound to one event pass that event type and stop after the name, so group and
            // multiplicity come from AddP's defaults.
            vInfo.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance);
            vInfo.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
            // Every speed row in this method pairs DType.Double with EType.UINTVAR_DBLx10, while
            // the distance and time rows stay DType.UInt.
            vInfo.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed);
            vInfo.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay);
            vInfo.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay);
            vInfo.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay);
            vInfo.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime);
            vInfo.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired);
            vInfo.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired);
            // This row takes the _NONIP variants of both its name and its table. Keep the two
            // together if either is swapped.
            vInfo.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0, _bVioWatchBitmask_NONIP);
            vInfo.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval);
            vInfo.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);
            vInfo.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime);
            vInfo.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval);
            vInfo.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength);
            // Unlike the other time rows, this one uses the fixed EType.U16_U16 rather than the
            // variable-length encoding.
            vInfo.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16, EvtType.RSSI_CAPTURE, _pRssiSuspendTime);
            vInfo.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.RSSI_CAPTURE, _pRssiEventFlags, 0, 0, _bRssiEventOptions);
            vInfo.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnMinBearing);
            vInfo.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed);
            vInfo.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance);
            vInfo.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed);
            vInfo.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance);
            vInfo.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed);
            vInfo.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval);
            // The option flags use EType.VALUEMASK_U32 rather than a fixed-width bitmask encoding,
            // and they pass multiplicity 1 explicitly ahead of their table.
            vInfo.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_3, 0, 1, _bOptionFlags_NONIP_2);
            vInfo.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval);
            vInfo.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel);
            vInfo.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired);
            // From here through the UART rows, everything sits in group 6, which AddG registers
            // under _gTechnical.
            vInfo.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, 6);
            vInfo.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, 6);
            vInfo.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, 6);
            vInfo.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, 6);
            vInfo.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, 6);
            vInfo.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, 6);
            vInfo.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, 6);
            vInfo.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, 6);
            vInfo.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            vInfo.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, 6);
            vInfo.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, 6);
            vInfo.AddP(PType.MH_RADIO_BUSY_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHRadioBusyDelay, 6);
            vInfo.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, 6);
            vInfo.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, 6);
            vInfo.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, 6);
            vInfo.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pSpriteMaxAge, 6);
            // ComboBox rows pass multiplicity 1 and a table, because the table supplies the
            // choices the value is picked from.
            vInfo.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMhDataReqFunction, 6, 1, _bMhDataReqFunction);
            vInfo.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart0Baudrate, 6);
            vInfo.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Pacing, 6);
            vInfo.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Flags, 6);
            vInfo.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0DataLength, 6);
            vInfo.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0Parity, 6, 1, _bParity);
            vInfo.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0StopBits, 6, 1, _bStopBits);
            vInfo.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0CharDelay, 6);
            // The UART1 rows repeat the UART0 rows field for field, with the same DType, EType,
            // group and shared _bParity and _bStopBits tables. Only the name differs.
            vInfo.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart1Baudrate, 6);
            vInfo.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Pacing, 6);
            vInfo.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Flags, 6);
            vInfo.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1DataLength, 6);
            vInfo.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1Parity, 6, 1, _bParity);
            vInfo.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1StopBits, 6, 1, _bStopBits);
            vInfo.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1CharDelay, 6);
            // The passthru rows use _idPassthru as their group, the same id AddG registers with
            // _gPassthru. Only the flags row needs a table, so only it spells out multiplicity 1.
            vInfo.AddP(PType.PASSTHRU_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pPassthruFlags, _idPassthru, 1, _bPassthruFlags);
            vInfo.AddP(PType.PASSTHRU_STX, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruStx, _idPassthru);
            vInfo.AddP(PType.PASSTHRU_ETX, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruEtx, _idPassthru);
            vInfo.AddP(PType.PASSTHRU_ESC, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruEsc, _idPassthru);
            vInfo.AddP(PType.PASSTHRU_MAX_CHAR_DELAY, DType.UInt, EType.U32_U32, EvtType.NONE, _pPassthruMaxCharDelay, _idPassthru);
            // This row is a ComboBox over a 32-bit value with table _bTmpOptionFlagsMoto. It
            // passes group 0 only to reach the multiplicity and table.
            vInfo.AddP(PType.TMP_OPTION_FLAGS, DType.ComboBox, EType.U32_U32, EvtType.NONE, _pTmpOptionFlags, 0, 1, _bTmpOptionFlagsMoto);
            // The two timeout rows pass no group and use fixed 32-bit encodings.
            vInfo.AddP(PType.TMP_POWER_DOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPowerDownTimeout);
            vInfo.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPendingShutdownTimeout);
            // The WDT rows pass group -2, which AddG registers as "Miscellaneous|". Only the flags
            // row carries a table.
            vInfo.AddP(PType.WDT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWdtFlags, -2, 1, _bWdtFlags);
            vInfo.AddP(PType.WDT_RADIO_CHECK_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pWdtRadioCheckLimit, -2);
            vInfo.AddP(PType.WDT_RADIO_CHECK_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtRadioCheckPeriod, -2);
            vInfo.AddP(PType.WDT_PASSTHRU_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtPassthruPeriod, -2);
            vInfo.AddP(PType.WDT_HOST_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtHostPeriod, -2);
            // The seven input-bit rows share iopCount and the flags value 4. Each index
            // forms one input's settings, so changing the count on one row alone misaligns the
            // set.
            vInfo.AddP(PType.TMP_IOP_BIT_NUMBER, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pTmpIopBitNumber, 6, iopCount, _bTmpIopBitNumber, 4);
            vInfo.AddP(PType.TMP_IOP_EDGE_TYPE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pTmpIopEdgeType, 6, iopCount, _bTmpIopEdgeType, 4);
            vInfo.AddP(PType.TMP_IOP_EDGE_COUNT, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pTmpIopEdgeCount, 6, iopCount, _bTmpIopEdgeCount, 4);
            vInfo.AddP(PType.TMP_IOP_DEBOUNCE_MS, DType.UInt, EType.U8_U8, EvtType.NONE, _pTmpIopDebounceMs, 6, iopCount, null, 4);
            vInfo.AddP(PType.TMP_IOP_SEQUENCE_TIME, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpIopSequenceTime, 6, iopCount, null, 4);
            vInfo.AddP(PType.TMP_IOP_GUARD_TIME, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpIopGuardTime, 6, iopCount, null, 4);
            vInfo.AddP(PType.TMP_IOP_OFF_TIME, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpIopOffTime, 6, iopCount, null, 4);

            // The caller receives the object with rows in the order added above: groups first,
            // then events, then parameters.
            return vInfo;
        }
    }
}
