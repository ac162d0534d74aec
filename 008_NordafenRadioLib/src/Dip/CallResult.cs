/*
 * Carries the outcome of a call as a call id and a close reason, formatted as a DIP message.
 */
using System;

namespace Nordafen.RadioLib.Dip
{
    public class CallResult : DipMessage
    {
        private int _callId;
        private CloseReason _result;


        public int CallId {
            get { return _callId; }
        }

        public CloseReason Result {
            get { return _result; }
        }


        public CallResult(int callId, CloseReason result) {
            _callId = callId;
            _result = result;
        }

        public override string Description()
        {
            return String.Format("Call Result: Call ID={0}, Result={1}", _callId, _result);
        }

        protected override void FormatFields()
        {
            // The fields go out in a fixed order, "cl" first, then the call id, then the close
            // reason as its integer value rather than its name.
            AddField("cl");
            AddField(_callId.ToString());
            AddField(((int)_result).ToString());
        }

        public override string ToString()
        {
            // Delegates to the base class unchanged.
            return base.ToString();
        }
    }
}
