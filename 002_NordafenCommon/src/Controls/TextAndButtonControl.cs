/*
 * A disabled text box beside a "..." button. SetText fills the text box, and ButtonClicked
 * forwards subscriptions straight to the button's Click event.
 */
using System.Windows.Forms;
using System;

namespace Nordafen.Common.Controls
{
    public partial class TextAndButtonControl : UserControl
    {
        public TextAndButtonControl()
        {
            InitializeComponent();
        }

        public void SetText(string text)
        {
            _textBox.Text = text;
        }

        /// <summary>
        /// Handlers are attached to the inner button, so their sender is the button rather than
        /// this control.
        /// </summary>
        public event EventHandler ButtonClicked
        {
            add
            {
                _button.Click += value;
            }

            remove
            {
                _button.Click -= value;
            }
        }
    }
}
