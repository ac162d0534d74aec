/*
 * Parses the reply to an information request: a one-byte result, a one-byte info type, then every
 * remaining byte up to max_len kept as raw data. It is inbound only, so formatting throws
 * NotSupportedException.
 */
using System;
using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{
    public class InfoGetResponse : SpriteMessage
    {
        private byte[] _data;

        private SprInfoResult _result;
        private SprInfoType _type;

        public byte[] Data
        {
            get
            {
                // Returns a copy, so callers cannot change the bytes held by the message.
                return (byte[])_data.Clone();
            }
        }

        public SprInfoResult Result
        {
            get
            {
                return _result;
            }
        }

        public SprInfoType Type
        {
            get
            {
                return _type;
            }
        }

        public InfoGetResponse(byte[] buf, uint max_len, ref uint ix_p)
            : base(buf, max_len, ref ix_p)
        {
        }

        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            throw new NotSupportedException();
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            byte value = 0;
            if (!SpriteParse.U8(ref value, buf, max_len, ref ix))
                return false;
            _result = (SprInfoResult)value;

            if (!SpriteParse.U8(ref value, buf, max_len, ref ix))
                return false;
            _type = (SprInfoType)value;

            // Every byte left before max_len counts as data: with ix 6 after the two header bytes
            // and max_len 10, data is 4 bytes and ix ends at 10.
            if (max_len > ix)
            {
                _data = new byte[max_len - ix];
                Array.Copy(buf, ix, _data, 0, max_len - ix);
                ix += (uint)_data.Length;
            }
            else
            {
                // An empty array rather than null, so Data can still clone it.
                _data = new byte[0];
            }

            ix_p = ix;
            return true;
        }
    }
}
