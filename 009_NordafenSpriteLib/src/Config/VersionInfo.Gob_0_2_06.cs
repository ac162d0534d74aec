/*
 * Builds the parameter catalogue for the 0_2_06 GOB layout. A private static factory creates a
 * fresh VersionInfo and fills it through one long sequence of calls on that object. AddG first
 * registers the top-level headings under ROOT_GID. AddP, AddForm and AddE then add parameters,
 * form slots and events. Each carries a DType such as CheckBox or ComboBox, an EType such as U8_U8
 * or UINTVAR_U32, an EvtType or NONE, a label field, and usually a SpriteFeature mask. Every
 * label, id and choice table comes from static members of VersionInfo, so this method only chooses
 * and combines them.
 */
using System;
using System.Collections.Generic;
using Nordafen.SpriteLib.Protocol;
using Nordafen.SpriteLib.Config;

namespace Nordafen.SpriteLib.Config {
    public partial class VersionInfo {
        /// <summary>
        /// Returns a new VersionInfo on each call. Besides that new object, it only reads static
        /// members, so two calls never share an instance.
        /// </summary>
        private static VersionInfo Get0_2_06_GOB() {
            VersionInfo vi = new VersionInfo();
            // l holds the events heading label so that both EVENT_GID registrations below use the
            // same text; it is assigned once and not changed afterwards.
            String l;

            // Number of waypoints: every waypoint parameter below is created this many times.
            uint waypointCount = 20;
            l = "Events|";
            // Headings are registered under ROOT_GID in this order, and all of them come before
            // the first AddP. Every group id a parameter names, such as _idForms or _idRio, is
            // therefore already registered when that parameter is added.
            vi.AddG(_idServer, ROOT_GID, _gServer);
            vi.AddG(_idBandwidth, ROOT_GID, _gBandwidth);
            vi.AddG(EVENT_GID, ROOT_GID, l);

            vi.AddG(_idWaypoints, ROOT_GID, _gWaypoints);
            // _idPassthru, _idForms and _idRio are cast to int for AddG, while AddP further down
            // takes _idForms and _idRio without a cast.
            vi.AddG((int)_idPassthru, ROOT_GID, _gPassthru);
            vi.AddG(_idMandown, ROOT_GID, _gMandown);
            vi.AddG(_idHeartbeat, ROOT_GID, _gHeartbeat);

            vi.AddG((int)_idForms, ROOT_GID, _gForms);
            vi.AddG((int)_idRio, ROOT_GID, _gRio);
            // EVENT_GID with label l is passed a second time here, after the forms and RIO
            // headings; what a repeated id yields is decided inside AddG.
            vi.AddG(EVENT_GID, ROOT_GID, l);
            // This heading is registered under the literal id -2 rather than EVENT_GID like the
            // other two headings. Keep that id as it is unless every reader of it is changed too.
            vi.AddG(-2, ROOT_GID, "Miscellaneous|");
            vi.AddG(_idTechnical, ROOT_GID, _gTechnical);


            // ------------------
            // Form Engine
            // ------------------

            vi.AddP(PType.FORM_FORM_ID, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormFormId, _idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);

            // Four form slots are added with the same second argument, 8; the first is keyed by
            // FORM_MIN rather than a numbered type, followed by FORM2 to FORM4.
            vi.AddForm(PType.FORM_MIN, 8, _pForm1);
            vi.AddForm(PType.FORM2, 8, _pForm2);
            vi.AddForm(PType.FORM3, 8, _pForm3);
            vi.AddForm(PType.FORM4, 8, _pForm4);

            // User form flags are a Bitmask with named bits from _bFormFlagsUser. The factory
            // flags on the next call are a plain UInt with no choice table, placed with the
            // literal 6 instead of a named group id.
            vi.AddP(PType.FORM_FLAGS_USER, DType.Bitmask, EType.U32_U32, EvtType.NONE, _pFormFlagsUser, _idForms, 1, _bFormFlagsUser, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);

            vi.AddP(PType.FORM_FLAGS_FACTORY, DType.UInt, EType.U32_U32, EvtType.NONE, _pFormFlagsFactory, 6, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);


            // Navigate id and revision share the literal 6 and U8_U8 encoding; only the PType and
            // label differ between them.
            vi.AddP(PType.FORM_NAVIGATE_ID, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormNavigateId, 6, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.FORM_NAVIGATE_REV, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormNavigateRev, 6, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);

            // Of the three form timeouts, the alert time uses U8_U8 while the resend and quit
            // times use U16_U16.
            vi.AddP(PType.FORM_TO_ALERT_SEC, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormToAlertSec, _idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.FORM_TO_RESEND_SEC, DType.UInt, EType.U16_U16, EvtType.NONE, _pFormToResendSec, _idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.FORM_TO_QUIT_SEC, DType.UInt, EType.U16_U16, EvtType.NONE, _pFormToQuitSec, _idForms, SpriteFeature.FORMS | SpriteFeature.FORMSLITE);


            // OPTION_FLAGS is the only parameter here encoded as VALUEMASK_U32. Its feature mask
            // joins TELEMATICS, MANDOWN and FORMS but not FORMSLITE, and its bits come from the
            // _GOB_2 variant table.
            vi.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_3, 0, 1, _bOptionFlags_GOB_2, SpriteFeature.TELEMATICS | SpriteFeature.MANDOWN | SpriteFeature.FORMS);
            vi.AddP(PType.RIO_REPLY_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRioReplyTimeout, _idRio, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_ZONE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pRioZoneChannel, _idRio, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pRioFlags, _idRio, 1, _bRioFlags, SpriteFeature.REMOTE_IO);

