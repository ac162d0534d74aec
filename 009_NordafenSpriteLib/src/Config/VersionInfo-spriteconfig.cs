/*
 * Builds the settings layout for the 0_2_27_GOB release as one VersionInfo. The method creates an
 * empty instance and registers the groups with AddG. It then registers the parameters with AddP,
 * the form slots with AddForm and the event types with AddE, and returns the filled object. Each
 * AddP call pairs a PType with a DType, an EType and an EvtType, names it with one of the shared
 * _p fields, and places it in a group by the same integer id passed to AddG. Optional trailing
 * arguments give a multiplicity, a _b table on Bitmask and ComboBox settings, a 0x4 argument, and
 * the SpriteFeature flags the setting belongs to.
 */
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        // =====================================================================
        // 0_2_27_GOB
        private static VersionInfo Get0_2_27_GOB()
        {
            // All calls below add to this one instance, and the method returns it at the end, so
            // two calls to this method yield two separate objects.
            VersionInfo vi = new VersionInfo();
            // Multiplicities (the argument slot right after the group id in AddP): how many
            // waypoint entries and how many RIO entries this release has.
            uint waypointCount = 20;
            // rioCount feeds seven RIO settings: enabled, description, button id and state, target
            // radio, and telemetry bits and function. Changing it changes all of their entry
            // counts together, just as waypointCount does for the three waypoint settings.
            uint rioCount = 6;

            // The ids registered here are the values later AddP calls pass in their group slot: 5
            // for the base address and port, 3 for bundle, quota and logging settings, and 4 for
            // waypoints. Group 1 takes Mandown and motion settings, 2 takes heartbeat, and 6 takes
            // the technical timing settings at the end. The named ids _idForms and _idRio are used
            // the same way.
            vi.AddG(5, -1, _gServer);
            vi.AddG(3, -1, _gBandwidth);
            // The negative ids -3 and -2 come with a label string only, and no AddP call in this
            // method passes a negative group id.
            vi.AddG(-3, -1, "Events|");
            vi.AddG(4, -1, _gWaypoints);
            vi.AddG(_idPassthru, -1, _gPassthru);
            vi.AddG(1, -1, _gMandown);
            vi.AddG(2, -1, _gHeartbeat);
            vi.AddG(_idForms, -1, _gForms);
            vi.AddG(_idRio, -1, _gRio);
            vi.AddG(-3, -1, "Events|");
            vi.AddG(-2, -1, "Miscellaneous|");
            vi.AddG(6, -1, _gTechnical);

            // FORMS and FORMSLITE are both set, so each of these form settings belongs to either
            // feature. The group slot gets _idForms converted to int, matching the literal ids
            // used elsewhere.
            vi.AddP(PType.FORM_FORM_ID, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormFormId, (int)_idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            // Four form slots are registered in the order FORM_MIN, FORM2, FORM3, FORM4. Each
            // passes the same 8 argument and its own name field.
            vi.AddForm(PType.FORM_MIN, 8, _pForm1);
            vi.AddForm(PType.FORM2, 8, _pForm2);
            vi.AddForm(PType.FORM3, 8, _pForm3);
            vi.AddForm(PType.FORM4, 8, _pForm4);
            // This Bitmask setting uses the longer overload with multiplicity 1 and the
            // _bFormFlagsUser4 table. The UInt settings in this block use the short overload with
            // no count or table.
            vi.AddP(PType.FORM_FLAGS_USER, DType.Bitmask, EType.U32_U32, EvtType.NONE, _pFormFlagsUser2, (int)_idForms, 1, _bFormFlagsUser4, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            // FORM_FLAGS_FACTORY, FORM_NAVIGATE_ID and FORM_NAVIGATE_REV pass group 6, the id
            // registered with _gTechnical, instead of _idForms. They still carry the Forms feature
            // flags.
            vi.AddP(PType.FORM_FLAGS_FACTORY, DType.UInt, EType.U32_U32, EvtType.NONE, _pFormFlagsFactory, 6, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.FORM_NAVIGATE_ID, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormNavigateId, 6, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.FORM_NAVIGATE_REV, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormNavigateRev, 6, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.FORM_TO_ALERT_SEC, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormToAlertSec, (int)_idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            // The encoding differs within the forms group: the resend and quit timeouts use
            // U16_U16, while the alert timeout and auto resend limit use U8_U8.
            vi.AddP(PType.FORM_TO_RESEND_SEC, DType.UInt, EType.U16_U16, EvtType.NONE, _pFormToResendSec, (int)_idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.FORM_TO_QUIT_SEC, DType.UInt, EType.U16_U16, EvtType.NONE, _pFormToQuitSec, (int)_idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.FORM_AUTO_RESENT_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormAutoResendLimit, (int)_idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);

            // =================================================================
            // Options
            vi.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_3, 0, 1, _bOptionFlags_GOB_2, SpriteFeature.TELEMATICS | SpriteFeature.MANDOWN | SpriteFeature.FORMS);
            // Radio Initiated Online
            vi.AddP(PType.RIO_REPLY_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRioReplyTimeout, (int)_idRio, SpriteFeature.REMOTE_IO);
            // The RIO settings above this point omit the 0x4 argument. The ones below that use
            // rioCount all pass it.
            vi.AddP(PType.RIO_ZONE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pRioZoneChannel, (int)_idRio, SpriteFeature.REMOTE_IO);
            // RIO_FLAGS passes multiplicity 1 rather than rioCount, so it has a single entry for
            // the whole RIO group.
            vi.AddP(PType.RIO_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pRioFlags, (int)_idRio, 1, _bRioFlags, SpriteFeature.REMOTE_IO);
            // From here each RIO setting takes rioCount entries. The CheckBox, String and
            // MototrboId settings pass null for the table, since only the ComboBox settings in
            // this block supply a _b list.
            vi.AddP(PType.RIO_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pRioEnabled, (int)_idRio, rioCount, null, 0x4, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_DESCRIPTION, DType.String, EType.OPAQUE8, EvtType.NONE, _pRioDescription, (int)_idRio, rioCount, null, 0x4, SpriteFeature.REMOTE_IO);
            // _bRioButtonId and _bRioButtonState are also passed by the Mandown enable and disable
            // button settings further down, so any edit to these tables reaches both groups.
            vi.AddP(PType.RIO_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioButtonId, (int)_idRio, rioCount, _bRioButtonId, 0x4, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioButtonState, (int)_idRio, rioCount, _bRioButtonState, 0x4, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_TARGET_RADIO_ID, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pRioTargetRadioId, (int)_idRio, rioCount, null, 0x4, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_TELEMETRY_BITS, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioTelemetryBits, (int)_idRio, rioCount, _bRioTelemetryBits, 0x4, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_TELEMETRY_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioTelemetryFunction, (int)_idRio, rioCount, _bRioTelemetryFunction, 0x4, SpriteFeature.REMOTE_IO);

            // =================================================================
            // Events
            vi.AddE(EvtType.PTT, _ePttEvent, 0x1);
            // The third AddE argument varies: 0x4 for PERIODIC and VIO, 0x2 for DISTANCE and 0x1
            // for the rest. RSSI_CAPTURE writes it as a plain 1, which is the same value.
            vi.AddE(EvtType.PERIODIC, _ePeriodicEvent, 0x4);
            vi.AddE(EvtType.VIO, _eVioEvent, 0x4);
            vi.AddE(EvtType.DISTANCE, _eDistanceEvent, 0x2);
            vi.AddE(EvtType.EMERGENCY, _eEmergencyEvent, 0x1);
            vi.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 0x1);
            vi.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 0x1);
            vi.AddE(EvtType.MOVING, _eMovingEvent, 0x1);
            vi.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 0x1);
            vi.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 0x1);
            vi.AddE(EvtType.SPEEDING, _eSpeedingEvent, 0x1);
            vi.AddE(EvtType.STOPPED, _eStoppedEvent, 0x1);
            vi.AddE(EvtType.TRACKING, _eTrackingEvent, 0x1);
            vi.AddE(EvtType.TURN, _eTurnEvent, 0x1);
            vi.AddE(EvtType.WAYPOINT, _eWaypointEvent, 0x1);
            vi.AddE(EvtType.SAFE_AREA, _eSafeAreaEvent, 0x1);
            vi.AddE(EvtType.RSSI_CAPTURE, _eRssiCaptureEvent, 1);

            // =================================================================
            // Server
            vi.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3, SpriteFeature.TELEMATICS);
            vi.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3, SpriteFeature.TELEMATICS);
            // The quota settings add FORMS and FORMSLITE to TELEMATICS, while the two bundle
            // settings above are TELEMATICS only. All of them use UINTVAR_U32 in group 3.
            vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            // This is the only setting in the method tied to SpriteFeature.LOGGING. It still
            // shares group 3 with the bundle and quota settings.
            vi.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3, SpriteFeature.LOGGING);

            // The base address uses DType.MototrboId with U32_U32, the same pairing as
            // RIO_TARGET_RADIO_ID and the heartbeat MD_IP_ADDRESS.
            vi.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pBaseAddress_MOTO, 5, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBasePort, 5, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);

            // =================================================================
            // Waypoint Circle
            vi.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 0x4, SpriteFeature.TELEMATICS);
            // With WAYPOINT_CIRCLE above, the three waypoint settings are the only ones in group
            // 4. Each takes waypointCount entries, 20 here, and the 0x4 argument, the same pattern
            // the repeated RIO settings follow.
            vi.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 0x4, SpriteFeature.TELEMATICS);
            vi.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 0x4, SpriteFeature.TELEMATICS);
            // These three settings carry EvtType.ALL rather than one event type. The settings from
            // REQUIRED_DISTANCE on each name the single EvtType they apply to, and both kinds use
            // group 0.
            vi.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0, SpriteFeature.TELEMATICS);
            // This passes 0 as both the group and the multiplicity, followed by its table. Every
            // event-bound Bitmask setting in this method follows that same 0, 0 pattern.
            vi.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO, SpriteFeature.TELEMATICS);
            vi.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO_LOGGING_2, SpriteFeature.TELEMATICS);

            // =================================================================
            // Specific event
            vi.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions, SpriteFeature.TELEMATICS);
            // The four speed thresholds (speeding, moving, stopped, and turn minimum speed) are
            // the only DType.Double settings, and all use UINTVAR_DBLx10. Most distances and times
            // in this block are UInt with UINTVAR_U32.
            vi.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0, _bVioWatchBitmask_GOB, SpriteFeature.TELEMATICS);
            vi.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions, SpriteFeature.TELEMATICS);
            vi.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0, SpriteFeature.TELEMATICS);
            // RSSI_SUSPEND_TIME uses a fixed U16_U16, while PTT_SUSPEND_TIME and the other
            // intervals in this block use UINTVAR_U32.
            vi.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16, EvtType.RSSI_CAPTURE, _pRssiSuspendTime, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.RSSI_CAPTURE, _pRssiEventFlags, 0, 0, _bRssiEventOptions, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnMinBearing, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0, SpriteFeature.TELEMATICS);

            // These three telematics settings sit in group 0 with EvtType.NONE, so, unlike the
            // settings just above, none is tied to one event type.
            vi.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0, SpriteFeature.TELEMATICS);

            // =================================================================
            // Mandown
            vi.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMDEnabled, 1, SpriteFeature.MANDOWN);
            // Mandown settings use group 1. The Bitmask and ComboBox ones pass multiplicity 1,
            // written 0x1 from the next line on, with their table, and the rest use the short
            // overload.
            vi.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pMDFlags, 1, 1, _bMDFlags_rev2, SpriteFeature.MANDOWN);
            // The enable and disable button settings reuse the RIO button id and state tables
            // instead of having tables of their own.
            vi.AddP(PType.MD_ENABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDEnableButtonId, 1, 0x1, _bRioButtonId, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDEnableButtonState, 1, 0x1, _bRioButtonState, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_DISABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDDisableButtonId, 1, 0x1, _bRioButtonId, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDDisableButtonState, 1, 0x1, _bRioButtonState, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDTiltFlags, 1, 0x1, _bMDTiltFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDTiltTimeout, 1, SpriteFeature.MANDOWN);
            // MD_TILT_REF is the only XYZ DType in this method and is paired with a single U32_U32
            // encoding.
            vi.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, EvtType.NONE, _pMDTiltRef, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovTiltAngle, 1, SpriteFeature.MANDOWN);
            // The two WD flag settings share the _bMDWDFlags table, and each has its own
            // UINTVAR_U32 timeout right after it.
            vi.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD1Flags, 1, 0x1, _bMDWDFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD1Timeout, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD2Flags, 1, 0x1, _bMDWDFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD2Timeout, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDLwt, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDBeaconFlags, 1, 0x1, _bMDBeaconFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_LW_TONE, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDLWTone, 1, 0x1, _bMDLWTone, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_BEACON_TONE, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDBeaconTone, 1, 0x1, _bMDBeaconTone, SpriteFeature.MANDOWN);

            // =================================================================
            // Heartbeat
            vi.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pHBEnabled, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pMDIpAddress, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDPort, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pHBInterval, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, EvtType.NONE, _pHBReplyTimeout, 2, SpriteFeature.MANDOWN);

            // =================================================================
            // Motion Agent
            vi.AddP(PType.MOV_KK_XY_THRESHOLD, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMovKKXYThreshold, 1, 1, _bMovKKXYThreshold, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_Z_THRESHOLD, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMovKKZThreshold, 1, 1, _bMovKKZThreshold, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovJerkLength, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovJerkThreshold, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovVibrLength, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovVibrThreshold, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKTimeLimit, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKLatency, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKWindow, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_ACC_TOLERANCE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovAccTolerance, 1, SpriteFeature.MANDOWN);

            // The settings from here to the end go into group 6. They are the only AddP calls in
            // this method that pass no SpriteFeature argument.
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
            // MH_DATA_REQ_FUNCTION is the one ComboBox setting in this block. It passes
            // multiplicity 0x1 and its table and, like its neighbours, omits the feature argument.
            vi.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMhDataReqFunction, 6, 0x1, _bMhDataReqFunction);

            // Nothing is cached, so each call to this method rebuilds the whole layout from
            // scratch.
            return vi;
        }
    }
}
