/*
 * Carries the result of one payment attempt as settable properties that satisfy IPayment. These
 * are the success flag, amount, posting date, gateway status, auth code, transaction ID, notes,
 * order ID and gateway customer ID.
 */
using System;

namespace Valvilio.Modules.Common
{
#pragma warning disable CA1034
    public sealed class PaymentStatus : IPayment
    {
        public bool Success { get; set; }

        public decimal Amount { get; set; }

        public DateTime PostedDate { get; set; }

        public string Status { get; set; }

        public string AuthCode { get; set; }

        public string TransID { get; set; }

        public string Notes { get; set; }

        public int OrderID { get; set; }

        public string GwCustID { get; set; }
    }
}
