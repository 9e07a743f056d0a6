// Stand-in for the PayPal Payflow Pro .NET SDK: PayflowNETAPI opens no connection and answers declined, unless a test
// has set StandIn.Approve.
using System;

namespace PayPal.Payments.Communication
{
    /// <summary>
    /// How the stand-in answers: declined by default; only a test sets Approve.
    /// </summary>
    public static class StandIn
    {
        public static bool Approve { get; set; }
    }

    public class PayflowNETAPI
    {
        /// <summary>
        /// Sends the name=value request under the given request id and gives the gateway's name=value reply.
        /// </summary>
        public string SubmitTransaction(string paramList, string requestId)
        {
            var pnref = "V" + Guid.NewGuid().ToString("N").Substring(0, 11).ToUpperInvariant();
            if (!StandIn.Approve)
            {
                return "RESULT=12&PNREF=" + pnref + "&RESPMSG=Declined";
            }
            return "RESULT=0&PNREF=" + pnref + "&RESPMSG=Approved&AUTHCODE=" + pnref.Substring(pnref.Length - 6);
        }
    }
}

namespace PayPal.Payments.Common.Utility
{
    public static class PayflowUtility
    {
        /// <summary>
        /// A new unique id for each request, so that the gateway can tell a retry from a new transaction.
        /// </summary>
        public static string RequestId
        {
            get { return Guid.NewGuid().ToString("N"); }
        }
    }
}
