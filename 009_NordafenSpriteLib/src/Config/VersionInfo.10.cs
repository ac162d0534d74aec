using System;
using System.Collections.Generic;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
  public partial class VersionInfo
  {
    /// <summary>
    /// Builds the settings sheet for this firmware release: setting groups first, then parameters
    /// and reportable events. Each call only registers metadata; nothing is sent to a device here.
    /// </summary>
    private static VersionInfo Get0_1_01_GOB()
    {
      VersionInfo info = new VersionInfo();
      // Local minimum-version numbers passed to AddP for parameters that need a later build than
      // the rest of this release. SPRITE_FEATURE_MINIMUM (20) gates the waypoint settings,
      // SPRITE_FEATURE_MH (8) the data revert channel and position settings, and
      // SPRITE_FEATURE_LMP (6) the extra RIO settings.
      uint SPRITE_FEATURE_MINIMUM = 20;
      uint SPRITE_FEATURE_MH = 8;
      uint SPRITE_FEATURE_LMP = 6;

      ////////////////////////////////
      // Groups

      info.AddG((int)ParamId.SERVER, -1, _gServer);
      // Data revert and Capacity Plus groups name SERVER as their parent, so SERVER must be
      // registered before them; every other group is top level (-1).
      info.AddG((int)ParamId.MOTOTRBO_DATA_REVERT, (int)ParamId.SERVER, _gMototrboDataRevert);
      info.AddG((int)ParamId.MOTOTRBO_CAPACITY_PLUS, (int)ParamId.SERVER, _gMototrboCapacityPlus);
      info.AddG((int)ParamId.BANDWIDTH_PROTECTION, -1, _gBandwidth);
      // EVENTS_PARAM is registered twice with the same text, here and again further down. Any
      // change to one of these calls should be mirrored in the other so the two stay identical.
      info.AddG((int)ReservedParamId.EVENTS_PARAM, -1, "Events|");
      info.AddG((int)ParamId.WAYPOINTS, -1, _gWaypoints);
      // _idPassthru and _idRio are class-level ids, not ParamId members. The RIO parameters below
      // are filed under _idRio, so this group and those parameters must use the same id.
      info.AddG(_idPassthru, -1, _gPassthru);
      info.AddG((int)ParamId.MANDOWN, -1, _gMandown);
      info.AddG((int)ParamId.HEARTBEAT, -1, _gHeartbeat);
      info.AddG(_idRio, -1, _gRio);
      info.AddG((int)ReservedParamId.EVENTS_PARAM, -1, "Events|");
      info.AddG((int)ReservedParamId.MISCELLANEOUS_PARAM, -1, "Miscellaneous|");
      info.AddG((int)ParamId.TECHNICAL, -1, _gTechnical);

      ///////////////////////////////////
      // Parameters

      info.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_2, (int)ReservedParamId.NONE, 1, _bOptionFlags_GOB, SpriteFeature.MINIMUM);
      // RIO settings have no version gate here apart from the later LMP ones, and all of them
      // require the MOTOTRBO feature.
      info.AddP(PType.RIO_REPLY_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRioReplyTimeout, _idRio, SpriteFeature.MOTOTRBO);
      info.AddP(PType.RIO_ZONE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pRioZoneChannel, _idRio, SpriteFeature.MOTOTRBO);
      // The argument before the bit table (1 here, 0 for the event masks below) is passed in the
      // same position as the minimum version in the longer overloads.
      info.AddP(PType.RIO_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pRioFlags, _idRio, 1, _bRioFlags, SpriteFeature.MOTOTRBO);

      // These RIO settings need version SPRITE_FEATURE_LMP (6) and carry the DISPLAYABLE flag. The
      // null casts select the AddP overload that takes a version, a value table and flags when the
      // setting has no table.
      info.AddP(PType.RIO_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pRioEnabled, _idRio, SPRITE_FEATURE_LMP, (Dictionary<uint, string>)null, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.MOTOTRBO);
      info.AddP(PType.RIO_DESCRIPTION, DType.String, EType.OPAQUE8, EvtType.NONE, _pRioDescription, _idRio, SPRITE_FEATURE_LMP, (Dictionary<uint, string>)null, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.MOTOTRBO);
      info.AddP(PType.RIO_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioButtonId, _idRio, SPRITE_FEATURE_LMP, _bRioButtonId, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.MOTOTRBO);
      info.AddP(PType.RIO_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioButtonState, _idRio, SPRITE_FEATURE_LMP, _bRioButtonState, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.MOTOTRBO);
      info.AddP(PType.RIO_TARGET_RADIO_ID, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pRioTargetRadioId, _idRio, SPRITE_FEATURE_LMP, (Dictionary<uint, string>)null, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.MOTOTRBO);
      info.AddP(PType.RIO_TELEMETRY_BITS, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioTelemetryBits, _idRio, SPRITE_FEATURE_LMP, _bRioTelemetryBits, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.MOTOTRBO);
      info.AddP(PType.RIO_TELEMETRY_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioTelemetryFunction, _idRio, SPRITE_FEATURE_LMP, _bRioTelemetryFunction, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.MOTOTRBO);

      // Each reportable event is registered with a bundling mode: 0x01 for most, 0x04 for periodic
      // and VIO, 0x02 for distance. The per-event parameters below refer to these events by
      // EvtType.
      info.AddE(EvtType.PTT, _ePttEvent, 0x01);
      info.AddE(EvtType.PERIODIC, _ePeriodicEvent, 0x04);
      info.AddE(EvtType.VIO, _eVioEvent, 0x04);
      info.AddE(EvtType.DISTANCE, _eDistanceEvent, 0x02);
      info.AddE(EvtType.EMERGENCY, _eEmergencyEvent, 0x01);
      info.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 0x01);
      info.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 0x01);
      info.AddE(EvtType.MOVING, _eMovingEvent, 0x01);
      info.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 0x01);
      info.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 0x01);
      info.AddE(EvtType.SPEEDING, _eSpeedingEvent, 0x01);
      info.AddE(EvtType.STOPPED, _eStoppedEvent, 0x01);
      info.AddE(EvtType.TRACKING, _eTrackingEvent, 0x01);
      info.AddE(EvtType.TURN, _eTurnEvent, 0x01);
      info.AddE(EvtType.WAYPOINT, _eWaypointEvent, 0x01);
      info.AddE(EvtType.CHANNEL_CHANGE, _eChannelChangeEvent, 0x01);

      // The bundle and quota limits go under BANDWIDTH_PROTECTION and need the DATA_APP feature.
      info.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, (int)ParamId.BANDWIDTH_PROTECTION, SpriteFeature.DATA_APP);
      info.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, (int)ParamId.BANDWIDTH_PROTECTION, SpriteFeature.DATA_APP);

      info.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, (int)ParamId.BANDWIDTH_PROTECTION, SpriteFeature.DATA_APP);
      info.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, (int)ParamId.BANDWIDTH_PROTECTION, SpriteFeature.DATA_APP);
      // QUOTA_SUSPEND_TIME shares its display text _pPttSuspendTime with PTT_SUSPEND_TIME below,
      // so both show the same label.
      info.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pPttSuspendTime, (int)ParamId.BANDWIDTH_PROTECTION, SpriteFeature.DATA_APP);

      info.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, (int)ParamId.BANDWIDTH_PROTECTION, SpriteFeature.LF);

      // The message-handler control mode sits in the SERVER group but requires the MSGHAND
      // feature, not DATA_APP like its neighbours.
      info.AddP(PType.MH_RADIO_CONTROL_MODE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMhRadioControlMode, (int)ParamId.SERVER, 1, _bMhRadioControlMode, SpriteFeature.MSGHAND);
      info.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pBaseAddress_MOTO, (int)ParamId.SERVER, SpriteFeature.DATA_APP);
      info.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBasePort, (int)ParamId.SERVER, SpriteFeature.DATA_APP);
      // The voice and data channels and the position settings belong to the data revert group and
      // need version SPRITE_FEATURE_MH (8).
      info.AddP(PType.VOICE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pVoiceChannel, (int)ParamId.MOTOTRBO_DATA_REVERT, SPRITE_FEATURE_MH, (Dictionary<uint, string>)null, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.DATA_APP);
      info.AddP(PType.DATA_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pDataChannel, (int)ParamId.MOTOTRBO_DATA_REVERT, SPRITE_FEATURE_MH, (Dictionary<uint, string>)null, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.DATA_APP);
      // Latitude and longitude use the LAT_DBL and LNG_DBL encodings, not the generic double ones.
      info.AddP(PType.MH_CHZN_LAT, DType.Double, EType.LAT_DBL, EvtType.NONE, _pMHChznLat, (int)ParamId.MOTOTRBO_DATA_REVERT, SPRITE_FEATURE_MH, (Dictionary<uint, string>)null, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.DATA_APP);
      info.AddP(PType.MH_CHZN_LON, DType.Double, EType.LNG_DBL, EvtType.NONE, _pMHChznLon, (int)ParamId.MOTOTRBO_DATA_REVERT, SPRITE_FEATURE_MH, (Dictionary<uint, string>)null, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.DATA_APP);
      // Here ConfFlags.DISPLAYABLE is passed in the slot where the other calls put the minimum
      // version, and the null table follows it. Keep this argument order as is when editing.
      info.AddP(PType.CP_BASE_ADDRESSES, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pCpBaseAddresses, (int)ParamId.MOTOTRBO_CAPACITY_PLUS, (uint)ConfFlags.DISPLAYABLE, (Dictionary<uint, string>)null, SpriteFeature.DATA_APP);

      // The waypoint settings need version SPRITE_FEATURE_MINIMUM (20), the highest gate in this
      // release.
      info.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, (int)ParamId.WAYPOINTS, SPRITE_FEATURE_MINIMUM, (Dictionary<uint, string>)null, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.DATA_APP);
      // An inline display string is used here instead of a shared _p field.
      info.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, "t|Hysteresis|meters|", (int)ParamId.WAYPOINTS, SPRITE_FEATURE_MINIMUM, (Dictionary<uint, string>)null, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.DATA_APP);
      info.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, (int)ParamId.WAYPOINTS, SPRITE_FEATURE_MINIMUM, _bWaypointFlags, (uint)ConfFlags.DISPLAYABLE, SpriteFeature.DATA_APP);

      // EvtType.ALL gives every registered event its own enabled flag, report form and event
      // flags. Adding an event through AddE therefore also adds these three settings for it.
      info.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, (int)ReservedParamId.NONE, 0, _bEventReportForm_MOTO, SpriteFeature.DATA_APP);
      info.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, (int)ReservedParamId.NONE, 0, _bEventFlags_MOTO_LOGGING, SpriteFeature.DATA_APP);

      info.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, (int)ReservedParamId.NONE, 0, _bVioConditions, SpriteFeature.DATA_APP);
      // The UINTVAR_DBLx10 encoding holds a speed in tenths. For example, 12.5 is stored as 125,
      // so the shown value carries one decimal place.
      info.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      // The ignition-on and ignition-off delays point at events that are not registered with AddE
      // above.
      info.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      // VIO_WATCH_BITMASK is the second VIO parameter, next to VIO_CONDITIONS. It uses its own
      // NONIP text and the bit table for this release.
      info.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask_NONIP, (int)ReservedParamId.NONE, 0, _bVioWatchBitmask_GOB, SpriteFeature.DATA_APP);
      info.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, (int)ReservedParamId.NONE, 0, _bPeriodicConditions, SpriteFeature.DATA_APP);
      info.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      // These settings are tied to no event and no group (NONE); they are not filed under any
      // group.
      info.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);
      info.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, (int)ReservedParamId.NONE, SpriteFeature.DATA_APP);

      // Man-down settings are all in the MANDOWN group and need the MANDOWN feature.
      info.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMDEnabled, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pMDFlags, (int)ParamId.MANDOWN, 1, _bMDFlags_rev2, SpriteFeature.MANDOWN);
      // The enable and disable button ids and states reuse the RIO button tables, so the same
      // choices appear in both places.
      info.AddP(PType.MD_ENABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDEnableButtonId, (int)ParamId.MANDOWN, 1, _bRioButtonId, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDEnableButtonState, (int)ParamId.MANDOWN, 1, _bRioButtonState, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_DISABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDDisableButtonId, (int)ParamId.MANDOWN, 1, _bRioButtonId, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDDisableButtonState, (int)ParamId.MANDOWN, 1, _bRioButtonState, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDTiltFlags, (int)ParamId.MANDOWN, 1, _bMDTiltFlags, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDTiltTimeout, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      // The tilt reference is shown as an XYZ setting but uses the single U32_U32 encoding.
      info.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, EvtType.NONE, _pMDTiltRef, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovTiltAngle, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD1Flags, (int)ParamId.MANDOWN, 1, _bMDWDFlags, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD1Timeout, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD2Flags, (int)ParamId.MANDOWN, 1, _bMDWDFlags, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD2Timeout, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDLwt, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDBeaconFlags, (int)ParamId.MANDOWN, 1, _bMDBeaconFlags, SpriteFeature.MANDOWN);

      // Heartbeat settings are filed under HEARTBEAT but are still gated by the MANDOWN feature.
      info.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pHBEnabled, (int)ParamId.HEARTBEAT, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pMDIpAddress, (int)ParamId.HEARTBEAT, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDPort, (int)ParamId.HEARTBEAT, SpriteFeature.MANDOWN);
      info.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pHBInterval, (int)ParamId.HEARTBEAT, SpriteFeature.MANDOWN);
      info.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, EvtType.NONE, _pHBReplyTimeout, (int)ParamId.HEARTBEAT, SpriteFeature.MANDOWN);

      // These movement thresholds are placed in the MANDOWN group even though they are registered
      // after the heartbeat settings.
      info.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovJerkLength, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovJerkThreshold, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovVibrLength, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovVibrThreshold, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_KK_XY_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKXYThreshold, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_KK_Z_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKZThreshold, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKTimeLimit, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKLatency, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKWindow, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_ACC_TOLERANCE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovAccTolerance, (int)ParamId.MANDOWN, SpriteFeature.MANDOWN);
      // The technical settings pass no feature, so they rely on the default of that AddP overload.
      info.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, (int)ParamId.TECHNICAL);
      info.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, (int)ParamId.TECHNICAL);
      info.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, (int)ParamId.TECHNICAL);
      info.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, (int)ParamId.TECHNICAL);
      info.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, (int)ParamId.TECHNICAL);
      info.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, (int)ParamId.TECHNICAL);

      info.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, (int)ParamId.TECHNICAL);
      info.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, (int)ParamId.TECHNICAL);
      info.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, (int)ParamId.TECHNICAL);
      info.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, (int)ParamId.TECHNICAL);
      info.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, (int)ParamId.TECHNICAL);
      info.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, (int)ParamId.TECHNICAL);
      info.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, (int)ParamId.TECHNICAL);

      info.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, (int)ParamId.TECHNICAL);
      info.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pSpriteMaxAge, (int)ParamId.TECHNICAL);

      return info;
    }
  }
}
