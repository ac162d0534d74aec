namespace Nordafen.RadioLib.Mototrbo.Text
{
  /// <summary>
  /// Acknowledgement that a text message arrived; it carries only the sequence number being
  /// acknowledged.
  /// </summary>
  public class TextAckMessage : TextMessage
  {
    private byte _sequenceNumber;

    public byte SequenceNumber
    {
      get
      {
        return _sequenceNumber;
      }
    }

    public TextAckMessage(Addressing.MototrboAddress address, byte sequenceNumber)
      : base(address)
    {
      _sequenceNumber = sequenceNumber;
    }

    protected override string _Description()
    {
      return string.Format("Text message ack, SEQ{0}", (object)_sequenceNumber);
    }

    /// <summary>
    /// Fixed 6-byte frame: the size 4 counts the four bytes that follow it, and the sequence is
    /// split across the two header bytes the same way Parse joins them.
    /// </summary>
    public override byte[] Format()
    {
      return new byte[]
        {
          0x00, 0x04, // length

          0x9f, // PDU, ACK
          0x00, // address size, no addresses
          (byte)(0x80 | (_sequenceNumber & 0x1f)), // PDU header, U=1, low SEQ bits
          (byte)(_sequenceNumber & 0x60) // PDU header, high SEQ bits
        };
    }

  }

}
