/*
 * Sends one card payment to the gateway as a form post and turns the reply into a PaymentStatus.
 * Process puts the request fields into an ordinally sorted dictionary and copies them into the
 * posted collection. When a secret is set, it also appends a SecureHash computed over those same
 * sorted fields. The reply body is then parsed as name=value pairs and read by its vpc_ keys.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Commonwealth Bank CommWeb: Virtual Payment Client, 2-party (merchant hosted) payments
    /// </summary>
    internal sealed class CommWeb : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "CommWeb"; }
        }

        private string PaymentUrl
        {
            get { return "https://migs.mastercard.com.au/vpcdps"; }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();
            string result;

            // CommWeb's test merchant is the merchant ID with TEST in front, at the same address
            string merchant = TestMode && !MerchantId.StartsWith("TEST", StringComparison.OrdinalIgnoreCase) ? "TEST" + MerchantId : MerchantId;

            // Ordinal ordering keeps the hash input in a fixed byte order. The two hash fields are
            // added only to req, so they are never part of the signed text.
            SortedDictionary<string, string> fields = new SortedDictionary<string, string>(StringComparer.Ordinal);
            fields.Add("vpc_Version", "1");
            fields.Add("vpc_Command", "pay");
            fields.Add("vpc_AccessCode", MerchantKey);
            fields.Add("vpc_Merchant", merchant);
            // The order ID plus a local timestamp to the second gives each attempt a distinct
            // reference, even when the same order is retried.
            fields.Add("vpc_MerchTxnRef", ShoppingCart.OrderID + "-" + DateTime.Now.ToString("yyyyMMddHHmmss"));
            fields.Add("vpc_OrderInfo", StringTool.Truncate(ShoppingCart.Summary ?? "Online Order", 34));
            // The total is sent in cents. For example, 12.345 rounds half to even to 12.34 and is
            // sent as 1234. Convert.ToInt32 throws OverflowException when the total exceeds the
            // int range.
            fields.Add("vpc_Amount", Convert.ToInt32(Math.Round(ShoppingCart.Total, 2) * 100).ToString(CultureInfo.InvariantCulture));
            fields.Add("vpc_CardNum", account.AccountNumber);
            // Swaps the two halves, so "0927" becomes "2709". ExpireDate needs at least four
            // characters, or Substring throws.
            fields.Add("vpc_CardExp", account.ExpireDate.Substring(2, 2) + account.ExpireDate.Substring(0, 2));
            fields.Add("vpc_CardSecurityCode", account.CVV2);

            NameValueCollection req = new NameValueCollection();
            foreach (KeyValuePair<string, string> field in fields)
            {
                req.Add(field.Key, field.Value);
            }

            // The secure hash secret (kept in the AppID setting) signs the sorted fields when given
            if (!string.IsNullOrEmpty(GatewayId))
            {
                req.Add("vpc_SecureHash", SecureHash(fields, GatewayId));
                req.Add("vpc_SecureHashType", "SHA256");
            }

            using (ValvilioWebClient client = new ValvilioWebClient())
            {
                result = client.Post(PaymentUrl, req, Encoding.UTF8);
            }

            NameValueCollection reply = ValvilioWebClient.SplitParameters("?" + result);
            // Only the exact code "0" counts as approved. A missing code reads as null and is
            // reported as Declined.
            status.Success = reply["vpc_TxnResponseCode"] == "0";
            status.Status = status.Success ? "Approved" : "Declined";
            status.TransID = reply["vpc_TransactionNo"];
            status.AuthCode = reply["vpc_AuthorizeId"];
            status.Notes = reply["vpc_Message"];

            return status;
        }

        /// <summary>
        /// HMAC-SHA256 (upper-case hex) of the fields as name=value pairs joined by '&amp;', keyed with the hex secret
        /// </summary>
        private static string SecureHash(SortedDictionary<string, string> fields, string secret)
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, string> field in fields)
            {
                pairs.Add(field.Key + "=" + field.Value);
            }

            // Each pair of hex characters becomes one key byte, so a 4-character secret gives a
            // 2-byte key. An odd trailing character is ignored, and non-hex text throws
            // FormatException.
            byte[] key = new byte[secret.Length / 2];
            for (int i = 0; i < key.Length; i++)
            {
                key[i] = Convert.ToByte(secret.Substring(i * 2, 2), 16);
            }

            using (HMACSHA256 hmac = new HMACSHA256(key))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(string.Join("&", pairs.ToArray())));
                // Removing the dashes from BitConverter's output leaves 64 upper-case hex
                // characters for the 32-byte hash.
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
