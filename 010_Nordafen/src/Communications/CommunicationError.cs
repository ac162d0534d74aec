/*
 * Error codes for CommunicationException; pipe layers raise InvalidStack when placed wrongly.
 */
namespace Nordafen.Communications
{
    public enum CommunicationError
    {
        General,

        InvalidMessageType,
        InvalidStack,
    };
}
