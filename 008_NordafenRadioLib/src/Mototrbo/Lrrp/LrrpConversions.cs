/*
 * Converts latitude and longitude between degrees and unsigned 32-bit scaled values. Both scales
 * put the full half circle at 0x8000_0000. Latitude stores its magnitude and uses the values from
 * that point up for southern angles, while longitude covers 0 to 360 degrees and maps anything
 * above 180 back to negative.
 */
using System;

namespace Nordafen.RadioLib.Mototrbo.Lrrp
{
    public static class LrrpConversions
    {
        const uint HALFWAY_POINT = 0x8000_0000;

        // Range is -90 to 90 degrees = 180 degree range, use negative half circle for south latitudes
        const double LAT_SCALE_FACTOR = (double)HALFWAY_POINT / (180.0 / 2.0);

        // Range is -180 to 180 degrees, trick is to adjust back down to 180 to -180, before scaling
        const double LON_SCALE_FACTOR = (double)HALFWAY_POINT / (360.0 / 2.0);

        public static double Lat_Spr_2_Dbl(uint spr)
        {
            // 0x7FFF_FFFF is treated as exactly 90 degrees, matching what Lat_Dbl_2_Spr writes for
            // +90.
            if (spr == 0x7FFF_FFFF)
            {
                return 90;
            }

            if (spr < HALFWAY_POINT)
            {
                return (double)spr / LAT_SCALE_FACTOR;
            }

            // The part above 0x8000_0000 is the southern magnitude: 0xC000_0000 leaves
            // 0x4000_0000, which is 45, so the result is -45.
            spr -= HALFWAY_POINT;
            return -(long)spr / LAT_SCALE_FACTOR;
        }

        public static uint Lat_Dbl_2_Spr(double dbl)
        {
            // Values past 90 after the modulo are folded negative, so 100 becomes -80.
            dbl %= 180.0;
            if (dbl > 90.0)
            {
                dbl -= 180.0;
            }

            if (dbl == 90.0)
            {
                return 0x7FFF_FFFF;
            }

            if (dbl == -90.0)
            {
                return 0xFFFF_FFFF;
            }

            if (dbl >= 0)
            {
                return (uint)(dbl * LAT_SCALE_FACTOR);
            }

            // -45 scales to 0x4000_0000, and adding the halfway point gives 0xC000_0000, the
            // inverse of the decode example.
            return (uint)(-dbl * LAT_SCALE_FACTOR) + HALFWAY_POINT;
        }

        public static double Lon_Spr_2_Dbl(uint spr)
        {
            double dbl = (double)spr / LON_SCALE_FACTOR;

            // 0xC000_0000 scales to 270 degrees and becomes -90; exactly 0x8000_0000 stays at
            // +180.
            if (dbl > 180)
            {
                dbl -= 360.0;
            }

            return dbl;
        }

        public static uint Lon_Dbl_2_Spr(double dbl)
        {
            dbl %= 360.0;

            // Negative inputs are shifted into 0 to 360, so -90 becomes 270 and encodes as
            // 0xC000_0000.
            if (dbl < 0)
            {
                dbl += 360.0;
            }

            return (uint)(dbl * LON_SCALE_FACTOR);
        }
    }
}
