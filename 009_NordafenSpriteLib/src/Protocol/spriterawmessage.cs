/*
 * Copies everything from the read position up to max_len out as an opaque payload on parse and
 * back on format, and is built through the static ParseRaw because its constructor is private.
 */
namespace Nordafen.SpriteLib.Protocol
{
    public class SpriteRawMessage : SpriteMessage
    {
        #region Private Members

        private byte[] _payload;

        #endregion
        #region Protected Methods

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            // max_len is an end index in buf, not a count from ix: ix 6 and max_len 20 give a
            // 14-byte payload.
            _payload = new byte[max_len - ix];

            System.Array.Copy(buf, ix, _payload, 0, _payload.Length);

            ix += (uint) _payload.Length;

            ix_p = ix;

            return true;
        }

        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            // Returns false without writing or moving ix_p if the payload would run past max_len.
            if ((ix + _payload.Length) > max_len)
            {
                return false;
            }

            System.Array.Copy(_payload, 0, buf, ix, _payload.Length);

            ix += (uint) _payload.Length;

            ix_p = ix;

            return true;
        }

        #endregion
        #region Private Methods

        private SpriteRawMessage(byte[] buf, uint max_len, ref uint ix_p) : base(buf, max_len, ref ix_p)
        {
        }

        #endregion
        #region Public Static Methods

        public static SpriteRawMessage ParseRaw(byte[] buf, uint max_len, ref uint ix_p)
        {
            return new SpriteRawMessage(buf, max_len, ref ix_p);
        }

        #endregion
        #region Public Properties

        public byte[] Payload
        {
            get { return _payload; }
        }

        #endregion
    }
}
