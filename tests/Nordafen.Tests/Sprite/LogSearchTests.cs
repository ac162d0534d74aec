using System;
using Nordafen.SpriteLib.LogRetrieval;
using Nordafen.SpriteLib.Protocol;
using Xunit;

namespace Nordafen.Tests.Sprite
{
    public class LogSearchTests
    {
        // LOG_RETRIEVAL_REPORT, transaction 20: unreturned count valid, 2 returned, 3 unreturned,
        // next log id given, then a location report (log 7, periodic event, latitude/longitude
        // 45/-90) and a form report (log 8).
        private const string Report = "FA 08 20 05 14 01 02 03 {0} 0B 07 0F 01 40 00 00 00 C0 00 00 00 0D 08 40 07 02 00 00 00 00 00 00 08 01 AA";

        [Fact]
        public void SearchBuildsRequestsAndTakesReports()
        {
            var search = new LogSearch((uint)LocationReportMask.Latlon, new DateTime(2024, 1, 1), new DateTime(2024, 1, 2), false);
            search.FilterEvent(new SpriteEvt(EvtType.PERIODIC, 1));

            LogRetrievalRequest first = search.GetNextRequest(20, 5);
            // Start and end time, max results, unreturned count and event id; the event code is
            // PERIODIC + 128 (index 1) = 0x8F.
            Assert.Equal(0x163u, first.SearchForm);
            string hex = SpriteProtocolTests.Hex(first.Format());
            Assert.StartsWith("FA 08 12 04 14 01 E3 02", hex);
            Assert.EndsWith("05 81 0F", hex);
            Assert.Same(first, search.GetNextRequest(21, 5));

            var report = SpriteProtocolTests.Parse<LogRetrievalReport>(string.Format(Report, "09"));
            Assert.Single(report.FormReports);
            search.HandleLogRetrievalReport(report);
            Assert.Equal(LogSearchState.InProgress, search.State);
            Assert.Equal(4, search.ApproximateTotalCount);
            Assert.Equal(new[] { "7", "45.000000", "-90.000000", "" },
                new[] { search.LastLocationReport.LogSeqIdString, search.LastLocationReport.LatitudeString, search.LastLocationReport.LongitudeString, search.LastLocationReport.HorSpeedKmString });

            // The next page starts at the log id the unit returned.
            LogRetrievalRequest second = search.GetNextRequest(21, 5);
            Assert.Equal(0x10u, second.SearchForm & 0x50u);

            // A repeated entry is not added twice; next log id 0 ends the search.
            search.HandleLogRetrievalReport(SpriteProtocolTests.Parse<LogRetrievalReport>(string.Format(Report, "00").Replace("FA 08 20 05 14", "FA 08 20 05 15")));
            Assert.Equal(1, search.LocationReportCount);
            Assert.Equal(LogSearchState.Completed, search.State);
        }
    }
}
