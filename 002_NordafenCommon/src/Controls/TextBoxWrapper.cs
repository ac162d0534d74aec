/*
 * A labeled row around a TextBox. The subclass adds only its own designer setup on top of the
 * wrapper base.
 */
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    public partial class TextBoxWrapper : TextBoxWrapper_TEMP
    {
        public TextBoxWrapper()
        {
            InitializeComponent();
        }
    }

    public class TextBoxWrapper_TEMP : ControlWrapperBase<TextBox>
    {
        public TextBoxWrapper_TEMP()
        {

        }
    }
}
