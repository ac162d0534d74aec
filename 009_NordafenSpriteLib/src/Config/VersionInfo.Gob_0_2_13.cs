/*
 * Builds and returns one VersionInfo that lists the settings for the GOB 0.2.13 layout, using a
 * fixed sequence of registration calls on a single local instance. Groups are added first, and the
 * parameters that follow refer back to them by group id. Each AddP call gives the parameter's
 * PType, DType, EType and EvtType, a label, a group id, optional multiplicity and value-list
 * arguments, and usually a SpriteFeature mask. Form slots and events are added through AddForm and
 * AddE, in between the parameters. The only state is the VersionInfo being filled, and the caller
 * gets it back once every call has run.
 */
using System;
using System.Windows.Forms;

using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// A new VersionInfo is built on every call and nothing is kept between calls, so each
        /// caller gets its own instance to change.
        /// </summary>
        private static VersionInfo Get0_2_13_GOB()
        {
            // vi is the only object every Add call below writes to; the order of the calls is the
            // order in which entries are handed to it.
            VersionInfo vi = new VersionInfo();

            // Number of waypoints: the multiplicity of all three waypoint settings below.
            uint waypointCount = 20;
            // Number of RIO entries: the multiplicity of every RIO setting from RIO_ENABLED onward.
            uint rioCount = 6;

            // Groups
            vi.AddG(5, -1, _gServer);
            // These group ids come back as the sixth argument of AddP: 3 for the bundle, quota and
            // LF settings, 5 for BASE_ADDRESS and BASE_PORT, 4 for the waypoint settings, 1 for
            // man-down and 2 for heartbeat.
            vi.AddG(3, -1, _gBandwidth);
            // The id -3 with label "Events|" is passed here and again further down. No AddP call
            // below names -3 as its group; the event-scoped settings use group 0 together with an
            // EvtType.
            vi.AddG(-3, -1, "Events|");
            vi.AddG(4, -1, _gWaypoints);
            // _idPassthru is registered as a group, but none of the parameters added in this
            // method name it.
            vi.AddG(_idPassthru, -1, _gPassthru);
            vi.AddG(1, -1, _gMandown);
            vi.AddG(2, -1, _gHeartbeat);
            vi.AddG(_idForms, -1, _gForms);
            vi.AddG(_idRio, -1, _gRio);
            vi.AddG(-3, -1, "Events|");
            // -2 is the group of the four SVR_TIME settings.
            vi.AddG(-2, -1, "Miscellaneous|");
            // 6 is the group of the form factory and navigate settings and of the loop, timeout
            // and retry settings at the end of the method.
            vi.AddG(6, -1, _gTechnical);

            // Parameters
            vi.AddP(PType.FORM_FORM_ID, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormFormId, _idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            // The four form entries, starting at PType.FORM_MIN, go through AddForm rather than
            // AddP. Each is passed the same second argument, 8, and its own label, so changing one
            // slot alone would make them differ.
            vi.AddForm(PType.FORM_MIN, 8, _pForm1);
            vi.AddForm(PType.FORM2, 8, _pForm2);
            vi.AddForm(PType.FORM3, 8, _pForm3);
            vi.AddForm(PType.FORM4, 8, _pForm4);
            // Bitmask parameters pass an extra number and a list of bit labels between the group
            // id and the feature mask; here that is 1 and _bFormFlagsUser2, in the _idForms group.
            vi.AddP(PType.FORM_FLAGS_USER, DType.Bitmask, EType.U32_U32, EvtType.NONE, _pFormFlagsUser, _idForms, 1, _bFormFlagsUser2, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            // FORM_FLAGS_FACTORY and the two FORM_NAVIGATE settings use group 6 rather than
            // _idForms, while keeping the FORMS and FORMSLITE feature bits.
            vi.AddP(PType.FORM_FLAGS_FACTORY, DType.UInt, EType.U32_U32, EvtType.NONE, _pFormFlagsFactory, 6, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.FORM_NAVIGATE_ID, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormNavigateId, 6, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.FORM_NAVIGATE_REV, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormNavigateRev, 6, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            // The three form timeouts share _idForms but not an encoding: the alert one uses
            // EType.U8_U8, while resend and quit use EType.U16_U16.
            vi.AddP(PType.FORM_TO_ALERT_SEC, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormToAlertSec, _idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.FORM_TO_RESEND_SEC, DType.UInt, EType.U16_U16, EvtType.NONE, _pFormToResendSec, _idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.FORM_TO_QUIT_SEC, DType.UInt, EType.U16_U16, EvtType.NONE, _pFormToQuitSec, _idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            // OPTION_FLAGS is the only entry with EType.VALUEMASK_U32. Its feature mask joins
            // TELEMATICS, MANDOWN and FORMS, but unlike the form settings above it leaves out
            // FORMSLITE.
            vi.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_3, 0, 1, _bOptionFlags_GOB_2, SpriteFeature.TELEMATICS | SpriteFeature.MANDOWN | SpriteFeature.FORMS);
            // These three RIO settings are registered once each; only the settings after the
            // comment below carry the rioCount multiplicity.
            vi.AddP(PType.RIO_REPLY_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRioReplyTimeout, _idRio, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_ZONE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pRioZoneChannel, _idRio, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pRioFlags, _idRio, 1, _bRioFlags, SpriteFeature.REMOTE_IO);

            // From here to the end of the RIO block every setting passes the same trailing
            // arguments: rioCount, a list or null, and 4.
            vi.AddP(PType.RIO_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pRioEnabled, _idRio, rioCount, null, 4, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_DESCRIPTION, DType.String, EType.OPAQUE8, EvtType.NONE, _pRioDescription, _idRio, rioCount, null, 4, SpriteFeature.REMOTE_IO);
            // In the RIO block a value list is passed only for the ComboBox settings; the
            // CheckBox, String and MototrboId settings pass null.
            vi.AddP(PType.RIO_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioButtonId, _idRio, rioCount, _bRioButtonId, 4, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioButtonState, _idRio, rioCount, _bRioButtonState, 4, SpriteFeature.REMOTE_IO);
            // DType.MototrboId with EType.U32_U32 is also used for BASE_ADDRESS and MD_IP_ADDRESS.
            vi.AddP(PType.RIO_TARGET_RADIO_ID, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pRioTargetRadioId, _idRio, rioCount, null, 4, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_TELEMETRY_BITS, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioTelemetryBits, _idRio, rioCount, _bRioTelemetryBits, 4, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_TELEMETRY_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioTelemetryFunction, _idRio, rioCount, _bRioTelemetryFunction, 4, SpriteFeature.REMOTE_IO);
            // Events are added between the RIO settings and the bundle settings. Their third
            // argument is 4 for PERIODIC and VIO, 2 for DISTANCE and 1 for every other event
            // registered here.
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
            // Group 3 holds the bundle, quota and LF settings, all as EType.UINTVAR_U32. The
            // bundle pair needs only TELEMATICS, while the quota settings also accept FORMS and
            // FORMSLITE.
            vi.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3, SpriteFeature.TELEMATICS);
            vi.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3, SpriteFeature.TELEMATICS);
            vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            // LF_UN_ACK_COUNT_WINDOW is the only setting in this table gated on
            // SpriteFeature.LOGGING.
            vi.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3, SpriteFeature.LOGGING);
            vi.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pBaseAddress_MOTO, 5, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBasePort, 5, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            // The waypoint settings all pass waypointCount, so changing that local changes all
            // three together. Only WAYPOINT_FLAGS supplies a label list.
            vi.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 4, SpriteFeature.TELEMATICS);
            vi.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 4, SpriteFeature.TELEMATICS);
            vi.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 4, SpriteFeature.TELEMATICS);
            // From here the event settings sit in group 0 and are scoped by EvtType. The three
            // EvtType.ALL settings are shared by every event, and each later one is tied to a
            // single event, such as REQUIRED_DISTANCE to DISTANCE.
            vi.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0, SpriteFeature.TELEMATICS);
            // EVENT_REPORT_FORM is the only entry that uses EType.VARBITMASK_U32.
            vi.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO, SpriteFeature.TELEMATICS);
            vi.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO_LOGGING_2, SpriteFeature.TELEMATICS);
            vi.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions, SpriteFeature.TELEMATICS);
            // The speed settings SPEEDING_MIN_SPEED, MOVING_MIN_SPEED, STOPPED_MAX_SPEED and
            // TURN_MIN_SPEED are the only DType.Double entries, and each pairs it with
            // EType.UINTVAR_DBLx10.
            vi.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0, SpriteFeature.TELEMATICS);
            // VIO_WATCH_BITMASK and VIO_CONDITIONS both scope to EvtType.VIO, so the VIO event has
            // two bitmask settings with separate label lists.
            vi.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0, _bVioWatchBitmask_GOB, SpriteFeature.TELEMATICS);
            vi.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions, SpriteFeature.TELEMATICS);
            vi.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0, SpriteFeature.TELEMATICS);
            // RSSI_SUSPEND_TIME is encoded as EType.U16_U16, whereas PTT_SUSPEND_TIME above uses
            // EType.UINTVAR_U32.
            vi.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16, EvtType.RSSI_CAPTURE, _pRssiSuspendTime, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.RSSI_CAPTURE, _pRssiEventFlags, 0, 0, _bRssiEventOptions, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnMinBearing, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0, SpriteFeature.TELEMATICS);
            // These three settings have EvtType.NONE, yet they stay in group 0 next to the
            // event-scoped settings.
            vi.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0, SpriteFeature.TELEMATICS);
            // The SVR_TIME settings, like the group-6 settings from EVENT_LOOP_INTERVAL onward,
            // pass no SpriteFeature mask and rely on the overload without one.
            vi.AddP(PType.SVR_TIME_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pSvrTimeFlags, -2, 1, _bSvrTimeFlags);
            vi.AddP(PType.SVR_TIME_DELAY, DType.UInt, EType.U16_U16, EvtType.NONE, _pSvrTimeDelay, -2);
            vi.AddP(PType.SVR_TIME_INTERVAL, DType.UInt, EType.U16_U16, EvtType.NONE, _pSvrTimeInterval, -2);
            vi.AddP(PType.SVR_TIME_RETRIES, DType.UInt, EType.U16_U16, EvtType.NONE, _pSvrTimeRetries, -2);
            // Group 1 holds the man-down enable, flag, button, tilt, watchdog, beacon and tone
            // settings, all gated on SpriteFeature.MANDOWN.
            vi.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMDEnabled, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pMDFlags, 1, 1, _bMDFlags_rev2, SpriteFeature.MANDOWN);
            // The man-down button ID and state settings reuse _bRioButtonId and _bRioButtonState,
            // so editing those lists changes the choices offered in both the RIO and man-down
            // settings.
            vi.AddP(PType.MD_ENABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDEnableButtonId, 1, 1, _bRioButtonId, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDEnableButtonState, 1, 1, _bRioButtonState, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_DISABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDDisableButtonId, 1, 1, _bRioButtonId, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDDisableButtonState, 1, 1, _bRioButtonState, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDTiltFlags, 1, 1, _bMDTiltFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDTiltTimeout, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, EvtType.NONE, _pMDTiltRef, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovTiltAngle, 1, SpriteFeature.MANDOWN);
            // The two watchdog flag settings share _bMDWDFlags, and each has its own timeout
            // encoded as EType.UINTVAR_U32.
            vi.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD1Flags, 1, 1, _bMDWDFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD1Timeout, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD2Flags, 1, 1, _bMDWDFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD2Timeout, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDLwt, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDBeaconFlags, 1, 1, _bMDBeaconFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_LW_TONE, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDLWTone, 1, 1, _bMDLWTone, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_BEACON_TONE, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDBeaconTone, 1, 1, _bMDBeaconTone, SpriteFeature.MANDOWN);
            // Group 2 takes HB_ENABLED, HB_INTERVAL and HB_REPLY_TIMEOUT, and also MD_IP_ADDRESS
            // and MD_PORT despite their MD prefix.
            vi.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pHBEnabled, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pMDIpAddress, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDPort, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pHBInterval, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, EvtType.NONE, _pHBReplyTimeout, 2, SpriteFeature.MANDOWN);
            // The MOV_KK and jerk, vibration and tolerance settings go back to group 1 after the
            // heartbeat block, so registration order and group id do not match here.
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
            // The closing group-6 settings cover loop intervals, message-handler timeouts and
            // retries, and SPRITE_MAX_AGE; most are EType.UINTVAR_U32.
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
            // MH_DATA_REQ_FUNCTION is the only ComboBox in group 6; it uses the overload that
            // takes 1 and a value list but no feature mask.
            vi.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMhDataReqFunction, 6, 1, _bMhDataReqFunction);
            // The returned instance holds every group, form, event and parameter added above, in
            // that call order.
            return vi;
        }
    }
}
