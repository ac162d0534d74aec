using System;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.SpriteLib.Protocol
{
    /// <summary>
    /// One location report as carried by IMMEDIATE_RESPONSE, AUTONOMOUS_REPORT and
    /// LOG_RETRIEVAL_REPORT.
    ///
    /// Wire layout (all integers big-endian, encodings of Nordafen.Common.ParseFormat):
    ///   uintvar     length      number of bytes that follow this field
    ///   uintvar     log id      log sequence id of the entry (0 when not logged)
    ///   uintvar     event       SpriteEvt code of the triggering event (never 64, which marks
    ///                           a form report in the same position)
    ///   bitmaskvar  report form LocationReportMask bits of the field groups present
    /// then the fields of every group present, in ReportField order:
    ///   CNF  U8          GPS confidence level            (ConfLevel)
    ///   LAT  U32         latitude, SpriteConversions      (Latlon)
    ///   LON  U32         longitude, SpriteConversions     (Latlon)
    ///   HAC  ufloatvar   horizontal accuracy, metres      (Accuracy)
    ///   ALT  sintvar     altitude, metres                 (Altitude)
    ///   VAC  ufloatvar   vertical accuracy, metres        (FullAccuracy)
    ///   HSP  ufloatvar   horizontal speed, km/h           (Speed)
    ///   VSP  sfloatvar   vertical speed, km/h             (VerticalSpeed)
    ///   BEA  uintvar     bearing, degrees                 (Bearing)
    ///   FTM  datetime    GPS fix time                     (Time)
    ///   ODU  uintvar     odometer, metres                 (Odometer)
    ///   OD2  U16         wrapping odometer, metres        (WrappingOdometer)
    ///   RTM  uintvar     run time, seconds                (RunWaitTimes)
    ///   ITM  uintvar     idle time, seconds               (RunWaitTimes)
    ///   RSS  sintvar     radio RSSI, dBm                  (RssiRadio)
    ///   VCU  U16         VIO current state                (VioStatus)
    ///   VCH  U16         VIO changed bits                 (VioStatus)
    ///   ETM  datetime    event time                       (EventTime)
    ///   ASP  ufloatvar   average speed, km/h              (AverageSpeed)
    ///   WAY  uintvar     waypoint id                      (WaypointId)
    ///   FirmwareVersion  U8 count + ASCII "a.b.c"         (FirmwareVersion)
    /// CFV and CFU have no report form bit and are never present. Bytes left before the end given
    /// by the length are skipped.
    /// </summary>
    public class LocationReport
    {
        private const double KM_PER_MILE = 1.609344;

        private uint _logSeqId;
        private SpriteEvt _event;
        private uint _reportForm;

        private byte _confidence;
        private uint _latitude, _longitude;
        private double _horAccuracy, _vertAccuracy, _horSpeed, _vertSpeed, _averageSpeed;
        private int _altitude, _rssi;
        private uint _bearing, _odometer, _runTime, _idleTime, _waypointId;
        private ushort _wrappingOdometer, _vioCurrent, _vioChanged;
        private DateTime _fixTime, _eventTime;
        private string _firmwareVersion;

        public LocationReportContext Context { get; set; }

        public uint LogSeqId { get { return _logSeqId; } }

        public string FirmwareVersion { get { return _firmwareVersion; } }

        private LocationReport()
        {
        }

        /// <summary>
        /// Report form bit that carries a field.
        /// </summary>
        private static LocationReportMask MaskOf(ReportField field)
        {
            switch (field)
            {
                case ReportField.CNF: return LocationReportMask.ConfLevel;
                case ReportField.LAT:
                case ReportField.LON: return LocationReportMask.Latlon;
                case ReportField.HAC: return LocationReportMask.Accuracy;
                case ReportField.ALT: return LocationReportMask.Altitude;
                case ReportField.VAC: return LocationReportMask.FullAccuracy;
                case ReportField.HSP: return LocationReportMask.Speed;
                case ReportField.VSP: return LocationReportMask.VerticalSpeed;
                case ReportField.BEA: return LocationReportMask.Bearing;
                case ReportField.FTM: return LocationReportMask.Time;
                case ReportField.ODU: return LocationReportMask.Odometer;
                case ReportField.OD2: return LocationReportMask.WrappingOdometer;
                case ReportField.RTM:
                case ReportField.ITM: return LocationReportMask.RunWaitTimes;
                case ReportField.RSS: return LocationReportMask.RssiRadio;
                case ReportField.VCU:
                case ReportField.VCH: return LocationReportMask.VioStatus;
                case ReportField.ETM: return LocationReportMask.EventTime;
                case ReportField.ASP: return LocationReportMask.AverageSpeed;
                case ReportField.WAY: return LocationReportMask.WaypointId;
                case ReportField.FirmwareVersion: return LocationReportMask.FirmwareVersion;
                default: return 0;
            }
        }

        public bool Has(ReportField field)
        {
            return (_reportForm & (uint)MaskOf(field)) != 0;
        }

        /// <summary>
        /// Reads one report at ix (its length field). Returns null if it does not parse; ix then
        /// stays where it was.
        /// </summary>
        public static LocationReport Parse(byte[] buf, uint max_len, ref uint ix)
        {
            uint i = ix;
            uint length = 0;

            if (!SpriteParse.uintvar(ref length, buf, max_len, ref i) || (ulong)i + length > max_len)
            {
                return null;
            }

            uint end = i + length;
            var lr = new LocationReport();
            uint eventCode = 0;

            if (!SpriteParse.uintvar(ref lr._logSeqId, buf, end, ref i)
                || !SpriteParse.uintvar(ref eventCode, buf, end, ref i)
                || !SpriteParse.bitmaskvar(ref lr._reportForm, buf, end, ref i)
                || !lr.ParseFields(buf, end, ref i))
            {
                return null;
            }

            lr._event = new SpriteEvt(eventCode);
            ix = end;
            return lr;
        }

        private bool ParseFields(byte[] buf, uint end, ref uint i)
        {
            byte count = 0;

            if (Has(ReportField.CNF) && !SpriteParse.U8(ref _confidence, buf, end, ref i)) return false;
            if (Has(ReportField.LAT) && !(SpriteParse.U32(ref _latitude, buf, end, ref i) && SpriteParse.U32(ref _longitude, buf, end, ref i))) return false;
            if (Has(ReportField.HAC) && !SpriteParse.ufloatvar(ref _horAccuracy, buf, end, ref i)) return false;
            if (Has(ReportField.ALT) && !SpriteParse.sintvar(ref _altitude, buf, end, ref i)) return false;
            if (Has(ReportField.VAC) && !SpriteParse.ufloatvar(ref _vertAccuracy, buf, end, ref i)) return false;
            if (Has(ReportField.HSP) && !SpriteParse.ufloatvar(ref _horSpeed, buf, end, ref i)) return false;
            if (Has(ReportField.VSP) && !SpriteParse.sfloatvar(ref _vertSpeed, buf, end, ref i)) return false;
            if (Has(ReportField.BEA) && !SpriteParse.uintvar(ref _bearing, buf, end, ref i)) return false;
            if (Has(ReportField.FTM) && !SpriteParse.datetime(out _fixTime, buf, end, ref i)) return false;
            if (Has(ReportField.ODU) && !SpriteParse.uintvar(ref _odometer, buf, end, ref i)) return false;
            if (Has(ReportField.OD2) && !SpriteParse.U16(ref _wrappingOdometer, buf, end, ref i)) return false;
            if (Has(ReportField.RTM) && !(SpriteParse.uintvar(ref _runTime, buf, end, ref i) && SpriteParse.uintvar(ref _idleTime, buf, end, ref i))) return false;
            if (Has(ReportField.RSS) && !SpriteParse.sintvar(ref _rssi, buf, end, ref i)) return false;
            if (Has(ReportField.VCU) && !(SpriteParse.U16(ref _vioCurrent, buf, end, ref i) && SpriteParse.U16(ref _vioChanged, buf, end, ref i))) return false;
            if (Has(ReportField.ETM) && !SpriteParse.datetime(out _eventTime, buf, end, ref i)) return false;
            if (Has(ReportField.ASP) && !SpriteParse.ufloatvar(ref _averageSpeed, buf, end, ref i)) return false;
            if (Has(ReportField.WAY) && !SpriteParse.uintvar(ref _waypointId, buf, end, ref i)) return false;
            if (Has(ReportField.FirmwareVersion) && !(SpriteParse.U8(ref count, buf, end, ref i) && SpriteParse.opaqueN(ref _firmwareVersion, count, buf, end, ref i))) return false;
            return true;
        }

        private string Show(ReportField field, Func<string> text)
        {
            return Has(field) ? text() : "";
        }

        public string LogSeqIdString { get { return _logSeqId.ToString(); } }
        public string EventString { get { return _event.Name; } }
        public string FixTimeSortableString { get { return Show(ReportField.FTM, () => _fixTime.ToStringSortable()); } }
        public string EventTimeSortableString { get { return Show(ReportField.ETM, () => _eventTime.ToStringSortable()); } }
        public string LatitudeString { get { return Show(ReportField.LAT, () => SpriteConversions.Lat_Spr_2_Dbl(_latitude).ToString("F6")); } }
        public string LongitudeString { get { return Show(ReportField.LON, () => SpriteConversions.Lon_Spr_2_Dbl(_longitude).ToString("F6")); } }
        public string HorSpeedKmString { get { return Show(ReportField.HSP, () => _horSpeed.ToString("F1")); } }
        public string HorSpeedMilesString { get { return Show(ReportField.HSP, () => (_horSpeed / KM_PER_MILE).ToString("F1")); } }
        public string VertSpeedKmString { get { return Show(ReportField.VSP, () => _vertSpeed.ToString("F1")); } }
        public string VertSpeedMilesString { get { return Show(ReportField.VSP, () => (_vertSpeed / KM_PER_MILE).ToString("F1")); } }
        public string AverageSpeedKmString { get { return Show(ReportField.ASP, () => _averageSpeed.ToString("F1")); } }
        public string AverageSpeedMilesString { get { return Show(ReportField.ASP, () => (_averageSpeed / KM_PER_MILE).ToString("F1")); } }
        public string OdometerKmString { get { return Show(ReportField.ODU, () => (_odometer / 1000.0).ToString("F3")); } }
        public string OdometerMilesString { get { return Show(ReportField.ODU, () => (_odometer / 1000.0 / KM_PER_MILE).ToString("F3")); } }
        public string BearingString { get { return Show(ReportField.BEA, () => _bearing.ToString()); } }
        public string AltitudeString { get { return Show(ReportField.ALT, () => _altitude.ToString()); } }
        public string IdleTimeString { get { return Show(ReportField.ITM, () => TimeSpan.FromSeconds(_idleTime).ToString()); } }
        public string RunTimeString { get { return Show(ReportField.RTM, () => TimeSpan.FromSeconds(_runTime).ToString()); } }
        public string VioCurrentString { get { return Show(ReportField.VCU, () => string.Format("0x{0:X4}", _vioCurrent)); } }
        public string VioChangedString { get { return Show(ReportField.VCH, () => string.Format("0x{0:X4}", _vioChanged)); } }
        public string RssiString { get { return Show(ReportField.RSS, () => _rssi.ToString()); } }
        public string WaypointIdString { get { return Show(ReportField.WAY, () => _waypointId.ToString()); } }
        public string ConfidenceString { get { return Show(ReportField.CNF, () => _confidence.ToString()); } }
        public string HorAccuracyString { get { return Show(ReportField.HAC, () => _horAccuracy.ToString("F1")); } }
        public string VertAccuracyString { get { return Show(ReportField.VAC, () => _vertAccuracy.ToString("F1")); } }
        public string FirmwareString { get { return Show(ReportField.FirmwareVersion, () => _firmwareVersion); } }
    }
}
