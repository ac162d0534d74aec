using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Zalnodor
{
	// Response message; returned by the radio upon command reception.
	public class ResponseCommand : ZalnodorMessage
	{
		// The response code.
		private ResponseCode _code;
		public ResponseCode Code { get { return _code; } }

		// The command being responded to.
		private string _rxCmd;
		public string RxCmd { get { return _rxCmd; } }

		// The sequence number of the command being responded to.
		private int _rxSeq;
		public int RxSeq { get { return _rxSeq; } }

		// Indicates whether the reply is the first (or will be the only) reply.
		private bool _isFirst;
		public bool IsFirst { get { return _isFirst; } }
		

		/// <summary>
		/// The command text is the response code's character. An empty rxCmd marks a second, later
		/// response.
		/// </summary>
		public ResponseCommand(ResponseCode code, string rxCmd, int rxSeq, int seq) : base(((char)code).ToString(), seq)
		{
			_code = code;
			_rxCmd = rxCmd;
			_rxSeq = rxSeq;
			_isFirst = rxCmd.Length > 0;
		}

		public override string Description()
		{
			return string.Format("Response {0}: Result={1}", (_isFirst ? 1 : 2), _code);
		}

		protected override string FormatPayload()
		{
			// The sequence is zero-padded to two digits, so 7 is written as "07"; it fits because
			// sequences wrap at 100.
			return string.Format("{0}{1:D2}", _rxCmd, _rxSeq);
		}
	}
}
