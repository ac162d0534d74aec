/*
 * Reads a reply to a version information query, taking a result code and a text value from the
 * payload after the base constructor has parsed the message. It can only be parsed, since
 * formatting throws.
 */
using System;

using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceDiscovery
{
    public class VersionInfoReply : XcmpMessage
    {
        private const int RESULT_OFFSET = 2;
        private const int VALUE_OFFSET = 3;

        private XcmpVerInfoResult _result;
        private string _value;


        public XcmpVerInfoResult Result
        {
            get { return _result; }
        }

        public string Value
        {
            get { return _value; }
        }


        public VersionInfoReply(byte[] buffer, int offset)
            : base(buffer, offset)
        {
        }

        protected override void ParsePayload(byte[] buffer, int offset)
        {
            // Offsets are relative to offset, the start of the message in buffer: the result is
            // the single byte at 2, and the text starts at 3 and is read by Conversions.ToString.
            _result = (XcmpVerInfoResult)buffer[offset + RESULT_OFFSET];
            _value = Conversions.ToString(buffer, offset + VALUE_OFFSET);
        }

        protected override void FormatPayload(byte[] buffer) {
            throw new NotImplementedException();
        }

        public override string Description()
        {
            return String.Format("Version Info Reply ({0:X4}) Result={1}, Value={2}", (ushort)Opcode, _result, _value);
        }
    }
}
