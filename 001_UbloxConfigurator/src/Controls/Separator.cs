using System.Windows.Forms;

namespace UbloxConfigurator.Controls
{
    /// <summary>
    /// A horizontal separating line as a container.
    /// </summary>
    public partial class Separator : UserControl
    {
        /// <summary>
        /// All layout happens in InitializeComponent; a 2-pixel panel draws the line.
        /// </summary>
        public Separator()
        {
            InitializeComponent();
        }
    }
}
