/*
 * Builds and returns a VersionInfo that lists configuration groups (AddG), events (AddE) and
 * parameters (AddP); parameters are tied to a group by id and, where they belong to an event, by
 * an EvtType. Two local flags switch whole blocks on or off. With configEnabled false, the server,
 * bandwidth, waypoint and Events groups, every event and every event-related parameter are
 * skipped. With msgEnabled true, the Mandown and Heartbeat groups and their parameters are added.
 * The Miscellaneous and Technical groups, OPTION_FLAGS and the technical parameters are added in
 * every case, and each group is registered before any parameter that names its id.
 */
using System;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Builds a new VersionInfo on every call. With the flags as set, it makes four AddG calls
        /// and 46 AddP calls: 31 in the message block, OPTION_FLAGS, and 14 technical ones. It
        /// makes no AddE call.
        /// </summary>
        private static VersionInfo
        Get0_0_16_GOB()
        {
            VersionInfo info = new VersionInfo();
            // Number of waypoints: the multiplicity of all three waypoint parameters. Those calls
            // sit inside a configEnabled block, so with the flags as set here the value is never
            // used.
            uint waypointCount = 20;
            // Setting this to true adds four groups and all eighteen AddE registrations. It also
            // adds the bandwidth, server and waypoint parameters, the per-event parameters, and
            // the three ungrouped parameters before the technical block.
            bool configEnabled = false;
            // Gates the Mandown and Heartbeat groups and the 31 parameters that name those two
            // ids. Both the groups and their parameters use this one flag, so they are switched on
            // or off together.
            bool msgEnabled = true;

            /* These are the pre-registered configuration groups with assigned IDs */
            if ( configEnabled ) {
                // Every AddG call in this method passes -1 as its second argument, whether or not
                // the group has an id constant.
                info.AddG(_idServer, -1, _gServer);
                info.AddG(_idBandwidth, -1, _gBandwidth);
                info.AddG(_idWaypoints, -1, _gWaypoints);
                // Negative ids are used here for groups that have no id constant and carry only a
                // caption ending in '|'.
                info.AddG(-3, -1, "Events|");
            }
            if ( msgEnabled ) {
                info.AddG(_idMandown, -1, _gMandown);
                info.AddG(_idHeartbeat, -1, _gHeartbeat);
            }
            // Registered regardless of either flag, with the negative id -2, following the same
            // pattern as Events at -3. No AddP call in this method passes -2.
            info.AddG(-2, -1, "Miscellaneous|");
            // Registered unconditionally because every parameter in the technical block at the end
            // is also added unconditionally and names _idTechnical.
            info.AddG(_idTechnical, -1, _gTechnical);

            // Each AddE pairs an EvtType with a caption and a hex value. The trailing comment
            // names the highest set bit of that value: 0x04 is bit 2, 0x02 is bit 1 and 0x01 is
            // bit 0.
            if ( configEnabled ) {
                /* These are the pre-registered events with code point and highest event configuration parameter */
                info.AddE(EvtType.PTT, _ePttEvent, 0x01);   // bit 0
                info.AddE(EvtType.PERIODIC, _ePeriodicEvent, 0x04);    // bit 2
                info.AddE(EvtType.VIO, _eVioEvent, 0x04);        // bit 2
                info.AddE(EvtType.DISTANCE, _eDistanceEvent, 0x02);    // bit 1
                info.AddE(EvtType.EMERGENCY, _eEmergencyEvent, 0x01);    // bit 0
                info.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 0x01);    // bit 0
                info.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 0x01);    // bit 0
                info.AddE(EvtType.IGNITION_OFF, _eIgnitionOffEvent, 0x01);    // bit 0
                info.AddE(EvtType.IGNITION_ON, _eIgnitionOnEvent, 0x01);    // bit 0
                info.AddE(EvtType.MOVING, _eMovingEvent, 0x01);    // bit 0
                info.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 0x01);    // bit 0
                info.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 0x01);    // bit 0
                info.AddE(EvtType.SPEEDING, _eSpeedingEvent, 0x01);    // bit 0
                info.AddE(EvtType.STOPPED, _eStoppedEvent, 0x01);    // bit 0
                info.AddE(EvtType.TRACKING, _eTrackingEvent, 0x01);    // bit 0
                info.AddE(EvtType.TURN, _eTurnEvent, 0x01);    // bit 0
                info.AddE(EvtType.WAYPOINT, _eWaypointEvent, 0x01);    // bit 0
                info.AddE(EvtType.CHANNEL_CHANGE, _eChannelChangeEvent, 0x01); // bit 0
            }

            // Two patterns appear here. The bandwidth, server and waypoint parameters name a group
            // id and use EvtType.NONE. From EVENT_ENABLED onward, the parameters name no group and
            // instead give an EvtType. Apart from ALL, every EvtType used there is one that the
            // AddE block registers under the same flag, so enabling one block enables the other.
            if ( configEnabled ) {
                /* These are the pre-registered parameters attached to the base-level groups */
                info.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, _idBandwidth);
                info.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, _idBandwidth);
                info.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, _idBandwidth);
                info.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, _idBandwidth);
                info.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, _idBandwidth);
                info.AddP(PType.MH_RADIO_CONTROL_MODE, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMHRadioControlDisabled, _idServer);
                info.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pDataIpAddress_MOTO, _idServer);
                info.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pDataPort, _idServer);
                info.AddP(PType.DATA_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pDataChannel_OLD, _idServer);
                info.AddP(PType.VOICE_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pVoiceIpAddress, _idServer);
                info.AddP(PType.VOICE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pVoicePort, _idServer);
                info.AddP(PType.VOICE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pVoiceChannel_OLD, _idServer);
                // Every call that uses the eight-argument form passes a count and then a bitmask.
                // The two non-bitmask waypoint parameters pass null. Every DType.Bitmask call in
                // this method passes a non-null bitmask, like _bWaypointFlags on the next line.
                info.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, _idWaypoints, waypointCount, null);
                info.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, _idWaypoints, waypointCount, _bWaypointFlags);
                info.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE,
                    _pWaypointHysteresis, _idWaypoints, waypointCount, null);

                // Uses EvtType.ALL rather than a single event. This is the first of three calls
                // that do so.
                info.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled);
                // The 0x00 and 0 fill the group and count positions so that the bitmask argument
                // can be passed. The same filler pair appears on every per-event bitmask parameter
                // in this block.
                info.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0x00, 0, _bEventReportForm_MOTO);
                info.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0x00, 0, _bEventFlags_MOTO);
                info.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance);
                info.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0x00, 0, _bVioConditions);
                info.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed);
                info.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay);
                info.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay);
                info.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay);
                info.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime);
                info.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired);
                info.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired);
                info.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask, 0x00, 0, _bVioWatchBitmask_GOB);
                info.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval);
                info.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0x00, 0, _bPeriodicConditions);
                info.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime);
                info.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval);
                info.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength);
                info.AddP(PType.CHANNEL_CHANGE_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.CHANNEL_CHANGE, _pChannelChangeDelay);
                info.AddP(PType.EMER_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.EMERGENCY, _pEmerReportDelay);
                info.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed);
                info.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance);
                info.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed);
                info.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance);
                info.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed);
                info.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval);
            }


            /* These are the built in messages for the GOB protocol */
            if ( msgEnabled ) {
                // Mandown parameters: each passes _idMandown and EvtType.NONE. Field widths vary
                // by encoding, for example U16_U16 for the button ids and U8_U8 for the button
                // states.
                info.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMDEnabled, _idMandown);
                // Unlike the per-event bitmask parameters, the Mandown bitmask calls pass 0x01 in
                // the count position rather than 0. This one pairs a U16_U16 encoding with
                // _bMDFlags_rev2.
                info.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pMDFlags, _idMandown, 0x01, _bMDFlags_rev2);
                info.AddP(PType.MD_ENABLE_BUTTON_ID, DType.UInt, EType.U16_U16, EvtType.NONE, _pMDEnableButtonId, _idMandown);
                info.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMDEnableButtonState, _idMandown);
                info.AddP(PType.MD_DISABLE_BUTTON_ID, DType.UInt, EType.U16_U16, EvtType.NONE, _pMDDisableButtonId, _idMandown);
                info.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMDDisableButtonState, _idMandown);
                info.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDTiltFlags, _idMandown, 0x01, _bMDTiltFlags);
                info.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDTiltTimeout, _idMandown);
                // Uses DType.XYZ with a U32_U32 encoding, the only XYZ parameter in this method.
                info.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, EvtType.NONE, _pMDTiltRef, _idMandown);
                info.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovTiltAngle, _idMandown);
                // WD1 and WD2 share _bMDWDFlags, so a change to that bitmask affects both watchdog
                // flag parameters.
                info.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD1Flags, _idMandown, 0x01, _bMDWDFlags);
                info.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD1Timeout, _idMandown);
                info.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD2Flags, _idMandown, 0x01, _bMDWDFlags);
                info.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD2Timeout, _idMandown);
                info.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDLwt, _idMandown);
                info.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDBeaconFlags, _idMandown, 0x01, _bMDBeaconFlags);
                // The Heartbeat group's parameters start here. MD_IP_ADDRESS and MD_PORT are
                // placed in this group by their _idHeartbeat argument, despite their prefix.
                info.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pHBEnabled, _idHeartbeat);
                info.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pMDIpAddress, _idHeartbeat);
                info.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDPort, _idHeartbeat);
                info.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pHBInterval, _idHeartbeat);
                info.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, EvtType.NONE, _pHBReplyTimeout, _idHeartbeat);
                // The calls pass _idMandown again after the heartbeat entries, so the Mandown
                // group's parameters are not contiguous in call order.
                info.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovJerkLength, _idMandown);
                info.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovJerkThreshold, _idMandown);
                info.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovVibrLength, _idMandown);
                info.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovVibrThreshold, _idMandown);
                info.AddP(PType.MOV_KK_XY_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKXYThreshold, _idMandown);
                info.AddP(PType.MOV_KK_Z_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKZThreshold, _idMandown);
                info.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKTimeLimit, _idMandown);
                info.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKLatency, _idMandown);
                info.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKWindow, _idMandown);
                info.AddP(PType.MOV_ACC_TOLERANCE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovAccTolerance, _idMandown);
            }

            /* The remainder here is Miscellaneous configuration specific to GOB devices */
            info.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_1, 0, 0x01, _bOptionFlags_GOB);
            // These three pass no group id, unlike the technical parameters that follow, and are
            // skipped while configEnabled is false. OPTION_FLAGS just above runs under either
            // flag. It passes 0 as the group and 0x01 as the count, the same count the Mandown
            // bitmask parameters use, together with the VALUEMASK_U32 encoding.
            if ( configEnabled ) {
                info.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval);
                info.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel);
                info.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired);
            }

            // The technical parameters run under neither flag and all pass _idTechnical. Most use
            // UINTVAR_U32. MH_PTT_DISABLED_TONE and MH_SEND_RETRY_LIMIT use U8_U8, and
            // TMP_EMG_CHECK_CNT uses U16_U16.
            info.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, _idTechnical);
            info.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, _idTechnical);
            info.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, _idTechnical);
            info.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, _idTechnical);
            info.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, _idTechnical);
            // LMP_PERIODIC_ENABLED is the only CheckBox parameter in the technical group, and it
            // uses BOOL_BOOL like the other checkboxes in this method.
            info.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, _idTechnical);
            info.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, _idTechnical);
            info.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, _idTechnical);
            info.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, _idTechnical);
            info.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, _idTechnical);
            info.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, _idTechnical);
            info.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, _idTechnical);
            info.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, _idTechnical);

            // TMP_EMG_CHECK_CNT is kept apart from the timing and retry values but joins the same
            // _idTechnical group.
            info.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, _idTechnical);

            // The caller receives the filled instance; nothing here adds entries after this point.
            return info;
        }
    }
}
