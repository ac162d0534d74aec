/*
 * Builds an outgoing configuration-get request whose payload is a caller-supplied byte stream that
 * is already encoded, copied into the message unchanged. The type can only be formatted; parsing
 * throws NotSupportedException.
 */
using System;
using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{

    public class ConfigurationGet : SpriteMessage
    {
        //byte[]        parameters

        byte[] _paramStream;

        public byte[] ParamStream
        {
            get { return _paramStream; }
        }

        public ConfigurationGet(uint transId, byte[] paramStream)
            : base(SprMsgType.CONFIGURATION_GET, transId, false, false)
        {
            _paramStream = paramStream;
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            throw new NotSupportedException();
        }

        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            var localIx = ix_p;

            // The whole stream must fit below max_len, or nothing is written, ix_p stays where it
            // was and false is returned.
            if ((_paramStream.Length + localIx) > max_len)
                return false;

            Array.Copy(_paramStream, 0, buf, (int)localIx, _paramStream.Length);
            ix_p = localIx + (uint)_paramStream.Length;

            return true;
        }
    }
}
