/*
 * Charges the card token that the Stripe Checkout form left in the session, posting a form-encoded
 * request to the charges endpoint with the secret key and mapping the JSON reply to a
 * PaymentStatus. A missing token declines at once, without a network call. Declines arrive as an
 * HTTP error whose body holds an error object, so that body is read and parsed the same way as a
 * success reply.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.Stripe;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Stripe Checkout: charges the card token that the Checkout form handed to the page
    /// (kept in the session as "StripeCheckoutToken") with the secret key
    /// </summary>
    internal sealed class StripeCheckout : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "Stripe Checkout"; }
        }

        /// <summary>
        /// Stripe tells test from live by the key, at one address
        /// </summary>
        private string PaymentUrl
        {
            get { return "https://api.stripe.com/v1/charges"; }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();
            // The null-conditional chain yields null outside a request or without a session, which
            // falls into the decline below.
            StripeToken token = HttpContext.Current?.Session?["StripeCheckoutToken"] as StripeToken;
            if (token == null || string.IsNullOrEmpty(token.Id))
            {
                status.Success = false;
                status.Status = "Declined";
                status.Notes = "No card token was received from Stripe Checkout.";
                return status;
            }

            // the amount goes in the currency's smallest unit, as the Checkout form shows it
            CultureInfo culture = new CultureInfo(StoreCulture ?? "en-US");
            // Scale factor for the smallest unit: 100 for a culture with two currency digits, and
            // 1 for a culture with none.
            decimal unit = (decimal)Math.Pow(10, culture.NumberFormat.CurrencyDecimalDigits);

            NameValueCollection req = new NameValueCollection();
            // Example with two digits: a total of 19.99 gives 1999.00, which is written as "1999".
            req.Add("amount", Math.Round(ShoppingCart.Total * unit).ToString("0", CultureInfo.InvariantCulture));
            req.Add("currency", GetCurrency(culture.Name).ToLowerInvariant());
            req.Add("source", token.Id);
            req.Add("description", ShoppingCart.Summary ?? "Online Order");
            req.Add("receipt_email", customer.Email);
            // With capture set to false, the charge is only authorized and is not captured yet.
            req.Add("capture", AuthorizeOnly ? "false" : "true");

            string result;
            using (ValvilioWebClient client = new ValvilioWebClient())
            {
                // Basic authentication, with the secret key as the user name and an empty
                // password.
                client.Headers.Add(HttpRequestHeader.Authorization, "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(MerchantKey + ":")));
                try
                {
                    result = client.Post(PaymentUrl, req, Encoding.UTF8);
                }
                catch (WebException error)
                {
                    // a declined card comes back as 402 with an error object
                    if (error.Response == null)
                    {
                        // No response means the request never got an HTTP answer, so there is no
                        // body to parse and the error propagates.
                        throw;
                    }

                    using (StreamReader reader = new StreamReader(error.Response.GetResponseStream()))
                    {
                        result = reader.ReadToEnd();
                    }
                }
            }

            JObject reply = JObject.Parse(result);
            JToken fault = reply["error"];
            // A missing paid field casts to null and counts as not paid. Success therefore needs
            // an explicit paid true, no error object and a status other than failed.
            status.Success = fault == null && (bool?)reply["paid"] == true && (string)reply["status"] != "failed";
            if (status.Success)
            {
                status.Status = "Approved";
                status.TransID = (string)reply["id"];
                status.AuthCode = status.TransID;
                status.Notes = (string)reply["outcome"]?["seller_message"];
            }
            else
            {
                status.Status = "Declined";
                // When the decline comes as an error object, the charge id is read from that
                // object, if a charge was created. Otherwise the id and failure message come from
                // the charge itself.
                status.TransID = fault != null ? (string)fault["charge"] : (string)reply["id"];
                status.Notes = fault != null ? (string)fault["message"] : (string)reply["failure_message"];
            }

            return status;
        }
    }
}
