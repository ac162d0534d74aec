/*
 * Commission request command result
 **************************************/
namespace Nordafen.SpriteLib.Protocol
{
    /// <summary>
    /// The members carry no explicit values, so SUCCESS is 0 and INVALID_VERSION is 8; reordering
    /// them changes every later number.
    /// </summary>
    public enum CommissionResult
    {
        SUCCESS,
        ERROR,
        NO_SYSTEM_ID,
        COULD_NOT_MAKE,
        NO_OVERWRITE,
        ALRDY_COMM,
        INV_AUTH_KEY,
        NOT_COMM,
        INVALID_VERSION
    }
}
