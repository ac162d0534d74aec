using System;
using System.Linq;
using Nordafen.Ublox.Protocol.Messages;

namespace Nordafen.Ublox.Protocol
{
    /// <summary>
    /// A Ublox message
    /// </summary>
    public abstract class UbloxMessage
    {
        public const byte Preamble1 = 0xB5;
        public const byte Preamble2 = 0x62;

        /// <summary>
        /// Create a message of the given class
        /// </summary>
        /// <param name="classID"></param>
        public UbloxMessage(UBClassID classID)
        {
            ClassID = classID;
        }

        /// <summary>
        /// Override this to fill in the object from the buffer
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="ix"></param>
        protected abstract void ParsePayload(byte[] buffer, ref int ix);

        /// <summary>
        /// Override this to format the object into the buffer 
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="ix"></param>
        protected abstract void FormatPayload(byte[] buffer, ref int ix);
        /// <summary>
        /// Class & Subclass ID
        /// </summary>
        public UBClassID ClassID { get; private set; }

        /// <summary>
        /// Description
        /// </summary>
        public override string ToString() => ClassID.ToString();

        /// <summary>
        /// Shallow copy of the message
        /// </summary>
        public UbloxMessage Clone() => (UbloxMessage)MemberwiseClone();

        /// <summary>
        /// The ClassID is shown as four hex digits, with the class in the high byte and the ID in
        /// the low byte.
        /// </summary>
        public string Description => $"{ClassID}-{(ushort)ClassID:X4} - {ChildDescription}";
        protected virtual string ChildDescription => "...";

        /// <summary>
        /// Parse the buffer into a message.
        /// </summary>
        /// <param name="classID">Class & Sub Class ID of the message</param>
        /// <param name="payload">bytes following the length</param>
        /// <param name="asGeneric">True->store message as a UbxGeneric</param>
        /// <returns>Ublox Message</returns>
        public static UbloxMessage Parse(UBClassID classID, byte[] payload, bool asGeneric = false)
        {
            // Class IDs with no typed message fall back to UbxGeneric, which keeps the raw
            // payload.
            UbloxMessage message = CreateEmpty(classID);
            if (message == null || asGeneric)
            {
                return new UbxGeneric(classID, payload);
            }

            int ix = 0;

            // Parsing starts at payload offset 0, because the header has already been stripped
            // off.
            message.ParsePayload(payload, ref ix);
            return message;
        }

        /// <summary>
        /// Parse the buffer into a message.  Buffer must begin with the preamble, &lt;B5&gt;&lt;62&gt;, and include the checksum
        /// </summary>
        /// <returns>message</returns>
        /// <param name="data">preamble &lt;b5&gt;&lt;62&gt;, class, ID, length, [payload], checksum</param>
        /// <param name="asGeneric">True->store message as a UbxGeneric</param>
        /// <exception cref="Exception">Invalid message, not enough bytes; or Invalid message, incorrect preamble</exception>
        public static UbloxMessage Parse(byte[] data, bool asGeneric = false)
        {
            // Eight bytes is the smallest possible frame: 2 preamble, 2 class/ID, 2 length and 2
            // checksum, with an empty payload.
            if (data.Length < 8)
            {
                throw new Exception("Invalid message, not enough bytes");
            }

            if (data[0] != Preamble1 || data[1] != Preamble2)
            {
                throw new Exception("Invalid message, incorrect preamble");
            }

            int ix = 2;
            // The class byte goes into the high byte of UBClassID and the message ID into the low
            // byte. This matches Format.
            var cls = (UBClassID)((data[ix++] << 8) + data[ix++]);
            int len = PayloadReader.ReadU16(data, ref ix);

            // The checksum is not checked here. If the data is shorter than the length field says,
            // the payload is silently shortened instead of raising an error.
            byte[] payload = data.Skip(ix).Take(len).ToArray();

            return Parse(cls, payload, asGeneric);
        }

