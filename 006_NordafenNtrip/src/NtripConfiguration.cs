/*
 * Connection settings NtripClient reads for each connection: caster host, port, credentials and
 * mount point.
 */
namespace Nordafen.Ntrip
{
    public class NtripConfiguration
    {
        public string Hostname { get; set; } = "na.l1l2.skylark.swiftnav.com";
        public int Port { get; set; } = 2101;
        public string Username { get; set; } = "";
        public string Password { get; set; } = "";
        public string MountPoint { get; set; } = "MSM5";
    }
}
