/*
 * Puts a CheckBox in a labeled row, then turns off its docking and lets it size itself to its
 * text.
 */
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    public partial class CheckBoxWrapper : CheckBoxWrapper_TEMP
    {
        public CheckBoxWrapper()
        {
            InitializeComponent();

            Control.Dock = DockStyle.None;
            Control.AutoSize = true;
        }
    }

    public class CheckBoxWrapper_TEMP : ControlWrapperBase<CheckBox>
    {
        public CheckBoxWrapper_TEMP()
        {

        }
    }
}
