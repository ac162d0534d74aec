/*
 * Carries data between two applications, named by one-byte app ids, inside a SPRITE message, or
 * acknowledges such a delivery. A header byte of flag bits tells which optional parts follow: a
 * one-byte proxy transaction id, a timestamp, a CRC and an ack request. FormatPayload derives the
 * header from the message state, and ParsePayload, called from the internal buffer constructor,
 * reads it back to restore IsAck, ProxyTransId and RequiresAck. The payload is a 16-bit length
 * followed by the data bytes, plus a CRC over those data bytes when the CRC bit is set.
 */
using System;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.SpriteLib.Protocol
{

    public class ProxyMessage : SpriteMessage
    {
        private const byte HF_VERSION = 0xC0;
        /// <summary>
        /// Header flags: the transmit id bit marks a data message and the receive id bit marks an
        /// acknowledgement; each one pulls in the same one-byte proxy transaction id.
        /// </summary>
        private const byte HF_TX_TID_RQD = 0x10;
        private const byte HF_TS_RQD = 0x08;
        private const byte HF_CRC_RQD = 0x04;
        private const byte HF_ACK_RQD = 0x02;
        private const byte HF_RX_TID_RQD = 0x01;
        private byte[] _data;
        private byte _fromAppId;
        private byte _toAppId;
        private bool _isAck;
        private byte _proxyTransId;
        private bool _requiresAck;

        public byte[] Data
        {
            get { return _data; }
        }

        public byte FromAppId
        {
            get { return _fromAppId; }
        }

        public byte ToAppId
        {
            get { return _toAppId; }
        }

        public bool IsAck
        {
            get { return _isAck; }
        }

        public byte ProxyTransId
        {
            get { return _proxyTransId; }
        }

        public bool RequiresAck
        {
            get { return _requiresAck; }
            set { _requiresAck = value; }
        }

        /// <summary>
        /// Acknowledgement constructor: it carries no data, and RequiresAck keeps its default of
        /// false, so an ack never asks for an ack.
        /// </summary>
        public ProxyMessage(uint transId, byte fromAppId, byte toAppId, byte proxyTransId)
            : base(SprMsgType.PROXY_MESSAGE, transId, false, false)
        {
            _isAck = true;
            _fromAppId = fromAppId;
            _toAppId = toAppId;
            _proxyTransId = proxyTransId;
            _data = new byte[0];
        }

        /// <summary>
        /// Data constructor: null data is turned into an empty array, so FormatPayload can always
        /// read its Length.
        /// </summary>
        public ProxyMessage(uint transId, byte fromAppId, byte toAppId, byte proxyTransId, bool requiresAck, byte[] data)
            : base(SprMsgType.PROXY_MESSAGE, transId, false, false)
        {
            _isAck = false;
            _data = data;
            _fromAppId = fromAppId;
            _toAppId = toAppId;
            _proxyTransId = proxyTransId;
            _requiresAck = requiresAck;
            if (_data == null)
                _data = new byte[0];
        }

        /// <summary>
        /// Used when decoding: the base constructor drives ParsePayload, which fills every field.
        /// </summary>
        internal ProxyMessage(byte[] buf, uint max_len, ref uint ix_p)
            : base(buf, max_len, ref ix_p)
        { }

        /// <summary>
        /// An ack shows just "ACK"; a data message shows its bytes as hex.
        /// </summary>
        public override string Description()
        {
            if (IsAck)
                return base.Description() + String.Format(" ACK");

            return base.Description() + String.Format(" Data = {0}", Conversions.ToHexString(_data));
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            var localIx = ix_p;
            byte header = 0;
            ushort crc = 0;
            ushort length = 0;

            if (!SpriteParse.U8(ref _fromAppId, buf, max_len, ref localIx)) return false;
            if (!SpriteParse.U8(ref _toAppId, buf, max_len, ref localIx)) return false;
            if (!SpriteParse.U8(ref header, buf, max_len, ref localIx)) return false;

            // Reset first, so the flags alone decide these values; a header with neither id bit
            // leaves the id at 0.
            _isAck = false;
            _proxyTransId = 0;
            if ((header & HF_TX_TID_RQD) > 0 && !SpriteParse.U8(ref _proxyTransId, buf, max_len, ref localIx))
                return false;
            if ((header & HF_RX_TID_RQD) > 0)
            {
                if (!SpriteParse.U8(ref _proxyTransId, buf, max_len, ref localIx))
                    return false;
                _isAck = true;
            }
            if ((header & HF_TS_RQD) > 0)
            {
                // Skip the 4 byte timestamp
                localIx += 4;
            }

            if (!SpriteParse.U16(ref length, buf, max_len, ref localIx))
                return false;

            // A length that runs past max_len throws rather than returning false, unlike the short
            // reads above.
            if ((localIx + length) > max_len)
                throw new SpriteException(SpriteError.Parsing, "Message too small");

            _data = new byte[length];
            Array.Copy(buf, localIx, _data, 0, length);
            localIx += length;

            // The CRC covers only the data bytes, not the app ids or the header; a mismatch
            // throws.
            if ((header & HF_CRC_RQD) > 0)
            {
                if (!SpriteParse.U16(ref crc, buf, max_len, ref localIx)) return false;

                var calculatedCrc = CrcMototrbo.FullCrc(_data, 0, _data.Length);
                if (calculatedCrc != crc)
                    throw new SpriteException(SpriteError.Parsing, "CRC16 did not match");
            }

            // An acknowledgement is never marked as needing an ack, even if the header bit is set.
            _requiresAck = ((header & HF_ACK_RQD) > 0) && (!_isAck);
            ix_p = localIx;
            return true;
        }

        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            var local_ix = ix_p;
            byte header = 0;
           
            // For example, a 3-byte data message with RequiresAck gives 0x10 | 0x04 | 0x02 = 0x16,
            // while an ack gives just 0x01.
            header |= (byte)(_isAck ? HF_RX_TID_RQD : HF_TX_TID_RQD);

            // Empty data gets no CRC bit, so an ack ends right after its zero length.
            if (_data.Length > 0) 
                header |= HF_CRC_RQD;
      
            if (_requiresAck) 
                header |= HF_ACK_RQD;

            if (!SpriteFormat.U8(ref _fromAppId, buf, max_len, ref local_ix)) return false;
            if (!SpriteFormat.U8(ref _toAppId, buf, max_len, ref local_ix)) return false;
            if (!SpriteFormat.U8(ref header, buf, max_len, ref local_ix)) return false;

            if ((header & HF_TX_TID_RQD) > 0)
                if (!SpriteFormat.U8(ref _proxyTransId, buf, max_len, ref local_ix))
                    return false;

            if ((header & HF_RX_TID_RQD) > 0)
                if (!SpriteFormat.U8(ref _proxyTransId, buf, max_len, ref local_ix))
                    return false;

            // The timestamp bit is never set in the header built above, so this branch does not
            // run for headers made here.
            if ((header & HF_TS_RQD) > 0)
            {
                var tempDate = Conversions.ToTimestamp(DateTime.Now);
                if (!SpriteFormat.U32(ref tempDate, buf, max_len, ref local_ix))
                    return false;
            }

            {
                var length = (ushort)_data.Length;
                if (!SpriteFormat.U16(ref length, buf, max_len, ref local_ix))
                    return false;
            }

            // Space for the data is checked before copying so the copy cannot run past max_len; on
            // failure ix_p is left unchanged.
            if ((local_ix + _data.Length) > max_len)
                return false;

            Array.Copy(_data, 0, buf, local_ix, _data.Length);
            local_ix = local_ix + (uint)_data.Length;

            // Computed with the same routine ParsePayload uses, over the same bytes, so a message
            // formatted here passes its CRC check when parsed.
            if ((header & HF_CRC_RQD) > 0)
            {
                var calculatedCrc = CrcMototrbo.FullCrc(_data, 0, _data.Length);
                if (!SpriteFormat.U16(ref calculatedCrc, buf, max_len, ref local_ix))
                    return false;
            }

            ix_p = local_ix;
            return true;
        }
    }

}
