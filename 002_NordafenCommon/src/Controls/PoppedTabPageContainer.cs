/*
 * A window that hosts a popped page's control, titled with the page name, with the control docked
 * to fill it.
 */
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
	public partial class PoppedTabPageContainer : Form
	{
		public PoppedTabPageContainer()
		{
			InitializeComponent();
		}

		public PoppedTabPageContainer(PopTabPage tab)
		{
			InitializeComponent();
			Text = tab.Name;
			Controls.Add(tab.Control);
			tab.Control.Dock = DockStyle.Fill;
		}

	}
}
