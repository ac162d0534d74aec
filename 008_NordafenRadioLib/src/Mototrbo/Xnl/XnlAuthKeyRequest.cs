namespace Nordafen.RadioLib.Mototrbo.Xnl
{
  /// <summary>
  /// Class that represents the XNL authentication key request message.
  /// </summary>
  class XnlAuthKeyRequest: XnlMessage
  {
    /// <summary>
    /// Class constructor used when parsing incoming data from the radio.
    /// </summary>
    /// <param name="buffer">the buffer to parse</param>
    /// <param name="offset">the position within the buffer to start parsing from</param>
    public XnlAuthKeyRequest(
      byte[]  buffer,
      int     offset ):
        base( buffer, offset ) {}

    /// <summary>
    /// Class constructor.
    /// </summary>
    public XnlAuthKeyRequest(int destinationAddress):
      base(
      XnlOpcode.XNL_DEVICE_AUTH_KEY_REQUEST,
      XnlProtocolId.XNL_CTRL,
      (byte)0,
      destinationAddress,
      0,
      0)
    {
      // This request has no payload; only the header identifies it.
      PayloadLength = 0;
    }

    /// <understory />
    protected override void ParsePayload( byte[] buffer, int offset ) {}

    /// <understory />
    protected override void FormatPayload( byte[] buffer ) {}
  }
}
