/*
 * Serves as the base for status messages: it stores an address and a status, and writes them as
 * the address text followed by the status padded to two digits.
 */
using System;

using Nordafen.RadioLib.Addressing;


namespace Nordafen.RadioLib.Zalnodor
{
    public abstract class StatusMessage : ZalnodorMessage
    {
        private int _status;
        private IRadioAddress _address;


        public int Status {
            get { return _status; }
        }

        public IRadioAddress Address {
            get { return _address; }
        }


        internal StatusMessage(string cmd, int seq, IRadioAddress address, int status)
            : base(cmd, seq)
        {
            _address = address;
            _status = status;
        }

        protected override string FormatPayload()
        {
            // Status 7 gives "07"; values of 100 or more simply widen. The address is inserted
            // through its ToString.
            return String.Format("{0}{1:D2}", _address, _status);
        }

        public override string Description ()
        {
            return String.Format("Status Message, Address={0}, Status={1}", _address, _status);
        }
    }
}
