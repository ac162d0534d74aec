/*
 * Runs a paged log retrieval. It holds the search criteria, issues one LogRetrievalRequest at a
 * time and folds each matching LogRetrievalReport into a growing list of location reports with
 * duplicates removed. Call the Filter methods before the first GetNextRequest, then alternate
 * GetNextRequest and HandleLogRetrievalReport until State is Completed. The request and report
 * lists are kept in step, and their counts show whether a reply is still owed. _nextLogId carries
 * the resume point from one page to the next. NewLocationReport fires once for each report added.
 */
namespace Nordafen.SpriteLib.LogRetrieval {

	using System;
	using System.Collections.Generic;
	using Nordafen.Common.Utility;
	using Nordafen.SpriteLib.Protocol;

	public class LogSearch {

		private System.DateTime _startTime;
		/// <summary>
		/// Goes into a request only after FilterSparseReports, which also replaces this value.
		/// </summary>
		private uint _sparseInterval = 600;
		private System.DateTime _endTime;

		private bool _reverseOrder;

		private bool _useSparseInterval;

		private bool _useGpsPosition;
		/// <summary>
		/// These three defaults go into a request only after FilterGpsPosition, which overwrites
		/// all three first, so the defaults themselves are never sent.
		/// </summary>
		private double _latitude = 45.33945;
		private double _longitude = -75.90445;
		private uint _radius = 100;

		private bool _useLogStatus;
		private byte _logStatusSet;
		private byte _logStatusClear;

		private bool _useEvent;
		private SpriteEvt _spriteEvent;

		private uint _reportForm;
		// 0 means no report form is specified

		private LogSearchState _state;

		/// <summary>
		/// 0 means no resume point, so the first request carries no log ID filter. Each accepted
		/// report replaces it with that report's NextLogId.
		/// </summary>
		private uint _nextLogId;
		private List<LogRetrievalRequest> _retrievalRequests = new List<LogRetrievalRequest>();
		private List<LogRetrievalReport> _retrievalReports = new List<LogRetrievalReport>();

		private List<LocationReport> _locationReports = new List<LocationReport>();
		/// <summary>
		/// Stays at -1 until a report arrives whose unreturned count is marked valid.
		/// </summary>
		private int _approximateTotalCount = -1;

		public static LogSearch DefaultLogSearch {
			get {
				DateTime startTime = DateTime.Today;
				// Ends at 23:59:59 today, so the window covers the whole current local day.
				DateTime endTime = DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59);

				return new LogSearch(0, startTime, endTime, false);
			}
		}

		/// <summary>
		/// Gob, Nexedge and NonIp allow 5 results per request. TaitMptAntenna and every other
		/// platform allow 1.
		/// </summary>
		public static int MaxResultsAllowed(SpritePlatform platform) {
			switch (platform) {
				case SpritePlatform.Gob:
				case SpritePlatform.Nexedge:
				case SpritePlatform.NonIp:
				return 5;

				case SpritePlatform.TaitMptAntenna:
				default:
				return 1;
			}
		}

		public System.DateTime StartTime {
			get {
				return _startTime;
			}
		}

		public System.DateTime EndTime {
			get {
				return _endTime;
			}
		}

		public bool ReverseOrder {
			get {
				return _reverseOrder;
			}
		}

		public bool UseSparseInterval {
			get {
				return _useSparseInterval;
			}
		}

		public uint SparseInterval {
			get {
				return _sparseInterval;
			}
		}

		public bool UseGpsPosition {
			get {
				return _useGpsPosition;
			}
		}

		public double Latitude {
			get {
				return _latitude;
			}
		}

		public double Longitude {
			get {
				return _longitude;
			}
		}

		public uint Radius {
			get {
				return _radius;
			}
		}

		public bool UseLogStatus {
			get {
				return _useLogStatus;
			}
		}

		public byte LogStatusSet {
			get {
				return _logStatusSet;
			}
		}

		public byte LogStatusClear {
			get {
				return _logStatusClear;
			}
		}

		public bool UseEvent {
			get {
				return _useEvent;
			}
		}

		public SpriteEvt SpriteEvent {
			get {
				return _spriteEvent;
			}
		}

		public bool UseReportForm {
			get {
				return _reportForm != 0;
			}
		}

		public uint ReportForm {
			get {
				return _reportForm;
			}
			set {
				_reportForm = value;
			}
		}

		public LogSearchState State {
			get {
				return _state;
			}
		}

		public LogRetrievalRequest LastRequest {
			get {
				if (_retrievalRequests.Count > 0) {
					return _retrievalRequests[_retrievalRequests.Count - 1];
				}
				else {
					return null;
				}
			}
		}

		public LocationReport LastLocationReport {
			get {
				if (_locationReports.Count > 0) {
					return _locationReports[_locationReports.Count - 1];
				}
				else {
					return null;
				}
			}
		}

		public IEnumerable<LocationReport> LocationReports {
			get {
				return _locationReports;
			}
		}

		public int LocationReportCount {
			get {
				return _locationReports.Count;
			}
		}

		public int ApproximateTotalCount {
			get {
				return _approximateTotalCount;
			}
		}

