/*
 * Keeps the raw volume state bytes of a received XCMP message and shows them as hex. Formatting
 * for sending is refused.
 */
using System;

using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.Audio
{
    /// <summary>
    /// Parse-only volume status broadcast; the bytes after the opcode are kept as they are.
    /// </summary>
    public class VolumeControlState : XcmpMessage
    {
        /// <summary>
        /// The payload starts two bytes past offset, after the opcode.
        /// </summary>
        private const int STATE_OFFSET = 2;

        private byte[] _state;

        /// <summary>
        /// Returns a copy so callers cannot change the stored bytes.
        /// </summary>
        public byte[] State { get { return (byte[])_state.Clone(); } }


        internal VolumeControlState(byte[] buffer, int offset)
            : base(buffer, offset)
        {
        }

        protected override void ParsePayload(byte[] buffer, int offset)
        {
            // PayloadLength bytes are copied, starting at offset + 2.
            _state = new byte[PayloadLength];
            Array.Copy(buffer, offset + STATE_OFFSET, _state, 0, _state.Length);
        }

        protected override void FormatPayload(byte[] buffer) {
            throw new NotSupportedException();
        }

        public override string Description()
        {
            return String.Format("Volume Status ({0:X4}), State={1}", (ushort)Opcode, Conversions.ToHexString(_state, 0, true));
        }
    }
}
