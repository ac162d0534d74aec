using System;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.SignalingControl
{
  /// <summary>
  /// Enumeration of possible Call Control types.
  /// </summary>
  public enum CallBroadcastType: byte
  {
        // Tetra.CAI.InterfaceRSA uses the XCMP field names
        XcmpIndividual          = 0x01,
        /// <summary>
        /// Every value has two names, so ToString, as used in Description, may return either name
        /// for the same value.
        /// </summary>
        XcmpGroup               = 0x02,
        XcmpTelephoneInbound    = 0x03,
        XcmpTelephoneOutbound   = 0x04,
        XcmpDatagram            = 0x05,
        XcmpSlot1Raw            = 0x06,
        XcmpAlertToneRX         = 0x07,
        XcmpAlertToneTX         = 0x08,
        XcmpConventional        = 0x09,
        XcmpEnhanced            = 0x0A,
        XcmpRSA                 = 0x0B,
        XcmpSubscriber1to1      = 0x0C,
        XcmpSubscriberGroupcall = 0x0D,
        XcmpCPS                 = 0x0E,
        XcmpPDTDirectMode       = 0x0F,
        XcmpUserInterface       = 0x10,
        XcmpMotoTRScall         = 0x11,
        XcmpIPSITelephoneInbound    = 0x12,
        XcmpIPSITelephoneOutbound   = 0x13,
        // RadioLink v5.5f13 names
        VoiceCallFromRadio      = 0x01,
        VoiceCallToRadio        = 0x02,
        DigitalTelephoneInbound = 0x03,
        DigitalTelephoneOutbound = 0x04,
        DatagramCall            = 0x05,
        Slot1RawCall            = 0x06,
        AlertToneFromRadio      = 0x07,
        AlertToneToRadio        = 0x08,
        ConventionalVoiceCallFromRadio = 0x09,
        ConventionalVoiceCallFromRadioEnhance = 0x0a,
        ConventionalVoiceCallToRadio = 0x0b,
        Voice1to1Call           = 0x0c,
        VoiceToGroupCall        = 0x0d,
        CPSCall                 = 0x0e,
        DirectModePDTCall       = 0x0f,
        UserInterfaceCall       = 0x10,
        CallByMotoTrbo          = 0x11,
        InboundSIPTelephoneCall = 0x12,
        OutboundSIPTelephoneCall = 0x13,
  }

  /// <summary>
  /// Enumeration of possible Call Control subtypes. These are broadcasts initiated
  /// from other radios to the local radio.
  /// </summary>
  public enum CallBroadcastState: byte
  {
        // Tetra.CAI.InterfaceRSA uses the XCMP field names
        XcmpStart = 0x01,
        /// <summary>
        /// As with CallBroadcastType, each value has two names, and a parsed value's name shown in logs can
        /// be either one.
        /// </summary>
        XcmpStop    = 0x02,
        XcmpRequest       = 0x03,
        XcmpGrant   = 0x04,
        XcmpNoGrant            = 0x05,
        XcmpLocalBusy   = 0x06,
        XcmpRemoteBusy         = 0x07,
        XcmpHangTime     = 0x08,
        XcmpAbort     = 0x09,
        XcmpRemoteHoldOff      = 0x0A,
        XcmpIndCallChange           = 0x0B,
        XcmpEmergencyIdentifier            = 0x0C,
        XcmpCallTerminatedByWatchdog     = 0x0D,
        XcmpDMOBTDirectModeCallStart  = 0x0E,
        XcmpTxInhibited       = 0x0F,
        XcmpEmergencyCallExitRequest           = 0x10,
        XcmpChangeoverRejected   = 0x11,
        XcmpSetupIdle     = 0x12,
        XcmpQueued    = 0x13,
        XcmpHighPriorityCall    = 0x14,
        XcmpIncallQualityChange         = 0x15,
        XcmpChangeoverToUnconfirmedFailedChannel          = 0x16,
        // RadioLink v5.5f13 names
        StartOfTransmissionWithToneOrTransmitting  = 0x01,
        EndOfTransmission       = 0x02,
        ReceivingCallVoice      = 0x03,
        ChannelGranted          = 0x04,
        NotGranted              = 0x05,
        LocalRadioBusy          = 0x06,
        CallRejectedRemoteBusy  = 0x07,
        HangTime                = 0x08,
        Abort                   = 0x09,
        RemotePendDisable       = 0x0a,
        CallStateChangedFromPvtToGroup = 0x0b,
        EmergencyIDDataBeingSent = 0x0c,
        TransmitTimerExpired    = 0x0d,
        DMODirectModeCallStart  = 0x0e,
        CoreRadioTransmitInhibit = 0x0f,
        EmergencyCallExitRequest = 0x10,
        ChanelChangeOverReject_VotingHysteresis = 0x11,
        SetupIdle               = 0x12,
        WaitingInQueue          = 0x13,
        MediumPriorityCall      = 0x14,
        InVoiceCallQualityChange = 0x15,
        ChangeOverToUnconfirmedFailedChannel = 0x16,
  }

  /// <summary>
  /// Class that encapsulates the Call Control broadcast Xcmp message, which is
  /// initiated from another radio.
  /// </summary>
  public class CallControlBroadcast: XcmpMessage
  {
    /// <summary>
    /// The RdioId value that is returned if we are the source of the break.
    /// </summary>
    public const int LOCAL_RADIO_ID = 0x00;

    /// <summary>
    /// Offsets count from the start of the XCMP message; bytes 0 and 1 come before the type.
    /// </summary>
    private const int TYPE_OFFSET = 2;
    private const int STATE_OFFSET = 3;
    private const int ADDRESS_OFFSET = 4;
    private const int PAYLOAD_MIN_LENGTH = 4;

    private CallBroadcastType _type;
    private CallBroadcastState _state;
    private uint _radioId;

    /// <summary>
    /// Get the type of call from this broadcast.
    /// </summary>
    public CallBroadcastType Type
    {
      get
      {
        return _type;
      }
    }

    /// <summary>
    /// Get the state of the call from this broadcast.
    /// </summary>
    public CallBroadcastState State
    {
      get
      {
        return _state;
      }
    }

    /// <summary>
    /// Get the 24 bit radio ID of the transmitting radio.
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
    internal CallControlBroadcast( byte[] buffer, int offset ): base( buffer, offset )
    {
    }

    /// <understory />
    protected override void ParsePayload( byte[] buffer, int offset )
    {
      // This needs at least 6 bytes from offset: the type, the state and the start of the address;
      // ParseRemoteAddress reads the rest.
      if ( offset + TYPE_OFFSET + PAYLOAD_MIN_LENGTH > buffer.Length )
      {
        throw new XcmpException( XcmpError.Parsing, "Buffer too small" );
      }

      _type = (CallBroadcastType)buffer[offset + TYPE_OFFSET];
      _state = (CallBroadcastState)buffer[offset + STATE_OFFSET];

      int payloadOffset = offset + ADDRESS_OFFSET;

      UInt32 remoteRadioId;
      // ParseRemoteAddress moves payloadOffset past the address it reads.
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
      throw new NotSupportedException( "Call Control Broadcast cannot be formatted" );
    }

    /// <summary>
    /// Get a description of this message.
    /// </summary>
    public override string Description()
    {
      // The opcode is shown as 4 hex digits; for example 0x0000041C appears as 041C.
      return String.Format( "Call Control Broadcast ({0:X4}) Type={1}, State={2}, RadioId={3}",
        (ushort)Opcode, _type, _state, _radioId );
    }
  }
}
