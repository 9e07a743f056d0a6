/*
 * Sends the shopper to a hosted payment page and reads the outcome when that page sends the
 * browser back. HostedRedirect replaces the current response with a self-submitting HTML form. Its
 * hidden fields carry the store number, the cart total, the currency and the billing details, and
 * the response is then ended. HostedReturnUrl is given as both the success and the failure target,
 * so HandleHostedReturn is reached either way and decides the result from the posted status field.
 * TestMode chooses the staging or live endpoint.
 */
using System;
using System.Web;
using System.Globalization;

namespace Valvilio.Modules.Gateway
{
    internal sealed class FirstDataPayPlusGateway : ValvilioHostedGateway
    {
        public override string Name
        {
            get { return "FirstData Global PayPlus"; }
        }

        /// <summary>
        /// Test mode selects the staging endpoint and anything else selects the live one;
        /// HostedRedirect posts its form to whichever is chosen.
        /// </summary>
        private string HostedRedirectUrl
        {
            get
            {
                return (TestMode ? "https://www.staging.linkpointcentral.com/lpc/servlet/lppay" : "https://www.linkpointcentral.com/lpc/servlet/lppay");
            }
        }

        public override Common.PaymentStatus HandleHostedReturn()
        {
            var s = HttpContext.Current.Request["status"];
            var status = new Common.PaymentStatus();
            // Only a case-insensitive match of "approved" counts as success; any other value, such
            // as "declined", takes the failure branch.
            status.Success = s.Equals("approved", StringComparison.OrdinalIgnoreCase);
            if (status.Success)
            {
                status.TransID = HttpContext.Current.Request["oid"];
                status.AuthCode = HttpContext.Current.Request["approval_code"];
                status.Notes = "Transaction Approved";
                status.Status = "APPROVED";
            }
            else
            {
                // On failure a single space stands in as the transaction id, and the notes take
                // the gateway's failReason field.
                status.TransID = " ";
                status.Notes = HttpContext.Current.Request["failReason"];
                status.Status = "DECLINED";
            }
            return status;
        }

        public override void HostedRedirect(Common.ICustomer customer)
        {
            // Invariant culture keeps a dot as the separator with two decimals whatever the server
            // culture, so a total of 12.5 is sent as "12.50".
            var amount = ShoppingCart.Total.ToString("0.00", CultureInfo.InvariantCulture);
            // Clearing first drops anything already buffered, so the browser receives only this
            // form page.
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write("<html><head>");
            // The onload handler submits the form as soon as the page loads, which sends the
            // browser straight on to the hosted page.
            HttpContext.Current.Response.Write("</head><body onload='document.form1.submit()'>");
            HttpContext.Current.Response.Write("<form action='" + HostedRedirectUrl + "' name='form1' method='post'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='storename' value='" + StoreNumber + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='txntype' value='sale'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='mode' value='payplus'>");
            // The server's local time is sent in a sortable format with a literal T between date
            // and time.
            HttpContext.Current.Response.Write("<input type='hidden' name='txndatetime' value='" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='chargetotal' value='" + amount + "'>");
            // The currency code is derived from the configured default country; for example, a
            // RegionInfo for "US" yields "USD". A name that is not a known region makes the
            // constructor throw ArgumentException.
            var ri = new RegionInfo(DefaultCountry);
            HttpContext.Current.Response.Write("<input type='hidden' name='currency' value='" + ri.ISOCurrencySymbol + "'>");
            // Customer-entered text is attribute-encoded, so quotes in a name or address cannot
            // end the value attribute early.
            HttpContext.Current.Response.Write("<input type='hidden' name='bname' value='" + HttpUtility.HtmlAttributeEncode(customer.FirstName + " " + customer.LastName) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='baddr1' value='" + HttpUtility.HtmlAttributeEncode(customer.Address1) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='bzip' value='" + HttpUtility.HtmlAttributeEncode(customer.Zip) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='responseSuccessURL' value='" + HostedReturnUrl + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='responseFailURL' value='" + HostedReturnUrl + "'>");
            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body></html>");
            // Response.End stops the request here by throwing ThreadAbortException, so no code
            // after this call in the caller runs.
            HttpContext.Current.Response.End();
        }
    }
}
