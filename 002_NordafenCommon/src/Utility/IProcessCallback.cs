namespace Nordafen.Common.Utility
{
    /// <summary>
    /// A delegate for process completion or updates.
    /// For general process completion, use null for the message.
    /// The GUI may choose to bring up a message box with the error
    /// and result, for example.
    /// </summary>
    /// <param name="message">Any updated message on the process.</param>
    public delegate void ProcessMessageDelegate(string message);
}
