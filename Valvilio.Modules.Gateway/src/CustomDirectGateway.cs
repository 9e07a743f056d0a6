/*
 * Charges the shopping cart total as one SALE. It posts the merchant credentials, card data and
 * billing address as form fields to the URL held in GatewayKey, then maps the name/value reply
 * onto a PaymentStatus. A missing URL fails at once, before anything is sent. Exceptions from the
 * post or from reading the reply are caught and reported as a failed status that carries the
 * exception message.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using Valvilio.Modules.Common;
using DotNetNuke.Common;

namespace Valvilio.Modules.Gateway
{
    sealed class CustomDirectGateway : ValvilioDirectGateway
    {
        public override String Name { get { return "web service"; } }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();
            NameValueCollection req = new NameValueCollection();
            // Rounded to two decimals before being sent with the current culture's ToString, so
            // 12.3456 goes out as 12.35.
            var total = Math.Round(ShoppingCart.Total, 2);

            // GatewayKey serves as the endpoint URL here. Without it the method returns Failure
            // and makes no request.
            if (String.IsNullOrEmpty(GatewayKey))
            {
                status.Notes = "GatewayURL is not specified";
                status.Status = "Failure";
                return status;
            }

            req.Add("MODE", (TestMode ? "TEST" : "LIVE"));
            req.Add("MerchantID", MerchantId);
            req.Add("Password", MerchantKey);

            req.Add("TRANS_TYPE", "SALE");
            req.Add("Credit_Card_Number", account.AccountNumber);
            req.Add("Expiration_Date", account.ExpireDate);
            req.Add("CVV2_Code", account.CVV2);
            req.Add("AMOUNT", total.ToString());

            req.Add("Address", account.CardHolderAddress);
            req.Add("ZIP", account.CardHolderZip);
            req.Add("CITY", customer.City);
            req.Add("STATE", customer.State);
            req.Add("COUNTRY", customer.Country);
            req.Add("BILLING_NAME", account.NameOnAccount);

            
                try
                {
                    String resp;
                    using (var client = new ValvilioWebClient())
                    {
                        // The form fields are encoded with code page 1252 (Windows-1252) for the
                        // post.
                        resp = client.Post(GatewayKey, req, Encoding.GetEncoding(1252));
                    }
                    var obj = ValvilioWebClient.SplitParameters("?" + resp);
                    status.Status = obj.Get("Status");

                    // Only the exact string "APPROVED" counts as success. Any other value,
                    // including a missing Status, is rewritten to "DECLINED".
                    if (status.Status == "APPROVED")
                        status.Success = true;
                    else
                    {
                        status.Success = false;
                        status.Status = "DECLINED";
                    }

                    status.AuthCode = obj.Get("AuthCode");
                    status.TransID = obj.Get("TransID");
                    status.Notes = obj.Get("Notes");
                }

                catch (Exception exc)
                {
                    // Any exception from the post or from reading the reply ends here. Status
                    // "false" marks a failure that never reached a gateway decision, and Notes
                    // keeps the exception text.
                    status.Success = false;
                    status.Status = "false";
                    status.Notes = exc.Message;
                }

            return status;
        }
    }
}
