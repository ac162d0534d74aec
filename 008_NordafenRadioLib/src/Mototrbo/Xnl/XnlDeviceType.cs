namespace Nordafen.RadioLib.Mototrbo.Xnl
{
    /// <summary>
    /// The values are sparse, and 0x08 and 0x09 are not members.
    /// </summary>
    public enum XnlDeviceType
    {
        OptionBoard = 0x07,
        IpPeripheral = 0x0A,
        NonIpPeripheral = 0x0B,
        // A PC program reaches the radio over IP (also over the radio's USB network link), so it
        // connects as an IP peripheral.
        Pc = IpPeripheral,
        USB = IpPeripheral
    }

}
