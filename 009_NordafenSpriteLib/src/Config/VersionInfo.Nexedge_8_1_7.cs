/*
 * Builds and returns a VersionInfo that lists the groups, event types and parameters for the
 * Nexedge 8_1_7 case. Groups are registered with AddG, then events with AddE, then parameters with
 * AddP. Each parameter row links a PType to a DType, an EType, the event it belongs to, a
 * description and a group number, and some rows also pass a multiplicity and a bitmask or option
 * set. Every AddG, AddE and AddP call goes through the one instance created here, which is the
 * value returned.
 */
using System;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
	public partial class VersionInfo
	{
		static VersionInfo Get8_1_7_Nexedge()
		{
			VersionInfo vi = new VersionInfo();

			// Number of waypoints, passed to the waypoint parameters only; every other entry passes
			// 0 or 1U as its multiplicity, or leaves the argument out.
			const uint waypointCount = 20;

			//Group ID								Group Ordinal		Group Description
			vi.AddG(5, -1, _gServer);
			vi.AddG(3, -1, _gBandwidth);
			vi.AddG(4, -1, _gWaypoints);
			// The two groups with negative IDs take literal descriptions ending in a bar instead
			// of shared _g fields. Like every group here, they pass -1 as the ordinal.
			vi.AddG(-3, -1, "Events|");
			vi.AddG(-2, -1, "Miscellaneous|");
			vi.AddG(6, -1, _gTechnical);

			//Event Type							Event Description	Version
			vi.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
			// The third argument differs by event: PERIODIC and VIO pass 4, DISTANCE passes 2, and
			// all the others pass 1.
			vi.AddE(EvtType.VIO, _eVioEvent, 4);
			vi.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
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

			//Parameter Type						Type			Encoding		Event						Description			Group	ver_mask	BitMask
			vi.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, 3);
			// The six bundle and quota rows pass group 3, UINTVAR_U32 and EvtType.NONE, so none of
			// them is tied to an event.
			vi.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, 3);
			vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3);
			vi.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3);
			vi.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3);
			vi.AddP(PType.LF_UN_ACK_COUNT_WINDOW, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLFUnAckCountWindow, 3);

			// BASE_ADDRESS is the only row in group 5. It uses U32_U32 rather than the UINTVAR_U32
			// of the rows above it.
			vi.AddP(PType.BASE_ADDRESS, DType.UInt, EType.U32_U32, EvtType.NONE, _pBaseAddress_NX, 5);

			// The three waypoint rows are the only ones that pass waypointCount (20) and group 4.
			// The circle and hysteresis rows pass null where a bitmask would go, while the flags
			// row passes _bWaypointFlags.
			vi.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, 4, waypointCount, null);
			vi.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, 4, waypointCount, _bWaypointFlags);
			vi.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, 4, waypointCount, null);

			// These three rows pass EvtType.ALL instead of a single event, and group 0. Of the
			// three, only the two Bitmask rows pass an option set, with 0 as the multiplicity.
			vi.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0);
			vi.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_HW);
			vi.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_HW_LOGGING);

			// From here the rows are tagged with the event they configure and pass group 0.
			// Several events get more than one row, such as STOPPED, MOVING and TRACKING.
			vi.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0);
			vi.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
			// Speed rows pair DType.Double with UINTVAR_DBLx10, as do MOVING_MIN_SPEED,
			// STOPPED_MAX_SPEED and TURN_MIN_SPEED below. Time and distance rows stay UInt with
			// UINTVAR_U32.
			vi.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0);

			vi.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);
			vi.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);
			vi.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0);
			vi.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0);
			vi.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
			vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);

			// VIO gets a second Bitmask row here, encoded U16_U16, unlike the U8_U8 VIO_CONDITIONS
			// row above. Each row has its own option set.
			vi.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask, 0, 0, _bVioWatchBitmask_Antenna);

			vi.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
			vi.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);

			vi.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0);

			vi.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0);
			vi.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0);

			vi.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0);
			vi.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0);
			vi.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0);
			vi.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0);

			vi.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0);
			vi.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0);

			// OPTION_FLAGS is declared as a UInt with VALUEMASK_U32 encoding and passes no bitmask
			// argument, unlike the Bitmask rows.
			vi.AddP(PType.OPTION_FLAGS, DType.UInt, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags, 0);

			vi.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0);
			vi.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0);

			vi.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0);

			// From here on, the rows pass group 6, the group registered with _gTechnical, up to
			// the NXEG timeouts. The last three TMP rows go back to group 0.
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

			// TMP_EMG_CHECK_CNT sits apart from the other TMP rows and uses U16_U16, while
			// TMP_LOOP_INTERVAL above uses UINTVAR_U32.
			vi.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, 6);

			// Baud rate is the only UART0 field encoded U32_U32. Pacing and flags use U16_U16, and
			// the remaining fields use U8_U8.
			vi.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart0Baudrate, 6);
			vi.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Pacing, 6);
			vi.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Flags, 6);
			vi.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0DataLength, 6);
			// Parity and stop bits are ComboBox rows, so they pass 1U as the multiplicity plus an
			// option set. _bParity and _bStopBits are the same fields the UART1 block passes, so
			// editing either set changes both UARTs.
			vi.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0Parity, 6, 1U, _bParity);
			vi.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0StopBits, 6, 1U, _bStopBits);
			vi.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0CharDelay, 6);

			// UART1 repeats the UART0 rows one for one, with the same types, encodings, group and
			// option sets.
			vi.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart1Baudrate, 6);
			vi.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Pacing, 6);
			vi.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Flags, 6);
			vi.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1DataLength, 6);
			vi.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1Parity, 6, 1U, _bParity);
			vi.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1StopBits, 6, 1U, _bStopBits);
			vi.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1CharDelay, 6);

			// The two NXEG response timeouts use U32_U32 and group 6, and neither is tied to an
			// event.
			vi.AddP(PType.NXEG_TMO_RSP1, DType.UInt, EType.U32_U32, EvtType.NONE, _pNxegTmoRsp1, 6);
			vi.AddP(PType.NXEG_TMO_RSP2, DType.UInt, EType.U32_U32, EvtType.NONE, _pNxegTmoRsp2, 6);

			// TMP_OPTION_FLAGS is a ComboBox backed by _bTmpOptionFlagsNexedge but encoded
			// U32_U32. Like the two timeout rows after it, it passes group 0 rather than the group
			// 6 of the earlier TMP rows.
			vi.AddP(PType.TMP_OPTION_FLAGS, DType.ComboBox, EType.U32_U32, EvtType.NONE, _pTmpOptionFlags, 0, 1U, _bTmpOptionFlagsNexedge);
			vi.AddP(PType.TMP_POWER_DOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPowerDownTimeout, 0);
			vi.AddP(PType.TMP_PENDING_SHUTDOWN_TIMEOUT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTmpPendingShutdownTimeout, 0);

			// The caller gets the populated instance. This method does not read back or validate
			// the rows it added.
			return vi;
		}
	}
}
