namespace Nordafen.RadioLib.Mototrbo.Ars
{
    /// <summary>
    /// Implicit values start at 0. Add new members at the end only.
    /// </summary>
    public enum ArsError
    {
        Parsing,           // Unable to parse a received ARS frame.
        Formatting,        // Unable to format a ARS frame to send.
        NotImplemented,    // Functionality not yet implemented.
        General            // General purpose error.
    }

}
