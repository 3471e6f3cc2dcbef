/*
 * Checks the status log text that OrderStatusLogBLL builds and parses. Each call appends a
 * status:digits entry, with entries joined by '$'. A request counts as closed only while the
 * newest entry is ProcessingFeedbacked or CancelRequest.
 */
using PELNODEX.BLL;
using PELNODEX.Common.Enum;
using Xunit;

namespace PELNODEX.Tests
{
    public class OrderStatusLogTests
    {
        [Fact]
        public void RequestIsClosedOnlyWhileTheLastStatusIsFeedbackOrCancel()
        {
            OrderStatusLogBLL bll = OrderStatusLogBLL.GetInstance();
            string log = bll.GetNewLogContent("", (int)OrderState.Unfinished);
            Assert.False(bll.IsRequestClosed(log));

            log = bll.GetNewLogContent(log, (int)OrderState.ProcessingFeedbacked);
            // Unfinished is written as 10 and ProcessingFeedbacked as 20.
            Assert.Matches(@"^10:\d+\$20:\d+$", log);
            Assert.True(bll.IsRequestClosed(log));

            log = bll.GetNewLogContent(log, (int)OrderState.Paid);
            Assert.False(bll.IsRequestClosed(log));

            log = bll.GetNewLogContent(log, (int)OrderState.CancelRequest);
            Assert.True(bll.IsRequestClosed(log));
            Assert.False(bll.IsRequestClosed("not a log"));
        }
    }
}
