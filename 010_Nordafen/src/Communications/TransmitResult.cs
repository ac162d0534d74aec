namespace Nordafen.Communications
{
    public enum TransmitResult
    {
        /// Request was accepted
        Success,
        /// Not in a position to send the message (pipe not connected)
        NotConnected,
        /// Invalid message
        InvalidMessage,
        /// Layer was in a bad state before attempting to transmit the message
        InvalidStack,
        /// Transmit is currently throttled, try again later
        Throttled,
        /// Transmit request timed out
        Timeout,
    };
}
