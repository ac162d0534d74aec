namespace Nordafen.RadioLib.Zalnodor
{
  /// <summary>
  /// Class that represents a short data message.
  /// </summary>
  public class NeShortDataMessage: ShortDataMessage
  {
    /// <summary>
    /// Create a short data message to send to the radio.
    /// </summary>
    /// <param name="seq">the current sequence number for transactions</param>
    /// <param name="address">the remote NEXEDGE address</param>
    /// <param name="text">a string that can contain numbers and a few symbols.</param>
    public NeShortDataMessage(int seq, Addressing.NexedgeAddress address, string text):
      base("gF", seq, address, text) { }
  }
}
