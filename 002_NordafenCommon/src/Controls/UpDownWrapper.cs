using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    /// <summary>
    /// A NumericUpDown with its display name. The range starts at 0..int.MaxValue, because the
    /// designer files that use it set no Minimum or Maximum.
    /// </summary>
    public class UpDownWrapper : ControlWrapperBase<NumericUpDown>
    {
        public UpDownWrapper()
        {
            Control.Maximum = int.MaxValue;
        }
    }
}
