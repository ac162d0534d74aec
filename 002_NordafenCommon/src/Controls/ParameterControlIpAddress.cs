/*
 * Edits an IPv4 address as dotted text and stores it as one uint, with the first octet in the top
 * byte. GetValue parses the text with the regex below; SetValue splits the uint back into four
 * decimal octets.
 */
using System;
using Nordafen.Common.Utility;
using System.Text.RegularExpressions;

namespace Nordafen.Common.Controls
{
  public partial class ParameterControlIpAddress : ParameterControlSimple
  {
    /// <summary>
    /// The base has a constructor with 3 args
    /// </summary>
    public ParameterControlIpAddress()
      : base ("", "", "")
    {
      InitializeComponent();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="displayName">Name displayed on the label</param>
    /// <param name="description">Parameter description</param>
    public ParameterControlIpAddress(String displayName, String description)
      : base(displayName, description, "")
    {
      InitializeComponent();
    }

    public override DataUnion GetValue()
    {
      DataUnion value = new DataUnion();   // safe
      Match m = _parseRegex.Match(_valueTextBox.Text);
      if(m.Success)
        value.UInt = (UInt32.Parse(m.Groups[1].Value) << 24) 
             + (UInt32.Parse(m.Groups[2].Value) << 16)
             + (UInt32.Parse(m.Groups[3].Value) << 8)
             + (UInt32.Parse(m.Groups[4].Value));
      else
        throw new ArgumentException("Invalid IP Address");
      return value;
    }

    /// <summary>
    /// Each group allows only 0 to 255, with leading zeros such as "010" accepted, so each shifted
    /// octet stays in its own byte and the additions never carry.
    /// </summary>
    private Regex _parseRegex = new Regex(@"^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$");

    public override void SetValue(DataUnion value)
    {
      string newValue = String.Format("{0}.{1}.{2}.{3}", (value.UInt & 0xFF000000) >> 24, (value.UInt & 0x00FF0000) >> 16, (value.UInt & 0x0000FF00) >> 8, value.UInt & 0x000000FF);

      BeginInvoke(
        new Action(
        () =>
        {
          _valueTextBox.Text = newValue;
        }
      ));
    }

    /// <summary>
    /// Any address the regex accepted is already in range, so nothing more is checked here.
    /// </summary>
    public override bool ValidateValue(DataUnion value, out String errorMsg)
    {
      errorMsg = "";
      return true;
    }

  }
}
