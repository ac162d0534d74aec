/*
 * Reads a display text broadcast: the region at offset 2, the encoding at 3, a 16-bit text length
 * at 4, and the text from 6. Both the fixed header and the declared length are checked against the
 * buffer. The encoding byte is stored but not used when converting the text. Formatting is
 * unsupported.
 */
using System;
using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public class DisplayTextBroadcast : XcmpMessage
    {
        private const int DISPLAY_REGION_OFFSET = 2;
        private const int ENCODING_OFFSET = 3;
        private const int LENGTH_OFFSET = 4;
        private const int TEXT_OFFSET = 6;
        private const int MIN_PAYLOAD_LENGTH = 4;
        private DisplayRegion _region;
        private CharacterEncodingType _encoding;
        private string _displayText;

        public DisplayRegion Region { get { return _region; } }
        public CharacterEncodingType Encoding { get { return _encoding; } }
        public string DisplayText { get { return _displayText; } }


        internal DisplayTextBroadcast(byte[] buffer, int offset)
            : base(buffer, offset)
        {

        }

        protected override void ParsePayload(byte[] buffer, int offset)
        {
            // The six header bytes must fit; e.g. offset 0 needs a buffer of at least 6 bytes.
            if (offset + TEXT_OFFSET > buffer.Length)
                throw new XcmpException(XcmpError.Parsing, "Buffer too small");

            _region = (DisplayRegion)buffer[offset + DISPLAY_REGION_OFFSET];
            _encoding = (CharacterEncodingType)buffer[offset + ENCODING_OFFSET];
            UInt16 text_length = NetworkBitConverter.ToUInt16(buffer, offset + LENGTH_OFFSET);
            // The text must fit too; e.g. a length of 5 at offset 0 needs 11 bytes.
            if (offset + TEXT_OFFSET + text_length > buffer.Length)
                throw new XcmpException(XcmpError.Parsing, "Buffer too small");

            _displayText = Common.Utility.Conversions.ToString(buffer, offset + TEXT_OFFSET, text_length);
        }


        protected override void FormatPayload(byte[] buffer)
        {
            throw new NotSupportedException();
        }

        public override string Description()
        {
            // Region and encoding are left out of the description.
            return string.Format("Display Text Broadcast ({0:X4}) Text={1}",
                (ushort)Opcode, _displayText);
        }
    }
}
