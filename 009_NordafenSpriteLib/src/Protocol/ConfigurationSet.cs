/*
 * Builds the outbound configuration-set message: a control byte followed by an already-encoded
 * parameter stream copied in as raw bytes. Only formatting is supported, and parsing throws
 * NotSupportedException. FormatPayload writes into the caller's buffer at ix_p and advances ix_p
 * past the written bytes only when the whole payload fits.
 */
using System;
using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{
    public class ConfigurationSet : SpriteMessage
    {
        private byte _configurationControl;
        private byte[] _paramStream;

        public byte ConfigurationControl
        {
            get
            {
                return _configurationControl;
            }
        }

        public byte[] ParamStream
        {
            get
            {
                return _paramStream;
            }
        }

        public ConfigurationSet(uint transId, byte[] paramStream, byte configurationControl)
            : base(SprMsgType.CONFIGURATION_SET, transId, true, false)
        {
            _paramStream = paramStream;
            _configurationControl = configurationControl;
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            throw new NotSupportedException();
        }

        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            if (!SpriteFormat.U8(ref _configurationControl, buf, max_len, ref ix))
            {
                return false;
            }

            // A null stream is allowed and yields a payload of just the control byte.
            if (_paramStream != null)
            {
                // Checked before copying: with ix 10, a 20-byte stream and max_len 25, 30 > 25, so
                // formatting fails and nothing is copied.
                if ((ix + _paramStream.Length) > max_len)
                {
                    return false;
                }

                Array.Copy(_paramStream, 0, buf, ix, _paramStream.Length);
                ix += (uint)_paramStream.Length;
            }

            ix_p = ix;
            return true;
        }
    }
}
