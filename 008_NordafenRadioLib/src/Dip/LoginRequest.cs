using System;
using System.Linq;

namespace Nordafen.RadioLib.Dip
{
    /// <summary>
    /// The Login Request is sent from a radio to a Radio Link Controller to establish
    /// a link to the radio interface for the MPT-1327 subscriber address programmed
    /// on the radio interface, allowing further communication with the radio.
    /// </summary>
    public class LoginRequest : DipMessage
    {
        private int _protocol;
        private Nordafen.RadioLib.Addressing.Mpt1327Address _address;


        public int Protocol {
            get { return _protocol; }
        }

        public Nordafen.RadioLib.Addressing.Mpt1327Address Address {
            get { return _address; }
        }


        /// <summary>
        /// The protocol is always 2; callers cannot choose it.
        /// </summary>
        public LoginRequest(Nordafen.RadioLib.Addressing.Mpt1327Address address) {
            _protocol = 2;
            _address = address;
        }

        public override string Description()
        {
            return String.Format("Login Request: Address={0}, Protocol={1}", _address, _protocol);
        }

        protected override void FormatFields()
        {
            // Field order: tag, protocol, address.
            AddField("li");
            AddField(_protocol.ToString());
            AddField(_address.FormatToDip());
        }
    }
}
