/*
 * Sends the shopper to the DIBs FlexWin hosted payment page, then reads the result when the
 * shopper comes back. HostedRedirect builds a query string of order fields, signs merchant, order
 * id, currency and amount with a double MD5 keyed by MerchantKey and GatewayKey, and redirects.
 * HandleHostedReturn reads the request the gateway sends to the return URL, recomputes a matching
 * double MD5 over transaction, amount and currency, and turns the status code, that check and the
 * cancel flag into a PaymentStatus. GenMD5 and GetDIBsCurrencyCode serve both steps.
 */
using System;
using System.Collections;
using System.Web;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway {
    #region Hosted

    internal sealed class DIBsFlexWinGateway : ValvilioHostedGateway {

        public override string Name {
            get { return "DIBsFlexWin"; }
        }

        private string HostedRedirectUrl {
            get { return "https://payment.architrade.com/paymentweb/start.action"; }
        }

        public override void HostedRedirect(ICustomer customer) {
            // Rounds the cart total to two places and then scales it to whole minor units, so
            // 10.00 becomes 1000; this same integer goes into both the amount parameter and the
            // signed string.
            int orderTotalInCents = Convert.ToInt32((Math.Round(ShoppingCart.Total, 2) * 100));
            // Ordinal sorting sends the parameters in a fixed alphabetical key order, from
            // accepturl to test. Add throws on a duplicate key.
            SortedList paramsList = new SortedList(StringComparer.Ordinal);
            paramsList.Add("merchant", MerchantId);
            paramsList.Add("test", TestMode ? "Yes" : "No");
            paramsList.Add("amount", orderTotalInCents);
            paramsList.Add("accepturl", HostedReturnUrl);
            // HandleHostedReturn looks for this canceltrans flag to tell a cancel from a decline.
            string cancelUrl = HostedReturnUrl + "?canceltrans=true";
            paramsList.Add("cancelurl", cancelUrl);
            // A fresh GUID on every redirect, so each payment attempt carries its own order id,
            // which is also part of the signed string below.
            paramsList.Add("orderid", Guid.NewGuid().ToString());
            paramsList.Add("currency", GetDIBsCurrencyCode(customer.Country));
            paramsList.Add("lang", "en");
            // MD5-Key
            string md5String = string.Format("merchant={0}&orderid={1}&currency={2}&amount={3}", paramsList["merchant"], paramsList["orderid"], paramsList["currency"], paramsList["amount"]); // merchant=<merchant id>&orderid=<order id>&currency=<iso number>&amount=<amount>
            string md5Secret = MerchantKey;
            string md5ControlString = GatewayKey;
            // Hashes MerchantKey plus the field string, then hashes GatewayKey plus that hex
            // result; the field values must be exactly those sent in the query. md5key is added
            // only after hashing, so it is not part of its own input.
            string resultMD5 = GenMD5(md5ControlString + GenMD5(md5Secret + md5String));
            paramsList.Add("md5key", resultMD5);
            // build query string
            string strConj = "?";
            string postRedirectUrl = HostedRedirectUrl;
            foreach ( DictionaryEntry param in paramsList ) {
                postRedirectUrl = postRedirectUrl + strConj + HttpUtility.UrlEncode(param.Key.ToString()) + "=" + HttpUtility.UrlEncode(param.Value.ToString());
                strConj = "&";
            }
            // Passing true ends the current response, so no code after this call runs for this
            // request.
            HttpContext.Current.Response.Redirect(postRedirectUrl, true);
        }

        public override PaymentStatus HandleHostedReturn() {
            // http://localhost:57313/test/checkout.aspx
            //        accepturl
            //	                amount={0}&approvalcode={1}&cardtype={2}&currency={2}&transact={3}&authkey={4}&statuscode={5}
            // orderhandling.aspx?amount=1000&approvalcode=671923&cardtype=1&currency=208&transact=13897497&authkey=3ca53d20e3f6cfc6384f6c83fe232e19&statuscode=2&orderid=2ae55703-fb2a-4ece-9954-bd66525f45cb
            string statusCode = HttpContext.Current.Request["statuscode"];
            // statuscode == 2 means success
            PaymentStatus status = new PaymentStatus();
            // Only the exact status string 2 can succeed; a missing statuscode is null and takes
            // the else branch.
            status.Success = (statusCode == "2");
            if ( status.Success ) {
                status.TransID = HttpContext.Current.Request["transact"];
                status.AuthCode = HttpContext.Current.Request["approvalcode"];
                // check auth
                string orderTotal = HttpContext.Current.Request["amount"];
                string currencyCode = HttpContext.Current.Request["currency"];
                string responseMD5 = HttpContext.Current.Request["authkey"];
                string responseMD5String = string.Format("transact={0}&amount={1}&currency={2}", status.TransID, orderTotal, currencyCode);
                string responseMD5Secret = MerchantKey;
                string responseMD5ControlString = GatewayKey;
                // Same double hash as the redirect, over transact, amount and currency as
                // received. Missing values format as empty text, and a missing authkey never
                // compares equal, so the payment is declined.
                string resultMD5 = GenMD5(responseMD5ControlString + GenMD5(responseMD5Secret + responseMD5String));
                StringComparer sc = StringComparer.OrdinalIgnoreCase;
                // Case-insensitive, so an upper-case hex authkey still matches the lower-case hash
                // from GenMD5.
                int result = sc.Compare(resultMD5, responseMD5);
                if ( result == 0 ) {
                    status.Notes = "Your transaction has been approved";
                    status.Status = "APPROVED";
                } else {
                    // A failed key check turns the success into a decline and overwrites TransID
                    // with the status code.
                    status.Success = false;
                    status.TransID = HttpContext.Current.Request["statuscode"];
                    status.Notes = "Your transaction has been declined";
                    status.Status = "DECLINED";
                }
            } else {
                if ( HttpContext.Current.Request["canceltrans"] == "true" ) {
                    // cancelurl
                    status.Notes = "Your transaction has been cancelled";
                    status.Status = "CANCELLED";
                } else {
                    // otherwise declined
                    status.TransID = HttpContext.Current.Request["statuscode"];
                    status.Notes = "Your transaction has been declined";
                    status.Status = "DECLINED";
                }
            }
            return (status);
        }

        #region Helper Functions 

        /// <summary>
        /// Hashes the UTF-8 bytes of the input and returns lower-case hex, two characters per byte,
        /// so always 32 characters.
        /// </summary>
        private string GenMD5(string source) {
            using ( System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create() ) {
                byte[] newHash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(source));
                System.Text.StringBuilder strNewHash = new System.Text.StringBuilder();
                for ( int i = 0;i < newHash.Length;i++ ) {
                    strNewHash.Append(newHash[i].ToString("x2"));
                }
                return strNewHash.ToString();
            }
        }

        /// <summary>
        /// Picks a numeric currency code from StoreCulture alone; a null culture is treated as
        /// en-US, giving 840. Matching is exact and case-sensitive, so an unlisted culture such as
        /// EN-GB falls to the default, the same code as nb-NO.
        /// </summary>
        public string GetDIBsCurrencyCode(string countryCode) {
            string currencyCode = "578";
            string storeCulture = StoreCulture;
            if ( storeCulture == null ) {
                storeCulture = "en-US";
            }
            switch ( storeCulture ) {
                case "nb-NO":
                    currencyCode = "578";
                    break;
                case "da-DK":
                    currencyCode = "208";
                    break;
                case "sv-SE":
                    currencyCode = "752";
                    break;
                case "en-US":
                    currencyCode = "840";
                    break;
                case "en-CA":
                case "fr-CA":
                    currencyCode = "124";
                    break;
                case "en-GB":
                case "en-gb":
                    currencyCode = "826";
                    break;
                case "en-NZ":
                    currencyCode = "554";
                    break;
                case "en-AU":
                    currencyCode = "036";
                    break;
                case "ja-JP":
                case "ja-jp":
                    currencyCode = "392";
                    break;
                case "fr-CH":
                case "de-LI":
                    currencyCode = "756";
                    break;

                case "nl-BE":
                case "fr-FR":
                case "de-DE":
                case "en-IE":
                case "it-IT":
                case "pt-PT":
                case "es-ES":
                    currencyCode = "978";
                    break;

                default:
                    currencyCode = "578";
                    break;
            }
            return ( currencyCode );
        }
        #endregion
    }
    #endregion
}
