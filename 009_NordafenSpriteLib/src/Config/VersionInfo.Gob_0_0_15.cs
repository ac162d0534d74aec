/*
 * Builds and returns a new VersionInfo whose groups, events and settings are registered through
 * AddG, AddE and AddP calls on that instance. Two local flags decide which sections appear.
 * incEvents is true, so the server, bandwidth and waypoint groups, the Events heading, all
 * eighteen events and the event-related settings are added. incLmt is false, so the mandown and
 * heartbeat groups and their settings are left out. The Miscellaneous heading, the technical
 * group, the option flags setting and the technical settings are added whatever the flags hold.
 */
using Type = System.Type;

namespace Nordafen.SpriteLib.Config {
  public partial class VersionInfo {

    /// <summary>
    /// Creates a new instance on each call and fills it completely before returning it; nothing is
    /// cached between calls.
    /// </summary>
    private static VersionInfo Get0_0_15_GOB() {
      VersionInfo vinfo = new VersionInfo();
      // Number of waypoints: the multiplicity of all three waypoint settings (circle, flags and
      // hysteresis).
      uint waypointCount = 20;
      // Both flags are local values fixed in the code, not parameters, so every call yields the
      // same layout. With these values every incEvents block runs and no incLmt block does.
      bool incEvents = true, incLmt = false;
      if (incEvents) {
        // Each group call passes an id field, -1 and a title field, in the same argument order for
        // real groups and for the negative-id headings below.
        vinfo.AddG(_idServer, -1, _gServer);
        vinfo.AddG(_idBandwidth, -1, _gBandwidth);
        vinfo.AddG(_idWaypoints, -1, _gWaypoints);
        // Negative group ids are the special ids; -3 and -2 add titled headings ("Events",
        // "Miscellaneous") with no settings of their own, so they must not collide with a real
        // group id.
        vinfo.AddG(-3, -1, "Events|");
      }
      // The settings block guarded by incLmt further down files its settings under _idMandown and
      // _idHeartbeat, which are added only here. Both blocks test the same flag, so they switch
      // together; guarding them with different flags would leave settings naming a group this
      // method never added.
      if (incLmt) {
        vinfo.AddG(_idMandown, -1, _gMandown);
        vinfo.AddG(_idHeartbeat, -1, _gHeartbeat);
      }
      // The Miscellaneous heading and the technical group sit outside both flags, so they are
      // added even when both flags are false. With incEvents true, the Events heading is added
      // before this heading.
      vinfo.AddG(-2, -1, "Miscellaneous|");
      vinfo.AddG(_idTechnical, -1, _gTechnical);
      if (incEvents) {
        // Each event call passes the event type, a title field and a number. That number is 4 for
        // PERIODIC and VIO, 2 for DISTANCE and 1 for each of the other fifteen events.
        vinfo.AddE(Protocol.EvtType.PTT, _ePttEvent, 1);
        vinfo.AddE(Protocol.EvtType.PERIODIC, _ePeriodicEvent, 4);
        vinfo.AddE(Protocol.EvtType.VIO, _eVioEvent, 4);
        vinfo.AddE(Protocol.EvtType.DISTANCE, _eDistanceEvent, 2);
        vinfo.AddE(Protocol.EvtType.EMERGENCY, _eEmergencyEvent, 1);
        vinfo.AddE(Protocol.EvtType.GPS_FIX, _eGpsFixEvent, 1);
        vinfo.AddE(Protocol.EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
        vinfo.AddE(Protocol.EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
        vinfo.AddE(Protocol.EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
        vinfo.AddE(Protocol.EvtType.MOVING, _eMovingEvent, 1);
        vinfo.AddE(Protocol.EvtType.RADIO_OFF, _eRadioOffEvent, 1);
        vinfo.AddE(Protocol.EvtType.RADIO_ON, _eRadioOnEvent, 1);
        vinfo.AddE(Protocol.EvtType.SPEEDING, _eSpeedingEvent, 1);
        vinfo.AddE(Protocol.EvtType.STOPPED, _eStoppedEvent, 1);
        vinfo.AddE(Protocol.EvtType.TRACKING, _eTrackingEvent, 1);
        vinfo.AddE(Protocol.EvtType.TURN, _eTurnEvent, 1);
        vinfo.AddE(Protocol.EvtType.WAYPOINT, _eWaypointEvent, 1);
        vinfo.AddE(Protocol.EvtType.CHANNEL_CHANGE, _eChannelChangeEvent, 1);
      }
      // A second incEvents block, separate from the event list above. The settings here refer by
      // EvtType to events registered in that list.
      if (incEvents) {
        // Each setting call passes, in order: setting type, DType, EType, event type, title field
        // and group id, then optionally a count and a bit table. The bandwidth settings use
        // EvtType.NONE and _idBandwidth.
        vinfo.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pBundleMaxSize, _idBandwidth);
        vinfo.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pBundleTimer, _idBandwidth);
        vinfo.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pQuotaMaxTransmissions, _idBandwidth);
        vinfo.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pQuotaTimeInterval, _idBandwidth);
        vinfo.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pQuotaSuspendTime, _idBandwidth);
        vinfo.AddP(PType.MH_RADIO_CONTROL_MODE, DType.CheckBox, EType.BOOL_BOOL, Protocol.EvtType.NONE, _pMHRadioControlDisabled, _idServer);
        // Both address settings pair DType.MototrboId with EType.U32_U32. The two channel settings
        // pair DType.Channel with the same U32_U32 encoding.
        vinfo.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, Protocol.EvtType.NONE, _pDataIpAddress_MOTO, _idServer);
        vinfo.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pDataPort, _idServer);
        vinfo.AddP(PType.DATA_CHANNEL, DType.Channel, EType.U32_U32, Protocol.EvtType.NONE, _pDataChannel_OLD, _idServer);
        vinfo.AddP(PType.VOICE_IP_ADDRESS, DType.MototrboId, EType.U32_U32, Protocol.EvtType.NONE, _pVoiceIpAddress, _idServer);
        vinfo.AddP(PType.VOICE_PORT, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pVoicePort, _idServer);
        vinfo.AddP(PType.VOICE_CHANNEL, DType.Channel, EType.U32_U32, Protocol.EvtType.NONE, _pVoiceChannel_OLD, _idServer);
        // All three waypoint settings take waypointCount in the count slot, so changing that
        // variable resizes all three together, for example 20 entries each of circle, flags and
        // hysteresis.
        vinfo.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, Protocol.EvtType.NONE, _pWaypointCircle, _idWaypoints, waypointCount);
        vinfo.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, Protocol.EvtType.NONE, _pWaypointFlags, _idWaypoints, waypointCount, _bWaypointFlags);
        vinfo.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pWaypointHysteresis, _idWaypoints, waypointCount);
        // From here the settings are tied to events and pass 0 in the group slot. EVENT_ENABLED,
        // EVENT_REPORT_FORM and EVENT_FLAGS use EvtType.ALL; each later one names a single event
        // type from the list above.
        vinfo.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, Protocol.EvtType.ALL, _pEventEnabled, 0);
        // Bitmask settings pass 0 or 1 before the bit table; the waypoint entries instead pass
        // waypointCount in that slot.
        vinfo.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, Protocol.EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO);
        // EVENT_FLAGS is encoded as U16_U16, while EVENT_REPORT_FORM above uses VARBITMASK_U32.
        // Each takes its own _MOTO bit table.
        vinfo.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, Protocol.EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO);
        vinfo.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.DISTANCE, _pRequiredDistance, 0);
        vinfo.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, Protocol.EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
        // Each speed setting (speeding minimum, moving minimum, stopped maximum and turn minimum)
        // pairs DType.Double with EType.UINTVAR_DBLx10. Other settings here pair DType.UInt with
        // integer encodings.
        vinfo.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, Protocol.EvtType.SPEEDING, _pSpeedingMinSpeed, 0);
        vinfo.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);
        vinfo.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);
        vinfo.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.RADIO_ON, _pRadioOnReportDelay, 0);
        vinfo.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.STOPPED, _pStoppedRequiredTime, 0);
        vinfo.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
        vinfo.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);
        // VIO has two bitmask settings. VIO_CONDITIONS is encoded as U8_U8; VIO_WATCH_BITMASK is
        // encoded as U16_U16 with the _GOB bit table.
        vinfo.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, Protocol.EvtType.VIO, _pVioWatchBitmask, 0, 0, _bVioWatchBitmask_GOB);
        vinfo.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
        vinfo.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, Protocol.EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);
        vinfo.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.PTT, _pPttSuspendTime, 0);
        vinfo.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.TRACKING, _pTrackingTimeInterval, 0);
        vinfo.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.TRACKING, _pTrackingLength, 0);
        vinfo.AddP(PType.CHANNEL_CHANGE_DELAY, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.CHANNEL_CHANGE, _pChannelChangeDelay, 0);
        vinfo.AddP(PType.EMER_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.EMERGENCY, _pEmerReportDelay, 0);
        vinfo.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, Protocol.EvtType.MOVING, _pMovingMinSpeed, 0);
        vinfo.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.MOVING, _pMovingMinDistance, 0);
        vinfo.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, Protocol.EvtType.STOPPED, _pStoppedMaxSpeed, 0);
        vinfo.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.STOPPED, _pStoppedMaxDistance, 0);
        vinfo.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, Protocol.EvtType.TURN, _pTurnMinSpeed, 0);
        vinfo.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.TURN, _pTurnTimeInterval, 0);
      }
      if (incLmt) {
        // Mandown bitmask settings pass 1 in the count slot before their bit tables. The WD1 and
        // WD2 flag settings share _bMDWDFlags.
        vinfo.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, Protocol.EvtType.NONE, _pMDEnabled, _idMandown);
        vinfo.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, Protocol.EvtType.NONE, _pMDFlags, _idMandown, 1, _bMDFlags_rev2);
        vinfo.AddP(PType.MD_ENABLE_BUTTON_ID, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pMDEnableButtonId, _idMandown);
        vinfo.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMDEnableButtonState, _idMandown);
        vinfo.AddP(PType.MD_DISABLE_BUTTON_ID, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pMDDisableButtonId, _idMandown);
        vinfo.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMDDisableButtonState, _idMandown);
        vinfo.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, Protocol.EvtType.NONE, _pMDTiltFlags, _idMandown, 1, _bMDTiltFlags);
        vinfo.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMDTiltTimeout, _idMandown);
        vinfo.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, Protocol.EvtType.NONE, _pMDTiltRef, _idMandown);
        vinfo.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMovTiltAngle, _idMandown);
        vinfo.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, Protocol.EvtType.NONE, _pMDWD1Flags, _idMandown, 1, _bMDWDFlags);
        vinfo.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMDWD1Timeout, _idMandown);
        vinfo.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, Protocol.EvtType.NONE, _pMDWD2Flags, _idMandown, 1, _bMDWDFlags);
        vinfo.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMDWD2Timeout, _idMandown);
        vinfo.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMDLwt, _idMandown);
        vinfo.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, Protocol.EvtType.NONE, _pMDBeaconFlags, _idMandown, 1, _bMDBeaconFlags);
        // Five settings go to _idHeartbeat: HB_ENABLED, MD_IP_ADDRESS, MD_PORT, HB_INTERVAL and
        // HB_REPLY_TIMEOUT. The jerk, vibration and KK settings after them file under _idMandown
        // again.
        vinfo.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, Protocol.EvtType.NONE, _pHBEnabled, _idHeartbeat);
        vinfo.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, Protocol.EvtType.NONE, _pMDIpAddress, _idHeartbeat);
        vinfo.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMDPort, _idHeartbeat);
        vinfo.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pHBInterval, _idHeartbeat);
        vinfo.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pHBReplyTimeout, _idHeartbeat);
        vinfo.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pMovJerkLength, _idMandown);
        vinfo.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMovJerkThreshold, _idMandown);
        vinfo.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pMovVibrLength, _idMandown);
        vinfo.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMovVibrThreshold, _idMandown);
        vinfo.AddP(PType.MOV_KK_XY_THRESHOLD, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMovKKXYThreshold, _idMandown);
        vinfo.AddP(PType.MOV_KK_Z_THRESHOLD, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMovKKZThreshold, _idMandown);
        vinfo.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMovKKTimeLimit, _idMandown);
        vinfo.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMovKKLatency, _idMandown);
        vinfo.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMovKKWindow, _idMandown);
      }
      // OPTION_FLAGS is outside both flags, so it is always added, with group 0 and 1 in the count
      // slot. It is the only setting in this method encoded as VALUEMASK_U32, and it uses the _GOB
      // bit table.
      vinfo.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, Protocol.EvtType.NONE, _pOptionFlags_1, 0, 1, _bOptionFlags_GOB);
      if (incEvents) {
        // These three settings use EvtType.NONE and group 0 like OPTION_FLAGS, but unlike it they
        // are added only when incEvents is true.
        vinfo.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pAverageSpeedInterval, 0);
        vinfo.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pConfidenceLevel, 0);
        vinfo.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pTechStopTimeRequired, 0);
      }
      // The technical settings are added unconditionally and all go to _idTechnical. That group is
      // also added unconditionally, so their group id always names a group registered in this
      // method.
      vinfo.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pEventLoopInterval, _idTechnical);
      vinfo.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pRssiValidTime, _idTechnical);
      vinfo.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pTmpLoopInterval, _idTechnical);
      vinfo.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pLmpLoopInterval, _idTechnical);
      vinfo.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pLmpMinRequestInterval, _idTechnical);
      vinfo.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, Protocol.EvtType.NONE, _pLmpPeriodicenabled, _idTechnical);
      vinfo.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHNotBusyInterval, _idTechnical);
      vinfo.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHMinStateTimeout, _idTechnical);
      vinfo.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHMinSendMsgTimeout, _idTechnical);
      vinfo.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHInterMsgDelay, _idTechnical);
      vinfo.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHMsgAbortedDelay, _idTechnical);
      vinfo.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMHPttDisabledTone, _idTechnical);
      vinfo.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pMHSendRetryLimit, _idTechnical);
      vinfo.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pTmpEmgCheckCnt, _idTechnical);
      // The instance is returned fully populated, with every registration for the current flag
      // values already done.
      return vinfo;
    }
  }
}
