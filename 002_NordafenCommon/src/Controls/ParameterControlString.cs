/*
 * Edits a name of one to eight characters, stored as eight bytes in Opaque8 and padded with zero
 * bytes; SetValue drops the zero bytes to rebuild the text.
 */
using System;
using System.Windows.Forms;
using Nordafen.Common.Utility;


namespace Nordafen.Common.Controls
{
  public partial class ParameterControlString : ParameterControlSimple
  {
    /// <summary>
    /// The base has a constructor with 3 args
    /// </summary>
    public ParameterControlString()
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
    public ParameterControlString(String displayName, String description, String units)
      : base(displayName, description, units)
    {
      InitializeComponent();
      // Only this constructor caps typing at eight characters; GetValue still rejects longer text
      // coming from the other constructor or from Text set in code.
      _valueTextBox.MaxLength = 8;
    }

    public override DataUnion GetValue()
    {
      DataUnion value = new DataUnion();
      if (_valueTextBox.Text.Length == 0)
        throw new ArgumentException("Cannot be empty");
      if (_valueTextBox.Text.Length > 8)
        throw new ArgumentException("Cannot be longer than 8 characters");
      byte[] nameChars = new byte[8];
      for (int i = 0; i < 8; i++)
        nameChars[i] = i < _valueTextBox.Text.Length ? (byte)_valueTextBox.Text[i] : (byte)0;

      value.Opaque8 = nameChars;

      return value;
    }

    public override void SetValue(DataUnion value)
    {
      string newValue = "";
      // Zero bytes are skipped wherever they occur, not only at the end.
      foreach (byte b in value.Opaque8)
        if (b != 0)
          newValue += (char)b;

       this.BeginInvoke(new Action(
        () =>
        {
          _valueTextBox.Text = newValue;
        }
      ));
    }

    public override bool ValidateValue(DataUnion value, out String errorMsg)
    {
      // These checks read the text box, not the value passed in, and repeat the checks GetValue
      // has already made.
      if (_valueTextBox.Text.Length == 0)
      { errorMsg = "Cannot be empty"; return false; }
      if (_valueTextBox.Text.Length > 8)
      { errorMsg = "Cannot be longer than 8 characters"; return false; }

      errorMsg = "";
      return true;
    }
  }
}
