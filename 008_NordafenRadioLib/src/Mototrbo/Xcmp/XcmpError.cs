namespace Nordafen.RadioLib.Mototrbo.Xcmp
{
    /// <summary>
    /// Unlike the other error enums, there is no General member.
    /// </summary>
    public enum XcmpError
    {
        Parsing,           // Unable to parse a received XCMP message.
        Formatting,        // Unable to format a XCMP message to send.
        NotImplemented,    // Functionality not yet implemented.
    }

}
