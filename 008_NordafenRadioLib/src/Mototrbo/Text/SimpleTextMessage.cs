using System;

using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Mototrbo.Text
{
	/// <summary>
	/// Header of 6 bytes, then the text written as two bytes per character, with each character's
	/// byte followed by 0x00.
	/// </summary>
	public class SimpleTextMessage : TextMessage
	{
		private string _text;
		public string Text { get { return _text; } }

		private byte _sequenceNumber;
		public byte SequenceNumber { get { return _sequenceNumber; } set { _sequenceNumber = value; } }

		private bool _ackRequired;
		public bool AckRequired { get { return _ackRequired; } }


		public SimpleTextMessage(MototrboAddress address, string text, byte sequenceNumber, bool ackRequired) : base(address)
		{
			_text = text;
			_sequenceNumber = sequenceNumber;
			_ackRequired = ackRequired;
		}

		protected override string _Description()
		{
			return string.Format("Text Message \"{0}\", SEQ{1}", _text, _sequenceNumber);
		}

		public override byte[] Format()
		{
			// Assumes Conversions.ToBytes yields one byte per character; if it yields more, the
			// copy loop runs past the end of the buffer.
			byte[] buffer = new byte[6 + (_text.Length * 2)];

			// Calculate and save the combined length of the header and the message text.
			NetworkBitConverter.GetBytes((UInt16)(buffer.Length - 2)).CopyTo(buffer, 0);
			
			// Set the flag indicating a simple text message.
			buffer[2] = 0xA0;
			
			// Set the option flag indicating that an ack is required.
			if (_ackRequired)
			{
				buffer[2] |= 0x40;
			}
			
			// Third header byte is always zero.
			buffer[3] = 0x00;
			
			// First byte of the final header is length 1, and the user's sequence number.
			buffer[4] = (byte)(0x80 | (_sequenceNumber & 0x1F));

			// Second byte of the final header is desination profile 1, and master sequence number.
			buffer[5] = (byte)((_sequenceNumber & 0x60) | 0x04);
			
			// Now copy over the message text; convert string to ASCII bytes to start.
			byte[] bytesFromString = Conversions.ToBytes(_text);
			
			int srcIdx = 0;
			int dstIdx = 6;
			
			// Fill in the rest of the bytes.  They receiver expects text in UTF16, so insert nulls in every other byte.
			while (srcIdx < bytesFromString.Length)
			{
				buffer[dstIdx++] = bytesFromString[srcIdx++];
				buffer[dstIdx++] = (byte)0x00;
			}

			return buffer;
		}
	}
}
