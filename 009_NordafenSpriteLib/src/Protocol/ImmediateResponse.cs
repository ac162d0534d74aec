/*
 * Parses the device's answer to an immediate location request, whose whole payload is one location
 * report. Formatting throws NotSupportedException. A null result from LocationReport.Parse counts
 * as failure. On success the report is tagged with the ImmediateRequest context, so consumers can
 * tell which kind of request produced it.
 */
using System;
using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{
    public class ImmediateResponse : SpriteMessage
    {
        private LocationReport _locationReport;

        public LocationReport LocationReport
        {
            get
            {
                return _locationReport;
            }
        }

        public ImmediateResponse(byte[] buf, uint max_len, ref uint ix_p)
            : base(buf, max_len, ref ix_p)
        {
        }

        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            throw new NotSupportedException();
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            _locationReport = LocationReport.Parse(buf, max_len, ref ix);

            if (_locationReport == null)
            {
                return false;
            }

            _locationReport.Context = LocationReportContext.ImmediateRequest;

            ix_p = ix;
            return true;
        }

        public override string Description()
        {
            return base.Description();
        }
    }
}
