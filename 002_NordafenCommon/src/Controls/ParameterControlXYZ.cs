/*
 * Edits three signed bytes typed as "x, y, z" and packs them into the low 24 bits of a uint, with
 * x highest; SetValue unpacks them and formats them back.
 */
using System;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  public partial class ParameterControlXYZ : ParameterControlSimple
  {
    /// <summary>
    /// The base has a constructor with 3 args
    /// </summary>
    public ParameterControlXYZ()
      : base("", "", "")
    {
      InitializeComponent();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="displayName">Name displayed on the label</param>
    /// <param name="description">Parameter description</param>
    public ParameterControlXYZ(String displayName, String description)
      : base(displayName, description, "(x, y, z)")
    {
      InitializeComponent();
    }

    public override DataUnion GetValue()
    {
      DataUnion value = new DataUnion();   // safe
      value.UInt = 0;
      sbyte val;
      string[] strings = _valueTextBox.Text.Split(',');
      // Exactly three comma-separated parts are needed, and each is parsed as an sbyte (-128 to
      // 127) after trimming.
      if (strings.Length == 3)
      {
        foreach (string x in strings)
        {
          // Shifting before each OR puts x in bits 16 to 23; "1, -2, 3" builds 0x01, then 0x1FE,
          // then 0x1FE03, with -2 stored as 0xFE.
          value.UInt = value.UInt << 8;
          if (sbyte.TryParse(x.Trim(), out val))
            value.UInt = value.UInt | ((uint)(byte)val);
          else
            throw new ArgumentException("The value must be in the format \"x, y, z\"");
        }
        return value;
      }
      else
        throw new ArgumentException("The value must be in the format \"x, y, z\"");
    }

    public override void SetValue(DataUnion value)
    {
      sbyte x, y, z;
      // The sbyte casts undo the byte packing and turn 0xFE back into -2; the top byte is never
      // read.
      x = (sbyte)((value.UInt & 0x00FF0000) >> 16);
      y = (sbyte)((value.UInt & 0x0000FF00) >> 8);
      z = (sbyte)((value.UInt & 0x000000FF));

      string newValue = String.Format("{0}, {1}, {2}", x, y, z);

      BeginInvoke(
        new Action(
        () =>
        {
          _valueTextBox.Text = newValue;
        }
      ));
    }

    public override bool ValidateValue(DataUnion value, out String errorMsg)
    {
      // Parsing already enforces the format and range, so nothing more is checked.
      errorMsg = "";
      return true;
    }
  }
}
