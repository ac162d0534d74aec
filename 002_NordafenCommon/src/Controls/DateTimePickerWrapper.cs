/*
 * A labeled row around a DateTimePicker, with no behavior beyond the wrapper base.
 */
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    public partial class DateTimePickerWrapper : ControlWrapperBase<DateTimePicker>
    {
        public DateTimePickerWrapper()
        {
            InitializeComponent();
        }
    }
}
