using System;
using System.Windows.Forms;
using Nordafen.Common.Properties;

namespace Nordafen.Common.GUI
{
    /// <summary>
    /// About box: the company logo, the program's title and version, and the copyright from the
    /// given year to this one.
    /// </summary>
    public class NordafenAboutBox : PopupForm
    {
        public NordafenAboutBox(string title, string version, int year)
        {
            Text = "About " + title;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            layout.Controls.Add(new PictureBox { Image = Resources.Nordafen_logo_small_colour, SizeMode = PictureBoxSizeMode.AutoSize });
            layout.Controls.Add(new Label { Text = title, AutoSize = true });
            layout.Controls.Add(new Label { Text = "Version " + version, AutoSize = true });
            // A year before the current one gives a "year-current" range; the current year or a
            // later one shows alone.
            string years = year < DateTime.Now.Year ? year + "-" + DateTime.Now.Year : year.ToString();
            layout.Controls.Add(new Label { Text = "Copyright \u00A9 " + years + " Nordafen", AutoSize = true });

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            layout.Controls.Add(ok);
            // AcceptButton makes Enter press OK, whose DialogResult closes the modal dialog.
            AcceptButton = ok;
            Controls.Add(layout);
        }
    }
}
