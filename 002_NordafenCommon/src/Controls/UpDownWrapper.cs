using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    public class UpDownWrapper : UpDownWrapper_TEMP
    {
        public UpDownWrapper()
        {
            // NumericUpDown stops at 100 by default; the forms set ports, durations and
            // distances above that and narrow the range themselves where they need to.
            Control.Maximum = int.MaxValue;
        }
    }

    public class UpDownWrapper_TEMP : ControlWrapperBase<NumericUpDown>
    {
    }
}
