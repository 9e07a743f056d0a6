using System;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway.Auth
{
    /// <summary>
    /// An Authorize.Net subscription as the gateway reports it
    /// </summary>
    public class AuthSubscription
    {
        public string SubID { get; set; }

        public string SubName { get; set; }

        /// <summary>
        /// Interval name as the products use it: Daily, Weekly, 2Weeks, Monthly, ...
        /// </summary>
        public string Interval { get; set; }

        public DateTime StartDate { get; set; }

        public int TotalOccurrences { get; set; }

        public int TrialOccurrences { get; set; }

        public decimal Amount { get; set; }

        public decimal TrialAmount { get; set; }

        public string Status { get; set; }

        public string CustomerID { get; set; }

        public string CustomerEmail { get; set; }

        public string CustomerProfileID { get; set; }

        public string CustomerAddressID { get; set; }

        public string CustomerPayProfileID { get; set; }

        public string OrderID { get; set; }

        public string OrderDesc { get; set; }

        /// <summary>
        /// Number of the last payment that went through, 0 when none did
        /// </summary>
        public int LastSuccessPayNo { get; set; }

        /// <summary>
        /// Date of the payment after the last one that went through
        /// </summary>
        public DateTime NextPayDate
        {
            get { return ValvilioSubscription.CalcSubEndDate(Interval, LastSuccessPayNo, StartDate); }
        }
    }
}
