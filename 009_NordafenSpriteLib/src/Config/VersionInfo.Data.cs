/*
 * Builds the parameter catalogue for one device version: a single factory method creates a
 * VersionInfo, registers its display groups with AddG and its event types with AddE, then
 * describes every setting with AddP or AddPolygon and returns the filled object. Each AddP call
 * gives a parameter id, a UI data type, a wire encoding, the event type it belongs to and its
 * label, then the group id that was registered earlier with AddG. It may also give a repeat count,
 * a table of choices or bits, and a trailing number. Settings that share a count are repeated in
 * step, so entry n of each describes the same waypoint, revert slot or input. Event settings name
 * their EvtType and pass 0 as the group, while the other settings pass EvtType.NONE and a group
 * id.
 */
using System;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Private static factory. Each call returns a newly built VersionInfo filled with this
        /// version's groups, event types and parameters.
        /// </summary>
        private static VersionInfo Get4_2_34_NonIp()
        {
            // A fresh instance on each call, so the registrations below never add to an object
            // that an earlier call returned.
            VersionInfo info = new VersionInfo();

            // These counts are passed to AddP in the argument slot after the group id on every
            // parameter that is repeated, and a parameter sharing one count is repeated the same
            // number of times. All the waypoint settings use waypointCount, so each of their 20
            // entries lines up by index with the same waypoint.
            uint waypointCount = 20;
            // Used only by the seven TMP_IOP_* settings at the end of the method.
            uint iopCount = 3;
            // Used by the voice channel, data channel, latitude and longitude revert settings, and
            // by nothing else.
            uint revertChannelCount = 8;
            // Never passed to AddP. It only bounds the loop below, which adds each polygon as its
            // own parameter with a count of 1.
            uint polygonCount = 20;

            // Each AddG call passes a group id, -1 and a label field. The ids are the values later
            // given in AddP's group slot: 5 holds the base and XRT address settings, 3 the bundle
            // and quota settings, 4 the waypoints and 6 the technical timers, UART and IOP
            // settings.
            info.AddG(5, -1, VersionInfo._gServer);
            info.AddG(3, -1, VersionInfo._gBandwidth);
            info.AddG(_idSpriteRevert, -1, VersionInfo._gSpriteDataRevert);
            info.AddG(4, -1, VersionInfo._gWaypoints); 
            info.AddG(VersionInfo._idPolygons, -1, VersionInfo._gPolygons); 
            info.AddG(VersionInfo._idPassthru, -1, VersionInfo._gPassthru);
            // Groups -3 and -2 take their labels as literal strings ending in a pipe instead of _g
            // fields. Group -2 later receives the TMP power and WDT settings. No AddP call in this
            // method uses -3.
            info.AddG(-3, -1, "Events|"); 
            info.AddG(-2, -1, "Miscellaneous|"); 
            // Group 6 receives most of the parameters below, from EVENT_LOOP_INTERVAL through the
            // IOP settings.
            info.AddG(6, -1, VersionInfo._gTechnical);

            // A single Bitmask entry (count 1) in the polygon group. This call and the hysteresis
            // and signature calls below are the only ones that pass SpriteFeature.TELEMATICS. The
            // per-polygon entries from AddPolygon are not given a feature argument.
            info.AddP(PType.POLY_ENABLES, DType.Bitmask, EType.VALUEMASK_U32,
                           EvtType.NONE, VersionInfo._pPolyEnables, VersionInfo._idPolygons, 1, VersionInfo._bPolyEnables, SpriteFeature.TELEMATICS);

            // i runs from 0 to polygonCount - 1, so the PType is 1000 + i while the label shown to
            // the user counts from 1. Polygon #1 is therefore PType 1000 and Polygon #20 is PType
            // 1019.
            for (int i = 0; i < polygonCount; ++i)
            {
                // The cast turns the computed number straight into a PType, and C# accepts this
                // even when the value is not a named PType member. Each label is built by
                // String.Format and uses the same pipe-separated layout as the group labels, with
                // the polygon number in the first section.
                info.AddPolygon((PType)(1000 + i), 1, String.Format("|Polygon #{0}||Polygons are made up of a sequence of latitude/longitude points and a Polygon Waypoint event can be generated when the polygon is entered or exited. Polygons can be imported from a Sprite polygon file (.sprpoly) from the \"Tools\" menu.", i + 1));
            }

            // This overload has no count or table arguments; the feature flag follows directly
            // after the group id. Hysteresis uses a 16-bit encoding.
            info.AddP(PType.POLY_HYSTERESIS, DType.UInt, EType.U16_U16,
                           EvtType.NONE, VersionInfo._pPolyHysteresis, VersionInfo._idPolygons, SpriteFeature.TELEMATICS);

            // The signature is a single 32-bit value in the polygon group, not repeated per
            // polygon.
            info.AddP(PType.POLY_SIGNATURE, DType.UInt, EType.U32_U32,
                           EvtType.NONE, VersionInfo._pPolySignature, VersionInfo._idPolygons, SpriteFeature.TELEMATICS);

            // Each AddE call registers an event type with its label and a number. That number is 4
            // for PERIODIC and VIO, 2 for DISTANCE and 1 for the other seventeen of the twenty
            // event types registered here. The event-bound parameters further down name these
            // EvtType values.
            info.AddE(EvtType.PTT, VersionInfo._ePttEvent, 1);

            // One of the two event types given 4 as the third argument.
            info.AddE(EvtType.PERIODIC, VersionInfo._ePeriodicEvent, 4);

            info.AddE(EvtType.VIO, VersionInfo._eVioEvent, 4);

            // The only event type given 2.
            info.AddE(EvtType.DISTANCE, VersionInfo._eDistanceEvent, 2);

            info.AddE(EvtType.EMERGENCY, VersionInfo._eEmergencyEvent, 1);

            info.AddE(EvtType.GPS_FIX, VersionInfo._eGpsFixEvent, 1);

            info.AddE(EvtType.GPS_NO_FIX, VersionInfo._eGpsNoFixEvent, 1);

            info.AddE(EvtType.IGNITION_OFF, VersionInfo._eIgnitionOffEvent, 1);

            info.AddE(EvtType.IGNITION_ON, VersionInfo._eIgnitionOnEvent, 1);

            info.AddE(EvtType.MOVING, VersionInfo._eMovingEvent, 1);

            info.AddE(EvtType.RADIO_OFF, VersionInfo._eRadioOffEvent, 1);

            info.AddE(EvtType.RADIO_ON, VersionInfo._eRadioOnEvent, 1);

            info.AddE(EvtType.SPEEDING, VersionInfo._eSpeedingEvent, 1);

            info.AddE(EvtType.STOPPED, VersionInfo._eStoppedEvent, 1);

            info.AddE(EvtType.TRACKING, VersionInfo._eTrackingEvent, 1);

            info.AddE(EvtType.TURN, VersionInfo._eTurnEvent, 1);

            info.AddE(EvtType.WAYPOINT, VersionInfo._eWaypointEvent, 1);

            info.AddE(EvtType.POLYGON, VersionInfo._ePolygonEvent, 1);

            info.AddE(EvtType.SAFE_AREA, VersionInfo._eSafeAreaEvent, 1);

            info.AddE(EvtType.RSSI_CAPTURE, VersionInfo._eRssiCaptureEvent, 1);

            // Group 3 holds six single-valued settings: bundle, quota and LF_UN_ACK_COUNT_WINDOW.
            // Each uses the UINTVAR_U32 encoding and passes no count.
            info.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, _pBundleMaxSize, 3);

            info.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, _pBundleTimer, 3);

            info.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, _pQuotaMaxTransmissions, 3);

            info.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, _pQuotaTimeInterval, 3);

            info.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, _pQuotaSuspendTime, 3);

            info.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, _pLFUnAckCountWindow, 3);

            // Group 5 holds the base address and XRT address, both with the fixed U32_U32
            // encoding, and the base port, which uses UINTVAR_U32 like most unsigned settings
            // here.
            info.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32,
                                    EvtType.NONE, _pBaseAddress_MOTO, 5);

            info.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, _pBasePort, 5);

            // The only call in this method with 16 as the trailing number; the repeated settings
            // all pass 4. Its count is 1, and it passes null because it has no table of choices.
            info.AddP(PType.XRT_ADDRESS, DType.MototrboId, EType.U32_U32,
                                    EvtType.NONE, _pXrtAddress, 5, 1, null, 16);

            // Group _idSpriteRevert holds the revert settings. The mode and flags are stored once
            // each, while the channel and coordinate settings are repeated revertChannelCount
            // times, which is 8 entries, each with 4 as the last argument.
            info.AddP(PType.MH_RADIO_CONTROL_MODE, DType.ComboBox, EType.U8_U8,
                                    EvtType.NONE, _pMhRadioControlMode2, _idSpriteRevert, 1, _bMhRadioControlMode2);

            // Stored once with the _bRevertOptions bit table, unlike the channel and coordinate
            // settings that follow, which are repeated and pass null.
            info.AddP(PType.REVERT_FLAGS, DType.Bitmask, EType.U8_U8,
                                    EvtType.NONE, _pRevertFlags, _idSpriteRevert, 1, _bRevertOptions);

            // Entry n of the voice channel, data channel, latitude and longitude settings forms
            // one of the eight revert slots, because all four share revertChannelCount.
            info.AddP(PType.VOICE_CHANNEL, DType.Channel, EType.U32_U32,
                                    EvtType.NONE, _pVoiceChannel, _idSpriteRevert, revertChannelCount, null, 4);

            info.AddP(PType.DATA_CHANNEL, DType.Channel, EType.U32_U32,
                                    EvtType.NONE, _pDataChannel, _idSpriteRevert, revertChannelCount, null, 4);

            // The coordinates are Double in the UI and use the LAT_DBL and LNG_DBL encodings, one
            // per axis.
            info.AddP(PType.MH_CHZN_LAT, DType.Double, EType.LAT_DBL,
                                    EvtType.NONE, _pMHChznLat, _idSpriteRevert, revertChannelCount, null, 4);

            info.AddP(PType.MH_CHZN_LON, DType.Double, EType.LNG_DBL,
                                    EvtType.NONE, _pMHChznLon, _idSpriteRevert, revertChannelCount, null, 4);

            // Every waypoint parameter is added with group 4, a count of waypointCount (20) and 4
            // as the last argument, so the circle, hysteresis and flags entries stay aligned by
            // waypoint index.
            info.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE,
                                    EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 4);

            info.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 4);

            // The only waypoint setting with a table: the same _bWaypointFlags_2 bit table serves
            // all 20 waypoint entries.
            info.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8,
                                    EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 4);

            // EvtType.ALL puts these three settings on every event type rather than on a single
            // one. Like the other event settings, they pass 0 as the group.
            info.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL,
                                    EvtType.ALL, VersionInfo._pEventEnabled, 0);

            // Event settings that carry a table pass 0 in the count slot before it. The non-event
            // settings with a table pass 1 instead.
            info.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32,
                                    EvtType.ALL, VersionInfo._pEventReportForm, 0, 0, _bEventReportForm_MOTO);

            info.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16,
                                EvtType.ALL, _pEventFlags2, 0, 0, _bEventFlags_MOTO_LOGGING_3);
           
            // From here until OPTION_FLAGS, each setting names the one event type it configures.
            // Some event types get several settings: STOPPED and TURN have three each, and MOVING,
            // TRACKING, VIO, PERIODIC and RSSI_CAPTURE have two each.
            info.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.DISTANCE, _pRequiredDistance, 0);

            info.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8,
                                    EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);

            // Every speed setting in this method pairs DType.Double with EType.UINTVAR_DBLx10:
            // this one, MOVING_MIN_SPEED, STOPPED_MAX_SPEED and TURN_MIN_SPEED.
            info.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10,
                                    EvtType.SPEEDING, _pSpeedingMinSpeed, 0);

            info.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);

            info.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);

            info.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.RADIO_ON, _pRadioOnReportDelay, 0);

            info.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.STOPPED, _pStoppedRequiredTime, 0);

            info.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);

            info.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);

            // The second VIO setting. Its label and bit table are the _NONIP variants, matching
            // the method name.
            info.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16,
                                    EvtType.VIO, VersionInfo._pVioWatchBitmask_NONIP, 0, 0, VersionInfo._bVioWatchBitmask_NONIP);

            info.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.PERIODIC, VersionInfo._pPeriodicTimeInterval, 0);

            info.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8,
                                    EvtType.PERIODIC, VersionInfo._pPeriodicConditions, 0, 0, _bPeriodicConditions);


            info.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.PTT, VersionInfo._pPttSuspendTime, 0);

            info.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.TRACKING, VersionInfo._pTrackingTimeInterval, 0);

            info.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.TRACKING, VersionInfo._pTrackingLength, 0);

            // The RSSI suspend time uses a 16-bit encoding, unlike the other suspend and interval
            // times in this block, which use UINTVAR_U32.
            info.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16,
                                    EvtType.RSSI_CAPTURE, VersionInfo._pRssiSuspendTime, 0);

            info.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8,
                                    EvtType.RSSI_CAPTURE, VersionInfo._pRssiEventFlags, 0, 0, VersionInfo._bRssiEventOptions);

            info.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.TURN, VersionInfo._pTurnMinBearing, 0);

            info.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10,
                                    EvtType.MOVING, VersionInfo._pMovingMinSpeed, 0);

            info.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.MOVING, VersionInfo._pMovingMinDistance, 0);

            info.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10,
                                    EvtType.STOPPED, VersionInfo._pStoppedMaxSpeed, 0);

            info.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.STOPPED, VersionInfo._pStoppedMaxDistance, 0);

            info.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10,
                                    EvtType.TURN, VersionInfo._pTurnMinSpeed, 0);

            info.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.TURN, VersionInfo._pTurnTimeInterval, 0);

            // This setting and the three after it pass group 0 with EvtType.NONE, so group 0 is
            // not used only by event settings. OPTION_FLAGS also passes a count of 1 with its
            // table, as the non-event settings do.
            info.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32,
                                    EvtType.NONE, VersionInfo._pOptionFlags_3, 0, 1, VersionInfo._bOptionFlags_NONIP_2);

            info.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pAverageSpeedInterval, 0);

            info.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pConfidenceLevel, 0);

            info.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pTechStopTimeRequired, 0);

            // The technical block begins here. Each of these passes group 6 and EvtType.NONE and
            // is a single value unless a count is given.
            info.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pEventLoopInterval, 6);

            info.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pRssiValidTime, 6);

            info.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pTmpLoopInterval, 6);

            info.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pLmpLoopInterval, 6);

            info.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pLmpMinRequestInterval, 6);

            info.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL,
                                    EvtType.NONE, VersionInfo._pLmpPeriodicenabled, 6);

            info.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pMHNotBusyInterval, 6);

            info.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pMHMinStateTimeout, 6);
           
            info.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pMHMinSendMsgTimeout, 6);

            info.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pMHInterMsgDelay, 6);

            info.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pMHMsgAbortedDelay, 6);

            info.AddP(PType.MH_RADIO_BUSY_DELAY, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pMHRadioBusyDelay, 6);

            // The tone and retry limit use single-byte encodings, while the surrounding MH timers
            // use UINTVAR_U32.
            info.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pMHPttDisabledTone, 6);

            info.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pMHSendRetryLimit, 6);

            info.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16,
                                    EvtType.NONE, VersionInfo._pTmpEmgCheckCnt, 6);

            info.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32,
                                    EvtType.NONE, VersionInfo._pSpriteMaxAge, 6);

            // Every ComboBox or Bitmask call in this method passes a _b table. The UInt, Double,
            // Channel and Circle calls pass null or omit the table.
            info.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pMhDataReqFunction, 6, 1, _bMhDataReqFunction);

            // UART0 and UART1 are described by the same seven settings with the same encodings:
            // baud rate U32_U32, pacing and flags U16_U16, and data length and character delay
            // U8_U8. Parity and stop bits are ComboBox settings.
            info.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32,
                                    EvtType.NONE, _pUart0Baudrate, 6);

            info.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16,
                                    EvtType.NONE, VersionInfo._pUart0Pacing, 6);

            // The flags are declared as a plain UInt, not a Bitmask, so they carry no bit table.
            info.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16,
                                    EvtType.NONE, VersionInfo._pUart0Flags, 6);

            info.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pUart0DataLength, 6);

            // UART0 and UART1 share the same _bParity table, and the stop-bit settings share
            // _bStopBits, so changing one of these tables changes the choices for both ports.
            info.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pUart0Parity, 6, 1, VersionInfo._bParity);

            info.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pUart0StopBits, 6, 1, VersionInfo._bStopBits);

            info.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pUart0CharDelay, 6);

            // The UART1 settings mirror the UART0 settings above, one for one.
            info.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32,
                                    EvtType.NONE, VersionInfo._pUart1Baudrate, 6);

            info.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16,
                                    EvtType.NONE, VersionInfo._pUart1Pacing, 6);

            info.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16,
                                    EvtType.NONE, VersionInfo._pUart1Flags, 6);

            info.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pUart1DataLength, 6);

            info.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pUart1Parity, 6, 1, VersionInfo._bParity);


            info.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pUart1StopBits, 6, 1, VersionInfo._bStopBits);

            info.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pUart1CharDelay, 6);

            // The passthrough group has one flags Bitmask with a table, then three single-byte
            // settings (STX, ETX, ESC) and a 32-bit maximum character delay. All of them use the
            // short overload with no count.
            info.AddP(PType.PASSTHRU_FLAGS, DType.Bitmask, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pPassthruFlags, VersionInfo._idPassthru, 1, VersionInfo._bPassthruFlags);

            info.AddP(PType.PASSTHRU_STX, DType.UInt, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pPassthruStx, VersionInfo._idPassthru);

            info.AddP(PType.PASSTHRU_ETX, DType.UInt, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pPassthruEtx, VersionInfo._idPassthru);

            info.AddP(PType.PASSTHRU_ESC, DType.UInt, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pPassthruEsc, VersionInfo._idPassthru);

            info.AddP(PType.PASSTHRU_MAX_CHAR_DELAY, DType.UInt, EType.U32_U32,
                                    EvtType.NONE, VersionInfo._pPassthruMaxCharDelay, VersionInfo._idPassthru);

            // Group -2 receives this ComboBox with the _bTmpOptionFlagsMoto table and the two TMP
            // timeouts. The WDT settings that follow use the same group.
            info.AddP(PType.TMP_OPTION_FLAGS, DType.ComboBox, EType.U32_U32,
                                    EvtType.NONE, VersionInfo._pTmpOptionFlags, -2, 1, VersionInfo._bTmpOptionFlagsMoto);

            info.AddP(PType.TMP_POWER_DOWN_TIMEOUT, DType.UInt, EType.U32_U32,
                                    EvtType.NONE, VersionInfo._pTmpPowerDownTimeout, -2);

            info.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT, DType.UInt, EType.U32_U32,
                                    EvtType.NONE, VersionInfo._pTmpPendingShutdownTimeout, -2);

            // This sits between -2 entries but passes group 6, so the group comes from this
            // argument and not from where the call stands in the list.
            info.AddP(PType.TMP_QUERY_PERIOD, DType.UInt, EType.U32_U32,
                                    EvtType.NONE, VersionInfo._pTmpQueryPeriod, 6);

            // WDT_FLAGS is the only WDT setting with a table. The limits and periods after it are
            // plain UInt values in 8- or 16-bit encodings.
            info.AddP(PType.WDT_FLAGS, DType.Bitmask, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pWdtFlags, -2, 1, VersionInfo._bWdtFlags);

            info.AddP(PType.WDT_RADIO_CHECK_LIMIT, DType.UInt, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pWdtRadioCheckLimit, -2);

            info.AddP(PType.WDT_RADIO_CHECK_PERIOD, DType.UInt, EType.U16_U16,
                                    EvtType.NONE, VersionInfo._pWdtRadioCheckPeriod, -2);

            info.AddP(PType.WDT_PASSTHRU_PERIOD, DType.UInt, EType.U16_U16,
                                    EvtType.NONE, VersionInfo._pWdtPassthruPeriod, -2);

            info.AddP(PType.WDT_HOST_PERIOD, DType.UInt, EType.U16_U16,
                                    EvtType.NONE, VersionInfo._pWdtHostPeriod, -2);

            info.AddP(PType.WDT_XNL_MAX_LOOP_PERIOD, DType.UInt, EType.U16_U16,
                                    EvtType.NONE, VersionInfo._pWdtXnlMaxLoopPeriod, -2);

            info.AddP(PType.WDT_USB_RESET_LIMIT, DType.UInt, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pWdtUsbResetLimit, -2);

            // The IOP settings are each repeated iopCount times, which is 3 entries, with 4 as the
            // last argument, so entry n of every IOP setting describes the same input.
            info.AddP(PType.TMP_IOP_BIT_NUMBER, DType.ComboBox, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pTmpIopBitNumber, 6, iopCount, VersionInfo._bTmpIopBitNumber, 4);

            // The three IOP ComboBox settings each have their own table: bit number, edge type and
            // edge count.
            info.AddP(PType.TMP_IOP_EDGE_TYPE, DType.ComboBox, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pTmpIopEdgeType, 6, iopCount, VersionInfo._bTmpIopEdgeType, 4);

            info.AddP(PType.TMP_IOP_EDGE_COUNT, DType.ComboBox, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pTmpIopEdgeCount, 6, iopCount, VersionInfo._bTmpIopEdgeCount, 4);

            // The debounce time uses a single byte, while the sequence, guard and off times below
            // use 16-bit encodings. All four pass null because they have no table.
            info.AddP(PType.TMP_IOP_DEBOUNCE_MS, DType.UInt, EType.U8_U8,
                                    EvtType.NONE, VersionInfo._pTmpIopDebounceMs, 6, iopCount, null, 4);

            info.AddP(PType.TMP_IOP_SEQUENCE_TIME, DType.UInt, EType.U16_U16,
                                    EvtType.NONE, VersionInfo._pTmpIopSequenceTime, 6, iopCount, null, 4);

            info.AddP(PType.TMP_IOP_GUARD_TIME, DType.UInt, EType.U16_U16,
                                    EvtType.NONE, VersionInfo._pTmpIopGuardTime, 6, iopCount, null, 4);

            info.AddP(PType.TMP_IOP_OFF_TIME, DType.UInt, EType.U16_U16,
                                    EvtType.NONE, VersionInfo._pTmpIopOffTime, 6, iopCount, null, 4);

            // Hands back the instance created at the start of the method, after every AddG, AddE,
            // AddP and AddPolygon call has been made on it.
            return info;
        }
    }

}
