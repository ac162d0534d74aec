/*
 * Gives each device configuration parameter a fixed numeric identifier and defines a 32-bit set of
 * option bits. The identifiers are grouped by name prefix into numeric blocks with unnamed gaps
 * between them. Several prefixes, such as MD_, HB_, TMP_, AH_ and RNPH_, are split across more
 * than one block, so a group of parameters cannot be picked out by a numeric range alone. PType
 * has the default int underlying type, so every listed value fits without truncation; the largest
 * is 0x07E3. The option bits in TmpOptFlags combine with bitwise OR and are tested with bitwise
 * AND or HasFlag.
 */
using System;

using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    /// <summary>
    /// ParameterItem Type value.
    /// This is a superset, larger than what SpriteAPI supports; the enum values must match the device, but
    /// since this provides the superset of types, this is the primary enum and is assumed to include:
    ///     - Legacy request/response types that are not allowed to be used with SpriteAPI.
    ///     - Future request/response types that are not yet supported by SpriteAPI.
    ///     - New config device types that we don't need for desktop software control, so are not in ParameterItem.
    ///
    /// Note the MPT-1327 device supports:
    ///  - BASE_ADDRESSES - 64 comma-delimited decimal
    /// </summary>
    public enum PType
    {
        // 0x0001 - 0x00FF are SPRITE configuration parameters
        BUNDLE_TIMER         = 0x0001,
        CONFIGURATION_VERSION   = 0x0002,
        CONFIGURATION_UPDATE_COUNT  = 0x0003,
        DATA_CHANNEL             = 0x0004,
        QUOTA_TIME_INTERVAL      = 0x0005,
        QUOTA_MAX_TRANSMISSIONS  = 0x0006,
        QUOTA_SUSPEND_TIME       = 0x0007,
        BASE_ADDRESS             = 0x0008,
        BASE_PORT                = 0x0009,
        VOICE_CHANNEL            = 0x000A,
        EVENT_ENABLED            = 0x000B,
        EVENT_FLAGS              = 0x000C,
        REQUIRED_DISTANCE        = 0x000D,
        /// <summary>
        /// The numbering in this first block has holes: 0x000E, 0x0010, 0x0016, 0x0017, 0x0019 and
        /// 0x001A have no name. Casting one of them to PType gives a value that Enum.IsDefined
        /// rejects and that ToString prints as a plain decimal number, for example "14" for 0x000E.
        /// </summary>
        TURN_MIN_BEARING         = 0x000F,
        SPEEDING_MIN_SPEED       = 0x0011,
        AVERAGE_SPEED_INTERVAL   = 0x0012,
        IGNITION_ON_REPORT_DELAY = 0x0013,
        IGNITION_OFF_REPORT_DELAY = 0x0014,
        RADIO_ON_REPORT_DELAY    = 0x0015,
        STOPPED_REQUIRED_TIME    = 0x0018,
        GPS_FIX_TIME_REQUIRED    = 0x001B,
        GPS_NO_FIX_TIME_REQUIRED = 0x001C,
        VIO_CONDITIONS           = 0x001D,
        VIO_WATCH_BITMASK        = 0x001E,
        PERIODIC_TIME_INTERVAL   = 0x001F,
        PERIODIC_CONDITIONS      = 0x0020,
        WAYPOINT_CIRCLE          = 0x0021,
        WAYPOINT_HYSTERESIS      = 0x0022,
        WAYPOINT_FLAGS           = 0x0023,
        EVENT_REPORT_FORM        = 0x0024,
        PTT_SUSPEND_TIME         = 0x0025,
        BUNDLE_MAX_SIZE          = 0x0026,

        MAN_DOWN_WARN_TIMER      = 0x0027,

        TRACKING_TIME_INTERVAL   = 0x0028,
        TRACKING_LENGTH          = 0x0029,
        CONFIDENCE_LEVEL         = 0x002A,
        VOICE_IP_ADDRESS         = 0x002B,
        VOICE_PORT               = 0x002C,
        CP_BASE_ADDRESSES        = 0x002D,
        XRT_ADDRESS              = 0x002E,   // IPv4

        /// <summary>
        /// After XRT_ADDRESS at 0x002E the numbering jumps to 0x0050, so 0x002F to 0x004F have no
        /// name.
        /// </summary>
        MD_IP_ADDRESS            = 0x0050,
        MD_PORT                  = 0x0051,
        MD_ENABLED               = 0x0052,
        MD_MDAT_RESET_CONDITIONS  = 0x0053,
        MD_LW_RESET_CONDITIONS    = 0x0054,
        MD_MDAT                  = 0x0055,
        MD_MDAT_PUI_ONLY         = 0x0056,
        MD_MDAT_WHILE_TILTED     = 0x0057,
        MD_LWT                   = 0x0058,
        MD_FLAGS                 = 0x0059,
        /// <summary>
        /// The HB_ entries do not form one block. These two sit inside the MD_ range at 0x005A and
        /// 0x005B, while HB_REPLY_TIMEOUT is at 0x00B9, so selecting heartbeat parameters by one
        /// numeric range would miss one of them.
        /// </summary>
        HB_ENABLED               = 0x005A,   // was SVR_HEARTBEAT_ENABLE until SPR firmware 9.0.
        HB_INTERVAL              = 0x005B,   // was SVR_HEARTBEAT_INTERVAL until SPR firmware 9.0.
        MD_BEACON_RESET_CONDITIONS = 0x005C,
        /// <summary>
        /// The two watchdog pairs use a stride of two, TIMEOUT then FLAGS: 0x005D/0x005E for WD1
        /// and 0x005F/0x0060 for WD2. Each WD2 value is therefore its WD1 counterpart plus 2.
        /// </summary>
        MD_WD1_TIMEOUT           = 0x005D,
        MD_WD1_FLAGS             = 0x005E,
        MD_WD2_TIMEOUT           = 0x005F,
        MD_WD2_FLAGS             = 0x0060,
        MD_TILT_TIMEOUT          = 0x0061,
        MD_TILT_REF              = 0x0062,
        MD_TILT_FLAGS            = 0x0063,
        MD_BEACON_FLAGS          = 0x0064,

        EMER_REPORT_DELAY        = 0x0065,
        RSSI_SUSPEND_TIME        = 0x0066,
        RSSI_EVENT_FLAGS         = 0x0067,
        MD_LW_TONE               = 0x0068,
        MD_BEACON_TONE           = 0x0069,

        /// <summary>
        /// FORM_MIN and FORM_MAX share their values with FORM1 and FORM4, so a test such as id
        /// &gt;= FORM_MIN &amp;&amp; id &lt;= FORM_MAX accepts exactly the four forms; for example
        /// FORM3, 0x0070, lies within 0x006E..0x0071. Because the names share values, a switch
        /// cannot list both FORM_MIN and FORM1 as cases, since that is a duplicate case label, and
        /// ToString or Enum.GetName on 0x006E may return either name.
        /// </summary>
        FORM_MIN                 = 0x006E,
        FORM1                    = 0x006E,
        FORM2                    = 0x006F,
        FORM3                    = 0x0070,
        FORM4                    = 0x0071,
        FORM_MAX                 = 0x0071,

        /// <summary>
        /// The numbers 0x0072 to 0x007F, between FORM4 and NOTE_CONFIG, have no name.
        /// </summary>
        NOTE_CONFIG              = 0x0080,

        OPTION_FLAGS             = 0x0081,
        EVENT_LOOP_INTERVAL        = 0x0082,

        TECH_STOP_TIME_REQUIRED    = 0x0083,
        RSSI_VALID_TIME            = 0x0084,
        TMP_LOOP_INTERVAL          = 0x0085,
        LMP_LOOP_INTERVAL          = 0x0086,

        LMP_MIN_REQUEST_INTERVAL   = 0x0087,
        LMP_MINIMUM_CONFIDENCE     = 0x0088,
        LMP_PERIODIC_ENABLED       = 0x0089,

        MH_RADIO_CONTROL_MODE      = 0x008A,  // Not a UINT8; an enum value.
        MH_SPARE                   = 0x008B,

        MOVING_MIN_SPEED           = 0x008C,
        MOVING_MIN_DISTANCE        = 0x008D,
        STOPPED_MAX_SPEED          = 0x008E,
        STOPPED_MAX_DISTANCE       = 0x008F,
        TURN_MIN_SPEED             = 0x0090,
        TURN_TIME_INTERVAL         = 0x0091,

        MH_NOT_BUSY_INTERVAL       = 0x0092,
        MH_MIN_STATE_TIMEOUT       = 0x0093,
        MH_MIN_SEND_MSG_TIMEOUT    = 0x0094,
        MH_INTER_MSG_DELAY         = 0x0095,
        MH_MSG_ABORTED_DELAY       = 0x0096,
        MH_PTT_DISABLED_TONE       = 0x0097,
        MH_SEND_RETRY_LIMIT        = 0x0098,

        TMP_EMG_CHECK_CNT          = 0x0099,

        M27_T0                     = 0x009A,  // UINT8; M27_NOT_IN_USE==0, ...
        M27_T1                     = 0x009B,
        M27_T2                     = 0x009C,
        M27_T3                     = 0x009D,
        M27_T4                     = 0x009E,
        M27_SPARE_U16              = 0x009F,
        M27_ACKR                   = 0x00A0,
        M27_N2                     = 0x00A1,  // UINT8.
        M27_N3                     = 0x00A2,
        M27_BAUD_INDEX             = 0x00A3,  // M27_BAUD_1200, ...

        /// <summary>
        /// The UART0 and UART1 blocks repeat the same seven settings in the same order, so each
        /// UART1 value is its UART0 counterpart plus 7. For example, UART0_PARITY 0x00A8 + 7 =
        /// UART1_PARITY 0x00AF. Inserting or reordering a member in only one block ends that
        /// correspondence.
        /// </summary>
        UART0_BAUD_RATE            = 0x00A4,  // UART_BAUD_1200, ...
        UART0_PACING               = 0x00A5,  // UART_PACING_NONE, ...
        UART0_FLAGS                = 0x00A6,
        UART0_DATA_LENGTH          = 0x00A7,
        UART0_PARITY               = 0x00A8,
        UART0_STOP_BITS            = 0x00A9,
        UART0_CHAR_DELAY           = 0x00AA,
        UART1_BAUD_RATE            = 0x00AB,
        UART1_PACING               = 0x00AC,
        UART1_FLAGS                = 0x00AD,
        UART1_DATA_LENGTH          = 0x00AE,
        UART1_PARITY               = 0x00AF,
        UART1_STOP_BITS            = 0x00B0,
        UART1_CHAR_DELAY           = 0x00B1,

        NXEG_TMO_RSP1              = 0x00B2,
        NXEG_TMO_RSP2              = 0x00B3,

        /// <summary>
        /// MD_ entries resume here, after the 0x0050 to 0x0069 block, so the MD_ prefix spans two
        /// separate ranges.
        /// </summary>
        MD_ENABLE_BUTTON_ID        = 0x00B4,
        MD_ENABLE_BUTTON_STATE     = 0x00B5,
        MD_DISABLE_BUTTON_ID       = 0x00B6,
        MD_DISABLE_BUTTON_STATE    = 0x00B7,
        MD_TILT_IGNORE_JERK_INTERVAL = 0x00B8,

        HB_REPLY_TIMEOUT           = 0x00B9,  // was SVR_HEARTBEAT_REPLY_TIMEOUT until version 9.0.

        MOV_JERK_LENGTH            = 0x00BA,
        MOV_JERK_THRESHOLD         = 0x00BB,
        MOV_VIBR_LENGTH            = 0x00BC,
        MOV_VIBR_THRESHOLD         = 0x00BD,
        MOV_TILT_ANGLE             = 0x00BE,
        MOV_KK_XY_THRESHOLD        = 0x00BF,
        MOV_KK_Z_THRESHOLD         = 0x00C0,
        MOV_KK_TIME_LIMIT          = 0x00C1,
        MOV_KK_LATENCY             = 0x00C2,
        MOV_KK_WINDOW              = 0x00C3,
        CHANNEL_CHANGE_DELAY       = 0x00C4,
        MOV_ACC_TOLERANCE          = 0x00C5,
        M27_INTERIM_ACK_TIMEOUT    = 0x00C6,

        /// <summary>
        /// The number 0x00C7, between M27_INTERIM_ACK_TIMEOUT and this TMP_IOPIN block, has no
        /// name.
        /// </summary>
        TMP_IOPIN_INVERT_LEVELS_MASK = 0x00C8,
        TMP_IOPIN_INITIAL_OUTPUT_MASK = 0x00C9,
        TMP_IOPIN_ENABLED_MASK     = 0x00CA,
        PASSTHRU_FLAGS             = 0x00CB,
        PASSTHRU_ESC               = 0x00CC,
        PASSTHRU_STX               = 0x00CD,
        PASSTHRU_ETX               = 0x00CE,
        PASSTHRU_MAX_CHAR_DELAY    = 0x00CF,

        SPRITE_MAX_AGE             = 0x00D0,
        LF_UN_ACK_COUNT_WINDOW     = 0x00D1,
        MH_CHZN_LAT                = 0x00D2,
        MH_CHZN_LON                = 0x00D3,
        TMP_OPTION_FLAGS           = 0x00D4,
        TMP_POWER_DOWN_TIMEOUT     = 0x00D5,
        TMP_PENDING_SHUTDOWN_TIMEOUT = 0x00D6,
        MH_DATA_REQ_FUNCTION       = 0x00D7,
        MH_RADIO_BUSY_DELAY        = 0x00D8,

        /// <summary>
        /// The numbers 0x00D9 to 0x00DB have no name; the RIO_ block then runs without a break from
        /// 0x00DC to 0x00E5.
        /// </summary>
        RIO_ENABLED                = 0x00DC,
        RIO_BUTTON_ID              = 0x00DD,
        RIO_BUTTON_STATE           = 0x00DE,
        RIO_TARGET_RADIO_ID        = 0x00DF,
        RIO_TELEMETRY_FUNCTION     = 0x00E0,   // UINT8; enum: RioTelemetryFunction
        RIO_TELEMETRY_BITS         = 0x00E1,   // UINT8; fields defined in RioTelemetry message definitions (needs XML update).
        RIO_REPLY_TIMEOUT          = 0x00E2,
        RIO_ZONE_CHANNEL           = 0x00E3,   // UINT16; 0xFFxx = MyZone/Ch-xx, 0x00xx = Amy Zone/Ch-xx; reserved: 0xFFFF=use current zone & chan
        RIO_FLAGS                  = 0x00E4,
        RIO_DESCRIPTION            = 0x00E5,

        /// <summary>
        /// The numbers 0x00E6 to 0x00EA have no name; the WDT_ block runs from 0x00EB to 0x00F4.
        /// </summary>
        WDT_FLAGS                  = 0x00EB,
        WDT_RADIO_CHECK_LIMIT      = 0x00EC,
        WDT_RADIO_CHECK_SIGMODE    = 0x00ED,
        WDT_RADIO_CHECK_CHZN       = 0x00EE,
        WDT_RADIO_CHECK_RSSI       = 0x00EF,
        WDT_RADIO_CHECK_PERIOD     = 0x00F0,
        WDT_PASSTHRU_PERIOD        = 0x00F1,
        WDT_HOST_PERIOD            = 0x00F2,
        WDT_XNL_MAX_LOOP_PERIOD    = 0x00F3,
        WDT_USB_RESET_LIMIT        = 0x00F4,

        FORM_FLAGS_USER            = 0x00F5,   // UINT32.
        FORM_FLAGS_FACTORY         = 0x00F6,   // UINT32.

        FORM_TO_CYCLING_MS         = 0x00F7,
        FORM_TO_LONG_MS            = 0x00F8,
        FORM_TO_EXTENDED_MS        = 0x00F9,
        FORM_TO_RQISM_SEC          = 0x00FA,
        FORM_TO_RESEND_SEC         = 0x00FB,
        FORM_TO_QUIT_SEC           = 0x00FC,
        FORM_TO_REFRESH_SEC        = 0x00FD,
        FORM_TO_ALERT_SEC          = 0x00FE,   // UINT16.
        FORM_TO_ERRMSG_SEC         = 0x00FF,
        /// <summary>
        /// From 0x0100 (256) upward, the values need more than 8 bits to hold.
        /// </summary>
        FORM_FORM_ID               = 0x0100,
        FORM_NAVIGATE_ID           = 0x0101,
        FORM_NAVIGATE_REV          = 0x0102,
        FORM_USER_TZ               = 0x0103,
        FORM_AUTO_RESENT_LIMIT     = 0x0104,

        /// <summary>
        /// The numbers 0x0105 to 0x010D have no name; SVR_TIME_ entries take 0x010E to 0x0111, and
        /// 0x0112 is skipped before the TMP_IOP block.
        /// </summary>
        SVR_TIME_DELAY             = 0x010E,
        SVR_TIME_INTERVAL          = 0x010F,
        SVR_TIME_RETRIES           = 0x0110,   // UINT8.
        SVR_TIME_FLAGS             = 0x0111,

        TMP_IOP_BIT_NUMBER         = 0x0113,   // UINT8.
        TMP_IOP_EDGE_COUNT         = 0x0114,   // UINT8.
        TMP_IOP_EDGE_TYPE          = 0x0115,   // UINT8; rising=1, falling=2, any=3.
        TMP_IOP_DEBOUNCE_MS        = 0x0116,   // UINT8.
        TMP_IOP_SEQUENCE_TIME      = 0x0117,
        TMP_IOP_GUARD_TIME         = 0x0118,
        TMP_IOP_OFF_TIME           = 0x0119,

        /// <summary>
        /// The numbers 0x011A to 0x011C, after TMP_IOP_OFF_TIME, have no name.
        /// </summary>
        TMP_QUERY_PERIOD           = 0x011D,

        REVERT_FLAGS               = 0x011E,   // UINT8; bit 0 added for version 9.0.
        BYTE_22_FLAGS              = 0x011F,   // UINT8.
        BYTE_22_TIMEOUT            = 0x0120,

        USER_INPUT_STATUS          = 0x0121,

        /// <summary>
        /// The numbers 0x0122 and 0x0123, between USER_INPUT_STATUS and the POLY_ entries, have no
        /// name.
        /// </summary>
        POLY_HYSTERESIS            = 0x0124,
        POLY_SIGNATURE             = 0x0125,
        POLY_ENABLES               = 0x0126,
        /// <summary>
        /// The numbering jumps from 0x0126 to 0x03E8 (1000 in decimal), so everything from 0x0127
        /// to 0x03E7 has no name.
        /// </summary>
        POLYGON_0                  = 0x03E8,

        AH_ALARM_ENABLED           = 0x03E8,
        AH_ALARM_FLAGS             = 0x03E9,
        AH_ALARM_COLOUR            = 0x03EA,
        AH_ALARM_PATTERN_ID        = 0x03EB,
        AH_ALARM_TONE_ID           = 0x03EC,
        AH_ALARM_VOL_OFFSET        = 0x03ED,
        AH_ALARM_PRECEDENCE        = 0x03EE,
        AH_ALARM_TIMEOUT           = 0x03EF,

        AD_GPS_ALARM_TYPE          = 0x03F0,
        AD_GPS_ALARM_THRESHOLD     = 0x03F1,
        AD_RSSI_ALARM_THRESHOLD    = 0x03F2,
        AD_USE_ALTITUDE_FOR_DISTANCE = 0x03F3,
        AD_GPS_TRUSTED_MAX_AGE     = 0x03F4,
        AD_RSSI_TRUSTED_MAX_AGE    = 0x03F5,

        STA_MOVING_MIN_SPEED       = 0x03F6,
        STA_ORIENTATION_MIN_SPEED  = 0x03F7,
        STA_STOPPED_SECONDS_REQ    = 0x03F8,
        STA_ORIENTATION_SECONDS_REQ  = 0x03F9,
        STA_GPS_MAX_AGE            = 0x03FA,

        STA_ADDRESS                = 0x03FB,

        /// <summary>
        /// PL_, AH_ and JHND_ entries interleave from 0x03FC to 0x0403. As a result, AH_ values are
        /// not contiguous: they are 0x03E8 to 0x03EF, then 0x03FD, 0x03FF, 0x0402 and 0x0403.
        /// </summary>
        PL_LOOP_MILLIS             = 0x03FC,
        AH_DISPLAY_REFRESH_TIMER   = 0x03FD,

        JHND_RSSI_MORE_RECENT_TIME = 0x03FE,
        AH_LED_ROTATIONS           = 0x03FF,
        JHND_PEER_ORDER_MODE       = 0x0400,
        JHND_RECEIVE_DELAY         = 0x0401,
        AH_DISPLAY_RELATIVE_TO_NORTH    = 0x0402,

        AH_MAX_ALARMS              = 0x0403,

        // 0x0404 is still available.

        RNPH_TEST_MODE                  = 0x0406,
        /// <summary>
        /// Besides 0x0404, the number 0x0405 also has no name. From RNPH_TEST_MODE at 0x0406, the
        /// first RNPH_ block runs without a break to 0x0417.
        /// </summary>
        RNPH_SLOT0_START_us             = 0x0407,
        RNPH_SLOT_TIME_OF_SYNC_ADDRESS  = 0x0408,
        RNPH_NO_GPS_MAX_AGE             = 0x0409,
        RNPH_OLD_GPS_MAX_AGE            = 0x040A,
        RNPH_SLOT_GUARD_TX_US           = 0x040B,
        RNPH_SLOT_GUARD_RX_US           = 0x040C,
        RNPH_INITIAL_SEARCH_OFFSET      = 0x040D,
        RNPH_SYNCH_WIDTH_US             = 0x040E,
        RNPH_SYNCH_FIRST_OFFSET_US      = 0x040F,
        RNPH_SYNCH_CODE_DELAY           = 0x0410,
        RNPH_MAX_RXRDY_WAIT_IN_SYNCH    = 0x0411,
        RNPH_SYNCH_MIN_RSSI             = 0x0412,
        RNPH_SYNCH_TX_SLOTS             = 0x0413,
        RNPH_SYNCH_TX_RAND_MAX          = 0x0414,
        RNPH_HOP_ROTATE                 = 0x0415,
        RNPH_NUMBER_OF_DATA_SLOTS       = 0x0416,
        RNPH_PROBE_MODE                 = 0x0417,

        /// <summary>
        /// The SX_ entries at 0x041A to 0x041F split the RNPH_ entries into two blocks. The numbers
        /// 0x0418, 0x0419 and 0x0420 to 0x0423 have no name.
        /// </summary>
        SX_POWER_LEVEL                  = 0x041A,
        SX_PREAMBLE_LENGTH              = 0x041B,
        SX_BIT_RATE                     = 0x041C,
        SX_FDEV                         = 0x041D,
        SX_RXBW                         = 0x041E,
        SX_AFCBW                        = 0x041F,

        /// <summary>
        /// The second RNPH_ block runs without a break from 0x0424 to 0x0429.
        /// </summary>
        RNPH_DEBUG_SYNCH_SLOT_INDEX     = 0x0424,
        RNPH_SYNCH_PACKET_SIZE          = 0x0425,
        RNPH_OPTION_FLAGS               = 0x0426,
        RNPH_MAX_RSSI_LOOP_COUNT        = 0x0427,
        RNPH_MAX_FSYNC_WAIT_IN_SYNCH    = 0x0428,
        RNPH_TIME_OF_FSYNC_IN_SYNC_SLOT = 0x0429,

        /// <summary>
        /// The numbering jumps to 0x07D0 (2000 in decimal) for the TR_ block, which runs from
        /// 0x07D0 to 0x07D6.
        /// </summary>
        TR_DELAY_BETWEEN_POLL_MS        = 0x07D0,
        TR_CFG_FLAGS                    = 0x07D1,
        TR_SITE_FILTER                  = 0x07D2,
        TR_RSSI_THRESHOLD               = 0x07D3,
        TR_GAIN                         = 0x07D4,
        TR_ALARM_FILTER                 = 0x07D5,
        TR_TTL                          = 0x07D6,

        /// <summary>
        /// The numbers 0x07D7 to 0x07D9 have no name. TLNC_ runs from 0x07DA to 0x07E3, and 0x07E3
        /// is the highest value in PType.
        /// </summary>
        TLNC_USE_COUNT_LIMIT            = 0x07DA,
        TLNC_REGISTRATION_THRESHOLD     = 0x07DB,
        TLNC_BYTES_PER_SLOT             = 0x07DC,
        TLNC_EXTRA_BYTES_PER_AD_SLOT    = 0x07DD,
        TLNC_NDCI                       = 0x07DE,
        TLNC_CHANNEL_IDS                = 0x07DF,
        TLNC_MIN_WAIT_FOR_REPEAT        = 0x07E0,
        TLNC_MIN_WAIT_FOR_ALLOCATED     = 0x07E1,
        TLNC_MAX_FREE_SLOT_USED         = 0x07E2,
        TLNC_STANDARD_SITE_ID           = 0x07E3,
    }

    /// <summary>
    /// TinyConfig option flags.
    /// This must match the microsha TINYCONFIG module, or Tiny Control won't work!
    /// </summary>
    [Flags]
    internal enum TmpOptFlags : UInt32
    {
        /// <summary>
        /// Each flag is a single bit, 0x01U shifted left by 0 to 4, which gives 0x01, 0x02, 0x04,
        /// 0x08 and 0x10. Because this is a [Flags] UInt32, the flags combine with OR:
        /// NoRadioDetect | EnableRadioControl = 0x02 | 0x08 = 0x0A, and its ToString is
        /// "NoRadioDetect, EnableRadioControl". A received value with any of bits 5 to 31 set still
        /// casts to TmpOptFlags and keeps those bits.
        /// </summary>
        IgnitionSuppliesPower = 0x01U << 0,     // If found pin on GPIO TINY_IGO is HIGH, then ignition is powering the TINY.
        NoRadioDetect         = 0x01U << 1,     // Does not look for the radio on SPI1 to configure the TINY.  Let Microsha determine based on PID return type.
        ForcePowerDownDelay   = 0x01U << 2,     // Applies to Puerto Vallarta only; if set, ignore TMP_LOOP_INTERVAL and always use 500ms on PV.
        EnableRadioControl    = 0x01U << 3,     // Applies to Los Alamitos only; if set, the TINY will not shutdown or restart the dock connector radio.
        NoIgnitionDetect      = 0x01U << 4,     // If TinyConfig doesn't see the user power GPIO busy, nobody says it's a Sprite II module.
    }

} // Namespace: Nordafen.SpriteLib.Config
