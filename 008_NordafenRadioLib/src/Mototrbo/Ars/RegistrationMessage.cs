/*
 * Represents an ARS registration or re-registration for a MOTOTRBO address. The flag affects only
 * the description text.
 */
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Mototrbo.Ars
{
    public class RegistrationMessage : ArsMessage
    {
        bool _isInitial;


        public bool IsInitial {
            get { return _isInitial; }
        }


        public RegistrationMessage(MototrboAddress address, bool isInitial)
            : base(address)
        {
            _isInitial = isInitial;
        }

        protected override string _Description ()
        {
            if (_isInitial == false) {
                return "Re-registration Message";
            }
            else {
                return "Registration Message";
            }
        }

        public override byte[] Format()
        {
            // The seven bytes are fixed: neither the address nor the initial flag changes them, so
            // both kinds of message format identically.
            byte[] msg = new byte[7];

            msg[0] = 0x00;
            msg[1] = 0x05;
            msg[2] = 0xF0;
            msg[3] = 0x20;
            msg[4] = 0x00;
            msg[5] = 0x00;
            msg[6] = 0x00;

            return msg;
        }
    }
}
