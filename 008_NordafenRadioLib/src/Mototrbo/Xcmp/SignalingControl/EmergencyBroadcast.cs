using System;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.SignalingControl
{
  /// <summary>
  /// Class that encapsulates the Emergency broadcast Xcmp message, which is
  /// initiated from another radio.
  /// </summary>
  public class EmergencyBroadcast: XcmpMessage
  {
    /// <summary>
    /// The RadioId value that is returned if we are the source of the emergency.
    /// </summary>
    public const int LOCAL_RADIO_ID = 0x00;

    /// <summary>
    /// The status byte sits where CallControlBroadcast has its type, and the address follows it
    /// directly at byte 3.
    /// </summary>
    private const int STATUS_OFFSET = 2;
    private const int ADDRESS_OFFSET = 3;
    private const int PAYLOAD_MIN_LENGTH = 3;

    private EmergencyStatus _status;
    private uint _radioId;

    /// <summary>
    /// Get the emergency status from this broadcast.
    /// </summary>
    public EmergencyStatus Status
    {
      get
      {
        return _status;
      }
    }

    /// <summary>
    /// Get the radio ID of the radio in emergency.
    /// </summary>
    public uint RadioId
    {
      get
      {
        return _radioId;
      }
    }

    /// <summary>
    /// Class constructor for parsing an XCMP message into this object.
    /// </summary>
    internal EmergencyBroadcast( byte[] buffer, int offset ): base( buffer, offset )
    {
    }

    /// <understory />
    protected override void ParsePayload( byte[] buffer, int offset )
    {
      // This needs at least 5 bytes from offset: the status byte and the start of the address.
      if ( offset + STATUS_OFFSET + PAYLOAD_MIN_LENGTH > buffer.Length )
      {
        throw new XcmpException( XcmpError.Parsing, "Buffer too small" );
      }

      _status = (EmergencyStatus)buffer[offset + STATUS_OFFSET];

      int payloadOffset = offset + ADDRESS_OFFSET;

      UInt32 remoteRadioId;
      // A failure to parse the address rejects the whole message instead of leaving RadioId at 0,
      // which would read as LOCAL_RADIO_ID.
      if ( ParseRemoteAddress( buffer, ref payloadOffset, out remoteRadioId ) )
      {
        _radioId = remoteRadioId;
      }
      else
      {
        throw new XcmpException( XcmpError.Parsing, "Could not parse remote address" );
      }
    }

    /// <understory />
    protected override void FormatPayload( byte[] buffer )
    {
      // This is only a received (parsed) message type so we don't need to do this.
      throw new NotSupportedException( "Emergency Broadcast cannot be formatted" );
    }

    /// <summary>
    /// Get a description of this message.
    /// </summary>
    public override string Description()
    {
      return String.Format( "Emergency Broadcast ({0:X4}) RadioId={1}, Status={2}",
        (ushort)Opcode, _radioId, _status );
    }
  }
}
