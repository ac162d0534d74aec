/*
 * Builds an XCMP display text request for sending; parsing one throws NotSupportedException. The
 * constructor sets PayloadLength from the display function, and the base Format uses it to size
 * the buffer before FormatHeader writes the opcode and FormatPayload fills the fields. Offsets
 * count from the start of the whole message, so offset 2 is the first byte after the two-byte
 * opcode. Function 0x00 carries timing, class, encoding and text; any other function sends only
 * function, token and region.
 */
using System;
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
	public class DisplayTextRequest : XcmpMessage
	{
		// field offsets
		private const int FUNCTION_OFFSET = 2;
		private const int TOKEN_OFFSET = 3;
		private const int DISPLAY_REGION_OFFSET = 4;
		private const int TIMED_DISPLAY_OFFSET = 5;
		private const int CLASS_OFFSET = 7;
		private const int ENCODING_OFFSET = 8;
		private const int LENGTH_OFFSET = 9;
		private const int TEXT_OFFSET = 11;
		private const int MIN_TOTAL_LENGTH = 11;
		
		private DisplayFunction _function;
		private byte _token;
		private DisplayRegion _region;
		private ushort _halfSeconds;
		private DisplayClass _class;
		private CharacterEncodingType _encoding;
		private string _displayText;
		
		public DisplayFunction Function { get { return _function; } }
		public byte Token { get { return _token; } }
		public DisplayRegion Region { get { return _region; } }
		public ushort HalfSeconds { get { return _halfSeconds; } }
		public DisplayClass Class { get { return _class; } }
		public CharacterEncodingType Encoding { get { return _encoding; } }
		public string DisplayText { get { return _displayText; } }

		public DisplayTextRequest(DisplayFunction function, byte token, DisplayRegion region, ushort halfSeconds, DisplayClass displayClass, CharacterEncodingType encoding, string displayText) : base(XcmpOpcode.DISPTXTRQ)
		{
			_function = function;
			_token = token;
			_region = region;
			_halfSeconds = halfSeconds;
			_class = displayClass;
			_encoding = encoding;
			_displayText = displayText;
			
			// For function 0x00 the length is the fixed fields plus one per character of
			// displayText, so a 5-character text gives 16; displayText must be non-null here.
			// Every other function uses 4.
			if ((byte)function == 0x00) {
				PayloadLength = MIN_TOTAL_LENGTH + displayText.Length;
			}
			else {
				PayloadLength = 4;
			}
		}

		protected override void ParsePayload(byte[] buffer, int offset)
		{
			throw new NotSupportedException("Parsing a display text request is not supported");
		}
		
		protected override void FormatPayload(byte[] buffer)
		{
			buffer[FUNCTION_OFFSET] = (byte)_function;
			buffer[TOKEN_OFFSET] = _token;
			buffer[DISPLAY_REGION_OFFSET] = (byte)_region;
			
			if ((byte)_function == 0x00) {
				// display text
				Common.ParseFormat.NetworkBitConverter.GetBytes(_halfSeconds).CopyTo(buffer, TIMED_DISPLAY_OFFSET);
				buffer[CLASS_OFFSET] = (byte)_class;
				buffer[ENCODING_OFFSET] = (byte)_encoding;
				// The length field holds the character count of _displayText as two bytes at
				// offset 9, and the text bytes follow from offset 11.
				Common.ParseFormat.NetworkBitConverter.GetBytes((ushort)_displayText.Length).CopyTo(buffer, LENGTH_OFFSET);
				
				// Empty text writes only a zero length and no text bytes.
				if (_displayText.Length > 0) {
					Common.Utility.Conversions.ToBytes(_displayText).CopyTo(buffer, TEXT_OFFSET);
				}
			}
			
		}
		
		public override string Description()
		{
			return string.Format("Display Text Request ({0:X4}) Text={1}", (ushort)Opcode, _displayText);
		}
	}
}
