using System;

using Nordafen.Common.Utility;
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Map27
{
    /// <summary>
    /// MAP27 text message (coding byte 0xB_). It is laid out like M27Data, so the data parser
    /// reads it and the data bytes are the characters.
    /// </summary>
    public class M27Text : Map27Message
    {
        private M27Data _data;

        public Mpt1327Address Address {
            get { return _data.Address; }
        }

        public string Text {
            get { return Conversions.ToString(_data.Data, 0); }
        }

        internal M27Text(byte[] buffer, int max_len, int ix)
        {
            _data = new M27Data(buffer, max_len, ix);
            _msgCode = (Map27MsgCode)buffer[ix];
        }

        public override string Description()
        {
            return String.Format("Text Message: Address={0}, Text={1}", Address, Text);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix_p)
        {
            // Only received, never sent.
            throw new NotSupportedException("MAP27 text message cannot be formatted");
        }
    }
}
