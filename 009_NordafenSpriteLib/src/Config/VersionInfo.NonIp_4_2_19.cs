/*
 * Builds and returns the VersionInfo that Get4_2_19_NonIp names, made of groups, event types and a
 * long list of parameters. Groups come first through AddG, each pairing an id with a name, and
 * event types follow through AddE. Parameters then come through AddP. Each gives a PType, a DType,
 * an EType, the event type it belongs to, a name field and a numeric id; for many entries that id
 * repeats one passed to AddG. Two local counts set how many times the waypoint and IOP parameters
 * repeat, and the single instance built is returned at the end.
 */
using System;
using System.Windows.Forms;

namespace Nordafen
{
    namespace SpriteLib
    {
        namespace Config
        {
            public partial class VersionInfo
            {
                /// <summary>
                /// Private and static, so only VersionInfo code can call it. It takes no input, so
                /// every call builds a new instance with the same contents from literals and the
                /// class's _g, _e, _p and _b members.
                /// </summary>
                private static VersionInfo
                Get4_2_19_NonIp()
                {
                    // Every call below is made on vi, and vi reaches the caller only at the final
                    // return, after all of them have run.
                    VersionInfo vi = new VersionInfo();
            
                    // Number of waypoints: the multiplicity of all three waypoint parameters
                    // (circle, hysteresis and flags). The IOP parameters take a separate count.
                    uint waypointCount = 20;
                    // Number of IOP entries: the multiplicity of the seven TMP_IOP parameters in
                    // the technical group. Like the waypoint entries, each of them also passes a
                    // trailing 4.
                    uint iopCount = 3;
            
                    // AddG passes -1 as its second argument in every call here. The ids registered
                    // are 5, 3, 4, _idPassthru, -3, -2 and 6. AddP later passes some of these same
                    // ids, for example 3 for the bundle and quota parameters and 5 for the base
                    // address and port.
                    vi.AddG(5, -1, _gServer);
                    vi.AddG(3, -1, _gBandwidth);
                    // Id 4 is the id the three waypoint parameters pass, and _idPassthru is the id
                    // the five PASSTHRU parameters pass, so each id appears in both places.
                    vi.AddG(4, -1, _gWaypoints);
                    vi.AddG(_idPassthru, -1, _gPassthru);
                    // These two groups take literal names instead of fields and negative ids. The
                    // five WDT parameters further down pass -2.
                    vi.AddG(-3, -1, "Events|");
                    vi.AddG(-2, -1, "Miscellaneous|");
                    // Group 6 takes the largest share of parameters. The loop intervals, MH
                    // timings, UART0 and UART1 settings, SPRITE_MAX_AGE and all seven TMP_IOP
                    // entries pass 6.
                    vi.AddG(6, -1, _gTechnical);
            
                    //
                    // Event Types
                    //
                    
                    vi.AddE(Protocol.EvtType.PTT, _ePttEvent, 1);
                    // AddE takes an event type, a name field and a number. PERIODIC and VIO pass 4
                    // and DISTANCE passes 2, while every other event type registered here passes
                    // 1.
                    vi.AddE(Protocol.EvtType.PERIODIC, _ePeriodicEvent, 4);
                    vi.AddE(Protocol.EvtType.VIO, _eVioEvent, 4);
                    vi.AddE(Protocol.EvtType.DISTANCE, _eDistanceEvent, 2);
                    vi.AddE(Protocol.EvtType.EMERGENCY, _eEmergencyEvent, 1);
                    vi.AddE(Protocol.EvtType.GPS_FIX, _eGpsFixEvent, 1);
                    vi.AddE(Protocol.EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
                    vi.AddE(Protocol.EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
                    vi.AddE(Protocol.EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
                    vi.AddE(Protocol.EvtType.MOVING, _eMovingEvent, 1);
                    vi.AddE(Protocol.EvtType.RADIO_OFF, _eRadioOffEvent, 1);
                    vi.AddE(Protocol.EvtType.RADIO_ON, _eRadioOnEvent, 1);
                    vi.AddE(Protocol.EvtType.SPEEDING, _eSpeedingEvent, 1);
                    vi.AddE(Protocol.EvtType.STOPPED, _eStoppedEvent, 1);
                    vi.AddE(Protocol.EvtType.TRACKING, _eTrackingEvent, 1);
                    vi.AddE(Protocol.EvtType.TURN, _eTurnEvent, 1);
                    vi.AddE(Protocol.EvtType.WAYPOINT, _eWaypointEvent, 1);
                    vi.AddE(Protocol.EvtType.SAFE_AREA, _eSafeAreaEvent, 1);
                    // RSSI_CAPTURE is the last event type registered. Its two parameters,
                    // RSSI_SUSPEND_TIME and RSSI_EVENT_FLAGS, name it as their event type further
                    // down.
                    vi.AddE(Protocol.EvtType.RSSI_CAPTURE, _eRssiCaptureEvent, 1);

                    //
                    // Parameters
                    //
                    
                    vi.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pBundleMaxSize,
                            3);

                    // This entry, the one above it and the four after it (the quota values and
                    // LF_UN_ACK_COUNT_WINDOW) all pass EvtType.NONE and id 3. They stop after the
                    // id, so they give no count, table or trailing value.
                    vi.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pBundleTimer,
                            3);

                    vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pQuotaMaxTransmissions,
                            3);

                    vi.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pQuotaTimeInterval,
                            3);

