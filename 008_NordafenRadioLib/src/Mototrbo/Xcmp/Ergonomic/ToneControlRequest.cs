/*
 * Builds a tone control request for one 16-bit tone id, with the control byte, volume and reserved
 * field held at fixed values. It can only be formatted; parsing throws.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public class ToneControlRequest : XcmpMessage
    {
        private const int CONTROL_OFFSET = 2;
        private const int IDENT_OFFSET = 3;
        private const int VOLUME_OFFSET = 5;
        private const int RESERVED_OFFSET = 6;

        /// <summary>
        /// The bytes written by FormatPayload run from index 2 to index 7: control, the tone id in
        /// two bytes, volume, and two reserved bytes.
        /// </summary>
        private const int PAYLOAD_LENGTH = 8;

        private ushort _toneId;

        public ToneControlRequest (ushort toneId)
            : base(XcmpOpcode.TONECTRLREQ)
        {
            PayloadLength = PAYLOAD_LENGTH;

            _toneId = toneId;
        }

        protected override void ParsePayload(byte[] buffer, int offset) {
            throw new NotImplementedException();
        }

        protected override void FormatPayload(byte[] buffer)
        {
            buffer[CONTROL_OFFSET] = 0x01;
            NetworkBitConverter.GetBytes(_toneId).CopyTo(buffer, IDENT_OFFSET);
            buffer[VOLUME_OFFSET] = 0x00;
            NetworkBitConverter.GetBytes((ushort)0).CopyTo(buffer, RESERVED_OFFSET);
        }

        public override string Description()
        {
            return String.Format("Tone Control Request ({0:X4}) Tone={1:X4}", (ushort)Opcode, _toneId);
        }
    }
}
