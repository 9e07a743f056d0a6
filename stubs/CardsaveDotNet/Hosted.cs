// Stand-in for the Cardsave .NET library (CardsaveDotNet.Hosted): posts the hosted payment form with its hash digest and
// checks the digest of the result the payment page posts back; no payment page stands behind it, so a result is
// successful only when a test has set StandIn.Approve.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using CardsaveDotNet.Common;

namespace CardsaveDotNet.Hosted
{
    public class HostedTransactionRequest
    {
        public int Amount { get; set; }
        public string CurrencyCode { get; set; }
        public string OrderID { get; set; }
        public string OrderDescription { get; set; }
        public TransactionType TransactionType { get; set; }
        public string CallbackURL { get; set; }
        public string ServerResultURL { get; set; }
        public bool EchoAVSCheckResult { get; set; }
        public bool EchoCV2CheckResult { get; set; }
        public bool EchoThreeDSecureAuthenticationCheckResult { get; set; }
        public bool EchoCardType { get; set; }
        public string CustomerName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostCode { get; set; }
        public string CountryCode { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }
        public bool EmailAddressEditable { get; set; }
        public bool PhoneNumberEditable { get; set; }
        public bool CV2Mandatory { get; set; }
        public bool Address1Mandatory { get; set; }
        public bool CityMandatory { get; set; }
        public bool PostCodeMandatory { get; set; }
        public bool StateMandatory { get; set; }
        public bool CountryMandatory { get; set; }
        public NameValueCollection ServerResultURLCookieVariables { get; set; }
        public NameValueCollection ServerResultURLFormVariables { get; set; }
        public NameValueCollection ServerResultURLQueryStringVariables { get; set; }
    }

    /// <summary>
    /// The result the payment page posts to the ServerResultURL.
    /// </summary>
    public class ServerTransactionResult
    {
        public ServerTransactionResult(NameValueCollection form)
        {
            Fields = new NameValueCollection(form);
        }

        internal NameValueCollection Fields { get; private set; }

        public bool Successful
        {
            get { return StandIn.Approve && Fields["StatusCode"] == "0"; }
        }

        public string Message
        {
            get { return Fields["Message"]; }
        }

        public string OrderID
        {
            get { return Fields["OrderID"]; }
        }
    }

    public class HostedPaymentProcessor
    {
        private readonly string _merchantId;
        private readonly HttpContext _context;

        public HostedPaymentProcessor(string merchantId, HttpContext context)
        {
            _merchantId = merchantId;
            _context = context;
        }

        /// <summary>
        /// Writes a form that the browser posts at once to the payment page, signed with the merchant's
        /// pre-shared key and password.
        /// </summary>
        public void SubmitTransaction(HostedTransactionRequest request, string password, string preSharedKey, string postUrl)
        {
            var fields = new NameValueCollection
            {
                { "MerchantID", _merchantId },
                { "Amount", request.Amount.ToString(CultureInfo.InvariantCulture) },
                { "CurrencyCode", request.CurrencyCode },
                { "EchoAVSCheckResult", Flag(request.EchoAVSCheckResult) },
                { "EchoCV2CheckResult", Flag(request.EchoCV2CheckResult) },
                { "EchoThreeDSecureAuthenticationCheckResult", Flag(request.EchoThreeDSecureAuthenticationCheckResult) },
                { "EchoCardType", Flag(request.EchoCardType) },
                { "OrderID", request.OrderID },
                { "TransactionType", request.TransactionType.ToString() },
                { "TransactionDateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss zzz", CultureInfo.InvariantCulture) },
                { "CallbackURL", request.CallbackURL },
                { "OrderDescription", request.OrderDescription },
                { "CustomerName", request.CustomerName },
                { "Address1", request.Address1 },
                { "Address2", request.Address2 },
                { "Address3", request.Address3 },
                { "Address4", request.Address4 },
                { "City", request.City },
                { "State", request.State },
                { "PostCode", request.PostCode },
                { "CountryCode", request.CountryCode },
                { "EmailAddress", request.EmailAddress },
                { "PhoneNumber", request.PhoneNumber },
                { "EmailAddressEditable", Flag(request.EmailAddressEditable) },
                { "PhoneNumberEditable", Flag(request.PhoneNumberEditable) },
                { "CV2Mandatory", Flag(request.CV2Mandatory) },
                { "Address1Mandatory", Flag(request.Address1Mandatory) },
                { "CityMandatory", Flag(request.CityMandatory) },
                { "PostCodeMandatory", Flag(request.PostCodeMandatory) },
                { "StateMandatory", Flag(request.StateMandatory) },
                { "CountryMandatory", Flag(request.CountryMandatory) },
                { "ResultDeliveryMethod", "SERVER" },
                { "ServerResultURL", request.ServerResultURL },
                { "PaymentFormDisplaysResult", "false" },
                { "ServerResultURLCookieVariables", Join(request.ServerResultURLCookieVariables) },
                { "ServerResultURLFormVariables", Join(request.ServerResultURLFormVariables) },
                { "ServerResultURLQueryStringVariables", Join(request.ServerResultURLQueryStringVariables) }
            };
            var form = new StringBuilder("<html><body onload=\"document.forms[0].submit()\"><form method=\"post\" action=\"");
            form.Append(HttpUtility.HtmlAttributeEncode(postUrl)).Append("\">");
            form.Append(Hidden("HashDigest", Digest(fields, _merchantId, password, preSharedKey)));
            foreach (string name in fields)
            {
                form.Append(Hidden(name, fields[name]));
            }
            form.Append("</form></body></html>");
            _context.Response.Clear();
            _context.Response.Write(form.ToString());
            _context.Response.End();
        }

        /// <summary>
        /// Throws when the result was not posted for this merchant or its hash digest does not match.
        /// </summary>
        public void ValidateResult(ServerTransactionResult result, string merchantId, string password, string preSharedKey)
        {
            var fields = new NameValueCollection(result.Fields);
            var digest = fields["HashDigest"];
            fields.Remove("HashDigest");
            if (fields["MerchantID"] != merchantId)
            {
                throw new Exception("The result was not posted for merchant " + merchantId);
            }
            if (!string.Equals(digest, Digest(fields, merchantId, password, preSharedKey), StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("The hash digest of the result does not match");
            }
        }

        public string CreateServerResponseString(TransactionStatus status, string message)
        {
            return "StatusCode=" + (int)status + "&Message=" + message;
        }

        private static string Digest(NameValueCollection fields, string merchantId, string password, string preSharedKey)
        {
            var text = new StringBuilder("PreSharedKey=" + preSharedKey + "&MerchantID=" + merchantId + "&Password=" + password);
            foreach (string name in fields)
            {
                if (name != "MerchantID")
                {
                    text.Append('&').Append(name).Append('=').Append(fields[name]);
                }
            }
            using (var sha1 = SHA1.Create())
            {
                var hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(text.ToString()));
                return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }

        private static string Flag(bool value)
        {
            return value ? "true" : "false";
        }

        private static string Join(NameValueCollection values)
        {
            if (values == null)
            {
                return string.Empty;
            }
            var joined = new StringBuilder();
            foreach (string name in values)
            {
                joined.Append(joined.Length > 0 ? "&" : string.Empty).Append(name).Append('=').Append(values[name]);
            }
            return joined.ToString();
        }

        private static string Hidden(string name, string value)
        {
            return "<input type=\"hidden\" name=\"" + name + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value ?? string.Empty) + "\" />";
        }
    }
}
