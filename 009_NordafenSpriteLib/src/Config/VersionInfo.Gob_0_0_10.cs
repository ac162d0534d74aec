/*
 * Builds the settings description for one device version as a fresh VersionInfo: it registers
 * entries through AddG, registers event types through AddE, and adds parameters through AddP, then
 * returns the instance. Two local boolean flags decide which blocks of registrations run, so one
 * body can describe variants with or without each feature set. Each parameter call ties a protocol
 * identifier to a display type, a wire encoding, an event type, a text field and a small integer.
 * That integer matches the first argument of an AddG call. The waypoint and bitmask parameters
 * also pass a count and a bitmask table.
 */
using System;
using System.Collections.Generic;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Private and static, so it only returns a new object and reads the shared static text and
        /// table fields; it changes no static state.
        /// </summary>
        private static VersionInfo Get0_0_10_GOB()
        {
            // A new instance is created on each call, so callers never share one description and
            // later changes to the returned object stay local.
            VersionInfo vi = new VersionInfo();

            // Number of waypoints: the multiplicity shared by the three waypoint settings, so
            // circle, flags and hysteresis always have the same number of entries.
            uint waypointCount = 20;

            // Local constants that pick the feature set: with these values every commGob block
            // below runs and no commMdat block does.
            bool commGob = true;
            bool commMdat = false;

            // Registers the entries numbered 5, 3 and 4 plus a literal "Events|" entry; parameters
            // below refer to 3, 4 and 5 through their integer argument, so these need to be
            // present whenever those parameters are.
            if (commGob)
            {
                vi.AddG(5, -1, _gServer);
                vi.AddG(3, -1, _gBandwidth);
                vi.AddG(4, -1, _gWaypoints);
                // Entries with a negative first argument here carry a literal string ending in '|'
                // instead of one of the shared text fields.
                vi.AddG(-3, -1, "Events|");
            }

            // Registers entries 1 and 2, which are the integers the commMdat parameter block uses;
            // both blocks depend on the same flag, so they are either added together or left out
            // together.
            if (commMdat)
            {
                vi.AddG(1, -1, _gMandown);
                vi.AddG(2, -1, _gHeartbeat);
            }

            // Runs whatever the flags are, like entry 6 below, so the parameters added with
            // integer 6 at the end always find a matching entry.
            vi.AddG(-2, -1, "Miscellaneous|");
            vi.AddG(6, -1, _gTechnical);

            // Each event type is registered once with a text field and a small integer; the
            // parameters further down that name a specific EvtType refer to these types.
            if (commGob)
            {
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

            if (commGob)
            {
                // The bundle and quota settings share integer 3, matching AddG(3, ...), and all
                // use the UINTVAR_U32 encoding with a UInt display type.
                vi.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3);
                vi.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3);
                vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3);
                vi.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3);
                vi.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3);
                // The entries with integer 5 pair each address with its port and channel, first
                // for data and then for voice, with the address and channel entries using the
                // U32_U32 encoding.
                vi.AddP(PType.MH_RADIO_CONTROL_MODE, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMHRadioControlDisabled, 5);
                vi.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pDataIpAddress_MOTO, 5);
                vi.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pDataPort, 5);
                vi.AddP(PType.DATA_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pDataChannel_OLD, 5);
                vi.AddP(PType.VOICE_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pVoiceIpAddress, 5);
                vi.AddP(PType.VOICE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pVoicePort, 5);
                vi.AddP(PType.VOICE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pVoiceChannel_OLD, 5);
                // The three waypoint settings are the only commGob parameters that pass a count;
                // the flags entry also passes a bitmask table, while circle and hysteresis pass
                // null because they are not bitmasks.
                vi.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null);
                vi.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags);
                vi.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null);

                // These three use EvtType.ALL rather than a single type, with 0 as the integer and
                // 0 as the count; the two bitmask ones also name their bitmask table.
                vi.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0);
                vi.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO);
                // The bitmask table named here is _bEventFlags_GOB_pre0013, a GOB-specific field,
                // unlike the _MOTO table used on the report form just above.
                vi.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_GOB_pre0013);
                // From here each parameter names exactly one event type registered above, so
                // several can belong to one event: STOPPED gets three (required time, maximum
                // speed, maximum distance) and VIO, TRACKING, MOVING and TURN get two each.
                vi.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0);
                vi.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
                // The speed settings here, and those for MOVING, STOPPED and TURN, pair the Double
                // display type with the UINTVAR_DBLx10 encoding, while distances and times stay
                // UInt with UINTVAR_U32.
                vi.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0);
                vi.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);
                vi.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);
                vi.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0);
                vi.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0);
                vi.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
                vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);
                // VIO has two bitmask settings with different encodings, the conditions as U8_U8
                // and the watch mask as U16_U16, each with its own bitmask table.
                vi.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask, 0, 0, _bVioWatchBitmask_GOB);
                vi.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
                vi.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);
                vi.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0);
                vi.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0);
                vi.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0);
                vi.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0);
                vi.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0);
                vi.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0);
                vi.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0);
                vi.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0);
                vi.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0);
            }

            // Adds the parameters for entries 1 and 2; with commMdat false, as it is here, none of
            // them is added to the returned instance.
            if (commMdat)
            {
                vi.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMDEnabled, 1);
                // The reset-condition bitmasks and MD_FLAGS pass 1 as the count together with
                // their bitmask tables, in the same argument positions the waypoint entries use.
                vi.AddP(PType.MD_MDAT_RESET_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDMdatResetConditions, 1, 1, _bMDMdatResetConditions);
                vi.AddP(PType.MD_LW_RESET_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDLwResetConditions, 1, 1, _bMDLwResetConditions);
                vi.AddP(PType.MD_BEACON_RESET_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDBeaconResetConditions, 1, 1, _bMDBeaconResetConditions);
                vi.AddP(PType.MD_MDAT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDMdat, 1);
                vi.AddP(PType.MD_MDAT_PUI_ONLY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDMdatPuiOnly, 1);
                vi.AddP(PType.MD_MDAT_WHILE_TILTED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDMdatWhileTilted, 1);
                vi.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDLwt, 1);
                vi.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pMDFlags, 1, 1, _bMDFlags);
                // Button identifiers use U16_U16 while button states use U8_U8, even though both
                // are shown as UInt.
                vi.AddP(PType.MD_ENABLE_BUTTON_ID, DType.UInt, EType.U16_U16, EvtType.NONE, _pMDEnableButtonId, 1);
                vi.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMDEnableButtonState, 1);
                vi.AddP(PType.MD_DISABLE_BUTTON_ID, DType.UInt, EType.U16_U16, EvtType.NONE, _pMDDisableButtonId, 1);
                vi.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMDDisableButtonState, 1);
                vi.AddP(PType.MD_TILT_IGNORE_JERK_INTERVAL, DType.UInt, EType.U8_U8, EvtType.NONE, _pMDTiltIgnoreJerkInterval, 1);
                // The heartbeat settings and the man-down address and port use integer 2, matching
                // AddG(2, ...); the movement settings that follow go back to integer 1.
                vi.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pHBEnabled, 2);
                vi.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pMDIpAddress, 2);
                vi.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDPort, 2);
                vi.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pHBInterval, 2);
                vi.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, EvtType.NONE, _pHBReplyTimeout, 2);
                vi.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovJerkLength, 1);
                vi.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovJerkThreshold, 1);
                vi.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovVibrLength, 1);
                vi.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovVibrThreshold, 1);
                vi.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovTiltAngle, 1);
                vi.AddP(PType.MOV_KK_XY_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKXYThreshold, 1);
                vi.AddP(PType.MOV_KK_Z_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKZThreshold, 1);
                vi.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKTimeLimit, 1);
                vi.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKLatency, 1);
                vi.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKWindow, 1);
            }

            // These three commGob settings name no event type and use 0 as their integer, which no
            // AddG call in this method registers.
            if (commGob)
            {
                vi.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0);
                vi.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0);
                vi.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0);
            }

            // The technical settings run whatever the flags are and all use integer 6, matching
            // the unconditional AddG(6, ...) above; OPTION_FLAGS is the only one with the
            // VALUEMASK_U32 encoding.
            vi.AddP(PType.OPTION_FLAGS, DType.UInt, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags, 6);
            vi.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, 6);
            vi.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, 6);
            vi.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, 6);
            vi.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, 6);
            vi.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, 6);
            vi.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, 6);
            vi.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, 6);
            vi.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, 6);
            vi.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            vi.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, 6);
            vi.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, 6);
            // The tone and retry limit use U8_U8 and the emergency check count uses U16_U16,
            // unlike the UINTVAR_U32 intervals above them.
            vi.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, 6);
            vi.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, 6);
            vi.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, 6);

            // The instance is returned once all registrations have run; building another one means
            // calling this method again.
            return vi;
        }
    }
}
