/*
 * Sums the distance travelled along a stream of GPS fixes, measuring each step from the last
 * accepted fix. A fix is accepted only when its time is later than that fix and it lies at least
 * DeltaMinimum metres away, so jitter below the threshold is never added.
 */
using System;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// Add consecutive GPS fixes to accumulate the distance travelled over an entire track.
    /// Includes DeltaMinimum parameter for Garmin GPS location update throttling bug.
    /// </summary>
    public class DistanceAccumulator
    {
        public double DeltaMinimum { get; set; }
        public double Distance { get; private set; }

        private double _originLat;
        private double _originLon;
        private DateTime _originFixTime;
        private DistanceApproximator _distanceCalc = new DistanceApproximator();
        private bool _originValid = false;

        public DistanceAccumulator()
        {
            DeltaMinimum = 50;
            Distance = 0;
        }

        /// <summary>
        /// The first call only sets the origin. Short moves leave the origin unchanged, so they add
        /// up over later fixes. With the default of 50, fixes at 30 m and then 60 m along a
        /// straight line from the origin add nothing and then 60.
        /// </summary>
        public void Add(double latitude, double longitude, DateTime fixTime)
        {
            if (!_originValid)
            {
                _originLat = latitude;
                _originLon = longitude;
                _originFixTime = fixTime;
                _originValid = true;
            }
            else if (fixTime > _originFixTime)
            {
                double dist = _distanceCalc.GetDistance(_originLat, _originLon, latitude, longitude);

                if (dist >= DeltaMinimum)
                {
                    Distance += dist;
                    _originLat = latitude;
                    _originLon = longitude;
                    _originFixTime = fixTime;
                }
            }
        }
    }
}
