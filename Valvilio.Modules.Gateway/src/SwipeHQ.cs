using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Swipe HQ Checkout (hosted) gateway: MerchantId is the merchant id and MerchantKey the API
    /// key.
    /// </summary>
    internal sealed class SwipeHQ : ValvilioHostedGateway
    {
        public override string Name
        {
            get { return "Swipe HQ"; }
        }

        private string HostedRedirectUrl
        {
            get { return "https://payment.swipehq.com/"; }
        }

        private string ApiUrl
        {
            get { return "https://api.swipehq.com/"; }
        }

        /// <summary>
        /// Creates a transaction identifier for the cart and sends the buyer to Swipe's payment
        /// page with it.
        /// </summary>
        public override void HostedRedirect(ICustomer customer)
        {
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("merchant_id", MerchantId);
            parameters.Add("api_key", MerchantKey);
            parameters.Add("td_item", "Order " + ShoppingCart.OrderID);
            parameters.Add("td_description", "Order " + ShoppingCart.OrderID);
            parameters.Add("td_amount", Math.Round(ShoppingCart.Total, 2).ToString("0.00", CultureInfo.InvariantCulture));
            parameters.Add("td_default_quantity", "1");
            parameters.Add("td_user_data", ShoppingCart.OrderID.ToString());
            parameters.Add("td_currency", GetCurrency(string.IsNullOrEmpty(StoreCulture) ? "en-NZ" : StoreCulture));
            parameters.Add("td_callback_url", HostedReturnUrl);

            JObject response;
            using (WebClient client = new WebClient())
            {
                response = JObject.Parse(Encoding.UTF8.GetString(client.UploadValues(ApiUrl + "createTransactionIdentifier.php", parameters)));
            }
            if ((int)response["response_code"] != 200)
            {
                throw new Exception((string)response["message"]);
            }

            HttpContext.Current.Response.Redirect(HostedRedirectUrl + "?identifier_id=" + HttpUtility.UrlEncode((string)response["data"]["identifier"]), true);
        }

        /// <summary>
        /// Swipe returns the buyer to the callback address with result (accepted, declined, or
        /// test-accepted / test-declined from an account in development mode, taken only in
        /// TestMode), transaction_id and user_data; its payment notification posts it as status.
        /// </summary>
        public override PaymentStatus HandleHostedReturn()
        {
            HttpRequest request = HttpContext.Current.Request;
            string result = request["result"] ?? request["status"];

            PaymentStatus status = new PaymentStatus();
            status.TransID = request["transaction_id"];
            status.Success = result == "accepted" || (TestMode && result == "test-accepted");
            if (status.Success)
            {
                status.AuthCode = request["transaction_id"];
                status.Notes = "Your transaction has been approved";
                status.Status = "APPROVED";
            }
            else
            {
                status.Notes = "Your transaction has been declined";
                status.Status = "DECLINED";
            }
            return status;
        }
    }
}
