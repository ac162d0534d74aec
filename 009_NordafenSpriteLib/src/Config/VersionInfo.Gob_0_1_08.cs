/*
 * Builds the parameter and event table for release 0.1.08 (GOB) on a fresh VersionInfo and returns
 * it. Groups are registered first with AddG, then parms with AddP and events with AddE; every AddP
 * names the group it belongs to, either by a number matching an AddG id or by _idRio. Each parm
 * also names an EvtType (NONE unless it configures a particular event), an encoding, and usually a
 * SpriteFeature that gates it. The only state is the local vi; nothing is read back, so the result
 * depends only on the arguments passed here and the class fields they reference.
 */
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config {
    /// <summary>
    /// Structure for holding version-specific parms and events
    /// </summary>
    public partial class VersionInfo {
        
        /// <summary>
        /// Builds the VersionInfo structure for release 0.1.08 (GOB)
        /// </summary>
        private static VersionInfo Get0_1_08_GOB() {
            // The instance starts empty, and the Add calls below only append to it, so each call
            // in this method lands in this release's table alone.
            VersionInfo vi = new VersionInfo();

            // Number of waypoints: the multiplicity passed to all three waypoint parms, so the
            // circle, hysteresis and flags entries have the same count.
            uint waypointCount = 20;

            // Group ids here are the numbers the AddP calls below pass as their group argument: 5
            // holds BASE_ADDRESS and BASE_PORT, 3 the bundle and quota parms, 4 the waypoints, 1
            // and 2 the man-down and heartbeat parms, and 6 the technical ones. The calls run in a
            // fixed order, which is the order the groups are added.
            vi.AddG(5, -1, _gServer);
            vi.AddG(3, -1, _gBandwidth);
            // Negative ids take a literal label ending in "|" instead of a _g field. The same -3
            // id and "Events|" label are passed here and again after the Rio group.
            vi.AddG(-3, -1, "Events|");
            vi.AddG(4, -1, _gWaypoints);
            vi.AddG(_idPassthru, -1, _gPassthru);
            vi.AddG(1, -1, _gMandown);
            vi.AddG(2, -1, _gHeartbeat);
            vi.AddG(_idRio, -1, _gRio);
            vi.AddG(-3, -1, "Events|");
            vi.AddG(-2, -1, "Miscellaneous|");
            vi.AddG(6, -1, _gTechnical);

            // Parms

            vi.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pOptionFlags_3, 0, 0x1, _bOptionFlags_GOB_2, SpriteFeature.TELEMATICS | SpriteFeature.MANDOWN);

            // The RIO parms all belong to the _idRio group and are gated on the REMOTE_IO feature
            // value cast to SpriteFeature.
            vi.AddP(PType.RIO_REPLY_TIMEOUT, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pRioReplyTimeout, _idRio, SpriteFeature.REMOTE_IO);
            // The Rio zone channel uses DType.Channel with a fixed 32-bit encoding. The reply
            // timeout above uses the variable-length UINTVAR_U32 instead.
            vi.AddP(PType.RIO_ZONE_CHANNEL, DType.Channel, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pRioZoneChannel, _idRio, SpriteFeature.REMOTE_IO);
            // The uint cast on 0x1 makes this call take the same argument shape as the other
            // bitmask parms, where a flag value comes before the bit list. Flag value 0x1 is
            // passed by every parm here with EvtType.NONE that takes a list. Parms tied to an
            // event pass 0x0.
            vi.AddP(PType.RIO_FLAGS, DType.Bitmask, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pRioFlags, _idRio, (uint)0x1, _bRioFlags, SpriteFeature.REMOTE_IO);
            // From here on, the Rio parms pass 6 in the position where the waypoint parms pass
            // waypointCount, with the same trailing 4. The three Rio parms above pass neither.
            vi.AddP(PType.RIO_ENABLED, DType.CheckBox, EType.BOOL_BOOL, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pRioEnabled, _idRio, 6, null, 4, SpriteFeature.REMOTE_IO);
            // The description is a String encoded as OPAQUE8 and has no choice list, so null is
            // passed where the combo and bitmask parms pass their _b list.
            vi.AddP(PType.RIO_DESCRIPTION, DType.String, EType.OPAQUE8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pRioDescription, _idRio, 6, null, 4, SpriteFeature.REMOTE_IO);
            // The _bRioButtonId and _bRioButtonState lists given to these combo boxes are passed
            // again to the man-down button parms below. Editing either list changes the choices
            // for both features.
            vi.AddP(PType.RIO_BUTTON_ID, DType.ComboBox, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pRioButtonId, _idRio, 6, _bRioButtonId, 4, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_BUTTON_STATE, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pRioButtonState, _idRio, 6, _bRioButtonState, 4, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_TARGET_RADIO_ID, DType.MototrboId, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pRioTargetRadioId, _idRio, 6, null, 4, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_TELEMETRY_BITS, DType.ComboBox, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pRioTelemetryBits, _idRio, 6, _bRioTelemetryBits, 4, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_TELEMETRY_FUNCTION, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pRioTelemetryFunction, _idRio, 6, _bRioTelemetryFunction, 4, SpriteFeature.REMOTE_IO);

            // Events are added with a value after the description field: PERIODIC and VIO pass
            // 0x4, DISTANCE passes 0x2, and the rest pass 0x1. The EvtType values used here are
            // the same ones the event-specific parms below name to link themselves to an event.
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.PTT, _ePttEvent, 0x1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.PERIODIC, _ePeriodicEvent, 0x4);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.VIO, _eVioEvent, 0x4);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.DISTANCE, _eDistanceEvent, 0x2);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.EMERGENCY, _eEmergencyEvent, 0x1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.GPS_FIX, _eGpsFixEvent, 0x1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 0x1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.MOVING, _eMovingEvent, 0x1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.RADIO_OFF, _eRadioOffEvent, 0x1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.RADIO_ON, _eRadioOnEvent, 0x1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.SPEEDING, _eSpeedingEvent, 0x1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.STOPPED, _eStoppedEvent, 0x1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.TRACKING, _eTrackingEvent, 0x1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.TURN, _eTurnEvent, 0x1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.WAYPOINT, _eWaypointEvent, 0x1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.SAFE_AREA, _eSafeAreaEvent, 0x1);
            vi.AddE(Nordafen.SpriteLib.Protocol.EvtType.RSSI_CAPTURE, _eRssiCaptureEvent, 0x1);

            // Group 3 parms. All are TELEMATICS except the last one, which is gated on LOGGING.
            vi.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pBundleMaxSize, 3, SpriteFeature.TELEMATICS);
            // Like BUNDLE_MAX_SIZE, these timer and quota values use the variable-length
            // UINTVAR_U32 encoding.
            vi.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pBundleTimer, 3, SpriteFeature.TELEMATICS);
            vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pQuotaMaxTransmissions, 3, SpriteFeature.TELEMATICS);
            vi.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pQuotaTimeInterval, 3, SpriteFeature.TELEMATICS);
            vi.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pQuotaSuspendTime, 3, SpriteFeature.TELEMATICS);
            vi.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pLFUnAckCountWindow, 3, SpriteFeature.LOGGING);

            // BASE_ADDRESS uses DType.MototrboId with a fixed U32_U32 encoding and the _MOTO
            // variant of its definition. The port beside it is a plain variable-length uint.
            vi.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pBaseAddress_MOTO, 5, SpriteFeature.TELEMATICS);
            vi.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pBasePort, 5, SpriteFeature.TELEMATICS);

            // The waypoint parms pass group 4, the shared waypoint count, and a trailing 4.
            vi.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 4, SpriteFeature.TELEMATICS);
            // This call passes the same waypointCount as WAYPOINT_CIRCLE, so that changing the
            // count in one place resizes all three waypoint parms together.
            vi.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 4, SpriteFeature.TELEMATICS);
            // WAYPOINT_FLAGS is the only waypoint parm with a bit list (_bWaypointFlags_2). The
            // circle and hysteresis parms pass null there.
            vi.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 4, SpriteFeature.TELEMATICS);

            // Parms from here to TURN_TIME_INTERVAL sit in group 0 and name the event they
            // configure. The first three pass EvtType.ALL, which applies them across events rather
            // than to one.
            vi.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, Nordafen.SpriteLib.Protocol.EvtType.ALL, _pEventEnabled, 0, SpriteFeature.TELEMATICS);
            // Suffixed fields such as _bEventReportForm_MOTO and _bEventFlags_MOTO_LOGGING_2 pick
            // which of the class's definitions this release uses. Swapping one changes only what
            // this builder registers.
            vi.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, Nordafen.SpriteLib.Protocol.EvtType.ALL, _pEventReportForm, 0, 0x0, _bEventReportForm_MOTO, SpriteFeature.TELEMATICS);
            vi.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.ALL, _pEventFlags, 0, 0x0, _bEventFlags_MOTO_LOGGING_2, SpriteFeature.TELEMATICS);
            // REQUIRED_DISTANCE is tied to the DISTANCE event, and the delay and time-required
            // parms after it are tied to their named events in the same way. An event with no AddE
            // above still accepts such parms, for example IGNITION_ON.
            vi.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.DISTANCE, _pRequiredDistance, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.VIO, _pVioConditions, 0, 0x0, _bVioConditions, SpriteFeature.TELEMATICS);
            // Speed thresholds use DType.Double with the UINTVAR_DBLx10 encoding. Times and
            // distances stay UInt with UINTVAR_U32.
            vi.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, Nordafen.SpriteLib.Protocol.EvtType.SPEEDING, _pSpeedingMinSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.RADIO_ON, _pRadioOnReportDelay, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.STOPPED, _pStoppedRequiredTime, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.GPS_FIX, _pGpsFixTimeRequired, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0, SpriteFeature.TELEMATICS);
            // The VIO event has two parms: VIO_CONDITIONS above and this watch bitmask. Both pass
            // 0x0 and their own bit lists.
            vi.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0x0, _bVioWatchBitmask_GOB, SpriteFeature.TELEMATICS);
            vi.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.PERIODIC, _pPeriodicTimeInterval, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.PERIODIC, _pPeriodicConditions, 0, 0x0, _bPeriodicConditions, SpriteFeature.TELEMATICS);
            vi.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.PTT, _pPttSuspendTime, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.TRACKING, _pTrackingTimeInterval, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.TRACKING, _pTrackingLength, 0, SpriteFeature.TELEMATICS);
            // The RSSI suspend time uses a fixed 16-bit encoding, unlike the variable-length times
            // above it.
            vi.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.RSSI_CAPTURE, _pRssiSuspendTime, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.RSSI_CAPTURE, _pRssiEventFlags, 0, 0x0, _bRssiEventOptions, SpriteFeature.TELEMATICS);

            // These MOVING, STOPPED and TURN thresholds pair a Double speed with a UInt distance
            // or interval for the same event.
            vi.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, Nordafen.SpriteLib.Protocol.EvtType.MOVING, _pMovingMinSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.MOVING, _pMovingMinDistance, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, Nordafen.SpriteLib.Protocol.EvtType.STOPPED, _pStoppedMaxSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.STOPPED, _pStoppedMaxDistance, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, Nordafen.SpriteLib.Protocol.EvtType.TURN, _pTurnMinSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.TURN, _pTurnTimeInterval, 0, SpriteFeature.TELEMATICS);

            // These three are in group 0 but carry EvtType.NONE, so they are not linked to any
            // single event.
            vi.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pAverageSpeedInterval, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pConfidenceLevel, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTechStopTimeRequired, 0, SpriteFeature.TELEMATICS);

            // Man-down parms are in group 1 and gated on the MANDOWN feature.
            vi.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDEnabled, 1, SpriteFeature.MANDOWN);
            // Every man-down bitmask and combo parm passes 0x1 and a list. MD_FLAGS takes the
            // _rev2 variant of its bit list.
            vi.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDFlags, 1, 0x1, _bMDFlags_rev2, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_ENABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDEnableButtonId, 1, 0x1, _bRioButtonId, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDEnableButtonState, 1, 0x1, _bRioButtonState, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_DISABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDDisableButtonId, 1, 0x1, _bRioButtonId, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDDisableButtonState, 1, 0x1, _bRioButtonState, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDTiltFlags, 1, 0x1, _bMDTiltFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDTiltTimeout, 1, SpriteFeature.MANDOWN);
            // The tilt reference is shown as DType.XYZ but encoded as a single U32_U32 value.
            vi.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDTiltRef, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMovTiltAngle, 1, SpriteFeature.MANDOWN);
            // Both watchdog flag parms share _bMDWDFlags, so a change to that list affects WD1 and
            // WD2 alike.
            vi.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDWD1Flags, 1, 0x1, _bMDWDFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDWD1Timeout, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDWD2Flags, 1, 0x1, _bMDWDFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDWD2Timeout, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDLwt, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDBeaconFlags, 1, 0x1, _bMDBeaconFlags, SpriteFeature.MANDOWN);

            // These parms are in group 2, the heartbeat group, but are gated on MANDOWN like group
            // 1. Turning that feature off hides both groups.
            vi.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pHBEnabled, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDIpAddress, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMDPort, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pHBInterval, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pHBReplyTimeout, 2, SpriteFeature.MANDOWN);

            // The movement-detection thresholds return to group 1 after the heartbeat block and
            // are also gated on MANDOWN.
            vi.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMovJerkLength, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMovJerkThreshold, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMovVibrLength, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMovVibrThreshold, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_XY_THRESHOLD, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMovKKXYThreshold, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_Z_THRESHOLD, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMovKKZThreshold, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMovKKTimeLimit, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMovKKLatency, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMovKKWindow, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_ACC_TOLERANCE, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMovAccTolerance, 1, SpriteFeature.MANDOWN);


            // The group 6 parms pass no SpriteFeature, so, unlike every parm above, they are not
            // tied to a feature in this table.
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
            vi.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMHPttDisabledTone, 6);
            vi.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMHSendRetryLimit, 6);
            vi.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pTmpEmgCheckCnt, 6);
            vi.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pSpriteMaxAge, 6);
            // MH_DATA_REQ_FUNCTION is the only group 6 parm with a choice list. It takes the 0x1
            // flag value and _bMhDataReqFunction, with no feature argument.
            vi.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, Nordafen.SpriteLib.Protocol.EvtType.NONE, _pMhDataReqFunction, 6, 0x1, _bMhDataReqFunction);


            // The caller receives the filled instance. Nothing else keeps a reference to it here,
            // so each call builds a new table.
            return vi;
        }
    }
}
