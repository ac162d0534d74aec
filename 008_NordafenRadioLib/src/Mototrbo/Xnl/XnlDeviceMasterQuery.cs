namespace Nordafen.RadioLib.Mototrbo.Xnl
{
  /// <summary>
  /// Class that represents the XNL device master query message.
  /// </summary>
  class XnlDeviceMasterQuery: XnlMessage
  {
    /// <summary>
    /// Class constructor used when parsing incoming data from the radio.
    /// </summary>
    /// <param name="buffer">the buffer to parse</param>
    /// <param name="offset">the position within the buffer to start parsing from</param>
    public XnlDeviceMasterQuery(
      byte[]  buffer,
      int     offset ):
        base( buffer, offset ) {}

    /// <summary>
    /// Class constructor.
    /// </summary>
    public XnlDeviceMasterQuery():
      base(
      XnlOpcode.XNL_DEVICE_MASTER_QUERY,
      XnlProtocolId.XNL_CTRL,
      (byte)0,
      0, // requests link from radio to master
      0,
      0)
    {
      // This query has no payload; the zero destination is the one the radio uses to reach its
      // master.
      PayloadLength = 0;
    }

    /// <understory />
    protected override void ParsePayload( byte[] buffer, int offset ) {}

    /// <understory />
    protected override void FormatPayload( byte[] buffer ) {}
  }
}
