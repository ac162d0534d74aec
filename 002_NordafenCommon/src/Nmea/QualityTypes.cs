namespace Nordafen.Common.Nmea
{
    /// <summary>
    /// Quality/mode information used in the GGA message.
    /// </summary>
    public enum QualityTypes
    {
        /// <summary>
        /// Values run 0 to 8 in order, matching the numeric fix quality field of a GGA sentence, so
        /// the order must stay.
        /// </summary>
        NoFix = 0,            // Invalid
        AutonomousGnssFix,    // Autonomous GNSS Fix
        DifferentialGnssFix,  // Differential GNSS Fix
        PPS,                  // PPS Fix
        RTKFixed,             // Real Time Kinematic (GPS Base Station/Rover) Fixed
        RTKFloat,             // Real Time Kinematic (GPS Base Station/Rover) Float
        DeadReckoningFix,     // Dead Reckoning Mode
        Manual,               // Manual Input
        Simulated             // Simulation Mode
    }
}
