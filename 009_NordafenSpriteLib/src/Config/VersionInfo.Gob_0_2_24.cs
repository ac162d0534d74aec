/*
 * Builds and returns one VersionInfo that describes a configuration layout, using a single static
 * factory method of the partial class. The method first registers display groups with AddG, then
 * the form, option and RIO parameters, then the event types with AddE, and last the bandwidth,
 * server, waypoint, per-event, time, man-down, heartbeat and technical parameters with AddP. Each
 * AddP call pairs a parameter type with a data type, an encoding, an event scope, a label and a
 * group id. Most calls also take a feature tag, and longer overloads add a multiplicity and a
 * choice dictionary. Labels and choice tables are static members of VersionInfo referenced by
 * name.
 */
using System;
using System.Collections.Generic;

using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config {
    public partial class VersionInfo {
        /// <summary>
        /// Returns a new instance on every call and stores nothing in static state, so each caller
        /// gets its own object and can change it without affecting other callers.
        /// </summary>
        private static VersionInfo Get0_2_24_GOB() {
            // Every registration below goes into this local instance, which leaves the method only
            // at the final return, so a half-built layout is never handed out.
            var vi = new VersionInfo();

            // Multiplicities (the argument slot right after the group id in the longer AddP
            // overload): how many waypoint entries and how many RIO entries there are.
            const uint waypointCount = 20;
            // Each of the seven per-entry RIO parameters below passes this count, so changing it
            // changes all of them together.
            const uint rioCount = 6;
            // Feature tags are cast from plain integers rather than taken from named enum members,
            // and every AddP call that passes a feature uses one of these seven constants.
            // Retagging a family of parameters therefore means editing a single value here.
            const SpriteFeature fTracking = (SpriteFeature)1;
            const SpriteFeature fLfReporting = (SpriteFeature)2;
            const SpriteFeature fMandown = (SpriteFeature)4;
            const SpriteFeature fRio = (SpriteFeature)8;
            const SpriteFeature fOptions = (SpriteFeature)21;
            const SpriteFeature fForms = (SpriteFeature)48;
            // fServer tags the quota and base address and port parameters, whatever group they sit
            // in, and fOptions has exactly one user, OPTION_FLAGS.
            const SpriteFeature fServer = (SpriteFeature)49;
            // All AddG calls come before the first AddP, and every call here passes -1 as its
            // second argument, with the label third.
            vi.AddG(5, -1, _gServer);
            vi.AddG(3, -1, _gBandwidth);

            // The negative ids -3 and -2 carry literal labels ending in a pipe rather than static
            // label members.
            vi.AddG(-3, -1, "Events|");
            vi.AddG(4, -1, _gWaypoints);
            // _idForms and _idRio are the same names the forms and RIO parameters pass below, so
            // their group ids cannot drift apart.
            vi.AddG(_idPassthru, -1, _gPassthru);
            vi.AddG(1, -1, _gMandown);
            vi.AddG(2, -1, _gHeartbeat);
            vi.AddG(_idForms, -1, _gForms);
            vi.AddG(_idRio, -1, _gRio);
            vi.AddG(-3, -1, "Events|"); // After Events subgroups we need to return to Event scoping
            // -2 is the group named later by the four SVR_TIME parameters.
            vi.AddG(-2, -1, "Miscellaneous|");
            // Id 6 is also the group passed by the technical parameters at the end and by three of
            // the form parameters.
            vi.AddG(6, -1, _gTechnical);
            // The form id uses the short overload: label, group and feature only, with no
            // multiplicity or choice list.
            vi.AddP(PType.FORM_FORM_ID, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormFormId, _idForms, fForms);
            // AddForm registers the four form slots from FORM_MIN to FORM4, each with the same
            // second argument, 8, and its own label.
            vi.AddForm(PType.FORM_MIN, 8, _pForm1);
            vi.AddForm(PType.FORM2, 8, _pForm2);
            vi.AddForm(PType.FORM3, 8, _pForm3);
            vi.AddForm(PType.FORM4, 8, _pForm4);
            // Ungrouped bitmasks use the overload with a multiplicity of 1 followed by a
            // dictionary, and here _bFormFlagsUser3 provides that dictionary.
            vi.AddP(PType.FORM_FLAGS_USER, DType.Bitmask, EType.U32_U32, EvtType.NONE, _pFormFlagsUser, _idForms, 1, _bFormFlagsUser3, fForms);
            // These three form parameters name group 6, the id registered for _gTechnical, rather
            // than _idForms, but keep the fForms tag. A parameter's group and its feature tag are
            // set independently.
            vi.AddP(PType.FORM_FLAGS_FACTORY, DType.UInt, EType.U32_U32, EvtType.NONE, _pFormFlagsFactory, 6, fForms);
            vi.AddP(PType.FORM_NAVIGATE_ID, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormNavigateId, 6, fForms);
            vi.AddP(PType.FORM_NAVIGATE_REV, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormNavigateRev, 6, fForms);
            // The three form timeouts differ in encoding: the alert timeout uses U8_U8, while
            // resend and quit use U16_U16.
            vi.AddP(PType.FORM_TO_ALERT_SEC, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormToAlertSec, _idForms, fForms);
            vi.AddP(PType.FORM_TO_RESEND_SEC, DType.UInt, EType.U16_U16, EvtType.NONE, _pFormToResendSec, _idForms, fForms);
            vi.AddP(PType.FORM_TO_QUIT_SEC, DType.UInt, EType.U16_U16, EvtType.NONE, _pFormToQuitSec, _idForms, fForms);
            // OPTION_FLAGS names group 0 with a multiplicity of 1 and is the only parameter here
            // encoded as VALUEMASK_U32.
            vi.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_3, 0, 1, _bOptionFlags_GOB_2, fOptions);
            // Reply timeout, zone channel and flags are single values under _idRio. Only the block
            // after them is registered per entry.
            vi.AddP(PType.RIO_REPLY_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRioReplyTimeout, _idRio, fRio);
            vi.AddP(PType.RIO_ZONE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pRioZoneChannel, _idRio, fRio);
            vi.AddP(PType.RIO_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pRioFlags, _idRio, 1, _bRioFlags, fRio);
            // This block uses the longer overload, with rioCount and 4, for every RIO entry. A
            // null dictionary marks entries that have no list of choices. A new RIO entry should
            // keep the same extra arguments as its neighbours.
            vi.AddP(PType.RIO_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pRioEnabled, _idRio, rioCount, null, 4, fRio);
            // The trailing 4 before the feature tag is the same in every multi-entry call in this
            // method, for RIO and waypoints alike.
            vi.AddP(PType.RIO_DESCRIPTION, DType.String, EType.OPAQUE8, EvtType.NONE, _pRioDescription, _idRio, rioCount, null, 4, fRio);
            // _bRioButtonId and _bRioButtonState are reused by the four man-down button
            // parameters, so editing either table changes both the RIO choices and the man-down
            // choices.
            vi.AddP(PType.RIO_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioButtonId, _idRio, rioCount, _bRioButtonId, 4, fRio);
            vi.AddP(PType.RIO_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioButtonState, _idRio, rioCount, _bRioButtonState, 4, fRio);
            // RIO_TARGET_RADIO_ID shares DType.MototrboId and U32_U32 with BASE_ADDRESS and
            // MD_IP_ADDRESS.
            vi.AddP(PType.RIO_TARGET_RADIO_ID, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pRioTargetRadioId, _idRio, rioCount, null, 4, fRio);
            vi.AddP(PType.RIO_TELEMETRY_BITS, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioTelemetryBits, _idRio, rioCount, _bRioTelemetryBits, 4, fRio);
            vi.AddP(PType.RIO_TELEMETRY_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioTelemetryFunction, _idRio, rioCount, _bRioTelemetryFunction, 4, fRio);
            // AddE registers seventeen event types, each with a label and a third integer: 4 for
            // PERIODIC and VIO, 2 for DISTANCE and 1 for every other type.
            vi.AddE(EvtType.PTT, _ePttEvent, 1);
            vi.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            vi.AddE(EvtType.VIO, _eVioEvent, 4);
            vi.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
            vi.AddE(EvtType.EMERGENCY, _eEmergencyEvent, 1);
            vi.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
            vi.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            vi.AddE(EvtType.MOVING, _eMovingEvent, 1);
            vi.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            vi.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
            vi.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
            vi.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
            vi.AddE(EvtType.TRACKING, _eTrackingEvent, 1);
            vi.AddE(EvtType.TURN, _eTurnEvent, 1);
            vi.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);
            vi.AddE(EvtType.SAFE_AREA, _eSafeAreaEvent, 1);
            vi.AddE(EvtType.RSSI_CAPTURE, _eRssiCaptureEvent, 1);
            // The calls from here through BASE_PORT use the short overload, with group 3
            // (_gBandwidth) for bundling, quota and the LF window, and group 5 (_gServer) for the
            // base address and port.
            vi.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3, fTracking);
            vi.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3, fTracking);
            // The quota parameters sit in the bandwidth group but carry fServer, while the bundle
            // parameters above carry fTracking.
            vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3, fServer);
            vi.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3, fServer);
            vi.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3, fServer);
            vi.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3, fLfReporting);
            vi.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pBaseAddress_MOTO, 5, fServer);
            vi.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBasePort, 5, fServer);
            // Only the waypoint entries pass waypointCount in the extra slot.
            vi.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 4, fTracking);
            // All three waypoint parameters name literal group 4, the id registered for
            // _gWaypoints, and pass the same count, so each is registered for twenty entries.
            vi.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 4, fTracking);
            // Only WAYPOINT_FLAGS carries a dictionary; the circle and hysteresis entries pass
            // null.
            vi.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 4, fTracking);
            // Per-event parameters start here. The first three are scoped to EvtType.ALL and each
            // later one to a single event type, and all of them name group 0 with fTracking.
            vi.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0, fTracking);
            // When a per-event parameter takes a dictionary, the slot after the group is 0, not
            // the 1 passed by the ungrouped bitmasks elsewhere.
            vi.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO, fTracking);
            vi.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO_LOGGING_2, fTracking);
            vi.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0, fTracking);
            vi.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions, fTracking);
            // Speeds pair DType.Double with UINTVAR_DBLx10, as MOVING_MIN_SPEED, STOPPED_MAX_SPEED
            // and TURN_MIN_SPEED also do, while the distances and times stay UInt.
            vi.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0, fTracking);
            vi.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0, fTracking);
            vi.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0, fTracking);
            vi.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0, fTracking);
            vi.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0, fTracking);
            vi.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0, fTracking);
            vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0, fTracking);
            vi.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0, _bVioWatchBitmask_GOB, fTracking);
            vi.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0, fTracking);
            vi.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions, fTracking);
            vi.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0, fTracking);
            vi.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0, fTracking);
            vi.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0, fTracking);
            // RSSI_SUSPEND_TIME is the only per-event time encoded as U16_U16; every other
            // per-event time uses UINTVAR_U32.
            vi.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16, EvtType.RSSI_CAPTURE, _pRssiSuspendTime, 0, fTracking);
            vi.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.RSSI_CAPTURE, _pRssiEventFlags, 0, 0, _bRssiEventOptions, fTracking);
            vi.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnMinBearing, 0, fTracking);
            vi.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0, fTracking);
            vi.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0, fTracking);
            vi.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0, fTracking);
            vi.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0, fTracking);
            vi.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0, fTracking);
            vi.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0, fTracking);
            // These three are scoped to EvtType.NONE in group 0, yet they are tagged fTracking
            // like the per-event parameters above them.
            vi.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0, fTracking);
            vi.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0, fTracking);
            vi.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0, fTracking);
            // The SVR_TIME parameters pass no feature tag: their overloads end at the dictionary
            // or at the group id, -2.
            vi.AddP(PType.SVR_TIME_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pSvrTimeFlags, -2, 1, _bSvrTimeFlags);
            vi.AddP(PType.SVR_TIME_DELAY, DType.UInt, EType.U16_U16, EvtType.NONE, _pSvrTimeDelay, -2);
            vi.AddP(PType.SVR_TIME_INTERVAL, DType.UInt, EType.U16_U16, EvtType.NONE, _pSvrTimeInterval, -2);
            vi.AddP(PType.SVR_TIME_RETRIES, DType.UInt, EType.U16_U16, EvtType.NONE, _pSvrTimeRetries, -2);
            // Man-down parameters use group 1 (_gMandown) and the heartbeat parameters use group 2
            // (_gHeartbeat), but all of them carry fMandown.
            vi.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMDEnabled, 1, fMandown);
            vi.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pMDFlags, 1, 1, _bMDFlags_rev2, fMandown);
            vi.AddP(PType.MD_ENABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDEnableButtonId, 1, 1, _bRioButtonId, fMandown);
            vi.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDEnableButtonState, 1, 1, _bRioButtonState, fMandown);
            vi.AddP(PType.MD_DISABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDDisableButtonId, 1, 1, _bRioButtonId, fMandown);
            vi.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDDisableButtonState, 1, 1, _bRioButtonState, fMandown);
            vi.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDTiltFlags, 1, 1, _bMDTiltFlags, fMandown);
            vi.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDTiltTimeout, 1, fMandown);
            // MD_TILT_REF is the only DType.XYZ parameter in this method, and it is stored with
            // U32_U32.
            vi.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, EvtType.NONE, _pMDTiltRef, 1, fMandown);
            vi.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovTiltAngle, 1, fMandown);
            // Both watchdog flag parameters share the _bMDWDFlags table, and each is paired with
            // its own timeout.
            vi.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD1Flags, 1, 1, _bMDWDFlags, fMandown);
            vi.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD1Timeout, 1, fMandown);
            vi.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD2Flags, 1, 1, _bMDWDFlags, fMandown);
            vi.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD2Timeout, 1, fMandown);
            vi.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDLwt, 1, fMandown);
            vi.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDBeaconFlags, 1, 1, _bMDBeaconFlags, fMandown);
            vi.AddP(PType.MD_LW_TONE, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDLWTone, 1, 1, _bMDLWTone, fMandown);
            vi.AddP(PType.MD_BEACON_TONE, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDBeaconTone, 1, 1, _bMDBeaconTone, fMandown);
            // The heartbeat block names group 2, including the man-down address and port placed
            // inside it.
            vi.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pHBEnabled, 2, fMandown);
            vi.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pMDIpAddress, 2, fMandown);
            vi.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDPort, 2, fMandown);
            vi.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pHBInterval, 2, fMandown);
            vi.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, EvtType.NONE, _pHBReplyTimeout, 2, fMandown);
            // The MOV_ parameters after the heartbeat block go back to group 1, so a parameter's
            // group follows its group id, not its position among the calls.
            vi.AddP(PType.MOV_KK_XY_THRESHOLD, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMovKKXYThreshold, 1, 1, _bMovKKXYThreshold, fMandown);
            vi.AddP(PType.MOV_KK_Z_THRESHOLD, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMovKKZThreshold, 1, 1, _bMovKKZThreshold, fMandown);
            vi.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovJerkLength, 1, fMandown);
            vi.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovJerkThreshold, 1, fMandown);
            vi.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovVibrLength, 1, fMandown);
            vi.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovVibrThreshold, 1, fMandown);
            vi.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKTimeLimit, 1, fMandown);
            vi.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKLatency, 1, fMandown);
            vi.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKWindow, 1, fMandown);
            vi.AddP(PType.MOV_ACC_TOLERANCE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovAccTolerance, 1, fMandown);
            // The technical parameters name group 6 and pass no feature tag. MH_DATA_REQ_FUNCTION
            // is the only one with a choice table, added through the multiplicity-1 overload.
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
            vi.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, 6);
            vi.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, 6);
            vi.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, 6);
            vi.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pSpriteMaxAge, 6);
            vi.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMhDataReqFunction, 6, 1, _bMhDataReqFunction);
            // The caller receives the instance with every group, form, event and parameter
            // registered in the order of the calls above.
            return vi;
        }
    }
}
