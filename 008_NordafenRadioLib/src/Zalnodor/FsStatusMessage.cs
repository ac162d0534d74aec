namespace Nordafen.RadioLib.Zalnodor
{
  /// <summary>
  /// Class that represents a status message.
  /// </summary>
  public class FsStatusMessage: StatusMessage
  {
    /// <summary>
    /// Class constructor.
    /// </summary>
    /// <param name="seq">the current sequence number</param>
    /// <param name="address">the FleetSync address for the unit to include in the message</param>
    /// <param name="status">the status value that represents whatever is relevant to the user.</param>
    public FsStatusMessage(
      int     seq,
      Addressing.FleetSyncAddress  address,
      int     status ):
        base( "E", seq, address, status ) {}

    /// <understory />
    protected override string FormatPayload()
    {
      // D2 only pads: status 5 gives "05", but 123 gives "123", so wider values lengthen the
      // payload.
      return string.Format( "{0}{1:D2}", Address, Status ); // two-digit status with leading zero
    }
  }

}
