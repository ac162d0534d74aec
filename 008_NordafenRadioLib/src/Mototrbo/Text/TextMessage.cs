/*
 * Turns a length-prefixed text PDU into a SimpleTextMessage or a TextAckMessage, and gives
 * subclasses a shared address and description. TryParse wraps Parse and turns any exception into
 * false plus its message. Parse reads a two-byte network-order size, a PDU byte holding flags and
 * type, and an address block that it skips. It then reads up to two header bytes that build the
 * sequence number and dispatches on the type.
 */
using System;

using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Mototrbo.Text
{
  public abstract class TextMessage
  {
    /// <summary>
    /// The MOTOTRBO address associated with this TextMessage.
    /// </summary>
    private MototrboAddress _address;

    public MototrboAddress Address
    {
      get
      {
        return _address;
      }
      set
      {
        _address = value;
      }
    }

    protected abstract string _Description();

    public abstract byte[] Format();


    public static bool TryParse(MototrboAddress address, byte[] buffer, int offset, out TextMessage textMessage, out string errorMessage)
    {
      textMessage = null;
      errorMessage = "";

      try
      {
        textMessage = TextMessage.Parse(address, buffer, offset);
        errorMessage = "";
        return true;
      }
      catch (TextException e)
      {
        textMessage = null;
        errorMessage = e.Message;
        return false;
      }
      catch (Exception e)
      {
        textMessage = null;
        errorMessage = e.Message;
        return false;
      }
    }

    public static TextMessage Parse(MototrboAddress address, byte[] buffer, int offset)
    {
      byte pduByte;
      bool pduIsU, pduDoesNotRequireAck;
      byte pduType;
      UInt16 pduMessageSize;
      Byte pduAddressSize;

      byte sequenceNumber = 0;

      // The size field, the PDU byte and the address-size byte need at least four bytes.
      if (offset + 4 > buffer.Length)
      {
        throw new TextException(TextError.Parsing, "Buffer too small");
      }

      pduMessageSize = NetworkBitConverter.ToUInt16(buffer, offset);
      offset += 2;

      // The size counts bytes after the two-byte length field, and every later read is bounded by
      // payloadEnd. For example, size 4 at offset 0 gives payloadEnd 6.
      var payloadEnd = offset + pduMessageSize;

      if (payloadEnd > buffer.Length)
      {
        throw new TextException(TextError.Parsing, "Message size too long for buffer");
      }

      pduByte = buffer[offset++];

      // Bit 7 means another header byte follows, bit 6 means no acknowledgement is required, and
      // the low four bits are the PDU type.
      pduIsU = (pduByte & 0x80) > 0;
      pduDoesNotRequireAck = (pduByte & 0x40) > 0;
      pduType = (byte)(pduByte & 0x0f);

      pduAddressSize = buffer[offset++];

      if (offset + pduAddressSize > payloadEnd)
      {
        throw new TextException(TextError.Parsing, "Illegal address size");
      }

      // skip address processing for now since we are guessing that Radio A (destination) never sends addresses.
      offset += pduAddressSize;

      if (pduIsU)
      {
        if (offset + 1 > payloadEnd)
        {
          throw new TextException(TextError.Parsing, "Buffer too small");
        }

        pduByte = buffer[offset++];

        pduIsU = (pduByte & 0x80) > 0;
        sequenceNumber = (byte)(pduByte & 0x1f);
      }

      // The extension byte's own top bit decides whether a third byte follows. That byte adds
      // sequence bits 0x60 to the low five bits already read. For example, TextAckMessage for
      // sequence 0x25 writes 0x85 then 0x20, which parses back to 0x05 | 0x20 = 0x25.
      if (pduIsU)
      {
        if (offset + 1 > payloadEnd)
        {
          throw new TextException(TextError.Parsing, "Buffer too small");
        }

        pduByte = buffer[offset++];

        sequenceNumber |= (byte)(pduByte & 0x60);
      }


      switch (pduType)
      {
        // This is the data pdu for a text message.
        case 0:
          {
            if (offset + 2 > payloadEnd)
            {
              throw new TextException(TextError.Parsing, "Buffer too small");
            }

            // Keeps the first byte of each two-byte unit, so six remaining bytes give three
            // characters; i is the number kept.
            byte[] rawMsgBytes = new byte[(payloadEnd - offset) / 2];
            int i = 0;

            for (; offset < payloadEnd; offset += 2)
            {
              rawMsgBytes[i++] = buffer[offset];
            }

            return new SimpleTextMessage(address, Conversions.ToString(rawMsgBytes, 0, i), sequenceNumber, pduDoesNotRequireAck);
          }

        // An acknowledgement PDU carries no body, so only the sequence number is used.
        case 15:
          {
            // This is the acknowledge pdu for when the other side receives the text message.
            return new TextAckMessage(address, sequenceNumber);
          }

        default:
          {
            throw new TextException(TextError.Parsing, string.Format("Could not handle PDU type {0}", (object)pduType));
          }
      }

    }

    protected TextMessage(MototrboAddress address)
    {
      _address = address;
    }

    public string Description()
    {
      // The address comes first, then the subclass text from _Description.
      return string.Format("[{0}], {1}", _address, _Description());
    }



  }



}
