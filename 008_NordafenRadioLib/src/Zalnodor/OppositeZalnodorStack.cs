using Nordafen.Common.Communications;
using Nordafen.Common.Communications.Serial;

namespace Nordafen.RadioLib.Zalnodor
{
    /// <summary>
    /// Stack with the Zalnodor framing layer at the top and the serial layer placed below it.
    /// </summary>
    public class OppositeZalnodorStack : CommunicationStack<ZalnodorMessage>
    {
        private OppositeZalnodorLayer _zalnodorLayer;
        private SerialLayer _serialLayer;
        public OppositeZalnodorLayer ZalnodorLayer { get { return _zalnodorLayer; } }
        public SerialLayer SerialLayer { get { return _serialLayer; } }

        public OppositeZalnodorStack(OppositeZalnodorConfiguration zalnodorConfiguration, SerialConfiguration serialConfiguration)
        {
            _zalnodorLayer = new OppositeZalnodorLayer(zalnodorConfiguration);
            // The Zalnodor layer is added first, because the serial layer is placed relative to it.
            AddLayer(_zalnodorLayer, Placement.Above, null);
            _serialLayer = new SerialLayer(serialConfiguration);
            AddLayer(_serialLayer, Placement.Below, _zalnodorLayer);
        }

    }
}
