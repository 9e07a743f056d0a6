/*
 * Sends the shopper to a hosted payment page and reads the result when they come back.
 * HostedRedirect writes a self-submitting HTML form to the response. The form posts merchant
 * credentials, cart amounts, shipping details and a return address to the gateway, and then the
 * response is ended. HandleHostedReturn runs in a later request and turns the fields the gateway
 * sends back into a PaymentStatus. Both methods need HttpContext.Current, so they work only inside
 * an ASP.NET request, and they share nothing in this class beyond the inherited configuration.
 */
using System;
using System.Web;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway{

	sealed class SystemPayGateway : ValvilioHostedGateway	{

        public override string Name
        {
            get { return "SystemPay NPP"; }
        }

        /// <summary>
        /// GatewayKey wins when it is non-empty, so a configured address overrides the fixed one
        /// below; both null and empty fall back to it.
        /// </summary>
        private string HostedRedirectUrl
        {
            get
            {

                if (!string.IsNullOrEmpty(this.GatewayKey))
                    return this.GatewayKey;

                return "http://dev.systempay.com/dnnpayment/payment.aspx";
            }
        }
	
		public override PaymentStatus HandleHostedReturn()
		{

			var status = new PaymentStatus();

			// The HttpRequest indexer searches the query string, form, cookies and server
			// variables, so these fields are found whether the gateway returns by GET or POST.
			var result = HttpContext.Current.Request["Status"];

			// Only the exact, case-sensitive text "Approved" counts as success; a missing field
			// gives null and falls into the declined branch.
			status.Success = (result == "Approved");

			if (status.Success)
			{
				status.TransID = HttpContext.Current.Request["TransID"];
				status.AuthCode = HttpContext.Current.Request["AuthCode"];
				status.Notes = HttpContext.Current.Request["Notes"];
				status.Status = "APPROVED";
			}
			else
			{
                // On a decline TransID is a single space rather than empty, and AuthCode is left
                // unset.
                status.TransID = " ";
                status.Notes = HttpContext.Current.Request["Notes"];
				status.Status = "DECLINED";
			}
			return status;

		}
		
		public override void HostedRedirect (ICustomer customer)
		{

            // Shipping and handling are summed before rounding to two places. Unlike total, these
            // values go through Convert.ToString without a fixed pattern, so the digit count and
            // decimal separator follow the value and the server culture.
            string shippingTotal = Convert.ToString (Math.Round (ShoppingCart.ShippingTotal + ShoppingCart.HandlingTotal, 2));
            string subTotal = Convert.ToString (Math.Round (ShoppingCart.Subtotal, 2));
            // The "0.00" pattern always gives two decimals, e.g. 12.5 becomes "12.50"; the same
            // string is sent as both BillingAmount and CartTotal.
            string total = ShoppingCart.Total.ToString ("0.00");
            
            // Clear discards any page output already buffered, so the browser receives only this
            // form.
            HttpContext.Current.Response.Clear ();
            HttpContext.Current.Response.Write ("<html><head>");
            // The onload handler submits form1 as soon as the page loads, so the shopper passes
            // straight through to the gateway by POST.
            HttpContext.Current.Response.Write ("</head><body onload='document.form1.submit()'>");
            HttpContext.Current.Response.Write ("<form action='" + this.HostedRedirectUrl + "' name='form1' method='post'>");

            HttpContext.Current.Response.Write ("<input type='hidden' name='NPPUserName' value='" + this.MerchantId + "'>");
            HttpContext.Current.Response.Write ("<input type='hidden' name='NPPPassword' value='" + this.MerchantKey + "'>");
            HttpContext.Current.Response.Write ("<input type='hidden' name='BillingAmount' value='" + total + "'>");
            
            // Customer-entered text is HTML-encoded before being placed inside the value
            // attribute, so characters such as & < > in names or addresses do not break the
            // markup.
            HttpContext.Current.Response.Write ("<input type='hidden' name='ShippingAccountName' value='" + HttpUtility.HtmlEncode (customer.FirstName + " " + customer.LastName) + "'>");
            HttpContext.Current.Response.Write ("<input type='hidden' name='ShippingAddress1' value='" + HttpUtility.HtmlEncode (customer.Address1) + "'>");
            HttpContext.Current.Response.Write ("<input type='hidden' name='ShippingAddress2' value='" + HttpUtility.HtmlEncode (customer.Address2) + "'>");
            HttpContext.Current.Response.Write ("<input type='hidden' name='ShippingCity' value='" + HttpUtility.HtmlEncode (customer.City) + "'>");
            HttpContext.Current.Response.Write ("<input type='hidden' name='ShippingState' value='" + HttpUtility.HtmlEncode (customer.State) + "'>");
            HttpContext.Current.Response.Write ("<input type='hidden' name='ShippingCountry' value='" + HttpUtility.HtmlEncode (customer.Country) + "'>");
            HttpContext.Current.Response.Write ("<input type='hidden' name='ShippingZip' value='" + HttpUtility.HtmlEncode (customer.Zip) + "'>");
            HttpContext.Current.Response.Write ("<input type='hidden' name='ShippingTelephone' value='" + HttpUtility.HtmlEncode (customer.HomePhone) + "'>");
            HttpContext.Current.Response.Write ("<input type='hidden' name='ShippingCompany' value='" + HttpUtility.HtmlEncode (customer.CompanyName) + "'>");
            HttpContext.Current.Response.Write ("<input type='hidden' name='ShippingMethod' value='" + ShoppingCart.ShippingMethod + "'>");
            
            HttpContext.Current.Response.Write ("<input type='hidden' name='CartSubTotal' value='" + subTotal + "'>");
            HttpContext.Current.Response.Write ("<input type='hidden' name='CartShippingFee' value='" + shippingTotal + "'>");
            // The tax total is written with its default ToString and no rounding, unlike the other
            // amounts.
            HttpContext.Current.Response.Write ("<input type='hidden' name='CartSalesTax' value='" + ShoppingCart.TaxTotal + "'>");
            HttpContext.Current.Response.Write ("<input type='hidden' name='CartTotal' value='" + total + "'>");
            // The gateway is given this address for sending the shopper back, and
            // HandleHostedReturn reads the fields of that return request.
            HttpContext.Current.Response.Write ("<input type='hidden' name='ReturnURL' value='" + this.HostedReturnUrl + "'>");
            HttpContext.Current.Response.Write ("</form>");
            HttpContext.Current.Response.Write ("</body></html>");
            // Response.End stops the request once the form is written, so no later page code adds
            // output; callers should not expect to run code after this method returns.
            HttpContext.Current.Response.End ();   
        }
	}	
}
