using System;
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  /// <summary>
  /// Shows which form a form segment holds (DataUnion.FormSegment). The form itself is loaded by
  /// the container when the Import button raises ImportClicked.
  /// </summary>
  public class ParameterControlForm : ParameterControlSegment
  {
    private Button _importButton = new Button();

    public event EventHandler ImportClicked;

    public ParameterControlForm(string displayName, string description)
      : base(displayName, description, new DataUnion { FormSegment = FormSegment.Empty() })
    {
      _importButton.Location = new System.Drawing.Point(530, 6);
      _importButton.Text = "Import...";
      _importButton.Click += (s, e) => { if (ImportClicked != null) ImportClicked(this, EventArgs.Empty); };
      Controls.Add(_importButton);
    }

    protected override string Describe(DataUnion value)
    {
      return value.FormSegment.IsValid()
        ? String.Format("Form ID {0}, Revision {1}", value.FormSegment.FormID, value.FormSegment.Revision)
        : "No Form";
    }

    public override void Enable(bool enable)
    {
      _importButton.Enabled = enable;
    }
  }
}
