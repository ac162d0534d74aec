#region Using

using System;

#endregion

namespace Nordafen.SpriteLib.Config
{
    //--------------------------------------------------------------------------------------------------------------
    /// Configuration Error Numbers.
    //--------------------------------------------------------------------------------------------------------------
    public enum ConfigResult
    {
        //! No Error!
        Success = 0,

        //! Unknown Error
        UnknownError,

        //! The Parameter Id is invalid.
        InvalidParameterId,

        //! Could not parse the given parameter Id or data.
        ParsingError,

        //! The value of a parameter is invalid.  Outside of the accepted range for example.
        InvalidParameterValue,

        //! An Error happened while updating the Configuration Over The Air.
        OTAConfigUpdateError,
    };


    /// Configuration Data Types
    public enum EType
    {
        UINTVAR_U32,
        U32_U32,
        U16_U16,
        U8_U8,
        BOOL_BOOL,
        UINTVAR_DBLx10,
        VARBITMASK_U32,
        CIRCLE,
        VALUEMASK_U32,
        LAT_DBL,
        LNG_DBL,
        OPAQUE8,
        FORM,
        POLYGON,
    }

    /// Control UI Data Types
    public enum DType
    {
        Bitmask,
        UInt,
        Double,
        Circle,
        IPAddress,
        CheckBox,
        MototrboId,
        Channel,
        Mpt1327Address,
        XYZ,
        ComboBox,
        String,
        Form,
        Polygon,
        NexedgeId,
    }
}
