/*
 * Runs a redirect-style payment in two steps. HostedRedirect encrypts the order and customer
 * details into one Crypt value and sends the browser to the gateway with a self-submitting form.
 * HandleHostedReturn later decrypts the crypt value the gateway sends back and maps it to a
 * PaymentStatus. Encrypt and Decrypt share CreateCipher, so both directions use the same key
 * derived from MerchantKey. Success and failure both return to HostedReturnUrl, and only the
 * decrypted Status tells them apart.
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
    /// Sage Pay Form (hosted) gateway: MerchantId is the vendor name and MerchantKey the
    /// encryption password.
    /// </summary>
    internal sealed class SagePayHostedGateway : ValvilioHostedGateway
    {
        public override string Name
        {
            get { return "Sage Pay Form"; }
        }

        private string HostedRedirectUrl
        {
            get
            {
                if (TestMode)
                {
                    return "https://test.sagepay.com/gateway/service/vspform-register.vsp";
                }
                return "https://live.sagepay.com/gateway/service/vspform-register.vsp";
            }
        }

        /// <summary>
        /// Posts the order to Sage Pay with its details in the encrypted Crypt field.
        /// </summary>
        public override void HostedRedirect(ICustomer customer)
        {
            // A state is sent only for US customers; for everyone else it is empty and gets
            // dropped below.
            string state = customer.Country == "US" ? customer.State : string.Empty;
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            // The order id plus a timestamp to the second gives repeat attempts on the same order
            // distinct codes.
            fields.Add(new KeyValuePair<string, string>("VendorTxCode", ShoppingCart.OrderID + "-" + DateTime.Now.ToString("yyyyMMddHHmmss")));
            fields.Add(new KeyValuePair<string, string>("Amount", Math.Round(ShoppingCart.Total, 2).ToString("0.00", CultureInfo.InvariantCulture)));
            fields.Add(new KeyValuePair<string, string>("Currency", GetCurrency(string.IsNullOrEmpty(StoreCulture) ? "en-GB" : StoreCulture)));
            fields.Add(new KeyValuePair<string, string>("Description", "Order " + ShoppingCart.OrderID));
            fields.Add(new KeyValuePair<string, string>("SuccessURL", HostedReturnUrl));
            fields.Add(new KeyValuePair<string, string>("FailureURL", HostedReturnUrl));
            fields.Add(new KeyValuePair<string, string>("CustomerEMail", customer.Email));
            // The billing and delivery blocks get the same customer details under the two
            // prefixes.
            foreach (string prefix in new[] { "Billing", "Delivery" })
            {
                fields.Add(new KeyValuePair<string, string>(prefix + "Surname", customer.LastName));
                fields.Add(new KeyValuePair<string, string>(prefix + "Firstnames", customer.FirstName));
                fields.Add(new KeyValuePair<string, string>(prefix + "Address1", customer.Address1));
                fields.Add(new KeyValuePair<string, string>(prefix + "City", customer.City));
                fields.Add(new KeyValuePair<string, string>(prefix + "PostCode", customer.Zip));
                fields.Add(new KeyValuePair<string, string>(prefix + "Country", customer.Country));
                fields.Add(new KeyValuePair<string, string>(prefix + "State", state));
            }
            // Fields with null or empty values are left out. The rest are joined in list order as
            // Key=Value pairs separated by '&', then encrypted as one string.
            string crypt = Encrypt(string.Join("&", fields.Where(f => !string.IsNullOrEmpty(f.Value)).Select(f => f.Key + "=" + f.Value)));

            // Anything already buffered is discarded, so the page holds only the form.
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write("<html><head>");
            // The onload handler submits the form as soon as the page loads, which carries the
            // browser to the gateway.
            HttpContext.Current.Response.Write("</head><body onload='document.form1.submit()'>");
            HttpContext.Current.Response.Write("<form action='" + HostedRedirectUrl + "' name='form1' method='post'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='VPSProtocol' value='3.00'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='TxType' value='PAYMENT'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='Vendor' value='" + HttpUtility.HtmlAttributeEncode(MerchantId) + "'>");
            // Crypt is "@" followed by hex digits, written as it stands; only the vendor name goes
            // through HtmlAttributeEncode.
            HttpContext.Current.Response.Write("<input type='hidden' name='Crypt' value='" + crypt + "'>");
            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body></html>");
            // The request ends here, so code after the call to HostedRedirect does not run for
            // this request.
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// Sage Pay returns to SuccessURL or FailureURL with the encrypted result in crypt:
        /// Status OK is a payment taken.
        /// </summary>
        public override PaymentStatus HandleHostedReturn()
        {
            // A missing or malformed crypt decrypts to an empty string. That parses to an empty
            // collection and so gives a declined status.
            var result = HttpUtility.ParseQueryString(Decrypt(HttpContext.Current.Request["crypt"]));

            PaymentStatus status = new PaymentStatus();
            status.TransID = result["VPSTxId"];
            status.Notes = result["StatusDetail"];
            // Approval needs a Status of exactly "OK"; any other value, or none, is declined. The
            // transaction id and detail are kept either way.
            status.Success = result["Status"] == "OK";
            if (status.Success)
            {
                status.AuthCode = result["TxAuthNo"];
                status.Status = "APPROVED";
            }
            else
            {
                status.Status = "DECLINED";
            }
            return status;
        }

        /// <summary>
        /// AES-128 (CBC, PKCS#5 padding) with the encryption password as key and as IV; the
        /// result is "@" and upper-case hex.
        /// </summary>
        private string Encrypt(string plainText)
        {
            using (Aes aes = CreateCipher())
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                // BitConverter writes bytes as upper-case hex pairs joined by dashes, and the
                // dashes are removed here, so bytes 0x0A 0xFF become "0AFF".
                return "@" + BitConverter.ToString(encryptor.TransformFinalBlock(data, 0, data.Length)).Replace("-", string.Empty);
            }
        }

        private string Decrypt(string crypt)
        {
            // Returns an empty string instead of throwing when the value is missing or lacks the
            // "@" prefix.
            if (string.IsNullOrEmpty(crypt) || !crypt.StartsWith("@"))
            {
                return string.Empty;
            }

            // After the "@", each pair of hex digits becomes one byte, so "@0AFF" gives the two
            // bytes 0x0A and 0xFF.
            byte[] data = Enumerable.Range(0, (crypt.Length - 1) / 2).Select(i => Convert.ToByte(crypt.Substring(1 + i * 2, 2), 16)).ToArray();
            using (Aes aes = CreateCipher())
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private Aes CreateCipher()
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            // The UTF-8 bytes of MerchantKey must be a valid AES key length (16, 24 or 32 bytes),
            // or setting the key throws. The IV must be 16 bytes, so reusing the key bytes as the
            // IV works only with a 16-byte key.
            aes.Key = Encoding.UTF8.GetBytes(MerchantKey);
            aes.IV = aes.Key;
            return aes;
        }
    }
}
