/*
 * Builds a SOAP request by hand for a card sale or authorization, posts it to the gateway, and
 * maps the reply into a PaymentStatus. Process reads the merchant key, test mode, authorize-only
 * flag and cart total from the base gateway. It writes every field with AddXmlElement, then reads
 * the result codes from the reply text with GetNodeValue.
 */
using System;
using System.Globalization;
using System.Security;
using System.Text;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Heartland Payment Systems (SecureSubmit): CreditSale / CreditAuth on the Portico gateway,
    /// authenticated with the secret API key
    /// </summary>
    internal sealed class HeartlandSecureSubmit : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "Heartland SecureSubmit"; }
        }

        /// <summary>
        /// TestMode switches between the certification endpoint and the live endpoint; both take
        /// the same request body.
        /// </summary>
        private string PaymentUrl
        {
            get
            {
                if (TestMode)
                {
                    return "https://cert.api2.heartlandportico.com/Hps.Exchange.PosGateway/PosGatewayService.asmx";
                }

                return "https://api2.heartlandportico.com/Hps.Exchange.PosGateway/PosGatewayService.asmx";
            }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();
            // The chosen element name is used for both the opening and the closing tag, so the two
            // always match.
            string transaction = AuthorizeOnly ? "CreditAuth" : "CreditSale";
            // The first word becomes the first name and the rest becomes the last name, so "Mary
            // Ann Smith" gives "Mary" and "Ann Smith".
            string[] names = account.NameOnAccount.Split(' ');
            string lastName = string.Join(" ", names, 1, names.Length - 1).Trim();

            StringBuilder builder = new StringBuilder();
            builder.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            builder.Append("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>");
            builder.Append("<PosRequest xmlns=\"http://Hps.Exchange.PosGateway\"><Ver1.0>");
            builder.Append("<Header>");
            AddXmlElement("SecretAPIKey", SecurityElement.Escape(MerchantKey), builder);
            builder.Append("</Header>");
            builder.Append("<Transaction><" + transaction + "><Block1>");
            AddXmlElement("AllowDup", "Y", builder);
            // The total is rounded to two places, which for a decimal rounds midpoints to even, so
            // 12.345 becomes "12.34". The invariant culture keeps the decimal point a dot under
            // any server locale.
            AddXmlElement("Amt", Math.Round(ShoppingCart.Total, 2).ToString("0.00", CultureInfo.InvariantCulture), builder);
            builder.Append("<CardHolderData>");
            AddXmlElement("CardHolderFirstName", SecurityElement.Escape(names[0]), builder);
            // For a one-word name such as "Cher", the Join at 690 takes zero words and returns an
            // empty string, so the first name is sent as the last name too.
            AddXmlElement("CardHolderLastName", SecurityElement.Escape(lastName == string.Empty ? names[0] : lastName), builder);
            AddXmlElement("CardHolderAddr", SecurityElement.Escape(account.CardHolderAddress), builder);
            AddXmlElement("CardHolderCity", SecurityElement.Escape(account.CardHolderCity), builder);
            AddXmlElement("CardHolderState", SecurityElement.Escape(account.CardHolderState), builder);
            AddXmlElement("CardHolderZip", SecurityElement.Escape(account.CardHolderZip), builder);
            AddXmlElement("CardHolderPhone", SecurityElement.Escape(customer.HomePhone), builder);
            AddXmlElement("CardHolderEmail", SecurityElement.Escape(customer.Email), builder);
            builder.Append("</CardHolderData>");
            builder.Append("<CardData><ManualEntry>");
            AddXmlElement("CardNbr", SecurityElement.Escape(account.AccountNumber), builder);
            // ExpireDate is read as MMYY, so "0927" gives ExpMonth "9", because the integer
            // conversion drops the leading zero. A string shorter than four characters throws
            // here.
            AddXmlElement("ExpMonth", Convert.ToInt32(account.ExpireDate.Substring(0, 2)).ToString(), builder);
            // The year is prefixed with "20", so "27" becomes "2027".
            AddXmlElement("ExpYear", "20" + account.ExpireDate.Substring(2, 2), builder);
            AddXmlElement("CVV2", SecurityElement.Escape(account.CVV2), builder);
            AddXmlElement("CardPresent", "N", builder);
            AddXmlElement("ReaderPresent", "N", builder);
            builder.Append("</ManualEntry></CardData>");
            builder.Append("</Block1></" + transaction + "></Transaction>");
            builder.Append("</Ver1.0></PosRequest></soap:Body></soap:Envelope>");

            string reply;
            using (ValvilioWebClient client = new ValvilioWebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.ContentType = "text/xml; charset=utf-8";
                client.Headers.Add("SOAPAction", "\"\"");
                reply = client.Post(PaymentUrl, builder.ToString());
            }

            // GatewayRspCode 0 = the gateway took the request; RspCode 00 = the issuer approved it
            string gatewayCode = GetNodeValue(reply, "GatewayRspCode");
            status.Success = gatewayCode == "0" && GetNodeValue(reply, "RspCode") == "00";
            status.Status = status.Success ? "Approved" : "Declined";
            status.TransID = GetNodeValue(reply, "GatewayTxnId");
            status.AuthCode = GetNodeValue(reply, "AuthCode");
            // When the gateway accepted the request, the issuer's text is returned; otherwise the
            // gateway's own error message is returned.
            status.Notes = gatewayCode == "0" ? GetNodeValue(reply, "RspText") : GetNodeValue(reply, "GatewayRspMsg");

            return status;
        }
    }
}
