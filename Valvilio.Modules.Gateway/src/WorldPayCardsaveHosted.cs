/*
 * Connects the store's checkout to the Cardsave hosted payment page and reads the outcome back.
 * HostedRedirect builds a sale request from the shopping cart and customer, with callback and
 * server result addresses taken from base-class properties, and submits it through the
 * CardsaveDotNet processor. HandleNotification reads the gateway's server-to-server post,
 * validates it against the merchant credentials, maps it to a PaymentStatus and writes a reply
 * string back to the gateway. HandleHostedReturn runs when the shopper's browser comes back and
 * recovers only the order number. The same MerchantId, MerchantKey and GatewayKey are used for
 * submission and validation.
 */
namespace Valvilio.Modules.Gateway
{
    using System;
    using System.Collections.Specialized;
    using System.Web;
    using CardsaveDotNet.Common;
    using CardsaveDotNet.Hosted;
    using DotNetNuke.Framework;
    using DotNetNuke.Services.Log.EventLog;
    using Valvilio.Modules.Common;

    /// <summary>
    /// Supplies the gateway-specific parts of the hosted IPN flow; cart, credentials, test mode and
    /// return and notification addresses come from the base class.
    /// </summary>
    internal sealed class WorldPayCardsaveHosted : ValvilioHostedIPNGateway
    {
        public override string Name
        {
            get
            {
                return "WorldPay Cardsave Hosted";
            }
        }

        private string HostedRedirectUrl
        {
            get
            {
                if (this.TestMode)
                {
                    return "https://mms.cardsaveonlinepayments.com/Pages/PublicPages/PaymentForm.aspx";
                }
                else
                {
                    return "https://mms.cardsaveonlinepayments.com/Pages/PublicPages/PaymentForm.aspx";
                }
            }
        }

        public override void HostedRedirect(ICustomer customer)
        {
            // Basic setup of data for form
            var postTo = "https://mms.cardsaveonlinepayments.com/Pages/PublicPages/PaymentForm.aspx";
            var ptr = new HostedTransactionRequest();
            // Sends the amount in minor units: decimal Math.Round uses banker's rounding, so a
            // total of 12.345 becomes 12.34 and then 1234.
            ptr.Amount = Convert.ToInt32(Math.Round(this.ShoppingCart.Total, 2) * (decimal)100);
            ptr.CurrencyCode = "826"; // Always GBP for now
            ptr.OrderID = this.ShoppingCart.OrderID.ToString();
            ptr.OrderDescription = "Web Store";
            ptr.TransactionType = TransactionType.SALE;
            ptr.CallbackURL = this.HostedReturnUrl;
            // The query-string tag names this gateway on the notification address, so the server
            // result post can be told apart from other gateways' posts.
            ptr.ServerResultURL = this.NotificationUrl + "?gateway=WORLDPAYCARDSAVEHOSTED";
            ptr.EchoAVSCheckResult = true;
            ptr.EchoCV2CheckResult = true;
            ptr.EchoThreeDSecureAuthenticationCheckResult = true;
            ptr.EchoCardType = true;

            // Address
            ptr.CustomerName = customer.FirstName + " " + customer.LastName;
            ptr.Address1 = customer.Address1;
            ptr.Address2 = customer.Address2;
            ptr.Address3 = string.Empty;
            ptr.Address4 = string.Empty;
            ptr.City = customer.City;
            ptr.State = customer.StateText;
            ptr.PostCode = customer.Zip;
            ptr.CountryCode = "826";
            ptr.EmailAddress = customer.Email;
            ptr.PhoneNumber = customer.WorkPhone;
            ptr.EmailAddressEditable = false;
            ptr.PhoneNumberEditable = false;

            // Validation
            ptr.CV2Mandatory = true;
            ptr.Address1Mandatory = true;
            ptr.CityMandatory = true;
            ptr.PostCodeMandatory = true;
            ptr.StateMandatory = true;
            ptr.CountryMandatory = true;

            // Custom return info
            // Use the options below to pass custom data such as session/cookie-data back to the return and notification urls.  
            // Info will only be set if the relevant collection is not null;
            ptr.ServerResultURLCookieVariables = new NameValueCollection();
            ptr.ServerResultURLFormVariables = new NameValueCollection();
            ptr.ServerResultURLQueryStringVariables = new NameValueCollection();

            HttpContext context = null;
            context = HttpContext.Current;
            // The processor is built for the current request and uses the merchant key and gateway
            // key to post the request to postTo.
            var hpp = new HostedPaymentProcessor(this.MerchantId, context);
            hpp.SubmitTransaction(ptr, this.MerchantKey, this.GatewayKey, postTo);
        }

        public override PaymentStatus HandleNotification()
        {
            HttpContext context = null;
            context = HttpContext.Current;
            var hpp = new HostedPaymentProcessor(this.MerchantId, context);
            var status = new PaymentStatus();
            try
            {
                // The result comes only from the posted form fields. Any exception from reading,
                // validating or parsing the order number goes to the catch block.
                var stResponse = new ServerTransactionResult(context.Request.Form);
                hpp.ValidateResult(stResponse, this.MerchantId, this.MerchantKey, this.GatewayKey);
                if (stResponse.Successful)
                {
                    EventLogController.Instance.AddLog("In Cardsave IPN Success", string.Empty, EventLogController.EventLogType.HOST_ALERT);
                    // The result of the payment transaction
                    status.Success = true;
                    status.Status = "Approved";
                    status.Notes = stResponse.Message;
                    // Convert.ToInt32 turns a null order ID into 0 and throws FormatException for
                    // non-numeric text, which sends control to the catch block.
                    status.OrderID = Convert.ToInt32(stResponse.OrderID);
                }
                else
                {
                    EventLogController.Instance.AddLog("In Cardsave IPN Fail", string.Empty, EventLogController.EventLogType.HOST_ALERT);
                    status.Success = false;
                    status.Status = "Declined";
                    status.Notes = stResponse.Message;
                    status.OrderID = Convert.ToInt32(stResponse.OrderID);
                }

                // Declined payments also get the SUCCESSFULLY_PROCESSED reply, since processing
                // the notification succeeded even though the payment did not.
                HttpContext.Current.Response.Write(hpp.CreateServerResponseString(TransactionStatus.SUCCESSFULLY_PROCESSED, string.Empty));
            }
            catch (Exception ex)
            {
                EventLogController.Instance.AddLog("Exception Cardsave IPN: ", ex.Message + ' ' + ex.StackTrace, EventLogController.EventLogType.HOST_ALERT);

                string strMessage = ex.Message;
                status.Success = false;
                status.Status = "Declined";
                status.Notes = "Error processing transaction";
                // No usable order number is known here, so the status carries 0.
                status.OrderID = 0;

                // The exception message is returned to the gateway along with the ERROR status.
                HttpContext.Current.Response.Write(hpp.CreateServerResponseString(TransactionStatus.ERROR, strMessage));
            }

            return status;
        }

        public override PaymentStatus HandleHostedReturn()
        {
            // The indexer looks in both the query string and the form. A missing OrderID gives
            // null, which Convert.ToInt32 turns into 0. Non-numeric text throws, and nothing here
            // catches it.
            var strOrderNumber = HttpContext.Current.Request["OrderID"];
            // No payment result is read on this path. The status always reports Declined with the
            // note Pending, whatever the shopper did.
            var status = new PaymentStatus
            {
                OrderID = Convert.ToInt32(strOrderNumber), 
                TransID = "12345", 
                AuthCode = "12345", 
                Notes = "Pending", 
                Status = "Declined"
            };

            return status;
        }
    }
}
