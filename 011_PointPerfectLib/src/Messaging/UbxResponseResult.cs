/*
 * Outcome codes for a UbxResponseMessage, with Success as the default zero value.
 */
namespace PointPerfectLib.Messaging
{
    public enum UbxResponseResult
    {
        Success,
        Error,
        NoService,
        NotConnected,
        Timeout,
        InvalidFormat
    }
}
