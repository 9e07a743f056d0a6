/*
 * Sends a card sale or authorization to Transaction Express as a SOAP SendTranRequest and maps the
 * reply into a PaymentStatus. The envelope is built as text, and each caller-supplied value passes
 * through SecurityElement.Escape before AddXmlElement wraps it. The reply is parsed without an XML
 * resolver and read by element name in the V1 namespace through Value, so one constant serves both
 * the request prefix and the reply lookup.
 */
using System;
using System.Globalization;
using System.Security;
using System.Text;
using System.Xml;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// TransFirst Transaction Express: SendTran on the merchant web services (gateway ID and
    /// registration key)
    /// </summary>
    internal sealed class TransactionExpressDirect : ValvilioDirectGateway
    {
        /// <summary>
        /// Bound to the v1 prefix in the envelope; Value looks up reply elements only in this
        /// namespace.
        /// </summary>
        private const string V1 = "http://postilion/realtime/merchantframework/xsd/v1/";

        public override string Name
        {
            get { return "Transaction Express"; }
        }

        private string PaymentUrl
        {
            get
            {
                if (TestMode)
                {
                    // The certification host is chosen when TestMode is set; both hosts use the
                    // same service path.
                    return "https://ws.cert.processnow.com:443/portal/merchantframework/MerchantWebServices-v1";
                }

                return "https://ws.processnow.com:443/portal/merchantframework/MerchantWebServices-v1";
            }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();

            StringBuilder builder = new StringBuilder();
            builder.Append("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:v1=\"" + V1 + "\">");
            builder.Append("<soapenv:Body><v1:SendTranRequest>");
            builder.Append("<v1:merc>");
            AddXmlElement("v1:id", SecurityElement.Escape(MerchantId), builder);
            AddXmlElement("v1:regKey", SecurityElement.Escape(MerchantKey), builder);
            AddXmlElement("v1:inType", "1", builder); // merchant web service
            builder.Append("</v1:merc>");
            AddXmlElement("v1:tranCode", AuthorizeOnly ? "0" : "1", builder); // 0 authorization only, 1 sale
            builder.Append("<v1:card>");
            AddXmlElement("v1:pan", SecurityElement.Escape(account.AccountNumber), builder);
            AddXmlElement("v1:sec", SecurityElement.Escape(account.CVV2), builder);
            // Swaps the two halves of the stored expiry: "0526" becomes "2605". An ExpireDate
            // shorter than four characters makes Substring throw.
            AddXmlElement("v1:xprDt", account.ExpireDate.Substring(2, 2) + account.ExpireDate.Substring(0, 2), builder);
            builder.Append("</v1:card>");
            builder.Append("<v1:contact>");
            AddXmlElement("v1:fullName", SecurityElement.Escape(account.NameOnAccount), builder);
            AddXmlElement("v1:addrLn1", SecurityElement.Escape(account.CardHolderAddress), builder);
            AddXmlElement("v1:city", SecurityElement.Escape(account.CardHolderCity), builder);
            AddXmlElement("v1:state", SecurityElement.Escape(account.CardHolderState), builder);
            AddXmlElement("v1:zipCode", SecurityElement.Escape(account.CardHolderZip), builder);
            AddXmlElement("v1:email", SecurityElement.Escape(customer.Email), builder);
            builder.Append("</v1:contact>");
            // the amount in cents, no decimal point
            AddXmlElement("v1:reqAmt", Convert.ToInt64(Math.Round(ShoppingCart.Total, 2) * 100).ToString(CultureInfo.InvariantCulture), builder);
            builder.Append("</v1:SendTranRequest></soapenv:Body></soapenv:Envelope>");

            string reply;
            using (ValvilioWebClient client = new ValvilioWebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.ContentType = "text/xml; charset=utf-8";
                reply = client.Post(PaymentUrl, builder.ToString());
            }

            XmlDocument doc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities named in the
            // reply.
            doc.XmlResolver = null;
            doc.LoadXml(reply);

            // Only response code "00" counts as approved. A reply without rspCode yields an empty
            // code, which declines with a note of just "Response code ".
            string code = Value(doc, "rspCode");
            status.Success = code == "00";
            status.Status = status.Success ? "Approved" : "Declined";
            status.TransID = Value(doc, "tranNr");
            status.AuthCode = Value(doc, "auth");
            status.Notes = status.Success ? "Approved" : "Response code " + code;

            return status;
        }

        /// <summary>
        /// Text of the first reply element of that name in the merchant framework namespace
        /// </summary>
        private static string Value(XmlDocument doc, string name)
        {
            // A missing element gives an empty string rather than null, so callers never receive
            // null.
            XmlNodeList nodes = doc.GetElementsByTagName(name, V1);
            return nodes.Count > 0 ? nodes[0].InnerText : string.Empty;
        }
    }
}
