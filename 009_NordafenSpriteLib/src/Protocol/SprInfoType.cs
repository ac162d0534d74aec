/*
 * Sprite Information type
 *******************/
namespace Nordafen.SpriteLib.Protocol
{
    public enum SprInfoType
    {
        /// <summary>
        /// Numbering starts at 1, so zero is not a valid info type.
        /// </summary>
        ORIENTATION   = 1,
        FEATURES      = 2,
        SYSTEM_ID     = 3,
        AUTH_KEY      = 4,
        SYSTEM_ID_PENDING   = 5,

        /* Newer devices */
        ESN           = 6,
        /// <summary>
        /// Values 6 and 7 follow on from the earlier types, so the numbering stays contiguous from
        /// 1 to 9.
        /// </summary>
        FLASH_ID      = 7,

        /* For some devices, this information is available from the radio,
         * using a radio command to lookup the serial numbers. */
        RADIO_ESN     = 8,
        /// <summary>
        /// RADIO_ESN and RADIO_SN continue the same sequence as the other info types.
        /// </summary>
        RADIO_SN      = 9
    }
}
