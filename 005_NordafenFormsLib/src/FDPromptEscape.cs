/*
 * Escape codes in one byte, assigned downward from START 0xFE to CHGIC 0xD9. There are no values
 * between I_ALIGN 0xF4 and USER 0xEF. Every value is explicit, so reordering members does not
 * change them.
 */
namespace Nordafen.FormsLib
{
    public enum FDPromptEscape : byte
    {
        START = 0xFE,
        GOTO = 0xFD,
        ATTR = 0xFC,
        FONT = 0xFB,
        COLOR = 0xFA,
        CURSOR = 0xF9,
        I_ATTR = 0xF8,
        I_FONT = 0xF7,
        I_COLOR = 0xF6,
        ALIGN = 0xF5,
        I_ALIGN = 0xF4,
        USER = 0xEF,
        FORM = 0xEE,
        LAT = 0xED,
        LON = 0xEC,
        SPEED = 0xEB,
        STATUS = 0xEA,
        DATE = 0xE9,
        DSID = 0xE8,
        DESC = 0xE7,
        VALUE = 0xE6,
        FVALUE = 0xE5,
        COND_1 = 0xE4,
        COND_2 = 0xE3,
        IMMFRM = 0xE2,
        ERR_RPT = 0xE1,
        ITEM = 0xE0,
        DSTAT = 0xDF,
        DSTATIK = 0xDE,
        ORIG = 0xDD,
        CHGD = 0xDC,
        CHGDIK = 0xDB,
        ERRIC = 0xDA,
        CHGIC = 0xD9
    }

}
