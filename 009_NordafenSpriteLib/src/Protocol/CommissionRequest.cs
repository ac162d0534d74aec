/*
 * Builds an outgoing commissioning request from flags, a timestamp and an optional key. It writes
 * one flag byte, a 32-bit timestamp, a 16-bit key length and then the key bytes. The message can
 * only be sent, because parsing throws NotSupportedException.
 */
using System;

using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{
    /// <summary>
    /// Commissioning Request.
    /// Overview
    /// The commission request message will contain the HART ID, the customer's anti-tamper
    /// code and a random timestamp.
    /// </summary>
    public class CommissionRequest : SpriteMessage
    {
        private byte _flags;
        private uint _timestamp;
        private UInt16 _authKeyLength;
        private byte[] _authKey;

        public byte Flags { get { return _flags; } }
        public uint Timestamp { get { return _timestamp; } }
        public UInt16 AuthKeyLength { get { return _authKeyLength; } }
        public byte[] AuthKey { get { return _authKey; } }

        public CommissionRequest(uint transId, byte flags, uint timestamp, byte[] authKey)
            : base(SprMsgType.COMMISSION_REQUEST, transId, false, false)
        {
            this._flags = flags;
            this._timestamp = timestamp;
            this._authKey = authKey;
            // A null key gives length 0, so FormatPayload then writes the zero length and skips
            // the key bytes.
            this._authKeyLength = (UInt16)(authKey == null ? 0 : authKey.Length);
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            throw new NotSupportedException();
        }

        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            // Each field is written through a local index, and ix_p is updated only after every
            // write succeeds, so a failed write returns false without moving the caller's
            // position.
            uint ix = ix_p;

            if (SpriteFormat.U8(ref _flags, buf, max_len, ref ix) == false)
            {
                return false;
            }
            if (SpriteFormat.U32(ref _timestamp, buf, max_len, ref ix) == false)
            {
                return false;
            }
            if (SpriteFormat.U16(ref _authKeyLength, buf, max_len, ref ix) == false)
            {
                return false;
            }
			// The key bytes are written only when the stored length is nonzero, which keeps a null
			// key from being passed to opaqueN.
			if (_authKeyLength > 0)
			{
				if (SpriteFormat.opaqueN(_authKey, _authKeyLength, buf, max_len, ref ix) == false)
				{
					return false;
				}
			}
            ix_p = ix;
            return true;
        }
    }
}