                    vi.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pQuotaSuspendTime,
                            3);

                    vi.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pLFUnAckCountWindow,
                            3);

                    // BASE_ADDRESS is the only parameter here that pairs DType.MototrboId with
                    // EType.U32_U32. It and BASE_PORT are the two entries that pass id 5, the id
                    // registered with _gServer.
                    vi.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32,
                            Protocol.EvtType.NONE,
                            _pBaseAddress_MOTO,
                            5);

                    vi.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pBasePort,
                            5);
                            
                    // This is the long form of AddP: after the group id come the count, a table
                    // argument and a trailing value. WAYPOINT_CIRCLE is the only parameter using
                    // DType.Circle and EType.CIRCLE, and it passes null for the table.
                    vi.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE,
                            Protocol.EvtType.NONE,
                            _pWaypointCircle,
                            4,
                            waypointCount,
                            null,
                            4);
                    
                    // WAYPOINT_HYSTERESIS also passes null for the table. Of the three waypoint
                    // entries, only WAYPOINT_FLAGS supplies one, _bWaypointFlags_2, to go with its
                    // DType.Bitmask.
                    vi.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32,
                      Protocol.EvtType.NONE,
                      _pWaypointHysteresis,
                      4,
                      waypointCount,
                      null,
                      4);

                    vi.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pWaypointFlags,
                            4,
                            waypointCount,
                            _bWaypointFlags_2,
                            4);

                    // From here the EvtType argument is no longer NONE. EVENT_ENABLED,
                    // EVENT_REPORT_FORM and EVENT_FLAGS pass EvtType.ALL, while the entries after
                    // them each name a single event type, for example REQUIRED_DISTANCE under
                    // DISTANCE. All of these pass 0 as the id.
                    vi.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL,
                            Protocol.EvtType.ALL,
                            _pEventEnabled,
                            0);

                    // Six bitmask entries pass 0 for the count before their table:
                    // EVENT_REPORT_FORM, EVENT_FLAGS, VIO_CONDITIONS, VIO_WATCH_BITMASK,
                    // PERIODIC_CONDITIONS and RSSI_EVENT_FLAGS. OPTION_FLAGS, PASSTHRU_FLAGS,
                    // WDT_FLAGS and every ComboBox outside the IOP set pass 1 instead.
                    // EVENT_REPORT_FORM is the only entry using VARBITMASK_U32.
                    vi.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32,
                            Protocol.EvtType.ALL,
                            _pEventReportForm,
                            0,
                            0,
                            _bEventReportForm_MOTO);

                    // The three EvtType.ALL entries each use a different encoding: BOOL_BOOL,
                    // VARBITMASK_U32, and U16_U16 here. EVENT_FLAGS takes the
                    // _bEventFlags_MOTO_LOGGING_2 table.
                    vi.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16,
                            Protocol.EvtType.ALL,
                            _pEventFlags,
                            0,
                            0,
                            _bEventFlags_MOTO_LOGGING_2);

                    vi.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.DISTANCE,
                            _pRequiredDistance,
                            0);

                    vi.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8,
                            Protocol.EvtType.VIO,
                            _pVioConditions,
                            0,
                            0,
                            _bVioConditions);

                    // SPEEDING_MIN_SPEED, MOVING_MIN_SPEED, STOPPED_MAX_SPEED and TURN_MIN_SPEED
                    // are the four entries that pair DType.Double with EType.UINTVAR_DBLx10. The
                    // distances and times beside them stay DType.UInt with UINTVAR_U32.
                    vi.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10,
                            Protocol.EvtType.SPEEDING,
                            _pSpeedingMinSpeed,
                            0);

                    vi.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.IGNITION_ON,
                            _pIgnitionOnReportDelay,
                            0);

                    vi.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.IGNITION_OFF,
                            _pIgnitionOffReportDelay,
                            0);

                    vi.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.RADIO_ON,
                            _pRadioOnReportDelay,
                            0);

                    vi.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.STOPPED,
                            _pStoppedRequiredTime,
                            0);

                    vi.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.GPS_FIX,
                            _pGpsFixTimeRequired,
                            0);

                    vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.GPS_NO_FIX,
                            _pGpsNoFixTimeRequired,
                            0);

                    // VIO has two parameters, VIO_CONDITIONS above and this one. This one takes
                    // the _NONIP name field and table with a U16_U16 encoding, where
                    // VIO_CONDITIONS uses U8_U8 and _bVioConditions.
                    vi.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16,
                            Protocol.EvtType.VIO,
                            _pVioWatchBitmask_NONIP,
                            0,
                            0,
                            _bVioWatchBitmask_NONIP);

                    // PERIODIC likewise gets a time interval stored as UINTVAR_U32 and, next, a
                    // U8_U8 bitmask of conditions using the _bPeriodicConditions table.
                    vi.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.PERIODIC,
                            _pPeriodicTimeInterval,
                            0);

                    vi.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8,
                            Protocol.EvtType.PERIODIC,
                            _pPeriodicConditions,
                            0,
                            0,
                            _bPeriodicConditions);

                    vi.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.PTT,
                            _pPttSuspendTime,
                            0);

                    vi.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.TRACKING,
                            _pTrackingTimeInterval,
                            0);

                    vi.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.TRACKING,
                            _pTrackingLength,
                            0);
                    
                    // RSSI_SUSPEND_TIME is encoded as U16_U16, while PTT_SUSPEND_TIME and
                    // QUOTA_SUSPEND_TIME use UINTVAR_U32, so the suspend times do not share one
                    // encoding.
                    vi.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16,
                            Protocol.EvtType.RSSI_CAPTURE,
                            _pRssiSuspendTime,
                            0);
                    
                    vi.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8,
                            Protocol.EvtType.RSSI_CAPTURE,
                            _pRssiEventFlags,
                            0,
                            0,
                            _bRssiEventOptions);
                    
                    // The TURN entries are split up. TURN_MIN_BEARING is here, and TURN_MIN_SPEED
                    // and TURN_TIME_INTERVAL come after the MOVING and STOPPED entries. All three
                    // name EvtType.TURN.
                    vi.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.TURN,
                            _pTurnMinBearing,
                            0);

                    vi.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10,
                            Protocol.EvtType.MOVING,
                            _pMovingMinSpeed,
                            0);

                    vi.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.MOVING,
                            _pMovingMinDistance,
                            0);

                    vi.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10,
                            Protocol.EvtType.STOPPED,
                            _pStoppedMaxSpeed,
                            0);

                    vi.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.STOPPED,
                            _pStoppedMaxDistance,
                            0);

                    vi.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10,
                            Protocol.EvtType.TURN,
                            _pTurnMinSpeed,
                            0);

                    vi.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.TURN,
                            _pTurnTimeInterval,
                            0);

                    // From OPTION_FLAGS on, the EvtType goes back to NONE but the id stays 0. This
                    // entry and the next three therefore share id 0 with the per-event parameters
                    // without naming an event type. OPTION_FLAGS is the only entry with
                    // EType.VALUEMASK_U32.
                    vi.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32,
                             Protocol.EvtType.NONE,
                             _pOptionFlags_3,
                             0,
                             1,
                             _bOptionFlags_NONIP_2);

                    vi.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pAverageSpeedInterval,
                            0);

                    vi.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pConfidenceLevel,
                            0);

                    vi.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pTechStopTimeRequired,
                            0);
                            
                    // Every entry from EVENT_LOOP_INTERVAL through UART1_CHAR_DELAY passes id 6
                    // and EvtType.NONE.
                    vi.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pEventLoopInterval,
                            6);

                    vi.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pRssiValidTime,
                            6);

                    vi.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pTmpLoopInterval,
                            6);

                    vi.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pLmpLoopInterval,
                            6);

                    vi.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pLmpMinRequestInterval,
                            6);

                    // LMP_PERIODIC_ENABLED is a CheckBox with BOOL_BOOL, like EVENT_ENABLED, but
                    // it is registered under NONE and id 6 instead of ALL and 0.
                    vi.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL,
                            Protocol.EvtType.NONE,
                            _pLmpPeriodicenabled,
                            6);

                    vi.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pMHNotBusyInterval,
                            6);

                    vi.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pMHMinStateTimeout,
                            6);

                    vi.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pMHMinSendMsgTimeout,
                            6);

                    vi.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pMHInterMsgDelay,
                            6);

                    vi.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pMHMsgAbortedDelay,
                            6);

                    // MH_PTT_DISABLED_TONE and MH_SEND_RETRY_LIMIT switch to U8_U8, and
                    // TMP_EMG_CHECK_CNT below switches to U16_U16. The other MH timings above stay
                    // UINTVAR_U32.
                    vi.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pMHPttDisabledTone,
                            6);

                    vi.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pMHSendRetryLimit,
                            6);

                    vi.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16,
                            Protocol.EvtType.NONE,
                            _pTmpEmgCheckCnt,
                            6);

                    vi.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32,
                            Protocol.EvtType.NONE,
                            _pSpriteMaxAge,
                            6);

                    // ComboBox entries here pass a count of 1 and a table. MH_DATA_REQ_FUNCTION
                    // takes _bMhDataReqFunction, while the parity and stop-bit entries for both
                    // UARTs share _bParity and _bStopBits.
                    vi.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pMhDataReqFunction,
                            6,
                            1,
                            _bMhDataReqFunction);

                    // Each UART is registered with the same seven parameter kinds in the same
                    // order. The baud rate is U32_U32, pacing and flags are U16_U16, and data
                    // length, parity, stop bits and char delay are U8_U8. The flags use
                    // DType.UInt, not Bitmask.
                    vi.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32,
                            Protocol.EvtType.NONE,
                            _pUart0Baudrate,
                            6);

                    vi.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16,
                            Protocol.EvtType.NONE,
                            _pUart0Pacing,
                            6);

                    vi.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16,
                            Protocol.EvtType.NONE,
                            _pUart0Flags,
                            6);

                    vi.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pUart0DataLength,
                            6);

                    vi.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pUart0Parity,
                            6,
                            1,
                            _bParity);

                    vi.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pUart0StopBits,
                            6,
                            1,
                            _bStopBits);

                    vi.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pUart0CharDelay,
                            6);

                    // The UART1 block matches UART0 entry for entry, apart from the PType and name
                    // field: same DType, EType, id, count and tables.
                    vi.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32,
                            Protocol.EvtType.NONE,
                            _pUart1Baudrate,
                            6);

                    vi.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16,
                            Protocol.EvtType.NONE,
                            _pUart1Pacing,
                            6);

                    vi.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16,
                            Protocol.EvtType.NONE,
                            _pUart1Flags,
                            6);

                    vi.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pUart1DataLength,
                            6);

                    vi.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pUart1Parity,
                            6,
                            1,
                            _bParity);

                    vi.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pUart1StopBits,
                            6,
                            1,
                            _bStopBits);

                    vi.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pUart1CharDelay,
                            6);

                    // The five PASSTHRU parameters pass _idPassthru, the id given to AddG with
                    // _gPassthru. Only PASSTHRU_FLAGS uses the longer form, with a count of 1 and
                    // _bPassthruFlags.
                    vi.AddP(PType.PASSTHRU_FLAGS, DType.Bitmask, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pPassthruFlags,
                            _idPassthru,
                            1,
                            _bPassthruFlags);
                            
                    // STX, ETX and ESC are U8_U8 values whose argument list ends at the id, like
                    // the bandwidth entries. PASSTHRU_MAX_CHAR_DELAY below uses U32_U32.
                    vi.AddP(PType.PASSTHRU_STX, DType.UInt, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pPassthruStx,
                            _idPassthru);

                    vi.AddP(PType.PASSTHRU_ETX, DType.UInt, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pPassthruEtx,
                            _idPassthru);

                    vi.AddP(PType.PASSTHRU_ESC, DType.UInt, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pPassthruEsc,
                            _idPassthru);

                    vi.AddP(PType.PASSTHRU_MAX_CHAR_DELAY, DType.UInt, EType.U32_U32,
                      Protocol.EvtType.NONE,
                      _pPassthruMaxCharDelay,
                      _idPassthru);

                    // These three TMP entries go back to id 0. TMP_OPTION_FLAGS is a ComboBox
                    // stored as U32_U32 with the _bTmpOptionFlagsMoto table, and the two timeouts
                    // after it are plain U32_U32 values.
                    vi.AddP(PType.TMP_OPTION_FLAGS, DType.ComboBox, EType.U32_U32,
                            Protocol.EvtType.NONE,
                            _pTmpOptionFlags,
                            0,
                            1,
                            _bTmpOptionFlagsMoto);

                    vi.AddP(PType.TMP_POWER_DOWN_TIMEOUT, DType.UInt, EType.U32_U32,
                            Protocol.EvtType.NONE,
                            _pTmpPowerDownTimeout,
                            0);

                    vi.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT, DType.UInt, EType.U32_U32,
                            Protocol.EvtType.NONE,
                            _pTmpPendingShutdownTimeout,
                            0);

                    // The five WDT parameters pass -2, the id AddG registered with the literal
                    // name "Miscellaneous|". WDT_FLAGS is the only one of them with a count and
                    // table.
                    vi.AddP(PType.WDT_FLAGS, DType.Bitmask, EType.U8_U8,
                      Protocol.EvtType.NONE,
                      _pWdtFlags,
                      -2,
                      1,
                      _bWdtFlags);

                    vi.AddP(PType.WDT_RADIO_CHECK_LIMIT, DType.UInt, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pWdtRadioCheckLimit,
                            -2);

                    vi.AddP(PType.WDT_RADIO_CHECK_PERIOD, DType.UInt, EType.U16_U16,
                            Protocol.EvtType.NONE,
                            _pWdtRadioCheckPeriod,
                            -2);

                    vi.AddP(PType.WDT_PASSTHRU_PERIOD, DType.UInt, EType.U16_U16,
                            Protocol.EvtType.NONE,
                            _pWdtPassthruPeriod,
                            -2);

                    vi.AddP(PType.WDT_HOST_PERIOD, DType.UInt, EType.U16_U16,
                            Protocol.EvtType.NONE,
                            _pWdtHostPeriod,
                            -2);
                    
                    // The TMP_IOP entries pass iopCount where the waypoints pass waypointCount, so
                    // with iopCount at 3 each of the seven is declared for three entries. The
                    // first three are ComboBoxes with their own tables; the last four pass null.
                    vi.AddP(PType.TMP_IOP_BIT_NUMBER, DType.ComboBox, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pTmpIopBitNumber,
                            6,
                            iopCount,
                            _bTmpIopBitNumber,
                            4);

                    vi.AddP(PType.TMP_IOP_EDGE_TYPE, DType.ComboBox, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pTmpIopEdgeType,
                            6,
                            iopCount,
                            _bTmpIopEdgeType,
                            4);

                    vi.AddP(PType.TMP_IOP_EDGE_COUNT, DType.ComboBox, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pTmpIopEdgeCount,
                            6,
                            iopCount,
                            _bTmpIopEdgeCount,
                            4);

                    // Of the four timing IOP entries, only TMP_IOP_DEBOUNCE_MS is U8_U8. The
                    // sequence, guard and off times use U16_U16.
                    vi.AddP(PType.TMP_IOP_DEBOUNCE_MS, DType.UInt, EType.U8_U8,
                            Protocol.EvtType.NONE,
                            _pTmpIopDebounceMs,
                            6,
                            iopCount,
                            null,
                            4);

                    vi.AddP(PType.TMP_IOP_SEQUENCE_TIME, DType.UInt, EType.U16_U16,
                            Protocol.EvtType.NONE,
                            _pTmpIopSequenceTime,
                            6,
                            iopCount,
                            null,
                            4);

                    vi.AddP(PType.TMP_IOP_GUARD_TIME, DType.UInt, EType.U16_U16,
                            Protocol.EvtType.NONE,
                            _pTmpIopGuardTime,
                            6,
                            iopCount,
                            null,
                            4);

                    vi.AddP(PType.TMP_IOP_OFF_TIME, DType.UInt, EType.U16_U16,
                            Protocol.EvtType.NONE,
                            _pTmpIopOffTime,
                            6,
                            iopCount,
                            null,
                            4);

                    // The instance goes back to the caller with every AddG, AddE and AddP call
                    // above already made on it.
                    return vi;
                }
            }
        }
    }
}
