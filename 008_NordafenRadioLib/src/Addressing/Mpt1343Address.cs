/*
 * Models an MPT1343 address made of prefix, fleet number and unit number, with range checks and
 * conversion to an Mpt1327Address. Mpt1343Fleet holds only the prefix and fleet number and borrows
 * the static checks of Mpt1343Address for its IsValid. Friendly strings are parsed by an anchored
 * pattern and then range-checked, so a result is either a valid address or null.
 */
using System;
using System.Text.RegularExpressions;

namespace Nordafen.RadioLib.Addressing
{
    /// <summary>
    /// Prefix and fleet number without a unit, held in public mutable fields; Is2Digits is carried
    /// but plays no part in IsValid. Clone returns a field-by-field copy, which is fully
    /// independent because every field is a value type.
    /// </summary>
    public class Mpt1343Fleet : ICloneable {
        public ushort FNP;
        public ushort FIN;
        public bool Is2Digits;

        public Mpt1343Fleet(ushort FNP, ushort FIN, bool is2Digits) {
            this.FNP = FNP;
            this.FIN = FIN;
            Is2Digits = is2Digits;
        }

        public bool IsValid {
            get { return (Mpt1343Address.IsFnpValid(FNP) && Mpt1343Address.IsFinValid(FIN)); }
        }

        public override string ToString() {
            return string.Format("{0}-{1}", FNP, FIN);
        }

        public string Format() {
            return ToString();
        }

        public object Clone() {
            return MemberwiseClone();
        }
    }

    public class Mpt1343Address : IRadioAddress
    {
        /// <summary>
        /// Inclusive bounds: prefixes 200 to 327 and fleet numbers 2001 to 6050.
        /// </summary>
        public const ushort FNP_MIN = 200;
        public const ushort FNP_MAX = 327;
        public const ushort FIN_MIN = 2001;
        public const ushort FIN_MAX = 6050;

        private ushort _fnp;    // Fleet Number Prefix
        private ushort _fin;    // Fleet Identification Number
        private ushort _unitId; // Unit Identification Number

        public ushort Fnp
        {
            get { return _fnp; }
        }

        public ushort Fin
        {
            get { return _fin; }
        }

        public ushort UnitId
        {
            get { return _unitId; }
        }


        public Mpt1343Address(ushort fnp, ushort fin, ushort unitId)
        {
            _fnp = fnp;
            _fin = fin;
            _unitId = unitId;
        }

        public bool IsValid
        {
            get { return (IsFnpValid(_fnp) && IsFinValid(_fin) && IsUnitIdValid(_unitId)); }
        }
        
        // There is also something about 2/20 ... 9/99 but after looking around I am
        // convinced that there are no 2-digit FIN.  Lets just stick with that.
        public static bool IsFnpValid(ushort fnp)
        {
            return fnp >= FNP_MIN && fnp <= FNP_MAX;
        }

        public static bool IsFinValid(ushort fin)
        {
            return fin >= FIN_MIN && fin <= FIN_MAX;
        }

        public static bool IsUnitIdValid(ushort id)
        {
            // Accepts 20 to 99 and 200 to 899; 19, 100 to 199 and 900 all fail.
            return ((id >= 20 && id < 100) || (id >= 200 && id < 900)) ? true : false;
        }

        
        public Mpt1327Address ToMpt1327()
        {
            // The result is meaningful only when IsValid holds, since values below the ranges wrap
            // in the ushort casts. For "252-2536-81": (2536-2000)*2 = 1072, unit 81 is below 200
            // so 81-20 = 61 is added giving 1133, and the prefix byte is 252-200 = 52.
            ushort temp = (ushort)((_fin - 2000) * 2);

            temp += (ushort)((_unitId >= 200) ? _unitId - 200 : _unitId - 20);

            return new Mpt1327Address((byte)(_fnp - FNP_MIN), temp);
        }

        public string Format()
        {
            return ToString();
        }

        public override string ToString()
        {
            return String.Format("{0}-{1}-{2}", _fnp, _fin, _unitId);
        }

        //
        // Static methods
        //
        /// <summary>
        /// Parse the given string as an MPT1343 address in friendly format.
        /// </summary>
        /// <param name="s">String containing an MPT1343 address like "252-2536-81"</param>
        /// <returns>An Mpt1343Address instance</returns>
        public static Mpt1343Address ParseFromFriendly(string s)
        {
            Match m = _rx1343.Match(s);
            if (m.Success == true) {
                ushort fnp = 0, fin = 0, unitId = 0;

                fnp = UInt16.Parse(m.Groups[1].Value);
                fin = UInt16.Parse(m.Groups[2].Value);
                unitId = UInt16.Parse(m.Groups[3].Value);

                // The pattern checks only digit counts, so "199-2536-81" matches but fails the
                // prefix range here and returns null; "252-2536-081" passes with unit 81.
                if (fnp >= FNP_MIN && fnp <= FNP_MAX && fin >= FIN_MIN && fin <= FIN_MAX && IsUnitIdValid(unitId)) {
                    return new Mpt1343Address(fnp, fin, unitId);
                }
            }

            return null;
        }

        /// <summary>
        /// Anchored at both ends, so surrounding text makes the whole parse fail.
        /// </summary>
        private static Regex _rx1343 = new Regex(@"^(\d{3})-(\d{4})-(\d{2,3})$");
    }
}
