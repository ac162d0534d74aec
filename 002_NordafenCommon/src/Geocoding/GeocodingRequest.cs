using System;

namespace Nordafen.Common.Geocoding
{
    /// <summary>
    /// A reverse-geocoding request made through the geocoder.
    /// Creation of a request object will either produce a result or queue a request.
    /// Listen to the NotifyComplete event of the request to see when results arrive, or make a callback.
    /// Completion and error information exists either way.
    /// </summary>
    public class GeocodingRequest
    {
        public event EventHandler NotifyComplete;

        /// <summary>
        /// A unique identifier, also used for logging.
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// Quantity.
        /// </summary>
        public double Latitude { get; private set; }

        /// <summary>
        /// Quantity.
        /// </summary>
        public double Longitude { get; private set; }

        /// <summary>
        /// Started wildly chasing down the starved goat yet?
        /// </summary>
        public bool Started { get; private set; }

        /// <summary>
        /// Finally caught that damn goat?
        /// </summary>
        public bool Completed { get; private set; }

        /// <summary>
        /// Final product.
        /// </summary>
        public StreetAddress StreetAddress { get; private set; }

        /// <summary>
        /// Result came from the cache.
        /// </summary>
        public bool Cached { get; private set; }

        /// <summary>
        /// Request object was created (and the request may be queued).
        /// </summary>
        public DateTime CreatedTime { get; private set; }

        /// <summary>
        /// Request was actually started.
        /// </summary>
        public DateTime StartedTime { get; private set; }

        /// <summary>
        /// The request completed.
        /// </summary>
        public DateTime CompletedTime { get; private set; }

        /// <summary>
        /// How long after the request was made did it go out?
        /// </summary>
        public TimeSpan StartDelayedTimespan { get { return StartedTime - CreatedTime; } }

        /// <summary>
        /// How long did we spend awake?
        /// </summary>
        public TimeSpan ProcessTimespan { get { return CompletedTime - StartedTime; } }

        /// <summary>
        /// Total lifetime.
        /// </summary>
        public TimeSpan TotalTimespan { get { return CompletedTime - CreatedTime; } }

        /// <summary>
        /// Error information (could be empty).
        /// </summary>
        public GeocodingException Exception { get; private set; }

        /// <summary>
        /// Shortcut to public Exception.
        /// </summary>
        public GeocodingError Error { get { return Exception == null ? GeocodingError.None : Exception.Error; } }

        /// <summary>
        /// Completed without an error.
        /// </summary>
        public bool Successful { get { return Completed && Error == GeocodingError.None; } }

        /// <summary>
        /// Keep it in the cache longer than the superhero it's about to become.
        /// </summary>
        public bool KeepInCache
        {
            // Incomplete requests are kept so later lookups join them; only successes and empty
            // results stay cached, while transport, quota and auth failures are purged so they get
            // retried.
            get
            {
                if (!Completed)
                    return true;
                switch (Error)
                {
                    case GeocodingError.None:
                    case GeocodingError.NoResults:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Serialized return value.
        /// </summary>
        public string ResultString
        {
            get
            {
                // Successful means completed with no error, so NoResults from Complete() falls to
                // the error branch.
                if (this.Successful)
                    return this.StreetAddress.Serialize();
                else if (Exception != null)
                    return string.Format("{0}: {1}", Error, Exception.Message);
                else
                    return "Incomplete";
            }
        }

        /// <summary>
        /// Sets up a new request.
        /// </summary>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        public GeocodingRequest(int id, double latitude, double longitude)
        {
            ID = id;
            Latitude = latitude;
            Longitude = longitude;
            StreetAddress = new StreetAddress();
            CreatedTime = DateTime.Now;
            // Start and completion times default to creation so the timespans read zero rather
            // than negative before those stages occur.
            StartedTime = DateTime.Now;
            CompletedTime = DateTime.Now;
            Completed = false;
            Cached = false;
        }

        /// <summary>
        /// Makes a completed copy of a cached inquiry.
        /// </summary>
        /// <param name="inquiry"></param>
        internal GeocodingRequest(int id, GeocodingInquiry inquiry)
        {
            ID = id;
            Latitude = inquiry.LatitudeDouble;
            Longitude = inquiry.LongitudeDouble;
            // The cached inquiry's address object is shared, not copied, so mutating it affects
            // every request built from that cache entry.
            StreetAddress = inquiry.Address;
            CreatedTime = DateTime.Now;
            StartedTime = DateTime.Now;
            CompletedTime = DateTime.Now;
            Exception = inquiry.Exception;
            Completed = true;
            Cached = true;
        }

        /// <summary>
        /// Marks start time.
        /// </summary>
        public void Start()
        {
            // for logging: external requestion parameters are already set
            Started = true;
            StartedTime = DateTime.Now;
        }

        /// <summary>
        /// Marks completion and end time.
        /// </summary>
        /// <param name="exception">null if none</param>
        public void Complete(GeocodingException exception)
        {
            Exception = exception;
            Completed = true;
            CompletedTime = DateTime.Now;
        }

        /// <summary>
        /// Marks success and end time.
        /// </summary>
        public void Complete()
        {
            // An empty address is still completed, but as a NoResults failure, which stays cached
            // per KeepInCache.
            if (StreetAddress.IsEmpty)
                Exception = new GeocodingException(GeocodingError.NoResults, "No address fields were returned");
            Completed = true;
            CompletedTime = DateTime.Now;
        }

        /// <summary>
        /// Makes the event call if there are subscribers.
        /// </summary>
        public void FireNotifyCompleteEvent()
        {
            if (NotifyComplete != null)
                NotifyComplete(this, EventArgs.Empty);
        }
    }
}
