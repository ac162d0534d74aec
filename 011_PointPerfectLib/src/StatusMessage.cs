/*
 * Status snapshot types: StatusMessage bundles GNSS signal data, optional RTK status and a list of
 * status items. Freshness checks compare stored timestamps with DateTime.Now against fixed
 * windows. The windows are 5 seconds for a fix, 10 seconds for corrections and 30 seconds for a
 * rover's link to its base. Timestamps that pass through ToLocalTime may be stored as either UTC
 * or local time.
 */
using System;
using System.Collections.Generic;

namespace PointPerfectLib
{
    public class StatusMessage
    {
        public GPSSignalStatus GPSSignal { get; set; } = new GPSSignalStatus();
        /// <summary>
        /// Unlike the other two members it has no initializer, so it is null until assigned.
        /// </summary>
        public RtkSignalStatus RtkStatus { get; set; }
        public List<StatusItemData> StatusItems { get; set; } = new List<StatusItemData>();
    }

    public class GPSSignalStatus
    {
        static public TimeSpan FixTimeout { get; } = TimeSpan.FromSeconds(5);
        static public TimeSpan CorrectionsTimeout { get; } = TimeSpan.FromSeconds(10);

        // From GGA
        public string Quality { get; set; }

        // From PVT. May not be valid/present on gateway devices.
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public DateTime? Time { get; set; }

        // Last fix time when fix was valid. May be present even when no new fix is available.
        public DateTime? LastGnssFixTime { get; set; }

        public double? TwoDimensionAccuracyEstimate { get; set; }
        public double? ThreeDimensionAccuracyEstimate { get; set; }

        // Last time PointPerfect corrections were successfully applied
        public DateTime? CorrectionsLastUsed { get; set; }

        /// <summary>
        /// Requires latitude, longitude, time and a non-null Quality; if any one is missing,
        /// ValidFixRecent returns false.
        /// </summary>
        public bool IsValidStatus
        {
            get
            {
                return (Latitude.HasValue && Longitude.HasValue && Time.HasValue && Quality != null);
            }
        }

        /// <summary>
        /// True only when the status is valid and the last fix is under 5 seconds old; a fix
        /// exactly 5 seconds old already counts as stale. LastGnssFixTime is compared without
        /// ToLocalTime, so it is read as local time.
        /// </summary>
        public bool ValidFixRecent()
        {
            if (IsValidStatus && LastGnssFixTime.HasValue)
            {
                return DateTime.Now - LastGnssFixTime.Value < FixTimeout;
            }
            return false;
        }

        /// <summary>
        /// Converts the stored time to local time before subtracting, so a UTC timestamp also
        /// works. Corrections used 9 seconds ago give true, and 10 seconds ago give false.
        /// </summary>
        public bool CorrectionsRecent()
        {
            if (CorrectionsLastUsed.HasValue)
            {
                return DateTime.Now - CorrectionsLastUsed.Value.ToLocalTime() < CorrectionsTimeout;
            }
            return false;
        }
    }

    public class RtkSignalStatus
    {
        public BaseSignalStatus BaseRTKStatus {get; set;}
        public RoverSignalStatus RoverRTKStatus {get; set;}

        private static TimeSpan CorrectionsTimeout { get; } = TimeSpan.FromSeconds(10);

        /// <summary>
        /// RoverSignalStatus.ReceivingCorrections uses this shared 10-second check; a null
        /// timestamp gives false.
        /// </summary>
        public static bool CorrectionsRecent(DateTime? lastCorrections)
        {
            if (lastCorrections.HasValue)
            {
                return DateTime.Now - lastCorrections.Value.ToLocalTime() < CorrectionsTimeout;
            }
            return false;
        }
    }

    public class BaseSignalStatus
    {
        // From NAV-SURVEYIN
        public BaseTimeMode? TimeMode { get; set; }
        public double? ThreeDimensionMeanStandardDeviation { get; set; }
        public double? ThreeDimensionAccuracy { get; set; }
        public bool? Active { get; set; }
        public bool? Valid { get; set; }

        // Compared to duration limit
        public int? ObservationTime { get; set; }

        // Compared to min observations
        public int? PositionsUsed { get; set; }

        // Mean position solution (ECEF)
        public double? MeanEcefX { get; set; }
        public double? MeanEcefY { get; set; }
        public double? MeanEcefZ { get; set; }

        // From NAV-STATUS
        public double? EcefX { get; set; }
        public double? EcefY { get; set; }
        public double? EcefZ { get; set; }

        public bool TimeoutFlag { get; set; }
        /// <summary>
        /// Starts at 0 rather than null, unlike the other nullable members.
        /// </summary>
        public int? ConnectedRoversCount { get; set; } = 0;
    }

    public class RoverSignalStatus
    {
        static private TimeSpan ConnectionStatusTimeout { get; } = TimeSpan.FromSeconds(30);

        // From NAV-RELPOSNED packet
        public double? RelativeLength { get; set; }
        public double? RelativeNorth { get; set; }
        public double? RelativeEast { get; set; }
        public double? RelativeDown { get; set; }
        public double? RelativeHeading { get; set; }

        // From NAV-PVT packet
        public bool? ReceivingCorrections { get => RtkSignalStatus.CorrectionsRecent(CorrectionsLastReceived); }
        /// <summary>
        /// ReceivingCorrections above is recomputed from this value on each read and is never null
        /// despite its nullable type.
        /// </summary>
        public DateTime? CorrectionsLastReceived { get; set; }
        public bool? IsRtkFixed { get; set; }
        public DateTime? LastPingReceivedFromBase {get;set;}

        /// <summary>
        /// True while the last ping from the base is under 30 seconds old after conversion to local
        /// time; if no ping has been recorded, it returns false.
        /// </summary>
        public bool IsConnectedToBase()
        {
            if (LastPingReceivedFromBase.HasValue)
            {
                return DateTime.Now - LastPingReceivedFromBase.Value.ToLocalTime() < ConnectionStatusTimeout;
            }
            return false;
        }
    }
}
