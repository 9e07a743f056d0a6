/*
 * Sends a card sale through MerchanteSolutionsRequest by setting named request fields, submitting
 * them to the test or production server, and reading response fields back. An error_code of
 * exactly "000" is the only success; any other code gives a Declined status that carries the
 * gateway's response text.
 */
using System;
using Valvilio.Modules.Gateway.MerchantESolutions;

namespace Valvilio.Modules.Gateway
{
    internal sealed class MerchantESolutionsGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "Merchant e-Solutions"; }
        }

        private string PaymentUrl
        {
            get { return TestMode ? MerchanteSolutionsRequest.TEST_SERVER : MerchanteSolutionsRequest.PROD_SERVER; }
        }

        public override Common.PaymentStatus Process(Common.ICustomer customer, Common.IAccount account)
        {
            Common.PaymentStatus response = new Common.PaymentStatus();
            MerchanteSolutionsRequest request = null;
            // Rounded to two places with the to-even midpoint rule, then turned into text with the
            // current culture on the line that sets transaction_amount.
            var amount = Math.Round(ShoppingCart.Total, 2);
            request = new MerchanteSolutionsRequest();
            request.setRequestField("profile_id", MerchantId);
            request.setRequestField("profile_key", MerchantKey);
            request.setRequestField("transaction_type", "D");
            request.setRequestField("card_number", account.AccountNumber);
            // ExpireDate is passed whole, in whatever format the account holds it.
            request.setRequestField("card_exp_date", account.ExpireDate);
            request.setRequestField("cardholder_street_address", account.CardHolderAddress);
            request.setRequestField("cardholder_zip", account.CardHolderZip);
            request.setRequestField("invoice_number", "123456");
            request.setRequestField("transaction_amount", amount.ToString());
            // This must run before any getResponseField call, because those calls read from the
            // reply to this submission.
            request.submitAPIRequest(PaymentUrl);
            var err = request.getResponseField("error_code");
            response.Success = err == "000";
            if (response.Success)
            {
                // The status text here is "Approved" or "Declined", in mixed case.
                response.Status = "Approved";
                response.AuthCode = request.getResponseField("Auth_code");
                response.TransID = request.getResponseField("transaction_id");
                response.Notes = request.getResponseField("auth_response_text");
            }
            else
            {
                response.Status = "Declined";
                response.Notes = request.getResponseField("auth_response_text");
            }
            return response;
        }
    }
}
