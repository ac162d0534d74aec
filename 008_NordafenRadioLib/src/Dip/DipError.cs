namespace Nordafen.RadioLib.Dip
{

    /// <summary>
    /// Members have implicit values starting at 0. Inserting or reordering members changes any
    /// value already stored or compared as a number.
    /// </summary>
    public enum DipError
    {
        Parsing,           // Unable to parse a received DIP message.
        Formatting,        // Unable to format a DIP message to send.
        NotImplemented,    // Functionality not yet implemented.
        General            // General purpose error.
    }

}
