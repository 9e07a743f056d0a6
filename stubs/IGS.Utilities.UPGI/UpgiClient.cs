// Stand-in for the Innovative Gateway Solutions UPGI client (IGS.Utilities.UPGI): a transaction is posted nowhere and
// answered declined, unless a test has set StandIn.Approve.
using System.Collections;
using System.Threading;

namespace IGS.Utilities.UPGI
{
    /// <summary>
    /// How the stand-in answers: declined by default; only a test sets Approve.
    /// </summary>
    public static class StandIn
    {
        public static bool Approve { get; set; }
    }

    public class UpgiClient
    {
        private static int _lastTransId = 5000000;

        /// <summary>
        /// Takes the request's name/value pairs and gives back the reply's: the request's values with
        /// "anatransid" on approval, or "error" on decline.
        /// </summary>
        public Hashtable ProcessTransaction(Hashtable values)
        {
            var reply = new Hashtable(values);
            reply.Remove("pw");
            if (StandIn.Approve)
            {
                reply["anatransid"] = Interlocked.Increment(ref _lastTransId).ToString();
            }
            else
            {
                reply["error"] = "DECLINED";
            }
            return reply;
        }
    }
}