        /// <summary>
        /// Helper to create a spcifically typed message based on ClassID.
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        private static UbloxMessage CreateEmpty(UBClassID classID)
        {
            switch (classID)
            {
                // CLASS - ACK (0x05) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "1.7.2.1 ACK-ACK"
                case UBClassID.ACK_ACK:
                    return new UbxAckAck();

                // CLASS - ACK (0x05) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "1.2.7.1 ACK-NAK"
                case UBClassID.ACK_NAK:
                    return new UbxAckNak();

                // CLASS - CFG (0x06) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "4.17.2.1 CFG-RATE"
                case UBClassID.CFG_RATE:
                    return new UbxCfgRate();

                // CLASS - CFG (0x06) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "4.19.3.1 CFG-CFG"
                case UBClassID.CFG_CFG:
                    return new UbxCfgCfg();

                // CLASS - CFG (0x06) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "4.17.2.10 CFG-NAV5"
                case UBClassID.CFG_NAV5:
                    return new UbxCfgNav5();

                // CLASS - CFG (0x06) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "4.17.2.15 CFG-NMEA"
                case UBClassID.CFG_NMEA:
                    return new UbxCfgNmea();

                // CLASS - CFG (0x06) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "4.17.2.24 CFG-PRT"
                case UBClassID.CFG_PRT:
                    return new UbxCfgPrt();

                // CLASS - CFG (0x06) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "4.17.2.3 CFG-TP5"
                case UBClassID.CFG_TP5:
                    return new UbxCfgTp5();

                // CLASS - CFG (0x06) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "4.17.2.20 CFG-SBAS"
                case UBClassID.CFG_SBAS:
                    return new UbxCfgSbas();

                // CLASS - CFG (0x06) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "4.17.2.18 CFG-GNSS"
                case UBClassID.CFG_GNSS:
                    return new UbxCfgGnss();

                // CLASS - CFG (0x06) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "4.17.3 CFG-MSG"
                case UBClassID.CFG_MSG:
                    return new UbxCfgMsg();

                // CLASS - CFG (0x06) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "4.17.4.3 CFG-RINV"
                case UBClassID.CFG_RINV:
                    return new UbxCfgRinv();

                // CLASS - MON (0x0A) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "4.20.2.12 MON-VER"
                case UBClassID.MON_VER:
                    return new UbxMonVer();

                // CLASS - MON (0x0A) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "4.20.2.24 MON-SYS"
                case UBClassID.MON_SYS:
                    return new UbxMonSys();

                // CLASS - SEC (0x27) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "4.22.1.1 SEC-UNIQID"
                case UBClassID.SEC_UNIQID:
                    return new UbxSecUniqid();

                // CLASS - CFG (0x06) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "CFG-VALSET" - page 56 (March 2024)
                case UBClassID.CFG_VALSET:
                    // The layer argument is only there to satisfy the constructor. Only the class
                    // type matters for parsing.
                    return new UbxCfgValSet(UbxCfgLayerFlags.RAM); // arbitrary since we just need the class only, because we need generic behaviour for this one to swallow the ACK-ACK and the poll request

                // CLASS - NAV (0x01) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "7.19.3.12 NAV-SAT"
                case UBClassID.NAV_SAT:
                    return new UbxNavSat();

                // CLASS - NAV (0x01) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "7.19.3.14 NAV-SIG"
                case UBClassID.NAV_SIG:
                    return new UbxNavSig();

                // CLASS - NAV (0x01) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "7.19.3.13 NAV-PVT"
                case UBClassID.NAV_PVT:
                    return new UbxNavPvt();

                // CLASS - NAV (0x01) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_(UBX-13003221)_Public.pdf, "7.19.3.15 NAV-SVIN"
                case UBClassID.NAV_SVIN:
                    return new UbxNavSvin();

                // CLASS - NAV (0x01) https://content.u-blox.com/sites/default/files/u-blox-F9-HPG-1.32_InterfaceDescription_UBX-22008968.pdf#page=515, "44.11.6.20 NAV-RELPOSNED (0x01 0x3C)" page 514 (May 2024)
                case UBClassID.NAV_RELPOSNED:
                    return new UbxNavRelposned();

                // CLASS - NAV (0x01) https://content.u-blox.com/sites/default/files/u-blox-F9-HPG-1.32_InterfaceDescription_UBX-22008968.pdf#page=462, "44.11.4.16 NAV-HPPOSECEF (0x01 0x13)" page 461 (May 2024)
                case UBClassID.NAV_HPPOSECEF:
                    return new UbxNavHpposecef();

                // CLASS - NAV (0x01) https://content.u-blox.com/sites/default/files/u-blox-F9-HPG-1.32_InterfaceDescription_UBX-22008968.pdf#page=470, "44.11.4.15 NAV-HPPOSLLH (0x01 0x14)" page 469 (May 2024)
                case UBClassID.NAV_HPPOSLLH:
                    return new UbxNavHpposllh();

                // CLASS - CFG (0x06) https://www.u-blox.com/sites/default/files/products/documents/u-blox8-M8_ReceiverDescrProtSpec_%28UBX-13003221%29_Public.pdf#page=74 "4.1.5 Configuration Interface (CFG-*)", page 55 (August 2020)
                case UBClassID.CFG_VALGET:
                    return new UbxCfgValGetResponse();

                // CLASS - RXM (0x02) https://content.u-blox.com/sites/default/files/u-blox-F9-HPG-1.32_InterfaceDescription_UBX-22008968.pdf#page=A818, "44.11.8.12 RXM-PMP (0x02 0x72)" page 817 (May 2024)
                case UBClassID.RXM_PMP:
                    return new UbxRxmPmp();

                // CLASS - RXM (0x02) https://content.u-blox.com/sites/default/files/u-blox-F9-HPG-1.32_InterfaceDescription_UBX-22008968.pdf#page=A830, "44.11.8.13 RXM-SPARTN (0x02 0x33)" page 829 (May 2024)
                case UBClassID.RXM_SPARTN:
                    return new UbxRxmSpartn();

                // CLASS - RXM (0x02) https://content.u-blox.com/sites/default/files/u-blox-F9-HPG-1.32_InterfaceDescription_UBX-22008968.pdf#page=A832, "44.11.8.15 RXM-SPARTNKEY (0x02 0x36)" page 831 (May 2024)
                case UBClassID.RXM_SPARTNKEY:
                    return new UbxRxmSpartnKey();

                case UBClassID.RXM_RTCM:
                    return new UbxRxmRtcm();

                // CLASS - ESF (0x10) https://content.u-blox.com/sites/default/files/documents/u-blox-F9-HPG-1.32_InterfaceDescription_UBX-22008968.pdf#page=A507, "43.19.3.18 ESF-STATUS (0x10 0x10)" page 506 (May 2024)
                case UBClassID.ESF_STATUS:
                    return new UbxEsfStatus();

                // Returning null here makes Parse produce a UbxGeneric.
                default:
                    return null;
            }
        }
        /// <summary>
        /// This one shared buffer limits a formatted frame to 4096 bytes. The lock keeps concurrent
        /// Format calls from mixing their output.
        /// </summary>
        private static byte[] _formatBuffer = new byte[4096];

