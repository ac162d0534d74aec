/*
 * Bits of the location report form, one per group of report fields; a report carries a group's
 * fields only when its bit is set, and LocationReport reads the groups in its own field order, not
 * in bit order.
 */
using System;

/*
 * Location report form: one bit per group of report fields
 ***********************/
namespace Nordafen.SpriteLib.Protocol
{
    // bitmaskvar
    [Flags]
    public enum LocationReportMask : uint
    {
        Latlon = 1u << 0,
        Time = 1u << 1,
        Speed = 1u << 2,
        Bearing = 1u << 3,
        Altitude = 1u << 4,
        ConfLevel = 1u << 5,
        Accuracy = 1u << 6,
        FullAccuracy = 1u << 7,
        VerticalSpeed = 1u << 8,
        Odometer = 1u << 9,
        WrappingOdometer = 1u << 10,
        RunWaitTimes = 1u << 11,
        VioStatus = 1u << 12,
        EventTime = 1u << 13,
        AverageSpeed = 1u << 14,
        WaypointId = 1u << 15,
        FirmwareVersion = 1u << 16,
        RssiRadio = 1u << 17
    }
}
