namespace Nordafen.RadioLib.Mototrbo.Text
{
    /// <summary>
    /// Implicit values start at 0. Append new members so stored values keep their meaning.
    /// </summary>
    public enum TextError
    {
        Parsing,           // Unable to parse a received TEXT message.
        Formatting,        // Unable to format a TEXT message to send.
        NotImplemented,    // Functionality not yet implemented.
        General            // General purpose error.
    }

}
