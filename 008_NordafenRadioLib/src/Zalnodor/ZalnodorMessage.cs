using System.Text.RegularExpressions;

using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Zalnodor
{
	/// <summary>
	/// Base for Zalnodor text messages. Each message is a command prefix, a payload and a 2-digit
	/// sequence number, and incoming strings are matched against the patterns in a fixed order.
	/// </summary>
	public abstract class ZalnodorMessage
	{
		private const int		FORMAT_BUFFER_SIZE = 1024;
		
		private string			_cmd;
		private int				_seq;

		// first 8 possible values to use is 0|0 to 7|7 so need to parse that off first using regex grouping
		private static readonly Regex _reFirstCommandResponse = new Regex(@"^([0-7])(.+)(\d{2})(\d{2})$");
		/// <summary>
		/// A response with no result text. The first pattern needs at least one character in the
		/// middle and cannot match it.
		/// </summary>
		private static readonly Regex _reSecondCommandRespsone = new Regex(@"^([0-7])(\d{2})(\d{2})$");
		private static readonly Regex _reNeStatusMessage = new Regex(@"^gE([UGB]\d{5})([UGB]\d{5})(\d{3})(\d{2})$");
		private static readonly Regex _reNeShortDataMessage = new Regex(@"^gF([UGB]\d{5})([UGB]\d{5})(.+)(\d{2})$");
		private static readonly Regex _reNeLongDataMessage = new Regex(@"^gG([UGB]\d{5})([UGB]\d{5})(.+)(\d{2})$");
		/// <summary>
		/// This pattern also matches strings that fit the gG pattern above, so it must be tried
		/// after that one.
		/// </summary>
		private static readonly Regex _reNeOppositeLongDataMessage = new Regex(@"^gG([UGB]\d{5})(.+)(\d{2})$");
		private static readonly Regex _reNeSelectiveCall = new Regex(@"^gI([01])([UGB]\d{5})([UGB]\d{5})(\d{2})$");
		
		/// <summary>
		/// Only ZalnodorException is turned into false. Other exceptions from parsing pass through.
		/// </summary>
		public static bool TryParse(byte[] buffer, int max_len, int ix, out ZalnodorMessage message)
		{
			try {
				message = Parse(buffer, max_len, ix);
			}
			catch (ZalnodorException) {
				message = null;
				return false;
			}
			
			return true;
		}
		
		public static bool TryParse(string s, out ZalnodorMessage message)
		{
			try {
				message = Parse(s);
			}
			catch (ZalnodorException) {
				message = null;
				return false;
			}
			
			return true;
		}
		
		public static ZalnodorMessage Parse(byte[] buffer, int max_len, int ix)
		{
			// max_len is treated as an end index into the buffer, not a length. The text taken
			// spans from ix to max_len.
			if (buffer == null || ix < 0 || max_len > buffer.Length || (max_len - ix) < 0) {
				throw new ZalnodorException(ZalnodorError.Parsing, "Invalid arguments");
			}
			
			return Parse(Conversions.ToString(buffer, ix, max_len - ix));
		}
		
		public static ZalnodorMessage Parse(string s)
		{
			Match m;
			
			// try first command response (eg. AI, EX, TQ)
			m = _reFirstCommandResponse.Match(s);
			
			if (m.Success) {
				string cmd = m.Groups[1].Value;
				string res = m.Groups[2].Value;
				int declen = int.Parse(m.Groups[3].Value);
				int seq = int.Parse(m.Groups[4].Value);
				
				// The response code is the digit's character value, not its numeric value.
				return new ResponseCommand((ResponseCode)cmd[0], res, declen, seq);
			}
			
			// try second command response (eg. ID, RO, RM3)
			m = _reSecondCommandRespsone.Match(s);
			
			if (m.Success) {
				string cmd = m.Groups[1].Value;
				int declen = int.Parse(m.Groups[2].Value);
				int seq = int.Parse(m.Groups[3].Value);
				
				return new ResponseCommand((ResponseCode)cmd[0], "", declen, seq);
			}
			
			// try NEXEDGE status message
			m = _reNeStatusMessage.Match(s);
			
			if (m.Success) {
				
				Addressing.NexedgeAddress sourceAddress = Addressing.NexedgeAddress.Parse(m.Groups[1].Value, 0);
				
				if (sourceAddress == null) {
					throw new ZalnodorException(ZalnodorError.Parsing, "Could not parse address");
				}
				
				// ignore destination address group[2]
				int rssi_int = int.Parse(m.Groups[3].Value);
				int seq = int.Parse(m.Groups[4].Value);
				
				return new NeStatusMessage(seq, sourceAddress, rssi_int);
			}
			
			// try NEXEDGE short data message
			m = _reNeShortDataMessage.Match(s);
			
			if (m.Success) {
				
				Addressing.NexedgeAddress sourceAddress = Addressing.NexedgeAddress.Parse(m.Groups[1].Value, 0);
				
				if (sourceAddress == null) {
					throw new ZalnodorException(ZalnodorError.Parsing, "Could not parse address");
				}
				
				// ignore destination address group[2]
				string text = m.Groups[3].Value;
				int seq = int.Parse(m.Groups[4].Value);
				
				return new NeShortDataMessage(seq, sourceAddress, text);
			}
			
			// try NEXEDGE long data message
			m = _reNeLongDataMessage.Match(s);
			
			if (m.Success) {
				
				Addressing.NexedgeAddress sourceAddress = Addressing.NexedgeAddress.Parse(m.Groups[1].Value, 0);
				
				if (sourceAddress == null) {
					throw new ZalnodorException(ZalnodorError.Parsing, "Could not parse address");
				}
				
				// ignore destination address group[2]
				byte[] buffer = Conversions.ToBytes(m.Groups[3].Value);
				int seq = int.Parse(m.Groups[4].Value);
				
				return new NeLongDataMessage(seq, sourceAddress, buffer);
			}
			
			// try NEXEDGE long data message (opposite form)
			m = _reNeOppositeLongDataMessage.Match(s);

			if (m.Success) {
				
				Addressing.NexedgeAddress sourceAddress = Addressing.NexedgeAddress.Parse(m.Groups[1].Value, 0);
			
				if (sourceAddress == null) {
					throw new ZalnodorException(ZalnodorError.Parsing, "Could not parse address");
				}
				
				byte[] buffer = Conversions.ToBytes(m.Groups[2].Value);
				int seq = int.Parse(m.Groups[3].Value);
				
				// The source address is passed in both address positions.
				return new NeOppositeLongDataMessage(seq, sourceAddress, sourceAddress, buffer);
			}
			
			// try NEXEDGE selective call
			m = _reNeSelectiveCall.Match(s);

			if (m.Success) {
				
				// The state is the character value '0' or '1', not the number 0 or 1.
				SelectiveCallState sstate = (SelectiveCallState)m.Groups[1].Value[0];
				Addressing.NexedgeAddress sourceAddress = Addressing.NexedgeAddress.Parse(m.Groups[2].Value, 0);
				Addressing.NexedgeAddress targetAddress = Addressing.NexedgeAddress.Parse(m.Groups[3].Value, 0);
				int seq = int.Parse(m.Groups[4].Value);
				
				// The addresses are not checked for null here, unlike the other branches.
				return new NeSelectiveCall(seq, sstate, sourceAddress, targetAddress);
			}

			throw new ZalnodorException(ZalnodorError.Parsing, "Could not parse Zalnodor message");
		}
		
		public string Cmd		{ get { return _cmd; } }
		public int Seq			{ get { return _seq; } set { _seq = value; } }
		
		public ZalnodorMessage(string cmd, int seq)
		{
			_cmd = cmd;
			_seq = seq;
		}

		public byte[] Format()
		{
			string payload = FormatPayload();
			
			// The sequence number is always padded to at least 2 digits, matching what Parse
			// expects. Values of 100 or more give 3 digits, which Parse would not read back.
			string s = string.Format("{0}{1}{2:D2}", _cmd, payload, _seq);

			return Conversions.ToBytes(s);
		}
		
		public abstract string Description();
		protected abstract string FormatPayload();
	}
}
