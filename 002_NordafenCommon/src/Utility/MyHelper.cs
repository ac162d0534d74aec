/*
 * Two polled timing aids with no threads of their own. TTimer keeps a deadline, FireTime. Callers
 * test it with HasFired, which consumes the firing by disabling the timer, or with HasFiredPeek,
 * which does not. _lastLength remembers the most recent Start length for Reset and
 * CompletionAmount. Ticker records named timestamps in a capped list and renders them with the
 * milliseconds between neighbours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace Nordafen.Common.Utility
{ 
    public class TTimer
    {
        public TimeSpan DefaultLength { get; set; }
 
        public bool IsEnabled { get; private set; }
        public DateTime FireTime { get; private set; }
        /// <summary>
        /// The length passed to the latest Start, or the default before any Start. Reset reuses it
        /// and CompletionAmount divides by it.
        /// </summary>
        TimeSpan _lastLength;
        public TimeSpan TimeRemaining
        {
            get
            {
                DateTime now = DateTime.Now;
                if (IsEnabled && FireTime > now)
                    return FireTime - now;

                return TimeSpan.Zero;
            }
        }
        public double CompletionAmount
        {
            get
            {
                if (!IsEnabled)
                    return 0;
                if (_lastLength == TimeSpan.Zero)
                    return 1;
                // The fraction of _lastLength already elapsed, passed through Clamp with bounds 0
                // and 1. A 10 s run with 4 s left gives 1 - 4000/10000 = 0.6.
                return (1 - (FireTime - DateTime.Now).TotalMilliseconds / _lastLength.TotalMilliseconds).Clamp(0d, 1d);
            }
        }

        public TTimer(int defaultLengthMillis, bool start=false)
            : this(new TimeSpan(0, 0, 0, 0, defaultLengthMillis), start)
        { }
        public TTimer(TimeSpan defaultLength, bool start=false)
        {
            IsEnabled = false;
            DefaultLength = defaultLength;
            _lastLength = defaultLength;
            if (start)
                Start();
        }

        public void Reset()
        {
            FireTime = DateTime.Now.Add(_lastLength);
            IsEnabled = true;
        }
        public void Start()
        {
            Start(DefaultLength);
        }
        public void Start(int lengthMillis)
        {
            Start(new TimeSpan(0, 0, 0, 0, lengthMillis));
        }
        public void Start(TimeSpan length)
        {
            FireTime = DateTime.Now.Add(length);
            _lastLength = length;
            IsEnabled = true;
        }
        public void SpeedUp(int lengthMillis)
        {
            SpeedUp(new TimeSpan(0, 0, 0, 0, lengthMillis));
        }
        public void SpeedUp(TimeSpan length)
        {
            // Moves the deadline earlier without changing _lastLength, so CompletionAmount jumps
            // ahead by the same share.
            FireTime -= length;
        }

        public void Stop()
        {
            IsEnabled = false;
        }

        public TTimer ForceFire()
        {
            FireTime = DateTime.Now;
            IsEnabled = true;
            return this;
        }
        public bool HasFired(bool restartIfFired = false)
        {
            if (IsEnabled && DateTime.Now >= FireTime)
            {
                // Disabling here makes each deadline report true once. The optional restart uses
                // DefaultLength, not the last Start length.
                IsEnabled = false;
                if (restartIfFired)
                    Start();
                return true;
            }
            return false;
        }
        public bool HasFiredPeek()
        {
            return IsEnabled && DateTime.Now >= FireTime;
        }
    }

    public class Ticker
    {
        public int MaxTicks
        {
            get { return _maxTicks; }
            set
            {
                if (value < 1)
                    return;

                // Changing the cap discards all recorded ticks, including the initial "Start" one.
                // Values below 1 are ignored.
                _ticks.Clear();
                _maxTicks = value;
            }
        }

        List<Tick> _ticks = new List<Tick>();
        int _maxTicks = 100;

        public Ticker() 
        { 
            Add("Start"); 
        }

        public void Add(string name)
        {
            _ticks.Add(new Tick { Time = DateTime.Now, Name = name });
            // Keeps at most MaxTicks entries by dropping the oldest.
            if (_ticks.Count > MaxTicks)
                _ticks.RemoveAt(0);
        }

        public string Dump
        {
            get
            {
                List<string> list = new List<string>();
                for (int i = 0; i < _ticks.Count; i++)
                {
                    // Columns are the 1-based index, the name, whole milliseconds since the
                    // previous tick (blank for the first), and the time of day.
                    list.Add(string.Format("[{0}] {1,-35} {2,-5}      {3,10}",
                                            i + 1,
                                            _ticks[i].Name,
                                            i > 0 ? (_ticks[i].Time - _ticks[i - 1].Time).TotalMilliseconds.ToString("F0") : "",
                                            _ticks[i].Time.ToString("HH:mm:ss.fff")
                                            ));
                }

                return string.Join("\r\n", list.ToArray());
            }
        }

        class Tick
        {
            public DateTime Time { get; set; }
            public string Name { get; set; }
        }
    }
}
