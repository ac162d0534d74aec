/*
 * Converts latitude and longitude between degrees and a 32-bit unsigned encoding. Latitude is
 * sign-magnitude: the low 31 bits hold the magnitude scaled so that 90 degrees is 0x7FFFFFFF, and
 * the top bit marks a negative value. Longitude spans the full unsigned range over 0 to 360
 * degrees at half the latitude scale, so 360 maps to 4294967294, and values past 180 read back as
 * negative.
 */
using System;

namespace Nordafen.FormsLib
{
    public static class SpriteConversions
    {
        const Double LAT_SCALE_FACTOR = (2147483647.0 / 90.0);
        const Double LON_SCALE_FACTOR = LAT_SCALE_FACTOR / 2.0;
        const UInt32 HALFWAY_POINT = 0x80000000; // halfway

        public static Double Lat_Spr_2_Dbl(UInt32 spr)
        {
            if (spr == 0x7FFFFFFF)
            {
                return 90.0;
            }
            else
            {
                if (spr < HALFWAY_POINT)
                {
                    return spr / LAT_SCALE_FACTOR;
                }
                else
                {
                    spr -= HALFWAY_POINT;
                    return (-(Int64)spr) / LAT_SCALE_FACTOR;
                }
            }
        }

        public static UInt32 Lat_Dbl_2_Spr(Double dbl)
        {
            // Wraps the value into range first, so 100 becomes -80.
            dbl = dbl % 180;
            if (dbl > 90)
            {
                dbl -= 180;
            }

            if (dbl == 90)
            {
                return 0x7FFFFFFF;
            }
            else if (dbl >= 0)
            {
                return (UInt32)(dbl * LAT_SCALE_FACTOR);
            }
            else
            {
                // A negative value stores its magnitude with the top bit set: -45 gives 0x80000000
                // plus the encoding of 45.
                return (UInt32)(-dbl * LAT_SCALE_FACTOR) + HALFWAY_POINT;
            }
        }

        public static Double Lon_Spr_2_Dbl(UInt32 spr)
        {
            var dbl = spr / LON_SCALE_FACTOR;
            if (dbl > 180)
            {
                dbl -= 360;
            }
            return dbl;
        }

        public static UInt32 Lon_Dbl_2_Spr(Double dbl)
        {
            dbl = dbl % 360;
            // Negative values are moved into 0 to 360, so -90 becomes 270 before scaling.
            if (dbl < 0)
            {
                dbl += 360;
            }
            return (UInt32)(dbl * LON_SCALE_FACTOR);
        }
    }
}
