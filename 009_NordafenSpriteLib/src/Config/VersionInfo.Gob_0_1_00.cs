/*
 * Fills a new VersionInfo with a configuration layout and returns it. It first adds groups with
 * AddG, then adds parameter definitions with AddP and event definitions with AddE. Three local
 * switches decide which blocks run: EVENTS, MANDOWN and RIO_SETTINGS. With their present values,
 * only the groups, the remote I/O parameters and the technical parameters are registered, and no
 * events. Each AddP call gives a PType, a display type, an encoding type, the event type it
 * belongs to, a label field and a group id. Some calls also pass an instance count, a value list
 * and flags.
 */
using System.Collections.Generic;

using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config {

    public partial class VersionInfo { 
        /// <summary>
        /// Builds a fresh VersionInfo on every call and keeps no reference to it, so the caller
        /// owns the result.
        /// </summary>
        private static VersionInfo Get0_1_00_GOB() {
            VersionInfo v = new VersionInfo();
            #region constants
            //group ids
            const int GRP_NONE = 0, GRP_MAN_DOWN = 1, GRP_HEARTBEAT = 2, GRP_BANDWIDTH = 3;
            const int GRP_WAYPOINTS = 4, GRP_SERVER = 5, GRP_TECHNICAL = 6;
            // GRP_ROOT is passed as the parent in every AddG call below, so all groups sit side by
            // side at one level, and no group is registered with id -1 itself. GRP_MISC is
            // registered, but no parameter in this method names it.
            const int GRP_ROOT = -1, GRP_MISC = -2, GRP_EVENTS = -3;
            // Number of RIO entries: the multiplicity of the remote I/O button and telemetry
            // settings. The other remote I/O entries have a single instance.
            uint rioCount = 6;
            //event counts
            const uint periodicVioEventCount = 0x00000004;
            // These hex literals are plain counts: PERIODIC and VIO get 4 instances each, DISTANCE
            // gets 2.
            const uint distanceEventCount = 0x00000002;
            //waypoints
            uint waypointCount = 20;
            //events
            bool EVENTS = false;
            //man down
            bool MANDOWN = false;
            //remote I/O
            bool RIO_SETTINGS = true;
            #endregion
            #region groups
            // Groups are added before any parameter that names them. The third argument is the
            // group label, taken from a shared field or, for Events and Miscellaneous, written as
            // a literal.
            v.AddG(GRP_SERVER, GRP_ROOT, _gServer);
            v.AddG(GRP_BANDWIDTH, GRP_ROOT, _gBandwidth);   
            v.AddG(GRP_WAYPOINTS, GRP_ROOT, _gWaypoints);
            // The Events group exists only when EVENTS is true, matching the AddE block. The
            // Bandwidth and Waypoints groups above are added either way, although every parameter
            // that targets them is inside an EVENTS block.
            if (EVENTS)
            {
                v.AddG(GRP_EVENTS, GRP_ROOT, "Events|");
            }
            // The Man down and Heartbeat groups are added unconditionally, but every parameter
            // aimed at them is behind MANDOWN. With the current value, both groups are registered
            // with no parameters from this method.
            v.AddG(GRP_MAN_DOWN, GRP_ROOT, _gMandown);
            v.AddG(GRP_HEARTBEAT, GRP_ROOT, _gHeartbeat);
            // The remote I/O group uses the shared _idRio field instead of a local constant. Every
            // remote I/O parameter below passes that same field, so the group and its parameters
            // stay matched if the id changes.
            v.AddG(_idRio, GRP_ROOT, _gRio);          
            v.AddG(GRP_MISC, GRP_ROOT, "Miscellaneous|");            
            v.AddG(GRP_TECHNICAL, GRP_ROOT, _gTechnical); 
            #endregion
            #region RIO settings
            // Registers three or four single-instance entries, then seven entries with rioCount
            // instances each. All of them go in the _idRio group with EvtType.NONE, so none is
            // bound to an event.
            if (RIO_SETTINGS) {
                v.AddP(PType.RIO_REPLY_TIMEOUT, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.NONE, _pRioReplyTimeout, _idRio);
                v.AddP(PType.RIO_ZONE_CHANNEL, DType.Channel, EType.U32_U32, 
                    Protocol.EvtType.NONE, _pRioZoneChannel, _idRio);
                // MH_RADIO_CONTROL_MODE is registered here, as a combo box in the remote I/O
                // group, only when EVENTS is false. The EVENTS block registers the same PType as a
                // checkbox in the server group. The two conditions are opposite, so at most one
                // definition of it exists for any switch setting, and exactly one while
                // RIO_SETTINGS is true.
                if (!EVENTS) {
                    v.AddP(PType.MH_RADIO_CONTROL_MODE, DType.ComboBox, EType.BOOL_BOOL, 
                        Protocol.EvtType.NONE, _pMHRadioControlDisabled_forRio, _idRio, 
                        1, _bRioRadioControl);
                }
                // Passing 1 as the count keeps a single instance while letting the _bRioFlags
                // value list follow as the next argument.
                v.AddP(PType.RIO_FLAGS, DType.Bitmask, EType.U16_U16, 
                    Protocol.EvtType.NONE, _pRioFlags, _idRio,
                    1, _bRioFlags);
                // The cast on null picks the AddP overload that takes a Dictionary<uint, string>.
                // A bare null would not tell the compiler which overload is meant. It also lets
                // the flags be passed when there is no value list.
                v.AddP(PType.RIO_ENABLED, DType.CheckBox, EType.BOOL_BOOL, 
                    Protocol.EvtType.NONE, _pRioEnabled,
                    _idRio, rioCount, null, ParameterDefinition.FLG_COLLATE);
                v.AddP(PType.RIO_DESCRIPTION, DType.String, EType.OPAQUE8, 
                    Protocol.EvtType.NONE, _pRioDescription, _idRio, rioCount, null, ParameterDefinition.FLG_COLLATE);
                v.AddP(PType.RIO_BUTTON_ID, DType.ComboBox, EType.U16_U16, 
                    Protocol.EvtType.NONE, _pRioButtonId, _idRio, 
                    rioCount, _bRioButtonId, ParameterDefinition.FLG_COLLATE);
                v.AddP(PType.RIO_BUTTON_STATE, DType.ComboBox, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pRioButtonState, _idRio, 
                    rioCount, _bRioButtonState, ParameterDefinition.FLG_COLLATE);
                v.AddP(PType.RIO_TARGET_RADIO_ID, DType.MototrboId, EType.U32_U32, 
                    Protocol.EvtType.NONE, _pRioTargetRadioId, _idRio, rioCount, null, ParameterDefinition.FLG_COLLATE);
                v.AddP(PType.RIO_TELEMETRY_BITS, DType.ComboBox, EType.U16_U16, 
                    Protocol.EvtType.NONE, _pRioTelemetryBits, _idRio, 
                    rioCount, _bRioTelemetryBits, ParameterDefinition.FLG_COLLATE);
                v.AddP(PType.RIO_TELEMETRY_FUNCTION, DType.ComboBox, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pRioTelemetryFunction, _idRio, 
                    rioCount, _bRioTelemetryFunction, ParameterDefinition.FLG_COLLATE); 
            }
            #endregion
            #region events
            // Each AddE takes the event type, its label field and an instance count. The settings
            // for these events are added later in the EVENTS parameter block, tagged with the same
            // EvtType value and GRP_NONE instead of a real group.
            if (EVENTS) {
                // Most events have a single instance. PERIODIC and VIO use periodicVioEventCount
                // and DISTANCE uses distanceEventCount.
                v.AddE(Protocol.EvtType.PTT, _ePttEvent, 1);               
                v.AddE(Protocol.EvtType.PERIODIC, _ePeriodicEvent, periodicVioEventCount);
                v.AddE(Protocol.EvtType.VIO, _eVioEvent, periodicVioEventCount);
                v.AddE(Protocol.EvtType.DISTANCE, _eDistanceEvent, distanceEventCount);
                v.AddE(Protocol.EvtType.EMERGENCY, _eEmergencyEvent, 1);
                v.AddE(Protocol.EvtType.GPS_FIX, _eGpsFixEvent, 1);
                v.AddE(Protocol.EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
                v.AddE(Protocol.EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
                v.AddE(Protocol.EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
                v.AddE(Protocol.EvtType.MOVING, _eMovingEvent, 1);
                v.AddE(Protocol.EvtType.RADIO_OFF, _eRadioOffEvent, 1);
                v.AddE(Protocol.EvtType.RADIO_ON, _eRadioOnEvent, 1);
                v.AddE(Protocol.EvtType.SPEEDING, _eSpeedingEvent, 1);
                v.AddE(Protocol.EvtType.STOPPED, _eStoppedEvent, 1);    
                v.AddE(Protocol.EvtType.TRACKING, _eTrackingEvent, 1);    
                v.AddE(Protocol.EvtType.TURN, _eTurnEvent, 1);   
                v.AddE(Protocol.EvtType.WAYPOINT, _eWaypointEvent, 1);    
                v.AddE(Protocol.EvtType.CHANNEL_CHANGE, _eChannelChangeEvent, 1);   
            }       
            #endregion
            #region unused settings
            // Everything in this block depends on EVENTS, so with the current value none of the
            // bandwidth, server, waypoint or per-event parameters is registered.
            if (EVENTS) {
                v.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32,
                    Protocol.EvtType.NONE, _pBundleMaxSize, GRP_BANDWIDTH);
                v.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.NONE, _pBundleTimer, GRP_BANDWIDTH);
                v.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32,
                    Protocol.EvtType.NONE, _pQuotaMaxTransmissions, GRP_BANDWIDTH);
                v.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                    Protocol.EvtType.NONE, _pQuotaTimeInterval, GRP_BANDWIDTH);
                v.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.NONE, _pQuotaSuspendTime, GRP_BANDWIDTH);
                v.AddP(PType.MH_RADIO_CONTROL_MODE, DType.CheckBox, EType.BOOL_BOOL, 
                    Protocol.EvtType.NONE, _pMHRadioControlDisabled, GRP_SERVER);
                v.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, 
                    Protocol.EvtType.NONE, _pDataIpAddress_MOTO, GRP_SERVER);
                v.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.NONE, _pDataPort, GRP_SERVER);
                v.AddP(PType.DATA_CHANNEL, DType.Channel, EType.U32_U32, 
                    Protocol.EvtType.NONE, _pDataChannel_OLD, GRP_SERVER);
                v.AddP(PType.VOICE_IP_ADDRESS, DType.MototrboId, EType.U32_U32, 
                    Protocol.EvtType.NONE, _pVoiceIpAddress, GRP_SERVER);
                v.AddP(PType.VOICE_PORT, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.NONE, _pVoicePort, GRP_SERVER);
                v.AddP(PType.VOICE_CHANNEL, DType.Channel, EType.U32_U32, 
                    Protocol.EvtType.NONE, _pVoiceChannel_OLD, GRP_SERVER);
                // Waypoint settings pass waypointCount (20) in the slot that other entries fill
                // with 0, 1 or rioCount.
                v.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, 
                    Protocol.EvtType.NONE, _pWaypointCircle, GRP_WAYPOINTS, waypointCount, null);
                v.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, Protocol.EvtType.NONE, 
                    _pWaypointFlags, GRP_WAYPOINTS, waypointCount, _bWaypointFlags);
                v.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, 
                    _pWaypointHysteresis, GRP_WAYPOINTS, waypointCount, null);                
                // EVENT_ENABLED, EVENT_REPORT_FORM and EVENT_FLAGS pass EvtType.ALL rather than a
                // single event type. The two bitmask entries pass 0 in the count slot to reach the
                // value-list argument, while single-instance flag entries elsewhere pass 1.
                v.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, Protocol.EvtType.ALL, 
                    _pEventEnabled, GRP_NONE);
                v.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, 
                    Protocol.EvtType.ALL, _pEventReportForm, GRP_NONE, 0, _bEventReportForm_MOTO);
                v.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, Protocol.EvtType.ALL, 
                    _pEventFlags, GRP_NONE, 0, _bEventFlags_MOTO);
                // From here, each event-bound parameter names the one event type it configures,
                // for example REQUIRED_DISTANCE with DISTANCE. VIO, PERIODIC, TRACKING, MOVING and
                // TURN get two parameters each, and STOPPED gets three. RADIO_OFF and WAYPOINT,
                // though registered as events above, get none.
                v.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.DISTANCE, _pRequiredDistance, GRP_NONE);
                v.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, 
                    Protocol.EvtType.VIO, _pVioConditions, GRP_NONE, 0, _bVioConditions);
                // The four speed thresholds are the only entries using DType.Double, each with
                // UINTVAR_DBLx10 encoding: SPEEDING_MIN_SPEED, MOVING_MIN_SPEED, STOPPED_MAX_SPEED
                // and TURN_MIN_SPEED.
                v.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, 
                    Protocol.EvtType.SPEEDING, _pSpeedingMinSpeed, GRP_NONE);
                v.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.IGNITION_ON, _pIgnitionOnReportDelay, GRP_NONE);
                v.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, GRP_NONE);
                v.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.RADIO_ON, _pRadioOnReportDelay, GRP_NONE);
                v.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.STOPPED, _pStoppedRequiredTime, GRP_NONE);
                v.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.GPS_FIX, _pGpsFixTimeRequired, GRP_NONE);
                v.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, GRP_NONE);
                v.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, 
                    Protocol.EvtType.VIO, _pVioWatchBitmask, GRP_NONE, 0, _bVioWatchBitmask_GOB);  
                v.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.PERIODIC, _pPeriodicTimeInterval, GRP_NONE);
                v.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, 
                    Protocol.EvtType.PERIODIC, _pPeriodicConditions, GRP_NONE, 0, _bPeriodicConditions);
                v.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.PTT, _pPttSuspendTime, GRP_NONE);
                v.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.TRACKING, _pTrackingTimeInterval, GRP_NONE);
                v.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.TRACKING, _pTrackingLength, GRP_NONE);
                v.AddP(PType.CHANNEL_CHANGE_DELAY, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.CHANNEL_CHANGE, _pChannelChangeDelay, GRP_NONE);                
                v.AddP(PType.EMER_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.EMERGENCY, _pEmerReportDelay, GRP_NONE);                
                v.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, 
                    Protocol.EvtType.MOVING, _pMovingMinSpeed, GRP_NONE);
                v.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.MOVING, _pMovingMinDistance, GRP_NONE);
                v.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, 
                    Protocol.EvtType.STOPPED, _pStoppedMaxSpeed, GRP_NONE);
                v.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.STOPPED, _pStoppedMaxDistance, GRP_NONE);
                v.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, 
                    Protocol.EvtType.TURN, _pTurnMinSpeed, GRP_NONE);
                v.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.TURN, _pTurnTimeInterval, GRP_NONE);
            }
            // Three separate MANDOWN blocks follow: man-down settings, then heartbeat settings in
            // the heartbeat group, then movement thresholds back in the man-down group.
            if (MANDOWN) {
                v.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, 
                    Protocol.EvtType.NONE, _pMDEnabled, GRP_MAN_DOWN);
                // Bitmask entries in this block pass count 1 so they can supply a value list.
                // MD_WD1_FLAGS and MD_WD2_FLAGS below share the same list, _bMDWDFlags.
                v.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, 
                    Protocol.EvtType.NONE, _pMDFlags, GRP_MAN_DOWN, 1, _bMDFlags_rev2);
                v.AddP(PType.MD_ENABLE_BUTTON_ID, DType.UInt, EType.U16_U16, 
                    Protocol.EvtType.NONE, _pMDEnableButtonId, GRP_MAN_DOWN);
                v.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.UInt, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMDEnableButtonState, GRP_MAN_DOWN);
                v.AddP(PType.MD_DISABLE_BUTTON_ID, DType.UInt, EType.U16_U16, 
                    Protocol.EvtType.NONE, _pMDDisableButtonId, GRP_MAN_DOWN);
                v.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.UInt, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMDDisableButtonState, GRP_MAN_DOWN);
                v.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMDTiltFlags, GRP_MAN_DOWN, 1, _bMDTiltFlags);
                v.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.NONE, _pMDTiltTimeout, GRP_MAN_DOWN);
                v.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, 
                    Protocol.EvtType.NONE, _pMDTiltRef, GRP_MAN_DOWN);
                v.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMovTiltAngle, GRP_MAN_DOWN);
                v.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMDWD1Flags, GRP_MAN_DOWN, 1, _bMDWDFlags);
                v.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.NONE, _pMDWD1Timeout, GRP_MAN_DOWN);
                v.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMDWD2Flags, GRP_MAN_DOWN, 1, _bMDWDFlags);
                v.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.NONE, _pMDWD2Timeout, GRP_MAN_DOWN);
                v.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.NONE, _pMDLwt, GRP_MAN_DOWN);
                v.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMDBeaconFlags, GRP_MAN_DOWN, 1, _bMDBeaconFlags);
            }
            // The heartbeat parameters are gated by MANDOWN rather than a switch of their own, so
            // they appear and disappear together with the man-down settings.
            if (MANDOWN) {
                v.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, 
                    Protocol.EvtType.NONE, _pHBEnabled, GRP_HEARTBEAT);
                v.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, 
                    Protocol.EvtType.NONE, _pMDIpAddress, GRP_HEARTBEAT);
                v.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.NONE, _pMDPort, GRP_HEARTBEAT);
                v.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.NONE, _pHBInterval, GRP_HEARTBEAT);
                v.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pHBReplyTimeout, GRP_HEARTBEAT);
            }
            // The movement jerk, vibration and threshold settings all go to GRP_MAN_DOWN. Apart
            // from the two length entries, which use U16_U16, they use U8_U8 encoding.
            if (MANDOWN) {
                v.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, 
                    Protocol.EvtType.NONE, _pMovJerkLength, GRP_MAN_DOWN);
                v.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMovJerkThreshold, GRP_MAN_DOWN);
                v.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, 
                    Protocol.EvtType.NONE, _pMovVibrLength, GRP_MAN_DOWN);
                v.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMovVibrThreshold, GRP_MAN_DOWN);
                v.AddP(PType.MOV_KK_XY_THRESHOLD, DType.UInt, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMovKKXYThreshold, GRP_MAN_DOWN);
                v.AddP(PType.MOV_KK_Z_THRESHOLD, DType.UInt, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMovKKZThreshold, GRP_MAN_DOWN);
                v.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMovKKTimeLimit, GRP_MAN_DOWN);
                v.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMovKKLatency, GRP_MAN_DOWN);
                v.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMovKKWindow, GRP_MAN_DOWN);
                v.AddP(PType.MOV_ACC_TOLERANCE, DType.UInt, EType.U8_U8, 
                    Protocol.EvtType.NONE, _pMovAccTolerance, GRP_MAN_DOWN);
            }    
            // OPTION_FLAGS lives in one block under the combined condition. It is registered once
            // when either EVENTS or MANDOWN is true, never twice, and is absent while both are
            // false.
            if (EVENTS || MANDOWN) {
                v.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, 
                    Protocol.EvtType.NONE, _pOptionFlags_1, GRP_NONE, 1, _bOptionFlags_GOB);
            }            
            // These three entries pass both GRP_NONE and EvtType.NONE, so they are tied neither to
            // a registered group nor to an event.
            if (EVENTS) {
                v.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.NONE, _pAverageSpeedInterval, GRP_NONE);
                v.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8,
                    Protocol.EvtType.NONE, _pConfidenceLevel, GRP_NONE);
                v.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, 
                    Protocol.EvtType.NONE, _pTechStopTimeRequired, GRP_NONE);
            }
            #endregion
            #region technical
            // The technical block has no guard. Its fourteen parameters are registered on every
            // call, all in GRP_TECHNICAL with EvtType.NONE and no count, value list or flags.
            v.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, 
                Protocol.EvtType.NONE, _pEventLoopInterval, GRP_TECHNICAL);
            v.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32,
                Protocol.EvtType.NONE, _pRssiValidTime, GRP_TECHNICAL);
            v.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, 
                Protocol.EvtType.NONE, _pTmpLoopInterval, GRP_TECHNICAL);
            v.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                Protocol.EvtType.NONE, _pLmpLoopInterval, GRP_TECHNICAL);
            v.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                Protocol.EvtType.NONE, _pLmpMinRequestInterval, GRP_TECHNICAL);
            v.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, 
                Protocol.EvtType.NONE, _pLmpPeriodicenabled, GRP_TECHNICAL);
            v.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32,
                 Protocol.EvtType.NONE, _pMHNotBusyInterval, GRP_TECHNICAL);
            v.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, 
                Protocol.EvtType.NONE, _pMHMinStateTimeout, GRP_TECHNICAL);
            v.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32,
                 Protocol.EvtType.NONE, _pMHMinSendMsgTimeout, GRP_TECHNICAL); 
            v.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, 
                Protocol.EvtType.NONE, _pMHInterMsgDelay, GRP_TECHNICAL); 
            v.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, 
                Protocol.EvtType.NONE, _pMHMsgAbortedDelay, GRP_TECHNICAL);
            // Unlike the interval and timeout entries above, which use UINTVAR_U32, these last
            // three use fixed-width encodings: U8_U8 for the first two and U16_U16 for
            // TMP_EMG_CHECK_CNT.
            v.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, 
                Protocol.EvtType.NONE, _pMHPttDisabledTone, GRP_TECHNICAL);
            v.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, 
                Protocol.EvtType.NONE, _pMHSendRetryLimit, GRP_TECHNICAL);
            v.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, 
                Protocol.EvtType.NONE, _pTmpEmgCheckCnt, GRP_TECHNICAL);
            #endregion
            // With the current switches, the result holds 8 groups (everything but Events), 25
            // parameters (11 remote I/O plus 14 technical) and no events.
            return v;
        }

    }
}
