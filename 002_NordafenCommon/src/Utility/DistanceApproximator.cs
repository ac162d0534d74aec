using System;

namespace Nordafen.Common.Utility
{
    public class DistanceApproximator
    {
        public double LatDegreesToMeters { get; private set; }
        public double LonDegreesToMeters { get; private set; }

        public double DegreesToRecalculateConversions { get; set; }
        
        /// <summary>
        /// Lazy-calculate the "actual" distance if the approximated distance is at least this.
        /// This means points that are "far" away in an approximated view will have a "true" distance calculated,
        /// while points "near" will have an "approximated" distance calculated (avoiding sin and cos and arc and acos).
        /// </summary>
        public double? HaversineThresholdMeters
        {
            get { return _haversineThresholdMeters; }
            set
            {
                _haversineThresholdMeters = value;
                _haversineThresholdSquared = value.HasValue ? value.Value * value.Value : double.MaxValue;
            }
        }

        private double _latCenter;
        private double _haversineThresholdSquared;
        private double? _haversineThresholdMeters;

        public DistanceApproximator(double latCenter = 0)
        {
            DegreesToRecalculateConversions = 1;
            HaversineThresholdMeters = 100 * 1000;
            CalculateConversions(latCenter);
        }

        public double GetDistance(double lat1, double lon1, double lat2, double lon2)
        {
            // Never true through the setter, since a square is never negative, so this branch is
            // not reached.
            if (_haversineThresholdSquared < 0)
                return HaversineDistance(lat1, lon1, lat2, lon2);

            // Scale factors are recomputed only when lat1 moves at least
            // DegreesToRecalculateConversions from the last centre, 1 degree by default.
            if (Math.Abs(lat1 - _latCenter) >= DegreesToRecalculateConversions)
                CalculateConversions(lat1);

            //Pythagoras approximation
            double latDelta = Math.Abs(lat2 - lat1) * LatDegreesToMeters;
            // At 60 degrees latitude the factor is about 55566 m per degree, half its equator
            // value.
            double lonDelta = Math.Abs(lon2 - lon1) * LonDegreesToMeters;
            double a2 = latDelta * latDelta + lonDelta * lonDelta;

            //if the points are "far"
            if (a2 >= _haversineThresholdSquared)
                return HaversineDistance(lat1, lon1, lat2, lon2);

            //simple sqrt
            return Math.Sqrt(a2);
        }

        private static double HaversineDistance(double lat1, double lon1, double lat2, double lon2)
        {
            double sinLat1 = Math.Sin(ToRadians(lat1));
            double sinLat2 = Math.Sin(ToRadians(lat2));
            double cosLat1 = Math.Cos(ToRadians(lat1));
            double cosLat2 = Math.Cos(ToRadians(lat2));
            double cosDeltaLon = Math.Cos(ToRadians(lon1) - ToRadians(lon2));
            double cosAngle = sinLat1 * sinLat2 + cosLat1 * cosLat2 * cosDeltaLon;
            // Rounding can push cosAngle slightly above 1, and Acos then returns NaN for identical
            // points.
            double angle = Math.Acos(cosAngle);
            return angle * 6371e3;
        }

        private static double ToRadians(double value)
        {
            return value * (Math.PI / 180.0);
        }

        private void CalculateConversions(double latCenter)
        {
            _latCenter = latCenter;

            //using Pythagoras for distance
            //see http://en.wikipedia.org/wiki/Geographic_coordinate_system

            double p = ToRadians(latCenter);

            // Metres per degree of latitude: about 110574 at the equator and 111694 at the poles.
            LatDegreesToMeters = 111132.954 - 559.822 * Math.Cos(2 * p) + 1.175 * Math.Cos(4 * p);
            LonDegreesToMeters = 111132.954 * Math.Cos(p);
        }
    }
}
