/*
 * Parses the device's reply to a configuration set. The payload holds a one-byte result code
 * followed by the primary and secondary parts of the parameter id that caused an error, each as a
 * variable-length unsigned integer. The message is inbound only, so formatting throws
 * NotSupportedException. Parsing works on a local index and writes it back to ix_p only after all
 * three fields are read, so a truncated buffer returns false without moving the caller's index.
 */
using System;
using Nordafen.Common.ParseFormat;
using Nordafen.SpriteLib.Config;

namespace Nordafen.SpriteLib.Protocol
{
    public class ConfigurationSetResponse : SpriteMessage
    {
        ConfigResult _result;
        ParameterId _errorParamId;
        
        public ConfigResult Result
        {
            get
            {
                return _result;
            }
        }

        public ParameterId ErrorParamId
        {
            get
            {
                return _errorParamId;
            }
        }

        public ConfigurationSetResponse(byte[] buf, uint max_len, ref uint ix_p)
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
            uint tmp_uint = 0;
            byte tmp_byte = 0;

            // Result
            if (!SpriteParse.U8(ref tmp_byte, buf, max_len, ref ix))
            {
                return false;
            }
            _result = (ConfigResult) tmp_byte;

            // paramId error
            if (!SpriteParse.uintvar(ref tmp_uint, buf, max_len, ref ix))
            {
                return false;
            }
            _errorParamId.Primary = tmp_uint;

            // tmp_uint is reused here because the primary value has already been stored.
            if (!SpriteParse.uintvar(ref tmp_uint, buf, max_len, ref ix))
            {
                return false;
            }
            _errorParamId.Secondary = tmp_uint;

            ix_p = ix;
            return true;
        }
    }
}
