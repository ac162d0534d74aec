/*
 * Represents a two-byte MAP27 radio interrogation: a message-code byte followed by an
 * interrogation-code byte. It is either parsed from a buffer at an index or built from a code, and
 * FormatPayload writes it back in the same order.
 */
using System;

namespace Nordafen.RadioLib.Map27
{
	public class M27RadioInterrogation : Map27Message
	{
		private InterrogationCode _code;
		
		public InterrogationCode Code { get { return _code; } }
		
		/// <summary>
		/// max_len is the byte count available from ix. Fewer than two bytes raises a parsing
		/// Map27Exception before any byte is read.
		/// </summary>
		internal M27RadioInterrogation(byte[] buffer, int max_len, int ix)
		{
			if (max_len < 2 ) {
				throw new Map27Exception(Map27Error.Parsing, "Buffer too small");
			}

			_msgCode = (Map27MsgCode)buffer[ix++];
			_code = (InterrogationCode)buffer[ix++];
		}
		
		public M27RadioInterrogation(InterrogationCode code)
		{
			_msgCode = Map27MsgCode.RadioInterrogation;
			_code = code;
		}
		
		public override string Description()
		{
			return string.Format("Radio Interrogation: Code={0}", _code);
		}
		
		protected override void FormatPayload(byte[] buffer, ref int ix_p)
		{
			int ix = ix_p;
				
			buffer[ix++] = (byte)_msgCode;
			buffer[ix++] = (byte)_code;
				
			ix_p = ix;
		}
	}
}
