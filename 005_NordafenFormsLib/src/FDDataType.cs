/*
 * Item data types stored in a byte, with the SYS_ group starting at 0x80. FDDefaultDataType
 * repeats the list offset by 0x8000, so U32 is 3 in one and 0x8003 in the other. FDDefaultDataType
 * has no LSTRING entry.
 */
namespace Nordafen.FormsLib
{
    public enum FDDataType : byte
    {
        NULL = 0,
        BOOLEAN,
        BYTE,
        U32,
        S32,
        UINTVAR,
        SINTVAR,
        DATE,
        TIME,
        STRING,
        GPSPOS,
        LSTRING,
        SYS_FORM_ID = 0x80,
        SYS_DS_ID,
        SYS_USER_ID,
        SYS_PWD_OK,
        SYS_ACTIVITY,
        SYS_ACTION
    }

    public enum FDDefaultDataType : ushort
    {
        NULL = 0x8000,
        BOOLEAN,
        BYTE,
        U32,
        S32,
        UINTVAR,
        SINTVAR,
        DATE,
        TIME,
        STRING,
        GPSPOS,
        SYS_FORM_ID = 0x8080,
        SYS_DS_ID,
        SYS_USER_ID,
        SYS_PWD_OK,
        SYS_ACTIVITY,
        SYS_ACTION
    }

}
