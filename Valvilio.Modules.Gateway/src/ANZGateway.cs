using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// ANZ eGate hosted gateway (Virtual Payment Client, 3-party): MerchantId is the merchant,
    /// UserId the access code and Password the secure hash secret.
    /// </summary>
    internal sealed class ANZGateway : ValvilioHostedGateway
    {
        public override string Name
        {
            get { return "ANZ eGate"; }
        }

        private string HostedRedirectUrl
        {
            get { return "https://migs.mastercard.com.au/vpcpay"; }
        }

        /// <summary>
        /// Posts the order to the ANZ payment page; ANZ's test profile of a merchant is the
        /// merchant id with TEST in front.
        /// </summary>
        public override void HostedRedirect(ICustomer customer)
        {
            string merchant = MerchantId;
            if (TestMode && !merchant.StartsWith("TEST", StringComparison.OrdinalIgnoreCase))
            {
                merchant = "TEST" + merchant;
            }

            SortedDictionary<string, string> fields = new SortedDictionary<string, string>(StringComparer.Ordinal);
            fields.Add("vpc_Version", "1");
            fields.Add("vpc_Command", "pay");
            fields.Add("vpc_AccessCode", UserId);
            fields.Add("vpc_Merchant", merchant);
            fields.Add("vpc_MerchTxnRef", ShoppingCart.OrderID.ToString());
            fields.Add("vpc_OrderInfo", "Order " + ShoppingCart.OrderID);
            fields.Add("vpc_Amount", Convert.ToInt32(Math.Round(ShoppingCart.Total, 2) * 100).ToString());
            fields.Add("vpc_Locale", "en");
            fields.Add("vpc_ReturnURL", HostedReturnUrl);
            fields.Add("vpc_SecureHash", SecureHash(fields));
            fields.Add("vpc_SecureHashType", "SHA256");

            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write("<html><head>");
            HttpContext.Current.Response.Write("</head><body onload='document.form1.submit()'>");
            HttpContext.Current.Response.Write("<form action='" + HostedRedirectUrl + "' name='form1' method='post'>");
            foreach (KeyValuePair<string, string> field in fields)
            {
                HttpContext.Current.Response.Write("<input type='hidden' name='" + field.Key + "' value='" + HttpUtility.HtmlAttributeEncode(field.Value) + "'>");
            }
            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body></html>");
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// Reads the payment page's answer (vpc_ fields in the query string); an answer whose
        /// secure hash does not match is declined.
        /// </summary>
        public override PaymentStatus HandleHostedReturn()
        {
            var query = HttpContext.Current.Request.QueryString;
            SortedDictionary<string, string> fields = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (string key in query.AllKeys.Where(k => k != null && (k.StartsWith("vpc_") || k.StartsWith("user_"))))
            {
                fields.Add(key, query[key]);
            }

            PaymentStatus status = new PaymentStatus();
            status.TransID = query["vpc_TransactionNo"];
            status.Notes = query["vpc_Message"];
            status.Success = query["vpc_TxnResponseCode"] == "0"
                && string.Equals(SecureHash(fields), query["vpc_SecureHash"], StringComparison.OrdinalIgnoreCase);
            if (status.Success)
            {
                status.AuthCode = query["vpc_AuthorizeId"];
                status.Status = "APPROVED";
            }
            else
            {
                status.Status = "DECLINED";
            }
            return status;
        }

        /// <summary>
        /// HMAC-SHA256 (key: the hex secret) of name=value pairs joined by &amp;, in name order,
        /// of every vpc_ and user_ field but the hash fields themselves; upper-case hex.
        /// </summary>
        private string SecureHash(SortedDictionary<string, string> fields)
        {
            string data = string.Join("&", fields.Where(f => f.Key != "vpc_SecureHash" && f.Key != "vpc_SecureHashType").Select(f => f.Key + "=" + f.Value));
            byte[] key = Enumerable.Range(0, Password.Length / 2).Select(i => Convert.ToByte(Password.Substring(i * 2, 2), 16)).ToArray();
            using (HMACSHA256 hmac = new HMACSHA256(key))
            {
                return BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(data))).Replace("-", string.Empty);
            }
        }
    }
}
