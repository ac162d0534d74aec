/*
 * Builds and returns a VersionInfo for the GOB 0.0.12 configuration. It creates a fresh instance
 * and registers groups with AddG, events with AddE and parameters with AddP, all in this one
 * static method. Two local flags, DISABLE_RMP and ENABLE_NMP, decide which blocks run. With their
 * values here (false and true), no events are registered, and only the man-down, heartbeat,
 * movement and technical parameters are added, alongside the MISC and technical groups. Groups are
 * added before the parameters that name their ids.
 */
using System;

using Nordafen;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
	public partial class VersionInfo
	{
		// ----------------------------------------------------------------
		private static VersionInfo Get0_0_12_GOB()
		{
			// The instance is filled in place by the calls below and returned at the end.
			VersionInfo vi = new VersionInfo();

			// Number of waypoints: the multiplicity of the waypoint parameters. It is only read
			// inside the DISABLE_RMP block, so with the current flags it has no effect.
			uint waypointCount = 20;
			// DISABLE_RMP is false, so every block it guards is skipped. That covers the server,
			// bandwidth, waypoint and event groups, every AddE call, and the bandwidth, server,
			// waypoint, event and guarded technical AddP calls. Setting it to true adds those
			// groups first, in the top guarded block, so that they exist before their parameters.
			bool DISABLE_RMP = false;
			// ENABLE_NMP is true, so the man-down and heartbeat groups and their parameters are
			// registered. Turning it off drops both the groups and every parameter filed under
			// _idMandown and _idHeartbeat, because both sit behind this same flag.
			bool ENABLE_NMP = true;

			// ------------------
			// Groups
			// ------------------
			if (DISABLE_RMP)
			{
				// Each AddG call passes an id, -1 and a group text; every group in this method
				// uses -1 as the second argument.
				vi.AddG(_idServer, -1, _gServer);
				vi.AddG(_idBandwidth, -1, _gBandwidth);
				vi.AddG(_idWaypoints, -1, _gWaypoints);

				// The events group uses EVENT_GID and a literal string ending in '|', the same
				// shape as the MISC string below.
				vi.AddG(EVENT_GID, -1, "Events|");
			}
			// Man-down and heartbeat groups must be registered here, before the NMP parameters
			// that refer to _idMandown and _idHeartbeat.
			if (ENABLE_NMP)
			{
				vi.AddG(_idMandown, -1, _gMandown);
				vi.AddG(_idHeartbeat, -1, _gHeartbeat);
			}
			// The MISC group is registered under the special MISC_GID. No parameter in
			// this method names it.
			vi.AddG(MISC_GID, -1, "Miscellaneous|");

			// The technical group is registered unconditionally, because the miscellaneous
			// parameters at the end are always filed under _idTechnical.
			vi.AddG(_idTechnical, -1, _gTechnical);
			// ------------------
			// Event
			// ------------------
			if (DISABLE_RMP)
			{ 
				// The third AddE argument is 1 for most event types; PERIODIC and VIO pass 4 and
				// DISTANCE passes 2.
				vi.AddE(EvtType.PTT, _ePttEvent, 1);
				vi.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
				vi.AddE(EvtType.VIO, _eVioEvent, 4);
				vi.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
				vi.AddE(EvtType.EMERGENCY, _eEmergencyEvent, 1);
				vi.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
				vi.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
				vi.AddE(EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
				vi.AddE(EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
				vi.AddE(EvtType.MOVING, _eMovingEvent, 1);
				vi.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
				vi.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
				vi.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
				vi.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
				vi.AddE(EvtType.TRACKING, _eTrackingEvent, 1);
				vi.AddE(EvtType.TURN, _eTurnEvent, 1);
				vi.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);
			}

			// ------------------
			// Parameters and contexts
			// ------------------
			if (DISABLE_RMP)
			{
				// Bandwidth
				vi.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, _idBandwidth);
				// Every bandwidth parameter is an unsigned value with UINTVAR_U32 encoding and
				// EvtType.NONE, so none is tied to an event.
				vi.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, _idBandwidth);
				vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, _idBandwidth);
				vi.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, _idBandwidth);
				vi.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, _idBandwidth);

				// Server
				vi.AddP(PType.MH_RADIO_CONTROL_MODE, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMHRadioControlDisabled, _idServer);
				// Address parameters use DType.MototrboId and channel parameters use
				// DType.Channel, both with U32_U32 encoding, while the port parameters use
				// UINTVAR_U32.
				vi.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pDataIpAddress_MOTO, _idServer);
				vi.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pDataPort, _idServer);
				vi.AddP(PType.DATA_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pDataChannel_OLD, _idServer);
				vi.AddP(PType.VOICE_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pVoiceIpAddress, _idServer);
				vi.AddP(PType.VOICE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pVoicePort, _idServer);
				vi.AddP(PType.VOICE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pVoiceChannel_OLD, _idServer);

				// Waypoint
				vi.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, _idWaypoints, waypointCount, null);
				// Waypoint flags take the waypoint count and the _bWaypointFlags bit names. The
				// circle and hysteresis entries pass null for their bit names.
				vi.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, _idWaypoints, waypointCount, _bWaypointFlags);
				// The circle, flags and hysteresis entries share the one waypointCount, so
				// changing it changes the multiplicity of all three together.
				vi.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, _idWaypoints, waypointCount, null);

				// Event
				vi.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0);
				// Event-wide parameters use EvtType.ALL and pass 0 where other calls pass a group
				// id. The two bitmask entries pass 0 as the multiplicity and supply their own
				// bit-name tables; the flags table is the _pre0013 variant.
				vi.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO);
				vi.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_GOB_pre0013);

				// Event - specific
				vi.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0);
				// Each event-specific parameter names the single EvtType it belongs to and, like
				// the event-wide ones, passes 0 rather than a registered group id.
				vi.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
				vi.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0);
				vi.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);
				vi.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);
				vi.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0);
				vi.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0);
				vi.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
				vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);
				vi.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask, 0, 0, _bVioWatchBitmask_GOB);

				// Event - automatic reporting
				vi.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
				// PERIODIC_CONDITIONS is the only bitmask in this run; like the other event
				// bitmasks, it passes 0 as the multiplicity along with its own bit names.
				vi.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);
				vi.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0);
				vi.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0);
				vi.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0);
				// Speed parameters (MOVING, STOPPED, TURN and, above, SPEEDING) use DType.Double
				// with UINTVAR_DBLx10. Times and distances use DType.UInt with UINTVAR_U32.
				vi.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0);
				vi.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0);
				vi.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0);
				vi.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0);
				vi.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0);
				vi.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0);
			}

			// Every parameter in this block uses EvtType.NONE and is filed under _idMandown or
			// _idHeartbeat. The movement entries at the end of the block also go under _idMandown,
			// since no separate movement group is registered.
			if (ENABLE_NMP)
			{
				// Mandown
				vi.AddP(PType.MD_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMDEnabled, _idMandown);
				// Man-down bitmask entries pass 1 as the multiplicity together with a bit-name
				// table. MD_FLAGS uses the _rev2 table and U16_U16 encoding, while the tilt,
				// watchdog and beacon flags use U8_U8.
				vi.AddP(PType.MD_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pMDFlags, _idMandown, 1, _bMDFlags_rev2);
				vi.AddP(PType.MD_ENABLE_BUTTON_ID, DType.UInt, EType.U16_U16, EvtType.NONE, _pMDEnableButtonId, _idMandown);
				vi.AddP(PType.MD_ENABLE_BUTTON_STATE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMDEnableButtonState, _idMandown);
				vi.AddP(PType.MD_DISABLE_BUTTON_ID, DType.UInt, EType.U16_U16, EvtType.NONE, _pMDDisableButtonId, _idMandown);
				vi.AddP(PType.MD_DISABLE_BUTTON_STATE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMDDisableButtonState, _idMandown);
				vi.AddP(PType.MD_TILT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDTiltFlags, _idMandown, 1, _bMDTiltFlags);
				vi.AddP(PType.MD_TILT_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDTiltTimeout, _idMandown);
				// MD_TILT_REF is the only DType.XYZ entry in the method and is encoded as U32_U32.
				vi.AddP(PType.MD_TILT_REF, DType.XYZ, EType.U32_U32, EvtType.NONE, _pMDTiltRef, _idMandown);
				vi.AddP(PType.MOV_TILT_ANGLE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovTiltAngle, _idMandown);
				// Both watchdog flag entries share the _bMDWDFlags bit-name table, so a change to
				// that table affects WD1 and WD2 together.
				vi.AddP(PType.MD_WD1_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD1Flags, _idMandown, 1, _bMDWDFlags);
				vi.AddP(PType.MD_WD1_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD1Timeout, _idMandown);
				vi.AddP(PType.MD_WD2_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDWD2Flags, _idMandown, 1, _bMDWDFlags);
				vi.AddP(PType.MD_WD2_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDWD2Timeout, _idMandown);
				vi.AddP(PType.MD_LWT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDLwt, _idMandown);
				vi.AddP(PType.MD_BEACON_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pMDBeaconFlags, _idMandown, 1, _bMDBeaconFlags);

				// Heartbeat
				vi.AddP(PType.HB_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pHBEnabled, _idHeartbeat);
				// The man-down IP address and port are filed under the heartbeat group, not under
				// _idMandown, although their names start with MD.
				vi.AddP(PType.MD_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pMDIpAddress, _idHeartbeat);
				vi.AddP(PType.MD_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMDPort, _idHeartbeat);
				vi.AddP(PType.HB_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pHBInterval, _idHeartbeat);
				// HB_REPLY_TIMEOUT is encoded as U8_U8, unlike HB_INTERVAL and the man-down
				// timeouts, which use UINTVAR_U32.
				vi.AddP(PType.HB_REPLY_TIMEOUT, DType.UInt, EType.U8_U8, EvtType.NONE, _pHBReplyTimeout, _idHeartbeat);

				// MOVEMENT INTELLIGENCE
				vi.AddP(PType.MOV_JERK_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovJerkLength, _idMandown);
				// In this run, the jerk and vibration lengths use U16_U16; the thresholds, time
				// limit, latency and window use U8_U8.
				vi.AddP(PType.MOV_JERK_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovJerkThreshold, _idMandown);
				vi.AddP(PType.MOV_VIBR_LENGTH, DType.UInt, EType.U16_U16, EvtType.NONE, _pMovVibrLength, _idMandown);
				vi.AddP(PType.MOV_VIBR_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovVibrThreshold, _idMandown);
				vi.AddP(PType.MOV_KK_XY_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKXYThreshold, _idMandown);
				vi.AddP(PType.MOV_KK_Z_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKZThreshold, _idMandown);
				vi.AddP(PType.MOV_KK_TIME_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKTimeLimit, _idMandown);
				vi.AddP(PType.MOV_KK_LATENCY, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKLatency, _idMandown);
				vi.AddP(PType.MOV_KK_WINDOW, DType.UInt, EType.U8_U8, EvtType.NONE, _pMovKKWindow, _idMandown);
			}
			// Like the other guarded entries, these technical parameters pass 0 rather than
			// _idTechnical, and they are skipped while DISABLE_RMP is false.
			if (DISABLE_RMP)
			{
				// Technical
				vi.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0);
				vi.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0);
				vi.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0);
			}
			// Misc
			vi.AddP(PType.OPTION_FLAGS, DType.UInt, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags, _idTechnical);
			// These entries, like OPTION_FLAGS just before them, are added however the two flags
			// are set, and all go under _idTechnical. OPTION_FLAGS is shown as DType.UInt but
			// encoded with VALUEMASK_U32.
			vi.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, _idTechnical);
			vi.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, _idTechnical);
			vi.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, _idTechnical);

			vi.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, _idTechnical);
			vi.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, _idTechnical);
			// LMP_PERIODIC_ENABLED is the only checkbox among the entries registered regardless of
			// the flags.
			vi.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, _idTechnical);

			vi.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, _idTechnical);
			vi.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, _idTechnical);
			vi.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, _idTechnical);
			vi.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, _idTechnical);
			vi.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, _idTechnical);
			// The tone and retry-limit entries use U8_U8, and TMP_EMG_CHECK_CNT uses U16_U16,
			// unlike the UINTVAR_U32 timing values above them.
			vi.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, _idTechnical);
			vi.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, _idTechnical);
			vi.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, _idTechnical);
			// By the time the instance is returned, every group id used by an executed AddP call
			// (_idMandown, _idHeartbeat, _idTechnical) has been registered earlier in the method.
			return vi;
		}
	}

}
