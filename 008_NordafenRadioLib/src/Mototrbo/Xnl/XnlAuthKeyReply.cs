/*
 * Parses and formats an XNL auth key reply symmetrically: a 16-bit temporary address at offset 12
 * and two 32-bit values at 14 and 18, all through NetworkBitConverter. The address is held as an
 * int and cast back to ushort when written.
 */
using System;
using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Xnl
{
    class XnlAuthKeyReply : XnlMessage
    {
        private const int TEMP_ADDRESS_OFFSET = 12;
        private const int DATA1_OFFSET = 14;
        private const int DATA2_OFFSET = 18;
        private int _tempAddress;
        private UInt32 _data1;
        private UInt32 _data2;

        public int TempAddress { get { return _tempAddress; } }
        public UInt32 Data1 { get { return _data1; } }
        public UInt32 Data2 { get { return _data2; } }

        public XnlAuthKeyReply(byte[] buffer, int offset)
            : base(buffer, offset)
        {
        }

        #region Parsing and Formatting
        protected override void ParsePayload(byte[] buffer, int offset)
        {
            // The literal 12 equals TEMP_ADDRESS_OFFSET; the fields span bytes 12–21, so the
            // buffer needs offset + 22 bytes.
            _tempAddress = NetworkBitConverter.ToUInt16(buffer, offset + 12);
            _data1 = NetworkBitConverter.ToUInt32(buffer, offset + DATA1_OFFSET);
            _data2 = NetworkBitConverter.ToUInt32(buffer, offset + DATA2_OFFSET);
        }

        protected override void FormatPayload(byte[] buffer)
        {
            NetworkBitConverter.GetBytes((ushort)_tempAddress).CopyTo(buffer, TEMP_ADDRESS_OFFSET);
            NetworkBitConverter.GetBytes(_data1).CopyTo(buffer, DATA1_OFFSET);
            NetworkBitConverter.GetBytes(_data2).CopyTo(buffer, DATA2_OFFSET);
        }
        #endregion
    }
}
