/*
 * Reads an XCMP radio status reply: the result byte at offset 2 and, on Success, the condition at
 * 3 and a value made of every byte from offset 4 to the end of the buffer. Any other result sets
 * the condition to ModelNumber and the value to an empty array. The message is receive-only, so
 * FormatPayload throws NotSupportedException.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceDiscovery
{
    public class RadioStatusReply : XcmpMessage
    {
        private const int RESULT_OFFSET = 2;
        private const int CONDITION_OFFSET = 3;
        private const int VALUE_OFFSET = 4;
        private XcmpRStatusResult _result;
        private XcmpRStatusCondition _condition;
        private byte[] _value;

        public XcmpRStatusResult Result { get { return _result; } }
        public XcmpRStatusCondition Condition { get { return _condition; } }
        public byte[] Value { get { return _value; } }

        public RadioStatusReply(byte[] buffer, int offset)
            : base(buffer, offset)
        {

        }

        #region Parsing and Formatting
        protected override void ParsePayload(byte[] buffer, int offset)
        {
            _result = (XcmpRStatusResult)buffer[offset + RESULT_OFFSET];
            if (_result == XcmpRStatusResult.Success)
            {
                _condition = (XcmpRStatusCondition)buffer[offset + CONDITION_OFFSET];
                // When the buffer ends exactly at offset 4, _value stays null; Description prints
                // that as empty.
                if (offset + VALUE_OFFSET < buffer.Length)
                {
                    // The value runs to the buffer's end rather than to a declared length; e.g. a
                    // 12-byte buffer at offset 0 gives 8 bytes.
                    _value = new byte[buffer.Length - (offset + VALUE_OFFSET)];
                    System.Array.Copy(buffer, offset + VALUE_OFFSET, _value, 0, _value.Length);
                }
            }
            else
            {
                // A fallback condition is set here so Condition is assigned on every path.
                _condition = XcmpRStatusCondition.ModelNumber;
                _value = new byte[0];
            }
        }

        protected override void FormatPayload(byte[] buffer)
        {
            throw new System.NotSupportedException();
        }
        #endregion

        public override string Description()
        {
            return string.Format("Radio Status Reply ({0:X4}) Result={1}, Condition={2}, Value={3}", 
                (ushort)Opcode, _result, _condition, _value == null ? "" : Common.Utility.Conversions.ToString(_value, 0));
        }

    }
}