        /// <summary>
        /// Format the object into byte array.
        /// </summary>
        public byte[] Format()
        {
            lock (_formatBuffer)
            {
                int ix = 0;

                _formatBuffer[ix++] = Preamble1;
                _formatBuffer[ix++] = Preamble2;
                _formatBuffer[ix++] = (byte)((ushort)ClassID >> 8);
                _formatBuffer[ix++] = (byte)(ushort)ClassID;
                // The length field is left as a gap and filled in after the payload, because the
                // payload size is only known once it has been written.
                int lenIx = ix;
                ix += 2;
                FormatPayload(_formatBuffer, ref ix);
                // The length counts payload bytes only. It excludes the header and the two length
                // bytes.
                int len = ix - lenIx - 2;
                PayloadWriter.WriteU16(_formatBuffer, ref lenIx, (ushort)len);
                // The checksum covers class, ID, length and payload, but not the preamble. With ix
                // at the end of the payload, that is ix - 2 bytes starting at offset 2.
                ushort csum = UbloxUtility.Checksum(_formatBuffer, 2, ix - 2);
                PayloadWriter.WriteU16(_formatBuffer, ref ix, csum);
                // A new array is returned, so callers never hold a reference to the shared buffer.
                return _formatBuffer.Take(ix).ToArray();
            }
        }
    }

    /// <summary>
    /// Byte formatting functions
    /// </summary>
    internal static class PayloadWriter
    {
        public static void WriteU8(byte[] buf, ref int ix, byte value) => buf[ix++] = value;

        public static void WriteS8(byte[] buf, ref int ix, char value) => buf[ix++] = (byte)value;

        /// <summary>
        /// All multi-byte fields are little-endian, low byte first.
        /// </summary>
        public static void WriteU16(byte[] buf, ref int ix, ushort value)
        {
            buf[ix++] = (byte)value;
            buf[ix++] = (byte)(value >> 8);
        }

