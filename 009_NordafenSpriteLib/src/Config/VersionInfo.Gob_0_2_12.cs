/*
 * Builds the configuration layout for the 0.2.12_GOB generator by filling one new VersionInfo
 * through a fixed sequence of registration calls and returning it. Groups are registered first
 * with AddG, each pairing an id with a label. The AddForm, AddP and AddE calls that follow pass
 * those same ids (_idForms, _idRio or the literals 1 to 6) to place each entry in a group. Most
 * AddP calls also carry a SpriteFeature mask. Being static, the method reads labels and tables
 * only from static fields and builds nothing outside the object it returns.
 */
using Nordafen.SpriteLib.Protocol;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        #region Generator 0.2.12_GOB

        /// <summary>
        /// Each call creates and returns a separate VersionInfo. Nothing is cached here, so changes
        /// one caller makes to its instance are not seen by another.
        /// </summary>
        private static VersionInfo Get0_2_12_GOB()
        {
            VersionInfo v = new VersionInfo();
            // Row count shared by the three waypoint parameters further down. Changing it resizes
            // all three together, which keeps their rows aligned.
            uint waypointCount = 20;
            // Row count shared by the seven per-row RIO parameters. Like waypointCount, it keeps
            // those parameters at the same number of rows.
            uint rioCount = 6;



            // The numeric ids registered here (5, 3, 4, 1, 2 and 6) are the same values later AddP
            // calls pass as their group argument. Renumbering a group here means changing every
            // matching AddP call as well.
            v.AddG(5, -1, _gServer);
            v.AddG(3, -1, _gBandwidth);

            // The same -3 id and "Events|" label are registered again after the RIO group, so the
            // waypoint through RIO groups sit between two identical entries.
            v.AddG(-3, -1, "Events|");

            v.AddG(4, -1, _gWaypoints);
            v.AddG(_idPassthru, -1, _gPassthru);
            v.AddG(1, -1, _gMandown);
            v.AddG(2, -1, _gHeartbeat);
            v.AddG(_idForms, -1, _gForms);
            v.AddG(_idRio, -1, _gRio);

            v.AddG(-3, -1, "Events|");


            // Id -2 is the group the four SVR_TIME parameters pass further down.
            v.AddG(-2, -1, "Miscellaneous|");

            // Group 6 is passed as a literal by the technical parameters near the end, and by
            // three of the form parameters.
            v.AddG(6, -1, _gTechnical);


            // The form parameters depend on the Forms features.
            v.AddP(PType.FORM_FORM_ID, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormFormId, _idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);

            // Four forms are added in order from PType.FORM_MIN. Each passes 8 as its second
            // argument.
            v.AddForm(PType.FORM_MIN, 8, _pForm1);
            v.AddForm(PType.FORM2, 8, _pForm2);
            v.AddForm(PType.FORM3, 8, _pForm3);
            v.AddForm(PType.FORM4, 8, _pForm4);

            // Only this flag parameter and the alert, resend and quit timeouts use _idForms. The
            // factory flags and navigate id/revision pass the literal 6 instead, which is the id
            // registered with _gTechnical, while keeping the same FORMS | FORMSLITE mask.
            v.AddP(PType.FORM_FLAGS_USER, DType.Bitmask, EType.U32_U32, EvtType.NONE, _pFormFlagsUser, _idForms, 1, _bFormFlagsUser2, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            v.AddP(PType.FORM_FLAGS_FACTORY, DType.UInt, EType.U32_U32, EvtType.NONE, _pFormFlagsFactory, 6, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            v.AddP(PType.FORM_NAVIGATE_ID, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormNavigateId, 6, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            v.AddP(PType.FORM_NAVIGATE_REV, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormNavigateRev, 6, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            // The three timeouts use different encodings: U8_U8 for the alert timeout, U16_U16 for
            // resend and quit. Keep these if the fields are reordered.
            v.AddP(PType.FORM_TO_ALERT_SEC, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormToAlertSec, _idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            v.AddP(PType.FORM_TO_RESEND_SEC, DType.UInt, EType.U16_U16, EvtType.NONE, _pFormToResendSec, _idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            v.AddP(PType.FORM_TO_QUIT_SEC, DType.UInt, EType.U16_U16, EvtType.NONE, _pFormToQuitSec, _idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);

            // Passes group 0, like the event parameters, rather than a group registered above. Its
            // mask covers TELEMATICS, MANDOWN and FORMS but leaves out FORMSLITE, unlike the form
            // parameters.
            v.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_3, 0, 1, _bOptionFlags_GOB_2, SpriteFeature.TELEMATICS | SpriteFeature.MANDOWN | SpriteFeature.FORMS);

            // The three RIO settings and all seven RIO rows below share _idRio and the REMOTE_IO
            // feature.
            v.AddP(PType.RIO_REPLY_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRioReplyTimeout, _idRio, SpriteFeature.REMOTE_IO);
            v.AddP(PType.RIO_ZONE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pRioZoneChannel, _idRio, SpriteFeature.REMOTE_IO);
            // Every Bitmask or ComboBox parameter in this method supplies a label table. Plain
            // values either pass null in that slot or use a call form without it.
            v.AddP(PType.RIO_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pRioFlags, _idRio, 1, _bRioFlags, SpriteFeature.REMOTE_IO);

            // Per-row RIO parameters: rioCount sets how many rows there are, and the argument after
            // the label table is 4 for each of these parameters.
            v.AddP(PType.RIO_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pRioEnabled, _idRio, rioCount, null, 4, SpriteFeature.REMOTE_IO);
            // The description is a DType.String encoded as OPAQUE8. Like RIO_ENABLED and
            // RIO_TARGET_RADIO_ID, it has no table.
            v.AddP(PType.RIO_DESCRIPTION, DType.String, EType.OPAQUE8, EvtType.NONE, _pRioDescription, _idRio, rioCount, null, 4, SpriteFeature.REMOTE_IO);
            // _bRioButtonId and _bRioButtonState are reused by the four man-down enable/disable
            // button parameters. Editing these tables changes both places.
            v.AddP(PType.RIO_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioButtonId, _idRio, rioCount, _bRioButtonId, 4, SpriteFeature.REMOTE_IO);
            v.AddP(PType.RIO_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioButtonState, _idRio, rioCount, _bRioButtonState, 4, SpriteFeature.REMOTE_IO);
            // The target radio id uses DType.MototrboId with U32_U32, the same pairing as
            // BASE_ADDRESS and MD_IP_ADDRESS.
            v.AddP(PType.RIO_TARGET_RADIO_ID, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pRioTargetRadioId, _idRio, rioCount, null, 4, SpriteFeature.REMOTE_IO);
            v.AddP(PType.RIO_TELEMETRY_BITS, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioTelemetryBits, _idRio, rioCount, _bRioTelemetryBits, 4, SpriteFeature.REMOTE_IO);
            v.AddP(PType.RIO_TELEMETRY_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioTelemetryFunction, _idRio, rioCount, _bRioTelemetryFunction, 4, SpriteFeature.REMOTE_IO);


            // Events are registered with a third argument of 1, except PERIODIC and VIO (4) and
            // DISTANCE (2). The per-event parameters below refer to these EvtType values.
            v.AddE(EvtType.PTT, _ePttEvent, 1);
            v.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            v.AddE(EvtType.VIO, _eVioEvent, 4);
            v.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
            v.AddE(EvtType.EMERGENCY, _eEmergencyEvent, 1);
            v.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
            v.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            v.AddE(EvtType.MOVING, _eMovingEvent, 1);
            v.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            v.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
            v.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
            v.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
            v.AddE(EvtType.TRACKING, _eTrackingEvent, 1);
            v.AddE(EvtType.TURN, _eTurnEvent, 1);
            v.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);
            v.AddE(EvtType.SAFE_AREA, _eSafeAreaEvent, 1);
            v.AddE(EvtType.RSSI_CAPTURE, _eRssiCaptureEvent, 1);

            // Bundle and quota settings pass group 3, the id registered with _gBandwidth. Bundle
            // settings need only TELEMATICS; quota settings also accept FORMS or FORMSLITE.
            v.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3, SpriteFeature.TELEMATICS);
            v.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3, SpriteFeature.TELEMATICS);

            v.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            v.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            v.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);

            // This is the only parameter in this method gated by SpriteFeature.LOGGING.
            v.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3, SpriteFeature.LOGGING);


            // Base address and port pass group 5, the id registered with _gServer, and use the
            // same three-feature mask as the quota settings.
            v.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pBaseAddress_MOTO, 5, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            v.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBasePort, 5, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);

            // Waypoint rows: waypointCount rows, each with circle, hysteresis and flags.
            v.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 4, SpriteFeature.TELEMATICS);
            // Waypoint rows pass the literal 4, the id registered with _gWaypoints, and 4 again
            // after the table slot, as the RIO rows do.
            v.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 4, SpriteFeature.TELEMATICS);
            // Among the waypoint rows, only the flags are a Bitmask, so only this row supplies a
            // table (_bWaypointFlags_2).
            v.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 4, SpriteFeature.TELEMATICS);

            // These three pass EvtType.ALL, while the parameters that follow each name a single
            // event. All event parameters use group 0.
            v.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO, SpriteFeature.TELEMATICS);
            v.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO_LOGGING_2, SpriteFeature.TELEMATICS);

            // Each of the following parameters is tied by its EvtType argument to one event, such
            // as DISTANCE here.
            v.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0, SpriteFeature.TELEMATICS);

            v.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions, SpriteFeature.TELEMATICS);

            // Speed thresholds pair DType.Double with EType.UINTVAR_DBLx10; MOVING_MIN_SPEED,
            // STOPPED_MAX_SPEED and TURN_MIN_SPEED use the same pairing. Keep the two together
            // when editing.
            v.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0, SpriteFeature.TELEMATICS);

            // These report delays are all plain UInt values encoded as UINTVAR_U32.
            v.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0, SpriteFeature.TELEMATICS);

            v.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0, SpriteFeature.TELEMATICS);

            // The label comes from _pVioWatchBitmask_NONIP, but the bit table is the GOB-specific
            // _bVioWatchBitmask_GOB.
            v.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0, _bVioWatchBitmask_GOB, SpriteFeature.TELEMATICS);

            v.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions, SpriteFeature.TELEMATICS);

            v.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0, SpriteFeature.TELEMATICS);

            v.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0, SpriteFeature.TELEMATICS);

            // The RSSI suspend time is encoded as U16_U16, unlike PTT_SUSPEND_TIME above, which
            // uses UINTVAR_U32.
            v.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16, EvtType.RSSI_CAPTURE, _pRssiSuspendTime, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.RSSI_CAPTURE, _pRssiEventFlags, 0, 0, _bRssiEventOptions, SpriteFeature.TELEMATICS);

            v.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnMinBearing, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0, SpriteFeature.TELEMATICS);

            // These three are not tied to any event (EvtType.NONE) but still use group 0 and need
            // TELEMATICS.
            v.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0, SpriteFeature.TELEMATICS);
            v.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0, SpriteFeature.TELEMATICS);


            // The SVR_TIME parameters pass no SpriteFeature mask, unlike the feature-gated blocks
            // above. The flags supply _bSvrTimeFlags because they are a Bitmask.
            v.AddP(PType.SVR_TIME_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pSvrTimeFlags, -2, 1, _bSvrTimeFlags);
            v.AddP(PType.SVR_TIME_DELAY, DType.UInt, EType.U16_U16, EvtType.NONE, _pSvrTimeDelay, -2);
            v.AddP(PType.SVR_TIME_INTERVAL, DType.UInt, EType.U16_U16, EvtType.NONE, _pSvrTimeInterval, -2);
            v.AddP(PType.SVR_TIME_RETRIES, DType.UInt, EType.U16_U16, EvtType.NONE, _pSvrTimeRetries, -2);


            // Man-down settings (group 1) and heartbeat settings (group 2) are all gated by
            // SpriteFeature.MANDOWN.
            v.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMDEnabled, 1, SpriteFeature.MANDOWN);

            // The man-down flags use the _bMDFlags_rev2 table; the tilt, watchdog and beacon flags
            // below each use their own table.
            v.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pMDFlags, 1, 1, _bMDFlags_rev2, SpriteFeature.MANDOWN);

            // The enable/disable button ids and states are ComboBoxes filled from the RIO tables,
            // so they offer the same choices as the RIO rows.
            v.AddP(PType.MD_ENABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDEnableButtonId, 1, 1, _bRioButtonId, SpriteFeature.MANDOWN);
            v.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDEnableButtonState, 1, 1, _bRioButtonState, SpriteFeature.MANDOWN);
            v.AddP(PType.MD_DISABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDDisableButtonId, 1, 1, _bRioButtonId, SpriteFeature.MANDOWN);
            v.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDDisableButtonState, 1, 1, _bRioButtonState, SpriteFeature.MANDOWN);

            v.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDTiltFlags, 1, 1, _bMDTiltFlags, SpriteFeature.MANDOWN);
            v.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDTiltTimeout, 1, SpriteFeature.MANDOWN);
            // The tilt reference is a DType.XYZ value encoded as U32_U32, the only XYZ parameter
            // in this method.
            v.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, EvtType.NONE, _pMDTiltRef, 1, SpriteFeature.MANDOWN);
            v.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovTiltAngle, 1, SpriteFeature.MANDOWN);

            // Both watchdog flag sets share _bMDWDFlags; each watchdog also has its own
            // UINTVAR_U32 timeout.
            v.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD1Flags, 1, 1, _bMDWDFlags, SpriteFeature.MANDOWN);
            v.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD1Timeout, 1, SpriteFeature.MANDOWN);

            v.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD2Flags, 1, 1, _bMDWDFlags, SpriteFeature.MANDOWN);
            v.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD2Timeout, 1, SpriteFeature.MANDOWN);

            v.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDLwt, 1, SpriteFeature.MANDOWN);

            v.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDBeaconFlags, 1, 1, _bMDBeaconFlags, SpriteFeature.MANDOWN);


            // Group 2, the id registered with _gHeartbeat. MD_IP_ADDRESS and MD_PORT below also
            // pass group 2 despite their MD prefix.
            v.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pHBEnabled, 2, SpriteFeature.MANDOWN);

            v.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pMDIpAddress, 2, SpriteFeature.MANDOWN);
            v.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDPort, 2, SpriteFeature.MANDOWN);
            v.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pHBInterval, 2, SpriteFeature.MANDOWN);
            v.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, EvtType.NONE, _pHBReplyTimeout, 2, SpriteFeature.MANDOWN);


            // The movement thresholds return to group 1 (man-down), still gated by MANDOWN.
            // Lengths are U16_U16 and the rest are U8_U8.
            v.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovJerkLength, 1, SpriteFeature.MANDOWN);
            v.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovJerkThreshold, 1, SpriteFeature.MANDOWN);
            v.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovVibrLength, 1, SpriteFeature.MANDOWN);
            v.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovVibrThreshold, 1, SpriteFeature.MANDOWN);
            v.AddP(PType.MOV_KK_XY_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKXYThreshold, 1, SpriteFeature.MANDOWN);
            v.AddP(PType.MOV_KK_Z_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKZThreshold, 1, SpriteFeature.MANDOWN);
            v.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKTimeLimit, 1, SpriteFeature.MANDOWN);
            v.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKLatency, 1, SpriteFeature.MANDOWN);
            v.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKWindow, 1, SpriteFeature.MANDOWN);
            v.AddP(PType.MOV_ACC_TOLERANCE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovAccTolerance, 1, SpriteFeature.MANDOWN);


            // From here on, the technical settings pass group 6 and no SpriteFeature mask.
            v.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, 6);

            v.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, 6);

            v.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, 6);

            v.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, 6);
            v.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, 6);
            // The only checkbox in the technical group, encoded as BOOL_BOOL like the other enable
            // flags.
            v.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, 6);

            v.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, 6);
            v.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, 6);
            v.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            v.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, 6);
            v.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, 6);
            // Tone, retry limit and the data request function use single-byte U8_U8 encoding; the
            // timing values around them use UINTVAR_U32.
            v.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, 6);
            v.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, 6);

            v.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, 6);

            v.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pSpriteMaxAge, 6);

            // The only ComboBox in the technical group, so it passes the _bMhDataReqFunction table
            // with a count of 1.
            v.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMhDataReqFunction, 6, 1, _bMhDataReqFunction);

            // The order of the calls above is kept in the returned object only as far as
            // VersionInfo preserves insertion order. Reordering them may change how groups and
            // parameters are listed.
            return v;
        }

        #endregion
    }
}
