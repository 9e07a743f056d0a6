/*
 * Sends the shopper to the CECA payment terminal through a signed, auto-submitting form, then
 * reads the result on return. HostedRedirect converts the cart total to cents and builds success
 * and failure return URLs from HostedReturnUrl, each with a status parameter. It signs the
 * merchant, terminal, order, amount, currency and URL values with a SHA-1 digest from GetSHA1,
 * writes the form and ends the response. HandleHostedReturn later reads that status parameter back
 * to decide approval. MerchantId, MerchantKey, GatewayId and GatewayKey supply the merchant ID,
 * acquirer BIN, terminal ID and signing secret.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Implements the Spanish Confederation payment system
    /// </summary>
    sealed internal class SpanishConfederationGateway : ValvilioHostedGateway
    {
        /// <summary>
        /// Returns the gateway name for this Zenvaza
        /// </summary>
        public override string Name
        {
            get
            {
                return "Spanish Confederation";
            }
        }

        /// <summary>
        /// Returns a URL for the hosted Spanish Confederation gateway bsed upon the
        /// parameter for test mode
        /// </summary>
        private string HostedRedirectUrl
        {
            get
            {
                // TestMode selects the test terminal on port 8000 over plain http; the live
                // terminal uses https.
                if (TestMode)
                {
                    return "http://tpv.ceca.es:8000/cgi-bin/tpv";
                }
                else
                {
                    return "https://pgw.ceca.es/cgi-bin/tpv";
                }
            }
        }

        /// <summary>
        /// Overrides the default HandleHostedReturn() to read the incoming request
        /// string from the Spanish Confederation gateway within the postback (GET)
        /// and to handle whether or not this transaction was approved or rejected
        /// and to be able to create a receipt
        /// </summary>
        public override PaymentStatus HandleHostedReturn()
        {
            //retrieve the status value returned from the query string for this transaction
            string status = HttpContext.Current.Request["status"];

            //create an object of status to return to the calling code
            PaymentStatus sp = new PaymentStatus();

            //see if the status attribute has a value for approved
            //if so, create a receipt and return according to that, otherwise
            //assemble the status object with a rejected status
            sp.Success = "approved".Equals(status, StringComparison.OrdinalIgnoreCase);
            // Only a status of approved, in any letter case, counts as success; null or declined
            // fails. The value comes from whichever of URL_OK or URL_NOK the redirect form gave
            // CECA.
            if (sp.Success)
            {
                //setup the transaction ID
                sp.TransID = "Not Set";
                // This return carries no transaction or authorization ID, so both get the
                // placeholder Not Set.
                sp.AuthCode = "Not Set";
                sp.Notes = "Transaction approved";
                sp.Status = "APPROVED";
            }
            else
            {
                // On a decline AuthCode is left unset, while TransID still gets the placeholder.
                sp.TransID = "Not Set";
                sp.Notes = "Transaction declined";
                sp.Status = "DECLINED";
            }

            //return the PaymentStatus for this transaction to the calling code
            return sp;
        }

        /// <summary>
        /// Overrides HostedRedirect() to redirect the page to the remote hosted
        /// processing site
        /// </summary>
        public override void HostedRedirect(ICustomer customer)
        {
            //Amount must be a 10 character field (and NOT contain decimals)
            //total amount (RND) * 100 would be the appropriate numeric
            int irAmount = Convert.ToInt32(Math.Round(ShoppingCart.Total, 2) * 100);

            //the submission URL depends on whether we are in test mode
            string redirectTo = HostedRedirectUrl;
            // URL_OK and URL_NOK differ only in the status value that HandleHostedReturn reads
            // back. A total of 25.50 becomes an Importe of 2550, matching the Exponente of 2 sent
            // in the form.
            string URL = HostedReturnUrl;
            string URL_OK = URL + "?status=approved";
            string URL_NOK = URL + "?status=declined";
            string sEComID = MerchantId;
            string sAdqBIN = MerchantKey;
            // GatewayKey is the signing secret; it only goes into the digest and is never written
            // into the form.
            string sTermID = GatewayId;
            string sSecret = GatewayKey;
            // The currency number is used here for the signature and written again as a literal in
            // the TipoMoneda field, so both must change together or the signature will not match
            // the form.
            string sCurrencyNum = "978";
            string sOrderNum = ShoppingCart.OrderID.ToString();
            // The digest input is the secret followed by the field values in a fixed order; 2 and
            // SHA1 are the Exponente and Cifrado values. Changing any signed field or this order
            // without updating the other breaks the Firma check.
            string sSignature = GetSHA1(sSecret + sEComID + sAdqBIN + sTermID + sOrderNum + irAmount.ToString() + sCurrencyNum + "2SHA1" + URL_OK + URL_NOK);

            // Clear existing response
            HttpContext.Current.Response.Clear();

            // Build html page with the form elements required by CECA's documentation
            HttpContext.Current.Response.Write("<html><head>");
            // The body's onload submits form1, so the browser posts straight to CECA without any
            // action from the user.
            HttpContext.Current.Response.Write("</head><body onload='document.form1.submit()'>");
            HttpContext.Current.Response.Write("<form action='" + redirectTo + "' name='form1' method='post'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='MerchantID' value='" + sEComID + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='AcquirerBIN' value='" + sAdqBIN + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='TerminalID' value='" + sTermID + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='URL_OK' value='" + URL_OK + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='URL_NOK' value='" + URL_NOK + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='Firma' value='" + sSignature + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='Cifrado' value='SHA1'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='Num_operacion' value='" + sOrderNum + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='Importe' value='" + irAmount.ToString() + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='TipoMoneda' value='978'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='Exponente' value='2'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='Pago_soportado' value='SSL'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='Idioma' value='1'>");
            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body></html>");
            // Response.End stops the request, so no page markup follows the form.
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// Helper method to generate an secured SHA-1 string
        /// </summary>
        private string GetSHA1(string myInput)
        {
            SHA1CryptoServiceProvider SHA = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] dBytes = System.Text.Encoding.UTF8.GetBytes(myInput);
            // BitConverter yields pairs such as AB-CD; the dashes are removed and the result
            // lowercased, giving 40 hex characters for the 20-byte SHA-1 digest.
            string dHash = System.BitConverter.ToString(SHA.ComputeHash(dBytes));

            return dHash.Replace("-", string.Empty).ToLowerInvariant();
        }
    }
}
