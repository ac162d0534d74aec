using System;

using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Bootloader
{


  /// <summary>
  /// Single-byte opcodes and constants for the bootloader exchange; each command message starts
  /// with one of these bytes.
  /// </summary>
  public static class Bootloader
  {
    /// <summary>
    /// The messages understood by the device and bootloader, except for HexData which does
    /// not assume getting a single byte message to say that the message contains HexData.
    /// </summary>

    public const Byte HexData = 0x01;
    public const Byte FlashSuccess = 0x02;
    public const Byte FlashFail = 0x03;
    public const Byte UpdateAddress = 0x04;
    public const Byte UpdateAddressAck = 0x05;
    public const Byte UpdateAddressNack = 0x06;
    public const Byte QueryAppType = 0x07;
    public const Byte QueryAppTypeRsp = 0x08;
    public const Byte LockPage = 0x0B;
    public const Byte LockPageAck = 0x0C;
    public const Byte UnlockPage = 0x0D;
    public const Byte UnlockPageAck = 0x0E;
    public const Byte FeatureTestReq = 0x0F;
    public const Byte FeatureTestReply = 0x10;

    /// <summary>
    /// All ones is never a usable start address, so it can mark an address that has not been set.
    /// </summary>
    public const UInt32 START_ADDRESS_INVALID = 0xffffffff;
    public const UInt32 START_ADDRESS_3_PARTY = 0x80010000;
    public const UInt32 START_ADDRESS_BOOTLOADER = 0x80000000;

    public const Byte APP_TYPE_BOOTLOADER = 0x01;
    public const Byte APP_TYPE_3RD_PARTY = 0x02;


    /// <summary>
    /// Get the message that tells the bootloader where to load the hex data that
    /// we are going to download.
    /// </summary>
    /// <param name="address">the address we want to start loading at.</param>
    /// <returns>a messages to send to update the destination address</returns>
    public static byte[] GetUpdateStartAddressMsg(UInt32 address)
    {
      // The message is the opcode followed by the 4-byte address, 5 bytes in all.
      byte[] returnValue = new byte[5];

      returnValue[0] = UpdateAddress;
      // The address is written with NetworkBitConverter, the same converter the parsers in this
      // library use.
      NetworkBitConverter.GetBytes(address).CopyTo(returnValue, 1);

      return returnValue;
    }

    /// <summary>
    /// Get the message that will query the device bootloader for the application type.
    /// </summary>
    public static readonly byte[] QUERY_APP_TYPE_MSG = new byte[] { QueryAppType };

  }
}
