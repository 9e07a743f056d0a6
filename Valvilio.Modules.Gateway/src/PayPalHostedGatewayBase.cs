/*
 * Turns a PayPal IPN post into a PaymentStatus. HandleNotification sends the whole posted form
 * back to the PayPal endpoint with the _notify-validate command. It reads the order ID and gross
 * amount from the form before it looks at PayPal's answer. It fills in the transaction details
 * only when PayPal replies VERIFIED. EndpointUrl picks the sandbox or live site from TestMode, and
 * the derived hosted gateway reuses it for its own redirect. Every value is read through
 * HttpContext.Current, so the method must run inside the notification request.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Text;
using System.Web;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Abstract base class for PayPal hosted payment gateways that send
    /// users to paypal.com in order to input their payment details.
    /// </summary>
    internal abstract class PayPalHostedGatewayBase : ValvilioHostedIPNGateway
    {
        /// <summary>
        /// Gets the string to use as the query string parameter key for storing the order ID in PayPal notifications.
        /// </summary>
        protected abstract string OrderKey { get; }

        /// <summary>
        /// Gets the base URL to use for PayPal transactions, which depends on whether the gateway is in test mode or not.
        /// </summary>
        protected string EndpointUrl
        {
            // The URL is worked out on each access, so a change to TestMode applies to the next
            // verification or redirect URL built from it.
            get
            {
                return TestMode ? "https://www.sandbox.paypal.com/cgi-bin/webscr" : "https://www.paypal.com/cgi-bin/webscr";
            }
        }

        /// <summary>
        /// Processes payment notifications from PayPal.
        /// </summary>
        /// <remarks>
        /// Derived types do not need to override this method.
        /// </remarks>
        public override PaymentStatus HandleNotification()
        {
            // Send verification request back to PayPal
            var request = new NameValueCollection();
            // The validate command is added before the posted form, so it is the first key. A form
            // field also named cmd would be merged into this entry rather than added as a separate
            // pair.
            request.Add("cmd", "_notify-validate");
            request.Add(HttpContext.Current.Request.Form);
            string verification;
            // UploadValues sends the collection as a form-encoded POST and blocks until PayPal
            // answers. A network or HTTP error throws out of this method before any status is
            // built.
            using (var client = new WebClient())
            {
                verification = Encoding.ASCII.GetString(client.UploadValues(EndpointUrl, "POST", request)) ?? string.Empty;
            }

            // OrderID and Amount are filled in before the verification check, so an unverified
            // notification still returns them.
            var paymentStatus = new PaymentStatus();
            
            int orderId = 0;
            // Only a positive integer invoice is kept. For example "42" sets OrderID to 42, while
            // "0", "-3", "abc" or a missing field leave OrderID untouched.
            if (int.TryParse(HttpContext.Current.Request.Form["invoice"], out orderId) && orderId > 0)
            {
                paymentStatus.OrderID = orderId;
            }

            decimal amount = 0M;
            // The amount is parsed with the invariant culture, so "19.95" means 19.95 whatever the
            // server locale. NumberStyles.Number also accepts "1,019.95", and zero, negative or
            // unparsable amounts are ignored.
            if (decimal.TryParse(HttpContext.Current.Request.Form["mc_gross"], NumberStyles.Number, CultureInfo.InvariantCulture, out amount) && amount > 0M)
            {
                paymentStatus.Amount = amount;
            }

            // Only notifications that PayPal confirms as genuine are processed
            if (!string.Equals(verification.Trim(), "VERIFIED", StringComparison.Ordinal))
            {
                // Any reply other than an exact, case-sensitive VERIFIED after trimming ends here,
                // with at most OrderID and Amount set.
                return paymentStatus;
            }

            var txnType = HttpContext.Current.Request.Form["txn_type"];
            // A missing txn_type becomes empty, which matches no case below, so the status comes
            // back with only the ID and amount.
            if (txnType == null)
            {
                txnType = string.Empty;
            }

            // payment_status decides Success in the payment branches, and a missing value counts
            // as not completed.
            var paymentStatusValue = HttpContext.Current.Request.Form["payment_status"] ?? string.Empty;
            
            // The type is lowered before matching, so SUBSCR_PAYMENT and subscr_payment take the
            // same branch.
            switch (txnType.ToLower())
            {
                case "subscr_signup":
                    // Subscription lifecycle events store subscr_id as TransID, so every event of
                    // one subscription shares one ID. These branches never set Success.
                    paymentStatus.TransID = HttpContext.Current.Request.Form["subscr_id"];
                    paymentStatus.Status = "SUBSCRIPTION CREATED";
                    paymentStatus.Notes = "Subscription was created successfully.";
                    break;
                case "subscr_payment":
                case "subscr_failed":
                    paymentStatus.TransID = HttpContext.Current.Request.Form["subscr_id"];
                    paymentStatus.AuthCode = HttpContext.Current.Request.Form["txn_id"];
                    // Payments and failed payments share one branch. Success is true only when
                    // payment_status is Completed in any case, so every other status is recorded
                    // as DECLINED.
                    paymentStatus.Success = paymentStatusValue.Equals("completed", System.StringComparison.OrdinalIgnoreCase);
                    paymentStatus.Status = paymentStatus.Success ? "APPROVED" : "DECLINED";
                    paymentStatus.Notes = paymentStatus.Success ? "Your payment has been approved." : "Your payment has been declined.";
                    break;
                case "subscr_cancel":
                    paymentStatus.TransID = HttpContext.Current.Request.Form["subscr_id"];
                    paymentStatus.Status = "SUBSCRIPTION CANCELED";
                    paymentStatus.Notes = "Subscription was canceled successfully.";
                    break;
                case "subscr_eot":
                    paymentStatus.TransID = HttpContext.Current.Request.Form["subscr_id"];
                    paymentStatus.Status = "SUBSCRIPTION EXPIRED";
                    paymentStatus.Notes = "Subscription was expired.";
                    break;
                case "subscr_modify":
                    paymentStatus.TransID = HttpContext.Current.Request.Form["subscr_id"];
                    paymentStatus.Status = "SUBSCRIPTION UPDATED";
                    paymentStatus.Notes = "Subscription was updated.";
                    break;
                case "cart":
                    // A one-off cart payment uses txn_id as both TransID and AuthCode.
                    paymentStatus.TransID = HttpContext.Current.Request.Form["txn_id"];
                    paymentStatus.AuthCode = HttpContext.Current.Request.Form["txn_id"];
                    paymentStatus.Success = paymentStatusValue.Equals("completed", System.StringComparison.OrdinalIgnoreCase);
                    paymentStatus.Status = paymentStatus.Success ? "APPROVED" : "DECLINED";
                    paymentStatus.Notes = paymentStatus.Success ? "Your payment has been approved." : "Your payment has been declined.";
                    break;
            }

            // Unknown txn_type values fall through to here with only OrderID and Amount possibly
            // set.
            return paymentStatus;
        }
    }
}
