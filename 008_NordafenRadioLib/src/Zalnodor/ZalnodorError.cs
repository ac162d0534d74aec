namespace Nordafen.RadioLib.Zalnodor
{
    /// <summary>
    /// Implicit values start at 0. Add new members only at the end so existing numbers stay the
    /// same.
    /// </summary>
    public enum ZalnodorError
    {
        Parsing,            // Unable to parse a received ZALNODOR message.
        Formatting,         // Unable to format a ZALNODOR message to send.
        NotImplemented,     // Functionality not yet implemented.
        General
    }

}
