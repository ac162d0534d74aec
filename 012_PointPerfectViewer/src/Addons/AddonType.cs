namespace PointPerfectViewer.Addons
{
    /// <summary>
    /// Types of addons.
    /// </summary>
    public enum AddonType { Imu, Gnss, Nmea, SigInf, RtkGnss, BasicGnss, Debug };
}
