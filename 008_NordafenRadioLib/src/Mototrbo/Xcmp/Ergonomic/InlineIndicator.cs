/*
 * Ushort-backed indicator codes from 0xe000 to 0xe020; the values 0xe002, 0xe008, 0xe009, 0xe00d
 * and 0xe00e have no member, so casting them yields undefined values.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public enum InlineIndicator : ushort
    {
        PRIVATE_CALL = 0xe000,
        GROUP_CALL = 0xe001,
        // Gap
        TICK = 0xE003,
        SCAN_1 = 0xE004,
        SCAN_2 = 0xE005,
        DISPATCH_CALL = 0xe006,
        PC_CALL = 0xe007,
        // Gap
        SEND_IN_PROGRESS = 0xe00a,
        SEND_FAILED = 0xe00b,
        SEND_SUCCESS = 0xe00c,
        /// <summary>
        /// From here on, each item takes three consecutive codes (plain, highlighted and disabled),
        /// so an item's variants are its base value plus 0, 1 or 2.
        /// </summary>
        CONTACTS = 0xe00f,
        CONTACTS_HIGHLIGHTED = 0xe010,
        CONTACTS_DISABLED = 0xe011,
        SCAN = 0xe012,
        SCAN_HIGHLIGHTED = 0xe013,
        SCAN_DISABLED = 0xe014,
        ZONE = 0xe015,
        ZONE_HIGHLIGHTED = 0xe016,
        ZONE_DISABLED = 0xe017,
        MESSAGE = 0xe018,
        MESSAGE_HIGHLIGHTED = 0xe019,
        MESSAGE_DISABLED = 0xe01a,
        CALL_LOG = 0xe01b,
        CALL_LOG_HIGHLIGHTED = 0xe01c,
        CALL_LOG_DISABLED = 0xe01d,
        SETTINGS = 0xe01e,
        SETTINGS_HIGHLIGHTED = 0xe01f,
        SETTINGS_DISABLED = 0xe020
    }

}
