using Nordafen.Common.Utility;

using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Zalnodor
{
  /// <summary>
  /// Zalnodor data message whose payload is the address text followed directly by the data bytes
  /// converted to a string.
  /// </summary>
  public abstract class LongDataMessage: ZalnodorMessage
  {
    byte[] _data;
    IRadioAddress _address;

    public byte[] Data
    {
      get
      {
        return _data;
      }
    }

    public IRadioAddress Address
    {
      get
      {
        return _address;
      }
    }

    internal LongDataMessage(string cmd, int seq, IRadioAddress address, byte[] data)
      : base(cmd, seq)
    {
      _address = address;
      _data = data;
    }

    protected override string FormatPayload()
    {
      // Nothing separates the address from the data, so the address text has to have a known
      // length for the receiver to split them.
      return string.Format("{0}{1}", _address, Conversions.ToString(_data, 0));
    }

    public override string Description()
    {
      return string.Format("Data Message, Address={0}, Data={1}", _address, Conversions.ToString(_data, 0));
    }
  }
}
