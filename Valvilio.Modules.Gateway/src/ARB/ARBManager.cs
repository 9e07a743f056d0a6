using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Web;
using System.Xml.Linq;
using DotNetNuke.Services.Log.EventLog;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway.ARB
{
    /// <summary>
    /// Creates, updates and cancels subscriptions at the gateway: Authorize.Net ARB through its
    /// XML API, PayPal recurring profiles through the PayPal NVP API, eWAY rebill events through
    /// the eWAY rebill service. A call that fails or that the gateway refuses answers declined.
    /// </summary>
    public partial class ARBManager
    {
        private static readonly XNamespace AnetApi = "AnetApi/xml/v1/schema/AnetApiSchema.xsd";

        private readonly string merchantId;
        private readonly string merchantKey;
        private readonly bool testMode;

        public ARBManager(string merchantId, string merchantKey, bool testMode)
        {
            this.merchantId = merchantId;
            this.merchantKey = merchantKey;
            this.testMode = testMode;
        }

        /// <summary>
        /// Creates an Authorize.Net subscription of amount every interval, occurrences times (9999:
        /// until cancelled), paid by the account's card or, when creditCard is false, its bank
        /// account. It starts on trialEndDate after a trial, else on startDate (yyyy-MM-dd), else
        /// today. The new subscription id comes back as TransID.
        /// </summary>
        public PaymentStatus ProcessARB(IAccount account, ICustomer customer, IRecurringProduct product, string amount, bool creditCard,
            string interval, int occurrences, string startDate, string trialEndDate)
        {
            string start = !string.IsNullOrEmpty(trialEndDate) && trialEndDate != "None" ? trialEndDate : startDate;
            DateTime startOn = string.IsNullOrEmpty(start) ? DateTime.Today : Convert.ToDateTime(start);

            XElement subscription = Anet("subscription",
                Anet("name", product.ProductName),
                Anet("paymentSchedule",
                    Interval(interval),
                    Anet("startDate", startOn.ToString("yyyy-MM-dd")),
                    Anet("totalOccurrences", occurrences)),
                Anet("amount", Convert.ToDecimal(amount).ToString("F2", CultureInfo.InvariantCulture)),
                creditCard
                    ? PaymentElement(account.AccountNumber, "20" + account.ExpireDate.Substring(2, 2) + "-" + account.ExpireDate.Substring(0, 2), account.CVV2, null, null, null, null)
                    : PaymentElement(null, null, null, account.AccountNumber, account.ACHRoutingNumber, account.NameOnAccount, account.PaymentType),
                Anet("order", Anet("invoiceNumber", account.InvoiceNo), Anet("description", product.ProductName)),
                Anet("customer", Anet("id", customer.CustomerID), Anet("email", customer.Email), Anet("phoneNumber", customer.HomePhone)),
                BillTo(account.NameOnAccount, account.CardHolderAddress, customer.City, account.CardHolderState, account.CardHolderZip, account.CardHolderCountry));

            return PostArb("ARBCreateSubscriptionRequest", merchantId, merchantKey, testMode, subscription);
        }

        /// <summary>
        /// Cancels the subscription transId at the gateway that gateway names, with that gateway's
        /// credentials: loginName and transactionKey, and url as the third credential where the
        /// gateway has one (the PayPal API signature, the eWAY password). A gateway with no
        /// subscriptions to cancel answers declined.
        /// </summary>
        public PaymentStatus CancelSubscription(int subscriptionId, string transId, string gwCustId, string gateway, string loginName,
            string transactionKey, string url, bool testMode)
        {
            PaymentStatus status = Declined("The gateway configured does not support cancel subscriptions!");
            switch ((gateway ?? string.Empty).ToUpper())
            {
                case "AUTHORIZE.NET":
                    status = PostArb("ARBCancelSubscriptionRequest", loginName, transactionKey, testMode, Anet("subscriptionId", transId));
                    break;
                case "PAYPALSTD":
                case "PAYPALEXPRESS":
                    status = new ARBManager(loginName, transactionKey, testMode).CancelPayPalSTDSub(subscriptionId, transId, loginName, transactionKey, url);
                    break;
                case "EWAY":
                    CancelEwayRebill(gwCustId, transId, loginName, transactionKey, url, ref status);
                    break;
            }
            return status;
        }

        /// <summary>
        /// Moves an Authorize.Net subscription to a new start date, amount and number of
        /// occurrences, with the new name and billing address. The card (number, yyyy-MM expiry,
        /// code) or bank account (account and routing number) changes only where given. Other
        /// gateways answer no success.
        /// </summary>
        public ArbResult UpdateSubscription(int subscriptionId, string transId, string productName, string cardNumber, string expirationDate,
            string cardCode, string accountNumber, string routingNumber, string gateway, string merchantId, string merchantKey, bool testMode,
            decimal amount, DateTime startDate, string billingName, string billingAddress, string billingCity, string billingState,
            string billingCountry, string billingZip, int totalOccurrences)
        {
            if (!string.Equals(gateway, "AUTHORIZE.NET", StringComparison.OrdinalIgnoreCase))
            {
                return new ArbResult();
            }

            XElement subscription = Anet("subscription",
                Anet("name", productName),
                Anet("paymentSchedule",
                    Anet("startDate", startDate.ToString("yyyy-MM-dd")),
                    Anet("totalOccurrences", totalOccurrences)),
                Anet("amount", amount.ToString("F2", CultureInfo.InvariantCulture)),
                cardNumber != null || accountNumber != null
                    ? PaymentElement(cardNumber, expirationDate, cardCode, accountNumber, routingNumber, billingName, null)
                    : null,
                BillTo(billingName, billingAddress, billingCity, billingState, billingZip, billingCountry));

            PaymentStatus status = PostArb("ARBUpdateSubscriptionRequest", merchantId, merchantKey, testMode, Anet("subscriptionId", transId), subscription);
            return new ArbResult { Success = status.Success };
        }

        /// <summary>
        /// Cancels the PayPal recurring payments profile transId (a PayPal Standard subscription
        /// or an Express Checkout profile) with the API user name, password and signature.
        /// </summary>
        public PaymentStatus CancelPayPalSTDSub(int subscriptionId, string transId, string userId, string password, string signature)
        {
            NameValueCollection request = new NameValueCollection();
            request.Add("METHOD", "ManageRecurringPaymentsProfileStatus");
            request.Add("VERSION", "109.0");
            request.Add("USER", userId ?? string.Empty);
            request.Add("PWD", password ?? string.Empty);
            request.Add("SIGNATURE", signature ?? string.Empty);
            request.Add("PROFILEID", transId ?? string.Empty);
            request.Add("ACTION", "Cancel");
            request.Add("NOTE", "Subscription cancelled via online store");

            NameValueCollection reply;
            try
            {
                using (ValvilioWebClient client = new ValvilioWebClient())
                {
                    reply = HttpUtility.ParseQueryString(client.Post(testMode ? "https://api-3t.sandbox.paypal.com/nvp" : "https://api-3t.paypal.com/nvp", request, Encoding.UTF8));
                }
            }
            catch (Exception e)
            {
                return Failed("PayPal Cancel Subscription Error", e);
            }

            string ack = reply["ACK"] ?? string.Empty;
            if (ack == "Success" || ack == "SuccessWithWarning")
            {
                return new PaymentStatus { Success = true, Status = "APPROVED", TransID = reply["PROFILEID"] ?? transId, Notes = "Subscription cancelled" };
            }
            return Declined("Error: " + reply["L_ERRORCODE0"] + ": " + reply["L_LONGMESSAGE0"]);
        }

        /// <summary>
        /// Deletes the eWAY rebill event rebillId of rebill customer rebillCustomerId
        /// (ARBManager.Eway.cs); a call that fails answers declined.
        /// </summary>
        partial void CancelEwayRebill(string rebillCustomerId, string rebillId, string customerId, string userName, string password, ref PaymentStatus status);

        private static PaymentStatus PostArb(string requestName, string login, string transactionKey, bool testMode, params XElement[] content)
        {
            XElement request = Anet(requestName,
                Anet("merchantAuthentication", Anet("name", login), Anet("transactionKey", transactionKey)),
                content);

            XElement reply;
            try
            {
                // The reply may start with a byte order mark, which XElement.Parse does not take.
                using (ValvilioWebClient client = new ValvilioWebClient())
                {
                    client.ContentType = "text/xml";
                    reply = XElement.Parse(client.Post(testMode ? "https://apitest.authorize.net/xml/v1/request.api" : "https://api.authorize.net/xml/v1/request.api",
                        request.ToString(SaveOptions.DisableFormatting)).TrimStart('\uFEFF'));
                }
            }
            catch (Exception e)
            {
                return Failed("ARB " + requestName + " Error", e);
            }

            XElement messages = reply.Element(AnetApi + "messages");
            XElement message = messages == null ? null : messages.Element(AnetApi + "message");
            bool ok = messages != null && (string)messages.Element(AnetApi + "resultCode") == "Ok";
            string notes = message == null ? string.Empty : "[" + (string)message.Element(AnetApi + "code") + "] " + (string)message.Element(AnetApi + "text");
            if (!ok)
            {
                return Declined(notes);
            }
            string id = (string)reply.Element(AnetApi + "subscriptionId");
            return new PaymentStatus { Success = true, Status = "APPROVED", TransID = id, AuthCode = id, Notes = notes };
        }

        /// <summary>
        /// An element of the Authorize.Net schema; a null value leaves the element out.
        /// </summary>
        private static XElement Anet(string name, params object[] content)
        {
            return content.Length == 1 && content[0] == null ? null : new XElement(AnetApi + name, content);
        }

        private static XElement Interval(string interval)
        {
            int length = 1;
            string unit = "months";
            switch (interval)
            {
                case "Daily": length = 1; unit = "days"; break;
                case "Weekly": length = 7; unit = "days"; break;
                case "2Weeks": length = 14; unit = "days"; break;
                case "2Months": length = 2; break;
                case "Quarterly": length = 3; break;
                case "Semiannual": length = 6; break;
                case "Yearly": length = 12; break;
            }
            return Anet("interval", Anet("length", length), Anet("unit", unit));
        }

        private static XElement PaymentElement(string cardNumber, string expirationDate, string cardCode, string accountNumber, string routingNumber, string nameOnAccount, string paymentType)
        {
            if (cardNumber != null)
            {
                return Anet("payment", Anet("creditCard", Anet("cardNumber", cardNumber), Anet("expirationDate", expirationDate), Anet("cardCode", cardCode)));
            }
            return Anet("payment", Anet("bankAccount",
                Anet("accountType", paymentType == "Savings" ? "savings" : "checking"),
                Anet("routingNumber", routingNumber),
                Anet("accountNumber", accountNumber),
                Anet("nameOnAccount", nameOnAccount)));
        }

        /// <summary>
        /// The first word of the name is the first name, the rest the last name; a one-word name
        /// is both.
        /// </summary>
        private static XElement BillTo(string name, string address, string city, string state, string zip, string country)
        {
            string[] words = (name ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string firstName = words.Length > 0 ? words[0] : string.Empty;
            string lastName = words.Length > 1 ? string.Join(" ", words, 1, words.Length - 1) : firstName;
            return Anet("billTo", Anet("firstName", firstName), Anet("lastName", lastName), Anet("address", address), Anet("city", city),
                Anet("state", state), Anet("zip", zip), Anet("country", country));
        }

        private static PaymentStatus Declined(string notes)
        {
            return new PaymentStatus { Success = false, Status = "DECLINED", TransID = string.Empty, AuthCode = string.Empty, Notes = notes };
        }

        private static PaymentStatus Failed(string logName, Exception e)
        {
            EventLogController.Instance.AddLog(logName, e.Message, EventLogController.EventLogType.HOST_ALERT);
            return Declined(e.Message);
        }
    }
}
