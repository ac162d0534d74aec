/*
 * Holds an MPT 1327 address as a prefix and ident and converts it between several forms:
 * "prefix-ident" text with the ident padded to four digits, a three-byte binary form, an
 * eight-character string starting with '1', and an Mpt1343Address chosen from a list of fleets.
 * The parsers return null on malformed input instead of throwing. Only ParseFromFriendly checks
 * ranges. The constructor and the other parsers accept any values and leave IsValid to report
 * whether the prefix is at most 127 and the ident is 1 to 8100.
 */
using System.Text.RegularExpressions;

namespace Nordafen.RadioLib.Addressing
{
    public class Mpt1327Address : IRadioAddress
    {
        /// <summary>
        /// Matches one to three digits, a dash, then one to four digits, so "5-123" passes the
        /// pattern; the numeric range is checked separately after the match.
        /// </summary>
        private static readonly Regex _regex1327 = new Regex("^(\\d{1,3})-(\\d{1,4})$");
        private const byte PREFIX_MIN = 0;
        private const byte PREFIX_MAX = 127;
        private const ushort IDENT_MIN = 1;
        private const ushort IDENT_MAX = 8100;
        private byte _prefix;
        private ushort _ident;

        public byte Prefix { get { return _prefix; } }
        public ushort Ident { get { return _ident; } }

        public Mpt1327Address(byte prefix, ushort ident)
        {
            _prefix = prefix;
            _ident = ident;
        }

        public override string ToString()
        {
            return string.Format("{0}-{1:0000}", _prefix, _ident);
        }

        public string Format()
        {
            return ToString();
        }

        public Mpt1343Address ToMpt1343Address(Mpt1343Fleet fleet)
        {
            return ToMpt1343Address(new Mpt1343Fleet[] { fleet });
        }


        public Mpt1343Address ToMpt1343Address(Mpt1343Fleet[] fleets)
        {
            Mpt1343Address addr = null;


            foreach (Mpt1343Fleet f in fleets)
            {
                // A fleet applies only when its FNP equals this prefix shifted up by
                // Mpt1343Address.FNP_MIN.
                if (f.FNP == (_prefix + Mpt1343Address.FNP_MIN))
                {
                    // The candidate number is the ident minus twice the fleet's FIN offset from
                    // 2000; e.g. FIN 2005 and ident 30 give 30 − 10 = 20. Because the addition
                    // below wraps in ushort, the result is accepted only when this difference is
                    // 0–79 (two-digit fleet) or 0–799 (three-digit fleet).
                    ushort fnn = (ushort)(_ident - (2 * (f.FIN - 2000)));

                    if (f.Is2Digits)
                    {
                        fnn += 20;
                        // A two-digit fleet that yields no number in 20–99 moves on to the next
                        // fleet. The first fleet that fits wins through break, and null is
                        // returned if none fits.
                        if (fnn < 20 || fnn > 99)
                            continue;

                        addr = new Mpt1343Address(f.FNP, f.FIN, fnn);
                        break;
                    }
                    else
                    {
                        // Continuing the example above, 20 becomes 220 for a three-digit fleet, or
                        // 40 for a two-digit one.
                        fnn += 200;
                        if (fnn >= 200 && fnn <= 999)
                        {
                            addr = new Mpt1343Address(f.FNP, f.FIN, fnn);
                            break;
                        }
                    }
                }
            }

            return addr;
        }


        /// <summary>
        /// Coverstion to Address Binary according to MPT 1352
        /// </summary>
        public bool FormatToMap27(byte[] buffer, ref int ix)
        {
            // Three bytes are needed from ix; on failure nothing is written and ix is left
            // unchanged.
            if (ix + 3 > buffer.Length)
                return false;

            // The prefix keeps 7 bits and the ident's high byte keeps 5 bits; e.g. ident 8100
            // (0x1FA4) is written as 0x1F then 0xA4.
            buffer[ix++] = (byte)(_prefix & 0x7f);
            buffer[ix++] = (byte)((_ident >> 8) & 0x1f);
            buffer[ix++] = (byte)(_ident);
            return true;
        }


        /// <summary>
        /// Parsing of Address Binary according to MPT 1352
        /// </summary>
        public static Mpt1327Address ParseFromMap27(byte[] buffer, ref int ix)
        {
            // Returns null when fewer than three bytes remain; on success ix moves past all three.
            if (ix + 3 > buffer.Length)
                return null;

            byte prefix = (byte)(buffer[ix++] & 0x7f);
            // The ident is rebuilt from a 5-bit high part and a full low byte, using the same
            // masks as FormatToMap27.
            ushort ident = (ushort)((buffer[ix++] & 0x1f) << 8);
            ident |= (buffer[ix++]);
            return new Mpt1327Address(prefix, ident);
        }


        public string FormatToDip()
        {
            // A leading "1", the prefix padded to three digits and the ident padded to four; e.g.
            // prefix 5 and ident 123 give "10050123".
            return string.Format("1{0:000}{1:0000}", _prefix, _ident);
        }
        public static Mpt1327Address ParseFromDip(string s)
        {
            // Only the first eight characters are read, so any further characters are ignored.
            if (s.Length < 8)
                return null;

            if (s[0] != '1')
                return null;

            try
            {
                byte prefix = byte.Parse(s.Substring(1, 3));
                ushort ident = ushort.Parse(s.Substring(4, 4));
                return new Mpt1327Address(prefix, ident);
            }
            catch { } 
            return null;
        }

        public bool IsValid
        {
            get
            {
                return (_prefix <= PREFIX_MAX && _ident >= IDENT_MIN && _ident <= IDENT_MAX);
            }
        }

        public static Mpt1327Address ParseFromFriendly(string s)
        {
            Match m = _regex1327.Match(s);
            if (m.Success)
            {
                uint prefix = uint.Parse(m.Groups[1].Value);
                uint ident = uint.Parse(m.Groups[2].Value);

                // Values are parsed as uint and range-checked before the narrowing casts, so a
                // value such as 999 is rejected rather than wrapped.
                if (prefix <= PREFIX_MAX && ident >= IDENT_MIN && ident <= IDENT_MAX)
                    return new Mpt1327Address((byte)prefix, (ushort)ident);
            }
            return null;
        }

    }
}
