/*
 * Adds the one text box shared by the text-based parameter controls, which gets focus and has its
 * text selected on a validation error and is what Enable switches. Subclasses supply the parsing
 * and checking.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Nordafen.Common.Utility;
using Nordafen.Common.GUI;

namespace Nordafen.Common.Controls
{
  public abstract partial class ParameterControlSimple : ParameterControl
  {
    protected override void InvokeFocusAndHighlight()
    {
      _valueTextBox.Focus();
      _valueTextBox.SelectAll();
    }

    public override void Enable(bool enable)
    {
      _valueTextBox.Enabled = enable;
    }

    public ParameterControlSimple(string name, string description, string units)
      : base(name, description, units)
    {
      InitializeComponent();
    }

    private void _valueTextBox_Validating(object sender, CancelEventArgs e)
    {
    }
  }
}
