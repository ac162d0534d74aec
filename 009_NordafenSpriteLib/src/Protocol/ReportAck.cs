/*
 * Acknowledges a list of log ids. The payload is just the ids as consecutive variable-length
 * integers with no count, so parsing reads until max_len.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordafen.Common.Utility;
using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{
    public class ReportAck : SpriteMessage
    {
        private List<uint> _logIds;

        public List<uint> LogIds
        {
            get { return _logIds; }
        }

        /// <summary>
        /// A null list becomes empty; otherwise the caller's list is kept by reference, so later
        /// changes to it are formatted too.
        /// </summary>
        public ReportAck(List<uint> logIds, uint transId) : base(SprMsgType.REPORT_ACK, transId, false, false)
        {
            if (logIds == null)
                logIds = new List<uint>();
            _logIds = logIds;
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;
            uint t = 0;
            _logIds = new List<uint>();

            // max_len must mark the end of this payload, because every byte before it is read as
            // ids; a bad value fails the parse with ix_p unchanged.
            while(ix < max_len)
            {
                if(!SpriteParse.uintvar(ref t, buf, max_len, ref ix))
                    return false;
                _logIds.Add(t);
            }

            ix_p = ix;

            return true;
        }

        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            foreach(uint t in _logIds)
            {
                // Copied to a local because the writer takes a ref and a foreach variable cannot
                // be passed by ref.
                uint tt = t;
                if(!SpriteFormat.uintvar(ref tt, buf, max_len, ref ix))
                    return false;
            }

            ix_p = ix;
            return true;
        }

        public override String Description()
        {
            return base.Description() + String.Format(" Log IDs: {0}", String.Join(", ", Array.ConvertAll(_logIds.ToArray(), new Converter<uint, String>(Convert.ToString))));
        }
    }
}
