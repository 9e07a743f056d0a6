/*
 * Defines the base for gateways that charge a card from the server in one call, plus a factory and
 * string helpers they share. Create maps a configured gateway code to a concrete subclass, and
 * callers then invoke Process with the customer and account. Credit returns an empty PaymentStatus
 * unless a subclass overrides it. getCDataValue and AddXmlElement read and write simple XML with
 * plain string operations, for subclasses that build their requests as text.
 */
using System;
using System.Net;
using System.Security;
using System.Text;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Summary description for ValvilioDirectGateway.
    /// </summary>
    public abstract class ValvilioDirectGateway : ValvilioGateway
    {
        /// <summary>
        /// Abstract method to be overridden to process all payment processing operations
        /// </summary>
        public abstract PaymentStatus Process(ICustomer customer, IAccount account);

        /// <summary>
        /// Processes a refund transaction to refund payments
        /// </summary>
        public virtual PaymentStatus Credit(string custName, string accountNum, string expRoute, decimal amount, string mid, string pwd, int orderID)
        {
            // The default does no work and returns a status with no fields set.
            return new PaymentStatus();
        }

        /// <summary>
        /// Factory method for creating a Direct gateway object
        /// </summary>
        public static ValvilioDirectGateway Create(string gatewayCode)
        {
            // Ensure Security Protocol is set to TLS 1.2
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // ServicePointManager.SecurityProtocol is process-wide, so setting it here affects
            // every later outbound connection in the application, not only this gateway's. Codes
            // are matched exactly and case-sensitively, so FirstDataWS must keep its mixed case.
            switch (gatewayCode)
            {
                case "MANUAL":
                    return new ManualGateway();

                case "WEBSERVICE":
                    return new CustomDirectGateway();

                case "AMAZONCHECKOUT":
                    return new CheckoutByAmazonGateway();

                case "AUTHORIZE.NET":
                    return new AuthorizeNetAIMGateway();

                case "BEANSTREAM":
                    return new BeanstreamGateway();

                case "BLUEPAY":
                    return new BluePayGateway();

                case "CHECK2PAY":
                    return new Check2PayGateway();

                case "CLIQ":
                    return new CliqGateway();

                case "CYBERSOURCE":
                    return new CyberSourceGateway();

                case "ELAVON":
                    return new ElavonGateway();

                // Four codes share EProcessingGateway, so any change there affects all four.
                case "EPROCESSING":
                case "AUTHNET-AIM-EMULATOR":
                case "PAYJUNCTION":
                case "REDFIN":
                    return new EProcessingGateway();

                case "EWAY":
                    return new EwayGateway();

                case "EXACT":
                    return new EXactGateway();

                case "FIRSTDATAE4WEBSERVICE":
                    return new FirstDataE4Direct();

                case "FIRSTDATA":
                    return new FirstDataGateway();

                case "FirstDataWS":
                    return new FirstDataWebServiceGateway();

                case "HEARTLAND":
                    return new HeartlandSecureSubmit();

                case "INNOVATIVE":
                    return new InnovativeGateway();

                case "INTERNETSECURE":
                    return new InternetSecureGateway();

                case "MERCHANTESOLUTIONS":
                    return new MerchantESolutionsGateway();

                case "MONERISDIRECT":
                    return new MonerisDirectGateway();

                case "MYGATE":
                    return new MyGateGateway();

                case "MYGATEENTERPRISE":
                case "MYGATEENTERPRISE3DSECURE":
                    return new MyGateEnterpriseGateway();

                case "NMI":
                    return new NetworkMerchantsGateway();

                case "PAYPAL":
                    return new PayPalWebsitePaymentsProGateway();

                case "PAYPALPRO":
                    return new PayPalPayflowProGateway();

                case "PAYTRACE":
                    return new PayTraceGateway();

                case "QUICKBOOK":
                    return new QuickBooksGateway();

                case "SAGE":
                    return new SagePayGateway();

                case "SAGEPAYDIRECT":
                    return new SagePayDirectGateway();

                case "SAGEPAYDIRECT3DSECURE":
                    return new SagePayDirect3dSecureGateway();

                case "SECUREPAYAUSTRALIA":
                    return new SecurePayGateway();

                case "SKIPJACK":
                    return new SkipJackGateway();

                case "SKIPJACKAP":
                    return new SkipJackAPGateway();

                case "TRANSFIRST":
                    return new TransFirstGateway();

                case "TRANSACTIONEXPRESS":
                    return new TransactionExpressDirect();

                case "UGSPAY":
                    return new UGSPayGateway();

                case "USAEPAY":
                    return new USAEPayGateway();

                case "WORLDPAYDIRECT":
                    return new WorldPayDirectGateway();

                case "PINPAYMENTS":
                    return new PinPaymentsGateway();

                case "COMMWEB":
                    return new CommWeb();

                case "STRIPECHECKOUT":
                    return new StripeCheckout();
            }

            // An unknown code reaches this line and throws NotImplementedException with the code
            // as its message.
            throw new NotImplementedException(gatewayCode);
        }

        /// <summary>
        /// Returns the cdata wrapped error message from an xml response
        /// </summary>
        protected string getErrorMsg(string xmlString)
        {
            // Returns the CDATA text of the first error element, or an empty string when there is
            // none.
            return getCDataValue(xmlString, "error");
        }

        /// <summary>
        /// Returns the cdata wrapped string from a xml element 
        /// </summary>
        protected string getCDataValue(string xmlString, string nodeName)
        {
            string value = "";
            string startTag = "<" + nodeName + "><![CDATA[";
            string endTag = "]]></" + nodeName + ">";
            // Only the first start tag and the first end tag are found, so with repeated elements
            // of the same name the text between those first matches is returned.
            int startPos = xmlString.IndexOf(startTag);
            int endPos = xmlString.IndexOf(endTag);

            // If either tag is absent, IndexOf gives -1 and value stays empty. Example: in
            // <r><error><![CDATA[Bad card]]></error></r> the 16-character start tag is at 3 and
            // the end tag at 27, so 8 characters from 19 give Bad card.
            if (startPos > 0 && endPos > 0)
            {
                // strip out the inner result element
                value = xmlString.Substring(startPos + startTag.Length, endPos - startPos - startTag.Length);
            }

            return value;
        }

        /// <summary>
        /// Writes a name value element set into a specified string.  Used to generate xml requests in string format
        /// </summary>
        protected void AddXmlElement(string name, string elementValue, StringBuilder xmlString)
        {
            // Appends elementValue as given between an opening and a closing tag;
            // AddXmlElement("amount", "10.00", sb) appends <amount>10.00</amount>.
            xmlString.Append("<");
            xmlString.Append(name);
            xmlString.Append(">");
            xmlString.Append(elementValue);
            xmlString.Append("</");
            xmlString.Append(name);
            xmlString.Append(">");
        }
    }
}
