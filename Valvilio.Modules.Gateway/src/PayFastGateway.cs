/*
 * Sends the buyer to PayFast with a signed form post, and turns the buyer's return or PayFast's
 * notification into a PaymentStatus. HostedRedirect builds an ordered field list and drops the
 * empty entries. It signs the list with an MD5 hash of the Encode-d key=value pairs joined by "&",
 * then writes an auto-submitting form carrying the same fields plus the signature. The return and
 * cancel addresses carry payment_status and m_payment_id in their query strings, so
 * HandleHostedReturn can read the outcome the same way from either source. The signature only
 * matches if Encode, the field order and the trimming stay exactly as they are.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// PayFast hosted gateway: MerchantId is the merchant id and MerchantKey the merchant key.
    /// </summary>
    internal sealed class PayFastGateway : ValvilioHostedGateway
    {
        public override string Name
        {
            get { return "PayFast"; }
        }

        private string HostedRedirectUrl
        {
            get
            {
                if (TestMode)
                {
                    return "https://sandbox.payfast.co.za/eng/process";
                }
                return "https://www.payfast.co.za/eng/process";
            }
        }

        /// <summary>
        /// Posts the order to PayFast. PayFast sends the buyer to return_url only after a
        /// successful payment and to cancel_url when the buyer cancels; its notification (ITN)
        /// posts payment_status to notify_url.
        /// </summary>
        public override void HostedRedirect(ICustomer customer)
        {
            string orderId = ShoppingCart.OrderID.ToString();
            // If HostedReturnUrl already has a query string, the extra values are appended with
            // "&". For example, "return.aspx?gw=1" becomes
            // "return.aspx?gw=1&payment_status=COMPLETE&m_payment_id=42".
            string join = HostedReturnUrl.Contains("?") ? "&" : "?";

            // PayFast signs the fields in this order, leaving out empty ones
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            fields.Add(new KeyValuePair<string, string>("merchant_id", MerchantId));
            fields.Add(new KeyValuePair<string, string>("merchant_key", MerchantKey));
            fields.Add(new KeyValuePair<string, string>("return_url", HostedReturnUrl + join + "payment_status=COMPLETE&m_payment_id=" + orderId));
            fields.Add(new KeyValuePair<string, string>("cancel_url", HostedReturnUrl + join + "payment_status=CANCELLED&m_payment_id=" + orderId));
            fields.Add(new KeyValuePair<string, string>("notify_url", NotificationUrl));
            fields.Add(new KeyValuePair<string, string>("name_first", customer.FirstName));
            fields.Add(new KeyValuePair<string, string>("name_last", customer.LastName));
            fields.Add(new KeyValuePair<string, string>("email_address", customer.Email));
            fields.Add(new KeyValuePair<string, string>("m_payment_id", orderId));
            // The amount uses invariant culture with two decimals, so 10.5 becomes "10.50" and
            // never "10,50".
            fields.Add(new KeyValuePair<string, string>("amount", Math.Round(ShoppingCart.Total, 2).ToString("0.00", CultureInfo.InvariantCulture)));
            fields.Add(new KeyValuePair<string, string>("item_name", "Order " + orderId));
            // The same filtered list feeds both the signature and the form, so the signed fields
            // are exactly the posted ones. Dropping null values also keeps the Trim calls below
            // from throwing.
            fields = fields.Where(f => !string.IsNullOrEmpty(f.Value)).ToList();

            string signature;
            using (MD5 md5 = MD5.Create())
            {
                // Each value is trimmed and then Encode-d, and the form below posts the same
                // trimmed values. A name of "Order 42" is signed as item_name=Order+42.
                string data = string.Join("&", fields.Select(f => f.Key + "=" + Encode(f.Value.Trim())));
                // BitConverter gives "AB-CD-…". Removing the dashes and lower-casing turns that
                // into 32 lowercase hex characters.
                signature = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(data))).Replace("-", string.Empty).ToLowerInvariant();
            }

            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write("<html><head>");
            HttpContext.Current.Response.Write("</head><body onload='document.form1.submit()'>");
            HttpContext.Current.Response.Write("<form action='" + HostedRedirectUrl + "' name='form1' method='post'>");
            foreach (KeyValuePair<string, string> field in fields)
            {
                // HtmlAttributeEncode only protects the attribute markup. The browser decodes it
                // again, so PayFast receives the trimmed raw value that was signed.
                HttpContext.Current.Response.Write("<input type='hidden' name='" + field.Key + "' value='" + HttpUtility.HtmlAttributeEncode(field.Value.Trim()) + "'>");
            }
            HttpContext.Current.Response.Write("<input type='hidden' name='signature' value='" + signature + "'>");
            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body></html>");
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// Maps payment_status (COMPLETE, CANCELLED, FAILED) from the return address or from
        /// PayFast's notification post.
        /// </summary>
        public override PaymentStatus HandleHostedReturn()
        {
            HttpRequest request = HttpContext.Current.Request;
            // The HttpRequest indexer searches the query string and then the posted form, among
            // other collections. That lets the same code read the redirect back and the
            // notification post.
            string paymentStatus = request["payment_status"];

            PaymentStatus status = new PaymentStatus();
            // pf_payment_id is used when the request has it; otherwise the m_payment_id that
            // HostedRedirect put into the return and cancel addresses is used.
            status.TransID = request["pf_payment_id"] ?? request["m_payment_id"];
            // Only the exact value "COMPLETE" succeeds. "CANCELLED" gets its own status, and
            // anything else, including a missing value, is reported as declined.
            status.Success = paymentStatus == "COMPLETE";
            if (status.Success)
            {
                status.AuthCode = "APPROVED";
                status.Notes = "Your transaction has been approved";
                status.Status = "APPROVED";
            }
            else if (paymentStatus == "CANCELLED")
            {
                status.Notes = "Your transaction has been cancelled";
                status.Status = "CANCELLED";
            }
            else
            {
                status.Notes = "Your transaction has been declined";
                status.Status = "DECLINED";
            }
            return status;
        }

        /// <summary>
        /// Url-encodes as PayFast's signature expects: letters, digits and -_. stay, spaces
        /// become +, every other byte %XX in upper case.
        /// </summary>
        private static string Encode(string value)
        {
            // The value is encoded byte by byte from its UTF-8 form, so a non-ASCII character
            // becomes several escapes: "é" (bytes C3 A9) becomes "%C3%A9", and "a/b" becomes
            // "a%2Fb".
            StringBuilder encoded = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value))
            {
                // Bytes of 0x80 and above cast to characters outside every range tested below, so
                // they always fall through to the %XX branch.
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.')
                {
                    encoded.Append(c);
                }
                else if (c == ' ')
                {
                    encoded.Append('+');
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
