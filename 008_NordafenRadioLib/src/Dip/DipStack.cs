using Nordafen.Common.Communications;
using Nordafen.Common.Communications.Tcp;
using Nordafen.RadioLib.Dip;

namespace Nordafen.RadioLib.Dip
{
  /// <summary>
  /// A communication stack with Motorola Protocol 1 messages (DipMessage) at the top.
  /// </summary>
  public class DipStack : CommunicationStack<DipMessage>
  {
    private DipLayer _dipLayer;
    private TcpLayer _tcpLayer;

    /// <summary>
    /// Get the Dip layer of the stack.
    /// </summary>
    public DipLayer DipLayer
    {
      get
      {
        return _dipLayer;
      }
    }

    /// <summary>
    /// Get the Tcp layer of the stack.
    /// </summary>
    public TcpLayer TcpLayer
    {
      get
      {
        return _tcpLayer;
      }
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public DipStack(DipLayerConfiguration dipConfiguration, TcpConfiguration tcpConfiguration)
    {
      // The DIP layer is added first because the TCP layer is placed relative to it in the next
      // call.
      _dipLayer = new DipLayer(dipConfiguration);
      AddLayer(_dipLayer, Placement.Above, null);

      // The TCP layer carries the raw DIP bytes that DipLayer passes down.
      _tcpLayer = new TcpLayer("DIP TCP", tcpConfiguration);
      AddLayer(_tcpLayer, Placement.Below, _dipLayer);
    }
  }
}