            // These seven RIO parameters share the trailing arguments 6 and 4u and differ only in
            // display type, encoding and choice table. Null is passed where the display type
            // (CheckBox, String, MototrboId) takes no table.
            vi.AddP(PType.RIO_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pRioEnabled, _idRio, 6, null, 4u, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_DESCRIPTION, DType.String, EType.OPAQUE8, EvtType.NONE, _pRioDescription, _idRio, 6, null, 4u, SpriteFeature.REMOTE_IO);
            // _bRioButtonId and _bRioButtonState also feed the four mandown button parameters
            // further down, so editing either table changes the choices offered there too.
            vi.AddP(PType.RIO_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioButtonId, _idRio, 6, _bRioButtonId, 4u, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioButtonState, _idRio, 6, _bRioButtonState, 4u, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_TARGET_RADIO_ID, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pRioTargetRadioId, _idRio, 6, null, 4u, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_TELEMETRY_BITS, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioTelemetryBits, _idRio, 6, _bRioTelemetryBits, 4u, SpriteFeature.REMOTE_IO);
            vi.AddP(PType.RIO_TELEMETRY_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioTelemetryFunction, _idRio, 6, _bRioTelemetryFunction, 4u, SpriteFeature.REMOTE_IO);

            //
            // Events
            //

            vi.AddE(EvtType.PTT, _ePttEvent, 1);
            // Each AddE pairs an EvtType with its label and a number; only PERIODIC, VIO and
            // DISTANCE pass a value other than 1.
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
            vi.AddE(EvtType.SAFE_AREA , _eSafeAreaEvent, 1);
            vi.AddE(EvtType.RSSI_CAPTURE, _eRssiCaptureEvent, 1);

            //
            //
            // Beginning of node-specific configuration parameters.
            //
            //

