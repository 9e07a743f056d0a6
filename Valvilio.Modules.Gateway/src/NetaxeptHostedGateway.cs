/*
 * Sends the shopper to the Netaxept hosted payment page and reads the outcome when they come back.
 * HostedRedirect first registers the order through the Netaxept web service client to get a
 * transaction id. It then writes an auto-submitting form that posts the merchant id, the amount in
 * cents and that id to the test or live page that TestMode picks. HandleHostedReturn later maps
 * the responseCode query value on HostedReturnUrl into a PaymentStatus. The transaction id exists
 * only after Register, so the redirect has to happen before any return can be handled.
 */
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.NetaxeptTest;
using System;
using System.Web;

namespace Valvilio.Modules.Gateway {
    #region Hosted

    /// <summary>
    /// Netaxept Hosted Gateway Implementation
    /// </summary>
    internal sealed class NetaxeptHostedGateway : ValvilioHostedGateway {

        public override string Name {
            get { return "Netaxept Hosted"; }
        }

        private string HostedRedirectUrl {
            get {
                if ( TestMode ) {
                    return ("https://epayment-test.bbs.no/epay/default.aspx?");
                }
                return ("https://epayment.bbs.no/epay/default.aspx?");
            }
        }

        public override void HostedRedirect(ICustomer customer) {
            // The amount goes in whole cents: the total is rounded to two places and then
            // multiplied by 100, so 19.99 becomes 1999. Convert.ToInt32 throws an
            // OverflowException for totals beyond the int range.
            int orderTotalInCents = Convert.ToInt32((Math.Round(ShoppingCart.Total, 2) * 100));
            Netaxept netaxeptService = new Netaxept();
            Terminal terminal = new Terminal();
            terminal.OrderDescription = "Shopping Cart Order";
            terminal.RedirectUrl = HostedReturnUrl;
            Order order = new Order();
            order.Amount = orderTotalInCents.ToString();
            order.CurrencyCode = "NOK";
            order.OrderNumber = ShoppingCart.OrderID.ToString();
            NetaxeptTest.Environment env = new NetaxeptTest.Environment();
            env.WebServicePlatform = "DOTNET20";
            RegisterRequest request = new RegisterRequest();
            request.Order = order;
            request.Terminal = terminal;
            request.Environment = env;
            // If Register throws, the exception leaves this method before anything is written to
            // the response. Otherwise its TransactionId is the value posted in the form below.
            RegisterResponse response = netaxeptService.Register(MerchantId, MerchantKey, request);
            // Clearing the buffer makes the page contain only the self-posting form.
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write("<html><head>");
            HttpContext.Current.Response.Write("</head><body onload='document.form1.submit()'>");
            HttpContext.Current.Response.Write("<form action='" + HostedRedirectUrl + "' name='form1' method='post'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='merchantId' value='" + MerchantId + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='TransactionAmount' value='" + orderTotalInCents.ToString() + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='Operation' value='SALE'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='TransactionId' value='" + response.TransactionId + "'>");
            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body></html>");
            // End stops the rest of the page pipeline, so no other output follows the form.
            HttpContext.Current.Response.End();
        }

        // ?transactionId=192562a4112e8f7e95b9146c59976130&responseCode=OK&ecom_shopid=&ecom_ordernr=&responseSource=PSP&MaskedPAN=&ArtnrArray=&ResponseText=
        public override PaymentStatus HandleHostedReturn() {
            string responseCode = HttpContext.Current.Request.QueryString["responseCode"];
            PaymentStatus status = new PaymentStatus();
            // Only the exact value "OK" counts as approved. Any other value, or a missing
            // responseCode, takes the declined branch.
            if ( responseCode == "OK" ) {
                status.TransID = HttpContext.Current.Request.QueryString["transactionId"];
                // AuthorizationId is read from the query string and is null when it is absent.
                status.AuthCode = HttpContext.Current.Request.QueryString["AuthorizationId"];
                status.Notes = "Your transaction has been approved";
                status.Status = "APPROVED";
                status.Success = true;
            } else {
                status.TransID = HttpContext.Current.Request.QueryString["transactionId"];
                status.Notes = HttpContext.Current.Request.QueryString["ResponseText"];
                status.Status = "DECLINED";
                status.Success = false;
            }
            return (status);
        }
    }

    #endregion
}
