using System;

namespace Nordafen.RadioLib.Mototrbo.Xnl
{
  /// <summary>
  /// Class that represents the XNL data message.
  /// </summary>
  class XnlDataMsg: XnlMessage
  {
    /// <summary>
    /// The payload starts after a 12-byte header.
    /// </summary>
    private const int PAYLOAD_OFFSET = 12;

    private byte[]  _payload;

    /// <summary>
    /// The bytes sent from the radio, which should be an Xcmp message.
    /// </summary>
    public byte[] Payload
    {
      get
      {
        // A copy is returned so callers cannot change the stored bytes.
        return (byte[])_payload.Clone();
      }
    }

    /// <summary>
    /// Class constructor used when parsing incoming data from the radio.
    /// </summary>
    /// <param name="buffer">the buffer to parse</param>
    /// <param name="offset">the position within the buffer to start parsing from</param>
    public XnlDataMsg(
      byte[]  buffer,
      int     offset ):
        base( buffer, offset ) {}

    /// <summary>
    /// Class constructor.
    /// </summary>
    public XnlDataMsg(
      byte  rolloverCounter,
      int   destinationAddress,
      int   sourceAddress,
      int   transactionId,
      byte[]    payload ):
      base(
      XnlOpcode.XNL_DATA_MSG,
      XnlProtocolId.XCMP,
      GetNewRolloverCounter(),
      destinationAddress,
      sourceAddress,
      transactionId )
    {
      _payload = payload;

      // The XNL payload is just the Xcmp message, so the size is easy to compute.
      PayloadLength = payload.Length;
    }

    /// <understory />
    protected override void ParsePayload( byte[] buffer, int offset )
    {
      // PayloadLength comes from the header that the base class parsed before this method runs.
      _payload = new byte[PayloadLength];
      Array.Copy( buffer, offset + PAYLOAD_OFFSET, _payload, 0, _payload.Length );
    }

    /// <understory />
    protected override void FormatPayload( byte[] buffer )
    {
      _payload.CopyTo( buffer, PAYLOAD_OFFSET );
    }
  }
}
