/*
 * Holds fixed port numbers for XNL, DHCP and the radio, _OB and _NONIP variants of the LRRP, text,
 * telemetry and raw data channels.
 */
namespace Nordafen.RadioLib.Mototrbo
{
    public static class MototrboPorts
    {
        /// <summary>
        /// As consts these values are compiled into callers, so changing one requires rebuilding
        /// dependent assemblies.
        /// </summary>
        public const int
            XNL = 8002,
            LRRP_RADIO = 4001,
            TEXT_RADIO = 4007,
            TELEMETRY_RADIO = 4008,
            ARS_RADIO = 4005,
            LRRP_OB = 4063,
            TEXT_OB = 4061,
            TELEMETRY_OB = 4062,
            RAW_OB = 4004,
            LRRP_NONIP = 4068,
            TEXT_NONIP = 4066,
            TELEMETRY_NONIP = 4067,
            RAW_NONIP = 4069,
            DHCP_SERVER = 67,
            DHCP_CLIENT = 68;
    }

}
