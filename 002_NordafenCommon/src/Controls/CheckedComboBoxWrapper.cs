/*
 * Wraps a CheckedComboBox through ControlWrapperBase and stops the mouse wheel from reaching the
 * wrapped control's default wheel handling.
 */
using System.Windows.Forms;

using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
    public partial class CheckedComboBoxWrapper : CheckedComboBoxWrapper_TEMP
    {
        public CheckedComboBoxWrapper()
        {
            InitializeComponent();

            // Marking each wheel event handled makes the control skip its default wheel
            // processing.
            Control.MouseWheel += (s, e) => ((HandledMouseEventArgs)e).Handled = true;
        }
    }

    public class CheckedComboBoxWrapper_TEMP : ControlWrapperBase<CheckedComboBox>
    {
        public CheckedComboBoxWrapper_TEMP()
        {
            
        }
    }
}
