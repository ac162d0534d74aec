/*
 * Maps a single check box to DataUnion.Bool; it offers no extra input, so any value passes
 * validation.
 */
using System;
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  /// <summary>
  /// Check box for a boolean value (DataUnion.Bool).
  /// </summary>
  public class ParameterControlCheckBox : ParameterControl
  {
    private CheckBox _checkBox = new CheckBox();

    public ParameterControlCheckBox(string displayName, string description)
      : base(displayName, description, "")
    {
      _checkBox.Location = new System.Drawing.Point(345, 10);
      _checkBox.AutoSize = true;
      Controls.Add(_checkBox);
    }

    /// <summary>
    /// Reads the box state directly; only SetValue goes through the UI thread.
    /// </summary>
    public override DataUnion GetValue()
    {
      DataUnion value = new DataUnion();
      value.Bool = _checkBox.Checked;
      return value;
    }

    public override void SetValue(DataUnion value)
    {
      // The value is read before BeginInvoke so the queued action only uses the captured bool.
      bool b = value.Bool;
      // BeginInvoke queues the change on the UI thread, so the box updates after SetValue returns.
      BeginInvoke(new Action(() => { _checkBox.Checked = b; }));
    }

    public override bool ValidateValue(DataUnion value, out string errorMsg)
    {
      errorMsg = "";
      return true;
    }

    public override void Enable(bool enable)
    {
      _checkBox.Enabled = enable;
    }

    protected override void InvokeFocusAndHighlight()
    {
      _checkBox.Focus();
    }
  }
}
