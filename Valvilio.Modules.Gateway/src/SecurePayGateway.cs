/*
 * Charges a card through SecurePay's XML payment API in one synchronous call. Process writes a
 * single-transaction XML message by string concatenation, filling in the header, the merchant
 * login, the amount in cents and the card data. It posts the message to the test or live URL that
 * TestMode selects, loads the reply into an XmlDocument and reads responseCode, txnID and
 * responseText from its outer XML. CreateSecurePayTimestamp supplies the message timestamp.
 * MerchantId, MerchantKey, TestMode and ShoppingCart come from the base gateway and must be set
 * before Process is called.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Implements the SecurePay payment system
    /// </summary>
    sealed internal class SecurePayGateway : ValvilioDirectGateway
    {
        /// <summary>
        /// Returns the gateway name for this Zenvaza
        /// </summary>
        public override string Name
        {
            get
            {
                return "SecurePay";
            }
        }

        /// <summary>
        /// Returns the request URL for the SecurePay gateway
        /// </summary>
        private string PaymentUrl
        {
            get
            {
                // TestMode alone picks the endpoint; both hosts take the same message, so nothing
                // else in Process changes between test and live.
                if (this.TestMode)
                {
                    return "https://test.securepay.com.au/xmlapi/payment";
                }
                else
                {
                    return "https://api.securepay.com.au/xmlapi/payment";
                }
            }
        }

        /// <summary>
        /// Overrides Process() to submit a request to SecurePay for payment
        /// </summary>
        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            //  prepare the return value
            PaymentStatus status = new PaymentStatus();
            string response = string.Empty;

            Random rnd = new Random();

            //  the amount is sent in cents and may not have any decimals
            //  in the string (so it must be a whole number)
            int amountInCents = Convert.ToInt32(Math.Round(ShoppingCart.Total, 2) * 100);

            //  setup local variables to satisfy the security considerations of
            //  SecurePay.  Their system requires an unique message ID on a daily basis.
            //  So we create a random number to create a basically unique message ID
            //  for their gateway.
            int messageID = rnd.Next();

            //  we need to generate the request to send to SecurePay
            StringBuilder strRequest = new StringBuilder();
            strRequest.Append("<?xml version='1.0' encoding='UTF-8'?>");

            //  Message header information, what kind of request are we making, the
            //  SecurePay timestamp, how long should their system wait before returninig
            //  a busy server, and what API version are we working with
            strRequest.Append("<SecurePayMessage>");
            strRequest.Append("<MessageInfo>");
            // rnd.Next() returns a non-negative int, so the message ID is always a plain decimal
            // number with no sign.
            strRequest.Append("<messageID>" + messageID + "</messageID>");
            strRequest.Append("<messageTimestamp>" + CreateSecurePayTimestamp() + "</messageTimestamp>");
            strRequest.Append("<timeoutValue>60</timeoutValue>");
            strRequest.Append("<apiVersion>xml-4.2</apiVersion>");
            strRequest.Append("</MessageInfo>");

            //  provide the login information in the request
            strRequest.Append("<MerchantInfo>");
            // MerchantKey is sent in the password element, beside MerchantId as the merchant ID.
            strRequest.Append("<merchantID>" + MerchantId + "</merchantID>");
            strRequest.Append("<password>" + MerchantKey + "</password>");
            strRequest.Append("</MerchantInfo>");

            //  Start the Payment request
            strRequest.Append("<RequestType>Payment</RequestType>");
            strRequest.Append("<Payment>");
            strRequest.Append("<TxnList count='1'>");

            //  Setup the transaction information.  In the case of the ShoppingCart modules, we're
            //  always going to process a ECommerce transaction
            strRequest.Append("<Txn ID='1'>");
            strRequest.Append("<txnType>0</txnType>");
            strRequest.Append("<txnSource>23</txnSource>");
            // The total is rounded to two places before it is scaled, so a total of 19.99 goes out
            // as 1999 with no decimal point.
            strRequest.Append("<amount>" + amountInCents + "</amount>");
            // Currency is fixed to AUD, so the cart total is always charged in Australian dollars.
            strRequest.Append("<currency>AUD</currency>");
            strRequest.Append("<purchaseOrderNo>ShoppingCartOrder</purchaseOrderNo>");

            //  Setup the Credit Card Information
            strRequest.Append("<CreditCardInfo>");
            strRequest.Append("<cardNumber>" + account.AccountNumber + "</cardNumber>");
            strRequest.Append("<cvv>" + account.CVV2 + "</cvv>");
            // ExpireDate must hold at least four characters; it is sent as its first two
            // characters, a slash and the next two, and a shorter value throws
            // ArgumentOutOfRangeException before any request is made.
            strRequest.Append("<expiryDate>" + account.ExpireDate.Substring(0, 2) + "/" + account.ExpireDate.Substring(2, 2) + "</expiryDate>");
            strRequest.Append("</CreditCardInfo>");

            //  wrap up the transaction
            strRequest.Append("</Txn>");
            strRequest.Append("</TxnList>");
            strRequest.Append("</Payment>");
            strRequest.Append("</SecurePayMessage>");

            //  process thw request
            XmlDocument xmlResponseDocument = null;
            HttpWebResponse httpResponse = null;
            Stream dataStream = null;
            Stream responseStream = null;

            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(PaymentUrl);
            // Timeout is in milliseconds, so GetRequestStream and GetResponse each wait up to 30
            // seconds before throwing a WebException.
            httpRequest.Timeout = 30000;
            XmlTextReader xmlTextReader;
            // ContentLength is taken from the encoded byte count, not the string length, so the
            // header matches the bytes written below.
            byte[] bytes = Encoding.ASCII.GetBytes(strRequest.ToString());
            httpRequest.ContentLength = bytes.Length;
            httpRequest.Method = "POST";
            httpRequest.ContentType = "text/xml; encoding='utf-8'";
            // The body is written and the request stream closed before GetResponse, which sends
            // the request; GetResponse throws a WebException on HTTP error statuses, so those
            // never reach the OK check.
            dataStream = httpRequest.GetRequestStream();
            dataStream.Write(bytes, 0, bytes.Length);
            dataStream.Close();
            httpResponse = (HttpWebResponse)httpRequest.GetResponse();
            if (httpResponse.StatusCode == HttpStatusCode.OK)
            {
                responseStream = httpResponse.GetResponseStream();
                xmlTextReader = new XmlTextReader(responseStream);
                // Both the reader and the document have XmlResolver set to null, so loading the
                // reply never fetches external DTDs or entities that it names.
                xmlTextReader.XmlResolver = null;
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.Load(xmlTextReader);
                xmlResponseDocument = xdoc;
                xmlTextReader.Close();
            }

            //  Always make sure all of the streams are closed
            if (dataStream != null)
            {
                dataStream.Close();
            }

            // Every network object is closed before the reply is parsed; the loaded XmlDocument
            // holds its own data, so the parsing below needs none of them.
            if (responseStream != null)
            {
                responseStream.Close();
            }

            if (httpResponse != null)
            {
                httpResponse.Close();
            }

            //  Cleanup the streams
            xmlTextReader = null;
            dataStream = null;
            responseStream = null;
            httpResponse = null;

            //  SecurePay responds to transaction requests using value pairs of
            //  tags so we are going to parse the response for the response code to
            //  determine if we were successful or not
            string value = GetNodeValue(xmlResponseDocument.OuterXml, "responseCode");

            //  record the response in case an error occurs
            response = xmlResponseDocument.OuterXml;

            //  if the response code is '00' it means that the transaction was processed
            //  correctly.  This codes to "Successfully Completed"
            status.Success = (value == "00");
            // Only a responseCode of exactly 00 counts as approved; any other value takes the
            // declined branch, which shows a fixed message instead of SecurePay's responseText.
            if (status.Success)
            {
                status.Status = "Approved";
                status.TransID = GetNodeValue(response, "txnID");
                status.Notes = GetNodeValue(response, "responseText");
                // SecurePay's txnID doubles as the auth code, so on approval AuthCode and TransID
                // always hold the same string.
                status.AuthCode = status.TransID;
            }
            else if (!status.Success)
            {
                status.Status = "Declined";
                status.Notes = "Please check your credit card information and try again.";
            }

            //  return the status to the calling code
            return status;
        }

        /// <summary>
        /// Creates the timestamp that should be used to process transactions via the
        /// SecurePay gateway
        /// </summary>
        /// <returns></returns>
        private string CreateSecurePayTimestamp()
        {
            // The format gives 17 digits from the local clock, and three zeros are added, making a
            // 20-character time part before the zone suffix.
            string timestamp = DateTime.Now.ToString("yyyyddMMhhmmssfff") + "000";

            // Only the whole-hour part of the local zone's base offset goes into the suffix; an
            // offset of +10 hours gives +010.
            int offsetValue = TimeZoneInfo.Local.BaseUtcOffset.Hours;
            if (offsetValue >= 0)
            {
                timestamp = timestamp + "+" + offsetValue.ToString().PadLeft(3, '0');
            }
            else
            {
                // The minus sign is stripped before padding so that it appears only once, in
                // front: an offset of -5 hours gives -005.
                timestamp = timestamp + "-" + offsetValue.ToString().Replace("-", "").PadLeft(3, '0');
            }

            return timestamp;
        }


    }
}
