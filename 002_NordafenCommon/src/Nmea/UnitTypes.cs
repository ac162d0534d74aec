namespace Nordafen.Common.Nmea
{
    /// <summary>
    /// Unit types for the RMC and GGA messages (e.g., altitude unit).
    /// </summary>
    public enum UnitTypes
    {
        /// <summary>
        /// The value is the character code of the unit letter, so casting to char gives 'M'.
        /// </summary>
        meters = 'M'
    }
}
