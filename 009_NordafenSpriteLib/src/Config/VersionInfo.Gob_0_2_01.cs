/*
 * Get0_2_01_GOB builds one VersionInfo describing a configuration layout and returns it. It
 * registers display groups with AddG, then four form slots, then global, per-application and
 * per-event parameters with AddP, with the event types added by AddE partway through. Each AddP
 * call gives a parameter type, a display type, an encoding, an event scope, a label field and a
 * group number equal to one of the ids given to AddG. Some calls add an instance count, a choice
 * list, flags and a feature bit. Four local feature bits and two local counts are the only state
 * the calls share apart from the static label fields.
 */
using System;

using Nordafen.Common;

using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Being static and private, this factory can only be reached from inside VersionInfo. Each
        /// call starts from a new instance, so calling it twice gives two separate objects with
        /// identical contents.
        /// </summary>
        private static VersionInfo
        Get0_2_01_GOB()
        {
            // Every Add call below changes this one instance, and the method returns it unchanged
            // after the last call.
            VersionInfo vi = new VersionInfo();
            // This count is a UInt32 to match the count argument of AddP. Only the three waypoint
            // parameters further down use it.
            UInt32 waypointCount = 20;
            // Instance count for the repeated RIO parameters.
            UInt32 rioCount = 6;

            // The four feature values are single bits (1, 2, 4, 8), so they can be ORed together.
            // ORing two UInt16 values gives an int in C#, so each use is cast to SpriteFeature.
            // For example, featQueuing | featMandown is 1 | 4 = 5.
            const UInt16 featQueuing = 1;
            const UInt16 featLinkManager = 2;
            const UInt16 featMandown = 4;
            const UInt16 featRio = 8;

            // The numeric ids registered here are the group numbers the later AddP calls pass: 5,
            // 3, 4, 1, 2, 6 and _idRio. No AddP call below passes _idPassthru or _idForms.
            vi.AddG(5, -1, _gServer);
            vi.AddG(3, -1, _gBandwidth);
            // -3 is registered twice with the same literal "Events|" label, and -2 once with its
            // own literal label. No AddP call in this method passes a negative group number.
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

            // It looks like there's going to be a forms handler, so make it 1.2.x
            // compatible from the start...
            vi.AddForm_underTelematics(PType.FORM_MIN, 8, _pForm1);
            // The four form slots, FORM_MIN and FORM2 to FORM4, all pass the same value 8 and
            // differ only in parameter type and label field.
            vi.AddForm_underTelematics(PType.FORM2, 8, _pForm2);
            vi.AddForm_underTelematics(PType.FORM3, 8, _pForm3);
            vi.AddForm_underTelematics(PType.FORM4, 8, _pForm4);

            //
            // Global parameters
            //
            vi.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, 0, _pOptionFlags_3, 0, 1, _bOptionFlags_GOB_2,
                (SpriteFeature)(featQueuing | featMandown));

            // Required per-application parameters need to be explicitly created...
            vi.AddP(PType.RIO_REPLY_TIMEOUT, DType.UInt, EType.UINTVAR_U32, 0, _pRioReplyTimeout, _idRio, (SpriteFeature)featRio);
            // These RIO settings have a single instance. The ones from RIO_ENABLED on also pass
            // rioCount and the FLG_COLLATE flag.
            vi.AddP(PType.RIO_ZONE_CHANNEL, DType.Channel, EType.U32_U32, 0, _pRioZoneChannel, _idRio, (SpriteFeature)featRio);
            // Even with one instance, a Bitmask parameter passes an explicit count of 1 so that
            // its _bRioFlags choice list can follow.
            vi.AddP(PType.RIO_FLAGS, DType.Bitmask, EType.U16_U16, 0, _pRioFlags, _idRio, 1, _bRioFlags, (SpriteFeature)featRio);

            // Each of these RIO parameters is created rioCount (6) times, with the FLG_COLLATE
            // flag (4). The _b lists supply the choices for ComboBox and Bitmask types, and null
            // is passed where the type has no list.
            vi.AddP(PType.RIO_ENABLED, DType.CheckBox, EType.BOOL_BOOL, 0, _pRioEnabled, _idRio, rioCount, null, ParameterDefinition.FLG_COLLATE, (SpriteFeature)featRio);
            // Together, the seven collated RIO parameters give 7 × 6 = 42 entries, all gated by
            // featRio.
            vi.AddP(PType.RIO_DESCRIPTION, DType.String, EType.OPAQUE8, 0, _pRioDescription, _idRio, rioCount, null, ParameterDefinition.FLG_COLLATE, (SpriteFeature)featRio);
            vi.AddP(PType.RIO_BUTTON_ID, DType.ComboBox, EType.U16_U16, 0, _pRioButtonId, _idRio, rioCount, _bRioButtonId, ParameterDefinition.FLG_COLLATE, (SpriteFeature)featRio);
            vi.AddP(PType.RIO_BUTTON_STATE, DType.ComboBox, EType.U8_U8, 0, _pRioButtonState, _idRio, rioCount, _bRioButtonState, ParameterDefinition.FLG_COLLATE, (SpriteFeature)featRio);
            vi.AddP(PType.RIO_TARGET_RADIO_ID, DType.MototrboId, EType.U32_U32, 0, _pRioTargetRadioId, _idRio, rioCount, null, ParameterDefinition.FLG_COLLATE, (SpriteFeature)featRio);
            vi.AddP(PType.RIO_TELEMETRY_BITS, DType.ComboBox, EType.U16_U16, 0, _pRioTelemetryBits, _idRio, rioCount, _bRioTelemetryBits, ParameterDefinition.FLG_COLLATE, (SpriteFeature)featRio);
            vi.AddP(PType.RIO_TELEMETRY_FUNCTION, DType.ComboBox, EType.U8_U8, 0, _pRioTelemetryFunction, _idRio, rioCount, _bRioTelemetryFunction, ParameterDefinition.FLG_COLLATE, (SpriteFeature)featRio);

            //
            // Event-specific parameters
            //
            vi.AddE(EvtType.PTT, _ePttEvent, 1);
            // Each AddE call pairs an event type with its label field and a small count. PERIODIC
            // and VIO pass 4, DISTANCE passes 2, and every other event passes 1.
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

            // Required per-event parameters need to be explicitly created...
            vi.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, 0, _pBundleMaxSize, 3, (SpriteFeature)featQueuing);
            vi.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, 0, _pBundleTimer, 3, (SpriteFeature)featQueuing);
            vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, 0, _pQuotaMaxTransmissions, 3, (SpriteFeature)featQueuing);
            vi.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, 0, _pQuotaTimeInterval, 3, (SpriteFeature)featQueuing);
            vi.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, 0, _pQuotaSuspendTime, 3, (SpriteFeature)featQueuing);
            // This is the only parameter gated by featLinkManager.
            vi.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, 0, _pLFUnAckCountWindow, 3, (SpriteFeature)featLinkManager);

            // Group 5 gets just these two values: an address shown as a MototrboId in U32_U32, and
            // a port in UINTVAR_U32.
            vi.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, 0, _pBaseAddress_MOTO, 5, (SpriteFeature)featQueuing);
            vi.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, 0, _pBasePort, 5, (SpriteFeature)featQueuing);

            // Waypoint parameters are created waypointCount (20) times, with the FLG_COLLATE flag,
            // giving each waypoint its own circle, hysteresis and flags.
            vi.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, 0, _pWaypointCircle, 4, waypointCount, null, ParameterDefinition.FLG_COLLATE, (SpriteFeature)featQueuing);
            vi.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, 0, _pWaypointHysteresis, 4, waypointCount, null, ParameterDefinition.FLG_COLLATE, (SpriteFeature)featQueuing);
            // Only the flags among the three waypoint parameters carry a choice list. The circle
            // and hysteresis pass null.
            vi.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, 0, _pWaypointFlags, 4, waypointCount, _bWaypointFlags_2, ParameterDefinition.FLG_COLLATE, (SpriteFeature)featQueuing);

            // These three pass EvtType.ALL as their event scope instead of a single event type,
            // with group 0.
            vi.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0, (SpriteFeature)featQueuing);
            // For these Bitmask entries the count argument is 0, where the per-application Bitmask
            // and ComboBox calls pass 1.
            vi.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO, (SpriteFeature)featQueuing);
            vi.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO_LOGGING_2, (SpriteFeature)featQueuing);

            // From here on, each parameter is scoped to one event type through its fourth argument
            // and placed in group 0, so it belongs to that event rather than to a group.
            vi.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions, (SpriteFeature)featQueuing);
            // Speed values use DType.Double with the UINTVAR_DBLx10 encoding. Time and distance
            // values use DType.UInt with UINTVAR_U32.
            vi.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0, (SpriteFeature)featQueuing);
            // This watch bitmask shares the VIO scope with VIO_CONDITIONS, so the VIO event has
            // two bitmask parameters, each with its own choice list.
            vi.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask_NONIP, 0, 0, _bVioWatchBitmask_GOB, (SpriteFeature)featQueuing);
            vi.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions, (SpriteFeature)featQueuing);
            vi.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0, (SpriteFeature)featQueuing);
            // Unlike the other suspend times, this one uses the fixed-width U16_U16 encoding
            // rather than the variable-length one.
            vi.AddP(PType.RSSI_SUSPEND_TIME, DType.UInt, EType.U16_U16, EvtType.RSSI_CAPTURE, _pRssiSuspendTime, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.RSSI_EVENT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.RSSI_CAPTURE, _pRssiEventFlags, 0, 0, _bRssiEventOptions, (SpriteFeature)featQueuing);

            // The moving, stopped and turn thresholds each come as a speed paired with a distance
            // or time interval, all scoped to their event.
            vi.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0, (SpriteFeature)featQueuing);

            // These three pass 0 for both event scope and group, the same placement as
            // OPTION_FLAGS, and are gated by featQueuing.
            vi.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, 0, _pAverageSpeedInterval, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, 0, _pConfidenceLevel, 0, (SpriteFeature)featQueuing);
            vi.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, 0, _pTechStopTimeRequired, 0, (SpriteFeature)featQueuing);

            // Required per-application parameters...
            vi.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, 0, _pMDEnabled, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, 0, _pMDFlags, 1, 1, _bMDFlags_rev2, (SpriteFeature)featMandown);
            // The enable and disable button parameters reuse the _bRioButtonId and
            // _bRioButtonState lists already passed for the RIO button settings. A change to those
            // lists therefore affects both groups.
            vi.AddP(PType.MD_ENABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, 0, _pMDEnableButtonId, 1, 1, _bRioButtonId, (SpriteFeature)featMandown);
            vi.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, 0, _pMDEnableButtonState, 1, 1, _bRioButtonState, (SpriteFeature)featMandown);
            vi.AddP(PType.MD_DISABLE_BUTTON_ID, DType.ComboBox, EType.U16_U16, 0, _pMDDisableButtonId, 1, 1, _bRioButtonId, (SpriteFeature)featMandown);
            vi.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.ComboBox, EType.U8_U8, 0, _pMDDisableButtonState, 1, 1, _bRioButtonState, (SpriteFeature)featMandown);
            vi.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, 0, _pMDTiltFlags, 1, 1, _bMDTiltFlags, (SpriteFeature)featMandown);
            vi.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, 0, _pMDTiltTimeout, 1, (SpriteFeature)featMandown);
            // This reference value uses the XYZ display type with U32_U32 encoding and takes the
            // short AddP form, with no choice list.
            vi.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, 0, _pMDTiltRef, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, 0, _pMovTiltAngle, 1, (SpriteFeature)featMandown);
            // The two watchdog flag parameters share the _bMDWDFlags list. Each is followed by its
            // own timeout.
            vi.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, 0, _pMDWD1Flags, 1, 1, _bMDWDFlags, (SpriteFeature)featMandown);
            vi.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, 0, _pMDWD1Timeout, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, 0, _pMDWD2Flags, 1, 1, _bMDWDFlags, (SpriteFeature)featMandown);
            vi.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, 0, _pMDWD2Timeout, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, 0, _pMDLwt, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, 0, _pMDBeaconFlags, 1, 1, _bMDBeaconFlags, (SpriteFeature)featMandown);

            // Group 2 holds the heartbeat and its address and port. These are also gated by
            // featMandown, not by a bit of their own.
            vi.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, 0, _pHBEnabled, 2, (SpriteFeature)featMandown);
            vi.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, 0, _pMDIpAddress, 2, (SpriteFeature)featMandown);
            vi.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, 0, _pMDPort, 2, (SpriteFeature)featMandown);
            vi.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, 0, _pHBInterval, 2, (SpriteFeature)featMandown);
            vi.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, 0, _pHBReplyTimeout, 2, (SpriteFeature)featMandown);

            // These motion thresholds go back to group 1 and featMandown. They use U8_U8 or
            // U16_U16 encodings rather than the variable-length form.
            vi.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, 0, _pMovJerkLength, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, 0, _pMovJerkThreshold, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, 0, _pMovVibrLength, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, 0, _pMovVibrThreshold, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MOV_KK_XY_THRESHOLD, DType.UInt, EType.U8_U8, 0, _pMovKKXYThreshold, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MOV_KK_Z_THRESHOLD, DType.UInt, EType.U8_U8, 0, _pMovKKZThreshold, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, 0, _pMovKKTimeLimit, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, 0, _pMovKKLatency, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, 0, _pMovKKWindow, 1, (SpriteFeature)featMandown);
            vi.AddP(PType.MOV_ACC_TOLERANCE, DType.UInt, EType.U8_U8, 0, _pMovAccTolerance, 1, (SpriteFeature)featMandown);

            // The group 6 parameters pass no SpriteFeature argument, unlike every other AddP call
            // in this method.
            vi.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, 0, _pEventLoopInterval, 6);
            vi.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, 0, _pRssiValidTime, 6);
            vi.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, 0, _pTmpLoopInterval, 6);
            vi.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, 0, _pLmpLoopInterval, 6);
            vi.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, 0, _pLmpMinRequestInterval, 6);
            vi.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, 0, _pLmpPeriodicenabled, 6);
            vi.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, 0, _pMHNotBusyInterval, 6);
            vi.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, 0, _pMHMinStateTimeout, 6);
            vi.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, 0, _pMHMinSendMsgTimeout, 6);
            vi.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, 0, _pMHInterMsgDelay, 6);
            vi.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, 0, _pMHMsgAbortedDelay, 6);
            vi.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, 0, _pMHPttDisabledTone, 6);
            vi.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, 0, _pMHSendRetryLimit, 6);
            vi.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, 0, _pTmpEmgCheckCnt, 6);
            vi.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, 0, _pSpriteMaxAge, 6);
            // This is the only group 6 entry with a choice list, so it takes the longer form with
            // count 1 and _bMhDataReqFunction.
            vi.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, 0, _pMhDataReqFunction, 6, 1, _bMhDataReqFunction);

            // Groups, forms, parameters and events have all been added to vi by this point, and
            // the caller receives the fully populated instance.
            return vi;
        }
    }
}
