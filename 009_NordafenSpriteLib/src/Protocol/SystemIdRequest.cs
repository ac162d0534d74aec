/*
 * Builds an outgoing System ID request from flags, a timestamp and an optional customer id. It
 * writes one flag byte, a 32-bit timestamp, a 16-bit id length and then the id bytes. Parsing is
 * not supported and throws.
 */
using System;

using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{
    /// <summary>
    /// System ID Request
    /// Overview
    /// The System ID request message will contain the HART ID, the Customer's unique ID and a
    /// random timestamp. The System ID write will return the same HART ID to complete the message
    /// pair.
    /// </summary>
    public class SystemIdRequest : SpriteMessage
    {
        /// <summary>
        /// These are bit masks for the Flags byte; FLG_V2 is the top bit, so setting both flags
        /// gives 0x81.
        /// </summary>
        public const byte FLG_OVERWRITE = 0x01;
        public const byte FLG_V2 = 0x80;

        private byte _flags;
        private uint _timestamp;
        private UInt16 _customerIdLength;
        private byte[] _customerId;

        public byte Flags { get { return _flags; } }
        public uint Timestamp { get { return _timestamp; } }
        public UInt16 CustomerIdLength { get { return _customerIdLength; } }
        public byte[] CustomerId { get { return _customerId; } }

        public SystemIdRequest(uint transId, byte flags, uint timestamp, byte[] customerId)
            : base(SprMsgType.SYSTEM_ID_REQUEST, transId, false, false)
        {
            this._flags = flags;
            this._timestamp = timestamp;
            this._customerId = customerId;
            // A null customer id gives length 0, so formatting then writes only the zero length
            // and no id bytes.
            this._customerIdLength = (UInt16)(customerId == null ? 0 : customerId.Length);
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            throw new NotSupportedException();
        }

        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            // All writes go through a local index, so if any one fails the method returns false
            // and the caller's ix_p stays unchanged.
            uint ix = ix_p;

            if (SpriteFormat.U8(ref _flags, buf, max_len, ref ix) == false)
            {
                return false;
            }
            if (SpriteFormat.U32(ref _timestamp, buf, max_len, ref ix) == false)
            {
                return false;
            }
            if (SpriteFormat.U16(ref _customerIdLength, buf, max_len, ref ix) == false)
            {
                return false;
            }
            // The id bytes are written only for a nonzero stored length, which keeps a null id
            // from reaching opaqueN.
            if (_customerIdLength > 0)
            {
                    if (SpriteFormat.opaqueN(_customerId, _customerIdLength, buf, max_len, ref ix) == false)
                    {
                        return false;
                    }
            }
            ix_p = ix;
            return true;
        }
    }
}
