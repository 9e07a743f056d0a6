/*
 * Starts a Square hosted checkout for the cart, then reads the buyer's return to report the
 * outcome. HostedRedirect builds a one-line order for the whole cart total, posts it through Send
 * and redirects the browser to the page Square returns. HandleHostedReturn runs in a later
 * request, when Square sends the buyer back to HostedReturnUrl. Both API calls go through Send,
 * which signs each request with MerchantKey as a bearer token and targets the sandbox or live base
 * address chosen by TestMode.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Square Checkout (hosted) gateway: MerchantId is the merchant's support e-mail, MerchantKey
    /// the access token and GatewayId the location id (the account's first location when empty).
    /// </summary>
    internal sealed class SquareHostedGateway : ValvilioHostedGateway
    {
        public override string Name
        {
            get { return "Square Checkout"; }
        }

        /// <summary>
        /// Both base addresses end in a slash, so Send can append a relative path such as
        /// "locations".
        /// </summary>
        private string ApiUrl
        {
            get
            {
                if (TestMode)
                {
                    return "https://connect.squareupsandbox.com/v2/";
                }
                return "https://connect.squareup.com/v2/";
            }
        }

        /// <summary>
        /// Creates a Square checkout for the cart total and sends the buyer to its page.
        /// </summary>
        public override void HostedRedirect(ICustomer customer)
        {
            string locationId = GatewayId;
            if (string.IsNullOrEmpty(locationId))
            {
                // With no configured location, the first location listed for the token's account
                // is used, at the cost of an extra GET on every redirect.
                locationId = (string)Send("GET", "locations", null)["locations"][0]["id"];
            }

            string orderId = ShoppingCart.OrderID.ToString();
            // The whole cart becomes a single item of quantity 1, priced at the total in minor
            // units. A total of 19.99 stays 19.99 after rounding and is sent as 1999.
            JObject lineItem = new JObject(
                new JProperty("name", "Order " + orderId),
                new JProperty("quantity", "1"),
                new JProperty("base_price_money", new JObject(
                    new JProperty("amount", Convert.ToInt64(Math.Round(ShoppingCart.Total, 2) * 100)),
                    new JProperty("currency", GetCurrency(string.IsNullOrEmpty(StoreCulture) ? "en-US" : StoreCulture)))));
            // Fresh GUIDs on every call mean a repeated redirect creates a new checkout rather
            // than replaying the earlier one.
            JObject checkout = new JObject(
                new JProperty("idempotency_key", Guid.NewGuid().ToString()),
                new JProperty("order", new JObject(
                    new JProperty("idempotency_key", Guid.NewGuid().ToString()),
                    new JProperty("order", new JObject(
                        new JProperty("location_id", locationId),
                        new JProperty("reference_id", orderId),
                        new JProperty("line_items", new JArray(lineItem)))))),
                new JProperty("merchant_support_email", MerchantId),
                new JProperty("pre_populate_buyer_email", customer.Email),
                new JProperty("redirect_url", HostedReturnUrl));

            JObject response = Send("POST", "locations/" + locationId + "/checkouts", checkout.ToString());
            // Passing true ends the current response, so nothing after the redirect runs in this
            // request.
            HttpContext.Current.Response.Redirect((string)response["checkout"]["checkout_page_url"], true);
        }

        /// <summary>
        /// Square returns to redirect_url with checkoutId, referenceId and, once the payment is
        /// taken, transactionId.
        /// </summary>
        public override PaymentStatus HandleHostedReturn()
        {
            // Only the presence of transactionId decides success; its value is not checked against
            // Square here.
            string transactionId = HttpContext.Current.Request.QueryString["transactionId"];

            PaymentStatus status = new PaymentStatus();
            status.Success = !string.IsNullOrEmpty(transactionId);
            if (status.Success)
            {
                status.TransID = transactionId;
                status.AuthCode = transactionId;
                status.Notes = "Your transaction has been approved";
                status.Status = "APPROVED";
            }
            else
            {
                // With no payment taken, the checkout id is kept as the reference and AuthCode
                // stays unset.
                status.TransID = HttpContext.Current.Request.QueryString["checkoutId"];
                status.Notes = "Your transaction has been declined";
                status.Status = "DECLINED";
            }
            return status;
        }

        /// <summary>
        /// Returns the parsed JSON body. A body is written only for calls that carry one, such as
        /// the checkout POST. An HTTP error status surfaces as a WebException from GetResponse,
        /// which is not caught here.
        /// </summary>
        private JObject Send(string method, string path, string body)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ApiUrl + path);
            request.Method = method;
            request.Accept = "application/json";
            request.Headers.Add("Authorization", "Bearer " + MerchantKey);
            if (body != null)
            {
                request.ContentType = "application/json";
                byte[] data = Encoding.UTF8.GetBytes(body);
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }

            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return JObject.Parse(reader.ReadToEnd());
            }
        }
    }
}
