/*
 * Edits a double in the shared text box: GetValue parses the text, ValidateValue checks it against
 * the inherited integer bounds, and SetValue writes it back on the UI thread.
 */
using System;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  public partial class ParameterControlDouble : ParameterControlSimple
  {
    /// <summary>
    /// The base has a constructor with 3 args
    /// </summary>
    public ParameterControlDouble()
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
    public ParameterControlDouble(String displayName, String description, String units)
      : base(displayName, description, units)
    {
      InitializeComponent();
    }

    public override DataUnion GetValue()
    {
      DataUnion value = new DataUnion();   // safe
      try
      {
        value.Double = double.Parse(_valueTextBox.Text);
      }
      catch
      {
        throw new ArgumentException("Could not parse double");
      }
      return value;
    }

    public override void SetValue(DataUnion value)
    {
      string newValue = value.Double.ToString();

      // BeginInvoke queues the update on the UI thread and returns at once, so the box may not
      // show the new value yet.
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

      // A bound of -1 clears its protected flag and that side goes unchecked; with lower 0 and
      // upper 100, 100.5 fails with the upper message.
      if (_lowerProtected && value.Double < LowerBound)
      {
        errorMsg = String.Format("Value must be greater or equal than {0}.", (double)LowerBound);
        return false;
      }

      if (_upperProtected && value.Double > UpperBound)
      {
        errorMsg = String.Format("Value must be less or equal than {0}.", (double)UpperBound);
        return false;
      }

      errorMsg = "";
      return true;
    }
  }
}
