using System;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  /// <summary>
  /// Radio zone and channel typed as "zone, channel"; the zone is kept in the upper 16 bits of
  /// DataUnion.UInt and the channel in the lower 16.
  /// </summary>
  public class ParameterControlChannel : ParameterControlSimple
  {
    public ParameterControlChannel(String displayName, String description)
      : base(displayName, description, "(zone, channel)")
    {
    }

    public override DataUnion GetValue()
    {
      DataUnion value = new DataUnion();
      ushort zone, channel;
      string[] parts = _valueTextBox.Text.Split(',');
      if (parts.Length != 2 || !ushort.TryParse(parts[0].Trim(), out zone) || !ushort.TryParse(parts[1].Trim(), out channel))
        throw new ArgumentException("The value must be in the format \"zone, channel\"");
      value.UInt = ((uint)zone << 16) | channel;
      return value;
    }

    public override void SetValue(DataUnion value)
    {
      string newValue = String.Format("{0}, {1}", value.UInt >> 16, value.UInt & 0xFFFF);
      BeginInvoke(new Action(() => { _valueTextBox.Text = newValue; }));
    }

    public override bool ValidateValue(DataUnion value, out String errorMsg)
    {
      errorMsg = "";
      return true;
    }
  }
}
