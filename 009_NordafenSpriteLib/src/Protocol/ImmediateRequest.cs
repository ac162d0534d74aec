/*
 * Carries a single report form value, written and read as a variable-length bitmask. One
 * constructor builds a message to send; the other hands the buffer to the base class for parsing.
 * Both payload methods work on a local index and update ix_p only on success.
 */
using Nordafen.Common.Utility;
using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{
    public class ImmediateRequest : SpriteMessage
    {
        private uint _reportForm;

        public uint ReportForm
        {
            get { return _reportForm; }
        }

        public ImmediateRequest(uint reportForm, uint transId, bool ackReq, bool emerg)
            : base(SprMsgType.IMMEDIATE_REQUEST, transId, ackReq, emerg)
        {
            _reportForm = reportForm;
        }

        public ImmediateRequest(byte[] buf, uint max_len, ref uint ix_p) : base(buf, max_len, ref ix_p)
        {
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;
            uint t = 0;

            // The value is stored only after the read succeeds, so a failed parse leaves
            // _reportForm unchanged.
            if(!SpriteParse.bitmaskvar(ref t, buf, max_len, ref ix))
                return false;
            _reportForm = t;

            ix_p = ix;
            return true;
        }

        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            uint t = _reportForm;
            if(!SpriteFormat.bitmaskvar(ref t, buf, max_len, ref ix))
                return false;

            ix_p = ix;
            return true;
        }
    }
}
