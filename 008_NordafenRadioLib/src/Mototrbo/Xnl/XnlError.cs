namespace Nordafen.RadioLib.Mototrbo.Xnl
{
    /// <summary>
    /// Implicit values start at 0, and there is no General member.
    /// </summary>
    public enum XnlError
    {
        Parsing,            // Unable to parse a received XNL message.
        Formatting,         // Unable to format a XNL message to send.
        NotImplemented,     // Functionality not yet implemented.
    }

}
