/*
 * Provides the frame checksum and small enum helpers. Checksum keeps two running byte sums over a
 * byte range and packs them into one ushort, which UbloxMessage.Format writes and UbloxParser
 * compares against the two trailing frame bytes. GetDescription reads the Description attribute of
 * an enum member. The two GnssID helpers give a sort rank and a yes/no answer for charting.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Nordafen.Ublox.Protocol.Messages;

namespace Nordafen.Ublox.Protocol
{
    public static class UbloxUtility
    {
        /// <summary>
        /// Compute the Ublox checksum for a range of bytes
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="startIx"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static ushort Checksum(byte[] buffer, int startIx, int len)
        {
            // https://www.u-blox.com/en/docs/UBX-13003221#page=36&zoom=auto,0,752
            // The 8-Bit Fletcher Algorithm is used, which is slightly different to the standard 8-Bit Fletcher algorithm.

            byte ubxChkA = 0, ubxChkB = 0;

            // "The 8-Bit Fletcher Algorithm" https://en.wikipedia.org/wiki/Fletcher's_checksum#Optimizations
            for (int i = startIx + len, byteIndex = startIx; byteIndex < i; byteIndex++)
            {
                // The byte casts make both sums wrap modulo 256. For bytes 0x06 and 0x01, A goes 6
                // then 7 and B goes 6 then 13, so the result is 0x0D07 with A in the low byte.
                ubxChkA = (byte)(ubxChkA + buffer[byteIndex]);
                ubxChkB = (byte)(ubxChkB + ubxChkA);
            }

            // Combine the two bytes together in to one unit.  
            return (ushort)(ubxChkA + (ubxChkB << 8));
        }

        /// <summary>
        /// Returns null when the value matches no named member, such as a combined flags value, or
        /// when that member has no Description attribute.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            Type type = value.GetType();
            string name = Enum.GetName(type, value);
            if (name != null)
            {
                FieldInfo field = type.GetField(name);
                if (field != null)
                {
                    if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attr)
                    {
                        return attr.Description;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Ranks GPS first through SBAS sixth; IMES and any unlisted ID get int.MaxValue so they
        /// sort last.
        /// </summary>
        public static int GetOrderNumber(this GnssID type)
        {
            switch (type)
            {
                case GnssID.GPS:
                    return 1;
                case GnssID.Galileo:
                    return 2;
                case GnssID.GLONASS:
                    return 3;
                case GnssID.Beidou:
                    return 4;
                case GnssID.QZSS:
                    return 5;
                case GnssID.SBAS:
                    return 6;
                case GnssID.IMES:
                default:
                    return int.MaxValue;
            }
        }

        /// <summary>
        /// Only the six ranked constellations return true; IMES and any unlisted ID return false.
        /// </summary>
        public static bool IsIncludedInChart(this GnssID type)
        {
            switch (type)
            {
                case GnssID.GPS:
                case GnssID.Galileo:
                case GnssID.GLONASS:
                case GnssID.Beidou:
                case GnssID.QZSS:
                case GnssID.SBAS:
                    return true;
                case GnssID.IMES:
                default:
                    return false;
            }
        }
    }
}
