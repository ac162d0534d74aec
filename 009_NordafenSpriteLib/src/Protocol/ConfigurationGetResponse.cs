/*
 * Decodes the reply to a configuration-get request. Parsing runs from the base constructor into
 * ParsePayload, which reads a one-byte result code, then a parameter id as two variable-length
 * values (primary, then secondary), then takes every byte left up to max_len as the parameter
 * stream. Formatting is not supported.
 */
using System;
using Nordafen.SpriteLib.Config;
using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{    
    public class ConfigurationGetResponse : SpriteMessage
    {
        byte[] _paramStream;
        ConfigResult _result;
        ParameterId _errorParamId;

        public byte[] ParamStream
        {
            // Hands out a copy, so callers cannot change the stored stream.
            get { return _paramStream == null ? new byte[0] : (byte[])_paramStream.Clone(); }
        }

        public ConfigResult Result
        {
            get { return _result; }
        }

        public ParameterId ErrorParamId
        {
            get { return _errorParamId; }
        }

        public ConfigurationGetResponse(byte[] buf, uint max_len, ref uint ix_p)
            : base(buf, max_len, ref ix_p)
        {
        }

        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            throw new NotSupportedException();
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            uint local_ix = ix_p;
            byte uint8 = 0;
            uint uintv = 0;

            // Fields are assigned as they are read, so a short buffer can leave the earlier ones
            // set while the method returns false and ix_p stays unmoved.
            if (!SpriteParse.U8(ref uint8, buf, max_len, ref local_ix))
                return false;

            _result = (ConfigResult)uint8;

            if (!SpriteParse.uintvar(ref uintv, buf, max_len, ref local_ix))
                return false;

            _errorParamId.Primary = uintv;

            if (!SpriteParse.uintvar(ref uintv, buf, max_len, ref local_ix))
                return false;

            _errorParamId.Secondary = uintv;

            // With nothing left after the id the stream stays unset and the getter hands out an
            // empty one.
            if (max_len > local_ix)
            {
                // max_len works as an end index into buf: with local_ix 5 and max_len 12, bytes 5
                // to 11 (seven bytes) are copied.
                _paramStream = new byte[max_len - (int)local_ix];
                Array.Copy(buf, (int)local_ix, _paramStream, 0, (int)(max_len - (int)local_ix));
                local_ix += (uint)_paramStream.Length;
         
            }
            ix_p = local_ix;

            return true;
        }
    }  
}