            vi.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3, SpriteFeature.TELEMATICS);
            // Bundle settings carry only TELEMATICS, while the three quota settings below add
            // FORMS and FORMSLITE.
            vi.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3, SpriteFeature.TELEMATICS);

            vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            vi.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);

            // LF_UN_ACK_COUNT_WINDOW is the one node parameter whose feature mask is a cast
            // integer rather than named flags.
            vi.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3, (SpriteFeature)2);


            //
            // RDF parameters.
            //

            vi.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pBaseAddress_MOTO, 5, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            // BASE_PORT sits with BASE_ADDRESS under the same literal 5 and the same feature mask,
            // so the pair is always registered together.
            vi.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBasePort, 5, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);

            //
            // Waypoint settings.
            //
            vi.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 4, (SpriteFeature)1);
            // All three waypoint calls pass waypointCount in the same argument position. With the
            // value 20 and the rule stated above, the three calls become 20 entries each, 60 in
            // all; changing waypointCount moves all three together.
            vi.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 4, (SpriteFeature)1);
            // WAYPOINT_FLAGS is the only waypoint parameter with a bit table (_bWaypointFlags_2);
            // the circle and hysteresis calls pass null there.
            vi.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 4, (SpriteFeature)1);

            // EVENT_ENABLED, EVENT_REPORT_FORM and EVENT_FLAGS use EvtType.ALL instead of a single
            // event type, unlike the event-specific parameters that follow.
            vi.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO, SpriteFeature.TELEMATICS);
            vi.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO_LOGGING_2, SpriteFeature.TELEMATICS);

            //
            // Event-specific configuration parameters.
            //
            vi.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0, SpriteFeature.TELEMATICS);

            vi.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions, SpriteFeature.TELEMATICS);

            // The speed thresholds (speeding, moving, stopped and turn) are the only Double
            // parameters, and all use UINTVAR_DBLx10; distances and times stay UInt.
            vi.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0, SpriteFeature.TELEMATICS);

            vi.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0, SpriteFeature.TELEMATICS);

            vi.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0, SpriteFeature.TELEMATICS);

            vi.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0, SpriteFeature.TELEMATICS);

            vi.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0, SpriteFeature.TELEMATICS);

            vi.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0, SpriteFeature.TELEMATICS);

            vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0, SpriteFeature.TELEMATICS);

            // VIO_WATCH_BITMASK pairs the _NONIP label with the _GOB bit table and uses U16_U16,
            // while VIO_CONDITIONS above is U8_U8.
            vi.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0, _bVioWatchBitmask_GOB, SpriteFeature.TELEMATICS);

            vi.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0, SpriteFeature.TELEMATICS);

            vi.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions, SpriteFeature.TELEMATICS);

            vi.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0, SpriteFeature.TELEMATICS);

            vi.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0, SpriteFeature.TELEMATICS);

            // RSSI_SUSPEND_TIME uses U16_U16, unlike the other time values in this block, which
            // use UINTVAR_U32.
            vi.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16, EvtType.RSSI_CAPTURE, _pRssiSuspendTime, 0, SpriteFeature.TELEMATICS);
            // The bits for RSSI_EVENT_FLAGS come from _bRssiEventOptions; the label and the table
            // are named differently, so search by the table name when editing its bits.
            vi.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.RSSI_CAPTURE, _pRssiEventFlags, 0, 0, _bRssiEventOptions, SpriteFeature.TELEMATICS);

            vi.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnMinBearing, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0, SpriteFeature.TELEMATICS);

            // AVERAGE_SPEED_INTERVAL, CONFIDENCE_LEVEL and TECH_STOP_TIME_REQUIRED go back to
            // EvtType.NONE, so none of them is tied to one event.
            vi.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0, SpriteFeature.TELEMATICS);
            vi.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0, SpriteFeature.TELEMATICS);


            // Mandown and heartbeat parameters all carry only MANDOWN. The entries from HB_ENABLED
            // onward pass the literal 2 where the mandown entries pass 1.
            vi.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMDEnabled, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pMDFlags, 1, 1, _bMDFlags_rev2, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_ENABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDEnableButtonId, 1, 1, _bRioButtonId, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDEnableButtonState, 1, 1, _bRioButtonState, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_DISABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDDisableButtonId, 1, 1, _bRioButtonId, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDDisableButtonState, 1, 1, _bRioButtonState, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDTiltFlags, 1, 1, _bMDTiltFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDTiltTimeout, 1, SpriteFeature.MANDOWN);
            // MD_TILT_REF is the only XYZ display type here and is stored with U32_U32.
            vi.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, EvtType.NONE, _pMDTiltRef, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovTiltAngle, 1, SpriteFeature.MANDOWN);
            // WD1 and WD2 flags share the _bMDWDFlags table, so one edit to it changes both.
            vi.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD1Flags, 1, 1, _bMDWDFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD1Timeout, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD2Flags, 1, 1, _bMDWDFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD2Timeout, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDLwt, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDBeaconFlags, 1, 1, _bMDBeaconFlags, SpriteFeature.MANDOWN);
            vi.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pHBEnabled, 2, SpriteFeature.MANDOWN);
            // MD_IP_ADDRESS uses the same MototrboId display type and U32_U32 encoding as
            // BASE_ADDRESS and RIO_TARGET_RADIO_ID.
            vi.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pMDIpAddress, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDPort, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pHBInterval, 2, SpriteFeature.MANDOWN);
            vi.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, EvtType.NONE, _pHBReplyTimeout, 2, SpriteFeature.MANDOWN);


            //
            //
            // The following parameters are settable only in a Mandown Config Set.
            //
            //
            vi.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovJerkLength, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovJerkThreshold, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovVibrLength, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovVibrThreshold, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_XY_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKXYThreshold, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_Z_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKZThreshold, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKTimeLimit, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKLatency, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKWindow, 1, SpriteFeature.MANDOWN);
            vi.AddP(PType.MOV_ACC_TOLERANCE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovAccTolerance, 1, SpriteFeature.MANDOWN);
            //
            //
            // The following parameters are developer parameters.
            //
            //
            vi.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, 6);

            vi.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, 6);

            vi.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, 6);

            vi.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, 6);
            vi.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, 6);
            // LMP_PERIODIC_ENABLED is the only CheckBox among the developer parameters.
            vi.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, 6);

            // The MH timing values use UINTVAR_U32, while the PTT-disabled tone and the send retry
            // limit use U8_U8.
            vi.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, 6);
            vi.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, 6);
            vi.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            vi.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, 6);
            vi.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, 6);
            vi.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, 6);
            vi.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, 6);

            vi.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, 6);

            vi.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pSpriteMaxAge, 6);

            // MH_DATA_REQ_FUNCTION is the only developer parameter with a choice table, supplied
            // with the extra arguments 1 and _bMhDataReqFunction.
            vi.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMhDataReqFunction, 6, 1, _bMhDataReqFunction);

            // The caller receives the fully populated object. Nothing is cached here, so each call
            // repeats the whole registration sequence.
            return vi;
        }
    }

}
