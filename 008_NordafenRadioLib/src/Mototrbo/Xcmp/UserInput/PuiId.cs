/*
 * Ushort identifiers for physical inputs such as buttons, keys, switches and accessory lines.
 * Codes are sparse, so a value cast from received data may match no member; NONE is 0 and the
 * default.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.UserInput
{
    public enum PuiId : ushort
    {
        NONE = 0x0000,
        ON_OFF = 0x0001,
        ROTARY_VOLUME = 0x0002,
        EMERGENCY_FOOTSWITCH = 0x0003,
        ROTARY_CHANNEL = 0x0004,
        HUB = 0x0006,
        IGNITION_SENSE = 0x0007,
        VOX_PTT = 0x0009,
        /// <summary>
        /// Keypad digits run without gaps: KEYPAD_n is 0x30 plus n, e.g. KEYPAD_7 is 0x37, and STAR
        /// (0x3A) and POUND (0x3B) follow.
        /// </summary>
        KEYPAD_0 = 0x0030,
        KEYPAD_1 = 0x0031,
        KEYPAD_2 = 0x0032,
        KEYPAD_3 = 0x0033,
        KEYPAD_4 = 0x0034,
        KEYPAD_5 = 0x0035,
        KEYPAD_6 = 0x0036,
        KEYPAD_7 = 0x0037,
        KEYPAD_8 = 0x0038,
        KEYPAD_9 = 0x0039,
        KEYPAD_STAR = 0x003A,
        KEYPAD_POUND = 0x003B,
        VOLUME_UP = 0x0050,
        VOLUME_DOWN = 0x0051,
        MODE_UP = 0x0052,
        MODE_DOWN = 0x0053,
        OK = 0x0055,
        PORTABLE_SIDE_TOP = 0x0060,
        PORTABLE_SIDE_MIDDLE = 0x0061,
        PORTABLE_SIDE_BOTTOM = 0x0062,
        LEFT_ARROW = 0x0080,
        BACK = 0x0081,
        RIGHT_ARROW = 0x0082,
        MENU = 0x008B,
        ACCY_NO_DOT = 0x0090,
        ACCY_1_DOT = 0x0091,
        ACCY_2_DOT = 0x0092,
        RADIO_ORANGE = 0x0094,
        ACCY_ORANGE = 0x0097,
        RADIO_PROG_1 = 0x00A0,
        RADIO_PROG_2 = 0x00A1,
        RADIO_PROG_3 = 0x00A2,
        RADIO_PROG_4 = 0x00A3,
        PRIMARY_ACCESSORY_DETECT = 0x00B1,
        /// <summary>
        /// Telemetry inputs 0 to 4 are 0x00B4 plus their index, e.g. TELEMETRY_VIO_3 is 0x00B7.
        /// </summary>
        TELEMETRY_VIO_0 = 0x00B4,
        TELEMETRY_VIO_1 = 0x00B5,
        TELEMETRY_VIO_2 = 0x00B6,
        TELEMETRY_VIO_3 = 0x00B7,
        TELEMETRY_VIO_4 = 0x00B8,
        MAP_GPIO_SWITCH = 0xBE
    }

}
