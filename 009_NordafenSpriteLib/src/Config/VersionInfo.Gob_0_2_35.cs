/*
 * Builds the parameter table for one device build as a VersionInfo. Groups come first through
 * AddG. Parameters follow through AddP, AddPolygon and AddForm, and events through AddE. Each AddP
 * call gives a display type, an encoding, a bound event type, a label, a group id and the features
 * that gate it. Some calls also give a count, a choice list and an extra numeric argument.
 * Parameters name their group with the same values handed to AddG, either plain numbers or _id
 * fields, so the two halves of the method have to agree when a group is renumbered.
 */
using System.Collections.Generic;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Returns a new, fully populated VersionInfo on each call. Because the method is static,
        /// every label, choice list and id it reads is a static or constant class-level member,
        /// shared by any other table built the same way.
        /// </summary>
        private static VersionInfo Get0_2_35_GOB()
        {
            // Every Add call below goes to this one local instance, and the instance is the value
            // returned at the end.
            VersionInfo info = new VersionInfo();

            // Multiplicities: how many waypoint entries and how many remote I/O entries the
            // parameters below are created with.
            uint waypointCount = 20;
            uint rioCount = 6;
            // Unlike the two counts above, polygonCount is never passed to AddP as a multiplicity.
            // It only bounds the loop that creates one separate POLYGON_n parameter per polygon.
            uint polygonCount = 20;

            // Groups are registered in the order written here. The first argument is the id that
            // parameters quote later; for example, 3 here pairs with the bundling and quota
            // entries, and _idRio pairs with the remote I/O entries. The -3 "Events|" entry is
            // added twice, once after bandwidth and again after remote I/O, and -2 and -3 carry
            // labels ending in "|".
            info.AddG(5, -1, _gServer);
            info.AddG(3, -1, _gBandwidth);
            info.AddG(-3, -1, "Events|");
            info.AddG(4, -1, _gWaypoints);
            info.AddG(_idPolygons, -1, _gPolygons);
            info.AddG(_idPassthru, -1, _gPassthru);
            info.AddG(1, -1, _gMandown);
            info.AddG(2, -1, _gHeartbeat);
            info.AddG(_idForms, -1, _gForms);
            info.AddG(_idRio, -1, _gRio);
            info.AddG(-3, -1, "Events|");
            info.AddG(-2, -1, "Miscellaneous|");
            info.AddG(6, -1, _gTechnical);

            {
                // The enables bitmask uses VALUEMASK_U32 with a count of 1 and the _bPolyEnables
                // choice list. It sits in the same _idPolygons group as the per-polygon entries
                // created by the loop.
                info.AddP(PType.POLY_ENABLES, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pPolyEnables, _idPolygons, 1, _bPolyEnables, SpriteFeature.TELEMATICS);

                // Registers one parameter per polygon from POLYGON_0 upward. With a count of
                // 20 this needs 20 consecutive PType values, POLYGON_0 + 0 through + 19.
                // Labels count from 1, so i = 0 is shown as "Polygon #1" and i = 19 as "Polygon
                // #20".
                for (int i = 0; i < polygonCount; i++)
                    info.AddPolygon(PType.POLYGON_0 + i, 1, string.Format("|Polygon #{0}||Polygons are made up of a sequence of latitude/longitude points and a Polygon Waypoint event can be generated when the polygon is entered or exited. Polygons can be imported from a Sprite polygon file (.sprpoly) from the \"Tools\" menu.", i + 1));

                // The polygon hysteresis label has the same text as the waypoint hysteresis below,
                // but this one is encoded as U16 and the waypoint one as a variable-length integer.
                info.AddP(PType.POLY_HYSTERESIS, DType.UInt, EType.U16_U16, EvtType.NONE, _pPolyHysteresis, _idPolygons, SpriteFeature.TELEMATICS);
                // The signature is a plain UInt in U32_U32, with no count or choice list, gated
                // like the other polygon entries by TELEMATICS alone.
                info.AddP(PType.POLY_SIGNATURE, DType.UInt, EType.U32_U32, EvtType.NONE, _pPolySignature, _idPolygons, SpriteFeature.TELEMATICS);
            }

            {
                // Every entry in this block is gated by FORMS. Only some of them use the _idForms
                // group, though; the factory flags and navigate entries go to group 6, which AddG
                // registered as the technical group.
                info.AddP(PType.FORM_FORM_ID, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormFormId, _idForms, SpriteFeature.FORMS);
                // The first form slot is FORM_MIN and the next three are FORM2 to FORM4. Each of
                // the four AddForm calls passes the same value, 8, as its second argument.
                info.AddForm(PType.FORM_MIN, 8, _pForm1);
                info.AddForm(PType.FORM2, 8, _pForm2);
                info.AddForm(PType.FORM3, 8, _pForm3);
                info.AddForm(PType.FORM4, 8, _pForm4);

                // User flags are a Bitmask with count 1 and the _bFormFlagsUser4 choice list.
                // Factory flags on the next line are a plain UInt with no choices, even though
                // both use U32_U32.
                info.AddP(PType.FORM_FLAGS_USER, DType.Bitmask, EType.U32_U32, EvtType.NONE, _pFormFlagsUser2, _idForms, 1, _bFormFlagsUser4, SpriteFeature.FORMS);
                info.AddP(PType.FORM_FLAGS_FACTORY, DType.UInt, EType.U32_U32, EvtType.NONE, _pFormFlagsFactory, 6, SpriteFeature.FORMS);
                
                // Navigate id and revision share the U8_U8 encoding and group 6. They take no
                // count or choice argument, so they use the short AddP form.
                info.AddP(PType.FORM_NAVIGATE_ID, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormNavigateId, 6, SpriteFeature.FORMS);
                info.AddP(PType.FORM_NAVIGATE_REV, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormNavigateRev, 6, SpriteFeature.FORMS);

                // The four timing entries mix encodings: alert seconds and the auto-resend limit
                // use U8_U8, while resend and quit seconds use U16_U16. Changing a DType or EType
                // here changes how that one value is written.
                info.AddP(PType.FORM_TO_ALERT_SEC, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormToAlertSec, _idForms, SpriteFeature.FORMS);
                info.AddP(PType.FORM_TO_RESEND_SEC, DType.UInt, EType.U16_U16, EvtType.NONE, _pFormToResendSec, _idForms, SpriteFeature.FORMS);
                info.AddP(PType.FORM_TO_QUIT_SEC, DType.UInt, EType.U16_U16, EvtType.NONE, _pFormToQuitSec, _idForms, SpriteFeature.FORMS);
                info.AddP(PType.FORM_AUTO_RESENT_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pFormAutoResendLimit, _idForms, SpriteFeature.FORMS);
            }

            // Option flags use group 0 and need TELEMATICS, MANDOWN or FORMS.
            info.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_3, 0, 1, _bOptionFlags_GOB_2, SpriteFeature.TELEMATICS | SpriteFeature.MANDOWN | SpriteFeature.FORMS);

            {
                // The reply timeout is the only remote I/O entry with the variable-length
                // UINTVAR_U32 encoding. The zone channel uses DType.Channel over U32_U32.
                info.AddP(PType.RIO_REPLY_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRioReplyTimeout, _idRio, SpriteFeature.REMOTE_IO);
                info.AddP(PType.RIO_ZONE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pRioZoneChannel, _idRio, SpriteFeature.REMOTE_IO);
                // Flags are a single U16 bitmask (count 1). They come before the per-entry
                // parameters, which repeat rioCount times.
                info.AddP(PType.RIO_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pRioFlags, _idRio, 1, _bRioFlags, SpriteFeature.REMOTE_IO);
                // From here on, the remote I/O entries pass bit 4 together with rioCount.
                // Named arguments are used where no choice list comes between them.
                info.AddP(PType.RIO_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pRioEnabled, _idRio, rioCount, null, 4, SpriteFeature.REMOTE_IO);
                info.AddP(PType.RIO_DESCRIPTION, DType.String, EType.OPAQUE8, EvtType.NONE, _pRioDescription, _idRio, rioCount, null, 4, SpriteFeature.REMOTE_IO);
                // _bRioButtonId and _bRioButtonState are reused by the man-down enable and disable
                // button entries further down. Editing these lists changes both places.
                info.AddP(PType.RIO_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioButtonId, _idRio, rioCount, _bRioButtonId, 4, SpriteFeature.REMOTE_IO);
                info.AddP(PType.RIO_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioButtonState, _idRio, rioCount, _bRioButtonState, 4, SpriteFeature.REMOTE_IO);
                // The target radio id uses DType.MototrboId over U32_U32, the same pairing used
                // later for the base address and the man-down IP address.
                info.AddP(PType.RIO_TARGET_RADIO_ID, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pRioTargetRadioId, _idRio, rioCount, null, 4, SpriteFeature.REMOTE_IO);
                info.AddP(PType.RIO_TELEMETRY_BITS, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pRioTelemetryBits, _idRio, rioCount, _bRioTelemetryBits, 4, SpriteFeature.REMOTE_IO);
                info.AddP(PType.RIO_TELEMETRY_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pRioTelemetryFunction, _idRio, rioCount, _bRioTelemetryFunction, 4, SpriteFeature.REMOTE_IO);
            }

            // Events are registered in this order, with a numeric third argument that is 1 for
            // most of them. PERIODIC and VIO pass 4, and DISTANCE passes 2.
            info.AddE(EvtType.PTT, _ePttEvent, 1);
            info.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            info.AddE(EvtType.VIO, _eVioEvent, 4);
            info.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
            info.AddE(EvtType.EMERGENCY, _eEmergencyEvent, 1);
            info.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
            info.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            info.AddE(EvtType.MOVING, _eMovingEvent, 1);
            info.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            info.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
            info.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
            info.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
            info.AddE(EvtType.TRACKING, _eTrackingEvent, 1);
            info.AddE(EvtType.TURN, _eTurnEvent, 1);
            info.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);
            info.AddE(EvtType.POLYGON, _ePolygonEvent, 1);
            info.AddE(EvtType.SAFE_AREA, _eSafeAreaEvent, 1);
            info.AddE(EvtType.RSSI_CAPTURE, _eRssiCaptureEvent, 1);

            {
                // Bundling and quota parameters go in group 3, the bandwidth group. The quota
                // entries need TELEMATICS, FORMS or FORMSLITE, and the unacknowledged-count window
                // needs LOGGING.
                info.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3, SpriteFeature.TELEMATICS);
                // Both bundle entries use UINTVAR_U32 and TELEMATICS only. The quota entries that
                // follow widen the gate to FORMS and FORMSLITE.
                info.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3, SpriteFeature.TELEMATICS);

                info.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
                info.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
                info.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);

                // This is the only entry in the block gated solely by LOGGING. A build without
                // LOGGING but with TELEMATICS still gets the bundle and quota entries, yet not
                // this one.
                info.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3, SpriteFeature.LOGGING);

                // The base address and port go in group 5, the server group, but they are still
                // gated like the quota entries.
                info.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pBaseAddress_MOTO, 5, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
                // The port is a UInt in UINTVAR_U32, while the address beside it is a fixed
                // U32_U32 MototrboId.
                info.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBasePort, 5, SpriteFeature.TELEMATICS | SpriteFeature.FORMS | SpriteFeature.FORMSLITE);
            }

            {
                // Waypoint parameters use group 4 with waypointCount and bit 4.
                info.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null, 4, SpriteFeature.TELEMATICS);
                info.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null, 4, SpriteFeature.TELEMATICS);
                // Flags are per waypoint like the circle and hysteresis. They pass the
                // _bWaypointFlags_2 choice list, where the other two entries pass null, alongside
                // the same waypointCount and 4.
                info.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, 4, SpriteFeature.TELEMATICS);

                // These three entries pass EvtType.ALL, whereas the entries after them each pass a
                // single event type. All of them use group 0 and TELEMATICS.
                info.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0, SpriteFeature.TELEMATICS);
                // The report form and event flags pass 0 in the count position, unlike the bitmask
                // entries of other groups, which pass 1. The report form uses VARBITMASK_U32 and
                // the event flags U16_U16.
                info.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO, SpriteFeature.TELEMATICS);
                info.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO_LOGGING_2, SpriteFeature.TELEMATICS);

                // From here each entry names the one event type it belongs to, so an event can own
                // several entries. TURN, for example, gets a minimum bearing, a minimum speed and
                // a time interval.
                info.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions, SpriteFeature.TELEMATICS);
                // Speed thresholds are DType.Double with UINTVAR_DBLx10. The same pairing is used
                // for the moving minimum speed, the stopped maximum speed and the turn minimum
                // speed.
                info.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0, SpriteFeature.TELEMATICS);
                // IGNITION_ON and IGNITION_OFF are bound here even though neither is among the
                // event types passed to AddE above.
                info.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0, SpriteFeature.TELEMATICS);
                // VIO has two entries, the conditions bitmask in U8_U8 and this watch bitmask in
                // U16_U16, each with its own choice list and a count of 0.
                info.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0, _bVioWatchBitmask_GOB, SpriteFeature.TELEMATICS);
                info.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions, SpriteFeature.TELEMATICS);
                info.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0, SpriteFeature.TELEMATICS);
                // The RSSI suspend time uses U16_U16 rather than the UINTVAR_U32 used by the other
                // suspend and interval times in this block.
                info.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16, EvtType.RSSI_CAPTURE, _pRssiSuspendTime, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.RSSI_CAPTURE, _pRssiEventFlags, 0, 0, _bRssiEventOptions, SpriteFeature.TELEMATICS);
                info.AddP(PType.TURN_MIN_BEARING, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnMinBearing, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0, SpriteFeature.TELEMATICS);
                // The last three entries in group 0 are bound to EvtType.NONE, so they hang off no
                // single event while still needing TELEMATICS.
                info.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0, SpriteFeature.TELEMATICS);
                info.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0, SpriteFeature.TELEMATICS);
            }

            {
                // Group 1, the man-down group, holds every entry up to MD_BEACON_TONE, each gated
                // by MANDOWN.
                info.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMDEnabled, 1, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pMDFlags, 1, 1, _bMDFlags_rev2, SpriteFeature.MANDOWN);
                // The enable and disable button pairs reuse the remote I/O button id and state
                // choice lists, but with count 1 instead of rioCount.
                info.AddP(PType.MD_ENABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDEnableButtonId, 1, 1, _bRioButtonId, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDEnableButtonState, 1, 1, _bRioButtonState, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_DISABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDDisableButtonId, 1, 1, _bRioButtonId, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMDDisableButtonState, 1, 1, _bRioButtonState, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDTiltFlags, 1, 1, _bMDTiltFlags, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDTiltTimeout, 1, SpriteFeature.MANDOWN);
                // The tilt reference uses DType.XYZ over a single U32_U32 value.
                info.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, EvtType.NONE, _pMDTiltRef, 1, SpriteFeature.MANDOWN);
                info.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovTiltAngle, 1, SpriteFeature.MANDOWN);
                // The two watchdogs are built alike: a U8 bitmask sharing the _bMDWDFlags choice
                // list, then a UINTVAR_U32 timeout.
                info.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD1Flags, 1, 1, _bMDWDFlags, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD1Timeout, 1, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD2Flags, 1, 1, _bMDWDFlags, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD2Timeout, 1, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDLwt, 1, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDBeaconFlags, 1, 1, _bMDBeaconFlags, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_LW_TONE, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDLWTone, 1, 1, _bMDLWTone, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_BEACON_TONE, DType.ComboBox, EType.U16_U16, EvtType.NONE, _pMDBeaconTone, 1, 1, _bMDBeaconTone, SpriteFeature.MANDOWN);
            }

            {
                // Heartbeat entries use group 2 yet are gated by MANDOWN, not by a feature of
                // their own.
                info.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pHBEnabled, 2, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pMDIpAddress, 2, SpriteFeature.MANDOWN);
                info.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDPort, 2, SpriteFeature.MANDOWN);
                info.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pHBInterval, 2, SpriteFeature.MANDOWN);
                info.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, EvtType.NONE, _pHBReplyTimeout, 2, SpriteFeature.MANDOWN);
            }

            {
                // Movement tuning entries stay in group 1 under MANDOWN. The two KK thresholds are
                // combo boxes with their own choice lists, and the rest are plain UInts.
                info.AddP(PType.MOV_KK_XY_THRESHOLD, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMovKKXYThreshold, 1, 1, _bMovKKXYThreshold, SpriteFeature.MANDOWN);
                info.AddP(PType.MOV_KK_Z_THRESHOLD, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMovKKZThreshold, 1, 1, _bMovKKZThreshold, SpriteFeature.MANDOWN);
                info.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovJerkLength, 1, SpriteFeature.MANDOWN);
                info.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovJerkThreshold, 1, SpriteFeature.MANDOWN);
                info.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovVibrLength, 1, SpriteFeature.MANDOWN);
                info.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovVibrThreshold, 1, SpriteFeature.MANDOWN);
                info.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKTimeLimit, 1, SpriteFeature.MANDOWN);
                info.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKLatency, 1, SpriteFeature.MANDOWN);
                info.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKWindow, 1, SpriteFeature.MANDOWN);
                info.AddP(PType.MOV_ACC_TOLERANCE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovAccTolerance, 1, SpriteFeature.MANDOWN);
                // From this line on, the entries go to group 6, the technical group. They pass no
                // feature at all, so they use the AddP forms without a feature argument.
                info.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, 6);
                info.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, 6);
                info.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, 6);
                info.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, 6);
                info.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, 6);
                info.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, 6);
                info.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, 6);
                info.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, 6);
                info.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, 6);
                info.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, 6);
                info.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, 6);
                info.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, 6);
                info.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, 6);
                info.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, 6);
                info.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pSpriteMaxAge, 6);
                // This is the only group 6 entry with a count and a choice list, using the
                // overload that takes both but no feature.
                info.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMhDataReqFunction, 6, 1, _bMhDataReqFunction);
            }

            // The caller receives the complete table. Nothing is added to it after this point.
            return info;
        }
    }
}