		public int RetrievalCount {
			get {
				return _retrievalRequests.Count;
			}
		}

		public bool ExpectingResponse {
			get {
				// Reports are accepted only when they answer the last request, so the two counts
				// differ by at most one.
				return _retrievalRequests.Count > _retrievalReports.Count;
			}
		}

		public int PercentComplete {
			get {
				if (_state == LogSearchState.NotStarted) {
					return 0;
				}
				else if (_state == LogSearchState.Completed) {
					return 100;
				}
				else if (_locationReports.Count == 0 || _approximateTotalCount < 1) {
					return 0;
				}
				else {
					// Integer percentage, for example 30 reports out of an approximate total of
					// 120 gives 3000 / 120 = 25.
					return (int)((LocationReportCount * 100) / _approximateTotalCount);
				}
			}
		}

		public LogSearch(uint reportForm, 
		System.DateTime startTime, System.DateTime endTime, 
		bool reverseOrder) {
			_reportForm = reportForm;
			_startTime = startTime;
			_endTime = endTime;
			_reverseOrder = reverseOrder;
		}

		public void FilterLogStatus(byte setBits, byte clearBits) {
			_useLogStatus = true;
			_logStatusSet = setBits;
			_logStatusClear = clearBits;
		}

		public void FilterSparseReports(uint interval) {
			_useSparseInterval = true;
			_sparseInterval = interval;
		}

		public void FilterEvent(SpriteEvt spriteEvent) {
			_useEvent = true;
			_spriteEvent = spriteEvent;
		}

		public void FilterGpsPosition(double latitude, double longitude, uint radius) {
			_useGpsPosition = true;
			_latitude = latitude;
			_longitude = longitude;
			_radius = radius;
		}

		public LogRetrievalRequest GetNextRequest(uint transactionId, int maxResults) {
			// While a reply is still owed, the last request is returned unchanged and the new
			// transactionId is ignored, so a resend repeats the request instead of moving ahead.
			if (_retrievalRequests.Count > _retrievalReports.Count) {
				return LastRequest;
			}

			// The last argument is true only for the first request of a search, while State is
			// still NotStarted.
			LogRetrievalRequest logRetrievalRequest = new LogRetrievalRequest(transactionId, _reportForm, 
				_reverseOrder, _state == LogSearchState.NotStarted);
			logRetrievalRequest.FilterStartTime(_startTime.ToTimestamp());
			logRetrievalRequest.FilterEndTime(_endTime.ToTimestamp());

			if (_useEvent) {
				logRetrievalRequest.FilterEventId(_spriteEvent);
			}

			if (_useGpsPosition) {
				logRetrievalRequest.FilterGps(_latitude, _longitude, _radius, true);
			}

			if (_useLogStatus) {
				logRetrievalRequest.FilterLogStatus(_logStatusSet, _logStatusClear);
			}

			if (_useSparseInterval) {
				logRetrievalRequest.FilterSparseReports(_sparseInterval);
			}

			// From the second page on, the request resumes at the log ID from the previous report.
			if (_nextLogId > 0) {
				logRetrievalRequest.FilterLogId(_nextLogId);
			}
			
			// A negative maxResults sends no result limit.
			if (maxResults >= 0) {
				logRetrievalRequest.FilterMaxResults((uint)maxResults);
			}

			_retrievalRequests.Add(logRetrievalRequest);

			_state = LogSearchState.InProgress;

			return logRetrievalRequest;
		}

		public void HandleLogRetrievalReport(LogRetrievalReport logRetrievalReport) {
			// A report is taken only if a reply is owed and its transaction ID matches the last
			// request. Stale, duplicate or unrelated reports are dropped without changing any
			// state.
			if (ExpectingResponse && LastRequest != null && LastRequest.TransId == logRetrievalReport.TransId) {
				_retrievalReports.Add(logRetrievalReport);

				foreach (LocationReport locationReport in logRetrievalReport.LocationReports) {
					AddLocationReport(locationReport);
				}

				_nextLogId = logRetrievalReport.NextLogId;

				if (logRetrievalReport.UnreturnedCountValid) {
					// The total is the remaining count plus what has been collected so far, after
					// duplicates are removed. For example, 40 collected and 60 unreturned gives
					// 100.
					_approximateTotalCount = (int)logRetrievalReport.UnreturnedCount + LocationReportCount;
				}

				// A NextLogId of 0 ends the search, and PercentComplete then reports 100.
				if (_nextLogId == 0) {
					_state = LogSearchState.Completed;
				}
			}
		}

		public void AddLocationReport(LocationReport locationReport) {
			// Duplicates are found by LogSeqId with a linear scan. A duplicate is dropped and
			// raises no event.
			if (_locationReports.Exists((LocationReport lr) => {
					return lr.LogSeqId == locationReport.LogSeqId;
			})) {
				return;
			}
	
			_locationReports.Add(locationReport);

			// The event is raised on the caller's thread, once for each report that is newly
			// added.
			if (NewLocationReport != null) {
				NewLocationReport(this, new EventArgs<LocationReport>(locationReport));
			}
		}

		public event EventHandler<EventArgs<LocationReport>> NewLocationReport;

	}

}
