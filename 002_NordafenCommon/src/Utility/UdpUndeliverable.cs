/*
 * Reads fields from a captured ICMP destination-unreachable packet that quotes a UDP datagram,
 * using fixed byte offsets, and formats them into a one-line Description. Every property reads
 * Bytes on demand, and nothing is checked when the object is built.
 */
using System;
using System.Linq;
using System.Net;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// An ICMP "destination unreachable" report for a UDP packet.
    /// </summary>
    public class UdpUndeliverable
    {
        public enum MototrboTos : byte
        {
            NormalData = 0,
            PriorityData = 1,
            ImmediateData = 2,
            UnbufferedData = 128,
            UnbufferedImmediateData = 130,
        }

        public enum ReasonCode : byte
        {
            DestinationNetworkUnreachable = 0,
            DestinationHostUnreachable = 1,
            DestinationProtocolUnreachable = 2,
            DestinationPortUnreachable = 3,
            FragmentationRequired = 4,
            SourceRouteFailed = 5,
            DestinationNetworkUnknown = 6,
            DestinationHostUnknown = 7,
            SourceHostIsolated = 8,
            NetworkAdministrativelyProhibited = 9,
            HostAdministrativelyProhibited = 10,
            NetworkUnreachableForTOS = 11,
            HostUnreachableForTOS = 12,
            CommunicationAdministrativelyProhibited = 13,
            HostPrecedenceViolation = 14,
            PrecedenceCutoffInEffect = 15,
        }

        /// <summary>
        /// The offsets assume IP headers without options: outer IP header 20 bytes, ICMP header 8
        /// (20 + 8 = 28), quoted IP header 20 (28 + 20 = 48), and UDP header 8 (48 + 8 = 56, which
        /// is MinLength).
        /// </summary>
        public const int IPHeaderStart1 = 0;
        public const int ICMPHeaderStart = 20;
        public const int IPHeaderStart2 = 28;
        public const int UDPHeaderStart = 48;
        public const int MinLength = 56;

        public byte[] Bytes { get; private set; }

        /// <summary>
        /// In an IP header the source address starts at byte 12 and the destination at byte 16. The
        /// first two properties read the outer header and the last two read the quoted one.
        /// </summary>
        public IPAddress IcmpSourceIP { get { return GetIPAddress(IPHeaderStart1 + 12); } }
        public IPAddress IcmpDestinationIP { get { return GetIPAddress(IPHeaderStart1 + 16); } }
        public IPAddress SourceIP { get { return GetIPAddress(IPHeaderStart2 + 12); } }
        public IPAddress DestinationIP { get { return GetIPAddress(IPHeaderStart2 + 16); } }

        public int RadioID
        {
            get
            {
                var b = DestinationIP.GetAddressBytes();
                return (b[1] << 16) + (b[2] << 8) + b[3];
            }
        }

        /// <summary>
        /// Byte 1 of the ICMP header is its code field.
        /// </summary>
        public ReasonCode Reason { get { return (ReasonCode)Bytes[ICMPHeaderStart + 1]; } }
        /// <summary>
        /// Byte 1 of the quoted IP header is its type-of-service field.
        /// </summary>
        public MototrboTos Tos { get { return (MototrboTos)Bytes[IPHeaderStart2 + 1]; } }

        public int SourcePort { get { return GetU16(UDPHeaderStart); } }
        public int DestinationPort { get { return GetU16(UDPHeaderStart + 2); } }
        /// <summary>
        /// The UDP length field includes the 8-byte UDP header, which is subtracted here.
        /// </summary>
        public int PayloadLength { get { return GetU16(UDPHeaderStart + 4) - 8; } }

        public string Description
        {
            get
            {
                return string.Format("Undeliverable UDP packet ({6}) - {4} bytes from {0}:{1} to {2}:{3} (Radio {5}, {7})",
                    SourceIP, SourcePort, DestinationIP, DestinationPort, PayloadLength, RadioID, Reason, Tos);
            }
        }

        public UdpUndeliverable(byte[] bytes)
        {
            Bytes = bytes;
        }

        private IPAddress GetIPAddress(int ix)
        {
            var b = new byte[4];
            Array.Copy(Bytes, ix, b, 0, b.Length);
            return new IPAddress(b);
        }

        private int GetU16(int ix)
        {
            // Reads two bytes in network (big-endian) order, so 0x01 followed by 0xF4 gives 500.
            return (Bytes[ix] << 8) + Bytes[ix + 1];
        }
    }
}
