/*
 * Puts a ComboBox in a labeled row and limits it to choosing from its list.
 */
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    public partial class ComboBoxWrapper : ComboBoxWrapper_TEMP
    {
        public ComboBoxWrapper()
        {
            InitializeComponent();

            Control.DropDownStyle = ComboBoxStyle.DropDownList;
            // Marking wheel events as handled stops scrolling over the box from changing its
            // selection.
            Control.MouseWheel += (s,e) => ((HandledMouseEventArgs)e).Handled = true;
        }
    }

    public class ComboBoxWrapper_TEMP : ControlWrapperBase<ComboBox>
    {
        public ComboBoxWrapper_TEMP()
        {

        }
    }
}
