using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Zalnodor
{
  /// <summary>
  /// Class that handles receiving and sending a selective call transaction.
  /// </summary>
  public class NeSelectiveCall : SelectiveCall
  {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="seq">the current sequence number</param>
        /// <param name="state">the state of the selective call</param>
        /// <param name="callerAddress">the nexedge address of the caller</param>
        /// <param name="targetAddress">the nexedge address of the target radio</param>
        public NeSelectiveCall(
            int seq,
            SelectiveCallState state,
            IRadioAddress callerAddress,
            IRadioAddress targetAddress)
            : base("gI", seq, state, callerAddress, targetAddress)
        { }
    }
}
