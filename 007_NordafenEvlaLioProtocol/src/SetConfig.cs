/*
 * Writes a configuration parameter with a save action and a raw, length-prefixed value. The
 * payload is a 16-bit parameter id, the action byte, one reserved byte, a 32-bit value length,
 * then the value bytes. Two factory methods build ready-made values for the device orientation and
 * for Uart1Baudrate, both with SaveAction.Save.
 */
using System;

namespace Nordafen.EvlaLio.Protocol
{
    public class SetConfig : P1Message
    {
        public Parameter Parameter { get; set; }
        public SaveAction Action { get; set; }
        public byte[] Value { get; set; }

        public SetConfig() : base(MessageType.SetConfig) { }

        protected override string ChildDescription => $"Parameter={Parameter}, Action={Action}, Value={Fmt.ToHexString(Value)}";

        protected override void ParsePayload(byte[] buffer)
        {
            var ix = 0;
            Parameter = (Parameter)Prs.U16(buffer, ref ix);
            Action = (SaveAction)Prs.U8(buffer, ref ix);
            Prs.Reserved(buffer, ref ix, 1);
            var buflen = Prs.U32(buffer, ref ix);
            // The wire length is checked against the bytes left after the 8 fixed bytes. For
            // example, a 10-byte payload accepts lengths up to 2.
            if (buflen > buffer.Length - ix)
            {
                throw new Exception("Invalid message, value length exceeds payload size");
            }
            Value = Prs.Bytes(buffer, ref ix, (int)buflen);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            Fmt.U16(buffer, ref ix, (ushort)Parameter);
            Fmt.U8(buffer, ref ix, (byte)Action);
            Fmt.Reserved(buffer, ref ix, 1);
            // Value must not be null. Its length prefix lets the parser find where it ends.
            Fmt.U32(buffer, ref ix, (uint)Value.Length);
            Fmt.Bytes(buffer, ref ix, Value);
        }

        public static SetConfig DeviceOrientation(Direction x, Direction z)
        {
            // The value is the two direction bytes plus two zero padding bytes, the same four-byte
            // layout that CoarseOrientation parses.
            return new SetConfig
            {
                Parameter = Parameter.DeviceOrientation,
                Action = SaveAction.Save,
                Value = new byte[] { (byte)x, (byte)z, 0, 0 }
            };
        }

        public static SetConfig Uart1Baudrate(int baudrate)
        {
            // Laid out like InterfaceConfig: transport, index, two reserved bytes, config type,
            // three reserved bytes, then a four-byte value at offset 8 that receives the baud
            // rate.
            var buffer = new byte[12] { 1,1,0,0, 2,0,0,0, 0,0,0,0 };
            var ix = 8;
            Fmt.U32(buffer, ref ix, (uint)baudrate);
            return new SetConfig
            {
                Parameter = Parameter.InterfaceConfig,
                Action = SaveAction.Save,
                Value = buffer
            };
        }
    }
}
