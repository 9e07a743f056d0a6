/*
 * Sends the shopper to the Authorize.Net hosted payment form and checks the answer posted back.
 * HostedRedirect signs the login, a random sequence, a Unix timestamp and the rounded cart total
 * with HMAC_MD5. AuthNetHostedPost then turns the fields into a query string and redirects the
 * browser. HandleHostedReturn runs on the later request that carries the posted reply and reads
 * the same cart total and order id, so the cart must still hold the order that was sent.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    using System;

    internal sealed class AuthorizeNetSIMGateway : ValvilioHostedGateway
    {
        public override string Name
        {
            get 
            {
                return "Authorize.Net SIM"; 
            }
        }

        private string HostedRedirectUrl
        {
            get
            {
                // TestMode picks the test host here, and the same flag is also sent as
                // x_test_request.
                if (this.TestMode)
                {
                    return "https://test.authorize.net/gateway/transact.dll";
                }
                else
                {
                    return "https://secure.authorize.net/gateway/transact.dll";
                }
            }
        }

        public override PaymentStatus HandleHostedReturn()
        {
            // Each form field is copied only when it was posted, so a missing one keeps the
            // PaymentStatus default. Status first holds the raw x_response_code, and only "1"
            // leads to the lookup below. It is then overwritten with APPROVED or DECLINED, so the
            // raw code is never returned.
            PaymentStatus _Status = new PaymentStatus();
            if (HttpContext.Current.Request.Form["x_response_code"] != null)
            {
                _Status.Status = HttpContext.Current.Request.Form["x_response_code"];
            }
            if (HttpContext.Current.Request.Form["x_response_reason_text"] != null)
            {
                _Status.Notes = HttpContext.Current.Request.Form["x_response_reason_text"];
            }
            if (HttpContext.Current.Request.Form["x_trans_id"] != null)
            {
                _Status.TransID = HttpContext.Current.Request.Form["x_trans_id"];
            }
            // The posted answer counts only as the gateway records the transaction: approved, for this order and its total.
            var recorded = _Status.Status == "1" ? new Reporting.GetTransactionDetails().GetTranDetailList(this.MerchantId, this.MerchantKey, this.TestMode, _Status.TransID) : null;
            _Status.Success = recorded != null && recorded.responseCode == 1 && recorded.authAmount == System.Math.Round(ShoppingCart.Total, 2)
                && recorded.order != null && recorded.order.invoiceNumber == ShoppingCart.OrderID.ToString();
            if (_Status.Success)
            {
                // AuthCode is taken only on success, so a declined status never carries it.
                if (HttpContext.Current.Request.Form["x_auth_code"] != null)
                {
                    _Status.AuthCode = HttpContext.Current.Request.Form["x_auth_code"];
                }
                _Status.Status = "APPROVED";
            }
            else
            {
                _Status.Status = "DECLINED";
            }
            return _Status;
        }

        public override void HostedRedirect(Valvilio.Modules.Common.ICustomer customer)
        {
            string MyPostBackURL = this.HostedReturnUrl;         // Return URL
            string ReceiptLinkText = this.CustomText;
            string LoginId = this.MerchantId;      // API LOGIN
            string TxnKey = this.MerchantKey;      // TXN KEY
            string invoiceId = ShoppingCart.OrderID.ToString();

            Random gen = new Random();
            // The sequence is a random number from 0 to 999, and timeStamp is whole seconds since
            // 1970-01-01 UTC. Both go into the hash and are also posted unchanged.
            string sequence = gen.Next(0, 1000).ToString();
            string timeStamp = ((Int32)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds).ToString();
            decimal total = System.Math.Round(ShoppingCart.Total, 2);

            // The fingerprint text is login^sequence^timestamp^total^ with a trailing caret.
            // Math.Round rounds to even at the midpoint, so 12.345 becomes 12.34. That same
            // decimal is formatted with the current culture both here and for x_amount, so the two
            // strings match.
            string calcString = LoginId + "^" + sequence + "^" + timeStamp + "^" + total + "^";
            string AuthHash = HMAC_MD5(TxnKey, calcString);

            NameValueCollection strPost = new NameValueCollection();

            strPost.Add("x_version", "3.1");
            strPost.Add("x_login", LoginId);
            // bool.ToString yields "True" or "False".
            strPost.Add("x_test_request", TestMode.ToString());

            strPost.Add("x_fp_sequence", sequence);
            strPost.Add("x_fp_timestamp", timeStamp);
            strPost.Add("x_fp_hash", AuthHash);

            strPost.Add("x_invoice_num", invoiceId);
            strPost.Add("x_description", "Store Order");
            strPost.Add("x_amount", total.ToString());

            strPost.Add("x_cust_id", customer.CustomerID.ToString());
            strPost.Add("x_first_name", customer.FirstName);
            strPost.Add("x_receipt_link_method", "POST");
            strPost.Add("x_receipt_link_url", MyPostBackURL);
            strPost.Add("x_receipt_link_text", ReceiptLinkText);
            strPost.Add("x_last_name", customer.LastName);
            strPost.Add("x_address", customer.Address1);
            strPost.Add("x_city", customer.City);
            strPost.Add("x_state", customer.State);
            strPost.Add("x_country", customer.Country);
            strPost.Add("x_company", customer.CompanyName);
            strPost.Add("x_zip", customer.Zip);
            strPost.Add("x_logo_url", CustomUrl);
            strPost.Add("x_color_background", BackgroundUrl);
            strPost.Add("x_show_form", "PAYMENT_FORM");


            // The fields are sent as a browser redirect with every field in the URL query string,
            // not as a form post.
            AuthNetHostedPost(this.HostedRedirectUrl, strPost);

        }

        private void AuthNetHostedPost(string url, NameValueCollection values)
        {

            StringBuilder SB = null;
            SB = new StringBuilder();
            foreach (String StrKEy in values.AllKeys)
            {
                if (SB.Length > 0)
                    SB.Append("&");
                SB.Append(HttpUtility.UrlEncode(StrKEy));
                SB.Append("=");
                SB.Append(HttpUtility.UrlEncode(values[StrKEy]));
            }

            // Keys keep their insertion order. Each key and value is URL-encoded, the pairs are
            // joined by &, and the whole string is appended after a ?.
            Uri theURL = new Uri(url + "?" + SB);
            // Response.Redirect with only a URL also ends the current response, so code after it
            // in this request does not run.
            HttpContext.Current.Response.Redirect(theURL.ToString());
            

        }

        /// <summary>
        /// The key and text are read as ASCII, so any character outside ASCII becomes '?' before
        /// hashing. Each byte is written as two lowercase hex digits, with 10 giving "0a", for a
        /// 32-character result.
        /// </summary>
        private string HMAC_MD5(string key, string value)
        {
            byte[] keyBytes = new ASCIIEncoding().GetBytes(key);
            byte[] valueBytes = new ASCIIEncoding().GetBytes(value);
            System.Security.Cryptography.HMACMD5 hmac = new System.Security.Cryptography.HMACMD5(keyBytes);
            byte[] hmacBytes = hmac.ComputeHash(valueBytes);
            string hmac_string = "";
            for (int i = 0; i < hmacBytes.Length; i++)
            {
                hmac_string += hmacBytes[i].ToString("x").PadLeft(2, '0');
            }

            return hmac_string;
        }
    }
}
