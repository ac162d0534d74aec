/*
 * Follows the same scheme as the double control but with int.Parse and Int; both bounds are
 * inclusive, so a value equal to either one passes.
 */
using System;
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  public partial class ParameterControlInt : ParameterControlSimple
  {
    /// <summary>
    /// The base has a constructor with 3 args
    /// </summary>
    public ParameterControlInt()
      : base("", "", "")
    {
      InitializeComponent();
    }   

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="displayName">Name displayed on the label</param>
    /// <param name="description">Parameter description</param>
    /// <param name="units">Units</param>
    public ParameterControlInt(String displayName, String description, String units)
      : base(displayName, description, units)
    {
      InitializeComponent();
    }

    public override DataUnion GetValue()
    {
      DataUnion value = new DataUnion();
      try
      {
        // Text such as "3000000000" overflows Int32 and, like "abc" or an empty box, is turned
        // into the ArgumentException below.
        value.Int = int.Parse(_valueTextBox.Text);
      }
      catch
      {
        throw new ArgumentException("Could not parse Int32");
      }
      return value;
    }

    public override void SetValue(DataUnion value)
    {
      // The string is built on the calling thread; only the text box assignment is queued to the
      // UI thread.
      string newValue = value.Int.ToString();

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

      // With LowerBound set to 5 through the property, which turns protection on, 4 fails with
      // "Value must be greater or equal than 5." while 5 passes.
      if (_lowerProtected && value.Int < LowerBound)
      {
        errorMsg = String.Format("Value must be greater or equal than {0}.", LowerBound);
        return false;
      }

      if (_upperProtected && value.Int > UpperBound)
      {
        errorMsg = String.Format("Value must be less or equal than {0}.", UpperBound);
        return false;
      }

      errorMsg = "";
      return true;
    }
  }
}
