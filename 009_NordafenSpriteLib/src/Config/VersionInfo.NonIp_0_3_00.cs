/*
 * Builds a description of device settings by filling one VersionInfo with groups, events and
 * parameters and returning it. Groups are registered first, all under ROOT_GID, then events, then
 * parameters. Each parameter is tied to a protocol type, a display type, an encoding, an event
 * tag, a label and a group, with an optional repeat count and choice list. Nothing is kept between
 * calls, so each call returns a new object.
 */
using System;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        #region Private Methods

        /// <summary>
        /// Takes no input and depends only on enum constants and the class's static label, id and
        /// choice-list fields, so every call builds the same content.
        /// </summary>
        private static VersionInfo Get0_3_00_NonIp()
        {
            // The object starts empty and is changed only by the calls below before it is
            // returned.
            VersionInfo info = new VersionInfo();
            // Number of waypoints. Every waypoint parameter gets this same count, so that circle,
            // flags and hysteresis stay in step entry for entry.
            UInt32 waypointCount = 20;
            // All six groups hang directly under ROOT_GID, so the group tree is one level deep.
            // Events and Miscellaneous take literal labels, while the other four take label
            // fields. The id fields registered here are the same ones that later AddP calls pass
            // as their group, so each group exists before any parameter refers to it.
            info.AddG(_idServer, ROOT_GID, _gServer);
            info.AddG(_idBandwidth, ROOT_GID, _gBandwidth);
            info.AddG(_idWaypoints, ROOT_GID, _gWaypoints);
            info.AddG(EVENT_GID, ROOT_GID, $"Events|");
            info.AddG(MISC_GID, ROOT_GID, $"Miscellaneous|");
            info.AddG(_idTechnical, ROOT_GID, _gTechnical);
            // Each event type is registered once, with a label and a count. The count is 1 for all
            // but three: PERIODIC and VIO get 4, and DISTANCE gets 2. Settings tagged with
            // EvtType.ALL or with a single event type attach to these entries further down.
            info.AddE(EvtType.PTT, _ePttEvent, 1);
            info.AddE(EvtType.PERIODIC, _ePeriodicEvent, 4);
            info.AddE(EvtType.VIO, _eVioEvent, 4);
            info.AddE(EvtType.DISTANCE, _eDistanceEvent, 2);
            info.AddE(EvtType.EMERGENCY, _eEmergencyEvent, 1);
            info.AddE(EvtType.GPS_FIX, _eGpsFixEvent, 1);
            info.AddE(EvtType.GPS_NO_FIX, _eGpsNoFixEvent, 1);
            info.AddE(EvtType.IGNITION_OFF, _eIgnitionOffEvent, 1);
            info.AddE(EvtType.IGNITION_ON, _eIgnitionOnEvent, 1);
            info.AddE(EvtType.MOVING, _eMovingEvent, 1);
            info.AddE(EvtType.RADIO_OFF, _eRadioOffEvent, 1);
            info.AddE(EvtType.RADIO_ON, _eRadioOnEvent, 1);
            info.AddE(EvtType.SPEEDING, _eSpeedingEvent, 1);
            info.AddE(EvtType.STOPPED, _eStoppedEvent, 1);
            info.AddE(EvtType.TRACKING, _eTrackingEvent, 1);
            info.AddE(EvtType.TURN, _eTurnEvent, 1);
            info.AddE(EvtType.WAYPOINT, _eWaypointEvent, 1);
            info.AddE(EvtType.CHANNEL_CHANGE, _eChannelChangeEvent, 1);
            // Parameters without an event tag (EvtType.NONE) are device-wide. Their group
            // argument picks the page they appear on.
            info.AddP(PType.BUNDLE_MAX_SIZE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleMaxSize, MISC_GID);
            // The bundle and quota settings all sit on the MISC_GID group and share the
            // UINTVAR_U32 encoding with DType.UInt.
            info.AddP(PType.BUNDLE_TIMER, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBundleTimer, MISC_GID);
            info.AddP(PType.QUOTA_MAX_TRANSMISSIONS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaMaxTransmissions, MISC_GID);
            info.AddP(PType.QUOTA_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaTimeInterval, MISC_GID);
            info.AddP(PType.QUOTA_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pQuotaSuspendTime, MISC_GID);
            // The server group mixes a check box, two address fields shown as DType.MototrboId and
            // encoded with U32_U32, two ports and two channels.
            info.AddP(PType.MH_RADIO_CONTROL_MODE, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pMHRadioControlDisabled, _idServer);
            info.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pDataIpAddress_MOTO, _idServer);
            info.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pDataPort, _idServer);
            info.AddP(PType.DATA_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pDataChannel_OLD, _idServer);
            info.AddP(PType.VOICE_IP_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pVoiceIpAddress, _idServer);
            info.AddP(PType.VOICE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pVoicePort, _idServer);
            info.AddP(PType.VOICE_CHANNEL, DType.Channel, EType.U32_U32, EvtType.NONE, _pVoiceChannel_OLD, _idServer);

            // Each waypoint setting passes waypointCount (20) as its repeat count. That is the
            // only count above 1 anywhere in this method.
            info.AddP(PType.WAYPOINT_CIRCLE, DType.Circle, EType.CIRCLE, EvtType.NONE, _pWaypointCircle, _idWaypoints, waypointCount);
            // Only the flags carry a choice list after the count. The circle and hysteresis
            // entries stop at the count.
            info.AddP(PType.WAYPOINT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWaypointFlags, _idWaypoints, waypointCount, _bWaypointFlags);
            info.AddP(PType.WAYPOINT_HYSTERESIS, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pWaypointHysteresis, _idWaypoints, waypointCount);

            // EvtType.ALL puts these settings on every event instance. With 0 they appear
            // under the event itself instead of on a group page.
            info.AddP(PType.EVENT_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.ALL, _pEventEnabled, 0);
            // 0 is passed only so that the choice list can follow as the last
            // argument. These parameters are not repeated.
            info.AddP(PType.EVENT_REPORT_FORM, DType.Bitmask, EType.VARBITMASK_U32, EvtType.ALL, _pEventReportForm, 0, 0, _bEventReportForm_MOTO);
            // This entry and EVENT_REPORT_FORM both take choice lists ending in _MOTO but differ
            // in encoding: VARBITMASK_U32 there, U16_U16 here.
            info.AddP(PType.EVENT_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.ALL, _pEventFlags, 0, 0, _bEventFlags_MOTO);
            // From here to the turn settings, each entry names exactly one event type, so it is
            // added only to that event. Its group 0 keeps it under the event, as noted above for
            // EvtType.ALL.
            info.AddP(PType.REQUIRED_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.DISTANCE, _pRequiredDistance, 0);
            info.AddP(PType.VIO_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.VIO, _pVioConditions, 0, 0, _bVioConditions);
            // The speed thresholds are the only DType.Double settings, and each is paired with
            // UINTVAR_DBLx10. The same pair recurs for MOVING, STOPPED and TURN below.
            info.AddP(PType.SPEEDING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.SPEEDING, _pSpeedingMinSpeed, 0);
            info.AddP(PType.IGNITION_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_ON, _pIgnitionOnReportDelay, 0);
            info.AddP(PType.IGNITION_OFF_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.IGNITION_OFF, _pIgnitionOffReportDelay, 0);
            info.AddP(PType.RADIO_ON_REPORT_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.RADIO_ON, _pRadioOnReportDelay, 0);
            // STOPPED ends up with three settings, this one and two further down. The AddP order
            // does not keep each event's settings together.
            info.AddP(PType.STOPPED_REQUIRED_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedRequiredTime, 0);
            info.AddP(PType.GPS_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_FIX, _pGpsFixTimeRequired, 0);
            info.AddP(PType.GPS_NO_FIX_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.GPS_NO_FIX, _pGpsNoFixTimeRequired, 0);
            // VIO has two bitmask settings of different widths: the conditions use U8_U8, and this
            // watch mask uses U16_U16 with its own choice list.
            info.AddP(PType.VIO_WATCH_BITMASK, DType.Bitmask, EType.U16_U16, EvtType.VIO, _pVioWatchBitmask, 0, 0, _bVioWatchBitmask_HW);
            info.AddP(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, _pPeriodicTimeInterval, 0);
            info.AddP(PType.PERIODIC_CONDITIONS, DType.Bitmask, EType.U8_U8, EvtType.PERIODIC, _pPeriodicConditions, 0, 0, _bPeriodicConditions);
            info.AddP(PType.PTT_SUSPEND_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.PTT, _pPttSuspendTime, 0);
            info.AddP(PType.TRACKING_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingTimeInterval, 0);
            info.AddP(PType.TRACKING_LENGTH, DType.UInt, EType.UINTVAR_U32, EvtType.TRACKING, _pTrackingLength, 0);
            info.AddP(PType.MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.MOVING, _pMovingMinSpeed, 0);
            info.AddP(PType.MOVING_MIN_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.MOVING, _pMovingMinDistance, 0);
            info.AddP(PType.STOPPED_MAX_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.STOPPED, _pStoppedMaxSpeed, 0);
            info.AddP(PType.STOPPED_MAX_DISTANCE, DType.UInt, EType.UINTVAR_U32, EvtType.STOPPED, _pStoppedMaxDistance, 0);
            info.AddP(PType.TURN_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, EvtType.TURN, _pTurnMinSpeed, 0);
            info.AddP(PType.TURN_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.TURN, _pTurnTimeInterval, 0);

            // Option flags use a value-mask encoding and the older non-IP choice list. A multiplicity
            // of 1 is given with it, as it is for the other choice settings
            // below.
            info.AddP(PType.OPTION_FLAGS, DType.Bitmask, EType.VALUEMASK_U32, EvtType.NONE, _pOptionFlags_1, 0, 1, _bOptionFlags_NONIP_old);
            // These device-wide settings pass group 0 instead of one of the ids registered above,
            // as OPTION_FLAGS does just before them.
            info.AddP(PType.AVERAGE_SPEED_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pAverageSpeedInterval, 0);
            info.AddP(PType.CONFIDENCE_LEVEL, DType.UInt, EType.U8_U8, EvtType.NONE, _pConfidenceLevel, 0);
            info.AddP(PType.TECH_STOP_TIME_REQUIRED, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTechStopTimeRequired, 0);

            // The technical group holds the loop, MH and UART settings. Their encodings vary
            // between U8_U8, U16_U16, U32_U32 and UINTVAR_U32 from one setting to the next, so
            // each must be matched to the field width it is meant for.
            info.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, _idTechnical);
            info.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, _idTechnical);
            info.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, _idTechnical);
            info.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, _idTechnical);
            info.AddP(PType.LMP_MIN_REQUEST_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpMinRequestInterval, _idTechnical);
            info.AddP(PType.LMP_PERIODIC_ENABLED, DType.CheckBox, EType.BOOL_BOOL, EvtType.NONE, _pLmpPeriodicenabled, _idTechnical);
            info.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, _idTechnical);
            info.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, _idTechnical);
            info.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, _idTechnical);
            info.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, _idTechnical);
            info.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, _idTechnical);
            info.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, _idTechnical);
            info.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, _idTechnical);
            info.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, _idTechnical);
            info.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart0Baudrate, _idTechnical);
            info.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Pacing, _idTechnical);
            info.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Flags, _idTechnical);
            info.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0DataLength, _idTechnical);
            // Parity and stop bits are combo boxes with a count of 1 and the shared _bParity and
            // _bStopBits lists.
            info.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0Parity, _idTechnical, 1, _bParity);
            info.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0StopBits, _idTechnical, 1, _bStopBits);
            info.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0CharDelay, _idTechnical);
            // UART1 repeats the UART0 block setting for setting, with the same display types,
            // encodings and choice lists. The two ports stay symmetric only if both blocks are
            // edited together.
            info.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart1Baudrate, _idTechnical);
            info.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Pacing, _idTechnical);
            info.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Flags, _idTechnical);
            info.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1DataLength, _idTechnical);
            info.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1Parity, _idTechnical, 1, _bParity);
            info.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1StopBits, _idTechnical, 1, _bStopBits);
            info.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1CharDelay, _idTechnical);
            // The PASSTHRU settings close the list on group 0. Only the flags take a choice list,
            // with count 1, while ESC, STX, ETX and the delay are plain numbers.
            info.AddP(PType.PASSTHRU_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pPassthruFlags, 0, 1, _bPassthruFlags);
            info.AddP(PType.PASSTHRU_ESC, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruEsc, 0);
            info.AddP(PType.PASSTHRU_STX, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruStx, 0);
            info.AddP(PType.PASSTHRU_ETX, DType.UInt, EType.U8_U8, EvtType.NONE, _pPassthruEtx, 0);
            info.AddP(PType.PASSTHRU_MAX_CHAR_DELAY, DType.UInt, EType.U32_U32, EvtType.NONE, _pPassthruMaxCharDelay, 0);
            // The instance goes back as built, and nothing here checks that ids or labels are
            // unique.
            return info;
        }

        #endregion

    }    // Class VersionInfo
}    // SpriteLib.Config namespace
