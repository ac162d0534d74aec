using System.Windows.Forms;

namespace Nordafen.Common.GUI
{
    /// <summary>
    /// Base of the small modal dialogs: a tool window centred on its parent, not in the taskbar,
    /// closed by Escape (the same settings as MyMessageBox).
    /// </summary>
    public class PopupForm : Form
    {
        public PopupForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ShowIcon = false;
            KeyPreview = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
                Close();
        }
    }
}
