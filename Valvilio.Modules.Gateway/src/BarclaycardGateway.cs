/*
 * Sends a shopper to an external hosted payment page and reads the result when they return.
 * HostedRedirect first posts the merchant credentials, order id, charge type and cart total from
 * the server to ServiceUrl. It then writes an auto-submitting HTML form that holds that service's
 * raw reply plus customer billing and shipping fields, and the browser posts the form to
 * HostedRedirectUrl. HandleNotification later reads the returned transaction status and order id
 * from the incoming request. Both methods use HttpContext.Current, so they work only while an
 * ASP.NET request is being handled.
 */
using System;
using System.Text;
using System.Web;
using System.IO;
using System.Net;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    internal sealed class BarclaycardGateway : ValvilioHostedIPNGateway
    {
        public override String Name
        {
            get { return "Barclaycard"; }
        }   

        /// <summary>
        /// The shopper's browser posts the generated form here; the server never calls this address
        /// itself.
        /// </summary>
        private String HostedRedirectUrl
        {
            get { return "https://secure2.epdq.co.uk/cgi-bin/CcxBarclaysEpdq.e"; }
        }

        /// <summary>
        /// Called server-side in HostedRedirect, and its reply body is written unchanged inside the
        /// form element of the redirect page.
        /// </summary>
        private String ServiceUrl
        {
            get { return "https://secure2.epdq.co.uk/cgi-bin/CcxBarclaysEpdqEncTool.e"; }
        }

        // Handle return from hosted service
        public override PaymentStatus HandleNotification()
        {
            PaymentStatus status = new PaymentStatus();

            // The Request indexer searches the query string, form, cookies and server variables,
            // so these values may arrive by GET or POST.
            String transStatus = HttpContext.Current.Request["transactionstatus"];
            // Convert.ToInt32 returns 0 when oid is missing (null) and throws FormatException for
            // non-numeric text, so a malformed callback fails here.
            int orderID = Convert.ToInt32(HttpContext.Current.Request["oid"]);

            // Only the exact, case-sensitive value "Success" counts as approval; anything else,
            // including a missing status, is treated as declined.
            status.Success = transStatus == "Success";
            status.TransID = orderID.ToString();
            status.Notes = transStatus;

            if (status.Success)
            {
                // No separate authorization code is read from the request, so the status text
                // itself is stored as the auth code.
                status.AuthCode = transStatus;
                status.Status = "APPROVED";
            }
            else
            {
                status.AuthCode = String.Empty;
                status.Status = "DECLINED";
            }
            return status;
        }

        // Go to hosted service
        public override void HostedRedirect(ICustomer customer)
        {
            string clientid = MerchantId;
            string password = MerchantKey;

            StringBuilder sb = new StringBuilder();
            // Each pair starts with '&', so the body begins with a leading ampersand, e.g.
            // "&clientid=...&password=..."; every value is URL-encoded.
            sb.AppendFormat("&clientid={0}", HttpUtility.UrlEncode(clientid));
            sb.AppendFormat("&password={0}", HttpUtility.UrlEncode(password));
            sb.AppendFormat("&oid={0}", HttpUtility.UrlEncode(ShoppingCart.OrderID.ToString()));
            sb.AppendFormat("&chargetype={0}", HttpUtility.UrlEncode("Auth"));
            sb.AppendFormat("&currencycode={0}", HttpUtility.UrlEncode("826"));
            // Two fixed decimals, e.g. 12.5 becomes "12.50"; the current culture's decimal
            // separator applies because no culture is passed.
            string total = ShoppingCart.Total.ToString("0.00");
            sb.AppendFormat("&total={0}", HttpUtility.UrlEncode(total));

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(ServiceUrl);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            // URL encoding leaves only ASCII characters, so the ASCII byte count matches the
            // ContentLength set from it.
            byte[] b1 = Encoding.ASCII.GetBytes(sb.ToString());
            req.ContentLength = b1.Length;
            Stream reqWriter = req.GetRequestStream();
            // The body must be fully written before GetResponse sends the request.
            reqWriter.Write(b1, 0, b1.Length);

            // GetResponse throws WebException for error status codes, so such a failure leaves
            // HostedRedirect before any page is written.
            HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
            int statusCode = Convert.ToInt32(resp.StatusCode);

            StreamReader respReader = new StreamReader(resp.GetResponseStream(), Encoding.ASCII);
            string strRawOut = respReader.ReadToEnd();

            string temp;
            decimal temp2;

            // Shipping and handling are summed and rounded to a whole number with to-even
            // rounding, e.g. 3.50 + 1.25 = 4.75 gives "5" and 2.50 gives "2".
            temp2 = ShoppingCart.ShippingTotal + ShoppingCart.HandlingTotal;
            temp = Convert.ToString(Math.Round(temp2));

            // Clearing drops anything already buffered so the page holds only the self-submitting
            // form, and Response.End after it stops the rest of the request.
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write("<html><head>");
            HttpContext.Current.Response.Write("</head><body onload='document.form1.submit()'>");
            HttpContext.Current.Response.Write("<form action='" + HostedRedirectUrl + "' name='form1' method='post'>");
            // The service's reply sits between the form tags, so any fields it contains are posted
            // together with the hidden inputs below.
            HttpContext.Current.Response.Write(strRawOut);
            HttpContext.Current.Response.Write("<input type='hidden' name='returnurl' value='" + HttpUtility.HtmlEncode(HostedReturnUrl) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='merchantdisplayname' value='" + HttpUtility.HtmlEncode(StoreName) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='email' value='" + HttpUtility.HtmlEncode(customer.Email) + "'>");

            HttpContext.Current.Response.Write("<input type='hidden' name='baddr1' value='" + HttpUtility.HtmlEncode(customer.Address1) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='baddr2' value='" + HttpUtility.HtmlEncode(customer.Address2) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='bcity' value='" + HttpUtility.HtmlEncode(customer.City) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='bcountyprovince' value='" + HttpUtility.HtmlEncode(customer.StateText) + "'>");
            // A state field is added only for US addresses; the free-text county or province is
            // sent for every country.
            if (customer.Country == "US")
                HttpContext.Current.Response.Write("<input type='hidden' name='bstate' value='" + HttpUtility.HtmlEncode(customer.State) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='bcountry' value='" + HttpUtility.HtmlEncode(customer.Country) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='bpostalcode' value='" + HttpUtility.HtmlEncode(customer.Zip) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='btelephonenumber' value='" + HttpUtility.HtmlEncode(customer.HomePhone) + "'>");

            // The shipping fields repeat the billing values because the customer has a single
            // address.
            HttpContext.Current.Response.Write("<input type='hidden' name='saddr1' value='" + HttpUtility.HtmlEncode(customer.Address1) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='saddr2' value='" + HttpUtility.HtmlEncode(customer.Address2) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='scity' value='" + HttpUtility.HtmlEncode(customer.City) + "'>"); 
            HttpContext.Current.Response.Write("<input type='hidden' name='scountyprovince' value='" + HttpUtility.HtmlEncode(customer.StateText) + "'>");
            if (customer.Country == "US")
                HttpContext.Current.Response.Write("<input type='hidden' name='sstate' value='" + HttpUtility.HtmlEncode(customer.State) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='scountry' value='" + HttpUtility.HtmlEncode(customer.Country) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='spostalcode' value='" + HttpUtility.HtmlEncode(customer.Zip) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='stelephonenumber' value='" + HttpUtility.HtmlEncode(customer.HomePhone) + "'>");

            HttpContext.Current.Response.Write("<input type='hidden' name='shipping' value='" + temp + "'>");
            // Tax uses the default ToString with no fixed decimal places, unlike the total.
            HttpContext.Current.Response.Write("<input type='hidden' name='tax' value='" + ShoppingCart.TaxTotal.ToString() + "'>"); 

            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body></html>");
            HttpContext.Current.Response.End();
        }
    }
}
