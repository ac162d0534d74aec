/*
 * Builds the configuration schema for one device variant by filling a new VersionInfo with groups
 * (AddG), event types (AddE) and parameters (AddP), then returning it. Groups go first so that
 * later AddP calls can file parameters under their ids, and a parent group is added before any
 * child that names it. Each AddP call pairs a parameter type with a display type, an encoding, an
 * event type (NONE, ALL or one specific event), a group and, for most parameters, the
 * SpriteFeature it needs. Repeated settings also pass a multiplicity and, in most cases,
 * FLG_COLLATE. Labels, bit tables and ids come from static members of VersionInfo, which this
 * method only reads.
 */
using System;
using System.Collections.Generic;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
  public partial class VersionInfo
  {
    /// <summary>
    /// Every call constructs a new VersionInfo and fills it from scratch with one long run of AddG,
    /// AddE and AddP calls. The only inputs are static members of the class, so two calls produce
    /// separate objects with the same content.
    /// </summary>
    private static VersionInfo Get0_1_01_GOB()
    {
      VersionInfo info = new VersionInfo();
      // Multiplicities passed to AddP: how many copies of each setting are created. There are
      // 20 waypoints, 8 data revert channel and position entries, and 6 RIO entries.
      uint waypointCount = 20;
      // revertChannelCount is the multiplicity for four settings at once: the voice channel, the
      // data channel, and the latitude and longitude entries. Changing it changes how many
      // instances of all four are created.
      uint revertChannelCount = 8;
      // rioCount is the multiplicity for the seven repeated RIO settings below, from RIO_ENABLED
      // through RIO_TELEMETRY_FUNCTION. Changing it resizes all seven together.
      uint rioCount = 6;

      ////////////////////////////////
      // Groups

      info.AddG(_idServer, -1, _gServer);
      // Data revert and Capacity Plus groups name _idServer as their parent, so it must be
      // registered before them; every other group is top level (-1).
      info.AddG(_idMototrboDataRevert, _idServer, _gMototrboDataRevert);
      info.AddG(_idMototrboCapacityPlus, _idServer, _gMototrboCapacityPlus);
      // The bandwidth group is the target for the bundle, quota and unacknowledged-count
      // parameters registered further down.
      info.AddG(_idBandwidth, -1, _gBandwidth);
      // EVENT_GID is registered twice with the same text, here and again further down. Any
      // change to one of these calls should be mirrored in the other so the two stay identical.
      info.AddG(EVENT_GID, -1, "Events|");
      // The waypoint group receives the three repeated waypoint settings (circle, hysteresis,
      // flags).
      info.AddG(_idWaypoints, -1, _gWaypoints);
      // _idPassthru and _idRio are class-level ids like the others. The RIO parameters below
      // are filed under _idRio, so this group and those parameters must use the same id.
      info.AddG(_idPassthru, -1, _gPassthru);
      // The man-down group receives both the MD_ settings and the MOV_ motion settings, even
      // though the heartbeat parameters are registered between those two runs.
      info.AddG(_idMandown, -1, _gMandown);
      info.AddG(_idHeartbeat, -1, _gHeartbeat);
      info.AddG(_idRio, -1, _gRio);
      info.AddG(EVENT_GID, -1, "Events|");
      info.AddG(MISC_GID, -1, "Miscellaneous|");
      // Parameters in the technical group use the AddP overload that takes no SpriteFeature
      // argument.
      info.AddG(_idTechnical, -1, _gTechnical);

      ///////////////////////////////////
      // Parameters

      info.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_2, 0, 1, _bOptionFlags_GOB, SpriteFeature.TELEMATICS | SpriteFeature.MANDOWN);
      // These RIO settings have a single instance, unlike the repeated ones below, and all of
      // them require the REMOTE_IO feature.
      info.AddP(PType.RIO_REPLY_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRioReplyTimeout, _idRio, SpriteFeature.REMOTE_IO);
      // The RIO zone channel uses the same Channel display type and U32_U32 encoding as the voice
      // and data channels in the data revert group.
      info.AddP(PType.RIO_ZONE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pRioZoneChannel, _idRio, SpriteFeature.REMOTE_IO);
      // The argument before the bit table (1 here, 0 for the event masks below) is the
      // multiplicity, passed in the same position as in the longer overloads.
      info.AddP(PType.RIO_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pRioFlags, _idRio, 1, _bRioFlags, SpriteFeature.REMOTE_IO);

      // These RIO settings are repeated rioCount (6) times and carry the FLG_COLLATE flag. The
      // null casts select the AddP overload that takes a multiplicity, a value table and flags
      // when the setting has no table.
      info.AddP(PType.RIO_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pRioEnabled, _idRio, rioCount, null, ParameterDefinition.FLG_COLLATE, SpriteFeature.REMOTE_IO);
      // The description is shown as a String but uses the OPAQUE8 encoding rather than one of the
      // numeric encodings.
      info.AddP(PType.RIO_DESCRIPTION, DType.String, EType.OPAQUE8, EvtType.NONE, _pRioDescription, _idRio, rioCount, null, ParameterDefinition.FLG_COLLATE, SpriteFeature.REMOTE_IO);
      // The _bRioButtonId and _bRioButtonState tables are also passed to the four man-down button
      // settings. Editing either table therefore changes the RIO choices and the man-down choices
      // alike.
      info.AddP(PType.RIO_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioButtonId, _idRio, rioCount, _bRioButtonId, ParameterDefinition.FLG_COLLATE, SpriteFeature.REMOTE_IO);
      info.AddP(PType.RIO_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioButtonState, _idRio, rioCount, _bRioButtonState, ParameterDefinition.FLG_COLLATE, SpriteFeature.REMOTE_IO);
      // The target radio id uses the MototrboId display type, the same one used for the base
      // address, the Capacity Plus addresses and the heartbeat address.
      info.AddP(PType.RIO_TARGET_RADIO_ID, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pRioTargetRadioId, _idRio, rioCount, null, ParameterDefinition.FLG_COLLATE, SpriteFeature.REMOTE_IO);
      info.AddP(PType.RIO_TELEMETRY_BITS, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioTelemetryBits, _idRio, rioCount, _bRioTelemetryBits, ParameterDefinition.FLG_COLLATE, SpriteFeature.REMOTE_IO);
      info.AddP(PType.RIO_TELEMETRY_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioTelemetryFunction, _idRio, rioCount, _bRioTelemetryFunction, ParameterDefinition.FLG_COLLATE, SpriteFeature.REMOTE_IO);

      // The event types registered here are the ones named by the per-event parameters further
      // down; for example, REQUIRED_DISTANCE points at DISTANCE. The last argument is 0x01 for
      // most events, 0x04 for PERIODIC and VIO, and 0x02 for DISTANCE. A new event should be given
      // its value explicitly rather than copied from a neighbour.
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

      // The bundle size and timer are single-instance settings that use the short AddP overload,
      // so no multiplicity or table is passed.
      info.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, _idBandwidth, SpriteFeature.TELEMATICS);
      info.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, _idBandwidth, SpriteFeature.TELEMATICS);

      info.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, _idBandwidth, SpriteFeature.TELEMATICS);
      info.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, _idBandwidth, SpriteFeature.TELEMATICS);
      info.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, _idBandwidth, SpriteFeature.TELEMATICS);

      // This is the only parameter in the method gated by SpriteFeature.LOGGING; the bandwidth
      // settings around it require TELEMATICS.
      info.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, _idBandwidth, SpriteFeature.LOGGING);

      // The message-handler control mode sits in the server group, gated by TELEMATICS like its
      // neighbours.
      info.AddP(PType.MH_RADIO_CONTROL_MODE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMhRadioControlMode, _idServer, 1, _bMhRadioControlMode, SpriteFeature.TELEMATICS);
      // BASE_ADDRESS and BASE_PORT are single instances in the server group, next to the Capacity
      // Plus and data revert groups that are its children.
      info.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pBaseAddress_MOTO, _idServer, SpriteFeature.TELEMATICS);
      info.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBasePort, _idServer, SpriteFeature.TELEMATICS);
      // The voice and data channels and the position settings belong to the data revert group and
      // are repeated revertChannelCount (8) times.
      info.AddP(PType.VOICE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pVoiceChannel, _idMototrboDataRevert, revertChannelCount, null, ParameterDefinition.FLG_COLLATE, SpriteFeature.TELEMATICS);
      // DATA_CHANNEL must keep the same multiplicity as VOICE_CHANNEL; both take
      // revertChannelCount, so the two lists stay the same length.
      info.AddP(PType.DATA_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pDataChannel, _idMototrboDataRevert, revertChannelCount, null, ParameterDefinition.FLG_COLLATE, SpriteFeature.TELEMATICS);
      // The latitude and longitude are shown as Double but use separate LAT_DBL and LNG_DBL
      // encodings. Swapping the two would store each value with the other's encoding.
      info.AddP(PType.MH_CHZN_LAT, DType.Double, EType.LAT_DBL, EvtType.NONE, _pMHChznLat, _idMototrboDataRevert, revertChannelCount, null, ParameterDefinition.FLG_COLLATE, SpriteFeature.TELEMATICS);
      info.AddP(PType.MH_CHZN_LON, DType.Double, EType.LNG_DBL, EvtType.NONE, _pMHChznLon, _idMototrboDataRevert, revertChannelCount, null, ParameterDefinition.FLG_COLLATE, SpriteFeature.TELEMATICS);
      // Four Capacity Plus base addresses (multiplicity 4), with no table.
      info.AddP(PType.CP_BASE_ADDRESSES, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pCpBaseAddresses, _idMototrboCapacityPlus, 4, null, SpriteFeature.TELEMATICS);

      // The waypoint settings are repeated waypointCount (20) times.
      info.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, _idWaypoints, waypointCount, null, ParameterDefinition.FLG_COLLATE, SpriteFeature.TELEMATICS);
      info.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, _idWaypoints, waypointCount, null, ParameterDefinition.FLG_COLLATE, SpriteFeature.TELEMATICS);
      info.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, _idWaypoints, waypointCount, _bWaypointFlags, ParameterDefinition.FLG_COLLATE, SpriteFeature.TELEMATICS);

      // The EVENT_ parameters use EvtType.ALL instead of a single event type, and they pass 0 as
      // the group argument rather than one of the group ids registered above.
      info.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO, SpriteFeature.TELEMATICS);
      info.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO_LOGGING, SpriteFeature.TELEMATICS);

      // From here on, each parameter names the one EvtType it configures; for example,
      // VIO_CONDITIONS and VIO_WATCH_BITMASK both go with VIO. The event type is passed where the
      // earlier calls pass EvtType.NONE.
      info.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions, SpriteFeature.TELEMATICS);
      // The speed thresholds are shown as Double but encoded as UINTVAR_DBLx10. The same pairing
      // is used for MOVING_MIN_SPEED, STOPPED_MAX_SPEED and TURN_MIN_SPEED, so a new speed setting
      // should match it.
      info.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0, SpriteFeature.TELEMATICS);
      // The watch bitmask pairs the _pVioWatchBitmask_NONIP label with the _bVioWatchBitmask_GOB
      // table and is encoded as U16_U16. VIO_CONDITIONS, the other VIO parameter, uses U8_U8.
      info.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0, _bVioWatchBitmask_GOB, SpriteFeature.TELEMATICS);
      info.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions, SpriteFeature.TELEMATICS);
      info.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0, SpriteFeature.TELEMATICS);
      // TRACKING_TIME_INTERVAL and TRACKING_LENGTH are separate single-instance parameters, both
      // attached to EvtType.TRACKING.
      info.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0, SpriteFeature.TELEMATICS);
      // These last three TELEMATICS parameters are attached to EvtType.NONE rather than to an
      // event, and, like the event parameters above, pass 0 as the group.
      info.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0, SpriteFeature.TELEMATICS);
      info.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0, SpriteFeature.TELEMATICS);

      // Every parameter from here through MD_BEACON_FLAGS is filed under _idMandown and requires
      // SpriteFeature.MANDOWN.
      info.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMDEnabled, _idMandown, SpriteFeature.MANDOWN);
      // The flags use the _bMDFlags_rev2 table with a multiplicity of 1, the same form as the
      // other single-instance bitmask settings in this group.
      info.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pMDFlags, _idMandown, 1, _bMDFlags_rev2, SpriteFeature.MANDOWN);
      // The enable and disable button settings take their choices from the RIO button tables, not
      // from man-down tables of their own.
      info.AddP(PType.MD_ENABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDEnableButtonId, _idMandown, 1, _bRioButtonId, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDEnableButtonState, _idMandown, 1, _bRioButtonState, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_DISABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDDisableButtonId, _idMandown, 1, _bRioButtonId, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDDisableButtonState, _idMandown, 1, _bRioButtonState, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDTiltFlags, _idMandown, 1, _bMDTiltFlags, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDTiltTimeout, _idMandown, SpriteFeature.MANDOWN);
      // The tilt reference is shown with the XYZ display type but encoded as a single U32_U32.
      info.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, EvtType.NONE, _pMDTiltRef, _idMandown, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovTiltAngle, _idMandown, SpriteFeature.MANDOWN);
      // The two watchdog flag settings share one table, _bMDWDFlags. A change to that table
      // affects WD1 and WD2 together.
      info.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD1Flags, _idMandown, 1, _bMDWDFlags, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD1Timeout, _idMandown, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD2Flags, _idMandown, 1, _bMDWDFlags, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD2Timeout, _idMandown, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDLwt, _idMandown, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDBeaconFlags, _idMandown, 1, _bMDBeaconFlags, SpriteFeature.MANDOWN);

      // The heartbeat parameters are filed under _idHeartbeat but are still gated by
      // SpriteFeature.MANDOWN, just like the man-down group.
      info.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pHBEnabled, _idHeartbeat, SpriteFeature.MANDOWN);
      // The heartbeat target address uses the MototrboId display type with U32_U32, the same
      // combination as BASE_ADDRESS.
      info.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pMDIpAddress, _idHeartbeat, SpriteFeature.MANDOWN);
      info.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDPort, _idHeartbeat, SpriteFeature.MANDOWN);
      info.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pHBInterval, _idHeartbeat, SpriteFeature.MANDOWN);
      // HB_REPLY_TIMEOUT uses U8_U8, while the other heartbeat numbers use UINTVAR_U32.
      info.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, EvtType.NONE, _pHBReplyTimeout, _idHeartbeat, SpriteFeature.MANDOWN);

      // The motion parameters go back to _idMandown. A parameter's group comes from the group
      // argument, not from where the call sits in this sequence.
      info.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovJerkLength, _idMandown, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovJerkThreshold, _idMandown, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovVibrLength, _idMandown, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovVibrThreshold, _idMandown, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_KK_XY_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKXYThreshold, _idMandown, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_KK_Z_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKZThreshold, _idMandown, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKTimeLimit, _idMandown, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKLatency, _idMandown, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKWindow, _idMandown, SpriteFeature.MANDOWN);
      info.AddP(PType.MOV_ACC_TOLERANCE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovAccTolerance, _idMandown, SpriteFeature.MANDOWN);
      // These technical timings pass no SpriteFeature and no event type. They are single instances
      // filed under _idTechnical.
      info.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, _idTechnical);
      info.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, _idTechnical);
      info.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, _idTechnical);
      info.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, _idTechnical);
      info.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, _idTechnical);
      // LMP_PERIODIC_ENABLED is the only CheckBox in the technical group; the other technical
      // parameters are numbers.
      info.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, _idTechnical);

      // The MH_ timing and retry parameters are also in the technical group with no feature
      // argument, unlike MH_RADIO_CONTROL_MODE, which sits in the server group under TELEMATICS.
      info.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, _idTechnical);
      info.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, _idTechnical);
      info.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, _idTechnical);
      info.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, _idTechnical);
      info.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, _idTechnical);
      // The tone and retry-limit settings use U8_U8, while the MH_ timings above them use
      // UINTVAR_U32.
      info.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, _idTechnical);
      info.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, _idTechnical);

      // TMP_EMG_CHECK_CNT is the only U16_U16 setting in the technical group.
      info.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, _idTechnical);
      info.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pSpriteMaxAge, _idTechnical);

      // The filled instance goes to the caller; no other reference to it is kept inside this
      // method.
      return info;
    }
  }
}
