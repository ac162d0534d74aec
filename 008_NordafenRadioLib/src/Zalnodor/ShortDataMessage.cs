/*
 * Holds a radio address and text for Zalnodor short data messages. FormatPayload joins the
 * address's string form and the text with no separator. The base Format wraps that with the
 * command prefix and a two-digit sequence, so cmd "X" with seq 7 gives X, then address, then text,
 * then "07".
 */
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Zalnodor
{
	public abstract class ShortDataMessage : ZalnodorMessage
	{
		private string _text;
		private IRadioAddress _address;
		
		public string Text { get { return _text; } }
		public IRadioAddress Address { get { return _address; } }
		
		internal ShortDataMessage(string cmd, int seq, IRadioAddress address, string text) : base(cmd, seq)
		{
			_address = address;
			_text = text;
		}
		
		protected override string FormatPayload()
		{
			return string.Format("{0}{1}", _address, _text);
		}

		public override string Description()
		{
			return string.Format("Text Message, Address={0}, Text={1}", _address, _text);
		}
	}
}
