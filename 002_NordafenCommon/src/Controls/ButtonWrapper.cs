/*
 * Declares ButtonWrapper, which runs its designer InitializeComponent on top of
 * ButtonWrapper_TEMP, a ControlWrapperBase<Button> subclass.
 */
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    public partial class ButtonWrapper : ButtonWrapper_TEMP
    {
        public ButtonWrapper()
        {
            InitializeComponent();
        }
    }

    public class ButtonWrapper_TEMP : ControlWrapperBase<Button>
    {
        public ButtonWrapper_TEMP()
        {
            
        }
    }
}
