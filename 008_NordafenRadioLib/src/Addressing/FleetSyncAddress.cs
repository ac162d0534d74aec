/*
 * Holds a fleet and unit number pair as a read-only radio address, writes it as "fleet-unit"
 * through both Format and ToString, and reads that form back with the static Parse.
 */
using System;
using System.Text.RegularExpressions;

namespace Nordafen.RadioLib.Addressing
{
    public class FleetSyncAddress : IRadioAddress
    {
        private ushort _fleetId;
        private ushort _unitId;


        public ushort FleetId {
            get { return _fleetId; }
        }

        public ushort UnitId {
            get { return _unitId; }
        }


        public FleetSyncAddress(ushort fleetId, ushort unitId) {
            _fleetId = fleetId;
            _unitId = unitId;
        }

        public string Format() {
            return ToString();
        }

        public override string ToString()
        {
            return String.Format("{0}-{1}", _fleetId, _unitId);
        }

        //
        // Static methods
        //
        /// <summary>
        /// Parse the given string as a Fleet-Unit Identifier
        /// </summary>
        /// <param name="s">String containing a fleet-unit identifier</param>
        /// <returns>A FleetSyncAddress instance</returns>
        public static FleetSyncAddress Parse(string s)
        {
            // The pattern is not anchored, so the first digits-dash-digits run anywhere in the
            // string is taken; "7-12" gives fleet 7 and unit 12. At most three and four digits are
            // captured, so UInt16.Parse cannot overflow. A string with no match returns null
            // rather than throwing.
            Match m = _rxFleetSync.Match(s);
            if (m.Success == true) {
                ushort fleetId = UInt16.Parse(m.Groups[1].Value);
                ushort unitId = UInt16.Parse(m.Groups[2].Value);
                return new FleetSyncAddress(fleetId, unitId);
            }

            return null;
        }

        /// <summary>
        /// Fleet values are capped at 999 and unit values at 9999 by the digit counts.
        /// </summary>
        private static Regex _rxFleetSync = new Regex(@"(\d{1,3})-(\d{1,4})");
    }
}
