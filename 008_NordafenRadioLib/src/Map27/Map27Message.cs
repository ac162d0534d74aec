/*
 * Decodes and encodes MAP27 messages. Parse reads the byte at ix as the message code and passes
 * the whole buffer, length and index to the matching subclass constructor, which reads its own
 * fields. SST and MST frames are further split into data or text by an encoding nibble. Format has
 * the subclass write into a scratch buffer through FormatPayload, which advances the index, and
 * returns only the bytes written.
 */
using System;

namespace Nordafen.RadioLib.Map27
{
	public abstract class Map27Message
	{
		private const int		FORMAT_BUFFER_SIZE = 1024;
		
		protected Map27MsgCode _msgCode;
		
		static public Map27Message Parse(byte[] buffer, int max_len, int ix)
		{
			if (buffer == null || ix < 0 || ix + max_len > buffer.Length) {
				throw new ArgumentException("Invalid arguments passed");
			}
			
			// min length 1 byte
			if (ix + 1 > buffer.Length) {
				throw new Map27Exception(Map27Error.Parsing, "Buffer not long enough");
			}
			
			Map27MsgCode msgCode = (Map27MsgCode)buffer[ix];
			Map27Message m = null;
			
			
			switch (msgCode) {
				case Map27MsgCode.Status:
					m = new M27Status(buffer, max_len, ix);
					break;

				case Map27MsgCode.NumberingInformation:
					m = new M27NumberingInformation(buffer, max_len, ix);
					break;
					
				case Map27MsgCode.SST:
				case Map27MsgCode.MST:
					// Byte ix+4 must exist to read the media length, so at least five bytes are
					// needed.
					if (max_len < 5) {
						throw new Map27Exception(Map27Error.Parsing, "Buffer not long enough");
					}
					
					// The low nibble of byte ix+4 gives a media length. The encoding type is the
					// high nibble of the byte that follows that many media bytes. Example: byte
					// ix+4 = 0x03 gives media_len 3, so max_len must be at least 9, and byte ix+8
					// = 0xB0 selects text (0xB).
					byte media_len = (byte)(buffer[ix+4] & 0x0F);
					
					if (max_len < 6 + media_len) {
						throw new Map27Exception(Map27Error.Parsing, "Buffer not long enough");
					}
					
					byte encoding_type = (byte)(buffer[ix + 5 + media_len] >> 4);	

					switch (encoding_type) {
						case 0x0:	// 7-bit
						case 0x8:	// 8-bit
						case 0xf:	// 16-bit
							m = new M27Data(buffer, max_len, ix);
							break;
							
						case 0xB:	// text
							m = new M27Text(buffer, max_len, ix);
							break;
							
						default:
							throw new Map27Exception(Map27Error.Parsing, string.Format("Could not handle encoding type {0:X2}", encoding_type));
					}
					break;
					
				case Map27MsgCode.AckPositive:
				case Map27MsgCode.AckQueueing:
				case Map27MsgCode.AckNegative:
					m = new M27Result(buffer, max_len, ix);
					break;
					
				default:
					throw new Map27Exception(Map27Error.Parsing, string.Format("Message Code {0:X2} could not be handled", (byte)msgCode));
			}
			
			return m;
		}
		
		public abstract string Description();
		
		public byte[] Format()
		{
			// The subclass payload must fit within FORMAT_BUFFER_SIZE bytes. ix ends as the count
			// written, and only that prefix is copied out.
			byte[] buffer = new byte[FORMAT_BUFFER_SIZE];
			int ix = 0;
			
			FormatPayload(buffer, ref ix);
			
			byte[] new_buffer = new byte[ix];
			Array.Copy(buffer, 0, new_buffer, 0, new_buffer.Length);

			return new_buffer
;
		}
			
		protected abstract void FormatPayload(byte[] buffer, ref int ix_p);
	}
}
