/*
 * Sends the shopper to the Moneris hosted payment page and reads the result when they come back.
 * HostedRedirect replaces the current response with a page whose form posts the store credentials,
 * the rounded cart total and the customer's shipping details, and the form submits itself on load.
 * HandleHostedReturn runs on the later request the shopper returns with, and it looks only at that
 * request's success query value. Both methods use the TestMode, merchant settings and ShoppingCart
 * from the base class.
 */
using Valvilio.Modules.Common;
using System;
using System.Web;

namespace Valvilio.Modules.Gateway {
    #region Hosted

    /// <summary>
    /// Moneris Hosted gateway implementation
    /// </summary>
    internal sealed class MonerisHostedGateway : ValvilioHostedGateway {

        public override string Name {
            get { return "Moneris Hosted"; }
        }

        private string HostedRedirectUrl {
            get {
                // TestMode chooses the test endpoint; otherwise the live one is used.
                if ( TestMode ) {
                    return "https://esqa.moneris.com/HPPDP/index.php";
                }
                return "https://www3.moneris.com/HPPDP/index.php";
            }
        }

        public override void HostedRedirect(ICustomer customer) {
            string paymentPostUrl = HostedRedirectUrl;
            decimal orderTotal = Math.Round(ShoppingCart.Total, 2);
            // process order
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write("<html><head>");
            // The onload handler submits form1 at once, so the shopper lands on the payment page
            // without clicking.
            HttpContext.Current.Response.Write("</head><body onload='document.form1.submit()'>");
            HttpContext.Current.Response.Write("<form action='" + paymentPostUrl + "' name='form1' method='post'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='ps_store_id' value='" + MerchantId + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='hpp_key' value='" + MerchantKey + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='charge_total' value='" + orderTotal + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='ship_first_name' value='" + HttpUtility.HtmlAttributeEncode(customer.FirstName) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='ship_last_name' value='" + HttpUtility.HtmlAttributeEncode(customer.LastName) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='email' value='" + HttpUtility.HtmlAttributeEncode(customer.Email) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='ship_company_name' value='" + HttpUtility.HtmlAttributeEncode(customer.CompanyName) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='ship_address_one' value='" + HttpUtility.HtmlAttributeEncode(customer.Address1) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='ship_city' value='" + HttpUtility.HtmlAttributeEncode(customer.City) + "'>");
            string stateValue = "";
            // Only US and CA send the State field. Every other country, including an empty one,
            // sends the free-text StateText instead.
            if ( customer.Country == "US" || customer.Country == "CA" ) {
                stateValue = customer.State;
            } else {
                stateValue = customer.StateText;
            }
            HttpContext.Current.Response.Write("<input type='hidden' name='ship_state_or_province' value='" + HttpUtility.HtmlAttributeEncode(stateValue) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='ship_country' value='" + HttpUtility.HtmlAttributeEncode(customer.Country) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='ship_postal_code' value='" + HttpUtility.HtmlAttributeEncode(customer.Zip) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='ship_phone' value='" + HttpUtility.HtmlAttributeEncode(customer.HomePhone) + "'>");
            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body></html>");
            // Response.End ends the request here, so no page code after this call runs.
            HttpContext.Current.Response.End();
        }

        public override PaymentStatus HandleHostedReturn() {
            PaymentStatus status = new PaymentStatus();
            string resultMsg = HttpContext.Current.Request.QueryString["success"];
            // Only the exact value 1 counts as approval. A missing parameter reads as null and
            // falls to the decline branch.
            if ( resultMsg == "1" ) {
                // The transaction id is the cart's own order id, not a number from the gateway.
                status.TransID = ShoppingCart.OrderID.ToString();
                status.AuthCode = "APPROVED";
                status.Notes = "Your transaction has been approved";
                status.Status = "APPROVED";
                status.Success = true;
            } else {
                status.TransID = "DECLINED";
                status.AuthCode = "DECLINED";
                status.Notes = "Your transaction has been declined";
                status.Status = "DECLINED";
                status.Success = false;
            }
            return (status);
        }
    }

    #endregion
}
