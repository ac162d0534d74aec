/*
 * Builds a VersionInfo from a fixed table of settings and returns it. The calls run in three
 * stages. AddG first registers display groups by id. AddE then registers 18 event types, each with
 * a label and a number. AddP last adds each setting with its type id, display type, wire encoding,
 * the event type it belongs to, a label, a group id and, for some, a count and an option or bit
 * list. The labels, option lists and the passthru group id are static members of the partial
 * class; the counts come from two locals declared at the top.
 */
using System;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Each call creates a new instance and fills it from scratch. No result is cached here, so
        /// callers do not share the returned tables.
        /// </summary>
        private static VersionInfo Get0_3_03_NonIp()
        {
            VersionInfo v = new VersionInfo();
            // Number of waypoints: the multiplicity of the circle and the waypoint settings after
            // it, passed in the position that other calls fill with 1 or revertChannelCount.
            uint waypointCount = 20;
            // Number of data revert channels: the multiplicity of the voice channel, data channel
            // and both coordinate settings in group 8.
            uint revertChannelCount = 8;

            // The first argument is the group id that later AddP calls pass as their group. The
            // second is -1 for every group except 8 and 9, which pass 5. Groups -3 and -2 take
            // literal labels ending in '|' rather than static fields, and no AddP call in this
            // method uses either id.
            v.AddG(5, -1, _gServer);
            v.AddG(8, 5, _gMototrboDataRevert);
            v.AddG(9, 5, _gMototrboCapacityPlus);
            v.AddG(3, -1, _gBandwidth);
            v.AddG(4, -1, _gWaypoints);
            v.AddG(_idPassthru, -1, _gPassthru);
            v.AddG(-3, -1, "Events|");
            v.AddG(-2, -1, "Miscellaneous|");
            v.AddG(6, -1, _gTechnical);

            // The trailing number is 1 for most events. PERIODIC and VIO pass 4, and DISTANCE
            // passes 2. RADIO_OFF, EMERGENCY, WAYPOINT and CHANNEL_CHANGE are registered but get
            // no setting of their own below, only the ALL settings.
            v.AddE(Protocol.EvtType.PTT, _ePttEvent, 1);
            v.AddE(Protocol.EvtType.PERIODIC, _ePeriodicEvent, 4);
            v.AddE(Protocol.EvtType.VIO, _eVioEvent, 4);
            v.AddE(Protocol.EvtType.DISTANCE, _eDistanceEvent, 2);
            v.AddE(Protocol.EvtType.EMERGENCY, _eEmergencyEvent, 1);
            v.AddE(Protocol.EvtType.GPS_FIX, _eGpsFixEvent, 1);
            v.AddE(Protocol.EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            v.AddE(Protocol.EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
            v.AddE(Protocol.EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
            v.AddE(Protocol.EvtType.MOVING, _eMovingEvent, 1);
            v.AddE(Protocol.EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            v.AddE(Protocol.EvtType.RADIO_ON, _eRadioOnEvent, 1);
            v.AddE(Protocol.EvtType.SPEEDING, _eSpeedingEvent, 1);
            v.AddE(Protocol.EvtType.STOPPED, _eStoppedEvent, 1);
            v.AddE(Protocol.EvtType.TRACKING, _eTrackingEvent, 1);
            v.AddE(Protocol.EvtType.TURN, _eTurnEvent, 1);
            v.AddE(Protocol.EvtType.WAYPOINT, _eWaypointEvent, 1);
            v.AddE(Protocol.EvtType.CHANNEL_CHANGE, _eChannelChangeEvent, 1);

            // Group 3 holds six unsigned settings. All are encoded as UINTVAR_U32 and none is tied
            // to an event type.
            v.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pBundleMaxSize, 3);
            v.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pBundleTimer, 3);
            v.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pQuotaMaxTransmissions, 3);
            v.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pQuotaTimeInterval, 3);
            v.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pQuotaSuspendTime, 3);
            v.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pLFUnAckCountWindow, 3);

            // A ComboBox setting takes its choices from the list in the last argument. The count
            // position before it has to be filled to reach that argument, so 1 is passed here. The
            // UART parity and stop-bit settings follow the same pattern.
            v.AddP(PType.MH_RADIO_CONTROL_MODE, DType.ComboBox, EType.U8_U8, Protocol.EvtType.NONE, _pMhRadioControlMode, 5, 1, _bMhRadioControlMode);
            v.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, Protocol.EvtType.NONE, _pBaseAddress_MOTO, 5);
            v.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pBasePort, 5);
            v.AddP(PType.VOICE_CHANNEL, DType.Channel, EType.U32_U32, Protocol.EvtType.NONE, _pVoiceChannel, 8, revertChannelCount);
            v.AddP(PType.DATA_CHANNEL, DType.Channel, EType.U32_U32, Protocol.EvtType.NONE, _pDataChannel, 8, revertChannelCount);
            // Latitude and longitude both display as Double but use different encodings, LAT_DBL
            // and LNG_DBL. Because they share revertChannelCount with the two channel settings,
            // each revert channel gets one coordinate pair.
            v.AddP(PType.MH_CHZN_LAT, DType.Double, EType.LAT_DBL, Protocol.EvtType.NONE, _pMHChznLat, 8, revertChannelCount);
            v.AddP(PType.MH_CHZN_LON, DType.Double, EType.LNG_DBL, Protocol.EvtType.NONE, _pMHChznLon, 8, revertChannelCount);
            // The Capacity Plus base addresses sit in group 9, which is nested under group 5. They
            // pass 4 where the group 8 settings pass revertChannelCount.
            v.AddP(PType.CP_BASE_ADDRESSES, DType.MototrboId, EType.U32_U32, Protocol.EvtType.NONE, _pCpBaseAddresses, 9, 4);

            // All three waypoint settings in group 4 pass waypointCount, so changing that local
            // resizes circle, flags and hysteresis together. Only the flags setting adds a bit
            // list after the count.
            v.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, Protocol.EvtType.NONE, _pWaypointCircle, 4, waypointCount);
            v.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, Protocol.EvtType.NONE, _pWaypointFlags, 4, waypointCount,
                _bWaypointFlags);
            v.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pWaypointHysteresis, 4, waypointCount);

            // These three settings apply to every event type through EvtType.ALL. They pass group
            // 0, and the two bitmasks pass 0 as the count only to reach their bit-list argument.
            // The report form uses the VARBITMASK_U32 encoding, while the flags use a fixed 16
            // bits.
            v.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, Protocol.EvtType.ALL, _pEventEnabled, 0);
            v.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, Protocol.EvtType.ALL, _pEventReportForm,
                0, 0, _bEventReportForm_MOTO);
            v.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, Protocol.EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO_LOGGING);

            // From here to the turn settings, each setting names one event type and group 0. Every
            // event type named was registered by AddE above. Some events get two or three
            // settings: for example, STOPPED gets a required time, a maximum speed and a maximum
            // distance.
            v.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.DISTANCE, _pRequiredDistance, 0);

            v.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, Protocol.EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
            // Speed settings use the UINTVAR_DBLx10 encoding with a Double display. The distance
            // and time settings next to them use UINTVAR_U32 with a UInt display.
            v.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, Protocol.EvtType.SPEEDING, _pSpeedingMinSpeed, 0);
            v.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.IGNITION_ON, _pIgnitionOnReportDelay,
                0);
            v.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.IGNITION_OFF, _pIgnitionOffReportDelay,
                0);
            v.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.RADIO_ON, _pRadioOnReportDelay, 0);
            v.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.STOPPED, _pStoppedRequiredTime, 0);
            v.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
            v.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired,
                0);
            // VIO has two bitmask settings with different widths and bit lists: conditions use
            // U8_U8 with _bVioConditions, and the watch mask uses U16_U16 with
            // _bVioWatchBitmask_HW.
            v.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, Protocol.EvtType.VIO, _pVioWatchBitmask, 0, 0,
                _bVioWatchBitmask_HW);
            v.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
            v.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, Protocol.EvtType.PERIODIC, _pPeriodicConditions, 0, 0,
                _bPeriodicConditions);
            v.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.PTT, _pPttSuspendTime, 0);
            v.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.TRACKING, _pTrackingTimeInterval, 0);
            v.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.TRACKING, _pTrackingLength, 0);
            v.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, Protocol.EvtType.MOVING, _pMovingMinSpeed, 0);
            v.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.MOVING, _pMovingMinDistance, 0);
            v.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, Protocol.EvtType.STOPPED, _pStoppedMaxSpeed, 0);
            v.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.STOPPED, _pStoppedMaxDistance, 0);
            v.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, Protocol.EvtType.TURN, _pTurnMinSpeed, 0);
            v.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.TURN, _pTurnTimeInterval, 0);


            // Option flags use the VALUEMASK_U32 encoding and pass count 1, unlike the event
            // bitmasks, which pass 0. They sit in group 0 but are not tied to an event type.
            v.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, Protocol.EvtType.NONE, _pOptionFlags_1, 0,
                1, _bOptionFlags_NONIP_old);
            v.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pAverageSpeedInterval, 0);
            v.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pConfidenceLevel, 0);

            // This stop-time setting stays in group 0 with no event type. The settings after it go
            // to group 6.
            v.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pTechStopTimeRequired, 0);
            // Group 6 holds the remaining timing, retry, tone and age values as unsigned numbers
            // of several widths. The UART settings follow in the same group.
            v.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pEventLoopInterval, 6);
            v.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pRssiValidTime, 6);
            v.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pTmpLoopInterval, 6);
            v.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pLmpLoopInterval, 6);
            v.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pLmpMinRequestInterval, 6);
            v.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, Protocol.EvtType.NONE, _pLmpPeriodicenabled, 6);
            v.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHNotBusyInterval, 6);
            v.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHMinStateTimeout, 6);
            v.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            v.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHInterMsgDelay, 6);
            v.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHMsgAbortedDelay, 6);
            v.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMHPttDisabledTone, 6);
            v.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMHSendRetryLimit, 6);
            v.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pTmpEmgCheckCnt, 6);
            v.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pSpriteMaxAge, 6);
            // UART0 and UART1 each define the same seven settings with the same encodings. Both
            // ports share _bParity and _bStopBits, so editing either list changes the choices for
            // both ports.
            v.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32, Protocol.EvtType.NONE, _pUart0Baudrate, 6);

            v.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pUart0Pacing, 6);
            v.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pUart0Flags, 6);
            v.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pUart0DataLength, 6);
            v.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8, Protocol.EvtType.NONE, _pUart0Parity, 6, 1, _bParity);
            v.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8, Protocol.EvtType.NONE, _pUart0StopBits, 6, 1, _bStopBits);
            v.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pUart0CharDelay, 6);
            v.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32, Protocol.EvtType.NONE, _pUart1Baudrate, 6);

            v.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pUart1Pacing, 6);
            v.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pUart1Flags, 6);
            v.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pUart1DataLength, 6);
            v.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8, Protocol.EvtType.NONE, _pUart1Parity, 6, 1, _bParity);
            v.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8, Protocol.EvtType.NONE, _pUart1StopBits, 6, 1, _bStopBits);
            v.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pUart1CharDelay, 6);

            // The group id comes from _idPassthru, the same field used when the group was
            // registered, so the settings always land in that group. Only the flags setting passes
            // a count and bit list. STX, ETX and ESC are single bytes, and the maximum character
            // delay is a full 32-bit value.
            v.AddP(PType.PASSTHRU_FLAGS, DType.Bitmask, EType.U8_U8, Protocol.EvtType.NONE, _pPassthruFlags, _idPassthru, 1, _bPassthruFlags);
            v.AddP(PType.PASSTHRU_STX, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pPassthruStx, _idPassthru);
            v.AddP(PType.PASSTHRU_ETX, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pPassthruEtx, _idPassthru);
            v.AddP(PType.PASSTHRU_ESC, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pPassthruEsc, _idPassthru);
            v.AddP(PType.PASSTHRU_MAX_CHAR_DELAY, DType.UInt, EType.U32_U32, Protocol.EvtType.NONE, _pPassthruMaxCharDelay, _idPassthru);

            // The caller receives the fully populated instance; nothing else in this method keeps
            // a reference to it.
            return v;
        }
    }
}
