/*
 * Sends the buyer to PayWay's hosted payment page and reads the encrypted result when the buyer
 * comes back. HostedRedirect posts merchant credentials, the amount and the cart lines to the
 * RequestToken endpoint. It takes the token from the name=value reply and redirects to MakePayment
 * with the biller code and token. HandleHostedReturn reads EncryptedParameters and Signature from
 * the return query and passes them to DecryptParameters with Password as the base-64 key. It then
 * maps the summary code to a PaymentStatus, and the private constants name the fields on both
 * legs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Web;
using System.Globalization;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// PayWay gateway provider.
    /// </summary>
    internal sealed class PayWayGateway : ValvilioHostedGateway
    {
        #region Public Properties

        /// <summary>
        /// Gets the display name and description of this gateway provider.
        /// </summary>
        public override string Name
        {
            get
            {
                return "PayWay";
            }
        }

        private string HostedRedirectUrl
        {
            get { return "https://www.payway.com.au/"; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Handles the PayWay return from a Response call
        /// </summary>
        public override Common.PaymentStatus HandleHostedReturn()
        {
            // The defaults make a return without the expected fields count as declined, because
            // responseCode starts as the unsuccessful flag.
            string responseCode = TX_COMPLETE_FLAG_UNSUCCESSFUL;
            string bankReference = SMARTCLI_PAYMENT_STATUS_FAILED;
            string paymentNumber = SMARTCLI_PAYMENT_STATUS_FAILED;
            // Password holds the base-64 key used to decrypt the return, while MerchantId and
            // MerchantKey are the login sent in HostedRedirect.
            string key = Password;
            string encryptedParametersText = SMARTCLI_PAYMENT_STATUS_FAILED;
            if (HttpContext.Current.Request.QueryString["EncryptedParameters"] != null)
            {
                encryptedParametersText = HttpContext.Current.Request.QueryString["EncryptedParameters"];
            }

            string signatureText = SMARTCLI_PAYMENT_STATUS_FAILED;
            if (HttpContext.Current.Request.QueryString["Signature"] != null)
            {
                signatureText = HttpContext.Current.Request.QueryString["Signature"];
            }

            // DecryptParameters throws on malformed base-64, a wrong key or a signature mismatch.
            // A tampered query therefore ends in an exception rather than a declined status.
            IDictionary parameters = DecryptParameters(key, encryptedParametersText, signatureText);
            // Only the three known keys are copied, and any other decrypted parameter is ignored.
            IEnumerator e = parameters.Keys.GetEnumerator();
            while (e.MoveNext())
            {
                string keyString = (string)e.Current;
                switch (keyString)
                {
                    case KEY_SUMMARY_CODE:
                        responseCode = parameters[keyString].ToString();
                        break;
                    case KEY_BANK_REFERENCE:
                        bankReference = parameters[keyString].ToString();
                        break;
                    case KEY_PAYMENT_NUMBER:
                        paymentNumber = parameters[keyString].ToString();
                        break;
                }
            }

            Common.PaymentStatus result = new Common.PaymentStatus();
            // Only a summary code exactly equal to TX_COMPLETE_FLAG_SUCCESSFUL approves. Any other
            // code, including the starting default, declines.
            result.Success = responseCode == TX_COMPLETE_FLAG_SUCCESSFUL;
            if (result.Success)
            { //----- payment approved -----
                result.TransID = paymentNumber;
                result.AuthCode = bankReference;
                result.Notes = "Your transaction has been approved";
                result.Status = "APPROVED";
            }
            else
            { //----- payment declined -----
                // A declined payment still records PayWay's payment number, and AuthCode is left
                // unset.
                result.TransID = paymentNumber;
                result.Notes = "Your transaction has been declined";
                result.Status = "DECLINED";
            }

            return result;
        }

        /// <summary>
        /// Submits a token request to the remote server
        /// </summary>
        public override void HostedRedirect(Common.ICustomer customer)
        {
            decimal sngTotal = Math.Round(ShoppingCart.Total, 2);

            // In test mode the merchant ID sent is the literal TEST instead of GatewayId. The
            // biller code comes from GatewayKey in both modes.
            string strMerchantId = TestMode ? "TEST" : GatewayId;
            string strBillerCode = GatewayKey;

            StringBuilder parameters = new StringBuilder();

            // The login for the token request comes from MerchantId and MerchantKey, not from
            // UserId or Password.
            parameters.Append(TOKEN_BUILD_KEY_USERNAME + MerchantId);
            parameters.Append(AMPERSAND + TOKEN_BUILD_KEY_PASSWORD + MerchantKey);
            parameters.Append(AMPERSAND + TOKEN_BUILD_KEY_BILLER_CODE + strBillerCode);
            parameters.Append(AMPERSAND + TOKEN_BUILD_KEY_MERCHANT_ID + strMerchantId);
            parameters.Append(AMPERSAND + TOKEN_BUILD_KEY_INFORMATION_FIELDS + TOKEN_BUILD_VALUE_NAME);

            int intReference;
            Random rand = new Random();
            // payment_reference is a random non-negative int, not the order ID, and
            // payment_reference_change=false is sent with it.
            intReference = rand.Next();

            parameters.Append(AMPERSAND + TOKEN_BUILD_KEY_PAYMENT_REFERENCE + intReference.ToString());
            parameters.Append(AMPERSAND + TOKEN_BUILD_KEY_REFERENCE_CHANGE + TOKEN_BUILD_VALUE_FALSE);
            parameters.Append(AMPERSAND + TOKEN_BUILD_KEY_RECEIPT_ADDRESS + HttpUtility.UrlEncode(customer.Email));
            // The amount is rounded to cents and formatted with the invariant culture, so 49.999
            // is sent as 50.00.
            parameters.Append(AMPERSAND + TOKEN_BUILD_KEY_AMOUNT + sngTotal.ToString(CultureInfo.InvariantCulture));
            parameters.Append(AMPERSAND + TOKEN_BUILD_KEY_NAME + HttpUtility.UrlEncode(customer.FirstName + " " + customer.LastName));

            // Each cart line becomes a pair named by the URL-encoded product name, with quantity
            // and rounded price as its value, for example Widget=3,4.99.
            foreach (Common.IProduct objProduct in ShoppingCart)
            {
                parameters.Append(AMPERSAND);
                parameters.Append(HttpUtility.UrlEncode(objProduct.ProductName));
                parameters.Append("=");
                parameters.AppendFormat(CultureInfo.InvariantCulture, "{0},{1}", objProduct.Quantity, Math.Round(objProduct.Price, 2));
            }

            parameters.Append(AMPERSAND + TOKEN_BUILD_KEY_RETURN_LINK_URL + HostedReturnUrl);

            byte[] data;

            // The request is posted as UTF-8 form data with a 60-second timeout and no keep-alive.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(HostedRedirectUrl + "RequestToken");
            request.KeepAlive = false;
            request.Method = "POST";
            request.Timeout = 60 * 1000;
            request.ContentType = "application/x-www-form-urlencoded; charset=" + Encoding.UTF8.WebName;
            data = Encoding.UTF8.GetBytes(parameters.ToString());

            var stream = request.GetRequestStream();
            stream.Write(data, 0, data.Length);
            stream.Close();

            stream = request.GetResponse().GetResponseStream();

            string strResult = new StreamReader(stream, Encoding.UTF8).ReadToEnd();

            stream.Close();

            // Each reply pair is split at its first '=' only, so a token that contains '=' stays
            // whole. An error pair throws with PayWay's text, and no redirect happens.
            string[] tokenized = strResult.Split('&');
            string token = null;
            for (int i = 0; i < tokenized.Length; ++i)
            {
                string[] innerToken = tokenized[i].Split(new char[] { '=' }, 2);
                if ("token".Equals(innerToken[0]))
                {
                    token = innerToken[1];
                }
                else if ("error".Equals(innerToken[0]))
                {
                    throw new Exception(innerToken[1]);
                }
            }

            string redirectTo = HostedRedirectUrl + "MakePayment";

            redirectTo += "?" + TOKEN_COMPLETED_KEY_BILLER_CODE + "="+ HttpUtility.UrlEncode(strBillerCode) + "&" + TOKEN_COMPLETED_KEY_TOKEN + "=" + HttpUtility.UrlEncode(token);

            // Redirect with endResponse true stops the rest of the page from running.
            HttpContext.Current.Response.Redirect(redirectTo, true);
        }

        /// <summary>
        /// Decrypts and verifies parameters return from PayWay
        /// </summary>
        private IDictionary DecryptParameters(string base64Key, string encryptedParametersText, string signatureText)
        {
            // Both the key and the payload are base-64, and FromBase64String throws
            // FormatException on malformed input.
            byte[] key = Convert.FromBase64String(base64Key);
            byte[] data = Convert.FromBase64String(encryptedParametersText);
            
            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.KeySize = 128;
            rijndael.BlockSize = 128;
            rijndael.Mode = CipherMode.CBC;
            rijndael.Padding = PaddingMode.PKCS7;
            rijndael.IV = new byte[BLOCK_SIZE];
            rijndael.Key = key;
            // The same decryptor is reused below for the signature, and each TransformFinalBlock
            // call starts again from the IV.
            ICryptoTransform decryptor = rijndael.CreateDecryptor();
            byte[] unencryptedData = decryptor.TransformFinalBlock(data, 0, data.Length);

            string plainText = Encoding.ASCII.GetString(unencryptedData);

            // The MD5 of the decrypted bytes must equal the decrypted Signature byte for byte. A
            // length or content mismatch throws CryptographicException before any parameter is
            // read.
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] confirmationSignature = md5.ComputeHash(unencryptedData);

            byte[] encryptedSignature = Convert.FromBase64String(signatureText);
            byte[] actualSignature = decryptor.TransformFinalBlock(encryptedSignature, 0, encryptedSignature.Length);

            if (actualSignature.Length != confirmationSignature.Length)
            {
                throw new CryptographicException("Invalid parameters signature");
            }

            for (int i = 0; i < actualSignature.Length; i++)
            {
                if (confirmationSignature[i] != actualSignature[i])
                {
                    throw new CryptographicException("Invalid parameters signature");
                }
            }

            // The plain text is name=value pairs joined by '&', and both sides are URL-decoded. A
            // duplicate name or a pair without '=' throws.
            Hashtable parameters = new Hashtable();

            string[] tokens = plainText.Split('&');
            foreach (string parameter in tokens)
            {
                string[] items = parameter.Split('=');
                parameters.Add(HttpUtility.UrlDecode(items[0]), HttpUtility.UrlDecode(items[1]));
            }

            return parameters;
        }
        #endregion
        #region Data Members

        /// <summary>
        /// This is the value used for any field not found in the query or in the decrypted data.
        /// </summary>
        private const string SMARTCLI_PAYMENT_STATUS_FAILED = "";

        //Smart Client Return Status Codes
        private const string TX_COMPLETE_FLAG_SUCCESSFUL = "0";
        /// <summary>
        /// This is the starting summary code, so a return that never supplies one is declined.
        /// </summary>
        private const string TX_COMPLETE_FLAG_UNSUCCESSFUL = "01";

        //Return Token Keys
        private const string KEY_SUMMARY_CODE = "summary_code";
        private const string KEY_BANK_REFERENCE = "bank_reference";
        private const string KEY_PAYMENT_NUMBER = "payment_number";

        /// <summary>
        /// This is the IV length in bytes, matching the 128-bit block size set on the cipher.
        /// </summary>
        private const int BLOCK_SIZE = 16;

        // Build Token Keys
        private const string TOKEN_BUILD_KEY_USERNAME = "username=";
        /// <summary>
        /// Each build key already ends in '=', so HostedRedirect appends its value straight after
        /// it.
        /// </summary>
        private const string TOKEN_BUILD_KEY_PASSWORD = "password=";
        private const string TOKEN_BUILD_KEY_MERCHANT_ID = "merchant_id=";
        private const string TOKEN_BUILD_KEY_BILLER_CODE = "biller_code=";
        private const string TOKEN_BUILD_KEY_INFORMATION_FIELDS = "information_fields=";
        private const string TOKEN_BUILD_KEY_PAYMENT_REFERENCE = "payment_reference=";
        private const string TOKEN_BUILD_KEY_REFERENCE_CHANGE = "payment_reference_change=";
        private const string TOKEN_BUILD_KEY_RETURN_LINK_URL = "return_link_url=";
        private const string TOKEN_BUILD_KEY_RECEIPT_ADDRESS = "receipt_address=";
        private const string TOKEN_BUILD_KEY_AMOUNT = "payment_amount=";
        private const string TOKEN_BUILD_KEY_NAME = "Name=";

        // Build Token Values
        private const string TOKEN_BUILD_VALUE_NAME = "Name";
        private const string TOKEN_BUILD_VALUE_FALSE = "false";

        // Completed Token Keys
        private const string TOKEN_COMPLETED_KEY_BILLER_CODE = "biller_code";
        /// <summary>
        /// The completed keys have no '=' because HostedRedirect adds it when it builds the
        /// MakePayment URL.
        /// </summary>
        private const string TOKEN_COMPLETED_KEY_TOKEN = "token";

        // Delimeters.
        private readonly char AMPERSAND = '&';

        #endregion
    }
}
