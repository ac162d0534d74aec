namespace Nordafen.RadioLib.Map27
{
    /// <summary>
    /// Implicit values start at 0. Append new members so the numbers already in use stay the same.
    /// </summary>
    public enum Map27Error
    {
        Parsing,           // Unable to parse a received Map27 message.
        Formatting,        // Unable to format a Map27 message to send.
        NotImplemented,    // Functionality not yet implemented.
        General            // General purpose error.
    }

}
