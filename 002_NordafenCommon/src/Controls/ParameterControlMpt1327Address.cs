/*
 * Converts between "prefix-ident" text and a packed MPT1327 address in DataUnion.UInt: prefix
 * shifted left 13 bits, ident in the low 13. GetValue only checks the text's shape and throws
 * ArgumentException otherwise; the number ranges are checked by ValidateValue.
 */
using System;
using System.Text.RegularExpressions;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  /// <summary>
  /// MPT1327 address typed as "prefix-ident" (prefix 0-127, ident 1-8100); DataUnion.UInt holds
  /// the 20-bit address, prefix in bits 13-19 and ident in bits 0-12.
  /// </summary>
  public class ParameterControlMpt1327Address : ParameterControlSimple
  {
    /// <summary>
    /// One to three digits, a hyphen and one to four digits, with no spaces inside.
    /// </summary>
    private static readonly Regex _format = new Regex("^(\\d{1,3})-(\\d{1,4})$");

    public ParameterControlMpt1327Address(String displayName, String description)
      : base(displayName, description, "(prefix-ident)")
    {
    }

    public override DataUnion GetValue()
    {
      DataUnion value = new DataUnion();
      Match m = _format.Match(_valueTextBox.Text.Trim());
      if (!m.Success)
        throw new ArgumentException("The value must be in the format \"prefix-ident\"");
      // "5-0123" gives 5 << 13 | 123 = 41083.
      value.UInt = (uint.Parse(m.Groups[1].Value) << 13) | uint.Parse(m.Groups[2].Value);
      return value;
    }

    public override void SetValue(DataUnion value)
    {
      // The ident is padded to four digits, so 41083 shows as "5-0123".
      string newValue = String.Format("{0}-{1:0000}", (value.UInt >> 13) & 0x7F, value.UInt & 0x1FFF);
      BeginInvoke(new Action(() => { _valueTextBox.Text = newValue; }));
    }

    public override bool ValidateValue(DataUnion value, out String errorMsg)
    {
      uint prefix = value.UInt >> 13, ident = value.UInt & 0x1FFF;
      // Ident 0 is refused as well as values over 8100.
      errorMsg = (prefix > 127 || ident < 1 || ident > 8100) ? "Prefix must be 0-127 and ident 1-8100." : "";
      return errorMsg == "";
    }
  }
}
