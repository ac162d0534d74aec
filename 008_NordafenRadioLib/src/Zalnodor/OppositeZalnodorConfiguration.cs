namespace Nordafen.RadioLib.Zalnodor
{
    /// <summary>
    /// Holds the Zalnodor protocol choice; the value is fixed at construction.
    /// </summary>
    public class OppositeZalnodorConfiguration
    {
        private ZalnodorProtocol _protocol;
        public ZalnodorProtocol Protocol { get { return _protocol; } }
        public OppositeZalnodorConfiguration(ZalnodorProtocol protocol)
        {
            _protocol = protocol;
        }
    }
}
