/*
 * Builds the parameter layout for one configuration variant by filling a new VersionInfo through
 * three kinds of call: AddG registers display groups, AddE registers programmable event types with
 * a per-type count, and AddP registers the parameters. Each AddP row pairs a parameter ID with an
 * editing type (DType), a program memory encoding (EType), the event type it belongs to and a
 * group ID, and it can also take a multiplicity and a bitmask table. Parameter rows point to
 * groups by the numeric IDs given to AddG and to events by EvtType, so groups and events are
 * declared first and parameters after. Descriptions and bitmask tables are static members of
 * VersionInfo referenced by name.
 */
using System;


using Nordafen.SpriteLib.Protocol;

using Nordafen.Common;
using System.Windows.Forms;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Creates a new VersionInfo each time it runs and fills it only through AddG, AddE and
        /// AddP before returning it. The row order below is the order in which the calls reach the
        /// instance.
        /// </summary>
        private static VersionInfo Get0_1_00_Tait()
        {
            VersionInfo  ver = new VersionInfo();

            // Number of waypoints: the multiplicity of the waypoint parameters. The parity and
            // stop-bit combo boxes pass 1 in the same position, and the event-scoped bitmask rows
            // pass 0.
            UInt32 waypointCount = 20;

            // Add Groups
            //                                              Group  Event
            //                                               ID     ID     Description
            ver.AddG(5,    -1, VersionInfo._gServer);
            // With the row above, the groups go in as 5, 3, 4, -3, -2, 6, so the order of the
            // calls is not numeric order. Every group row passes -1 in the event ID column.
            ver.AddG(3,    -1, VersionInfo._gBandwidth);
            ver.AddG(4,    -1, VersionInfo._gWaypoints);
            // The two negative group IDs are the only groups whose descriptions are string
            // literals rather than shared VersionInfo fields. No AddP row in this method passes -3
            // or -2.
            ver.AddG(-3,   -1, @"Events|");
            ver.AddG(-2,   -1, @"Miscellaneous|");
            // Group 6 carries the _gTechnical description and collects the rows from OPTION_FLAGS
            // to the end of the method.
            ver.AddG(6,    -1, VersionInfo._gTechnical);

            // Add Programmable Events
            //                                          Event Type                    Description             Count
            ver.AddE(EvtType.PERIODIC,                         VersionInfo._ePeriodicEvent,                 4);
            // With the PERIODIC row above, the counts are 4 for PERIODIC and VIO, 2 for DISTANCE
            // and 1 for each of the other twelve types. The fifteen AddE calls therefore add up to
            // 4 + 4 + 2 + 12 = 22.
            ver.AddE(EvtType.VIO,                              VersionInfo._eVioEvent,                 4);
            ver.AddE(EvtType.DISTANCE,                         VersionInfo._eDistanceEvent,             2);
            ver.AddE(EvtType.GPS_FIX,                          VersionInfo._eGpsFixEvent,             1);
            ver.AddE(EvtType.GPS_NO_FIX,                     VersionInfo._eGpsNoFixEvent,             1);
            ver.AddE(EvtType.IGNITION_OFF,                     VersionInfo._eIgnitionOffEvent,             1);
            ver.AddE(EvtType.IGNITION_ON,                      VersionInfo._eIgnitionOnEvent,             1);
            ver.AddE(EvtType.MOVING,                         VersionInfo._eMovingEvent,             1);
            ver.AddE(EvtType.RADIO_OFF,                     VersionInfo._eRadioOffEvent,             1);
            ver.AddE(EvtType.RADIO_ON,                         VersionInfo._eRadioOnEvent,             1);
            ver.AddE(EvtType.SPEEDING,                         VersionInfo._eSpeedingEvent,             1);
            ver.AddE(EvtType.STOPPED,                         VersionInfo._eStoppedEvent,             1);
            ver.AddE(EvtType.TRACKING,                         VersionInfo._eTrackingEvent,             1);
            ver.AddE(EvtType.TURN,                             VersionInfo._eTurnEvent,             1);
            // The WAYPOINT event count of 1 and waypointCount (20) are separate arguments.
            // Changing one does not change the other.
            ver.AddE(EvtType.WAYPOINT,                      VersionInfo._eWaypointEvent,             1);

            //Program Parameters
            //                        Parameter ID,                Desired Type,            Program Memory Format,   Event Type  Description,  Group ID  Desired Multiplicity  Bitmask
            ver.AddP(PType.BUNDLE_MAX_SIZE,                          DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE,    VersionInfo._pBundleMaxSize, 3);
            // With the BUNDLE_MAX_SIZE row above, these five rows form group 3, the _gBandwidth
            // group. Each is a UInt stored as UINTVAR_U32 with EvtType.NONE and uses the
            // six-argument AddP form, so multiplicity and bitmask are left to AddP.
            ver.AddP(PType.BUNDLE_TIMER,                          DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE, VersionInfo._pBundleTimer, 3);
            ver.AddP(PType.QUOTA_MAX_TRANSMISSIONS,                 DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE, VersionInfo._pQuotaMaxTransmissions, 3);
            ver.AddP(PType.QUOTA_TIME_INTERVAL,                 DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE, VersionInfo._pQuotaTimeInterval, 3);
            ver.AddP(PType.QUOTA_SUSPEND_TIME,                     DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE, VersionInfo._pQuotaSuspendTime, 3);
            // This is the only row in group 5, the _gServer group, and the only one with
            // DType.Mpt1327Address. It uses the fixed-width U32_U32 encoding rather than
            // UINTVAR_U32.
            ver.AddP(PType.BASE_ADDRESS,                          DType.Mpt1327Address,             EType.U32_U32, EvtType.NONE, VersionInfo._pBaseAddress_TAIT, 5);
            // The three waypoint rows (circle, flags, hysteresis) share group 4 and the same
            // waypointCount. They should keep matching values so they stay together.
            ver.AddP(PType.WAYPOINT_CIRCLE,                     DType.Circle,                     EType.CIRCLE, EvtType.NONE, VersionInfo._pWaypointCircle, 4, waypointCount, null);
            // The waypoint flags are an 8-bit bitmask (U8_U8) described by _bWaypointFlags, with
            // one entry for each of the waypointCount waypoints.
            ver.AddP(PType.WAYPOINT_FLAGS,                         DType.Bitmask,                     EType.U8_U8, EvtType.NONE, VersionInfo._pWaypointFlags, 4, waypointCount,    _bWaypointFlags);
            ver.AddP(PType.WAYPOINT_HYSTERESIS,                 DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE, VersionInfo._pWaypointHysteresis, 4, waypointCount, null);
            // From here through TURN_TIME_INTERVAL every row passes group 0. EVENT_ENABLED,
            // EVENT_REPORT_FORM and EVENT_FLAGS pass EvtType.ALL. Each of the others names a
            // single event type registered above.
            ver.AddP(PType.EVENT_ENABLED,                         DType.CheckBox,                     EType.BOOL_BOOL, EvtType.ALL, VersionInfo._pEventEnabled, 0);
            // EVENT_REPORT_FORM is the only row encoded as VARBITMASK_U32. It and EVENT_FLAGS take
            // the _HW variants of their bitmask tables.
            ver.AddP(PType.EVENT_REPORT_FORM,                     DType.Bitmask,                     EType.VARBITMASK_U32, EvtType.ALL,VersionInfo._pEventReportForm, 0, 0, _bEventReportForm_HW);
            ver.AddP(PType.EVENT_FLAGS,                         DType.Bitmask,                     EType.U16_U16, EvtType.ALL,    VersionInfo._pEventFlags, 0, 0, _bEventFlags_HW);
            ver.AddP(PType.REQUIRED_DISTANCE,                     DType.UInt,                     EType.UINTVAR_U32, EvtType.DISTANCE,    VersionInfo._pRequiredDistance, 0);
            // VIO has two bitmask rows with different widths: VIO_CONDITIONS is U8_U8 here, and
            // VIO_WATCH_BITMASK further down is U16_U16. Each has its own table.
            ver.AddP(PType.VIO_CONDITIONS,                         DType.Bitmask,                     EType.U8_U8, EvtType.VIO,     VersionInfo._pVioConditions, 0, 0,     _bVioConditions);
            // The four speed thresholds (speeding, moving, stopped and turn) are the only
            // DType.Double rows. Each one pairs that type with UINTVAR_DBLx10.
            ver.AddP(PType.SPEEDING_MIN_SPEED,                  DType.Double,                     EType.UINTVAR_DBLx10, EvtType.SPEEDING,    VersionInfo._pSpeedingMinSpeed, 0);
            ver.AddP(PType.IGNITION_ON_REPORT_DELAY,              DType.UInt,                     EType.UINTVAR_U32, EvtType.IGNITION_ON,    VersionInfo._pIgnitionOnReportDelay, 0);
            ver.AddP(PType.IGNITION_OFF_REPORT_DELAY,              DType.UInt,                     EType.UINTVAR_U32, EvtType.IGNITION_OFF,    VersionInfo._pIgnitionOffReportDelay, 0);
            ver.AddP(PType.RADIO_ON_REPORT_DELAY,                  DType.UInt,                     EType.UINTVAR_U32, EvtType.RADIO_ON,    VersionInfo._pRadioOnReportDelay, 0);
            // Rows for one event need not be next to each other. STOPPED has this time row here,
            // and its speed and distance rows come later, after the MOVING rows.
            ver.AddP(PType.STOPPED_REQUIRED_TIME,                 DType.UInt,                     EType.UINTVAR_U32, EvtType.STOPPED,  VersionInfo._pStoppedRequiredTime, 0);
            ver.AddP(PType.GPS_FIX_TIME_REQUIRED,                DType.UInt,                     EType.UINTVAR_U32, EvtType.GPS_FIX,    VersionInfo._pGpsFixTimeRequired, 0);
            ver.AddP(PType.GPS_NO_FIX_TIME_REQUIRED,             DType.UInt,                     EType.UINTVAR_U32, EvtType.GPS_NO_FIX, VersionInfo._pGpsNoFixTimeRequired, 0);
            ver.AddP(PType.VIO_WATCH_BITMASK,                    DType.Bitmask,                     EType.U16_U16, EvtType.VIO,     VersionInfo._pVioWatchBitmask, 0, 0, _bVioWatchBitmask_HW);
            // PERIODIC, registered with a count of 4, has two rows here: a UInt time interval and
            // a U8_U8 bitmask of conditions described by _bPeriodicConditions.
            ver.AddP(PType.PERIODIC_TIME_INTERVAL,                DType.UInt,                     EType.UINTVAR_U32, EvtType.PERIODIC, VersionInfo._pPeriodicTimeInterval, 0);
            ver.AddP(PType.PERIODIC_CONDITIONS,                    DType.Bitmask,                     EType.U8_U8, EvtType.PERIODIC, VersionInfo._pPeriodicConditions, 0, 0, _bPeriodicConditions);
            ver.AddP(PType.PTT_SUSPEND_TIME,                    DType.UInt,                     EType.UINTVAR_U32, EvtType.PTT,     VersionInfo._pPttSuspendTime, 0);
            // TRACKING has two UInt rows here, interval and length, both stored as UINTVAR_U32.
            ver.AddP(PType.TRACKING_TIME_INTERVAL,              DType.UInt,                     EType.UINTVAR_U32, EvtType.TRACKING,     VersionInfo._pTrackingTimeInterval, 0);
            ver.AddP(PType.TRACKING_LENGTH,                        DType.UInt,                     EType.UINTVAR_U32, EvtType.TRACKING,     VersionInfo._pTrackingLength, 0);
            ver.AddP(PType.MOVING_MIN_SPEED,                    DType.Double,                     EType.UINTVAR_DBLx10, EvtType.MOVING, VersionInfo._pMovingMinSpeed, 0);
            ver.AddP(PType.MOVING_MIN_DISTANCE,                    DType.UInt,                     EType.UINTVAR_U32, EvtType.MOVING, VersionInfo._pMovingMinDistance, 0);
            ver.AddP(PType.STOPPED_MAX_SPEED,                    DType.Double,                     EType.UINTVAR_DBLx10, EvtType.STOPPED, VersionInfo._pStoppedMaxSpeed, 0);
            ver.AddP(PType.STOPPED_MAX_DISTANCE,                DType.UInt,                     EType.UINTVAR_U32, EvtType.STOPPED, VersionInfo._pStoppedMaxDistance, 0);
            ver.AddP(PType.TURN_MIN_SPEED,                         DType.Double,                     EType.UINTVAR_DBLx10, EvtType.TURN, VersionInfo._pTurnMinSpeed, 0);
            ver.AddP(PType.TURN_TIME_INTERVAL,                     DType.UInt,                     EType.UINTVAR_U32, EvtType.TURN, VersionInfo._pTurnTimeInterval, 0);

            // Technical Parameters
            ver.AddP(PType.AVERAGE_SPEED_INTERVAL,                 DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE, VersionInfo._pAverageSpeedInterval, 0);
            ver.AddP(PType.CONFIDENCE_LEVEL,                     DType.UInt,                     EType.U8_U8, EvtType.NONE, VersionInfo._pConfidenceLevel, 0);
            ver.AddP(PType.TECH_STOP_TIME_REQUIRED,            DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE,  VersionInfo._pTechStopTimeRequired, 0);
            // OPTION_FLAGS is entered as a plain UInt with no bitmask table. It is the only row
            // encoded as VALUEMASK_U32.
            ver.AddP(PType.OPTION_FLAGS,                         DType.UInt,                     EType.VALUEMASK_U32, EvtType.NONE,    VersionInfo._pOptionFlags, 6);
            ver.AddP(PType.EVENT_LOOP_INTERVAL,                 DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE,    VersionInfo._pEventLoopInterval, 6);
            ver.AddP(PType.RSSI_VALID_TIME,                     DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE,    VersionInfo._pRssiValidTime, 6);
            ver.AddP(PType.TMP_LOOP_INTERVAL,                     DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE,    VersionInfo._pTmpLoopInterval, 6);
            ver.AddP(PType.LMP_LOOP_INTERVAL,                     DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE,    VersionInfo._pLmpLoopInterval, 6);
            ver.AddP(PType.LMP_MIN_REQUEST_INTERVAL,                 DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE,    VersionInfo._pLmpMinRequestInterval, 6);
            ver.AddP(PType.LMP_PERIODIC_ENABLED,                 DType.CheckBox,                     EType.BOOL_BOOL, EvtType.NONE,    VersionInfo._pLmpPeriodicenabled, 6);
            // The MH rows are all UInt in group 6. The timing rows use UINTVAR_U32, while the tone
            // and retry-limit rows below use the fixed 8-bit U8_U8 encoding.
            ver.AddP(PType.MH_NOT_BUSY_INTERVAL,                 DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE,    VersionInfo._pMHNotBusyInterval, 6);
            ver.AddP(PType.MH_MIN_STATE_TIMEOUT,                 DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE,    VersionInfo._pMHMinStateTimeout, 6);
            ver.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT,             DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE,    VersionInfo._pMHMinSendMsgTimeout, 6);
            ver.AddP(PType.MH_INTER_MSG_DELAY,                     DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE,    VersionInfo._pMHInterMsgDelay, 6);
            ver.AddP(PType.MH_MSG_ABORTED_DELAY,                DType.UInt,                     EType.UINTVAR_U32, EvtType.NONE,    VersionInfo._pMHMsgAbortedDelay, 6);
            ver.AddP(PType.MH_PTT_DISABLED_TONE,                DType.UInt,                     EType.U8_U8, EvtType.NONE,    VersionInfo._pMHPttDisabledTone, 6);
            ver.AddP(PType.MH_SEND_RETRY_LIMIT,                 DType.UInt,                     EType.U8_U8, EvtType.NONE,    VersionInfo._pMHSendRetryLimit, 6);
            ver.AddP(PType.TMP_EMG_CHECK_CNT,                 DType.UInt,                     EType.U16_U16, EvtType.NONE,    VersionInfo._pTmpEmgCheckCnt, 6);
            // The five M27 timer rows, T0 to T4, share U16_U16. The ACKR, N2, N3 and baud index
            // rows that follow use U8_U8.
            ver.AddP(PType.M27_T0,                             DType.UInt,                     EType.U16_U16, EvtType.NONE,       VersionInfo._pM27T0, 6);
            ver.AddP(PType.M27_T1,                             DType.UInt,                     EType.U16_U16, EvtType.NONE,       VersionInfo._pM27T1, 6);
            ver.AddP(PType.M27_T2,                             DType.UInt,                     EType.U16_U16, EvtType.NONE,       VersionInfo._pM27T2, 6);
            ver.AddP(PType.M27_T3,                             DType.UInt,                     EType.U16_U16, EvtType.NONE,       VersionInfo._pM27T3, 6);
            ver.AddP(PType.M27_T4,                             DType.UInt,                     EType.U16_U16, EvtType.NONE,       VersionInfo._pM27T4, 6);
            ver.AddP(PType.M27_ACKR,                         DType.UInt,                     EType.U8_U8, EvtType.NONE,       VersionInfo._pM27AckR, 6);
            ver.AddP(PType.M27_N2,                             DType.UInt,                     EType.U8_U8, EvtType.NONE,       VersionInfo._pM27N2, 6);
            ver.AddP(PType.M27_N3,                             DType.UInt,                     EType.U8_U8, EvtType.NONE,       VersionInfo._pM27N3, 6);
            ver.AddP(PType.M27_BAUD_INDEX,                     DType.UInt,                     EType.U8_U8, EvtType.NONE,       VersionInfo._pM27BaudIndex, 6);
            // The UART0 and UART1 blocks list the same seven parameters in the same order, with
            // matching DType, EType, group and tables. Keep the two blocks in step when one of
            // them changes.
            ver.AddP(PType.UART0_BAUD_RATE,                 DType.UInt,                     EType.U32_U32,     EvtType.NONE,       VersionInfo._pUart0Baudrate, 6);
            ver.AddP(PType.UART0_PACING,                     DType.UInt,                        EType.U16_U16,     EvtType.NONE,       VersionInfo._pUart0Pacing, 6);
            ver.AddP(PType.UART0_FLAGS,                     DType.UInt,                        EType.U16_U16,     EvtType.NONE,       VersionInfo._pUart0Flags, 6);
            ver.AddP(PType.UART0_DATA_LENGTH,                 DType.UInt,                     EType.U8_U8,     EvtType.NONE,       VersionInfo._pUart0DataLength, 6);
            // Parity and stop bits are the only ComboBox rows. Both UARTs pass the same _bParity
            // and _bStopBits fields as their tables.
            ver.AddP(PType.UART0_PARITY,                     DType.ComboBox,                 EType.U8_U8,     EvtType.NONE,       VersionInfo._pUart0Parity, 6, 1, _bParity);
            ver.AddP(PType.UART0_STOP_BITS,                 DType.ComboBox,                     EType.U8_U8,     EvtType.NONE,       VersionInfo._pUart0StopBits, 6, 1, _bStopBits);
            ver.AddP(PType.UART0_CHAR_DELAY,                DType.UInt,                    EType.U8_U8,     EvtType.NONE,       VersionInfo._pUart0CharDelay, 6);
            ver.AddP(PType.UART1_BAUD_RATE,                 DType.UInt,                     EType.U32_U32,     EvtType.NONE,       VersionInfo._pUart1Baudrate, 6);
            ver.AddP(PType.UART1_PACING,                     DType.UInt,                        EType.U16_U16,     EvtType.NONE,       VersionInfo._pUart1Pacing, 6);
            ver.AddP(PType.UART1_FLAGS,                     DType.UInt,                        EType.U16_U16,     EvtType.NONE,       VersionInfo._pUart1Flags, 6);
            ver.AddP(PType.UART1_DATA_LENGTH,                 DType.UInt,                     EType.U8_U8,     EvtType.NONE,       VersionInfo._pUart1DataLength, 6);
            ver.AddP(PType.UART1_PARITY,                     DType.ComboBox,                 EType.U8_U8,     EvtType.NONE,       VersionInfo._pUart1Parity, 6, 1, _bParity);
            ver.AddP(PType.UART1_STOP_BITS,                 DType.ComboBox,                     EType.U8_U8,     EvtType.NONE,       VersionInfo._pUart1StopBits, 6, 1, _bStopBits);
            ver.AddP(PType.UART1_CHAR_DELAY,                DType.UInt,                    EType.U8_U8,     EvtType.NONE,       VersionInfo._pUart1CharDelay, 6);

            // This method does not check the group IDs or event types before returning. It returns
            // whatever the AddG, AddE and AddP calls have built.
            return ver;
        }
    }
}
