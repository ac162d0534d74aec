/*
 * Outcome codes from layer transmit calls; PacketLayer returns InvalidMessage for a null message.
 */
namespace Nordafen.Common.Communications {
    public enum TransmitResult {
        Success = 0,
        NotConnected,
        InvalidMessage,
        InvalidStack,
        Throttled,
        Timeout
    }
}
