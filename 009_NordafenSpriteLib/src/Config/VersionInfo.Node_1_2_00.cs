/*
 * Builds the parameter catalogue that Get1_2_00_Node returns. A fresh VersionInfo first receives
 * its display groups through AddG. It then gets one definition per setting through AddP, each
 * giving the setting type, display type, encoding, event type, label and the id of the group it
 * belongs to. Bitmask and combo-box settings also pass a _b table, and the three reader settings
 * pass a copy count. A final AddWC attaches a write-check callback to one setting.
 */
using System.Windows.Forms;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Group id for the miscellaneous group; it is negative, like the -1 passed as second
        /// argument to every AddG call.
        /// </summary>
        const int    _idMisc = -2;

        /// <summary>
        /// Static, and it builds a new VersionInfo on every call rather than filling an existing
        /// instance.
        /// </summary>
        static VersionInfo Get1_2_00_Node()
        {
            VersionInfo result = new VersionInfo();
            // Number of readers: the multiplicity of the three reader settings below, in the
            // argument where the other settings pass 1.
            uint readerCount = 3;

            // Groups are registered before any parameter, so every group argument used below names
            // one of these four ids.
            result.AddG(_idNodeService, -1, _gNodeService);
            result.AddG(_idReaders, -1, _gReaders);
            result.AddG(_idMisc, -1, "Miscellaneous|");
            // The technical group gets the literal id 6, which is why so many AddP calls below
            // pass 0x6 as their group argument, for example EVENT_LOOP_INTERVAL.
            result.AddG((int)0x06, -1, _gTechnical);

            // The base address passes an explicit count of 1, a null options table and the
            // FLG_DISABLE flag, while the port on the next line relies on the optional arguments
            // instead.
            result.AddP(PType.BASE_ADDRESS, DType.MototrboId, EType.U32_U32, Protocol.EvtType.NONE, _pBaseAddress_NODE, _idNodeService, 1, null, ParameterDefinition.FLG_DISABLE);
            result.AddP(PType.BASE_PORT,    DType.UInt,       EType.UINTVAR_U32, Protocol.EvtType.NONE, _pBasePort_NODE, _idNodeService);

            // Plain unsigned timings use DType.UInt with the UINTVAR_U32 encoding; narrower
            // settings further down switch to U8_U8 or U16_U16.
            result.AddP(PType.EVENT_LOOP_INTERVAL, DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pEventLoopInterval, 0x6);
            result.AddP(PType.RSSI_VALID_TIME,     DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pRssiValidTime, 0x6);
            result.AddP(PType.TMP_LOOP_INTERVAL,   DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pTmpLoopInterval, 0x6);

            result.AddP(PType.MH_NOT_BUSY_INTERVAL,   DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHNotBusyInterval, 0x6);
            result.AddP(PType.MH_MIN_STATE_TIMEOUT,   DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHMinStateTimeout, 0x6);
            result.AddP(PType.MH_MIN_SEND_MSG_TIMEOUT,DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHMinSendMsgTimeout, 0x6);
            result.AddP(PType.MH_INTER_MSG_DELAY,     DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHInterMsgDelay, 0x6);
            result.AddP(PType.MH_MSG_ABORTED_DELAY,   DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pMHMsgAbortedDelay, 0x6);
            result.AddP(PType.MH_PTT_DISABLED_TONE,   DType.UInt, EType.U8_U8,       Protocol.EvtType.NONE, _pMHPttDisabledTone, 0x6);
            result.AddP(PType.MH_SEND_RETRY_LIMIT,    DType.UInt, EType.U8_U8,       Protocol.EvtType.NONE, _pMHSendRetryLimit, 0x6);
            result.AddP(PType.TMP_EMG_CHECK_CNT,      DType.UInt, EType.U16_U16,     Protocol.EvtType.NONE, _pTmpEmgCheckCnt, 0x6);
            result.AddP(PType.SPRITE_MAX_AGE,         DType.UInt, EType.UINTVAR_U32, Protocol.EvtType.NONE, _pSpriteMaxAge, 0x6);
            // A combo-box setting passes count 1 and its _b table as the options argument, where
            // UInt settings pass null or omit it.
            result.AddP(PType.MH_DATA_REQ_FUNCTION,   DType.ComboBox, EType.U8_U8,  Protocol.EvtType.NONE, _pMhDataReqFunction, 0x6, 1, _bMhDataReqFunction);

            // Bitmask settings follow the same pattern as combo boxes: count 1 plus their _b
            // table.
            result.AddP(PType.WDT_FLAGS, DType.Bitmask, EType.U8_U8,   Protocol.EvtType.NONE, _pWdtFlags, 0x6, 1, _bWdtFlags);
            result.AddP(PType.WDT_RADIO_CHECK_LIMIT, DType.UInt, EType.U8_U8,   Protocol.EvtType.NONE, _pWdtRadioCheckLimit, 0x6);
            result.AddP(PType.WDT_RADIO_CHECK_PERIOD, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pWdtRadioCheckPeriod, 0x6);
            result.AddP(PType.WDT_PASSTHRU_PERIOD, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pWdtPassthruPeriod, 0x6);
            result.AddP(PType.WDT_HOST_PERIOD, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pWdtHostPeriod, 0x6);

            // Only some reader settings go to the readers group; the poll delay after it goes to
            // the technical group 6.
            result.AddP(PType.TR_CFG_FLAGS,             DType.Bitmask, EType.U16_U16, Protocol.EvtType.NONE, _pTrCfgFlags, _idReaders, 1, _bTrCfgFlags);
            result.AddP(PType.TR_DELAY_BETWEEN_POLL_MS, DType.UInt,    EType.U16_U16, Protocol.EvtType.NONE, _pTrDelayBetweenPollMs, 0x6);
            // These three reader settings pass readerCount, which is 3, as their count and 4 as
            // their last argument.
            result.AddP(PType.TR_SITE_FILTER,           DType.UInt,    EType.U32_U32, Protocol.EvtType.NONE, _pTrSiteFilter, _idReaders, readerCount, null, 4);
            result.AddP(PType.TR_RSSI_THRESHOLD,        DType.UInt,    EType.U8_U8,   Protocol.EvtType.NONE, _pTrRssiThreshold, _idReaders, readerCount, null, 4);
            result.AddP(PType.TR_GAIN,                  DType.ComboBox,EType.U8_U8,   Protocol.EvtType.NONE, _pTrGain, _idReaders, readerCount, _bTrGain, 4);

            // TLNC settings are split between the node service group and the technical group 6.
            result.AddP(PType.TLNC_NDCI, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pTlncNdci, _idNodeService);
            result.AddP(PType.TLNC_USE_COUNT_LIMIT, DType.UInt, EType.U32_U32, Protocol.EvtType.NONE, _pTlncUseCountLimit, 0x6);
            result.AddP(PType.TLNC_STANDARD_SITE_ID, DType.UInt, EType.U32_U32, Protocol.EvtType.NONE, _pTlncStandardSiteId, _idNodeService);
            result.AddP(PType.TLNC_REGISTRATION_THRESHOLD, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pTlncRegistrationThreshold, _idNodeService);
            result.AddP(PType.TLNC_BYTES_PER_SLOT, DType.UInt, EType.U16_U16, Protocol.EvtType.NONE, _pTlncBytesPerSlot, 0x6);
            result.AddP(PType.TLNC_EXTRA_BYTES_PER_AD_SLOT, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pTlncExtraBytesPerAdSlot, 0x6);
            result.AddP(PType.TLNC_MIN_WAIT_FOR_REPEAT, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pTlncMinWaitForRepeat, _idNodeService);
            result.AddP(PType.TLNC_MIN_WAIT_FOR_ALLOCATED, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pTlncMinWaitForAllocated, _idNodeService);
            result.AddP(PType.TLNC_MAX_FREE_SLOT_USED, DType.UInt, EType.U8_U8, Protocol.EvtType.NONE, _pTlncMaxFreeSlotUsed, _idNodeService);

            // _wcNdci is wrapped in a WriteCheckCallback delegate and bound to TLNC_NDCI, the
            // PType added earlier in the node service group.
            result.AddWC(PType.TLNC_NDCI, new WriteCheckCallback(_wcNdci));

            return result;
        }
    }
}
