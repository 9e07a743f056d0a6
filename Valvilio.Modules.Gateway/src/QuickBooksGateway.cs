/*
 * Sends one credit-card charge or authorization as a QBMSXML document and maps the XML reply to a
 * PaymentStatus. Process builds the sign-on block from GatewayKey and MerchantKey and the
 * transaction block from the card and cart, then posts it. From the reply it takes the transaction
 * element or, failing that, the sign-on element. The request element name chosen from
 * AuthorizeOnly is reused for the closing tag and to check which kind of reply came back.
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
    /// QuickBooks Merchant Service (desktop model): QBMSXML signed on with the application login
    /// (ApplicationName setting) and the merchant's connection ticket
    /// </summary>
    internal sealed class QuickBooksGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "QuickBooks Merchant Service"; }
        }

        private string PaymentUrl
        {
            get
            {
                if (TestMode)
                {
                    return "https://webmerchantaccount.ptc.quickbooks.com/j/AppGateway";
                }

                return "https://webmerchantaccount.quickbooks.com/j/AppGateway";
            }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();
            // Authorization-only and charge requests share the same child elements; only the
            // wrapper element name changes.
            string request = AuthorizeOnly ? "CustomerCreditCardAuthRq" : "CustomerCreditCardChargeRq";

            StringBuilder builder = new StringBuilder();
            builder.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            builder.Append("<?qbmsxml version=\"4.5\"?>");
            builder.Append("<QBMSXML><SignonMsgsRq><SignonDesktopRq>");
            // This is local time, written without a zone offset.
            AddXmlElement("ClientDateTime", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture), builder);
            // Text from settings and from the card is escaped with SecurityElement.Escape before
            // it goes to AddXmlElement, so characters such as & or < do not break the document.
            AddXmlElement("ApplicationLogin", SecurityElement.Escape(GatewayKey), builder);
            AddXmlElement("ConnectionTicket", SecurityElement.Escape(MerchantKey), builder);
            builder.Append("</SignonDesktopRq></SignonMsgsRq>");
            builder.Append("<QBMSXMLMsgsRq><" + request + ">");
            // The order id plus a timestamp down to milliseconds gives each attempt for the same
            // order its own request id.
            AddXmlElement("TransRequestID", ShoppingCart.OrderID + "-" + DateTime.Now.ToString("yyyyMMddHHmmssfff"), builder);
            AddXmlElement("CreditCardNumber", SecurityElement.Escape(account.AccountNumber), builder);
            AddXmlElement("ExpirationMonth", account.ExpireDate.Substring(0, 2), builder);
            AddXmlElement("ExpirationYear", "20" + account.ExpireDate.Substring(2, 2), builder);
            AddXmlElement("IsCardPresent", "false", builder);
            // The amount is written with two decimal places and a dot in every culture, for
            // example "12.50".
            AddXmlElement("Amount", Math.Round(ShoppingCart.Total, 2).ToString("0.00", CultureInfo.InvariantCulture), builder);
            AddXmlElement("NameOnCard", SecurityElement.Escape(account.NameOnAccount), builder);
            AddXmlElement("CreditCardAddress", SecurityElement.Escape(account.CardHolderAddress), builder);
            AddXmlElement("CreditCardPostalCode", SecurityElement.Escape(account.CardHolderZip), builder);
            AddXmlElement("CardSecurityCode", SecurityElement.Escape(account.CVV2), builder);
            builder.Append("</" + request + "></QBMSXMLMsgsRq></QBMSXML>");

            string reply;
            using (ValvilioWebClient client = new ValvilioWebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.ContentType = "application/x-qbmsxml";
                reply = client.Post(PaymentUrl, builder.ToString());
            }

            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs and external entities in the reply are not fetched.
            doc.XmlResolver = null;
            doc.LoadXml(reply);

            // the transaction's reply, or the sign-on reply when sign-on failed; statusCode 0 = OK
            XmlElement result = (XmlElement)doc.SelectSingleNode("/QBMSXML/QBMSXMLMsgsRs/*") ?? (XmlElement)doc.SelectSingleNode("/QBMSXML/SignonMsgsRs/*");
            // The reply must be the matching response element: a CustomerCreditCardChargeRq
            // expects CustomerCreditCardChargeRs. A sign-on reply never matches, so a failed
            // sign-on is Declined even if its statusCode is 0.
            status.Success = result != null && result.LocalName == request.Replace("Rq", "Rs") && result.GetAttribute("statusCode") == "0";
            status.Status = status.Success ? "Approved" : "Declined";
            // If neither reply element is found, the whole raw reply is kept as the note.
            status.Notes = result != null ? result.GetAttribute("statusMessage") : reply;
            if (status.Success)
            {
                // GetNodeValue looks these values up by element name in the raw reply text.
                status.TransID = GetNodeValue(reply, "CreditCardTransID");
                status.AuthCode = GetNodeValue(reply, "AuthorizationCode");
            }

            return status;
        }
    }
}
