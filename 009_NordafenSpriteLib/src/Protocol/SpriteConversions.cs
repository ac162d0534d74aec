using System;

namespace Nordafen.SpriteLib.Protocol
{
    public static class SpriteConversions
    {
        const uint HALFWAY_POINT = 2147483648U;                 // 0x80000000; for both the +/- latitudes
        const double LAT_SCALE_FACTOR = 0x80000000 / 90D;       // 23,860,929.422222222
        const double LON_SCALE_FACTOR = 0x100000000 / 360D;     // 11,930,464.711111112

        /// <summary>
        /// This converts a SPRITE format latitude value in degrees to a double. 
        /// </summary>
        /// <param name="spr">The SPRITE formatted UInt32 latitude.</param>
        /// <returns>A double in the format [-90.0 to 90.0], starting from the South Pole and moving North.</returns>
        public static double Lat_Spr_2_Dbl(uint spr)
        {
            const uint INVALID_LATITUDE = 0x7FFFFFFF;

            if (spr == INVALID_LATITUDE)
            {
                // 0x7FFFFFFF is the reserved marker for exactly +90, which the plain scaling would
                // place a hair below 90.
                return 90.0;
            }
            else if (spr < HALFWAY_POINT)
            {
                return (double)spr / LAT_SCALE_FACTOR;
            }
            else
            {
                // Values at or above 0x80000000 are southern: the high bit is the sign and the low
                // 31 bits the magnitude, so 0x80000000 + 23,860,929 decodes to about -1.0.
                spr -= HALFWAY_POINT;
                return -(long)spr / LAT_SCALE_FACTOR;
            }
        }

        /// <summary>
        /// This converts a latitude in double format into the SPRITE specified format.
        /// </summary>
        public static uint Lat_Dbl_2_Spr(double dbl)
        {
            // The remainder keeps the sign of dbl, so -100 stays -100 and goes to the southern
            // branch while 100 becomes -80.
            dbl %= 180.0;

            if (dbl > 90.0)
            {
                dbl -= 180.0;
            }

            // +90 would scale to 0x80000000, which collides with the southern sign bit, so it gets
            // the reserved marker.
            if (dbl == 90.0)
            {
                return 0x7FFFFFFF;
            }
            else if (dbl == -90.0)
            {
                return 0xFFFFFFFF;
            }
            else if (dbl >= 0)
            {
                return (uint)(dbl * LAT_SCALE_FACTOR);
            }
            else
            {
                // The cast truncates toward zero before the sign bit is added, so -1.0 encodes as
                // 23,860,929 + 0x80000000.
                return (uint)(-dbl * LAT_SCALE_FACTOR) + HALFWAY_POINT;
            }
        }

        /// <summary>
        /// This converts a SPRITE format longitude value in degrees to a double. 
        /// </summary>
        /// <param name="spr">The SPRITE formatted UInt32 longitude.</param>
        /// <returns>A double in the format [-180.0 to 180.0], starting from the West Meridian and moving East.</returns>
        public static double Lon_Spr_2_Dbl(uint spr)
        {
            // The full uint range covers one turn east from 0, so 0xC0000000 is 270 before the
            // shift below makes it -90.
            double dbl = (double)spr / LON_SCALE_FACTOR;

            // Now convert into the -180.0 to 180.0 format, where negative numbers indicate West

            if (dbl > 180.0)
            {
                dbl -= 360.0;
            }

            return dbl;
        }

        /// <summary>
        /// This converts a longitude in double format into the SPRITE specified format.
        /// </summary>
        public static uint Lon_Dbl_2_Spr(double dbl)
        {
            // Negative inputs give negative remainders, and adding 360 maps them onto 0 to 360, so
            // -90 becomes 270.
            dbl %= 360.0;

            if (dbl < 0.0)
            {
                dbl += 360.0;
            }

            // An input of exactly 360 reduces to 0, so the scaled value stays below 2^32 and the
            // cast fits.
            return (uint)(dbl * LON_SCALE_FACTOR);
        }
    }
}
