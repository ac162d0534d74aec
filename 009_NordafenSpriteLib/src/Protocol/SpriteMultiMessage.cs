/*
 * Wraps a whole buffer that holds one or more Sprite messages back to back and keeps its bytes so
 * they can be sent unchanged. The base constructor parses the header at ix_p, and ParsePayload
 * reads nothing. The copied buffer is then scanned from offset 0 with SpriteRawMessage.ParseRaw to
 * list the messages inside, which supply AllTransIds and the description. Format hands back the
 * stored bytes instead of rebuilding them.
 */
namespace Nordafen.SpriteLib.Protocol {
	
	using System;
	using System.Collections.Generic;

	using Nordafen.Common.Utility;
	using Nordafen.Common.ParseFormat;
	using Nordafen.Common;

	/// <summary>
	/// Container for one or more Sprite messages which should be
	/// parsed or formatted as one message.
	/// </summary>
	public class SpriteMultiMessage : SpriteMessage {
		
		private byte[] _bytes;
		private List<SpriteRawMessage> _messages;

		private string _description;
		
		public IEnumerable<uint> AllTransIds {
			get {
				foreach (SpriteRawMessage m in _messages) {
					yield return m.TransId;
				}
			}
		}
		
		public SpriteMultiMessage(byte[] buffer, ref uint ix_p) : base(buffer, (uint)buffer.Length, ref ix_p) {
			
			// A copy, so later changes to the caller's buffer don't alter the stored message.
			_bytes = new byte[buffer.Length];
			Array.Copy(buffer, _bytes, buffer.Length);
			
			uint ix = 0;
			
			// Sniff this for Sprite messages.
			_messages = new List<SpriteRawMessage>();
			// The scan stops at the first message that fails, and the messages before it are kept.
			while (ix < _bytes.Length) {
				try {
					_messages.Add(SpriteRawMessage.ParseRaw(_bytes, (uint)_bytes.Length, ref ix));
				}
				catch {
					break;
				}
			}
			
			// With zero or one inner message, the description comes from the outer header alone.
			if (_messages.Count <= 1) {
				_description = base.Description();
			}
			else {
				string[] descriptions = new string[_messages.Count];
				for (int i = 0; i < _messages.Count; i++) {
					descriptions[i] = _messages[i].Description();
				}
				_description = string.Join(", ", descriptions);
			}
			
			// The whole buffer counts as consumed, whatever the base constructor's parse reached.
			ix_p = (uint)buffer.Length;
			
		}
		
		protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p) {
			return true;
		}
		
		public override string Description() {
			return _description;
		}
		
		/// <summary>
		/// Returns the stored array itself rather than a new copy.
		/// </summary>
		public override byte[] Format() {
			return _bytes;
		}
		
		protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p) {
			return false;
		}
		
	}
	
}
