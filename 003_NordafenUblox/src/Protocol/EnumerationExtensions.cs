/*
 * Gives an enum name without a leading "NMEA_": the five prefix characters are dropped, and other
 * names come back unchanged.
 */
namespace Nordafen.Ublox.Protocol
{
    public static class EnumerationExtensions
    {
        public static string NmeaName(this UBClassID classID)
        {
            string retVal = classID.ToString();

            if (!retVal.StartsWith("NMEA_"))
            {
                return retVal;
            }

            return retVal.Substring(5);
        }
    }
}
