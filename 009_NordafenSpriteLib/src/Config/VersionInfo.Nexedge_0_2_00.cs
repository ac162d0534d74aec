/*
 * Builds one VersionInfo description by registering, in a fixed sequence, display groups, event
 * types and then parameter entries, and returns it. Each parameter entry pairs a PType with a
 * DType, an EType, an event scope and a label field from the class's static fields, followed by a
 * number and, for some entries, a multiplicity and an option list. Waypoint entries share one
 * local count, while the event-scoped entries use EvtType.ALL or a single event type. Nothing is
 * stored outside the returned object.
 */
using System;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Each call builds and returns a fresh instance, so two callers never share or mutate the
        /// same description.
        /// </summary>
        static VersionInfo Get0_2_00_Nexedge()
        {
            // All AddG, AddE and AddP calls below go to this one object, which is what the method
            // returns at the end.
            var vi = new VersionInfo();

            // Number of waypoints: the multiplicity every waypoint parameter below passes. The
            // expression evaluates to 20 (16 + 4).
            const uint waypointCount = (uint)( (0<<7) | (0<<6) | (0<<5) | (1<<4) | (0<<3) | (1<<2) | (0<<1) | (0<<0) );
            
            // Four groups take a numbered id and a static field, while the two with negative ids
            // (-3, -2) are given literal names ending in a pipe character instead of a field.
            vi.AddG(5,	-1, _gServer);
	        vi.AddG(3,	-1, _gBandwidth);
	        vi.AddG(4,	-1, _gWaypoints);
	        vi.AddG(-3,	-1, "Events|");
	        vi.AddG(-2,	-1, "Miscellaneous|");
	        vi.AddG(6,	-1, _gTechnical);

            // The third argument is 4 for the periodic and VIO events, 2 for the distance event
            // and 1 for each of the remaining twelve.
            vi.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            vi.AddE(EvtType.VIO, _eVioEvent, 4);
            vi.AddE(EvtType.DISTANCE,	_eDistanceEvent, 2);
	        vi.AddE(EvtType.GPS_FIX,	_eGpsFixEvent, 1);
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

	        // The trailing number here is 3, the same value the bandwidth group was registered
	        // with in AddG above; the five entries passing 3 all use DType.UInt with UINTVAR_U32
	        // and no event scope.
	        vi.AddP(PType.BUNDLE_MAX_SIZE,	DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pBundleMaxSize,        3);
	        vi.AddP(PType.BUNDLE_TIMER,	    DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pBundleTimer,          3);
            vi.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, 3);
            vi.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, 3);
            vi.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, 3);
	        // This is the only entry here with DType.NexedgeId, and it pairs it with the
	        // fixed-width U32_U32 encoding and the number 5, the value the server group was
	        // registered with.
	        vi.AddP(PType.BASE_ADDRESS,		DType.NexedgeId,EType.U32_U32,	EvtType.NONE,	_pBaseAddress_NX,                 5);

            // Waypoint entries take the shared waypoint count and, apart from the flags, no option
            // list (null).
            vi.AddP(PType.WAYPOINT_CIRCLE,	DType.Circle,   EType.CIRCLE,   EvtType.NONE,   _pWaypointCircle,                     4, waypointCount, null);
	        // Of the three waypoint entries only the flags carry an option list, _bWaypointFlags,
	        // matching its DType.Bitmask; circle and hysteresis pass null.
	        vi.AddP(PType.WAYPOINT_FLAGS,   DType.Bitmask,  EType.U8_U8,   EvtType.NONE,    _pWaypointFlags, 4, waypointCount, _bWaypointFlags);
	        vi.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis,                    4, waypointCount, null);
        
        // Manually added event config
	        vi.AddP(PType.EVENT_ENABLED,	DType.CheckBox, EType.BOOL_BOOL,	EvtType.ALL,	_pEventEnabled, 0);
            // Both bitmask entries scoped to ALL pass an explicit multiplicity of (uint)(0) so
            // that their option list can be supplied as the last argument.
            vi.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, (uint)( 0 ), _bEventReportForm_HW);
            vi.AddP(PType.EVENT_FLAGS,      DType.Bitmask,  EType.U16_U16,      EvtType.ALL,  _pEventFlags, 0, (uint)( 0 ), _bEventFlags_HW);
            // Only this entry is tied to the DISTANCE event, which AddE registered above with the
            // value 2.
            vi.AddP(PType.REQUIRED_DISTANCE,DType.UInt,     EType.UINTVAR_U32,  EvtType.DISTANCE,	_pRequiredDistance, 0);
            // Every shifted term here is 0<<n, so the whole expression evaluates to 0, the same
            // value as the (uint)(0) passed two entries above; setting any one term to 1, for
            // example 1<<2, would change it to 4.
            vi.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, (uint)( (0<<7) | (0<<6) | (0<<5) | (0<<4) | (0<<3) | (0<<2) | (0<<1) | (0<<0) ), _bVioConditions);

	        // Each speed entry (speeding, moving, stopped, turn) pairs DType.Double with
	        // UINTVAR_DBLx10, while the delay and time entries use DType.UInt with UINTVAR_U32.
	        vi.AddP(PType.SPEEDING_MIN_SPEED,		DType.Double, EType.UINTVAR_DBLx10,	EvtType.SPEEDING,	_pSpeedingMinSpeed,         0);
	        vi.AddP(PType.IGNITION_ON_REPORT_DELAY,	DType.UInt, EType.UINTVAR_U32,	EvtType.IGNITION_ON,	_pIgnitionOnReportDelay,    0);
	        vi.AddP(PType.IGNITION_OFF_REPORT_DELAY,DType.UInt, EType.UINTVAR_U32,	EvtType.IGNITION_OFF,	_pIgnitionOffReportDelay,   0);
	        vi.AddP(PType.RADIO_ON_REPORT_DELAY,	DType.UInt, EType.UINTVAR_U32,	EvtType.RADIO_ON,	    _pRadioOnReportDelay,       0);
	        vi.AddP(PType.STOPPED_REQUIRED_TIME,	DType.UInt, EType.UINTVAR_U32,	EvtType.STOPPED,	    _pStoppedRequiredTime,      0);
	        vi.AddP(PType.GPS_FIX_TIME_REQUIRED,	DType.UInt, EType.UINTVAR_U32,	EvtType.GPS_FIX,	    _pGpsFixTimeRequired,       0);
	        vi.AddP(PType.GPS_NO_FIX_TIME_REQUIRED,	DType.UInt, EType.UINTVAR_U32,	EvtType.GPS_NO_FIX,	    _pGpsNoFixTimeRequired,     0);

            // Config that is cloned, but event types not so straight forward
            vi.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask, 0, (uint)( (0<<7) | (0<<6) | (0<<5) | (0<<4) | (0<<3) | (0<<2) | (0<<1) | (0<<0) ), _bVioWatchBitmask_HW);

            vi.AddP(PType.PERIODIC_TIME_INTERVAL,   DType.UInt, EType.UINTVAR_U32,	EvtType.PERIODIC,	_pPeriodicTimeInterval,     0);
	        // The same all-zero expression again gives 0 for the periodic conditions bitmask,
	        // which is encoded in a single U8_U8.
	        vi.AddP(PType.PERIODIC_CONDITIONS,		DType.Bitmask, EType.U8_U8,	EvtType.PERIODIC,	_pPeriodicConditions,       0, (uint)( (0<<7) | (0<<6) | (0<<5) | (0<<4) | (0<<3) | (0<<2) | (0<<1) | (0<<0) ), _bPeriodicConditions);
            vi.AddP(PType.PTT_SUSPEND_TIME,         DType.UInt, EType.UINTVAR_U32,	EvtType.PTT,	        _pPttSuspendTime,           0);

            // Both tracking entries are scoped to EvtType.TRACKING and pass no trailing
            // multiplicity or option list.
            vi.AddP(PType.TRACKING_TIME_INTERVAL,   DType.UInt, EType.UINTVAR_U32,	EvtType.TRACKING,	_pTrackingTimeInterval,     0);
            vi.AddP(PType.TRACKING_LENGTH,          DType.UInt, EType.UINTVAR_U32,	EvtType.TRACKING,	_pTrackingLength,           0);
		
	        vi.AddP(PType.MOVING_MIN_SPEED,		DType.Double, EType.UINTVAR_DBLx10,	EvtType.MOVING,		_pMovingMinSpeed,           0);
	        vi.AddP(PType.MOVING_MIN_DISTANCE,		DType.UInt, EType.UINTVAR_U32,	EvtType.MOVING,		_pMovingMinDistance,        0);

	        vi.AddP(PType.STOPPED_MAX_SPEED,		DType.Double, EType.UINTVAR_DBLx10,	EvtType.STOPPED,	_pStoppedMaxSpeed,          0);
	        vi.AddP(PType.STOPPED_MAX_DISTANCE,		DType.UInt, EType.UINTVAR_U32,	EvtType.STOPPED,	_pStoppedMaxDistance,       0);

	        vi.AddP(PType.TURN_MIN_SPEED,			DType.Double, EType.UINTVAR_DBLx10,	EvtType.TURN,		_pTurnMinSpeed,             0);                      
	        vi.AddP(PType.TURN_TIME_INTERVAL,		DType.UInt, EType.UINTVAR_U32,	EvtType.TURN,		_pTurnTimeInterval,         0);   
	        
        // Unchanged
            vi.AddP(PType.AVERAGE_SPEED_INTERVAL,	DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pAverageSpeedInterval,     0);
	        vi.AddP(PType.CONFIDENCE_LEVEL,			DType.UInt, EType.U8_U8,    	EvtType.NONE,	_pConfidenceLevel,          0);
	        vi.AddP(PType.TECH_STOP_TIME_REQUIRED,	DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pTechStopTimeRequired,     0);

	        // From here on entries pass 6, the value of the technical group; this one alone uses
	        // VALUEMASK_U32 rather than a plain integer encoding.
	        vi.AddP(PType.OPTION_FLAGS,	     DType.UInt, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags,    6);
	        vi.AddP(PType.EVENT_LOOP_INTERVAL,	    DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pEventLoopInterval,        6);
	        vi.AddP(PType.RSSI_VALID_TIME,		    DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pRssiValidTime,            6);

	        vi.AddP(PType.TMP_LOOP_INTERVAL,		DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pTmpLoopInterval,          6);
	        vi.AddP(PType.LMP_LOOP_INTERVAL,		DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pLmpLoopInterval,          6);
	        vi.AddP(PType.LMP_MIN_REQUEST_INTERVAL,	DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pLmpMinRequestInterval,    6);
	        vi.AddP(PType.LMP_PERIODIC_ENABLED,		DType.CheckBox, EType.BOOL_BOOL,	EvtType.NONE,	_pLmpPeriodicenabled,       6);

	        // The MH timing entries use the variable-length encoding, while the tone and
	        // retry-limit entries below use the fixed U8_U8.
	        vi.AddP(PType.MH_NOT_BUSY_INTERVAL,		DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pMHNotBusyInterval,        6);
	        vi.AddP(PType.MH_MIN_STATE_TIMEOUT,		DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pMHMinStateTimeout,        6);
	        vi.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT,	DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pMHMinSendMsgTimeout,      6);
	        vi.AddP(PType.MH_INTER_MSG_DELAY,		DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pMHInterMsgDelay,          6);
	        vi.AddP(PType.MH_MSG_ABORTED_DELAY,		DType.UInt, EType.UINTVAR_U32,	EvtType.NONE,	_pMHMsgAbortedDelay,        6);
	        vi.AddP(PType.MH_PTT_DISABLED_TONE,		DType.UInt, EType.U8_U8,    	EvtType.NONE,	_pMHPttDisabledTone,        6);
    	    vi.AddP(PType.MH_SEND_RETRY_LIMIT,		DType.UInt, EType.U8_U8,    	EvtType.NONE,	_pMHSendRetryLimit,         6);

	    	vi.AddP(PType.TMP_EMG_CHECK_CNT,		DType.UInt, EType.U16_U16,  	EvtType.NONE,	_pTmpEmgCheckCnt,           6);

            // The UART0 and UART1 blocks are identical apart from the PType and label field, so a
            // change to one block's encoding or options usually applies to the other as well.
            vi.AddP(PType.UART0_BAUD_RATE,	    DType.UInt, EType.U32_U32,  EvtType.NONE,	_pUart0Baudrate,        6);
            vi.AddP(PType.UART0_PACING,		    DType.UInt, EType.U16_U16,  EvtType.NONE,	_pUart0Pacing,          6);
            vi.AddP(PType.UART0_FLAGS,		    DType.UInt, EType.U16_U16,  EvtType.NONE,	_pUart0Flags,           6);
            vi.AddP(PType.UART0_DATA_LENGTH,	DType.UInt, EType.U8_U8,    EvtType.NONE,	_pUart0DataLength,      6);
            // Parity and stop bits are the only ComboBox entries here; each passes multiplicity 1
            // and an option list, which _bParity and _bStopBits supply to both UARTs.
            vi.AddP(PType.UART0_PARITY,		    DType.ComboBox, EType.U8_U8,    EvtType.NONE,	_pUart0Parity,          6, 1, _bParity) ;
            vi.AddP(PType.UART0_STOP_BITS,		DType.ComboBox, EType.U8_U8,    EvtType.NONE,	_pUart0StopBits,        6, 1, _bStopBits) ;
            vi.AddP(PType.UART0_CHAR_DELAY,	    DType.UInt, EType.U8_U8,    EvtType.NONE,	_pUart0CharDelay,       6);

            vi.AddP(PType.UART1_BAUD_RATE,	    DType.UInt, EType.U32_U32,  EvtType.NONE,	_pUart1Baudrate,        6);
            vi.AddP(PType.UART1_PACING,		    DType.UInt, EType.U16_U16,  EvtType.NONE,	_pUart1Pacing,          6);
            vi.AddP(PType.UART1_FLAGS,		    DType.UInt, EType.U16_U16,  EvtType.NONE,	_pUart1Flags,           6);
            vi.AddP(PType.UART1_DATA_LENGTH,	DType.UInt, EType.U8_U8,    EvtType.NONE,	_pUart1DataLength,      6);
            vi.AddP(PType.UART1_PARITY,		    DType.ComboBox, EType.U8_U8,    EvtType.NONE,	_pUart1Parity,          6, 1, _bParity) ;
            vi.AddP(PType.UART1_STOP_BITS,		DType.ComboBox, EType.U8_U8,    EvtType.NONE,	_pUart1StopBits,        6, 1, _bStopBits) ;
            vi.AddP(PType.UART1_CHAR_DELAY,	    DType.UInt, EType.U8_U8,    EvtType.NONE,	_pUart1CharDelay,       6);

            // Both response timeouts use the fixed-width U32_U32 encoding and the technical group
            // value 6.
            vi.AddP(PType.NXEG_TMO_RSP1,		DType.UInt, EType.U32_U32,  EvtType.NONE,	_pNxegTmoRsp1,          6);
		    vi.AddP(PType.NXEG_TMO_RSP2,		DType.UInt, EType.U32_U32,  EvtType.NONE,	_pNxegTmoRsp2,          6);

            // The caller receives every group, event and parameter in the order they were added
            // above.
            return vi;
        }
    }
}
