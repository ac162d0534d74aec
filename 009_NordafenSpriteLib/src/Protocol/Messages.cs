/*
 * Parses and formats Sprite wire messages. SpriteMessage reads the common header, an escape-led
 * varint holding the protocol bits, the length, a type byte with emergency and ack flags, and the
 * transaction ID. It then hands a payload region, bounded by the declared length, to the
 * subclass's ParsePayload. Parse peeks at the type byte to choose the subclass. Format builds the
 * payload first, because the header length depends on it. AutonomousReport and LogRetrievalReport
 * each walk a run of length-prefixed embedded location or form reports. They skip past bad ones
 * and count the failures. Every parser advances its ref index only on success.
 */
namespace Nordafen.SpriteLib.Protocol {
	using System;
	using System.Collections.Generic;
	using System.Net;

	using Nordafen.Common.ParseFormat;
	using Nordafen.Common.Utility;
	using Nordafen.FormsLib;

	public abstract class SpriteMessage {
		private const byte _protocol = 1;
		private const byte _version = 0;

		/// <summary>
		/// A message must start with this byte. ParseHeader checks it before decoding the first
		/// varint.
		/// </summary>
		private const byte _escapeByte = 250;

		/// <summary>
		/// Size of the scratch buffer that Format passes to FormatPayload as its limit.
		/// </summary>
		private const uint MAX_BUFFER_SIZE = 520;

		private uint _transid;
		private bool _ackReq;
		private bool _emerg;
		private SprMsgType _msgType;
		private uint _len;

		/// <summary>
		/// Header bytes up to and including the length field, plus _len, giving the message's end
		/// offset from its start.
		/// </summary>
		private uint _totalLength;

		private uint _wcpAddressValue;
		private IPEndPoint _remoteAddress;

