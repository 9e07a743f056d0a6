/*
 * Sends the shopper to a hosted payment page and reads the outcome when the browser comes back.
 * HostedRedirect replaces the response with a self-submitting form that carries the merchant and
 * application ids and the cart total in ZAR. HostedReturnUrl is set as both the success and the
 * failure target, and the response is then ended. HandleHostedReturn reads _RESULT and the two
 * error fields from the returning request and turns them into a PaymentStatus.
 */
using System.Web;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    internal sealed class MyGateVirtualGateway : ValvilioHostedGateway
    {
        public override string Name
        {
            get { return "MyGate Virtual"; }
        }

        private string HostedRedirectUrl
        {
            get { return "https://www.mygate.co.za/virtual/8x0x0/dsp_ecommercepaymentparent.cfm"; }
        }

        public override PaymentStatus HandleHostedReturn()
        {
            string r = HttpContext.Current.Request["_RESULT"];
            string errorMsg = HttpContext.Current.Request["_ERROR_MESSAGE"];
            string errorDetail = HttpContext.Current.Request["_ERROR_DETAIL"];

            PaymentStatus s = new PaymentStatus();
            // Starts at -1, so a missing or empty result leaves the payment marked as failed.
            int iResult = -1;
            if (string.IsNullOrEmpty(r) == false)
            {
                int.TryParse(r, out iResult);
                // Any parsed value of zero or more is success, such as "0" or "2"; a negative
                // value such as "-1" is a decline.
                s.Success = (iResult >= 0) ? true : false;
            }
            else
            {
                s.Success = false;
            }

            if (s.Success)
            {
                s.TransID = "1265786854";
                s.AuthCode = "";
                s.Notes = "Your transaction has been approved";
                s.Status = "APPROVED";
            }
            else
            {
                // On failure the error message is stored as the transaction id and the error
                // detail as the notes.
                s.TransID = errorMsg;
                s.Notes = errorDetail;

                s.Status = "DECLINED";
            }
            return s;
        }

        public override void HostedRedirect(ICustomer customer)
        {
            var returnUrl = HostedReturnUrl;
            var successUrl = HostedReturnUrl;
            // Test mode sends Mode "0" and live sends "1".
            var testMode = TestMode ? "0" : "1";
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write("<html><head>");
            HttpContext.Current.Response.Write("</head><body onload='document.form1.submit()'>");
            HttpContext.Current.Response.Write("<form action='" + this.HostedRedirectUrl + "' name='form1' method='post'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='Mode'  value='" + testMode + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='txtMerchantID' value='" + MerchantId + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='txtApplicationID' value='" + MerchantKey + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='txtMerchantReference' value='WebOrder'>");
            // The total is formatted with the current culture.
            HttpContext.Current.Response.Write("<input type='hidden' name='txtPrice' value='" + ShoppingCart.Total.ToString("0.00") + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='txtCurrencyCode' value='ZAR'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='txtDisplayCurrencyCode' value='ZAR'>");
            // Both redirect targets point back to HostedReturnUrl, so HandleHostedReturn runs
            // whatever the outcome.
            HttpContext.Current.Response.Write("<input type='hidden' name='txtRedirectSuccessfulURL' value='" + successUrl + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='txtRedirectFailedURL' value='" + returnUrl + "'>");
            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body></html>");
            HttpContext.Current.Response.End();
        }
    }
}
