/*
 * Charges a card in one form-encoded POST to the gateway's charges endpoint and turns the JSON
 * reply into a PaymentStatus. Process gathers the customer, card and cart fields and authenticates
 * with MerchantKey as the basic-auth user. It reads the reply body both when the call succeeds and
 * when it fails with an HTTP error. TestMode picks the endpoint, and AuthorizeOnly decides whether
 * the charge is captured.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Pin Payments: card charges through the REST API (secret key as the basic-auth user)
    /// </summary>
    internal sealed class PinPaymentsGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "Pin Payments"; }
        }

        private string PaymentUrl
        {
            get
            {
                if (TestMode)
                {
                    return "https://test-api.pinpayments.com/1/charges";
                }

                return "https://api.pinpayments.com/1/charges";
            }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();
            NameValueCollection req = new NameValueCollection();
            string result;

            req.Add("email", customer.Email);
            req.Add("description", ShoppingCart.Summary ?? "Online Order");
            // The amount is sent in cents, so a total of 12.50 becomes 1250.
            req.Add("amount", Convert.ToInt32(Math.Round(ShoppingCart.Total, 2) * 100).ToString(CultureInfo.InvariantCulture));
            req.Add("currency", GetCurrency(StoreCulture ?? "en-AU"));
            req.Add("ip_address", customer.IPAddress);
            // With capture set to false, the charge is only authorized and not taken.
            req.Add("capture", AuthorizeOnly ? "false" : "true");
            req.Add("card[number]", account.AccountNumber);
            // ExpireDate is read as MMYY, so "0927" sends month "09" and year "2027".
            req.Add("card[expiry_month]", account.ExpireDate.Substring(0, 2));
            req.Add("card[expiry_year]", "20" + account.ExpireDate.Substring(2, 2));
            req.Add("card[cvc]", account.CVV2);
            req.Add("card[name]", account.NameOnAccount);
            req.Add("card[address_line1]", account.CardHolderAddress);
            req.Add("card[address_city]", account.CardHolderCity);
            req.Add("card[address_postcode]", account.CardHolderZip);
            req.Add("card[address_state]", account.CardHolderState);
            req.Add("card[address_country]", account.CardHolderCountry);

            using (ValvilioWebClient client = new ValvilioWebClient())
            {
                // The key is the user name and the password is empty, so the encoded credential is
                // MerchantKey followed by a colon.
                client.Headers.Add(HttpRequestHeader.Authorization, "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(MerchantKey + ":")));
                try
                {
                    result = client.Post(PaymentUrl, req, Encoding.UTF8);
                }
                catch (WebException error)
                {
                    // declines and invalid requests come back as 4xx with a JSON error body
                    if (error.Response == null)
                    {
                        // No response means the request never got an HTTP answer, so the error
                        // goes to the caller instead of being parsed.
                        throw;
                    }

                    using (StreamReader reader = new StreamReader(error.Response.GetResponseStream()))
                    {
                        result = reader.ReadToEnd();
                    }
                }
            }

            // Success bodies carry the charge under "response". Error bodies have no "response"
            // and put charge_token and error_description at the top level, which the declined
            // branch reads instead.
            JObject reply = JObject.Parse(result);
            JToken charge = reply["response"];
            // Success needs both the response object and its success flag, so an error body always
            // ends up Declined.
            status.Success = charge != null && (bool)charge["success"];
            if (status.Success)
            {
                status.Status = "Approved";
                status.TransID = (string)charge["token"];
                // No separate authorization code is read, so the charge token fills both TransID
                // and AuthCode.
                status.AuthCode = status.TransID;
                status.Notes = (string)charge["status_message"];
            }
            else
            {
                status.Status = "Declined";
                status.TransID = charge != null ? (string)charge["token"] : (string)reply["charge_token"];
                status.Notes = charge != null ? (string)charge["error_message"] : (string)reply["error_description"];
            }

            return status;
        }
    }
}
