/*
 * Holds a three-part major.minor.micro version, built directly or parsed from text, and orders
 * versions by major, then minor, then micro. The comparison operators are built on each other: >
 * and == do the real work, < is derived from them, and >= and <= combine those results. Two static
 * reference versions are created lazily so callers can compare a parsed version against known
 * compatibility points.
 */
using System;
using System.Text.RegularExpressions;

namespace Nordafen.SpriteLib.Protocol
{
    public class SpriteVersion
    {
        /// <summary>
        /// The dots are unescaped and the pattern is unanchored, so any character may separate the
        /// numbers and surrounding text is ignored, e.g. "v1.2.3-beta" yields 1.2.3.
        /// </summary>
        private static Regex _parseRegex = new Regex(@"(\d+).(\d+).(\d+)");
        private static SpriteVersion _gobWithFeatures = null;
        private static SpriteVersion _newRadioCompatible = null;

        private int _major;
        private int _minor;
        private int _micro;

        #region Exposed Properties

        public int Major { get { return _major; } }
        public int Minor { get { return _minor; } }
        public int Micro { get { return _micro; } } 

        #endregion

        #region Static Methods

        public static SpriteVersion Parse(string versionString)
        {
            Match versionMatch = _parseRegex.Match(versionString);

            if (versionMatch.Success)
            {
                // Int32.Parse throws on digit runs too large for an int, since the pattern does
                // not limit length.
                return new SpriteVersion(Int32.Parse(versionMatch.Groups[1].Value),
                    Int32.Parse(versionMatch.Groups[2].Value), Int32.Parse(versionMatch.Groups[3].Value));
            }

            // A string without three numbers gives null rather than an exception, so callers must
            // check the result.
            return null;

        }

        #endregion

        #region Constructors

        public SpriteVersion(int major, int minor, int micro)
        {
            _major = major;
            _minor = minor;
            _micro = micro;
        }

        #endregion

        #region Common Methods

        public override bool Equals(object obj)
        {
            return ((obj is SpriteVersion) && this == (SpriteVersion)obj);
        }

        public override int GetHashCode()
        {
            // XOR of the parts makes 1.2.3 and 3.2.1 share a hash; equal versions still always
            // hash alike.
            return _major.GetHashCode() ^ _minor.GetHashCode() ^ _micro.GetHashCode();
        }

        public override string ToString()
        {
            return String.Format("{0}.{1}.{2}", _major, _minor, _micro);
        }

        #endregion

        #region Operators
        public static bool operator >(SpriteVersion sv1, SpriteVersion sv2)
        {
            // A null on either side makes > false.
            if ((object)sv1 == null)
            {
                return false;
            }

            if ((object)sv2 == null)
            {
                return false;
            }

            // Only the first differing part decides; 2.0.0 > 1.9.9 because major wins before minor
            // is looked at.
            if (sv1._major != sv2._major)
            {
                return (sv1._major > sv2._major);
            }
            else
            {
                if (sv1._minor != sv2._minor)
                {
                    return (sv1._minor > sv2._minor);
                }
                else
                {
                    if (sv1._micro != sv2._micro)
                    {
                        return (sv1._micro > sv2._micro);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        public static bool operator <(SpriteVersion sv1, SpriteVersion sv2)
        {
            // Example: 1.2.3 < 1.3.0 gives > false (minor 2 vs 3) and the versions differ, so the
            // result is true.
            return !(sv1 > sv2) && sv1 != sv2;
        }

        public static bool operator ==(SpriteVersion sv1, SpriteVersion sv2)
        {
            // The casts to object stop this check from calling the operator itself again; the same
            // reference, including null with null, counts as equal.
            if ((object)sv1 == (object)sv2)
            {
                return true;
            }

            if ((object)sv1 == null)
            {
                return false;
            }

            if ((object)sv2 == null)
            {
                return false;
            }

            return (sv1._major == sv2._major) && (sv1._minor == sv2._minor) && (sv1._micro == sv2._micro);
        }

        public static bool operator !=(SpriteVersion sv1, SpriteVersion sv2)
        {
            return !(sv1 == sv2);
        }

        public static bool operator >=(SpriteVersion sv1, SpriteVersion sv2)
        {
            return ((sv1 > sv2 || sv1 == sv2) ? true : false);
        }

        public static bool operator <=(SpriteVersion sv1, SpriteVersion sv2)
        {
            return ((sv1 < sv2 || sv1 == sv2) ? true : false);
        }

        #endregion

        #region Compatibility Reference Points

        public static SpriteVersion GobWithFeatures
        {
            get
            {
                // Built on first read and kept in the static field, so later reads return the same
                // instance.
                if (_gobWithFeatures == null)
                {
                    _gobWithFeatures = new SpriteVersion(0, 1, 1);
                }

                return _gobWithFeatures;
            }
        }

        public static SpriteVersion NewRadioCompatible
        {
            get
            {
                if (_newRadioCompatible == null)
                {
                    _newRadioCompatible = new SpriteVersion(0, 2, 29);
                }

                return _newRadioCompatible;
            }
        } 

        #endregion
    }
}
