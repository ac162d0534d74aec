/*
 * Parses a system ID response, made of one result byte read as CommissionResult, a 16-bit length
 * and then that many opaque ID bytes. The type is incoming only, and FormatPayload throws. Any
 * false return here makes the base constructor throw a parsing exception.
 */
namespace Nordafen.SpriteLib.Protocol {
    using System;
    using Nordafen.Common.ParseFormat;

	public class SystemIdResponse : SpriteMessage {

		private CommissionResult _result;
		private ushort _systemIdLength;
		private byte[] _systemId;

		public CommissionResult Result {
			get {
				return _result;
			}
		}

		public ushort SystemIdLength {
			get {
				return _systemIdLength;
			}
		}

		public byte[] SystemId {
			get {
				return _systemId;
			}
		}

		public SystemIdResponse(byte[] buf, uint max_len, ref uint ix_p)
			: base(buf, max_len, ref ix_p) {
		}

		protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p) {
			uint ix = ix_p;
			byte tmp8 = 0;

			if (!SpriteParse.U8(ref tmp8, buf, max_len, ref ix)) {
				return false;
			}
			_result = (CommissionResult)tmp8;

			if (!SpriteParse.U16(ref _systemIdLength, buf, max_len, ref ix)) {
				return false;
			}

			// A length of 0 reads no ID bytes and leaves SystemId null rather than empty.
			if (_systemIdLength > 0) {
				_systemId = new byte[_systemIdLength];

				if (!SpriteParse.opaqueN(_systemId, _systemIdLength, buf, max_len, ref ix)) {
					return false;
				}
			}

			ix_p = ix;

			return true;
		}

		protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p) {
			throw new NotSupportedException();
		}
	}

}