		protected abstract bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p);
		protected abstract bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p);

		public static List<SpriteMessage> ParseMany(byte[] buf, uint max_len, ref uint ix_p) {
			List<SpriteMessage> ret = new List<SpriteMessage>();
			SpriteMessage thisMessage = null;

			uint ix = ix_p;

			// The loop stops at max_len or at the first message that fails to parse.
			while (ix < max_len) {
				string errorMessage;
				// A malformed message ends the loop; the messages collected so far are kept and
				// ix is left after the last good one.
				if (!TryParse(buf, max_len, ref ix, out thisMessage, out errorMessage) || thisMessage == null) {
					break;
				}

				ret.Add(thisMessage);
			}

			// The caller's index moves past the last message that parsed.
			ix_p = ix;
			return ret;
		}

		/// <summary>
		/// Only SpriteException is turned into a false return. Any other exception from a
		/// constructor reaches the caller.
		/// </summary>
		public static bool TryParse(byte[] buf, uint max_len, ref uint ix_p, out SpriteMessage spriteMessage, 
		out string errorMessage) {
			try {
				spriteMessage = Parse(buf, max_len, ref ix_p);
				errorMessage = "";
				return true;
			}
			catch (SpriteException spe) {
				spriteMessage = null;
				errorMessage = spe.Message;
				return false;
			}
		}

		/// <summary>
		/// Skips the leading varint and the length varint and reads the type byte. Bounds come from
		/// buf.Length rather than a caller limit, and the caller's index is not moved.
		/// </summary>
		public static SprMsgType PeekMessageType(byte[] buf, uint ix) {
			uint buf_len = (uint)buf.Length;

			byte msgType = 0;
			uint tmp = 0;

			if (!SpriteParse.uintvar(ref tmp, buf, buf_len, ref ix)) {
				throw new SpriteException(SpriteError.Parsing, "Failed to parse Sprite header");
			}
			if (!SpriteParse.uintvar(ref tmp, buf, buf_len, ref ix)) {
				throw new SpriteException(SpriteError.Parsing, "Failed to parse Sprite header");
			}
			if (!SpriteParse.U8(ref msgType, buf, buf_len, ref ix)) {
				throw new SpriteException(SpriteError.Parsing, "Failed to parse Sprite header");
			}

			// The low six bits hold the type. The top two bits hold the emergency and ack flags,
			// as ParseHeader decodes them.
			return (SprMsgType)(msgType & 0x3f);
		}

		public static SpriteMessage Parse(byte[] buf, uint max_len, ref uint ix_p) {
			SpriteMessage ret = null;
			uint ix = ix_p;

			// Peeking uses ix_p while the constructor works on the copy ix, so the caller's index
			// moves only when a constructor returns.
			SprMsgType type = PeekMessageType(buf, ix_p);

			switch (type) {
				case SprMsgType.IMMEDIATE_REQUEST:
					ret = new ImmediateRequest(buf, max_len, ref ix);
					break;
				case SprMsgType.IMMEDIATE_RESPONSE:
					ret = new ImmediateResponse(buf, max_len, ref ix);
					break;
				case SprMsgType.AUTONOMOUS_REPORT:
					ret = new AutonomousReport(buf, max_len, ref ix);
					break;
				case SprMsgType.CONFIGURATION_GET_RESPONSE:
					ret = new ConfigurationGetResponse(buf, max_len, ref ix);
					break;
				case SprMsgType.CONFIGURATION_SET_RESPONSE:
					ret = new ConfigurationSetResponse(buf, max_len, ref ix);
					break;
				case SprMsgType.SYSTEM_ID_RESPONSE:
					ret = new SystemIdResponse(buf, max_len, ref ix);
					break;
				case SprMsgType.COMMISSION_RESPONSE:
					ret = new CommissionResponse(buf, max_len, ref ix);
					break;
				case SprMsgType.INFO_GET_RESPONSE:
					ret = new InfoGetResponse(buf, max_len, ref ix);
					break;
				case SprMsgType.PROXY_MESSAGE:
					ret = new ProxyMessage(buf, max_len, ref ix);
					break;
				case SprMsgType.LOG_RETRIEVAL_REPORT:
					ret = new LogRetrievalReport(buf, max_len, ref ix);
					break;
				
				case SprMsgType.REQUEST_INPUT_RESPONSE:
					ret = new FormProgress(buf, max_len, ref ix);
					break;
				
				case SprMsgType.ACCESS_REQUEST:
					ret = new AccessRequest(buf, max_len, ref ix);
					break;
				
				case SprMsgType.ACCESS_UPDATE:
					ret = new AccessUpdate(buf, max_len, ref ix);
					break;

				// Types with no case here, including any request types, end up here and throw.
				default:
					throw new SpriteException(SpriteError.Parsing, string.Format("Could not parse Sprite message type {0}", type));
			}

			if (ret != null) {
				ix_p = ix;
				return ret;
			}
			else {
				throw new SpriteException(SpriteError.Parsing, "Could not parse Sprite message");
			}
		}

		public uint TransId {
			get {
				return _transid;
			}
		}

		public bool AckReq {
			get {
				return _ackReq;
			}
		}

		public bool Emerg {
			get {
				return _emerg;
			}
		}

		public SprMsgType MsgType {
			get {
				return _msgType;
			}
		}

		public uint Len {
			get {
				return _len;
			}
		}

		public byte Protocol {
			get {
				return _protocol;
			}
		}

		public byte Version {
			get {
				return _version;
			}
		}

		public IPEndPoint RemoteAddress {
			get {
				return _remoteAddress;
			}
			set {
				_remoteAddress = value;
			}
		}

		public uint WcpAddressValue {
			get {
				return _wcpAddressValue;
			}
			set {
				_wcpAddressValue = value;
			}
		}

		/// <summary>
		/// Calls the virtual ParsePayload from the base constructor. C# runs derived field
		/// initializers before this point, so subclass lists already exist, but derived constructor
		/// bodies have not run yet.
		/// </summary>
		protected SpriteMessage(byte[] buf, uint max_len, ref uint ix_p) {
			uint ix = ix_p;

			if (!ParseHeader(buf, max_len, ref ix)) {
				throw new SpriteException(SpriteError.Parsing, "Invalid header format");
			}

			// The payload parse is clipped to the declared message end. For example, a message at
			// offset 10 with 3 header bytes before the type byte and _len 20 gives _totalLength 23
			// and a limit of 33, or max_len if that is smaller.
			if (!ParsePayload(buf, Math.Min(ix_p + _totalLength, max_len), ref ix)) {
				throw new SpriteException(SpriteError.Parsing, "Invalid payload format");
			}

			// The caller's index ends wherever ParsePayload left it.
			ix_p = ix;
		}

		/// <summary>
		/// Constructor for outgoing messages. _len is worked out later, in Format.
		/// </summary>
		protected SpriteMessage(SprMsgType msgType, uint transId, bool ackReq, bool emerg) {
			_msgType = msgType;
			_transid = transId;
			_ackReq = ackReq;
			_emerg = emerg;

			_len = 0;
		}

		public virtual string Description() {
			return string.Format("{0} : T{1}, E{2}, A{3} *** ", _msgType, _transid, _emerg ? 1 : 0, _ackReq ? 1 : 0);
		}

		private bool ParseHeader(byte[] buf, uint max_len, ref uint ix_p) {
			uint ix = ix_p;
			uint tmp32 = 0;
			byte tmp8 = 0;

			if (ix >= max_len || ix >= buf.Length || buf[ix] != _escapeByte) {
				return false;
			}

			if (!SpriteParse.uintvar(ref tmp32, buf, max_len, ref ix)) {
				return false;
			}

			// The protocol number sits in bits 3 to 6 of the leading varint. Any other value
			// rejects the header.
			if (_protocol != (byte)((tmp32 >> 3) & 0xf)) {
				return false;
			}

			if (!SpriteParse.uintvar(ref tmp32, buf, max_len, ref ix)) {
				return false;
			}

			_len = tmp32;
			// ix - ix_p counts the bytes read so far, including the length field.
			_totalLength = _len + (ix - ix_p);

			if (!SpriteParse.U8(ref tmp8, buf, max_len, ref ix)) {
				return false;
			}

			_msgType = (SprMsgType)(tmp8 & 0x3f);
			_emerg = (tmp8 & 0x80) > 0;
			_ackReq = (tmp8 & 0x40) > 0;

			if (!SpriteParse.uintvar(ref tmp32, buf, max_len, ref ix)) {
				return false;
			}

			_transid = tmp32;

			ix_p = ix;

			return true;
		}

		/// <summary>
		/// The payload is formatted first into a 520-byte scratch buffer, because the length field
		/// needs the payload size. A FormatPayload failure makes the method return null.
		/// </summary>
		public virtual byte[] Format() {
			byte[] buf = new byte[MAX_BUFFER_SIZE];
			byte[] buf2 = new byte[16];
			uint ix, i, payloadLength;

			ix = 0;
			if (!FormatPayload(buf, (uint)buf.Length, ref ix)) {
				return null;
			}

			payloadLength = ix;

			// The transaction ID is encoded here only so that ix gives its encoded length. These
			// bytes are not copied into the output.
			byte[] buf3 = new byte[5];
			ix = 0;
			if (!SpriteFormat.uintvar(ref _transid, buf3, (uint)buf3.Length, ref ix)) {
				return null;
			}

			// Length covers the type byte, the transaction ID varint and the payload. For example,
			// a 2-byte ID and a 30-byte payload give 33.
			_len = (uint)(1 + ix + payloadLength);

			ix = 0;
			if (!FormatHeader(buf2, (uint)buf2.Length, ref ix)) {
				return null;
			}

			i = ix;

			// The output is exactly the header followed by the payload.
			byte[] oBuf = new byte[i + payloadLength];
			Array.Copy(buf2, 0, oBuf, 0, i);
			Array.Copy(buf, 0, oBuf, i, payloadLength);

			return oBuf;
		}

		private bool FormatHeader(byte[] buf, uint max_len, ref uint ix_p) {
			uint ix = ix_p;
			uint tmp32 = 0;
			byte tmp8 = 0;

			// The same leading word is written for every message. On input, ParseHeader reads it
			// back and checks its first byte and its protocol bits.
			tmp32 = 15624;

			if (!SpriteFormat.uintvar(ref tmp32, buf, max_len, ref ix)) {
				return false;
			}

			tmp32 = _len;

			if (!SpriteFormat.uintvar(ref tmp32, buf, max_len, ref ix)) {
				return false;
			}

			tmp8 = (byte)(((byte)_msgType) & 0x3f);

			if (_emerg) {
				tmp8 |= 0x80;
			}

			if (_ackReq) {
				tmp8 |= 0x40;
			}

			if (!SpriteFormat.U8(ref tmp8, buf, max_len, ref ix)) {
				return false;
			}

			tmp32 = _transid;

			if (!SpriteFormat.uintvar(ref tmp32, buf, max_len, ref ix)) {
				return false;
			}

			ix_p = ix;

			return true;
		}

    }

	/// <summary>
	/// Incoming message that carries an unacked count followed by embedded location and form
	/// reports.
	/// </summary>
	public class AutonomousReport : SpriteMessage {
		private uint _unackedCount;
		private List<LocationReport> _locationReports = new List<LocationReport>();
		private List<FormReport> _formReports = new List<FormReport>();
		private int _reportParseErrors;

		public uint UnackedCount {
			get {
				return _unackedCount;
			}
		}

		public List<LocationReport> LocationReports {
			get {
				return _locationReports;
			}
		}

		public List<FormReport> FormReports {
			get {
				return _formReports;
			}
		}

		public int ReportParseErrors {
			get {
				return _reportParseErrors;
			}
		}

		public AutonomousReport(byte[] buf, uint max_len, ref uint ix_p)
			: base(buf, max_len, ref ix_p) {
		}

		protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p) {
			uint ix = ix_p;

			if (!SpriteParse.uintvar(ref _unackedCount, buf, max_len, ref ix)) {
				return false;
			}

			// Each embedded report starts with a length varint, then two more varints. The first
			// of these is discarded and the second picks the report kind.
			while (ix < max_len) {
				uint trIndex = ix;
				uint reportLen = 0;

				if (!SpriteParse.uintvar(ref reportLen, buf, max_len, ref trIndex)) {
					break;
				}

				// Trust the reportLen field if it is valid. If it is not, we will discard the report and
				// use that to update the return index to look for the next report.
				uint nextReportIndex = ((ulong)trIndex + reportLen > max_len) ? max_len : trIndex + reportLen;

				uint ix2 = 0;
				uint controlBitFlag = 0;

				if (!SpriteParse.uintvar(ref ix2, buf, max_len, ref trIndex) || !SpriteParse.uintvar(ref controlBitFlag, buf, max_len, ref trIndex)) {
					break;
				}

				// A control value of 64 selects a form report. Any other value is parsed as a
				// location report.
				if (controlBitFlag == 64) {
					try {
						// The sub-parser starts at ix, the report's own length prefix, not at
						// trIndex. Any exception it throws only adds to the error count.
						FormReport f = FormReport.Parse(buf, ref ix);
						_formReports.Add(f);
					}
					catch {
						++_reportParseErrors;
					}
				}
				else {
					// A null result marks a location report that failed to parse.
					LocationReport report = LocationReport.Parse(buf, max_len, ref ix);
					if (report != null) {
						report.Context = LocationReportContext.AutonomousReport;
						_locationReports.Add(report);
					}
					else {
						++_reportParseErrors;
					}
				}

				// The next report starts at the declared end whatever the sub-parser consumed. For
				// example, trIndex 12 and reportLen 25 give 37, clamped to max_len, so one bad
				// report can't throw later ones out of step.
				ix = nextReportIndex;
			}

			ix_p = ix;

			return true;
		}

		protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p) {
			// Incoming only. Calling Format on this type throws NotSupportedException.
			throw new NotSupportedException();
		}

		public override string Description() {
			return base.Description() + string.Format("#LocReports={0} #FormReports={1}*** ", _locationReports.Count, _formReports.Count);
		}

	}

	/// <summary>
	/// Incoming page of a log search. It holds a flags byte, the returned, unreturned and
	/// next-log-ID counts, and then the same run of embedded reports as AutonomousReport.
	/// </summary>
	public class LogRetrievalReport : SpriteMessage {
		private const byte FLAG_UNRETURNED_VALID = 0x01;

		private List<LocationReport> _locationReports = new List<LocationReport>();
		private List<FormReport> _formReports = new List<FormReport>();

		private uint _returnedCount;
		private uint _unreturnedCount;
		private uint _nextLogId;
		private bool _unreturnedCountValid;
		private int _reportParseErrors;

		public List<LocationReport> LocationReports {
			get {
				return _locationReports;
			}
		}

		public List<FormReport> FormReports {
			get {
				return _formReports;
			}
		}

		public uint ReturnedCount {
			get {
				return _returnedCount;
			}
		}

		public uint UnreturnedCount {
			get {
				return _unreturnedCount;
			}
		}

		public uint NextLogId {
			get {
				return _nextLogId;
			}
		}

		public bool UnreturnedCountValid {
			get {
				return _unreturnedCountValid;
			}
		}

		public int ReportParseErrors {
			get {
				return _reportParseErrors;
			}
		}

		public LogRetrievalReport(byte[] buf, uint max_len, ref uint ix_p)
			: base(buf, max_len, ref ix_p) {
		}

		protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p) {
			uint ix = ix_p;
			byte flags = 0;

			if (!SpriteParse.U8(ref flags, buf, max_len, ref ix)) {
				return false;
			}

			// Bit 0 marks the unreturned count as meaningful. LogSearch uses that count only when
			// this bit is set.
			_unreturnedCountValid = (flags & FLAG_UNRETURNED_VALID) > 0;

			if (!SpriteParse.uintvar(ref _returnedCount, buf, max_len, ref ix)) {
				return false;
			}
			if (!SpriteParse.uintvar(ref _unreturnedCount, buf, max_len, ref ix)) {
				return false;
			}

			if (!SpriteParse.uintvar(ref _nextLogId, buf, max_len, ref ix)) {
				return false;
			}

			// The same length-prefixed walk as AutonomousReport.ParsePayload, except that reports
			// are tagged with the LogRetrieval context.
			while (ix < max_len) {
				uint trIndex = ix;
				uint reportLen = 0;

				if (!SpriteParse.uintvar(ref reportLen, buf, max_len, ref trIndex)) {
					break;
				}

				// Trust the reportLen field if it is valid. If it is not, we will discard the report and
				// use that to update the return index to look for the next report.
				uint nextReportIndex = ((ulong)trIndex + reportLen > max_len) ? max_len : trIndex + reportLen;

				uint ix2 = 0;
				uint controlBitFlag = 0;

				if (!SpriteParse.uintvar(ref ix2, buf, max_len, ref trIndex) || !SpriteParse.uintvar(ref controlBitFlag, buf, max_len, ref trIndex)) {
					break;
				}

				if (controlBitFlag == 64) {
					try {
						FormReport f = FormReport.Parse(buf, ref ix);
						_formReports.Add(f);
					}
					catch {
						++_reportParseErrors;
					}
				}
				else {
					LocationReport report = LocationReport.Parse(buf, max_len, ref ix);
					if (report != null) {
						report.Context = LocationReportContext.LogRetrieval;
						_locationReports.Add(report);
					}
					else {
						++_reportParseErrors;
					}
				}

				ix = nextReportIndex;
			}

			ix_p = ix;

			return true;
		}

		protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p) {
			throw new NotSupportedException();
		}

		public override string Description() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append(base.Description());
			sb.Append(string.Format(" Returned={0}", _returnedCount));
			// The unreturned count is shown only when its flag marked it valid.
			if (_unreturnedCountValid)
				sb.Append(string.Format(" Unreturned={0}", _unreturnedCount));
			sb.Append(string.Format(" Next Log ID={0}", _nextLogId));
			return sb.ToString();
		}

	}


}
