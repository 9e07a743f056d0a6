/*
 * Defines four PayPal payment gateways, each picked by its Name and each reading credentials and
 * the cart total from inherited base members. The adaptive hosted gateway posts an XML Pay request
 * carrying the order total and an order-tagged notification URL, then sends the browser to
 * PayPal's approval page with the pay key it gets back. The Website Payments Pro and Payflow Pro
 * gateways charge a card directly: they build name/value requests from the customer, the account
 * and the cart, submit them, and turn the reply into a PaymentStatus. The hosted and Website
 * Payments Pro gateways switch to sandbox endpoints under TestMode. They also read the caller's IP
 * address from the current HttpContext, so they need a live web request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

using PayPal.Payments.Communication;
using PayPal.Payments.Common.Utility;
using com.paypal.sdk.util;
using DotNetNuke.Services.Log.EventLog;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    #region PayPal Classes

    #region PayPal Adaptive API Hosted Class

    /// <summary>
    /// Hosted checkout: HostedRedirect posts a Pay request and redirects the buyer to PayPal with
    /// the returned pay key. The notification URL it sends carries the order ID under OrderKey, so
    /// notifications identify the order.
    /// </summary>
    internal sealed class PayPalAdaptiveHostedGateway : PayPalHostedGatewayBase
    {
        #region Properties

        /// <summary>
        /// Gets the display name/value of this module, as seen in the 
        /// dropdown in host settings.
        /// </summary>
        /// <returns>The display name and value of this module.</returns>
        public override string Name
        {
            get
            {
                return "PayPal Adaptive API Hosted";
            }
        }

        /// <summary>
        /// The key used in PayPal notification URLs to denote the Order ID.
        /// </summary>
        protected override string OrderKey
        {
            get
            {
                // HostedRedirect adds the order ID to the notification URL's query under this
                // name.
                return "oid";
            }
        }

        private string HostedRedirectUrl
        {
            get
            {
                // The pay key goes last, because HostedRedirect appends it straight after
                // "paykey=". A key of "AP-123" yields EndpointUrl +
                // "?cmd=_ap-payment&paykey=AP-123".
                return EndpointUrl + "?cmd=_ap-payment&paykey=";
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Implements a Hosted Redirect Process to different 
        /// Valvilio gateways.
        /// </summary>
        /// <param name="customer"></param>
        public override void HostedRedirect(ICustomer customer)
        {
            // Dev Website
            // https://svcs.sandbox.paypal.com/AdaptivePayments/Pay
            // Live Website
            // https://svcs.paypal.com/AdaptivePayments/Pay

            var _strURL = "https://svcs.paypal.com/AdaptivePayments/Pay";
            // TestMode also picks the XML namespace below. The final redirect goes to EndpointUrl
            // instead, which this flag does not change.
            if (TestMode)
            {
                _strURL = "https://svcs.sandbox.paypal.com/AdaptivePayments/Pay";
            }

            // Settings fields are reused under other names: GatewayKey supplies the API signature,
            // MerchantId the application ID, and MerchantKey the email of the account that
            // receives the payment.
            var strUserId = this.UserId;
            var strPassword = this.Password;
            var strSignature = this.GatewayKey;
            var strAppId = this.MerchantId;
            var strReceiverEmail = this.MerchantKey;

            var strApiVersion = "1.1.0";
            var strLocale = "en_US";
            var strMemo = "Shopping Cart Order";
            var strRequestDataFormat = "XML";
            var strResponseDataFormat = "XML";
            // The caller's address goes both into clientDetails and into the device IP header.
            var strIpAddress = HttpContext.Current.Request.UserHostAddress;
            var strPartner = this.StoreName;
            var strDeviceID = "255.255.255.255";
            var strCurrencyCode = "USD";
            var strActionType = "PAY";
            // Return and cancel both point to HostedReturnUrl, so that page is reached by the same
            // URL whether the buyer paid or cancelled.
            var strReturnUrl = this.HostedReturnUrl;
            var strCancelUrl = this.HostedReturnUrl;

            // IPN Processing
            var uri = new Uri(this.NotificationUrl);
            // The notification URL keeps its existing query parameters and gains the order ID
            // under OrderKey. GetLeftPart(UriPartial.Path) drops the old query and fragment, so
            // the joined parameters replace them rather than being appended twice.
            var query = Common.ValvilioWebClient.SplitParameters(uri.Query);
            query.Add(this.OrderKey, this.ShoppingCart.OrderID.ToString());
            var queryString = Common.ValvilioWebClient.JoinParameters(query);
            var strIpnNotificationUrl = string.Format("{0}?{1}", uri.GetLeftPart(UriPartial.Path), queryString);

            // With EACHRECEIVER, each receiver pays its own fees; only one receiver is listed, so
            // that is the merchant.
            var strFeesPayer = "EACHRECEIVER";

            // Decimal rounding to two places uses banker's rounding: 10.125 becomes 10.12. The
            // invariant culture keeps a period as the decimal mark on any server locale.
            var sngTotal = Math.Round(ShoppingCart.Total, 2);
            var strTotal = sngTotal.ToString(CultureInfo.InvariantCulture);
            var strSenderEmail = customer.Email;
            // A new GUID is sent as trackingId on each call; this method does not keep it.
            var strGuid = Guid.NewGuid().ToString();
            // The XML is built by concatenation: only the notification URL is encoded, and every
            // other value is inserted as it stands.
            var objRequestString = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");

            if (TestMode)
            {
                objRequestString.Append("<PayRequest xmlns:ns2=\"http://svcs.sandbox.paypal.com/types/ap\">");
            }
            else
            {
                objRequestString.Append("<PayRequest xmlns:ns2=\"http://svcs.paypal.com/types/ap\">");
            }

            objRequestString.Append("<requestEnvelope><errorLanguage>");
            objRequestString.Append(strLocale);
            objRequestString.Append("</errorLanguage><detailLevel>");
            objRequestString.Append("ReturnAll");
            objRequestString.Append("</detailLevel></requestEnvelope>");
            objRequestString.Append("<clientDetails><applicationId>");
            objRequestString.Append(strAppId);
            objRequestString.Append("</applicationId><deviceId>");
            objRequestString.Append(strDeviceID);
            objRequestString.Append("</deviceId><ipAddress>");
            objRequestString.Append(strIpAddress);
            objRequestString.Append("</ipAddress><partnerName>");
            objRequestString.Append(strPartner);
            objRequestString.Append("</partnerName></clientDetails>");

            objRequestString.Append("<actionType>");
            objRequestString.Append(strActionType);
            objRequestString.Append("</actionType><cancelUrl>");
            objRequestString.Append(strCancelUrl);
            objRequestString.Append("</cancelUrl><returnUrl>");
            objRequestString.Append(strReturnUrl);
            objRequestString.Append("</returnUrl>");

            objRequestString.Append("<ipnNotificationUrl>");
            // HtmlEncode turns the & between query parameters into &amp;, keeping the document
            // well-formed XML.
            objRequestString.Append(HttpUtility.HtmlEncode(strIpnNotificationUrl));
            objRequestString.Append("</ipnNotificationUrl>");
            
            objRequestString.Append("<currencyCode>");
            objRequestString.Append(strCurrencyCode);
            objRequestString.Append("</currencyCode><feesPayer>");
            objRequestString.Append(strFeesPayer);
            objRequestString.Append("</feesPayer><memo>");
            objRequestString.Append(strMemo);

            objRequestString.Append("</memo><receiverList>");
            objRequestString.Append("<receiver>");
            objRequestString.Append("<amount>");
            objRequestString.Append(strTotal);  // This amount is what the buyer will pay for the order
            objRequestString.Append("</amount>");
            objRequestString.Append("<email>");
            objRequestString.Append(strReceiverEmail);
            objRequestString.Append("</email></receiver>");
            objRequestString.Append("</receiverList>");

            objRequestString.Append("<senderEmail>");
            objRequestString.Append(strSenderEmail);
            objRequestString.Append("</senderEmail><trackingId>");
            objRequestString.Append(strGuid);
            objRequestString.Append("</trackingId></PayRequest>");

            // Credentials travel in X-PAYPAL headers rather than the body. Both request and
            // response formats are declared XML so that the reply can be searched by node name.
            var objWebRequest = (HttpWebRequest)WebRequest.Create(_strURL);
            string strResult;

            objWebRequest.Method = "POST";

            // ContentLength is the UTF-8 byte count. It differs from the string's character count
            // once any value holds non-ASCII text.
            var buffer = Encoding.UTF8.GetBytes(objRequestString.ToString());

            objWebRequest.ContentLength = buffer.Length;
            objWebRequest.ContentType = "text/xml;charset=utf-8";
            objWebRequest.Headers.Add("X-PAYPAL-SECURITY-USERID", strUserId);
            objWebRequest.Headers.Add("X-PAYPAL-SECURITY-PASSWORD", strPassword);
            objWebRequest.Headers.Add("X-PAYPAL-SECURITY-SIGNATURE", strSignature);
            objWebRequest.Headers.Add("X-PAYPAL-SERVICE-VERSION", strApiVersion);
            objWebRequest.Headers.Add("X-PAYPAL-APPLICATION-ID", strAppId);
            objWebRequest.Headers.Add("X-PAYPAL-DEVICE-IPADDRESS", strIpAddress);
            objWebRequest.Headers.Add("X-PAYPAL-REQUEST-DATA-FORMAT", strRequestDataFormat);
            objWebRequest.Headers.Add("X-PAYPAL-RESPONSE-DATA-FORMAT", strResponseDataFormat);
            using (Stream stream = objWebRequest.GetRequestStream())
            {
                stream.Write(buffer, 0, buffer.Length);
            }

            // GetResponse throws WebException on HTTP error statuses, so those failures leave the
            // method as exceptions and never reach the ack check.
            using (var objWebResponse = (HttpWebResponse)(objWebRequest.GetResponse()))
            {
                using (var objStreamReader = new StreamReader(objWebResponse.GetResponseStream()))
                {
                    strResult = objStreamReader.ReadToEnd();
                }
            }

            // Only an ack of exactly "Success" continues; any other value, including a warning
            // variant, goes to the throw below.
            var strAck = GetNodeValue(strResult, "ack");
            var strKey = "";
            if (strAck == "Success")
            {
                strKey = GetNodeValue(strResult, "payKey");
                // A key of one character or less is treated as absent, and the method then returns
                // without redirecting or throwing.
                if (strKey.Length > 1)
                {
                    // Redirect(string) ends the current response, so nothing after it runs for
                    // this request.
                    HttpContext.Current.Response.Redirect(HostedRedirectUrl + strKey);
                }
            }
            else
            {
                // The exception text is built from the reply's message node, formatted with Name.
                throw new Exception(string.Format(GetNodeValue(strResult, "message"), Name));
            }
        }

        #endregion
    }

    #endregion

    #region PayPal Adaptive API Direct Class

    /// <summary>
    /// Process returns a new PaymentStatus holding only its constructor's defaults, and sends
    /// nothing to PayPal.
    /// </summary>
    internal sealed class PayPalAdaptiveDirectGateway : ValvilioDirectGateway
    {
        #region Properties

        /// <summary>
        /// Gets the display name and value of this gateway implementation.
        /// </summary>
        /// <returns>The display name and value of this module.</returns>
        public override string Name
        {
            get
            {
                return "PayPal Adaptive API Direct";
            }
        }

        #endregion

        #region Public Functions

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            return new PaymentStatus();
        }

        #endregion
    }

    #endregion

    #region PayPal Website Payments Pro Class

    /// <summary>
    /// Charges a card with one DoDirectPayment sale request per Process call, sent to the NVP
    /// endpoint.
    /// </summary>
    internal sealed class PayPalWebsitePaymentsProGateway : ValvilioDirectGateway
    {
        #region Properties

        /// <summary>
        /// Gets the display name and value of this gateway implementation.
        /// </summary>
        /// <returns>The display name and value of this module.</returns>
        public override string Name
        {
            get
            {
                return "PayPal Website Payments Pro";
            }
        }

        #endregion

        #region Public Functions

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus objPaymentStatus = new PaymentStatus();

            decimal sngTotal = Math.Round(ShoppingCart.Total, 2); ;

            CreditCardType objCreditCardType;
            try
            {
                // The brand is derived from the account number. dicCreditTypes below holds the
                // four brands sent on.
                objCreditCardType = GetCreditCardType(account.AccountNumber);
            }
            catch (ArgumentException)
            {
                // A brand other than the four below is declined before anything is sent.
                objPaymentStatus.Status = "Declined";
                objPaymentStatus.Notes = "Error: this card type is not accepted.";
                return objPaymentStatus;
            }

            // Maps each accepted brand to the text sent as CREDITCARDTYPE.
            Dictionary<CreditCardType, string> dicCreditTypes = new Dictionary<CreditCardType, string>();
            dicCreditTypes.Add(CreditCardType.Visa, "Visa");
            dicCreditTypes.Add(CreditCardType.MasterCard, "MasterCard");
            dicCreditTypes.Add(CreditCardType.Amex, "Amex");
            dicCreditTypes.Add(CreditCardType.Discover, "Discover");

            string strNVPServer = "https://api-3t.paypal.com/nvp";
            if (TestMode)
            {
                strNVPServer = "https://api-3t.sandbox.paypal.com/nvp";
            }

            // The name splits on single spaces. The first piece is the first name, and every later
            // non-empty piece, each followed by a space, forms the last name. "Mary Ann Smith"
            // gives "Mary" and "Ann Smith " (note the trailing space). "Cher" gives "Cher" for
            // both names, because the last name may not be empty.
            string[] strUserName = new string[10];
            strUserName = account.NameOnAccount.Split(' ');
            string strFirstName = strUserName[0];
            string strLastName = "";
            for (int i = 1; i < strUserName.Length; i++)
            {
                if (strUserName[i] != "")
                {
                    strLastName = strLastName + strUserName[i] + " ";
                }
            }
            if (strLastName == "")
            {
                strLastName = strUserName[0];
            }

            string strCountry;
            string currencyCode;
            // Only these codes get their own currency, and "UK" is sent as "GB". Any other code,
            // such as "FR", is sent as US and charged in USD. The total is the same number
            // whatever currency is chosen.
            switch (account.CardHolderCountry)
            {
                case "US":
                    strCountry = "US";
                    currencyCode = "USD";
                    break;
                case "UK":
                case "GB":
                    strCountry = "GB";
                    currencyCode = "GBP";
                    break;
                case "NZ":
                    strCountry = "NZ";
                    currencyCode = "NZD";
                    break;
                case "AU":
                    strCountry = "AU";
                    currencyCode = "AUD";
                    break;
                case "GE":
                    strCountry = "GE";
                    currencyCode = "EUR";
                    break;
                case "IE":
                    strCountry = "IE";
                    currencyCode = "EUR";
                    break;
                case "NO":
                    strCountry = "NO";
                    currencyCode = "NOK";
                    break;
                default:
                    strCountry = "US";
                    currencyCode = "USD";
                    break;
            }

            // The request uses API version 109.0 and PAYMENTACTION=Sale. Email, names, street and
            // city are URL-encoded, while credentials, card fields, state and ZIP go in as they
            // stand. EXPDATE turns MMYY into MMYYYY by inserting "20", so "0727" becomes "072027".
            // ExpireDate needs at least four characters, or Substring throws here before the try.
            var strRequestVars = "METHOD=DoDirectPayment&VERSION=109.0&" +
                   "PWD=" + Password + "&USER=" + UserId +
                   "&SIGNATURE=" + GatewayKey + "&PAYMENTACTION=Sale" +
                   "&IPADDRESS=" + HttpContext.Current.Request.UserHostAddress +
                   "&CREDITCARDTYPE=" + dicCreditTypes[objCreditCardType] +
                   "&ACCT=" + account.AccountNumber +
                   "&EXPDATE=" + account.ExpireDate.Substring(0, 2) +
                   "20" + account.ExpireDate.Substring(2, 2) +
                   "&CVV2=" + account.CVV2 + "&EMAIL=" + HttpUtility.UrlEncode(customer.Email) +
                   "&FIRSTNAME=" + HttpUtility.UrlEncode(strFirstName) + "&LASTNAME=" +
                   HttpUtility.UrlEncode(strLastName) + "&STREET=" + HttpUtility.UrlEncode(account.CardHolderAddress) + "&STREET2=" +
                   "&CITY=" + HttpUtility.UrlEncode(account.CardHolderCity) +
                   "&STATE=" + account.CardHolderState +
                   "&COUNTRYCODE=" + strCountry +
                   "&ZIP=" + account.CardHolderZip + "&AMT=" + sngTotal.ToString(CultureInfo.InvariantCulture) +
                   "&CURRENCYCODE=" + currencyCode + "&DESC=Web Store" +
                   "&INVNUM=";

            try
            {
                // Sending and parsing share one try block. On any failure the exception is logged
                // and the status is returned as constructed.
                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(strNVPServer);
                objRequest.Method = "POST";

                StreamWriter objStreamWriter = new StreamWriter(objRequest.GetRequestStream());
                objStreamWriter.Write(strRequestVars);
                objStreamWriter.Close();

                objRequest.GetResponse();

                StreamReader objStreamReader = new StreamReader(objRequest.GetResponse().GetResponseStream());
                string strResult = objStreamReader.ReadToEnd();

                objStreamReader.Close();

                // The whole reply is URL-decoded, then split into NAME=VALUE pairs on & and =.
                // Each value is the text between the first and second =; for example,
                // "ACK=Success&TRANSACTIONID=X1" yields ht["ACK"] = "Success".
                string[] a = HttpContext.Current.Server.UrlDecode(strResult).Split('&');

                Hashtable ht = new Hashtable();
                foreach (string s1 in a)
                {
                    string[] b = s1.Split('=');
                    ht.Add(b[0], b[1]);
                }

                // Success and SuccessWithWarning both approve the payment. TRANSACTIONID fills
                // both TransID and AuthCode.
                var strAck = ht["ACK"].ToString();
                if (strAck == "Success" || strAck == "SuccessWithWarning")
                {
                    objPaymentStatus.Success = true;
                    objPaymentStatus.Status = "Approved";
                    objPaymentStatus.TransID = ht["TRANSACTIONID"].ToString();
                    objPaymentStatus.AuthCode = ht["TRANSACTIONID"].ToString();
                    objPaymentStatus.Notes = "Your transaction has been approved";
                }
                else
                {
                    objPaymentStatus.Success = false;
                    objPaymentStatus.Status = "Declined";
                    objPaymentStatus.TransID = "";
                    // Only the first listed error (L_ERRORCODE0 and L_LONGMESSAGE0) goes into
                    // Notes. A missing key adds nothing, because concatenating a null Hashtable
                    // value yields an empty string.
                    objPaymentStatus.Notes = "Error: " + ht["L_ERRORCODE0"] + ": " + ht["L_LONGMESSAGE0"];
                }
            }
            catch (Exception ex)
            {
                // The message and the stack trace are logged as two separate admin alerts, and the
                // exception is not rethrown.
                EventLogController.Instance.AddLog("PayPal Website Payments Pro Error", ex.Message, EventLogController.EventLogType.ADMIN_ALERT);
                EventLogController.Instance.AddLog("PayPal Website Payments Pro Error", ex.StackTrace, EventLogController.EventLogType.ADMIN_ALERT);
            }

            return objPaymentStatus;
        }

        #endregion
    }

    #endregion

    #region PayPal Payflow Pro Class

    /// <summary>
    /// Charges or credits a card through the Payflow SDK. NVPCodec builds the name/value request,
    /// PayflowNETAPI submits it, and a second codec decodes the reply into the PaymentStatus.
    /// </summary>
    internal sealed class PayPalPayflowProGateway : ValvilioDirectGateway
    {
        #region Properties

        /// <summary>
        /// Gets the display name and value of this gateway implementation.
        /// </summary>
        /// <returns>The display name and value of this module.</returns>
        public override string Name
        {
            get
            {
                return "PayPal Payflow Pro";
            }
        }

        #endregion

        #region Public Functions

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus objPaymentStatus = new PaymentStatus();
            PayflowNETAPI pfp = new PayflowNETAPI();
            NVPCodec objEncoder = new NVPCodec();

            string userName = UserId;
            string password = Password;
            // Credentials map differently from the adaptive gateways: MerchantId is the Payflow
            // vendor and MerchantKey the partner.
            string vendorID = MerchantId;
            string partnerCode = MerchantKey;
            // The total is rounded to two places with banker's rounding, so 10.125 is sent as
            // "10.12".
            decimal sngTotal = Convert.ToDecimal(ShoppingCart.Total);
            sngTotal = Math.Round(sngTotal, 2);

            string strCreditCardType = string.Empty;

            // No exception from GetCreditCardType is caught here, so it reaches the caller. The
            // enum name itself is sent as CREDITCARDTYPE.
            CreditCardType objCreditCardType = GetCreditCardType(account.AccountNumber);

            strCreditCardType = objCreditCardType.ToString();

            objEncoder["USER"] = userName;
            objEncoder["VENDOR"] = vendorID;
            objEncoder["PARTNER"] = partnerCode;
            objEncoder["PWD"] = password;

            // Credit and BlindCredit send TRXTYPE C. Any other TransType sends A (authorize only)
            // when AuthorizeOnly is set, and S (sale) otherwise.
            switch (account.TransType)
            {
                case "Credit":
                case "BlindCredit":
                    //Since we are crediting, we need the C
                    objEncoder["TRXTYPE"] = "C";
                    break;
                default:
                    if (AuthorizeOnly)
                    {
                        objEncoder["TRXTYPE"] = "A";
                    }
                    else
                    {
                        objEncoder["TRXTYPE"] = "S";
                    }
                    break;
            }

            // TENDER C marks a card payment.
            objEncoder["TENDER"] = "C";
            objEncoder["AMT"] = sngTotal.ToString(CultureInfo.InvariantCulture);
            objEncoder["CREDITCARDTYPE"] = strCreditCardType;
            objEncoder["ACCT"] = account.AccountNumber;
            // The two substrings rejoin the first four characters, keeping MMYY: "0727" stays
            // "0727", and a longer value is cut to four.
            objEncoder["EXPDATE"] = account.ExpireDate.Substring(0, 2) + account.ExpireDate.Substring(2, 2);
            objEncoder["CVV2"] = account.CVV2;
            // This uses the same name split as Website Payments Pro. Here the stored last name
            // keeps its trailing space, so "Mary Ann Smith" sends LASTNAME "Ann Smith ".
            var arrUserName = new string[10];
            arrUserName = account.NameOnAccount.Split(' ');

            objEncoder["FIRSTNAME"] = arrUserName[0];

            var strLastName = "";
            for (int i = 1; i < arrUserName.Length; i++)
            {
                if (arrUserName[i] != "")
                {
                    strLastName = strLastName + arrUserName[i] + " ";
                }
            }
            if (strLastName == "")
            {
                objEncoder["LASTNAME"] = arrUserName[0];
            }
            else
            {
                objEncoder["LASTNAME"] = strLastName;
            }

            objEncoder["STREET"] = account.CardHolderAddress;
            objEncoder["CITY"] = account.CardHolderCity;
            objEncoder["STATE"] = account.CardHolderState;
            objEncoder["ZIP"] = account.CardHolderZip;

            // Only "UK" is translated, to GB with GBP. Every other code is passed through and
            // charged in USD, so a code of "GB" itself gets USD.
            if (account.CardHolderCountry == "UK")
            {
                // That is the pretty much the proper code for UK..
                objEncoder["COUNTRYCODE"] = "GB";
                objEncoder["CURRENCYCODE"] = "GBP";
            }
            else
            {
                objEncoder["COUNTRYCODE"] = account.CardHolderCountry;
                objEncoder["CURRENCYCODE"] = "USD";
            }

            var strRequest = objEncoder.Encode();
            // PayflowUtility.RequestId supplies the request ID sent with this submission.
            var strResponse = pfp.SubmitTransaction(strRequest, PayflowUtility.RequestId);

            var objDecoder = new NVPCodec();
            objDecoder.Decode(strResponse);

            // PostedDate is local server time, set whether or not the payment is approved.
            objPaymentStatus.PostedDate = DateTime.Now;
            // Approval rests only on RESPMSG matching "Approved", ignoring case. PNREF is stored
            // as TransID in both outcomes, so a failed attempt still records its reference.
            if ((string.Compare(objDecoder["RESPMSG"], "Approved", true) == 0))
            {
                objPaymentStatus.Success = true;
                objPaymentStatus.AuthCode = objDecoder["AUTHCODE"];
                objPaymentStatus.Status = "Success";
                objPaymentStatus.TransID = objDecoder["PNREF"];
                objPaymentStatus.Notes = string.Format("Success,{0}", objDecoder["PNREF"]);
            }
            else
            {
                objPaymentStatus.Success = false;
                objPaymentStatus.Notes = objDecoder["RESPMSG"];
                objPaymentStatus.Status = "failure";
                objPaymentStatus.TransID = objDecoder["PNREF"];
            }

            return objPaymentStatus;
        }

        #endregion
    }

    #endregion

    #endregion
}
