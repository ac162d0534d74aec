/*
 * Reads and writes the fields of an XNL connection reply at fixed byte positions counted from the
 * start of the XNL message. ParsePayload adds the caller's offset to each position. FormatPayload
 * writes at the same positions directly into the buffer, so that buffer must begin at the message
 * start. Multi-byte fields go through NetworkBitConverter in both directions.
 */
using System;

using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Xnl
{
  /// <summary>
  /// Class that represents the XNL connection reply message.
  /// </summary>
  class XnlConnReply: XnlMessage
  {
    /// <summary>
    /// The layout runs from byte 12 to byte 25: a result code, a transaction ID base, two 16-bit
    /// addresses and two 32-bit data words. A full reply therefore spans 26 bytes from the message
    /// start.
    /// </summary>
    private const int RESULT_CODE_OFFSET = 12;
    private const int TRANSACTION_ID_BASE_OFFSET = 13;
    private const int XNL_ADDRESS_OFFSET = 14;
    private const int LOGICAL_ADDRESS_OFFSET = 16;
    private const int DATA1_OFFSET = 18;
    private const int DATA2_OFFSET = 22;

    private XnlResultCode _resultCode;
    private byte _transactionIdBase;
    private int _xnlAddress;
    private int _logicalAddress;
    private uint _data1;
    private uint _data2;

    public XnlResultCode ResultCode
    {
      get
      {
        return _resultCode;
      }
    }

    public byte TransactionIdBase
    {
      get
      {
        return _transactionIdBase;
      }
    }

    public int XnlAddress
    {
      get
      {
        return _xnlAddress;
      }
    }

    public int LogicalAddress
    {
      get
      {
        return _logicalAddress;
      }
    }

    public uint Data1
    {
      get
      {
        return _data1;
      }
    }

    public uint Data2
    {
      get
      {
        return _data2;
      }
    }

    /// <summary>
    /// Class constructor used when parsing incoming data from the radio.
    /// </summary>
    /// <param name="buffer">the buffer to parse</param>
    /// <param name="offset">the position within the buffer to start parsing from</param>
    public XnlConnReply(
      byte[]  buffer,
      int     offset ):
        base( buffer, offset ) {}

    /// <understory />
    protected override void ParsePayload( byte[] buffer, int offset )
    {
      _resultCode = (XnlResultCode)buffer[offset + RESULT_CODE_OFFSET];
      _transactionIdBase = buffer[offset + TRANSACTION_ID_BASE_OFFSET];
      // The 16-bit values are widened to int, so both addresses lie in 0 to 65535.
      _xnlAddress = NetworkBitConverter.ToUInt16( buffer, offset + XNL_ADDRESS_OFFSET );
      _logicalAddress = NetworkBitConverter.ToUInt16( buffer, offset + LOGICAL_ADDRESS_OFFSET );
      _data1 = NetworkBitConverter.ToUInt32( buffer, offset + DATA1_OFFSET );
      _data2 = NetworkBitConverter.ToUInt32( buffer, offset + DATA2_OFFSET );
    }

    /// <understory />
    protected override void FormatPayload( byte[] buffer )
    {
      buffer[RESULT_CODE_OFFSET] = (byte)_resultCode;
      buffer[TRANSACTION_ID_BASE_OFFSET] = _transactionIdBase;
      // The int addresses are cast back to ushort so that each takes exactly two bytes, matching
      // the parse.
      NetworkBitConverter.GetBytes( (ushort)_xnlAddress ).CopyTo( buffer, XNL_ADDRESS_OFFSET );
      NetworkBitConverter.GetBytes( (ushort)_logicalAddress ).CopyTo( buffer, LOGICAL_ADDRESS_OFFSET );
      NetworkBitConverter.GetBytes( _data1 ).CopyTo( buffer, DATA1_OFFSET );
      NetworkBitConverter.GetBytes( _data2 ).CopyTo( buffer, DATA2_OFFSET );
    }
  }
}
