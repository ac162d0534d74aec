namespace Nordafen.Utility.NMEA
{
    /// <summary>
    /// The values are NMEA GGA fix-quality codes and must keep these numbers.
    /// </summary>
    public enum GpsQuality
    {
        NoFix = 0,                    // Invalid fix
        AutonomousGnssFix = 1,        // Fix valid, not RTK, no WAAS
        DifferentialGnssFix = 2,      // Fix valid, not RTK, but WAAS
        /// <summary>
        /// Per the comment, PPS and the codes after it are not treated as valid fixes, apart from
        /// dead reckoning.
        /// </summary>
        PPS = 3,                      // PPS fix, not valid
        RTKFixed = 4,                 // Fixed ambiguities, RTK solution
        RTKFloat = 5,                 // Float ambiguities, RTK solution
        DeadReckoningFix = 6,         // Estimated fix, dead reckoning
        Manual = 7,                   // Manual fix, not valid
        Simulated = 8,                // Simulated fix, not valid
    };
}
