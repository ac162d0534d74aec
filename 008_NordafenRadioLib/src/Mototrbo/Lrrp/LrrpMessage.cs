/*
 * Decodes LRRP location reports from a byte buffer into public position, speed, accuracy and time
 * fields. Parse2 walks a tagged token stream bounded by the document's own length, records which
 * fields it saw as Validity flags and tolerates any token order. Parse instead expects one fixed
 * token sequence for an immediate report. Both read through SpriteParse at the shared index ix_p,
 * use LrrpConversions for coordinates, and write ix_p back only when they succeed. Description and
 * ToRowString format the decoded fields as text.
 */
using System;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Mototrbo.Lrrp
{
    public class LrrpMessage
    {
        static readonly LrrpDocId[] ValidParseDocIds =
        {
            LrrpDocId.IMMEDIATE_LOCATION_REPORT, LrrpDocId.TRIGGERED_LOCATION_REPORT, LrrpDocId.UNSOLICITED_LOCATION_REPORT
        };

        /// <summary>
        /// Set by Parse2 from the document id; Parse does not set it.
        /// </summary>
        LrrpDocId                       DocId;
        /// <summary>
        /// Bit flags built by Parse2, one per field actually decoded; Parse leaves it at its
        /// default.
        /// </summary>
        LrrpValidity                    Validity;

        public double                   Lat;
        public double                   Lon;
        public DateTime                 Time;
        public byte                     Confidence;
        public double                   Speed;
        public double                   Altitude;
        public double                   SpeedVrt;
        public double                   AccHor;
        public double                   AccVrt;
        public Int32                    Bearing;

        /// <summary>
        /// Holds the last result token's code; 0 also results from a RESULT_38 token.
        /// </summary>
        public uint                     ResultCode;

        /// <summary>
        /// Set from REQUEST_ID_22 when its opaque part is four bytes, or from REQUEST_ID_23;
        /// otherwise it stays 0, and Description then omits it.
        /// </summary>
        public uint RequestId;

        /// <summary>
        /// max_len is an end index into buf, not a byte count, and ix_p is left unchanged when the
        /// method throws or returns null. A null return happens only when a latitude or longitude
        /// word cannot be read; every other failure raises LocalException.
        /// </summary>
        public static LrrpMessage Parse2(byte[] buf, uint max_len, ref uint ix_p)
        {
            var msg = new LrrpMessage();

            var ix = ix_p;
            LrrpReportToken token;

            var validity = (LrrpValidity)0;

            ulong Itime;
            uint package = 0;
            byte u8 = 0;
            double package_dbl = 0;

            byte[] opaque;
            uint len = 0;
            bool valid_doc;

            uint valid_len = 0;

            if (!SpriteParse.uintvar(ref package, buf, max_len, ref ix))
            {
                throw new LocalException("could not parse doc id");
            }

            msg.DocId = (LrrpDocId)package;

            // An even document id means one extra variable-length value follows the document
            // length; it is read here but not used afterwards.
            valid_doc = (package & 1) == 0;

            if (!SpriteParse.uintvar(ref len, buf, max_len, ref ix))
            {
                throw new LocalException("could not parse doc length");
            }

            // The document must fit inside the caller's limit, and the end index is then narrowed
            // so no token can read past the document.
            if (len > max_len - ix)
            {
                throw new LocalException("invalid doc length (too big)");
            }

            max_len = ix + len;

            if (valid_doc)
            {
                if (!SpriteParse.uintvar(ref valid_len, buf, max_len, ref ix))
                {
                    throw new LocalException("could not parse cd length");
                }
            }

            bool end = false;

            // Tokens are processed until an END token or the end of the document, whichever comes
            // first; reading a token that repeats overwrites the earlier value.
            while (!end && ix < max_len)
            {
                if (!SpriteParse.uintvar(ref package, buf, max_len, ref ix))
                {

                    throw new LocalException("could not parse token");
                }

                token = (LrrpReportToken)package;

                switch (token)
                {
                    case LrrpReportToken.REQUEST_ID_22:
                        if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
                        {
                            throw new LocalException("could not parse opaque length");
                        }

                        // Only a 4-byte opaque id is stored; for any other length the opaque bytes
                        // are skipped.
                        if (u8 == 4)
                        {
                            if (!SpriteParse.U32(ref package, buf, max_len, ref ix))
                            {
                                throw new LocalException("could not parse request id");
                            }

                            msg.RequestId = package;
                        }
                        else
                        {
                            // The opaque part is skipped only when it fits in the remaining
                            // document; the first test also keeps max_len - ix from wrapping
                            // around as unsigned.
                            if (ix > max_len || u8 > max_len - ix)
                            {
                                throw new LocalException("invalid opaque length (too big)");
                            }

                            ix += u8;
                        }

                        break;

                    case LrrpReportToken.REQUEST_ID_23:

                        if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
                        {

                            throw new LocalException("could not parse request id");
                        }

                        // This form carries the request id as a single byte, so it can only be 0
                        // to 255.
                        msg.RequestId = u8;
                        break;

                    case LrrpReportToken.REQUEST_ID_24:
                        // The opaque id bytes that follow the length are skipped.
                        if (!SpriteParse.uintvar(ref package, buf, max_len, ref ix))
                        {
                            throw new LocalException("could not parse opaque legnth");
                        }
                        // Same bound check as for REQUEST_ID_22, with a variable-length opaque
                        // size.
                        if (ix > max_len || package > max_len - ix)
                        {
                            throw new LocalException("invalid opaque length (too big)");
                        }
                        ix += package;
                        break;

                    case LrrpReportToken.CIRCLE_2D:
                    case LrrpReportToken.CIRCLE_3D_54:
                    case LrrpReportToken.CIRCLE_3D_55:

                    case LrrpReportToken.POINT_2D:
                    case LrrpReportToken.POINT_3D_69:
                    case LrrpReportToken.POINT_3D_6A:

                        // All six shape tokens start with latitude then longitude as 32-bit words;
                        // the three switches below add radius, altitude and vertical accuracy
                        // according to the token.
                        if (!SpriteParse.U32(ref package, buf, max_len, ref ix))
                        {
                            return null;
                        }

                        msg.Lat = LrrpConversions.Lat_Spr_2_Dbl(package);
                        validity |= LrrpValidity.LAT;

                        if (!SpriteParse.U32(ref package, buf, max_len, ref ix))
                        {
                            return null;
                        }

                        msg.Lon = LrrpConversions.Lon_Spr_2_Dbl(package);
                        validity |= LrrpValidity.LON;

                        switch (token)
                        {
                            case LrrpReportToken.CIRCLE_2D:
                            case LrrpReportToken.CIRCLE_3D_54:
                            case LrrpReportToken.CIRCLE_3D_55:

                                // Only circle shapes carry a horizontal radius, stored as the
                                // horizontal accuracy.
                                if (!SpriteParse.ufloatvar(ref package_dbl, buf, max_len, ref ix))
                                {
                                    throw new LocalException("could not prase radius");
                                }

                                msg.AccHor = package_dbl;
                                validity |= LrrpValidity.H_ACC;

                                break;
                        };

                        switch (token)
                        {
                            case LrrpReportToken.CIRCLE_3D_54:
                            case LrrpReportToken.CIRCLE_3D_55:
                            case LrrpReportToken.POINT_3D_69:
                            case LrrpReportToken.POINT_3D_6A:

                                // The 3D shapes follow with a signed altitude.
                                if (!SpriteParse.sfloatvar(ref package_dbl, buf, max_len, ref ix))
                                {
                                    throw new LocalException("could not parse altitude");
                                }

                                msg.Altitude = package_dbl;
                                validity |= LrrpValidity.ALT;
                                break;

                        };

                        switch (token)
                        {
                            // Only CIRCLE_3D_55 and POINT_3D_6A add a vertical accuracy after the
                            // altitude.
                            case LrrpReportToken.CIRCLE_3D_55:
                            case LrrpReportToken.POINT_3D_6A:
                                /* use vert err */
                                if (!SpriteParse.ufloatvar(ref package_dbl, buf, max_len, ref ix))
                                {
                                    throw new LocalException("could not parse v accuracy");
                                }
                                msg.AccVrt = package_dbl;
                                validity |= LrrpValidity.V_ACC;
                                break;
                        };
                        break;

                    case LrrpReportToken.DIRECTION_HOR:

                        if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
                        {
                            throw new LocalException("could not parse bearing");
                        }

                        // The byte counts 2-degree steps, so a wire value of 45 gives a bearing of
                        // 90.
                        msg.Bearing = u8 * 2;
                        validity |= LrrpValidity.BEARING;
                        break;

                    case LrrpReportToken.SPEED_HOR:
                        if (!SpriteParse.ufloatvar(ref package_dbl, buf, max_len, ref ix))
                        {
                            throw new LocalException("could not parse h speed");
                        }

                        msg.Speed = package_dbl;
                        validity |= LrrpValidity.H_SPEED;
                        break;

                    case LrrpReportToken.SPEED_VRT:
                        if (!SpriteParse.sfloatvar(ref package_dbl, buf, max_len, ref ix))
                        {
                            throw new LocalException("could not parse v speed");
                        }
                        msg.SpeedVrt = package_dbl;
                        validity |= LrrpValidity.V_SPEED;
                        break;

                    case LrrpReportToken.INFO_TIME_34:

                        opaque = new byte[5];

                        if (!SpriteParse.opaqueN(opaque, 5, buf, max_len, ref ix))
                        {
                            throw new LocalException("could not parse time");
                        }

                        // Reassembles the five bytes into one 40-bit value, first byte most
                        // significant.
                        Itime = opaque[4];
                        Itime += ((ulong)opaque[3] << 8);
                        Itime += ((ulong)opaque[2] << 16);
                        Itime += ((ulong)opaque[1] << 24);
                        Itime += ((ulong)opaque[0] << 32);

                        try
                        {
                            // Bit fields from high to low: 14-bit year, 4-bit month, 5-bit day,
                            // 5-bit hour, 6-bit minute and 6-bit second, taken as UTC. Any
                            // combination DateTime rejects, such as month 0, becomes "invalid
                            // datetime".
                            msg.Time = new DateTime(
                                (int)((Itime >> 26) & 0x3FFF),
                                (int)((Itime >> 22) & 0xF),
                                (int)((Itime >> 17) & 0x1F),
                                (int)((Itime >> 12) & 0x1F),
                                (int)((Itime >> 6) & 0x3F),
                                (int)(Itime & 0x3F),
                                DateTimeKind.Utc)
                                ;
                        }
                        catch
                        {
                            throw new LocalException("invalid datetime");
                        }

                        validity |= LrrpValidity.FIX_TIME;
                        break;

                    case LrrpReportToken.INFO_TIME_35:
                        // Reads one variable-length value and stores nothing from it.
                        if (!SpriteParse.uintvar(ref package, buf, max_len, ref ix))
                        {
                            throw new LocalException("could not parse opaque length");
                        }

                        break;

                    case LrrpReportToken.LEV_CONF:
                        if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
                        {
                            throw new LocalException("could not parse confidence");
                        }

                        msg.Confidence = u8;
                        validity |= LrrpValidity.CONFIDENCE;
                        break;

                    case LrrpReportToken.RESULT_37:
                        if (!SpriteParse.uintvar(ref package, buf, max_len, ref ix))
                        {
                            throw new LocalException("could not parse result code");
                        }

                        msg.ResultCode = package;
                        break;

                    case LrrpReportToken.RESULT_38:
                        // This result token has no payload and resets the result code to 0.
                        msg.ResultCode = 0;
                        break;

                    case LrrpReportToken.RESULT_39:
                        if (!SpriteParse.uintvar(ref package, buf, max_len, ref ix))
                        {
                            throw new LocalException("could not parse result code");
                        }

                        // The result code is followed by a length-prefixed opaque part, which is
                        // bounds-checked and skipped.
                        msg.ResultCode = package;

                        if (!SpriteParse.uintvar(ref package, buf, max_len, ref ix))
                        {
                            throw new LocalException("could not parse opaque length");
                        }

                        if (ix > max_len || package > max_len - ix)
                        {
                            throw new LocalException("invalid opaque length (too big)");
                        }

                        ix += package; // skip the opaque payload
                        break;

                    case LrrpReportToken.END:
                        end = true;
                        break;

                    default:
                        // Any token not listed aborts the whole parse, so the stream cannot
                        // contain unknown extensions.
                        throw new LocalException("invalid token: " + token);
                }
            }

            ix_p = ix;

            // Validity is written only once the loop ends without error, so a failed parse exposes
            // no partial flags.
            msg.Validity = validity;
            return msg;
        }

        /// <summary>
        /// Parses one fixed layout of an immediate location report: doc id, length, optional
        /// request id, time, CIRCLE_3D_55 position, then horizontal speed, bearing, vertical speed
        /// and confidence in that order. Tokens are read as single bytes, and a token out of place
        /// throws a plain Exception. Validity and RequestId are not filled in.
        /// </summary>
        public static LrrpMessage Parse(byte[] buf, uint max_len, ref uint ix_p)
        {
            var msg = new LrrpMessage();

            var ix = ix_p;

            byte u8 = 0;
            uint package = 0;

            ulong Itime;
            byte[] opaque = new byte[5];

            double package_dbl = 0;

            if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }

            // The document id must be a single byte equal to IMMEDIATE_LOCATION_REPORT.
            if (u8 != (byte)LrrpDocId.IMMEDIATE_LOCATION_REPORT)
            {
                throw new Exception("Expected doc id 0x0D");
            }

            // The document length is read to step past it but does not limit the parse.
            if (!SpriteParse.uintvar(ref package, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }

            if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }

            if (u8 == (byte)LrrpReportToken.REQUEST_ID_22)
            {
                // Skips five bytes for the request id part and reads the next token, without
                // storing the id.
                ix += 5;
                if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
                {
                    throw new Exception("Parse error");
                }
            }

            // A result token in place of the time is reported as no fix.
            if (u8 == (byte)LrrpReportToken.RESULT_37)
            {
                throw new Exception("No GPS fix");
            }

            if (u8 != (byte)LrrpReportToken.INFO_TIME_34)
            {
                throw new Exception("Expected info time token 0x34");
            }

            if (!SpriteParse.opaqueN(opaque, 5, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }

            // Same 40-bit time layout as in Parse2.
            Itime = opaque[4];
            Itime += ((ulong)opaque[3] << 8);
            Itime += ((ulong)opaque[2] << 16);
            Itime += ((ulong)opaque[1] << 24);
            Itime += ((ulong)opaque[0] << 32);

            try
            {
                msg.Time = new DateTime(
                    (int)((Itime >> 26) & 0x3FFF),
                    (int)((Itime >> 22) & 0xF),
                    (int)((Itime >> 17) & 0x1F),
                    (int)((Itime >> 12) & 0x1F),
                    (int)((Itime >> 6) & 0x3F),
                    (int)(Itime & 0x3F),
                    DateTimeKind.Utc)
                    ;
            }
            catch
            {
                throw new Exception("Invalid datetime");
            }

            if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }

            if (u8 != (byte)LrrpReportToken.CIRCLE_3D_55)
            {
                throw new Exception("Expected circle token 0x55");
            }

            // As in Parse2, an unreadable latitude or longitude returns null instead of throwing,
            // leaving ix_p untouched.
            if (!SpriteParse.U32(ref package, buf, max_len, ref ix))
            {
                return null;
            }
            msg.Lat = LrrpConversions.Lat_Spr_2_Dbl(package);

            if (!SpriteParse.U32(ref package, buf, max_len, ref ix))
            {
                return null;
            }
            msg.Lon = LrrpConversions.Lon_Spr_2_Dbl(package);

            // The fields of this shape follow in the order radius, signed altitude, vertical
            // accuracy.
            if (!SpriteParse.ufloatvar(ref package_dbl, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }
            msg.AccHor = package_dbl;

            if (!SpriteParse.sfloatvar(ref package_dbl, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }
            msg.Altitude = package_dbl;

            if (!SpriteParse.ufloatvar(ref package_dbl, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }
            msg.AccVrt = package_dbl;

            if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }

            if (u8 != (byte)LrrpReportToken.SPEED_HOR)
            {
                throw new Exception("Expected speed token 0x6C");
            }

            if (!SpriteParse.ufloatvar(ref package_dbl, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }
            msg.Speed = package_dbl;

            if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }

            if (u8 != (byte)LrrpReportToken.DIRECTION_HOR)
            {
                throw new Exception("Expected bearing token 0x56");
            }

            if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }
            // As in Parse2, the wire value is in 2-degree steps.
            msg.Bearing = u8 * 2;

            if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }

            if (u8 != (byte)LrrpReportToken.SPEED_VRT)
            {
                throw new Exception("Expected speed vrt token 0x70");
            }

            if (!SpriteParse.sfloatvar(ref package_dbl, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }
            msg.SpeedVrt = package_dbl;

            if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }

            if (u8 != (byte)LrrpReportToken.LEV_CONF)
            {
                throw new Exception("Expected confidence token 0x65");
            }

            if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
            {
                throw new Exception("Parse error");
            }
            // Confidence is the last field; ix_p then points just after it.
            msg.Confidence = u8;

            ix_p = ix;

            return msg;
        }

        public string Description()
        {
            // Validity is printed as four hex digits, so the flags show which fields were actually
            // decoded by Parse2.
            string s = String.Format("{0} {1} ({2:F5}, {3:F5}), CNF={4}, BEAR={5}, SPD={6:F1}, ALT={7:F1}, ACCH={8:F1}, ACCV={9:F1}, SPDV={10:F1}, V=0x{11:X4}", 
                Time.ToShortDateString(), Time.ToLongTimeString(), 
                Lat, Lon, Confidence, Bearing, Speed, Altitude, AccHor, AccVrt, SpeedVrt, (uint)Validity);
            if (RequestId != 0)
            {
                // The request id is appended only when nonzero, since 0 also means no id was
                // received.
                s += String.Format(", RQID=0x{0:X0}", RequestId);
            }
            return s;
        }

        public string ToRowString()
        {
            // Same values as Description, comma-separated without labels, and without validity or
            // request id.
            String s = String.Format("{0} {1},{2:F5},{3:F5},{4},{5},{6:F1},{7:F1},{8:F1},{9:F1},{10:F1}",
                Time.ToShortDateString(), Time.ToLongTimeString(),
                Lat, Lon, Confidence, Bearing, Speed, Altitude, AccHor, AccVrt, SpeedVrt);
            return s;
        }
    }
}
