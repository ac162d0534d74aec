/*
 * Reads polygons of latitude/longitude points from a .sprpoly text file and turns each into a byte
 * block ending in a CRC-32. Parse checks the header and reads one signature shared by every
 * polygon. It then walks the file with FindPolygonStart and ParsePolygon, where each ParsePolygon
 * call reports the slot of the next "POLYGON #n" header it reaches, or -1 to stop. All reads go
 * through MyReadLine, which skips blank and "*" lines. Parse is a lazy iterator, so the file is
 * opened, and errors are thrown, only as the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Globalization;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;
using Conv = Nordafen.SpriteLib.Protocol.SpriteConversions;

namespace SpriteConfigurator
{
    public class SpritePolygon
    {
        /// <summary>
        /// Slot headers are 1-based in the file ("POLYGON #3") and stored 0-based (2); a header
        /// numbered 0 therefore becomes -1, which the callers treat as no slot.
        /// </summary>
        private static readonly Regex SlotRegex = new Regex( "^POLYGON\\s+#(\\d+)", RegexOptions.IgnoreCase );
        private static readonly Regex IDRegex = new Regex( "^ID\\s+#(\\d+)", RegexOptions.IgnoreCase );
        /// <summary>
        /// The first group is greedy, so a line splits at its last comma; both parts are parsed as
        /// invariant-culture doubles in ParsePolygon.
        /// </summary>
        private static readonly Regex PointRegex = new Regex( "^(.+),(.+)", RegexOptions.IgnoreCase );

        public const string FileExension = "sprpoly";
        public const string FileFilter = "Sprite Polygons (*.sprpoly)|*.sprpoly";
        public const int MaxSlot = 20;

        /// <summary>
        /// Twenty points exactly fill the 168-byte buffer in ToBytes: 4 header bytes, 20 × 8 point
        /// bytes and a 4-byte CRC.
        /// </summary>
        public const int MaxPoints = 20;
        public const int MinPoints = 3;

        public ushort ID { get; private set; }
        public int Slot { get; private set; }
        public uint Signature { get; private set; }
        public bool OnEnter { get; private set; }
        public bool OnExit { get; private set; }
        /// <summary>
        /// Each tuple is (latitude, longitude) in degrees, in file order.
        /// </summary>
        public List<TTuple<double, double>> Points { get; private set; }

        private SpritePolygon()
        {
            Points = new List<TTuple<double, double>>();
        }

        public override string ToString()
        {
            return string.Format( "Polygon Slot={0}, ID={1}", Slot, ID );
        }

        public static IEnumerable<SpritePolygon> Parse( string filename )
        {
            // The reader stays open across yields and is disposed when enumeration ends or the
            // enumerator is disposed.
            using ( StreamReader sr = new StreamReader( filename ) )
            {
                if ( !MyReadLine( sr ).StartsWith( "SPRITEPOLYGONFILE" ) )
                {
                    throw new Exception( "The file provided does not have the correct format" );
                }
                // The second and third meaningful lines are skipped unread; the fourth must be the
                // unsigned signature.
                MyReadLine( sr );
                MyReadLine( sr );
                uint sig;
                if ( !uint.TryParse( MyReadLine( sr ), out sig ) )
                {
                    throw new Exception( "The signature was not valid" );
                }

                int slot;
                if ( FindPolygonStart( sr, out slot ) )
                {
                    // Each ParsePolygon call consumes one polygon and sets slot to the next
                    // header's slot, or -1 at end of file.
                    while( slot >= 0 )
                    {
                        yield return ParsePolygon( sr, sig, slot, out slot );
                    }
                }
            }
        }

        private static SpritePolygon ParsePolygon(StreamReader sr, uint signature, int slot, out int nextSlot)
        {
            nextSlot = -1;

            SpritePolygon ret = new SpritePolygon();
            ret.Slot = slot;
            ret.Signature = signature;

            Match match = IDRegex.Match( MyReadLine( sr ) );
            if ( !match.Success )
            {
                throw new Exception( "Invalid polygon ID." );
            }
            ret.ID = ushort.Parse( match.Groups[1].Value );

            // Lower-cased first, so matching is case-insensitive; a line containing both "enter"
            // and "exit" sets both flags.
            string ee = MyReadLine( sr ).ToLower();
            ret.OnEnter = ee.Contains("enter");
            ret.OnExit = ee.Contains("exit");
            if (!ret.OnExit && !ret.OnEnter)
            {
                throw new Exception("Enter or exit not specified for a polygon.");
            }

            string line;
            // Reading stops at the first line that is not "x,y", including the "" returned at end
            // of file; that line is kept for the header check below.
            while ( ( match = PointRegex.Match( line = MyReadLine( sr ) ) ).Success )
            {
                double lat;
                double lon;
                if ( !double.TryParse( match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out lat ) )
                {
                    throw new Exception( "Invalid latitude." );
                }
                if ( lat < -90 || lat > 90 )
                {
                    throw new Exception( "Invalid latitude, must be from -90 to +90." );
                }
                if ( !double.TryParse( match.Groups[2].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out lon ) )
                {
                    throw new Exception( "Invalid longitude" );
                }
                if ( lon < -180 || lon > 180 )
                {
                    throw new Exception( "Invalid longitude, must be from -180 to +180." );
                }
                ret.Points.Add( new TTuple<double, double>( lat, lon ) );
            }

            // If the stopping line is already the next header it is used directly; otherwise
            // FindPolygonStart skips ahead to the next header.
            if ( ( match = SlotRegex.Match( line ) ).Success )
            {
                nextSlot = int.Parse( match.Groups[1].Value ) - 1;
            }
            if ( nextSlot < 0 )
            {
                FindPolygonStart( sr, out nextSlot );
            }
            
            return ret;
        }

        private static bool FindPolygonStart( StreamReader sr, out int slot )
        {
            Match match;
            while ( !sr.EndOfStream )
            {
                if ( ( match = SlotRegex.Match( MyReadLine( sr ) ) ).Success )
                {
                    slot = int.Parse( match.Groups[1].Value ) - 1;
                    return true;
                }
            }
            slot = -1;
            return false;
        }

        private static string MyReadLine( StreamReader sr )
        {
            while ( !sr.EndOfStream )
            {
                // Lines are trimmed first, so an indented "*" line still counts as a comment.
                string ret = sr.ReadLine().Trim();
                if ( ret.Length > 0 && !ret.StartsWith( "*" ) )
                {
                    return ret;
                }
            }
            // End of stream yields "", which fails every regex and the header check.
            return "";
        }

        public byte[] ToBytes()
        {
            // Sized for MaxPoints; the result is copied down to the bytes actually written.
            byte[] buf = new byte[168];
            int ix = 0;

            ushort val = 0;
            // Flag word: bit 0 for enter, bit 1 for exit, so a polygon with both gives 3.
            if ( OnEnter )
            {
                val |= 1 << 0;
            }
            if ( OnExit )
            {
                val |= 1 << 1;
            }

            SpriteFormat.U16( val, buf, ref ix );

            // Point count, then one zero byte, completing a 4-byte header before the points.
            SpriteFormat.U8( ( byte )Points.Count, buf, ref ix );
            SpriteFormat.U8( 0, buf, ref ix );

            foreach ( TTuple<double, double> pt in Points )
            {
                SpriteFormat.U32( Conv.Lat_Dbl_2_Spr( pt.Value1 ), buf, ref ix );
                SpriteFormat.U32( Conv.Lon_Dbl_2_Spr( pt.Value2 ), buf, ref ix );
            }

            // The CRC covers everything written so far, with seed 0; e.g. 3 points make 4 + 24 =
            // 28 bytes, and with the CRC appended the result is 32 bytes.
            uint calc_crc = Crc32.ManyBytes( buf, 0, ix, 0 );
            SpriteFormat.U32( calc_crc, buf, ref ix );

            byte[] final = new byte[ix];
            Array.Copy( buf, final, ix );
            return final;
        }

        public static byte[] ParseDoubles( byte[] buf, int ix, int len )
        {
            return null;
        }
    }
}
