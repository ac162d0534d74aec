namespace Nordafen.RadioLib.Zalnodor
{

    /// <summary>
    /// No member is 0, so default(ZalnodorProtocol) is not a defined protocol. Check Enum.IsDefined
    /// before use.
    /// </summary>
    public enum ZalnodorProtocol
    {
        Nexedge = 0x01,
        FleetSync = 0x02
    }

}
