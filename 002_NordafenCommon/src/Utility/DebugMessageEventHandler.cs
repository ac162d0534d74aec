/*
 * The handler signature for debug text events on communication layers and stacks.
 */
using System.Windows.Forms;

using Nordafen.Common.GUI;

namespace Nordafen.Common.Utility {
    public delegate void DebugMessageEventHandler(object sender, DebugMessageEventArgs e);
}
