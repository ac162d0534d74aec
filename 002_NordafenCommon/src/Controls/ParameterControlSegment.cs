using System;
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  /// <summary>
  /// Shows what a form or polygon segment value holds; the value is loaded from a file by the
  /// container, not typed in, so the control only keeps and describes it.
  /// </summary>
  public abstract class ParameterControlSegment : ParameterControl
  {
    private Label _segmentLabel = new Label();
    private DataUnion _value;

    protected ParameterControlSegment(string displayName, string description, DataUnion empty)
      : base(displayName, description, "")
    {
      _segmentLabel.Location = new System.Drawing.Point(345, 11);
      _segmentLabel.AutoSize = true;
      Controls.Add(_segmentLabel);
      _value = empty;
      ShowSegment();
    }

    protected abstract string Describe(DataUnion value);

    private void ShowSegment()
    {
      _segmentLabel.Text = Describe(_value);
    }

    public override DataUnion GetValue()
    {
      return _value;
    }

    public override void SetValue(DataUnion value)
    {
      // The value is kept at once, so GetValue returns it even for a hidden control whose window
      // does not exist yet; only the label waits for the UI thread.
      _value = value;
      if (IsHandleCreated)
        BeginInvoke(new Action(ShowSegment));
      else
        ShowSegment();
    }

    public override bool ValidateValue(DataUnion value, out string errorMsg)
    {
      errorMsg = "";
      return true;
    }

    public override void Enable(bool enable)
    {
    }

    protected override void InvokeFocusAndHighlight()
    {
      Focus();
    }
  }
}
