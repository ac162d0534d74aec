namespace Nordafen.RadioLib.Mototrbo.Xnl
{
  /// <summary>
  /// Class that represents the XNL system map request message.
  /// </summary>
  class XnlSysMapRequest: XnlMessage
  {
    /// <summary>
    /// Class constructor used when parsing incoming data.
    /// </summary>
    /// <param name="buffer">the buffer to parse</param>
    /// <param name="offset">the position within the buffer to start parsing from</param>
    public XnlSysMapRequest(
      byte[]  buffer,
      int     offset ):
        base( buffer, offset ) {}

    /// <understory />
    protected override void ParsePayload( byte[] buffer, int offset ) {}

    /// <understory />
    protected override void FormatPayload( byte[] buffer ) {}
  }
}
