/*
 * Implements a redirect-style payment in two halves. HostedRedirect replaces the current response
 * with an HTML page whose form submits itself on load. That form posts the merchant credentials,
 * the return URL, customer details, order totals and a JSON list of cart lines to the URL in
 * GatewayKey, then the request is ended. When the customer comes back to HostedReturnUrl,
 * HandleHostedReturn reads status, trans_id and auth_code from the incoming request and turns them
 * into a PaymentStatus.
 */
using System;
using System.Web;
using Valvilio.Modules.Common;
using System.Collections.Generic;
using Valvilio.Modules.Gateway.Custom;

namespace Valvilio.Modules.Gateway
{
    sealed class CustomHostedGateway : ValvilioHostedGateway
    {
        public override string Name { get { return "hosted"; } }

        public override PaymentStatus HandleHostedReturn()
        {
            // The HttpRequest indexer looks the key up in the query string, form, cookies and
            // server variables, so the return can arrive by GET or by POST.
            var status = HttpContext.Current.Request["status"];
            var res = new PaymentStatus();
            // The comparison is exact and case-sensitive. "approved" or "00000" succeed, while
            // "Approved" or any other code is treated as declined.
            res.Success = (status.Equals("approved") || status.Equals("00000"));

            if (res.Success)
            {
                res.TransID = HttpContext.Current.Request["trans_id"];
                res.AuthCode = HttpContext.Current.Request["auth_code"];
                res.Status = "APPROVED";
            }
            else
            {
                // A declined return still records trans_id. auth_code is read only for approvals.
                res.TransID = HttpContext.Current.Request["trans_id"];
                res.Status = "DECLINED";
            }
            return res;
        }

        public override void HostedRedirect(ICustomer customer)
        {
            var url = this.GatewayKey;
            var test_mode = (this.TestMode ? "1" : "0");
            var return_url = this.HostedReturnUrl;
            // Shipping and handling are added together and sent as a single ship_amount value. For
            // example, 5 shipping plus 1.5 handling gives 6.5, formatted with the current culture.
            var shipping = Convert.ToString(ShoppingCart.ShippingTotal + ShoppingCart.HandlingTotal);

            // Clearing drops anything already buffered for the page, so the browser receives only
            // the auto-posting form.
            HttpContext.Current.Response.Clear();

            HttpContext.Current.Response.Write("<html><head>");
            // The onload handler submits form1 at once, so the customer reaches the gateway
            // without clicking anything.
            HttpContext.Current.Response.Write("</head><body onload='document.form1.submit()'>");
            HttpContext.Current.Response.Write("<form action='" + url + "' name='form1' method='post'>");

            HttpContext.Current.Response.Write("<input type='hidden' name='merchant_id' value='" + this.MerchantId + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='password' value='" + this.MerchantKey + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='test_mode'  value='" + test_mode + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='return_url' value='" + return_url + "'>");

            HttpContext.Current.Response.Write("<input type='hidden' name='trans_type' value='creditcard'>");
            // Customer-entered fields are HTML-encoded, so characters such as quotes, < or & in
            // names and addresses do not end the single-quoted value attribute.
            HttpContext.Current.Response.Write("<input type='hidden' name='first_name' value='" + HttpUtility.HtmlEncode(customer.FirstName) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='last_name' value='" + HttpUtility.HtmlEncode(customer.LastName) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='address1' value='" + HttpUtility.HtmlEncode(customer.Address1) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='address2' value='" + HttpUtility.HtmlEncode(customer.Address2) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='city' value='" + HttpUtility.HtmlEncode(customer.City) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='state' value='" + HttpUtility.HtmlEncode(customer.State) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='country' value='" + HttpUtility.HtmlEncode(customer.Country) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='postalcode' value='" + HttpUtility.HtmlEncode(customer.Zip) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='email' value='" + HttpUtility.HtmlEncode(customer.Email) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='telephone' value='" + HttpUtility.HtmlEncode(customer.HomePhone) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='company_name' value='" + HttpUtility.HtmlEncode(customer.CompanyName) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='order_id' value='" + this.ShoppingCart.OrderID + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='ship_amount' value='" + shipping + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='tax_amount' value='" + this.ShoppingCart.TaxTotal.ToString() + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='order_total' value='" + this.ShoppingCart.Total.ToString() + "'>");

            // Loop for products in cart
            List<CustomProduct> products = new List<CustomProduct>();
            // Enumerating ShoppingCart yields its IProduct lines. Each line becomes a
            // CustomProduct holding its SKU, name, quantity and unit price.
            foreach (IProduct product in this.ShoppingCart)
            {
                products.Add(new CustomProduct()
                {
                    sku = product.ProductSKU,
                    name = product.ProductName,
                    quantity = product.Quantity,
                    amount = product.Price
                });
            }
            // The whole list is serialized into one JSON string, which is sent in the single
            // product field.
            string productJson = DotNetNuke.Common.Utilities.JsonExtensionsWeb.ToJson(products); ;

            HttpContext.Current.Response.Write("<input type='hidden' name='product' value='" + productJson + "'>");

            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body></html>");
            // Response.End sends the form and stops further processing of the request, so no page
            // output follows the redirect page.
            HttpContext.Current.Response.End();
        }
    }
}
