/*
 * Builds an outgoing log retrieval request that can only be formatted; parsing throws a
 * SpriteException. A report-form bitmask chosen by the caller picks the fields the reply should
 * carry. A search-form bitmask records which filters apply: the constructor sets the reverse-order
 * and unreturned-count flags, and each Filter method sets its own bit and stores that filter's
 * value. FormatPayload then writes both masks, followed by the value of each filter whose bit is
 * set, in a fixed order that the reader of the message must follow.
 */
using System;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.SpriteLib.Protocol
{

    public class LogRetrievalRequest : SpriteMessage
    {
        // These are the bit masks used to indicate which search parameters are present.
        private const uint S0_START_TIME = 0x01;
        private const uint S1_END_TIME = 0x02;
        private const uint S2_REVERSE_ORDER = 0x04;
        private const uint S3_LOG_STATUS = 0x08;
        private const uint S4_LOG_ID = 0x10;
        private const uint S5_MAX_RESULTS = 0x20;
        /// <summary>
        /// The reverse-order and unreturned-count bits carry no value of their own; the bit alone
        /// is the request, so FormatPayload writes nothing extra for them.
        /// </summary>
        private const uint S6_REQ_UNRERTURNED_COUNT = 0x40;
        private const uint S7_SPARSE_REPORTS = 0x80;
        private const uint S8_EVENT_ID = 0x100;
        private const uint S9_GPS_POSITION = 0x200;

        /* The Report form is a bitfield that indicates which report fields are
           and are not present. If a bit is set, the data field should be present
           If a bit is clear, the data field should not be present.*/
        private uint _reportForm;

        /* The Search form is a bit field that indicates which log filters should be
           applied to the request. If a bit is set, the filter should be applied.
           If a bit is clear, the filter should not be applied.*/
        private uint _searchForm;
        private uint _startTimestamp;
        private uint _endTimestamp;

        private byte _statusSetBits;        //Status log filter Set on logs matching status filter
        private byte _statusClearBits;      //Status log filter Clear on logs matching status filter
        private uint _logId;
        private uint _maxResults;
        private SpriteEvt _event;
        private uint _sparseReportInterval;
        private double _latitude;
        private double _longitude;
        private uint _radius;
        private bool _insideCircle;

        public uint ReportForm
        {
            get { return _reportForm; }
        }

        public uint SearchForm
        {
            get { return _searchForm; }
        }

        /// <summary>
        /// The search form starts at zero here, so only the two flags passed in are set until
        /// Filter methods add more. For example, reverseOrder true and getUnreturnedCount false
        /// gives 0x04.
        /// </summary>
        public LogRetrievalRequest(uint transId, uint reportForm, bool reverseOrder, bool getUnreturnedCount)
            : base(SprMsgType.LOG_RETRIEVAL_REQUEST, transId, false, false)
        {
            _reportForm = reportForm;
            _searchForm = 0;

            if (reverseOrder)
                _searchForm |= S2_REVERSE_ORDER;
            if (getUnreturnedCount)
                _searchForm |= S6_REQ_UNRERTURNED_COUNT;
        }

        /// <summary>
        /// Every Filter method follows one pattern: it ORs in its bit and stores its value. Calling
        /// one twice keeps the bit and replaces the value, and nothing in the class clears a bit
        /// once set.
        /// </summary>
        public void FilterStartTime(uint timestamp)
        {
            _searchForm |= S0_START_TIME;
            _startTimestamp = timestamp;
        }

        public void FilterEndTime(uint timestamp)
        {
            _searchForm |= S1_END_TIME;
            _endTimestamp = timestamp;
        }

        public void FilterLogStatus(byte setBits, byte clearBits)
        {
            _searchForm |= S3_LOG_STATUS;
            _statusSetBits = setBits;
            _statusClearBits = clearBits;
        }

        public void FilterLogId(uint logId)
        {
            _searchForm |= S4_LOG_ID;
            _logId = logId;
        }

        public void FilterMaxResults(uint maxResults)
        {
            _searchForm |= S5_MAX_RESULTS;
            _maxResults = maxResults;
        }

        public void FilterSparseReports(uint interval)
        {
            _searchForm |= S7_SPARSE_REPORTS;
            _sparseReportInterval = interval;
        }

        public void FilterEventId(SpriteEvt evt)
        {
            _searchForm |= S8_EVENT_ID;
            _event = evt;
        }

        /// <summary>
        /// A circle filter: a centre point and a radius, with insideCircle choosing whether logs
        /// inside or outside the circle match.
        /// </summary>
        public void FilterGps(double latitude, double longitude, uint radius, bool insideCircle)
        {
            _searchForm |= S9_GPS_POSITION;
            _latitude = latitude;
            _longitude = longitude;
            _radius = radius;
            _insideCircle = insideCircle;
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            throw new SpriteException(SpriteError.NotImplemented, "Cannot parse this message type");
        }

        /// <summary>
        /// Write order: report form, search form, then start time, end time, status bits, log id,
        /// max results, sparse interval, event code, GPS. For example, with the search form at 0x04
        /// and FilterLogId(7) called, the mask becomes 0x14 and the payload is the report form,
        /// 0x14, and then 7 as a variable-length value.
        /// </summary>
        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            var localIx = ix_p;
            uint uintv = 0;
            uint uint32 = 0;
            byte uint8 = 0;

            // The format helpers take ref arguments, which is why the fields are passed directly
            // rather than through locals.
            if (!SpriteFormat.bitmaskvar(ref _reportForm, buf, max_len, ref localIx))
                return false;

            if (!SpriteFormat.bitmaskvar(ref _searchForm, buf, max_len, ref localIx))
                return false;

            // The stored numeric timestamps are turned into DateTime values so that the shared
            // datetime encoder writes them on the wire.
            if ((_searchForm & S0_START_TIME) > 0)
            {
                DateTime dt = Conversions.ToDateTime(_startTimestamp);
                if (!SpriteFormat.datetime(ref dt, buf, max_len, ref localIx))
                    return false;
            }

            if ((_searchForm & S1_END_TIME) > 0)
            {
                DateTime dt = Conversions.ToDateTime(_endTimestamp);
                if (!SpriteFormat.datetime(ref dt, buf, max_len, ref localIx))
                    return false;
            }

            // The set mask is written before the clear mask, each as one byte.
            if ((_searchForm & S3_LOG_STATUS) > 0)
            {
                if (!SpriteFormat.U8(ref _statusSetBits, buf, max_len, ref localIx))
                    return false;
                if (!SpriteFormat.U8(ref _statusClearBits, buf, max_len, ref localIx))
                    return false;
            }

            if ((_searchForm & S4_LOG_ID) > 0)
            {
                if (!SpriteFormat.uintvar(ref _logId, buf, max_len, ref localIx))
                    return false;
            }

            if ((_searchForm & S5_MAX_RESULTS) > 0)
            {
                if (!SpriteFormat.uintvar(ref _maxResults, buf, max_len, ref localIx))
                    return false;
            }

            if ((_searchForm & S7_SPARSE_REPORTS) > 0)
            {
                if (!SpriteFormat.uintvar(ref _sparseReportInterval, buf, max_len, ref localIx))
                    return false;
            }

            // Only the event's numeric code goes on the wire, as a variable-length value.
            if ((_searchForm & S8_EVENT_ID) > 0)
            {
                uintv = _event.Code;
                if (!SpriteFormat.uintvar(ref uintv, buf, max_len, ref localIx))
                    return false;
            }

            // The GPS filter takes four values in a row: latitude and longitude, each converted to
            // a 32-bit value, then the radius as a variable-length value and the inside flag as
            // one byte (1 or 0).
            if ((_searchForm & S9_GPS_POSITION) > 0)
            {
                uint32 = SpriteConversions.Lat_Dbl_2_Spr(_latitude);
                if (!SpriteFormat.U32(ref uint32, buf, max_len, ref localIx))
                    return false;

                uint32 = SpriteConversions.Lon_Dbl_2_Spr(_longitude);
                if (!SpriteFormat.U32(ref uint32, buf, max_len, ref localIx))
                    return false;

                if (!SpriteFormat.uintvar(ref _radius, buf, max_len, ref localIx))
                    return false;

                uint8 = (byte)(_insideCircle ? 1 : 0);
                if (!SpriteFormat.U8(ref uint8, buf, max_len, ref localIx))
                    return false;
            }

            // ix_p only moves once every selected field has been written; on any failure it keeps
            // its starting value.
            ix_p = localIx;

            return true;
        }
    }

}
