/*
 * Holds an immutable selective-call message: a call state, a caller address and a target address,
 * sent under the command and sequence given by the subclass. The payload is the state as one
 * character followed by the string forms of the caller and the target.
 */
using System;
using Nordafen.RadioLib.Addressing;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Zalnodor
{
    /// <summary>
    /// Base for Zalnodor selective-call messages; the call state, caller and target are fixed at
    /// construction and exposed read-only.
    /// </summary>
    public abstract class SelectiveCall : ZalnodorMessage
    {
        SelectiveCallState _state;
        IRadioAddress _callerAddress;
        IRadioAddress _targetAddress;

        public SelectiveCallState State { get { return _state; } }

        public IRadioAddress CallerAddress { get { return _callerAddress; } }

        public IRadioAddress TargetAddress { get { return _targetAddress; } }

        internal SelectiveCall(string cmd, int seq, SelectiveCallState state, IRadioAddress callerAddress, IRadioAddress targetAddress)
            : base(cmd, seq)
        {
            _state = state;
            _callerAddress = callerAddress;
            _targetAddress = targetAddress;
        }

        public override string Description()
        {
            // Uses the state's enum name, while the payload uses its numeric value.
            return String.Format("Call {0}, Caller={1}, Target={2}", _state, _callerAddress, _targetAddress); 
        }

        protected override string FormatPayload()
        {
            // The state's numeric value is written as a single character, so the enum's values are
            // character codes; the two addresses follow with no separator.
            return String.Format("{0}{1}{2}", (char)_state, _callerAddress, _targetAddress);
        }
    }
}
