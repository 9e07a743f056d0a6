/*
 * Holds one payment-history record as settable properties. These cover the outcome, amount and
 * dates, the gateway and order identifiers, the billing address, payment-method details, and ACH
 * or purchase-order fields.
 */
using System;

namespace Valvilio.Modules.Common
{
    public sealed class PayHistCommonInfo
    {
        public bool Success { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// The class sets none of these three dates, so any date left unset holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime PayDate { get; set; }
        public DateTime DateModified { get; set; }
        public DateTime ClearDate { get; set; }
        public string Status { get; set; }
        public string AuthCode { get; set; }
        public string TransID { get; set; }
        public bool IsRecurring { get; set; }
        public int SubscriptionID { get; set; }
        public string Notes { get; set; }
        public int OrderID { get; set; }
        public int CustomerID { get; set; }
        public string GwCustID { get; set; }
        public string BillingName { get; set; }
        public string BillingAddress { get; set; }
        public string BillingCity { get; set; }
        public string BillingState { get; set; }
        public string BillingCountry { get; set; }
        public string BillingZip { get; set; }
        public string CVV { get; set; }
        public string PayType { get; set; }
        /// <summary>
        /// The full and masked account numbers are separate properties, and nothing here derives
        /// one from the other.
        /// </summary>
        public string AcctNo { get; set; }
        public string MaskAcctNo { get; set; }
        public string ExpRoute { get; set; }
        public string AdminNotes { get; set; }
        public string TransType { get; set; }
        public string RefID { get; set; }
        public string ACHDescription { get; set; }
        /// <summary>
        /// ACHDescriptionDate is a string, so this class enforces no date format on it.
        /// </summary>
        public string ACHDescriptionDate { get; set; }
        public string ACHRoutingNumber { get; set; }
        public string PONumber { get; set; }
        public string InvoiceNo { get; set; }
    }
}
