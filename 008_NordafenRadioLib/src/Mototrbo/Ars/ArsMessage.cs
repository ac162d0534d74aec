/*
 * Decodes and encodes ARS registration traffic for a radio address. Parse reads a two-byte length
 * and a header byte whose low nibble selects registration, deregistration or acknowledgement. Bit
 * 7 of the header says whether one extension byte follows. TryParse wraps Parse and turns
 * ArsException into a false return with the message text. Subclasses supply their own description
 * text and wire encoding.
 */
using System;
using Nordafen.Common.ParseFormat;
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Mototrbo.Ars
{
    public abstract class ArsMessage
    {
        MototrboAddress _address;

        /// <summary>
        /// Only ArsException is caught; a null buffer or a negative offset surfaces as the
        /// runtime's own exception instead of a false return.
        /// </summary>
        public static bool TryParse(MototrboAddress address, byte[] buffer, int offset, out ArsMessage arsMessage, out string errorMessage)
        {
            try
            {
                arsMessage = Parse(address, buffer, offset);
                errorMessage = "";
                return true;
            }
            catch (ArsException e)
            {
                arsMessage = null;
                errorMessage = e.Message;
                return false;
            }
        }

        public static ArsMessage Parse(MototrboAddress address,
            byte[] buffer, int offset)
        {
            // Ensures the two length bytes are present before they are read.
            if (offset + 2 > buffer.Length)
            {
                throw new ArsException(ArsError.Parsing, "Buffer too small");
            }

            // The length is read to advance past it but is not used to bound the rest of the
            // parse.
            UInt16 length = NetworkBitConverter.ToUInt16(buffer, offset);
            offset += 2;
            if (offset >= buffer.Length)
            {
                throw new ArsException(ArsError.Parsing, "Buffer too small");
            }

            byte packedByte = buffer[offset++];

            // Bit 7 of the same byte flags an extension byte; only the low four bits choose the
            // PDU type, so a header of 0x80 is a registration with an extension.
            byte pduType = (byte)(packedByte & 0x0F);

            switch (pduType)
            {
                case 0x00: // Registration Message
                    {
                        // A registration with no extension byte asks for an acknowledgement by
                        // default.
                        bool wantAck = true;
                        if ((packedByte & (1 << 7)) > 0)
                        {
                            if (offset >= buffer.Length)
                            {
                                throw new ArsException(ArsError.Parsing, "Buffer too small");
                            }
                            packedByte = buffer[offset++];
                            // Bits 5 and 6 of the extension must read 01 to request an
                            // acknowledgement: 0x20 gives true, while 0x00, 0x40 and 0x60 give
                            // false.
                            wantAck = ((int)packedByte & 0x60) == 0x20;
                        }
                        return new RegistrationMessage(address, wantAck);
                    }

                case 0x01: // Deregistration Message
                    {
                        // A deregistration does not look at bit 7, so an extension byte, if
                        // present, is left unread.
                        return new DeregistrationMessage(address);
                    }
                case 0x0F: // Acknowledgement Message
                    {
                        byte ackReason = 0;
                        if ((packedByte & (1 << 7)) > 0)
                        {
                            if (offset >= buffer.Length)
                            {
                                throw new ArsException(ArsError.Parsing, "Buffer too small");
                            }
                            packedByte = buffer[offset++];
                            // The ack reason is the extension's low seven bits, and stays 0 when
                            // no extension byte follows.
                            ackReason = (byte)(packedByte & 0x7f);

                        }
                        return new RegistrationAck(address, ackReason);
                    }
            }

            // Reached for every low-nibble value other than 0x00, 0x01 and 0x0F.
            throw new ArsException(ArsError.Parsing, 
                String.Format("Could not handle PDU type {0}", pduType)); 
        }

        public MototrboAddress Address { get { return _address; } set { _address = value; } }

        protected ArsMessage(MototrboAddress address)
        {
            _address = address;
        }

        public string Description()
        {
            return String.Format("[{0}], {1}", _address, _Description());
        }

        protected abstract string _Description();

        public abstract byte[] Format();
    }

    public class DeregistrationMessage : ArsMessage
    {
        public DeregistrationMessage(MototrboAddress address)
            : base(address)
        {
        }

        protected override string _Description()
        {
            return "Degistration Message"; 
        }

        public override byte[] Format()
        {
            // Length 0x0001 followed by one header byte, 0x31, whose low nibble 1 is the
            // deregistration type that Parse recognises.
            return new byte[]
            {
                0x00, 0x01, (byte)((3 << 4) | 1)
            };
        }
    }
}
