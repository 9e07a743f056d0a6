// Stand-in for the LinkPoint API (LinkPointTransaction): LinkPointTxn.send opens no connection and answers declined,
// unless a test has set StandIn.Approve.
using System;
using System.Threading;

namespace LinkPointTransaction
{
    /// <summary>
    /// How the stand-in answers: declined by default; only a test sets Approve.
    /// </summary>
    public static class StandIn
    {
        public static bool Approve { get; set; }
    }

    public class LinkPointTxn
    {
        private static int _lastRef = 1000000;

        /// <summary>
        /// Sends the order XML with the store's certificate to host:port and gives the gateway's reply
        /// (a run of r_* elements).
        /// </summary>
        public string send(string keyFile, string host, int port, string order)
        {
            var now = DateTime.Now;
            var orderNumber = Guid.NewGuid().ToString().ToUpperInvariant();
            if (!StandIn.Approve)
            {
                return "<r_csp></r_csp><r_time>" + now.ToString("ddd MMM dd HH:mm:ss yyyy") + "</r_time><r_ref></r_ref>"
                    + "<r_error>SGS-000001: D:Declined</r_error><r_ordernum>" + orderNumber + "</r_ordernum>"
                    + "<r_message>DECLINED</r_message><r_code></r_code><r_tdate>" + ToUnixTime(now) + "</r_tdate>"
                    + "<r_authresponse></r_authresponse><r_approved>DECLINED</r_approved><r_avs></r_avs>";
            }
            var reference = Interlocked.Increment(ref _lastRef).ToString();
            return "<r_csp>CSI</r_csp><r_time>" + now.ToString("ddd MMM dd HH:mm:ss yyyy") + "</r_time><r_ref>" + reference + "</r_ref>"
                + "<r_error></r_error><r_ordernum>" + orderNumber + "</r_ordernum>"
                + "<r_message>APPROVED</r_message><r_code>" + reference + ":YNAM:</r_code><r_tdate>" + ToUnixTime(now) + "</r_tdate>"
                + "<r_authresponse></r_authresponse><r_approved>APPROVED</r_approved><r_avs>YNAM</r_avs>";
        }

        private static long ToUnixTime(DateTime time)
        {
            return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }
    }
}
