using System.Globalization;
using System.Xml.Linq;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway.PaymentExpress
{
    /// <summary>
    /// Talks to the DPS PxPay service: asks for the address of the hosted payment page of a
    /// purchase, and for the outcome behind the "result" value that PxPay returns the buyer with.
    /// </summary>
    public static class PxPayProcess
    {
        private const string PxPayUrl = "https://sec.paymentexpress.com/pxaccess/pxpay.aspx";

        /// <summary>
        /// Address of the hosted payment page, or an empty string when PxPay refuses the request
        /// </summary>
        public static string GetRequestUrl(string userId, string key, decimal amount, string currency, string merchantReference,
            string txnData1, string txnData2, string txnData3, string txnId, string successUrl, string notifyUrl)
        {
            XElement request = new XElement("GenerateRequest",
                new XElement("PxPayUserId", userId),
                new XElement("PxPayKey", key),
                new XElement("TxnType", "Purchase"),
                new XElement("AmountInput", amount.ToString("F2", CultureInfo.InvariantCulture)),
                new XElement("CurrencyInput", currency),
                new XElement("MerchantReference", merchantReference),
                new XElement("TxnData1", txnData1),
                new XElement("TxnData2", txnData2),
                new XElement("TxnData3", txnData3),
                new XElement("TxnId", txnId),
                new XElement("UrlSuccess", successUrl),
                new XElement("UrlFail", successUrl),
                new XElement("UrlCallback", notifyUrl));

            return (string)XElement.Parse(Post(request)).Element("URI") ?? string.Empty;
        }

        /// <summary>
        /// The Response xml of the transaction behind result (Success, TxnId, AuthCode,
        /// ResponseText, ...)
        /// </summary>
        public static string GetResponse(string userId, string key, string result)
        {
            return Post(new XElement("ProcessResponse",
                new XElement("PxPayUserId", userId),
                new XElement("PxPayKey", key),
                new XElement("Response", result)));
        }

        private static string Post(XElement request)
        {
            using (ValvilioWebClient client = new ValvilioWebClient())
            {
                return client.Post(PxPayUrl, request.ToString(SaveOptions.DisableFormatting));
            }
        }
    }
}
