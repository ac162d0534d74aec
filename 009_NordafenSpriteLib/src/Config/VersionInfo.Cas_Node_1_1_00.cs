/*
 * Two static factory methods each build a new VersionInfo table by calling its registration
 * methods in a fixed order: AddG for groups, AddA for alarm entries (Cas only), AddCasP or AddP
 * for parameters, and a single AddWC before returning. GetX_X_XX_Cas builds the Cas table and
 * Get1_1_00_Node builds the Node table. Apart from the new instance, neither method touches any
 * state beyond reading static label, list and id fields of the class. Groups are registered first
 * in both methods, so each group id that a later parameter passes (an _id field or the literal 6)
 * is already in the same instance. Each parameter carries a PType key, a DType for how its value
 * is shown, and an EType that names its encoding.
 */
using System;
using Nordafen.SpriteLib.Protocol;
using Nordafen.SpriteLib.Pds;
namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
       
        /// <summary>
        /// Returns a new instance on every call, so each caller gets its own table and nothing here
        /// caches it.
        /// </summary>
        private static VersionInfo GetX_X_XX_Cas()
        {
            VersionInfo vi = new VersionInfo();
            // Five groups are added. The address and RF groups use their _id fields. Notifications
            // and Miscellaneous get the literal ids -4 and -2 with inline captions. The technical
            // group is added under id 6, the same number later parameters pass to land in it.
            vi.AddG(_idCasAddress, -1, _gCasAddress);
            vi.AddG(-4, -1, "Notifications|");
            vi.AddG(_idCasRf, -1, _gCasRf);
            vi.AddG(-2, -1, "Miscellaneous|");
            vi.AddG(6, -1, _gTechnical);

            // NoGps stands alone. The RSSI and GPS levels each pass the first level of their
            // family as a third argument, so RssiL2 points at RssiL1, and GpsL2 through GpsL4
            // point at GpsL1.
            vi.AddA(CasAlarm.NoGps, _aAlarmNoGps);
            vi.AddA(CasAlarm.RssiL1, _aAlarmRssi, CasAlarm.RssiL1);
            vi.AddA(CasAlarm.RssiL2, _aAlarmRssi, CasAlarm.RssiL1);
            vi.AddA(CasAlarm.GpsL1, _aAlarmGps, CasAlarm.GpsL1);
            vi.AddA(CasAlarm.GpsL2, _aAlarmGps, CasAlarm.GpsL1);
            vi.AddA(CasAlarm.GpsL3, _aAlarmGps, CasAlarm.GpsL1);
            vi.AddA(CasAlarm.GpsL4, _aAlarmGps, CasAlarm.GpsL1);

            // This overload takes a CasAlarm before the label. Entries passing ALL apply across
            // alarms, while the threshold and type entries below name only GpsL1 or RssiL1, the
            // same first levels that the AddA calls above point back to.
            vi.AddCasP(PType.POLYGON_0, DType.CheckBox, EType.BOOL_BOOL, CasAlarm.ALL, _pAhAlarmEnabled);
            // ComboBox and Bitmask entries add a trailing _b option list after the label, while
            // the UInt and CheckBox alarm entries leave it out.
            vi.AddCasP(PType.AD_GPS_ALARM_TYPE, DType.ComboBox, EType.U8_U8, CasAlarm.GpsL1, _pAdGpsAlarmType, _bAdGpsAlarmType);
            vi.AddCasP(PType.AD_GPS_ALARM_THRESHOLD, DType.UInt, EType.U16_U16, CasAlarm.GpsL1, _pAdGpsAlarmThreshold); 
            vi.AddCasP(PType.AD_RSSI_ALARM_THRESHOLD, DType.UInt, EType.U8_U8, CasAlarm.RssiL1, _pAdRssiAlarmThreshold); 
            vi.AddCasP(PType.AH_ALARM_FLAGS, DType.Bitmask, EType.U8_U8, CasAlarm.ALL, _pAhAlarmFlags, _bAhAlarmFlags);
            vi.AddCasP(PType.AH_ALARM_COLOUR, DType.ComboBox, EType.U8_U8, CasAlarm.ALL, _pAhAlarmColour, _bAhAlarmColour);
            vi.AddCasP(PType.AH_ALARM_PATTERN_ID, DType.ComboBox, EType.U8_U8, CasAlarm.ALL, _pAhAlarmPatternId, _bAhAlarmPatternId);
            vi.AddCasP(PType.AH_ALARM_TONE_ID, DType.ComboBox, EType.U8_U8, CasAlarm.ALL, _pAhAlarmToneId, _bAhAlarmToneId);
            vi.AddCasP(PType.AH_ALARM_VOL_OFFSET, DType.ComboBox, EType.U8_U8, CasAlarm.ALL, _pAhAlarmVolOffset, _bAhAlarmVolOffset);
            vi.AddCasP(PType.AH_ALARM_PRECEDENCE, DType.UInt, EType.U8_U8, CasAlarm.ALL, _pAhAlarmPrecedence); 
            vi.AddCasP(PType.AH_ALARM_TIMEOUT, DType.UInt, EType.U8_U8, CasAlarm.ALL, _pAhAlarmTimeout); 

            // Without a CasAlarm argument, this overload takes the label first. The address
            // parameter goes into the _idCasAddress group, and entries with no group argument take
            // whatever the overload supplies when the group is omitted.
            vi.AddCasP(PType.STA_ADDRESS, DType.UInt, EType.U16_U16, _pStaAddress, _idCasAddress); 
            vi.AddCasP(PType.AH_DISPLAY_RELATIVE_TO_NORTH, DType.CheckBox, EType.BOOL_BOOL, _pAhDisplayRelativeToNorth); 
            // Here 0 fills the group slot before the _b list, so these two ComboBox entries pass
            // group 0 explicitly rather than omitting it.
            vi.AddCasP(PType.AH_LED_ROTATIONS, DType.ComboBox, EType.U8_U8, _pAhLedRotations, 0, _bAhLedRotations);
            vi.AddCasP(PType.JHND_PEER_ORDER_MODE, DType.ComboBox, EType.U8_U8, _pJhndPeerOrderMode, 0, _bJhndPeerOrderMode);
            vi.AddCasP(PType.JHND_RECEIVE_DELAY, DType.UInt, EType.U8_U8, _pJhndReceiveDelay); 
            vi.AddCasP(PType.AH_MAX_ALARMS, DType.UInt, EType.U8_U8, _pAhMaxAlarms); 
            vi.AddCasP(PType.AD_USE_ALTITUDE_FOR_DISTANCE, DType.CheckBox, EType.BOOL_BOOL, _pAdUseAltitudeForDistance); 
            vi.AddCasP(PType.AD_GPS_TRUSTED_MAX_AGE, DType.UInt, EType.UINTVAR_U32, _pAdGpsTrustedMaxAge); 
            vi.AddCasP(PType.AD_RSSI_TRUSTED_MAX_AGE, DType.UInt, EType.UINTVAR_U32, _pAdRssiTrustedMaxAge); 
            // The two speed entries are the only Double parameters in this method, and both are
            // paired with EType.UINTVAR_DBLx10. The neighbouring time and age entries stay UInt
            // with UINTVAR_U32.
            vi.AddCasP(PType.STA_ORIENTATION_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, _pStaOrientationMinSpeed); 
            vi.AddCasP(PType.STA_ORIENTATION_SECONDS_REQ, DType.UInt, EType.UINTVAR_U32, _pStaOrientationSecondsReq); 
            vi.AddCasP(PType.STA_MOVING_MIN_SPEED, DType.Double, EType.UINTVAR_DBLx10, _pStaMovingMinSpeed); 
            vi.AddCasP(PType.STA_STOPPED_SECONDS_REQ, DType.UInt, EType.UINTVAR_U32, _pStaStoppedSecondsReq); 
            vi.AddCasP(PType.STA_GPS_MAX_AGE, DType.UInt, EType.UINTVAR_U32, _pStaGpsMaxAge); 
            // Passing 6 puts these three entries into the technical group registered above under
            // the same id.
            vi.AddCasP(PType.PL_LOOP_MILLIS, DType.UInt, EType.UINTVAR_U32, _pPlLoopMillis, 6); 
            vi.AddCasP(PType.AH_DISPLAY_REFRESH_TIMER, DType.UInt, EType.UINTVAR_U32, _pAhDisplayRefreshTimer, 6);
            vi.AddCasP(PType.JHND_RSSI_MORE_RECENT_TIME, DType.UInt, EType.U8_U8, _pJhndRssiMoreRecentTime, 6);
            

            // Everything from here through the SX entries goes into the RF group. Encodings vary
            // per parameter, and RNPH_TEST_MODE is the only U32_U32 entry among them.
            vi.AddCasP(PType.RNPH_TEST_MODE, DType.UInt, EType.U32_U32, _pRnphTestMode, _idCasRf);
            vi.AddCasP(PType.RNPH_SLOT0_START_us, DType.UInt, EType.UINTVAR_U32, _pRnphSlot0StartUs, _idCasRf);
            vi.AddCasP(PType.RNPH_SLOT_TIME_OF_SYNC_ADDRESS, DType.UInt, EType.UINTVAR_U32, _pRnphSlotTimeOfSynchAddress, _idCasRf);
            vi.AddCasP(PType.RNPH_NO_GPS_MAX_AGE, DType.UInt, EType.U16_U16, _pRnphNoGpsMaxAge, _idCasRf);
            vi.AddCasP(PType.RNPH_OLD_GPS_MAX_AGE, DType.UInt, EType.U16_U16, _pRnphOldGpsMaxAge, _idCasRf);
            vi.AddCasP(PType.RNPH_SLOT_GUARD_TX_US, DType.UInt, EType.U16_U16, _pRnphSlotGuardTxUs, _idCasRf);
            vi.AddCasP(PType.RNPH_SLOT_GUARD_RX_US, DType.UInt, EType.U16_U16, _pRnphSlotGuardRxUs, _idCasRf);
            vi.AddCasP(PType.RNPH_INITIAL_SEARCH_OFFSET, DType.UInt, EType.U16_U16, _pRnphInitialSearchOffset, _idCasRf);
            vi.AddCasP(PType.RNPH_SYNCH_WIDTH_US, DType.UInt, EType.UINTVAR_U32, _pRnphSynchWidthUs, _idCasRf);
            vi.AddCasP(PType.RNPH_SYNCH_FIRST_OFFSET_US, DType.UInt, EType.UINTVAR_U32, _pRnphSynchFirstOffsetUs, _idCasRf);
            vi.AddCasP(PType.RNPH_SYNCH_CODE_DELAY, DType.UInt, EType.U16_U16, _pRnphSynchCodeDelay, _idCasRf);
            vi.AddCasP(PType.RNPH_MAX_RXRDY_WAIT_IN_SYNCH, DType.UInt, EType.U16_U16, _pRnphMaxRxrdyWaitInSynch, _idCasRf);
            vi.AddCasP(PType.RNPH_SYNCH_MIN_RSSI, DType.UInt, EType.U8_U8, _pRnphSynchMinRssi, _idCasRf);
            vi.AddCasP(PType.RNPH_SYNCH_TX_SLOTS, DType.UInt, EType.U8_U8, _pRnphSynchTxSlots, _idCasRf);
            vi.AddCasP(PType.RNPH_SYNCH_TX_RAND_MAX, DType.UInt, EType.U8_U8, _pRnphSynchTxRandMax, _idCasRf);
            vi.AddCasP(PType.RNPH_HOP_ROTATE, DType.UInt, EType.U8_U8, _pRnphHopRotate, _idCasRf); 
            vi.AddCasP(PType.RNPH_NUMBER_OF_DATA_SLOTS, DType.UInt, EType.U8_U8, _pRnphNumberOfDataSlots, _idCasRf); 
            vi.AddCasP(PType.RNPH_PROBE_MODE, DType.UInt, EType.U8_U8, _pRnphProbeMode, _idCasRf); 
            vi.AddCasP(PType.RNPH_DEBUG_SYNCH_SLOT_INDEX, DType.UInt, EType.U8_U8, _pRnphDebugSynchSlotIndex, _idCasRf); 
            vi.AddCasP(PType.RNPH_SYNCH_PACKET_SIZE, DType.UInt, EType.U8_U8, _pRnphSynchPacketOffset, _idCasRf); 
            vi.AddCasP(PType.RNPH_OPTION_FLAGS, DType.UInt, EType.U16_U16, _pRnphOptionFlags, _idCasRf); 
            vi.AddCasP(PType.RNPH_MAX_RSSI_LOOP_COUNT, DType.UInt, EType.U16_U16, _pRnphMaxRssiLoopCount, _idCasRf);
            vi.AddCasP(PType.RNPH_MAX_FSYNC_WAIT_IN_SYNCH, DType.UInt, EType.U16_U16, _pRnphMaxFsyncWaitInSynch, _idCasRf);
            vi.AddCasP(PType.RNPH_TIME_OF_FSYNC_IN_SYNC_SLOT, DType.UInt, EType.U16_U16, _pRnphTimeOfFsyncInSynchSlot, _idCasRf); 

            vi.AddCasP(PType.SX_POWER_LEVEL, DType.UInt, EType.U8_U8, _pSxPowerLevel, _idCasRf);
            vi.AddCasP(PType.SX_PREAMBLE_LENGTH, DType.UInt, EType.U16_U16, _pSxPreambleLength, _idCasRf); 
            vi.AddCasP(PType.SX_BIT_RATE, DType.UInt, EType.U16_U16, _pSxBitRate, _idCasRf); 
            vi.AddCasP(PType.SX_FDEV, DType.UInt, EType.U16_U16, _pSxFDev, _idCasRf); 
            vi.AddCasP(PType.SX_RXBW, DType.UInt, EType.U8_U8, _pSxRxbw, _idCasRf); 
            vi.AddCasP(PType.SX_AFCBW, DType.UInt, EType.U8_U8, _pSxAfcbw, _idCasRf);
            
            // These entries use AddP instead of AddCasP and pass EvtType.NONE explicitly. Every
            // one of them sits in group 6.
            vi.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval,6);
            vi.AddP(PType.LMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pLmpLoopInterval, 6);
            vi.AddP(PType.UART0_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart0Baudrate, 6);
            vi.AddP(PType.UART0_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Pacing, 6);
            vi.AddP(PType.UART0_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart0Flags, 6); 
            vi.AddP(PType.UART0_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0DataLength, 6); 
            // For ComboBox entries, AddP takes the group, then a multiplicity of 1, then the _b
            // list. Both UARTs share the same _bParity and _bStopBits lists.
            vi.AddP(PType.UART0_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0Parity, 6, 1, _bParity);
            vi.AddP(PType.UART0_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart0StopBits, 6, 1, _bStopBits);
            vi.AddP(PType.UART0_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart0CharDelay, 6);
            vi.AddP(PType.UART1_BAUD_RATE, DType.UInt, EType.U32_U32, EvtType.NONE, _pUart1Baudrate, 6);
            vi.AddP(PType.UART1_PACING, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Pacing, 6);
            vi.AddP(PType.UART1_FLAGS, DType.UInt, EType.U16_U16, EvtType.NONE, _pUart1Flags, 6);
            vi.AddP(PType.UART1_DATA_LENGTH, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1DataLength, 6);
            vi.AddP(PType.UART1_PARITY, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1Parity, 6, 1, _bParity);
            vi.AddP(PType.UART1_STOP_BITS, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pUart1StopBits, 6, 1, _bStopBits);
            vi.AddP(PType.UART1_CHAR_DELAY, DType.UInt, EType.U8_U8, EvtType.NONE, _pUart1CharDelay, 6);
            
            // Runs after STA_ADDRESS has been registered above, pairing that key with
            // _wcCasAddress; the finished table is then returned.
            vi.AddWC(PType.STA_ADDRESS, _wcCasAddress);
            return vi;
        }



        /// <summary>
        /// Builds the Node table the same way, using only AddP entries and no alarms.
        /// TMP_LOOP_INTERVAL appears here too, with the same label as in the Cas table.
        /// </summary>
        private static VersionInfo Get1_1_00_Node() 
        {
            VersionInfo vi = new VersionInfo();
            // Number of readers: the multiplicity of the three reader parameters below, where the
            // other entries pass 1.
            uint readerCount = 3;


            // Four groups are added. Miscellaneous reuses -2, and the technical group again takes
            // id 6, as in the Cas table.
            vi.AddG(_idNodeService, -1, _gNodeService);
            vi.AddG(_idReaders, -1, _gReaders);
            vi.AddG(-2, -1, "Miscellaneous|");
            vi.AddG(6, -1, _gTechnical);
      
            // BASE_ADDRESS is shown as a MototrboId over a U32_U32 encoding. Unlike the other
            // non-reader entries, it passes null for the list and a trailing 16 after the
            // multiplicity of 1.
            vi.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, EvtType.NONE, _pBaseAddress_NODE, _idNodeService, 1, null, 16);
            vi.AddP(PType.BASE_PORT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pBasePort_NODE, _idNodeService);
            
            // From here down to WDT_HOST_PERIOD, every parameter passes 6 and so lands in the
            // technical group. The two service entries above use _idNodeService instead.
            vi.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pEventLoopInterval, 6);
            vi.AddP(PType.RSSI_VALID_TIME, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pRssiValidTime, 6);
            vi.AddP(PType.TMP_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pTmpLoopInterval, 6);
            
            vi.AddP(PType.MH_NOT_BUSY_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHNotBusyInterval, 6);
            vi.AddP(PType.MH_MIN_STATE_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinStateTimeout, 6);
            vi.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMinSendMsgTimeout, 6);
            vi.AddP(PType.MH_INTER_MSG_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHInterMsgDelay, 6);
            vi.AddP(PType.MH_MSG_ABORTED_DELAY, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pMHMsgAbortedDelay, 6);
            vi.AddP(PType.MH_PTT_DISABLED_TONE, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHPttDisabledTone, 6);
            vi.AddP(PType.MH_SEND_RETRY_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pMHSendRetryLimit, 6);
            
            vi.AddP(PType.TMP_EMG_CHECK_CNT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTmpEmgCheckCnt, 6);
            vi.AddP(PType.SPRITE_MAX_AGE, DType.UInt, EType.UINTVAR_U32, EvtType.NONE, _pSpriteMaxAge, 6);
            // This ComboBox and the Bitmask after it both take their options from a _b list placed
            // after the multiplicity of 1.
            vi.AddP(PType.MH_DATA_REQ_FUNCTION, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pMhDataReqFunction, 6, 1, _bMhDataReqFunction);
            vi.AddP(PType.WDT_FLAGS, DType.Bitmask, EType.U8_U8, EvtType.NONE, _pWdtFlags, 6, 1, _bWdtFlags);
            vi.AddP(PType.WDT_RADIO_CHECK_LIMIT, DType.UInt, EType.U8_U8, EvtType.NONE, _pWdtRadioCheckLimit, 6);
           
            vi.AddP(PType.WDT_RADIO_CHECK_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtRadioCheckPeriod, 6);
            vi.AddP(PType.WDT_PASSTHRU_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtPassthruPeriod, 6);
            vi.AddP(PType.WDT_HOST_PERIOD, DType.UInt, EType.U16_U16, EvtType.NONE, _pWdtHostPeriod, 6);
            
            // TR_CFG_FLAGS sits in the readers group with 1, unlike the three reader entries below
            // that take readerCount.
            vi.AddP(PType.TR_CFG_FLAGS, DType.Bitmask, EType.U16_U16, EvtType.NONE, _pTrCfgFlags, _idReaders, 1, _bTrCfgFlags);
            // Despite its TR prefix, the poll delay is placed in group 6 rather than in the
            // readers group.
            vi.AddP(PType.TR_DELAY_BETWEEN_POLL_MS, DType.UInt, EType.U16_U16, EvtType.NONE, _pTrDelayBetweenPollMs, 6) ;
            // All three entries pass readerCount as the multiplicity and 4 in the trailing slot,
            // so changing readerCount changes all three together. The site filter and RSSI
            // threshold pass null for the list; the gain passes _bTrGain.
            vi.AddP(PType.TR_SITE_FILTER, DType.UInt, EType.U32_U32, EvtType.NONE, _pTrSiteFilter, _idReaders, readerCount, null, 4);
            vi.AddP(PType.TR_RSSI_THRESHOLD, DType.UInt, EType.U8_U8, EvtType.NONE, _pTrRssiThreshold, _idReaders, readerCount, null, 4);
            vi.AddP(PType.TR_GAIN, DType.ComboBox, EType.U8_U8, EvtType.NONE, _pTrGain, _idReaders, readerCount, _bTrGain, 4);
           
            // The TLNC entries are split between two groups. NDCI, the registration threshold,
            // both minimum waits and the free-slot limit go to the service group; the use count
            // limit and both bytes-per-slot entries go to group 6.
            vi.AddP(PType.TLNC_NDCI, DType.UInt, EType.U16_U16, EvtType.NONE, _pTlncNdci, _idNodeService);
            vi.AddP(PType.TLNC_USE_COUNT_LIMIT, DType.UInt, EType.U32_U32, EvtType.NONE, _pTlncUseCountLimit, 6);
            vi.AddP(PType.TLNC_REGISTRATION_THRESHOLD, DType.UInt, EType.U16_U16, EvtType.NONE, _pTlncRegistrationThreshold, _idNodeService);
            vi.AddP(PType.TLNC_BYTES_PER_SLOT, DType.UInt, EType.U16_U16, EvtType.NONE, _pTlncBytesPerSlot, 6);
            vi.AddP(PType.TLNC_EXTRA_BYTES_PER_AD_SLOT, DType.UInt, EType.U8_U8, EvtType.NONE, _pTlncExtraBytesPerAdSlot, 6);
            vi.AddP(PType.TLNC_MIN_WAIT_FOR_REPEAT, DType.UInt, EType.U8_U8, EvtType.NONE, _pTlncMinWaitForRepeat, _idNodeService) ;
            vi.AddP(PType.TLNC_MIN_WAIT_FOR_ALLOCATED, DType.UInt, EType.U8_U8, EvtType.NONE, _pTlncMinWaitForAllocated, _idNodeService);
            vi.AddP(PType.TLNC_MAX_FREE_SLOT_USED, DType.UInt, EType.U8_U8, EvtType.NONE, _pTlncMaxFreeSlotUsed, _idNodeService);
           
            // TLNC_NDCI is the only key passed to AddWC here, matched with _wcNdci after its own
            // AddP registration above. The Cas table does the same for STA_ADDRESS.
            vi.AddWC(PType.TLNC_NDCI, _wcNdci);
            return vi;
        }


    }
}