        public static void WriteS16(byte[] buf, ref int ix, short value) => WriteU16(buf, ref ix, (ushort)value);

        public static void WriteU32(byte[] buf, ref int ix, uint value)
        {
            buf[ix++] = (byte)value;
            buf[ix++] = (byte)(value >> 8);
            buf[ix++] = (byte)(value >> 16);
            buf[ix++] = (byte)(value >> 24);
        }

        public static void WriteU64(byte[] buf, ref int ix, ulong value)
        {
            WriteU32(buf, ref ix, (uint)value);
            WriteU32(buf, ref ix, (uint)(value >> 32));
        }

        public static void WriteS32(byte[] buf, ref int ix, int value) => WriteU32(buf, ref ix, (uint)value);

        /// <summary>
        /// The text is truncated or zero-padded to exactly len bytes. Each char is narrowed to its
        /// low byte.
        /// </summary>
        public static void Str(byte[] buf, ref int ix, int len, string value)
        {
            int end = ix + len;
            foreach (char ch in value)
            {
                if (ix >= end)
                {
                    break;
                }

                buf[ix++] = (byte)ch;
            }

            while (ix < end)
            {
                buf[ix++] = 0;
            }

            ix = end;
        }

        public static void Bytes(byte[] buf, ref int ix, byte[] value)
        {
            Array.Copy(value, 0, buf, ix, value.Length);
            ix += value.Length;
        }

        public static void Reserved(byte[] buffer, ref int ix, int nBytes)
        {
            while (nBytes-- > 0)
            {
                buffer[ix++] = 0;
            }
        }

    }

    /// <summary>
    /// Byte parsing functions
    /// </summary>
    internal static class PayloadReader
    {
        public static byte ReadU8(byte[] buf, ref int ix) => buf[ix++];

        /// <summary>
        /// The result is a char, which is unsigned. Callers must cast it to sbyte to get a signed
        /// value.
        /// </summary>
        public static char ReadS8(byte[] buf, ref int ix) => (char)buf[ix++];

        public static ushort ReadU16(byte[] buf, ref int ix) => (ushort)(buf[ix++] + (buf[ix++] << 8));

        public static short ReadS16(byte[] buf, ref int ix) => (short)ReadU16(buf, ref ix);

        /// <summary>
        /// The top byte is cast to uint so that a byte of 0x80 or more does not turn the shifted
        /// int negative.
        /// </summary>
        public static uint ReadU32(byte[] buf, ref int ix) => (uint)(buf[ix++] + (buf[ix++] << 8) + (buf[ix++] << 16) + (uint)(buf[ix++] << 24));

        public static ulong ReadU64(byte[] buf, ref int ix) => (ulong)ReadU32(buf, ref ix) | ((ulong)ReadU32(buf, ref ix) << 32);

        public static int ReadS32(byte[] buf, ref int ix) => (int)ReadU32(buf, ref ix);

        /// <summary>
        /// Reading stops at the first zero byte, but ix always moves a full len bytes past the
        /// start.
        /// </summary>
        public static string Str(byte[] buf, ref int ix, int len)
        {
            int end = ix + len;
            string value = "";
            while (ix < end)
            {
                if (buf[ix] == 0)
                {
                    break;
                }

                value += ((char)buf[ix++]).ToString();
            }

            ix = end;
            return value;
        }

        public static void Reserved(byte[] buf, ref int ix, int len) => ix += len;

        public static byte[] Bytes(byte[] buf, ref int ix, int len)
        {
            var retVal = new byte[len];
            Array.Copy(buf, ix, retVal, 0, len);
            ix += len;

            return retVal;
        }

        public static int GetMaskInt(int length)
        {
            // Gives a mask of length one bits. A length of 2 gives 3.
            return (int)Math.Pow(2, length) - 1;
        }

        /// <summary>
        ///  See "The X-th bit of a number in Binary" at https://stackoverflow.com/questions/325198/convert-a-binary-string-to-an-int-back-and-forth
        /// </summary>
        public static int ConvertBitsToInt(int value, int position, int numberOfBits) => (value >> position) & GetMaskInt(numberOfBits);
        public static long ConvertBitsToInt(uint value, int position, int numberOfBits) => (value >> position) & GetMaskInt(numberOfBits);
    }
}
