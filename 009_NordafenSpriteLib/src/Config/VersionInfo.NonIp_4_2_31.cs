/*
 * Builds one complete VersionInfo table for a single configuration layout, then returns it. It
 * registers three kinds of entry on a fresh instance: UI groups, then event types, then
 * parameters. Groups are keyed by the integer in AddG's first argument. Each AddP call names its
 * group by repeating that integer in its sixth argument. Parameters bound to an event pass 0 there
 * and name the event type in the fourth argument instead. Repeated blocks of parameters share a
 * count constant and a common trailing value, so each block is edited as a unit.
 */
using System;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Static and parameterless, so each call builds and returns a new, independent
        /// VersionInfo. The _g, _e, _p, _b and _id names used below are reached unqualified from a
        /// static method, so they are static members available to this class.
        /// </summary>
        static VersionInfo Get4_2_31_NonIp()
        {
            // Every registration call below goes to this one instance. No other object is written,
            // and the instance leaves the method only through the final return.
            VersionInfo vi = new VersionInfo();


            // These counts are passed as the seventh AddP argument (the multiplicity) to whole
            // blocks of related parameters: waypoints, IOP entries and data revert channels.
            const UInt32 waypointCount = 20;
            // iopCount sizes the block of seven TMP_IOP_ entries at the end. Each of the seven
            // passes this constant rather than a literal, so changing it changes all of them
            // together.
            const UInt32 iopCount = 3;
            // Declared const, so the value is fixed at compile time. To change how many slots a
            // block has, change the constant here rather than the individual calls.
            const UInt32 revertChannelCount = 8;

            ////////////////////////
            // UI Controls
            ////////////////////////

            vi.AddG(5, -1, _gServer);
            // Group ids are not in numeric order: 5 goes with _gServer, 3 with _gBandwidth, 4 with
            // _gWaypoints and 6 with _gTechnical, and the negatives -3 and -2 carry literal
            // labels. The AddP calls below refer to these same values; for example BASE_PORT
            // passes 5 and so belongs to _gServer.
            vi.AddG(3, -1, _gBandwidth);
            // _idSpriteRevert and _idPassthru are used both here as group ids and in AddP's sixth
            // argument. Changing either constant moves its group and all of that group's
            // parameters together.
            vi.AddG(_idSpriteRevert, -1, _gSpriteDataRevert);
            vi.AddG(4, -1, _gWaypoints);
            vi.AddG(_idPassthru, -1, _gPassthru);
            // Group labels ending in '|' use the same pipe-separated text format as the parameter
            // labels. Keep the trailing separator when adding or renaming a group.
            vi.AddG(-3, -1, "Events|");
            // -2 is the id passed by the seven WDT_ entries near the end, so those entries are
            // tied to this label.
            vi.AddG(-2, -1, "Miscellaneous|");
            // Id 6 is the group passed by most technical entries from EVENT_LOOP_INTERVAL onward.
            // These include both UART blocks, the TMP_ option and timeout entries, and the IOP
            // block.
            vi.AddG(6, -1, _gTechnical);

            ////////////////////////
            // Event -> UI Control mapping
            ////////////////////////

            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.PTT, _ePttEvent, 1);
            // Each event type is paired with its label member and a third integer. Most pass 1,
            // while PERIODIC and VIO pass 4 and DISTANCE passes 2. Every specific event type named
            // by an AddP entry below is registered in this list.
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.PERIODIC, _ePeriodicEvent, 4);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.VIO, _eVioEvent, 4);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.DISTANCE, _eDistanceEvent, 2);
            // EMERGENCY, RADIO_OFF, WAYPOINT and SAFE_AREA are registered here, but no AddP entry
            // names any of them individually in its fourth argument.
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.EMERGENCY, _eEmergencyEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.GPS_FIX, _eGpsFixEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.MOVING, _eMovingEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.RADIO_ON, _eRadioOnEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.SPEEDING, _eSpeedingEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.STOPPED, _eStoppedEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.TRACKING, _eTrackingEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.TURN, _eTurnEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.WAYPOINT, _eWaypointEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.SAFE_AREA, _eSafeAreaEvent, 1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.RSSI_CAPTURE, _eRssiCaptureEvent, 1);

            ////////////////////////
            // Parameter -> UI Control mapping
            ////////////////////////

            vi.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pBundleMaxSize, 3);
            // The bundle, quota and LF_UN_ACK_COUNT_WINDOW entries all pass group 3 (_gBandwidth)
            // and pair a UInt display with EType.UINTVAR_U32.
            vi.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pBundleTimer, 3);
            vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pQuotaMaxTransmissions, 3);
            vi.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pQuotaTimeInterval, 3);
            vi.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pQuotaSuspendTime, 3);
            vi.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pLFUnAckCountWindow, 3);
            // BASE_ADDRESS, BASE_PORT and XRT_ADDRESS pass group 5 (_gServer). The two addresses
            // share one display type with EType.U32_U32, while the port pairs the UInt display
            // with UINTVAR_U32.
            vi.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pBaseAddress_MOTO, 5);
            vi.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pBasePort, 5);
            // XRT_ADDRESS is the only entry whose last argument is something other than 0x0004. It
            // passes a count of 1, no table and 0x0010, so it is not part of any repeated block.
            vi.AddP(PType.XRT_ADDRESS, DType.MototrboId, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pXrtAddress, 5, 1, null, 0x0010);
            // These two single entries in the _idSpriteRevert group take their values from tables:
            // a ComboBox for the control mode and a Bitmask for the revert options, both on U8_U8.
            vi.AddP(PType.MH_RADIO_CONTROL_MODE, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMhRadioControlMode2, _idSpriteRevert, 1, _bMhRadioControlMode2);
            vi.AddP(PType.REVERT_FLAGS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pRevertFlags, _idSpriteRevert, 1, _bRevertOptions);
            // The voice and data channels and the latitude and longitude below all take
            // revertChannelCount and 0x0004. Keep these four in step, because they describe one
            // repeated set.
            vi.AddP(PType.VOICE_CHANNEL, DType.Channel, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pVoiceChannel, _idSpriteRevert, revertChannelCount, null, 0x0004);
            vi.AddP(PType.DATA_CHANNEL, DType.Channel, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pDataChannel, _idSpriteRevert, revertChannelCount, null, 0x0004);
            vi.AddP(PType.MH_CHZN_LAT, DType.Double, EType.LAT_DBL, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMHChznLat, _idSpriteRevert, revertChannelCount, null, 0x0004);
            vi.AddP(PType.MH_CHZN_LON, DType.Double, EType.LNG_DBL, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMHChznLon, _idSpriteRevert, revertChannelCount, null, 0x0004);
            // The waypoint circle, hysteresis and flags share waypointCount and 0x0004, so each
            // waypoint slot carries all three values.
            vi.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 0x0004);
            vi.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 0x0004);
            // Only the flags entry of the waypoint block passes a table (_bWaypointFlags_2). The
            // circle and hysteresis entries pass null because they have no choice table.
            vi.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 0x0004);
            // From here to TURN_TIME_INTERVAL, every entry passes group 0 and an event type in the
            // fourth argument. EVENT_ENABLED, EVENT_REPORT_FORM and EVENT_FLAGS pass EvtType.ALL
            // rather than a single event.
            vi.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, Nordafen.SpriteLib.Protocol.EvtType.ALL, _pEventEnabled, 0);
            // Event-bound entries that carry a table pass 0 as the count, as in EVENT_REPORT_FORM
            // with 0, 0, _bEventReportForm_MOTO. Follow this shape when adding an event parameter
            // that has a choice table.
            vi.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, Nordafen.SpriteLib.Protocol.EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO);
            vi.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.ALL, _pEventFlags2, 0, 0, _bEventFlags_MOTO_LOGGING_3);
            vi.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.DISTANCE, _pRequiredDistance, 0);
            vi.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
            // Speed thresholds pair DType.Double with EType.UINTVAR_DBLx10, and MOVING_MIN_SPEED,
            // STOPPED_MAX_SPEED and TURN_MIN_SPEED use the same pairing. The latitude and
            // longitude doubles above use LAT_DBL and LNG_DBL instead, so the display type alone
            // does not fix the encoding.
            vi.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, Nordafen.SpriteLib.Protocol.EvtType.SPEEDING, _pSpeedingMinSpeed, 0);
            vi.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);
            vi.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);
            vi.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.RADIO_ON, _pRadioOnReportDelay, 0);
            vi.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.STOPPED, _pStoppedRequiredTime, 0);
            vi.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
            vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);
            // VIO has two entries, VIO_CONDITIONS and this watch bitmask, each with its own table.
            // The watch mask is encoded as U16_U16, while the conditions use U8_U8.
            vi.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0, _bVioWatchBitmask_NONIP);
            vi.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
            vi.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);
            vi.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.PTT, _pPttSuspendTime, 0);
            vi.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.TRACKING, _pTrackingTimeInterval, 0);
            vi.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.TRACKING, _pTrackingLength, 0);
            // RSSI_SUSPEND_TIME uses U16_U16, while PTT_SUSPEND_TIME and most other time values
            // here use UINTVAR_U32, so similar names do not imply the same encoding.
            vi.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.RSSI_CAPTURE, _pRssiSuspendTime, 0);
            vi.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.RSSI_CAPTURE, _pRssiEventFlags, 0, 0, _bRssiEventOptions);
            vi.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.TURN, _pTurnMinBearing, 0);
            vi.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, Nordafen.SpriteLib.Protocol.EvtType.MOVING, _pMovingMinSpeed, 0);
            vi.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.MOVING, _pMovingMinDistance, 0);
            vi.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, Nordafen.SpriteLib.Protocol.EvtType.STOPPED, _pStoppedMaxSpeed, 0);
            vi.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.STOPPED, _pStoppedMaxDistance, 0);
            vi.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, Nordafen.SpriteLib.Protocol.EvtType.TURN, _pTurnMinSpeed, 0);
            vi.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.TURN, _pTurnTimeInterval, 0);
            // OPTION_FLAGS, AVERAGE_SPEED_INTERVAL, CONFIDENCE_LEVEL and TECH_STOP_TIME_REQUIRED
            // also pass group 0, but with EvtType.NONE. OPTION_FLAGS alone uses
            // EType.VALUEMASK_U32, and because it is bound to no event it passes a count of 1 with
            // its table.
            vi.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pOptionFlags_3, 0, 1, _bOptionFlags_NONIP_2);
            vi.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pAverageSpeedInterval, 0);
            vi.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pConfidenceLevel, 0);
            vi.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTechStopTimeRequired, 0);
            // All entries from here to the end are bound to EvtType.NONE. Those not in _idPassthru
            // or group -2 pass group 6 (_gTechnical).
            vi.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pEventLoopInterval, 6);
            vi.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pRssiValidTime, 6);
            vi.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpLoopInterval, 6);
            vi.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pLmpLoopInterval, 6);
            vi.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pLmpMinRequestInterval, 6);
            vi.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pLmpPeriodicenabled, 6);
            vi.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMHNotBusyInterval, 6);
            vi.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMHMinStateTimeout, 6);
            vi.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            vi.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMHInterMsgDelay, 6);
            vi.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMHMsgAbortedDelay, 6);
            vi.AddP(PType.MH_RADIO_BUSY_DELAY, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMHRadioBusyDelay, 6);
            vi.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMHPttDisabledTone, 6);
            vi.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMHSendRetryLimit, 6);
            vi.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpEmgCheckCnt, 6);
            vi.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pSpriteMaxAge, 6);
            // A ComboBox here, as with every ComboBox and Bitmask entry in this method, passes a
            // non-null table as the eighth argument. The single, unrepeated entries pass a count
            // of 1 with it.
            vi.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMhDataReqFunction, 6, 1, _bMhDataReqFunction);
            // UART0 and UART1 are registered with the same seven parameter shapes in the same
            // order, and both share _bParity and _bStopBits. Keep the two blocks matching when
            // editing either one.
            vi.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart0Baudrate, 6);
            vi.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart0Pacing, 6);
            vi.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart0Flags, 6);
            vi.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart0DataLength, 6);
            vi.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart0Parity, 6, 1, _bParity);
            vi.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart0StopBits, 6, 1, _bStopBits);
            vi.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart0CharDelay, 6);
            vi.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart1Baudrate, 6);
            vi.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart1Pacing, 6);
            vi.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart1Flags, 6);
            vi.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart1DataLength, 6);
            vi.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart1Parity, 6, 1, _bParity);
            vi.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart1StopBits, 6, 1, _bStopBits);
            vi.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pUart1CharDelay, 6);
            // The passthru entries belong to the _idPassthru group. Only PASSTHRU_FLAGS passes a
            // count and table; STX, ETX, ESC and MAX_CHAR_DELAY use the six-argument form.
            vi.AddP(PType.PASSTHRU_FLAGS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pPassthruFlags, _idPassthru, 1, _bPassthruFlags);
            vi.AddP(PType.PASSTHRU_STX, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pPassthruStx, _idPassthru);
            vi.AddP(PType.PASSTHRU_ETX, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pPassthruEtx, _idPassthru);
            vi.AddP(PType.PASSTHRU_ESC, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pPassthruEsc, _idPassthru);
            vi.AddP(PType.PASSTHRU_MAX_CHAR_DELAY, DType.UInt, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pPassthruMaxCharDelay, _idPassthru);
            // TMP_OPTION_FLAGS is a ComboBox on U32_U32 with _bTmpOptionFlagsMoto, so it takes one
            // choice from that table rather than being registered as a Bitmask like OPTION_FLAGS.
            vi.AddP(PType.TMP_OPTION_FLAGS, DType.ComboBox, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpOptionFlags, 6, 1, _bTmpOptionFlagsMoto);
            vi.AddP(PType.TMP_POWER_DOWN_TIMEOUT, DType.UInt, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpPowerDownTimeout, 6);
            vi.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT, DType.UInt, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpPendingShutdownTimeout, 6);
            vi.AddP(PType.TMP_QUERY_PERIOD, DType.UInt, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpQueryPeriod, 6);
            // The watchdog entries pass group -2, the "Miscellaneous|" group. Only WDT_FLAGS
            // carries a table; the limits and periods are plain UInt values on U8_U8 or U16_U16.
            vi.AddP(PType.WDT_FLAGS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pWdtFlags, -2, 1, _bWdtFlags);
            vi.AddP(PType.WDT_RADIO_CHECK_LIMIT, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pWdtRadioCheckLimit, -2);
            vi.AddP(PType.WDT_RADIO_CHECK_PERIOD, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pWdtRadioCheckPeriod, -2);
            vi.AddP(PType.WDT_PASSTHRU_PERIOD, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pWdtPassthruPeriod, -2);
            vi.AddP(PType.WDT_HOST_PERIOD, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pWdtHostPeriod, -2);
            vi.AddP(PType.WDT_XNL_MAX_LOOP_PERIOD, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pWdtXnlMaxLoopPeriod, -2);
            vi.AddP(PType.WDT_USB_RESET_LIMIT, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pWdtUsbResetLimit, -2);
            // The IOP entries share iopCount and 0x0004 as one repeated block. The bit, edge
            // type and edge count are chosen from tables, and the timing values are entered as
            // numbers.
            vi.AddP(PType.TMP_IOP_BIT_NUMBER, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpIopBitNumber, 6, iopCount, _bTmpIopBitNumber, 0x0004);
            vi.AddP(PType.TMP_IOP_EDGE_TYPE, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpIopEdgeType, 6, iopCount, _bTmpIopEdgeType, 0x0004);
            vi.AddP(PType.TMP_IOP_EDGE_COUNT, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpIopEdgeCount, 6, iopCount, _bTmpIopEdgeCount, 0x0004);
            // The four timing entries pass null for the table, matching their UInt display. All
            // seven entries of the block must keep group 6, iopCount and 0x0004 so that each slot
            // gets one of every value.
            vi.AddP(PType.TMP_IOP_DEBOUNCE_MS, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpIopDebounceMs, 6, iopCount, null, 0x0004);
            vi.AddP(PType.TMP_IOP_SEQUENCE_TIME, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpIopSequenceTime, 6, iopCount, null, 0x0004);
            vi.AddP(PType.TMP_IOP_GUARD_TIME, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpIopGuardTime, 6, iopCount, null, 0x0004);
            vi.AddP(PType.TMP_IOP_OFF_TIME, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpIopOffTime, 6, iopCount, null, 0x0004);

            // The filled instance goes to the caller as is. Nothing here is cached, so a second
            // call builds and registers everything again.
            return vi;
        }
    }

}
