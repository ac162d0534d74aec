using Nordafen.Common.Communications;
using Nordafen.Common.Communications.Tcp;
using Nordafen.RadioLib.Mototrbo.Xnl;

namespace Nordafen.RadioLib.Mototrbo.Xcmp
{
  /// <summary>
  /// A communication stack with XCMP messages at the top, carried by XNL over TCP to a MOTOTRBO
  /// radio.
  /// </summary>
  public class XcmpStack : CommunicationStack<XcmpMessage>
  {
    /// <summary>
    /// Get the XNL layer of the stack.
    /// </summary>
    public XnlLayer XnlLayer { get; }

    /// <summary>
    /// Get the Tcp layer of the stack.
    /// </summary>
    public TcpLayer TcpLayer { get; }

    /// <summary>
    /// Constructor.
    /// </summary>
    public XcmpStack(XnlConfiguration xnlConfiguration, TcpConfiguration tcpConfiguration)
    {
      TcpLayer = new TcpLayer("XNL TCP", tcpConfiguration);
      AddLayer(TcpLayer, Placement.Below, null);

      XnlLayer = new XnlLayer(xnlConfiguration);
      AddLayer(XnlLayer, Placement.Above, TcpLayer);
    }
  }
}
