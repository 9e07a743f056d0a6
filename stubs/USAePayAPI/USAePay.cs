// Stand-in for the USAePay .NET API (USAePayAPI.USAePay): a sale or an authorization is posted nowhere and answered
// declined, unless a test has set StandIn.Approve.
using System.Threading;

namespace USAePayAPI
{
    /// <summary>
    /// How the stand-in answers: declined by default; only a test sets Approve.
    /// </summary>
    public static class StandIn
    {
        public static bool Approve { get; set; }

        /// <summary>The command of the last transaction: "sale" or "authonly".</summary>
        public static string LastCommand { get; set; }
    }

    public class USAePay
    {
        private static int _lastRefNum = 3000000;

        public string SourceKey { get; set; }
        public string Pin { get; set; }
        public decimal Amount { get; set; }
        public string Description { get; set; }
        public string CardHolder { get; set; }
        public string Email { get; set; }
        public string BillingStreet { get; set; }
        public string BillingCity { get; set; }
        public string BillingState { get; set; }
        public string BillingZip { get; set; }
        public string BillingCountry { get; set; }
        public string CardNumber { get; set; }
        public string CardExp { get; set; }
        public string Cavv { get; set; }
        public bool UseSandbox { get; set; }

        /// <summary>"A" approved, "D" declined, "E" error.</summary>
        public string ResultCode { get; private set; }
        public string ResultRefNum { get; private set; }
        public string AuthCode { get; private set; }
        public string ErrorMesg { get; private set; }

        public void Sale()
        {
            Run("sale");
        }

        public void AuthOnly()
        {
            Run("authonly");
        }

        private void Run(string command)
        {
            StandIn.LastCommand = command;
            var refNum = Interlocked.Increment(ref _lastRefNum).ToString();
            ResultRefNum = refNum;
            if (StandIn.Approve)
            {
                ResultCode = "A";
                AuthCode = refNum.Substring(refNum.Length - 6);
                ErrorMesg = string.Empty;
            }
            else
            {
                ResultCode = "D";
                AuthCode = "000000";
                ErrorMesg = "Card Declined";
            }
        }
    }
}
