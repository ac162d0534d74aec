/*
 * Describes one device as built by Configuration.GetDeviceFromConfig, deriving a display Name and
 * a text Prefix from its two RTK flags.
 */
namespace PointPerfectLib
{
    public class DeviceConfig
    {
        public const int PrimaryID = 1;
        public int ID { get; set; }
        /// <summary>
        /// IsRtkBase wins: if both flags are set the name is "Base", and with neither set it is
        /// "Antenna".
        /// </summary>
        public string Name
        {
            get
            {
                if(IsRtkBase)
                {
                    return "Base";
                }
                else
                {
                    return IsRtkRover ? "Rover" : "Antenna";
                }
            }
        }

        /// <summary>
        /// Each non-empty value ends with a space so it can go in front of other text; a device
        /// with neither RTK flag gets an empty string.
        /// </summary>
        public string Prefix
        {
            get
            {
                if (IsRtkBase)
                {
                    return "Base ";
                }
                else
                {
                    return IsRtkRover ? "Rover " : "";
                }
            }
        }

        public bool IsRtkBase { get; set; }
        public bool IsRtkRover { get; set; }

        public int ComPort { get; set; }

        public int Baudrate { get; set; }
    }
}
