/*
 * Callers set the properties and then call GetSubmitUrl for a one-off cart, or
 * GetSubmitUrlRecurring for a subscription. Both start from CommonParameters, which adds the
 * command, merchant, invoice, currency, buyer details and return addresses, leaving out empty
 * optional values through Set. Each method then adds its own fields and joins everything with
 * ValvilioWebClient.JoinParameters onto the sandbox or live endpoint that TestMode chooses.
 * Amounts always go through Format, so they are culture-independent with two decimals.
 */
using System.Collections.Specialized;
using System.Globalization;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway.PayPal
{
    /// <summary>
    /// Builds the PayPal Payments Standard address that the buyer is sent to: a cart upload for
    /// one-off orders, a subscription button for recurring ones. The order number goes in both
    /// "invoice" and "custom", which is where the return and the notification read it back.
    /// </summary>
    public class PayPalHelper
    {
        public bool TestMode { get; set; }

        /// <summary>
        /// "sale", or "authorization" to authorize only
        /// </summary>
        public string paymentaction = "sale";

        /// <summary>
        /// Only GetSubmitUrlRecurring reads InvoiceNo; GetSubmitUrl takes its invoice as an
        /// argument instead.
        /// </summary>
        public string InvoiceNo { get; set; }
        /// <summary>
        /// Only the subscription address uses Amount, as its recurring price a3. Cart totals come
        /// from the GetSubmitUrl arguments.
        /// </summary>
        public decimal Amount { get; set; }
        public string MerchantEmail { get; set; }
        public string LogoUrl { get; set; }
        public string BuyerEmail { get; set; }
        public string ItemName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }

        /// <summary>
        /// Culture name of the store currency, e.g. "en-US"
        /// </summary>
        public string Currency { get; set; }

        public string SuccessUrl { get; set; }
        public string CancelUrl { get; set; }
        public string IPNUrl { get; set; }
        /// <summary>
        /// The values the switch in GetSubmitUrlRecurring recognises are Daily, Weekly, 2Weeks,
        /// 2Months, Quarterly, Semiannual and Yearly. Anything else, including null, gives a
        /// monthly subscription.
        /// </summary>
        public string SubscriptionInterval { get; set; }
        /// <summary>
        /// Controls whether srt is sent; see the check in GetSubmitUrlRecurring.
        /// </summary>
        public int RecurringOccurances { get; set; }

        private string EndpointUrl
        {
            get { return TestMode ? "https://www.sandbox.paypal.com/cgi-bin/webscr" : "https://www.paypal.com/cgi-bin/webscr"; }
        }

        /// <summary>
        /// Address of a cart upload of the given items, with the order's tax, shipping and
        /// handling, and discount
        /// </summary>
        public string GetSubmitUrl(int itemCount, string[] itemName, decimal[] itemPrice, int[] itemQuantity, decimal tax, decimal shipping, string invoice, decimal discount, decimal total)
        {
            // "_cart" together with upload=1 sends the whole cart in one request, rather than a
            // single item.
            NameValueCollection data = CommonParameters("_cart", invoice);
            data.Add("upload", "1");
            data.Add("paymentaction", paymentaction);
            // Each array must hold at least itemCount entries, or an IndexOutOfRangeException is
            // thrown. PayPal's item numbers start at 1, so array index 0 becomes item_name_1,
            // amount_1 and quantity_1.
            for (int i = 0; i < itemCount; i++)
            {
                string n = (i + 1).ToString(CultureInfo.InvariantCulture);
                // An empty item name is left out, but that item's amount and quantity are still
                // sent.
                Set(data, "item_name_" + n, itemName[i]);
                data.Add("amount_" + n, Format(itemPrice[i]));
                data.Add("quantity_" + n, itemQuantity[i].ToString(CultureInfo.InvariantCulture));
            }
            data.Add("tax_cart", Format(tax));
            // The shipping argument is sent as handling_cart; no separate shipping field is
            // written.
            data.Add("handling_cart", Format(shipping));
            // The discount is always sent, even when it is 0.00.
            data.Add("discount_amount_cart", Format(discount));
            return EndpointUrl + "?" + ValvilioWebClient.JoinParameters(data);
        }

        /// <summary>
        /// Address of a subscription of Amount every SubscriptionInterval, RecurringOccurances
        /// times (9999 or less than 2: until cancelled)
        /// </summary>
        public string GetSubmitUrlRecurring()
        {
            NameValueCollection data = CommonParameters("_xclick-subscriptions", InvoiceNo);
            Set(data, "item_name", ItemName);
            data.Add("a3", Format(Amount));
            // p3 is the count and t3 the unit of the billing period. For example, "2Weeks" gives
            // p3=2 and t3=W, meaning every two weeks.
            switch (SubscriptionInterval)
            {
                case "Daily": data.Add("p3", "1"); data.Add("t3", "D"); break;
                case "Weekly": data.Add("p3", "1"); data.Add("t3", "W"); break;
                case "2Weeks": data.Add("p3", "2"); data.Add("t3", "W"); break;
                case "2Months": data.Add("p3", "2"); data.Add("t3", "M"); break;
                case "Quarterly": data.Add("p3", "3"); data.Add("t3", "M"); break;
                case "Semiannual": data.Add("p3", "6"); data.Add("t3", "M"); break;
                case "Yearly": data.Add("p3", "1"); data.Add("t3", "Y"); break;
                default: data.Add("p3", "1"); data.Add("t3", "M"); break;
            }
            data.Add("src", "1");
            // With 12 occurrences, srt=12 is sent. With 0, 1 or 9999, srt is left out.
            if (RecurringOccurances >= 2 && RecurringOccurances != 9999)
            {
                data.Add("srt", RecurringOccurances.ToString(CultureInfo.InvariantCulture));
            }
            data.Add("no_note", "1");
            return EndpointUrl + "?" + ValvilioWebClient.JoinParameters(data);
        }

        /// <summary>
        /// The invoice is written to both "invoice" and "custom", and the notify, return and cancel
        /// addresses are added only when they are set.
        /// </summary>
        private NameValueCollection CommonParameters(string cmd, string invoice)
        {
            NameValueCollection data = new NameValueCollection();
            data.Add("cmd", cmd);
            Set(data, "business", MerchantEmail);
            Set(data, "invoice", invoice);
            Set(data, "custom", invoice);
            // Currency must be a specific culture name: "en-GB" gives "GBP". A neutral or unknown
            // name makes RegionInfo throw an ArgumentException.
            data.Add("currency_code", new RegionInfo(Currency).ISOCurrencySymbol);
            data.Add("charset", "utf-8");
            Set(data, "image_url", LogoUrl);
            Set(data, "email", BuyerEmail);
            Set(data, "first_name", FirstName);
            Set(data, "last_name", LastName);
            Set(data, "address1", Address1);
            Set(data, "address2", Address2);
            Set(data, "city", City);
            Set(data, "state", State);
            Set(data, "zip", Zip);
            Set(data, "country", Country);
            Set(data, "return", SuccessUrl);
            Set(data, "cancel_return", CancelUrl);
            Set(data, "notify_url", IPNUrl);
            return data;
        }

        /// <summary>
        /// Skips null or empty values so that optional fields are never sent blank. Required fields
        /// use Add directly instead.
        /// </summary>
        private static void Set(NameValueCollection data, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                data.Add(name, value);
            }
        }

        /// <summary>
        /// Uses invariant culture with two decimals, so 1234.5 becomes "1234.50" with no group
        /// separator in any culture.
        /// </summary>
        private static string Format(decimal amount)
        {
            return amount.ToString("F2", CultureInfo.InvariantCulture);
        }
    }
}
