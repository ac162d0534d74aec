/*
 * Builds CFG-VALSET messages for the RAM layer that switch UART1 output protocols, writing 1 for
 * enabled and 0 for disabled. EnableUart1Output sets UBX and NMEA together, while
 * EnableUart1NmeaOutput sets NMEA alone.
 */
using Nordafen.Ublox.Protocol.Messages;

namespace Nordafen.Ublox.Configuration
{
    public static class ConfigMessages
    {
        public static UbxCfgValSet EnableUart1Output(bool enabled)
        {
            var set = new UbxCfgValSet(UbxCfgLayerFlags.RAM);
            set.Add(ConfigKey.Uart1OutputUbx, (ulong)(enabled ? 1 : 0));
            set.Add(ConfigKey.Uart1OutputNmea, (ulong)(enabled ? 1 : 0));
            return set;
        }

        public static UbxCfgValSet EnableUart1NmeaOutput(bool enabled)
        {
            var set = new UbxCfgValSet(UbxCfgLayerFlags.RAM);
            set.Add(ConfigKey.Uart1OutputNmea, (ulong)(enabled ? 1 : 0));
            return set;
        }
    }
}
