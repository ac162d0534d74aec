/*
 * Input rules in a byte. The first group counts up from DEFAULT 0 to NOW2 17, and a second group
 * starts at COND 128. ExpandedDataset treats any nonzero rule as special.
 */
namespace Nordafen.FormsLib
{
    public enum FDInputRule : byte
    {
        DEFAULT = 0,
        DATE_1,
        DATE_2,
        DATE_3,
        TIME_1,
        TIME_2,
        LIST_1,
        LIST_2,
        LIST_3,
        WORD,
        POS,
        SPEED,
        NOW,
        ID,
        PWD,
        FORM_ID,
        FORM_SQ,
        NOW2,
        COND = 128,
        COND_MIN_MAX,
        GOTO,
        GOTO_SYS,
        GOTO_ITEM,
        DO_FORM,
        SEND,
        LIST_4,
        LIST_5,
        LIST_6,
        LIST_7,
        LIST_8
    }

}
