/*
 * Login response DIP message holding a protocol number and a login result; FormatFields adds the
 * literal "li", then the protocol, then the result.
 */
using Nordafen.Common;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Dip
{
	public class LoginResponse : DipMessage
	{
		private int _protocol;
		public int Protocol { get { return _protocol; } }

		private LoginResult _result;
		public LoginResult Result { get { return _result; } }


		internal LoginResponse(int protocol, LoginResult result)
			: base()
		{
			_protocol = protocol;
			_result = result;
		}

		public override string Description()
		{
			return string.Format("Login Response: Result={0}, Protocol={1}", _result, _protocol);
		}

		protected override void FormatFields()
		{
			AddField("li");
			AddField(_protocol.ToString());
			// The enum is cast to int, so its numeric value is added rather than its name.
			AddField(((int)_result).ToString());
		}
	}
}
