/*
 * Pays a buyer-chosen order reference through three chained signed API calls: set the order total,
 * confirm the order, then authorize with capture unless AuthorizeOnly is set. Call signs each
 * request and returns the XML reply, including error replies. Process stops advancing at the first
 * reply that carries a Code and reports it as declined. PaymentUrl switches between the sandbox
 * and live endpoints on TestMode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Checkout by Amazon (Login and Pay with Amazon, Off-Amazon Payments API): pays the Amazon
    /// order reference that the buyer chose in Amazon's wallet, handed in as the account's RefID.
    /// Merchant ID is the seller ID; GatewayId and GatewayKey are the access key ID and secret key.
    /// </summary>
    internal sealed class CheckoutByAmazonGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "Checkout by Amazon"; }
        }

        private string PaymentUrl
        {
            get
            {
                if (TestMode)
                {
                    return "https://mws.amazonservices.com/OffAmazonPayments_Sandbox/2013-01-01";
                }

                return "https://mws.amazonservices.com/OffAmazonPayments/2013-01-01";
            }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();
            string amount = Math.Round(ShoppingCart.Total, 2).ToString("0.00", CultureInfo.InvariantCulture);
            // A null StoreCulture falls back to "en-US" before it is mapped to a currency code.
            string currency = GetCurrency(StoreCulture ?? "en-US");

            // the order reference gets its total, is confirmed, then authorized (and captured unless authorize only)
            Dictionary<string, string> order = new Dictionary<string, string>();
            order.Add("AmazonOrderReferenceId", account.RefID);
            order.Add("OrderReferenceAttributes.OrderTotal.Amount", amount);
            order.Add("OrderReferenceAttributes.OrderTotal.CurrencyCode", currency);
            order.Add("OrderReferenceAttributes.SellerOrderAttributes.SellerOrderId", ShoppingCart.OrderID.ToString());
            string reply = Call("SetOrderReferenceDetails", order);

            // Each later call runs only when the previous reply has no Code value. Once a step
            // fails, its reply falls through to the error check below.
            if (GetNodeValue(reply, "Code") == string.Empty)
            {
                Dictionary<string, string> confirm = new Dictionary<string, string>();
                confirm.Add("AmazonOrderReferenceId", account.RefID);
                reply = Call("ConfirmOrderReference", confirm);
            }

            if (GetNodeValue(reply, "Code") == string.Empty)
            {
                Dictionary<string, string> authorize = new Dictionary<string, string>();
                authorize.Add("AmazonOrderReferenceId", account.RefID);
                // The authorization reference joins the order ID and the local time to the second,
                // for example "1042-" followed by yyyyMMddHHmmss.
                authorize.Add("AuthorizationReferenceId", ShoppingCart.OrderID + "-" + DateTime.Now.ToString("yyyyMMddHHmmss"));
                authorize.Add("AuthorizationAmount.Amount", amount);
                authorize.Add("AuthorizationAmount.CurrencyCode", currency);
                authorize.Add("CaptureNow", AuthorizeOnly ? "false" : "true");
                authorize.Add("TransactionTimeout", "0"); // synchronous: the reply holds the outcome
                reply = Call("Authorize", authorize);
            }

            string errorCode = GetNodeValue(reply, "Code");
            // A failed step is declined with Notes of the form "Code: Message" taken from the
            // error reply.
            if (errorCode != string.Empty)
            {
                status.Success = false;
                status.Status = "Declined";
                status.Notes = errorCode + ": " + GetNodeValue(reply, "Message");
                return status;
            }

            // Open = authorized; Closed with MaxCapturesProcessed = authorized and captured
            string state = GetNodeValue(reply, "State");
            string reason = GetNodeValue(reply, "ReasonCode");
            // Approval requires State "Open" (authorized), or "Closed" with ReasonCode
            // "MaxCapturesProcessed" (captured). Notes shows the ReasonCode when there is one, and
            // otherwise the State.
            status.Success = state == "Open" || (state == "Closed" && reason == "MaxCapturesProcessed");
            status.Status = status.Success ? "Approved" : "Declined";
            status.TransID = GetNodeValue(reply, "AmazonAuthorizationId");
            status.AuthCode = status.TransID;
            status.Notes = reason == string.Empty ? state : reason;

            return status;
        }

        /// <summary>
        /// Posts one signed (signature version 2, HmacSHA256) API call and returns its xml reply
        /// </summary>
        private string Call(string action, Dictionary<string, string> values)
        {
            // The ordinal SortedDictionary puts parameters in byte order of their keys, which the
            // signed canonical query needs. A caller key that duplicates one added below makes Add
            // throw ArgumentException.
            SortedDictionary<string, string> fields = new SortedDictionary<string, string>(values, StringComparer.Ordinal);
            fields.Add("AWSAccessKeyId", GatewayId);
            fields.Add("Action", action);
            fields.Add("SellerId", MerchantId);
            fields.Add("SignatureMethod", "HmacSHA256");
            fields.Add("SignatureVersion", "2");
            fields.Add("Timestamp", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture));
            fields.Add("Version", "2013-01-01");

            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, string> field in fields)
            {
                pairs.Add(Encode(field.Key) + "=" + Encode(field.Value));
            }
            // The same encoded query is both signed and posted, so both must use identical
            // ordering and encoding.
            string query = string.Join("&", pairs.ToArray());

            Uri uri = new Uri(PaymentUrl);
            string signature;
            // A null GatewayKey signs with an empty key.
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(GatewayKey ?? string.Empty)))
            {
                // The string to sign is the method, the lowercase host, the path and the query,
                // separated by newlines. For the live URL, the path is
                // "/OffAmazonPayments/2013-01-01".
                string message = "POST\n" + uri.Host.ToLowerInvariant() + "\n" + uri.AbsolutePath + "\n" + query;
                signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(message)));
            }

            using (ValvilioWebClient client = new ValvilioWebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
                try
                {
                    // The Base64 signature can contain '+', '/' and '=', which Encode escapes
                    // before appending.
                    return client.Post(PaymentUrl, query + "&Signature=" + Encode(signature));
                }
                catch (WebException error)
                {
                    // a refused call answers 4xx/5xx with an ErrorResponse (Code, Message)
                    if (error.Response == null)
                    {
                        throw;
                    }

                    using (StreamReader reader = new StreamReader(error.Response.GetResponseStream()))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// RFC 3986 percent-encoding: only A-Z a-z 0-9 - _ . ~ stay as they are
        /// </summary>
        private static string Encode(string value)
        {
            StringBuilder encoded = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value ?? string.Empty))
            {
                // UTF-8 continuation and lead bytes are all 0x80 or higher, so they never match
                // the unreserved set and are always escaped. "é" becomes "%C3%A9" and a space
                // becomes "%20".
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '~')
                {
                    encoded.Append(c);
                }
                else
                {
                    encoded.Append('%').Append(b.ToString("X2"));
                }
            }

            return encoded.ToString();
        }
    }
}
