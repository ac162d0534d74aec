/*
 * Builds the configuration description for one version by creating a VersionInfo and calling AddG,
 * AddE and AddP on it in three steps: groups, then events, then parameters. Two local booleans
 * decide which blocks run. With events false and testerOnly true as written, the result holds the
 * mandown, heartbeat, Miscellaneous and technical groups, the mandown, heartbeat, movement and
 * testing-option parameters, and no AddE call is made. Parameters are tied to a group by the
 * integer passed after their label, which matches the first AddG argument: 1 for mandown and
 * movement, 2 for heartbeat and 6 for technical.
 */
using System;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config {
    /// <summary>
    /// A class representing a Sprite configuration version.
    /// </summary>
    public partial class VersionInfo {
        
        /// <summary>
        /// Gets the configdef for v0.0-09-GOB.
        /// </summary>
        private static VersionInfo Get0_0_09_GOB() {

            // Make a new VersionInfo object.
            VersionInfo vi = new VersionInfo();

            // Maximum number of waypoints
            uint waypointCount = 20;

            // Gates the server, bandwidth and waypoint groups, every AddE call, every
            // event-related parameter and the average speed, GPS and tech stop rows. Because it is
            // set to false here, none of those calls run and the returned object has no events or
            // event parameters.
            bool events = false;

            // Gates the mandown and heartbeat groups and the mandown, heartbeat and movement
            // parameters. Because it is set to true, those are added on every call of this method.
            bool testerOnly = true;

            // Step 1: add the group strings and IDs

            if (events) {
                // The first argument is the group ID that AddP rows pass after their label. For
                // example, the waypoint rows below pass 4, which is the ID given to _gWaypoints
                // here.
                vi.AddG(5, -1, _gServer);
                vi.AddG(3, -1, _gBandwidth);
                vi.AddG(4, -1, _gWaypoints);
                // No AddP call in this method passes -3 or -2, so these two string-labelled groups
                // receive no parameters from this method.
                vi.AddG(-3, -1, "Events|");
            }

            // Adds groups 1 and 2. The mandown and movement rows below pass 1, and the heartbeat
            // rows pass 2.
            if (testerOnly) {
                vi.AddG(1, -1, _gMandown);
                vi.AddG(2, -1, _gHeartbeat);
            }

            // Miscellaneous always shown
            vi.AddG(-2, -1, "Miscellaneous|");
            // Added outside both flags, so group 6 always exists for the testing-option rows at
            // the end, which are also unconditional.
            vi.AddG(6, -1, _gTechnical);

            // Step 2: add the event strings and IDs
            if (events) {
                // Each event is keyed by an EvtType value. The per-event parameter rows further
                // down name the same EvtType values, such as DISTANCE, VIO or TURN.
                vi.AddE(EvtType.PTT, _ePttEvent, 1);
                vi.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
                vi.AddE(EvtType.VIO, _eVioEvent, 4);
                vi.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
                vi.AddE(EvtType.EMERGENCY, _eEmergencyEvent, 1);
                vi.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
                vi.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
                vi.AddE(EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
                vi.AddE(EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
                vi.AddE(EvtType.MOVING, _eMovingEvent, 1);
                vi.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
                vi.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
                vi.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
                vi.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
                vi.AddE(EvtType.TRACKING, _eTrackingEvent, 1);
                vi.AddE(EvtType.TURN, _eTurnEvent, 1);
                vi.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);
            }

            // Step 3: add the parameter (continue on without the events)

            // Server parameters shown
            if (events) {
                // Argument order for every AddP call is: parameter type, display type, encoding
                // type, owning event (NONE for rows not bound to an event), label, group ID, then
                // optionally a count and a bitmask definition.
                vi.AddP(PType.BUNDLE_MAX_SIZE,               DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pBundleMaxSize, 3);
                vi.AddP(PType.BUNDLE_TIMER,                  DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pBundleTimer, 3);
                vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS,        DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pQuotaMaxTransmissions, 3);
                vi.AddP(PType.QUOTA_TIME_INTERVAL,            DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pQuotaTimeInterval, 3);
                vi.AddP(PType.QUOTA_SUSPEND_TIME,             DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pQuotaSuspendTime, 3);

                // Bandwidth parameters
                vi.AddP(PType.MH_RADIO_CONTROL_MODE,         DType.CheckBox,   EType.BOOL_BOOL,         EvtType.NONE, _pMHRadioControlDisabled, 5);
                // Both address rows use DType.MototrboId with the fixed EType.U32_U32 encoding,
                // while the port rows share the UINTVAR_U32 encoding used by most numeric rows.
                vi.AddP(PType.BASE_ADDRESS,                  DType.MototrboId, EType.U32_U32,           EvtType.NONE, _pDataIpAddress_MOTO, 5);
                vi.AddP(PType.BASE_PORT,                     DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pDataPort, 5);
                // Data and voice channels use DType.Channel and the same U32_U32 encoding as the
                // addresses.
                vi.AddP(PType.DATA_CHANNEL,                  DType.Channel,    EType.U32_U32,           EvtType.NONE, _pDataChannel_OLD, 5);
                vi.AddP(PType.VOICE_IP_ADDRESS,              DType.MototrboId, EType.U32_U32,           EvtType.NONE, _pVoiceIpAddress, 5);
                vi.AddP(PType.VOICE_PORT,                    DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pVoicePort, 5);
                vi.AddP(PType.VOICE_CHANNEL,                 DType.Channel,    EType.U32_U32,           EvtType.NONE, _pVoiceChannel_OLD, 5);

                // Waypoint parameters
                vi.AddP(PType.WAYPOINT_CIRCLE,               DType.Circle,     EType.CIRCLE,            EvtType.NONE, _pWaypointCircle, 4, waypointCount);
                // waypointCount (20) is passed after the group ID. With it, waypoint circle, flags
                // and hysteresis all get the same count.
                vi.AddP(PType.WAYPOINT_FLAGS,                DType.Bitmask,    EType.U8_U8,             EvtType.NONE, _pWaypointFlags, 4, waypointCount,                     _bWaypointFlags);
                // Because all three waypoint rows read the count from the single waypointCount
                // local, changing it at the top keeps circle, flags and hysteresis in step. A
                // literal typed here instead could drift from the other two.
                vi.AddP(PType.WAYPOINT_HYSTERESIS,           DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pWaypointHysteresis, 4, waypointCount);

                // Event parameters    
                vi.AddP(PType.EVENT_ENABLED,                 DType.CheckBox,   EType.BOOL_BOOL,         EvtType.ALL, _pEventEnabled);
                // EvtType.ALL attaches this row to every event rather than to one. The explicit 0,
                // 0 fill the group and count positions so that the bitmask definition can be
                // passed in last position.
                vi.AddP(PType.EVENT_REPORT_FORM,             DType.Bitmask,    EType.VARBITMASK_U32,    EvtType.ALL, _pEventReportForm, 0, 0,               _bEventReportForm_MOTO);
                // Uses the U16_U16 encoding, whereas EVENT_REPORT_FORM above uses VARBITMASK_U32.
                // Each row names its own bitmask definition.
                vi.AddP(PType.EVENT_FLAGS,                   DType.Bitmask,    EType.U16_U16,           EvtType.ALL, _pEventFlags, 0, 0,                    _bEventFlags_GOB_pre0013);
            
                // DISTANCE event parameters    
                vi.AddP(PType.REQUIRED_DISTANCE,             DType.UInt,       EType.UINTVAR_U32,       EvtType.DISTANCE, _pRequiredDistance);

                // VIO event parameters    
                vi.AddP(PType.VIO_CONDITIONS,                DType.Bitmask,    EType.U8_U8,            EvtType.VIO, _pVioConditions, 0, 0,                 _bVioConditions);
            
                // SPEEDING event parameters    
                vi.AddP(PType.SPEEDING_MIN_SPEED,            DType.Double,     EType.UINTVAR_DBLx10,    EvtType.SPEEDING, _pSpeedingMinSpeed);

                // Time-based event parameters    
                vi.AddP(PType.IGNITION_ON_REPORT_DELAY,      DType.UInt,       EType.UINTVAR_U32,       EvtType.IGNITION_ON, _pIgnitionOnReportDelay);
                // Like the other single-event rows, these pass no group ID or count, so those
                // arguments take whatever defaults AddP declares.
                vi.AddP(PType.IGNITION_OFF_REPORT_DELAY,     DType.UInt,       EType.UINTVAR_U32,       EvtType.IGNITION_OFF, _pIgnitionOffReportDelay);
                vi.AddP(PType.RADIO_ON_REPORT_DELAY,         DType.UInt,       EType.UINTVAR_U32,       EvtType.RADIO_ON, _pRadioOnReportDelay);
                // STOPPED has rows in two places: this required-time row, and the max speed and
                // max distance rows further down. All of them carry EvtType.STOPPED.
                vi.AddP(PType.STOPPED_REQUIRED_TIME,         DType.UInt,       EType.UINTVAR_U32,       EvtType.STOPPED, _pStoppedRequiredTime);
                vi.AddP(PType.GPS_FIX_TIME_REQUIRED,         DType.UInt,       EType.UINTVAR_U32,       EvtType.GPS_FIX, _pGpsFixTimeRequired);
                vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED,      DType.UInt,       EType.UINTVAR_U32,       EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired);

                // VIO event parameters    
                vi.AddP(PType.VIO_WATCH_BITMASK,             DType.Bitmask,    EType.U16_U16,           EvtType.VIO, _pVioWatchBitmask, 0, 0,               _bVioWatchBitmask_GOB);
                    
                // PERIODIC event parameters    
                vi.AddP(PType.PERIODIC_TIME_INTERVAL,        DType.UInt,       EType.UINTVAR_U32,       EvtType.PERIODIC, _pPeriodicTimeInterval);
                // This row uses a one-byte encoding with its own bitmask definition, again after
                // 0, 0 in the group and count positions.
                vi.AddP(PType.PERIODIC_CONDITIONS,           DType.Bitmask,    EType.U8_U8,             EvtType.PERIODIC, _pPeriodicConditions, 0, 0,       _bPeriodicConditions);

                // PTT event parameters    
                vi.AddP(PType.PTT_SUSPEND_TIME,              DType.UInt,       EType.UINTVAR_U32,       EvtType.PTT, _pPttSuspendTime);

                // TRACKING event parameters    
                vi.AddP(PType.TRACKING_TIME_INTERVAL,        DType.UInt,       EType.UINTVAR_U32,       EvtType.TRACKING, _pTrackingTimeInterval);
                // TRACKING has two rows, an interval and a length, both UInt with UINTVAR_U32.
                vi.AddP(PType.TRACKING_LENGTH,               DType.UInt,       EType.UINTVAR_U32,       EvtType.TRACKING, _pTrackingLength);

                // MOVING event parameters    
                vi.AddP(PType.MOVING_MIN_SPEED,              DType.Double,     EType.UINTVAR_DBLx10,    EvtType.MOVING, _pMovingMinSpeed);
                vi.AddP(PType.MOVING_MIN_DISTANCE,           DType.UInt,       EType.UINTVAR_U32,       EvtType.MOVING, _pMovingMinDistance);

                // STOPPED event parameters    
                vi.AddP(PType.STOPPED_MAX_SPEED,             DType.Double,     EType.UINTVAR_DBLx10,    EvtType.STOPPED, _pStoppedMaxSpeed);
                // For MOVING, STOPPED and TURN, the speed rows use DType.Double with
                // EType.UINTVAR_DBLx10. Their distance or time partners stay UInt with
                // UINTVAR_U32.
                vi.AddP(PType.STOPPED_MAX_DISTANCE,          DType.UInt,       EType.UINTVAR_U32,       EvtType.STOPPED, _pStoppedMaxDistance);

                // TURN event parameters    
                vi.AddP(PType.TURN_MIN_SPEED,                DType.Double,     EType.UINTVAR_DBLx10,    EvtType.TURN, _pTurnMinSpeed);
                // This is the last row inside the first events block. The testerOnly block that
                // follows runs independently of it.
                vi.AddP(PType.TURN_TIME_INTERVAL,            DType.UInt,       EType.UINTVAR_U32,       EvtType.TURN, _pTurnTimeInterval);
            }

            // With testerOnly true, this block always runs. It adds mandown rows to group 1,
            // heartbeat rows to group 2, and movement rows, which also go to group 1.
            if (testerOnly) {
                // Mandown parameters   
                vi.AddP(PType.MD_ENABLED,                    DType.CheckBox,   EType.BOOL_BOOL,         EvtType.NONE, _pMDEnabled, 1);
                // The second 1 sits in the position waypointCount takes in the waypoint rows,
                // giving each bitmask row a count of 1. It also lets the bitmask definition follow
                // in last position. Non-bitmask mandown rows pass only the group.
                vi.AddP(PType.MD_MDAT_RESET_CONDITIONS,      DType.Bitmask,    EType.U8_U8,             EvtType.NONE, _pMDMdatResetConditions, 1, 1,        _bMDMdatResetConditions);
                vi.AddP(PType.MD_LW_RESET_CONDITIONS,        DType.Bitmask,    EType.U8_U8,             EvtType.NONE, _pMDLwResetConditions, 1, 1,          _bMDLwResetConditions);
                vi.AddP(PType.MD_BEACON_RESET_CONDITIONS,    DType.Bitmask,    EType.U8_U8,             EvtType.NONE, _pMDBeaconResetConditions, 1, 1,      _bMDBeaconResetConditions);
                vi.AddP(PType.MD_MDAT,                       DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pMDMdat, 1);
                vi.AddP(PType.MD_MDAT_PUI_ONLY,              DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pMDMdatPuiOnly, 1);
                vi.AddP(PType.MD_MDAT_WHILE_TILTED,          DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pMDMdatWhileTilted, 1);
                vi.AddP(PType.MD_LWT,                        DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pMDLwt, 1);
                // MD_FLAGS is the only mandown bitmask encoded as U16_U16. The three
                // reset-condition bitmasks above use U8_U8.
                vi.AddP(PType.MD_FLAGS,                      DType.Bitmask,    EType.U16_U16,           EvtType.NONE, _pMDFlags, 1, 1,                      _bMDFlags);
                // Button IDs are encoded as U16_U16 and button states as U8_U8, so the encodings
                // alternate across these four rows even though all four display as UInt.
                vi.AddP(PType.MD_ENABLE_BUTTON_ID,           DType.UInt,       EType.U16_U16,           EvtType.NONE, _pMDEnableButtonId, 1);
                vi.AddP(PType.MD_ENABLE_BUTTON_STATE,        DType.UInt,       EType.U8_U8,             EvtType.NONE, _pMDEnableButtonState, 1);
                vi.AddP(PType.MD_DISABLE_BUTTON_ID,          DType.UInt,       EType.U16_U16,           EvtType.NONE, _pMDDisableButtonId, 1);
                vi.AddP(PType.MD_DISABLE_BUTTON_STATE,       DType.UInt,       EType.U8_U8,             EvtType.NONE, _pMDDisableButtonState, 1);
                // Mixes encodings with the timing rows above: the tilt jerk interval is U8_U8,
                // while MD_MDAT, MD_MDAT_PUI_ONLY, MD_MDAT_WHILE_TILTED and MD_LWT use
                // UINTVAR_U32.
                vi.AddP(PType.MD_TILT_IGNORE_JERK_INTERVAL,  DType.UInt,       EType.U8_U8,             EvtType.NONE, _pMDTiltIgnoreJerkInterval, 1);

                // Heartbeat parameters
                vi.AddP(PType.HB_ENABLED,                    DType.CheckBox,   EType.BOOL_BOOL,         EvtType.NONE, _pHBEnabled, 2);
                // MD_IP_ADDRESS and MD_PORT have mandown-prefixed types but pass group 2, so they
                // are placed in the heartbeat group rather than in group 1.
                vi.AddP(PType.MD_IP_ADDRESS,                 DType.MototrboId, EType.U32_U32,           EvtType.NONE, _pMDIpAddress, 2);
                vi.AddP(PType.MD_PORT,                       DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pMDPort, 2);
                vi.AddP(PType.HB_INTERVAL,                   DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pHBInterval, 2);
                // The reply timeout is encoded in one byte, while HB_INTERVAL above uses
                // UINTVAR_U32.
                vi.AddP(PType.HB_REPLY_TIMEOUT,              DType.UInt,       EType.U8_U8,             EvtType.NONE, _pHBReplyTimeout, 2);

                // Movement configuration parameters
                vi.AddP(PType.MOV_JERK_LENGTH,               DType.UInt,       EType.U16_U16,           EvtType.NONE, _pMovJerkLength, 1);
                // There is no AddG for movement settings. Every movement row passes 1, so they
                // share the mandown group.
                vi.AddP(PType.MOV_JERK_THRESHOLD,            DType.UInt,       EType.U8_U8,             EvtType.NONE, _pMovJerkThreshold, 1);
                vi.AddP(PType.MOV_VIBR_LENGTH,               DType.UInt,       EType.U16_U16,           EvtType.NONE, _pMovVibrLength, 1);
                vi.AddP(PType.MOV_VIBR_THRESHOLD,            DType.UInt,       EType.U8_U8,             EvtType.NONE, _pMovVibrThreshold, 1);
                vi.AddP(PType.MOV_TILT_ANGLE,                DType.UInt,       EType.U8_U8,             EvtType.NONE, _pMovTiltAngle, 1);
                vi.AddP(PType.MOV_KK_XY_THRESHOLD,           DType.UInt,       EType.U8_U8,             EvtType.NONE, _pMovKKXYThreshold, 1);
                vi.AddP(PType.MOV_KK_Z_THRESHOLD,            DType.UInt,       EType.U8_U8,             EvtType.NONE, _pMovKKZThreshold, 1);
                vi.AddP(PType.MOV_KK_TIME_LIMIT,             DType.UInt,       EType.U8_U8,             EvtType.NONE, _pMovKKTimeLimit, 1);
                vi.AddP(PType.MOV_KK_LATENCY,                DType.UInt,       EType.U8_U8,             EvtType.NONE, _pMovKKLatency, 1);
                // The KK rows from MOV_KK_XY_THRESHOLD to MOV_KK_WINDOW are all UInt with U8_U8,
                // the same as the jerk and vibration thresholds. Only the two length rows use
                // U16_U16.
                vi.AddP(PType.MOV_KK_WINDOW,                 DType.UInt,       EType.U8_U8,             EvtType.NONE, _pMovKKWindow, 1);
            }

            // A second events-gated block, skipped with events false. Its three rows pass
            // EvtType.NONE and no group ID.
            if (events) {
                // Average speed parameters
                vi.AddP(PType.AVERAGE_SPEED_INTERVAL,        DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pAverageSpeedInterval);

                // GPS parameters
                vi.AddP(PType.CONFIDENCE_LEVEL,              DType.UInt,       EType.U8_U8,             EvtType.NONE, _pConfidenceLevel);

                // Tech stop parameters
                vi.AddP(PType.TECH_STOP_TIME_REQUIRED,       DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pTechStopTimeRequired);
            }

            // Testing options
            vi.AddP(PType.OPTION_FLAGS,                      DType.UInt,       EType.VALUEMASK_U32,     EvtType.NONE, _pOptionFlags, 6);
            // OPTION_FLAGS is shown as UInt with no bitmask definition, even though its encoding
            // is VALUEMASK_U32. The remaining group 6 rows are plain numeric or checkbox settings.
            vi.AddP(PType.EVENT_LOOP_INTERVAL,               DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pEventLoopInterval, 6);
            vi.AddP(PType.RSSI_VALID_TIME,                   DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pRssiValidTime, 6);
            vi.AddP(PType.TMP_LOOP_INTERVAL,                 DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pTmpLoopInterval, 6);
            vi.AddP(PType.LMP_LOOP_INTERVAL,                 DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pLmpLoopInterval, 6);
            vi.AddP(PType.LMP_MIN_REQUEST_INTERVAL,          DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pLmpMinRequestInterval, 6);
            // This is the only checkbox in the testing options. Like the other BOOL_BOOL rows, it
            // pairs DType.CheckBox with EType.BOOL_BOOL.
            vi.AddP(PType.LMP_PERIODIC_ENABLED,              DType.CheckBox,   EType.BOOL_BOOL,         EvtType.NONE, _pLmpPeriodicenabled, 6);
            vi.AddP(PType.MH_NOT_BUSY_INTERVAL,              DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pMHNotBusyInterval, 6);
            vi.AddP(PType.MH_MIN_STATE_TIMEOUT,              DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pMHMinStateTimeout, 6);
            vi.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT,           DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            vi.AddP(PType.MH_INTER_MSG_DELAY,                DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pMHInterMsgDelay, 6);
            vi.AddP(PType.MH_MSG_ABORTED_DELAY,              DType.UInt,       EType.UINTVAR_U32,       EvtType.NONE, _pMHMsgAbortedDelay, 6);
            // The tone and retry-limit rows below use one-byte encodings, whereas the MH timing
            // rows above use UINTVAR_U32.
            vi.AddP(PType.MH_PTT_DISABLED_TONE,              DType.UInt,       EType.U8_U8,             EvtType.NONE, _pMHPttDisabledTone, 6);
            vi.AddP(PType.MH_SEND_RETRY_LIMIT,               DType.UInt,       EType.U8_U8,             EvtType.NONE, _pMHSendRetryLimit, 6);
            // The last testing-option row is encoded as U16_U16. It is added regardless of either
            // flag, like every other group 6 row.
            vi.AddP(PType.TMP_EMG_CHECK_CNT,                 DType.UInt,       EType.U16_U16,           EvtType.NONE, _pTmpEmgCheckCnt, 6);

            // The returned object holds only what the enabled blocks added. Changing events or
            // testerOnly changes which groups, events and parameters it contains, but not the
            // order in which each step adds them.
            return vi;
        }
    }
}
