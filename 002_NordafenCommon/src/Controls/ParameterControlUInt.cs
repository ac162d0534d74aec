/*
 * Edits an unsigned 32-bit number as plain text in DataUnion.UInt. GetValue throws when the
 * trimmed text is not a whole number from 0 to 4294967295. ValidateValue enforces LowerBound and
 * UpperBound only where the base class marks them as set.
 */
using System;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  /// <summary>
  /// Text box for an unsigned 32-bit value (DataUnion.UInt).
  /// </summary>
  public class ParameterControlUInt : ParameterControlSimple
  {
    public ParameterControlUInt(String displayName, String description, String units)
      : base(displayName, description, units)
    {
    }

    public override DataUnion GetValue()
    {
      DataUnion value = new DataUnion();
      uint u;
      if (!uint.TryParse(_valueTextBox.Text.Trim(), out u))
        throw new ArgumentException("Could not parse UInt32");
      value.UInt = u;
      return value;
    }

    public override void SetValue(DataUnion value)
    {
      string newValue = value.UInt.ToString();
      BeginInvoke(new Action(() => { _valueTextBox.Text = newValue; }));
    }

    public override bool ValidateValue(DataUnion value, out String errorMsg)
    {
      // Bounds are inclusive and checked only when set.
      if (_lowerProtected && value.UInt < (long)LowerBound)
      {
        // Example: with a set lower bound of 10, the value 9 fails here with this message.
        errorMsg = String.Format("Value must be greater or equal than {0}.", LowerBound);
        return false;
      }
      if (_upperProtected && value.UInt > (long)UpperBound)
      {
        errorMsg = String.Format("Value must be less or equal than {0}.", UpperBound);
        return false;
      }
      errorMsg = "";
      return true;
    }
  }
}
