using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Data.SqlClient;
using System.Threading;
using Nordafen.Common.Core;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Geocoding
{
    /// <summary>
    /// Reverse-geocoder interface using a pluggable query provider.
    /// </summary>
    public class Geocoder
    {
        /// <summary>
        /// Raised from Process on the caller's thread, after the request's own NotifyComplete, once
        /// per finished request, including ones failed for quota.
        /// </summary>
        public event EventHandler<EventArgs<GeocodingRequest>> RequestCompleted;
        public event EventHandler<EventArgs<string>> DebugMessage;

        // defaults
        public const int DefaultTimeoutMs = 10000;

        /// <summary>
        /// Amount of time to wait for a response.
        /// </summary>
        public int TimeoutMs { get; set; }

        /// <summary>
        /// Query provider.
        /// </summary>
        public IGeocodingProvider Provider { get; private set; }

        /// <summary>
        /// Address storage and lookup.
        /// </summary>
        internal GeocodingCache Cache { get; private set; }

        /// <summary>
        /// Whether operational or not.
        /// </summary>
        public bool Enabled { get { return !(Provider is DummyGeocoder); } }

        // quota threshold
        private const double QuotaIntervalSeconds = 1.0;
        /// <summary>
        /// At most QuotaCount requests may start within any QuotaIntervalSeconds window; e.g. 10
        /// starts in one second block the eleventh until the first is a second old.
        /// </summary>
        private const int QuotaCount = 10;
        /// <summary>
        /// Queued inquiries older than this many seconds, counted from request creation, are failed
        /// with OverQuota instead of being sent.
        /// </summary>
        private const int QuotaAbortSeconds = 3;

        // logging
        public int NQueued { get; private set; }
        /// <summary>
        /// Counters are bumped from pool threads without locking, so they are approximate under
        /// concurrency.
        /// </summary>
        public int NStarted { get; private set; }
        public int NCompleted { get; private set; }
        public int NSuccess { get; private set; }
        public int NFailure { get; private set; }

        /// <summary>
        /// Last error to occur.
        /// </summary>
        public GeocodingError LastError { get; private set; }

        // worker thread
        private List<GeocodingInquiry> _completedInquiries = new List<GeocodingInquiry>();

        // quota
        private DateTime[] _requestTimes = new DateTime[QuotaCount];
        /// <summary>
        /// Ring index into _requestTimes; it always points at the oldest recorded start time, which
        /// is the one the quota check compares against.
        /// </summary>
        private int _requestTimesIx = 0;
        /// <summary>
        /// Only touched from the caller's thread (Find and Process), so it has no lock, unlike
        /// _completedInquiries.
        /// </summary>
        private Queue<GeocodingInquiry> _pendingInquiries = new Queue<GeocodingInquiry>();

        // thread pool
        private const int TpMaxCount = 10;
        /// <summary>
        /// Counts worker threads this geocoder has in flight, guarded by _tpLock; capped at
        /// TpMaxCount independently of the rate quota.
        /// </summary>
        private int _tpCount = 0;
        private object _tpLock = new object();

        public Geocoder(IGeocodingProvider provider)
        {
            this.Provider = provider;
            this.TimeoutMs = DefaultTimeoutMs;
            Cache = new GeocodingCache();
        }

        public void Initialize()
        {
            DM(string.Format("{0} reverse geocoder initialized", Provider.Name));
        }

        /// <summary>
        /// Used to configure geocoder with user settings.
        /// </summary>
        /// <param name="timeoutMs"></param>
        /// <param name="maxCacheSize"></param>
        /// <param name="cacheSecondsToKeep"></param>
        public void Configure(int timeoutMs, int maxCacheSize, int cacheSecondsToKeep, double cacheLatitudeDelta)
        {
            TimeoutMs = timeoutMs;
            // A cache size of zero or less turns caching off entirely.
            Cache.Enabled = maxCacheSize > 0;
            Cache.MaxCacheSize = maxCacheSize;
            Cache.SecondsToKeep = cacheSecondsToKeep;
            // Stored as an integer in units of 1e-5 degrees; e.g. a delta of 0.0005 becomes 50.
            Cache.LatitudeDeltaX = (int)(cacheLatitudeDelta * 100000);
        }

        /// <summary>
        /// Processes the pending list of completed queries.
        /// To be called in the parent thread to receive callbacks next to the caller.
        /// </summary>
        public void Process()
        {
            // check pending queries for timeouts
            while (_pendingInquiries.Count > 0)
            {
                // The queue is in creation order, so once the head is young enough every later
                // entry is too and the scan can stop.
                GeocodingInquiry inquiry = _pendingInquiries.Peek();
                if ((DateTime.Now - inquiry.Request.CreatedTime).TotalSeconds >= QuotaAbortSeconds)
                {
                    _pendingInquiries.Dequeue();
                    inquiry.Request.Complete(new GeocodingException(GeocodingError.OverQuota, "went over maximum requests per second"));
                    InquiryCompleted(inquiry);
                }
                else break;
            }

            // start any queued requests that we're ready to process
            while (_pendingInquiries.Count > 0 &&
                   QuotaReadyToSend() &&
                   IsThreadPoolReady())
                StartRequest(_pendingInquiries.Dequeue());

            // copy the list (so the worker thread doesn't have to wait too long)
            List<GeocodingInquiry> completedInquiries;
            // Workers append under this same lock in InquiryCompleted; the snapshot keeps their
            // wait short and lets events fire without holding it.
            lock (_completedInquiries)
            {
                completedInquiries = _completedInquiries.ToList();
                _completedInquiries.Clear();
            }

            // process completed requests
            foreach (GeocodingInquiry inquiry in completedInquiries)
            {
                GeocodingRequest request = inquiry.Request;
                if (request == null)
                    continue;

                // fire request's internal event
                inquiry.RequestCompleted();

                // purge negative results from cache
                if (!request.KeepInCache)
                    Cache.Remove(inquiry);

                // fire request's external event
                request.FireNotifyCompleteEvent();

                // fire our notification event
                if (RequestCompleted != null)
                    RequestCompleted.Invoke(this, new EventArgs<GeocodingRequest>(request));
            }
        }

        /// <summary>
        /// Is another request within QuotaIntervalSeconds away?
        /// </summary>
        private bool QuotaReadyToSend()
        {
            // The slot at the ring index holds the start time from QuotaCount sends ago;
            // DateTime.MinValue in unused slots lets the first QuotaCount sends through.
            return (DateTime.Now - _requestTimes[_requestTimesIx]).TotalSeconds >= QuotaIntervalSeconds;
        }

        /// <summary>
        /// Is a thread available?
        /// </summary>
        /// <returns></returns>
        private bool IsThreadPoolReady()
        {
            lock (_tpLock)
                return _tpCount < TpMaxCount;
        }

        /// <summary>
        /// Occupy a thread.
        /// </summary>
        /// <returns></returns>
        private bool GetThreadPoolPermission()
        {
            lock (_tpLock)
                if (_tpCount < TpMaxCount)
                {
                    _tpCount++;
                    return true;
                }
                else return false;
        }

        /// <summary>
        /// Release a thread for others.
        /// </summary>
        private void RelieveThreadPool()
        {
            lock (_tpLock)
                if (_tpCount > 0)
                    _tpCount--;
        }

        /// <summary>
        /// Either reverse-geocodes a latlon, or returns a cached result if available.
        /// </summary>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        public GeocodingRequest Find(double latitude, double longitude)
        {
            // look up the address in the cache
            // if not found, leaves request uncompleted with a new slot
            // if found, leaves request completed or with incomplete copy
            bool createRequest;
            // The returned inquiry may be shared by several callers for nearby coordinates;
            // createRequest is true only for the caller that must issue the query.
            GeocodingInquiry inquiry = Cache.LookUp(latitude, longitude, out createRequest);

            // short circuit: result already found
            if (inquiry.IsComplete)
            {
                // setup finished request
                GeocodingRequest request = new GeocodingRequest(0, inquiry);

                // fire the created event for consistency
                DM(string.Format("#{0} ({1:F5},{2:F5}) - cached result - {3}", request.ID, latitude, longitude, request.ResultString));

                // pass this back
                return request;
            }

            // not found and lookup is selected
            // somebody is using it now, or about to query, so this process will have to wait or will happen already
            if (createRequest)
            {
                NQueued++;
                // Sending directly only when nothing is queued keeps requests in arrival order
                // behind earlier queued ones.
                if (_pendingInquiries.Count == 0 &&
                    QuotaReadyToSend() &&
                    IsThreadPoolReady())
                    StartRequest(inquiry);
                else
                {
                    DM(string.Format("#{0} ({1:F5},{2:F5}) - queueing", inquiry.Request.ID, latitude, longitude));
                    _pendingInquiries.Enqueue(inquiry);
                }
            }

            // incomplete results are fired separately
            else DM(string.Format("#{0} ({1:F5},{2:F5}) - cached request in progress", inquiry.Request.ID, latitude, longitude));

            // return the incomplete request
            return inquiry.Request;
        }

        /// <summary>
        /// Starts a request, or fails it when no thread is available.
        /// </summary>
        /// <param name="inquiry"></param>
        private void StartRequest(GeocodingInquiry inquiry)
        {
            // don't go over the thread pool cap
            if (GetThreadPoolPermission())
            {
                // update rate limiter
                _requestTimes[_requestTimesIx] = DateTime.Now;
                // Advancing the index makes the next-oldest time the one QuotaReadyToSend checks.
                _requestTimesIx = (_requestTimesIx + 1) % QuotaCount;

                // throw off into thread world
                ThreadPool.QueueUserWorkItem(RequestThreadStart, inquiry);
            }

            // oops, we should have never let this inquiry enqueue
            else
            {
                // Reached only if the pool filled between the readiness check and this call; the
                // inquiry is failed rather than requeued.
                inquiry.Request.Complete(new GeocodingException(GeocodingError.OverQuota, "exceeded safe threading limits"));
                InquiryCompleted(inquiry);
            }
        }

        /// <summary>
        /// Does an actual request.  Thread entry point.
        /// </summary>
        /// <param name="inquiryAsObj"></param>
        private void RequestThreadStart(Object inquiryAsObj)
        {
            // Runs on a thread-pool thread; every exit path must call RelieveThreadPool or the
            // thread cap leaks a slot permanently.
            NStarted++;

            GeocodingInquiry inquiry = inquiryAsObj as GeocodingInquiry;
            GeocodingRequest request = inquiry.Request;
            if (request == null)
            {
                RelieveThreadPool();
                return;
            }

            request.Start();

            // query the provider
            string url = Provider.GetRequestURL(request);
            try
            {
                string response;
                HttpWebRequest h = (HttpWebRequest)WebRequest.Create(url);
                h.Timeout = this.TimeoutMs;
                h.Credentials = CredentialCache.DefaultCredentials;
                Provider.AddHeaders(h);
                using (HttpWebResponse websiteResponse = (HttpWebResponse)h.GetResponse())
                using (StreamReader reader = new StreamReader(websiteResponse.GetResponseStream()))
                {
                    response = reader.ReadToEnd();
                    reader.Close();
                }

                // parse response and finish request
                Provider.ParseResponse(request, response);

                // replace text in address fields with project regex vectors
                ReplaceText(request.StreetAddress);

                request.Complete();
            }

            // did not file GeocodingException from the provider
            catch (GeocodingException geoEx)
            {
                request.Complete(geoEx);
            }

            // unauthorized http error
            catch (WebException webEx)
            {
                // The status code is detected by searching the exception message text, so this
                // depends on the framework's message format.
                if (webEx.Message.Contains("(401)"))
                    request.Complete(new GeocodingException(GeocodingError.Unauthorized, webEx.Message));
                else
                    request.Complete(new GeocodingException(GeocodingError.CouldNotReachServer, webEx.Message));
            }

            // general error
            catch (Exception ex)
            {
                request.Complete(new GeocodingException(GeocodingError.UnexpectedError, ex.Message));
            }

            // complete and get the hell out
            InquiryCompleted(inquiry);
            // Released only after the result is handed to the completed list, so the slot count
            // never undercounts running work.
            RelieveThreadPool();
        }

        /// <summary>
        /// Called by threads, contains code for logging.
        /// </summary>
        /// <param name="inquiry"></param>
        private void InquiryCompleted(GeocodingInquiry inquiry)
        {
            GeocodingRequest request = inquiry.Request;

            // logging
            NCompleted++;
            if (request.Successful)
                NSuccess++;
            else
            {
                LastError = request.Error;
                NFailure++;
            }

            // debuggging
            DM(string.Format("#{0} ({1:F5},{2:F5}) - complete - {3}+{4}ms - {5}", request.ID, request.Latitude, request.Longitude,
                            (int)request.StartDelayedTimespan.TotalMilliseconds, (int)request.ProcessTimespan.TotalMilliseconds, request.ResultString));

            // add to completed request list
            lock (_completedInquiries)
            {
                _completedInquiries.Add(inquiry);
            }
        }

        /// <summary>
        /// Decimated debug message event.
        /// </summary>
        /// <param name="message"></param>
        private void DM(string message)
        {
            // Invoked from both the caller's thread and pool threads, so subscribers must tolerate
            // calls from either.
            if (DebugMessage != null)
                DebugMessage(this, new EventArgs<string>(message));
        }

        public static void UnitTest()
        {
            GeocodingCache.UnitTest();
        }

        public List<TTuple<string, string>> TextReplaceMap { get; set; }

        /// <summary>
        /// Applied on the worker thread before Complete, so cached copies hold the already
        /// rewritten text.
        /// </summary>
        private void ReplaceText(StreetAddress address)
        {
            if (TextReplaceMap == null || TextReplaceMap.Count == 0)
                return;
            if (address.IsEmpty)
                return;
            address.Street = ReplaceTextField(address.Street, TextReplaceMap);
            address.City = ReplaceTextField(address.City, TextReplaceMap);
            address.County = ReplaceTextField(address.County, TextReplaceMap);
            address.State = ReplaceTextField(address.State, TextReplaceMap);
            address.Country = ReplaceTextField(address.Country, TextReplaceMap);
            address.PostalCode = ReplaceTextField(address.PostalCode, TextReplaceMap);
        }

        private string ReplaceTextField(string s, IEnumerable<TTuple<string, string>> map)
        {
            // Assumes every address field is non-null; a null field would throw here and surface
            // as UnexpectedError.
            if (s.Length > 0)
            {
                // Replacements run in list order, each on the output of the previous, so an
                // earlier pair can create or destroy matches for a later one.
                foreach (TTuple<string, string> pair in map)
                    s = s.Replace(pair.Value1, pair.Value2);
            }
            return s;
        }
    }
}
