/*
 * Charges a card through the Moneris API in one synchronous call. Process builds a Purchase from
 * the cart total and the account's card data, posts it with the merchant credentials from the base
 * class, and maps the receipt onto a PaymentStatus. Nothing is kept between calls.
 */
using Moneris;
using Valvilio.Modules.Common;
using System;

namespace Valvilio.Modules.Gateway {
    #region Direct

    /// <summary>
    /// Moneris Direct gateway implementation
    /// </summary>
    internal sealed class MonerisDirectGateway : ValvilioDirectGateway {

        public override string Name {
            get { return "Moneris eSelectPlus"; }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account) {
            PaymentStatus status = new PaymentStatus();
            string storeId = MerchantId;
            string apiToken = MerchantKey;
            string gatewayId = GatewayKey;
            // unique order id
            Random randomGenerator = new Random();
            // Random.Next returns a non-negative int below int.MaxValue, so the order id is a
            // string of up to ten digits.
            int randomPrefix = randomGenerator.Next();
            string orderId = randomPrefix.ToString();
            // Math.Round on a decimal rounds half to even by default, so a cart total of 10.125 is
            // sent as 10.12.
            decimal orderTotal = Math.Round(ShoppingCart.Total, 2);
            string totalAmount = orderTotal.ToString();
            string creditCard = account.AccountNumber;
            string cryptType = "7"; // transaction encryption method (optional)
            string expYear = account.ExpireDate.Substring(0, 2);
            // The expiry passed on is the third and fourth characters followed by the first two,
            // so an ExpireDate of 1225 gives 2512. An ExpireDate shorter than four characters
            // makes Substring throw.
            string expMonth = (account.ExpireDate.Substring(2, 2) + expYear);
            // instantiate a transaction object passing in the appropriate parameters
            Purchase txn = new Purchase(orderId, totalAmount, creditCard, expMonth, cryptType);
            // pass in dynamic descriptor, max length 20 characters
            // will be the credit card display on the credit card
            // statement after OSBillingInfo: 
            txn.SetDynamicDescriptor("Web Order");
            // instantiate the mpgHttpsPost object which sends the transaction to the gateway. 
            // Pass it the store id, api token and the transaction object
            Receipt receipt = new HttpsPostRequest(storeId, apiToken, gatewayId, txn).GetReceipt();
            string resultMessage = receipt.GetMessage();
            // Approval depends only on the receipt message containing APPROVED in any letter case.
            // Any other message is a decline, and its notes carry the gateway's text.
            if ( resultMessage.ToUpper().Contains("APPROVED") ) {
                status.Success = true;
                status.Status = "Approved";
                status.AuthCode = receipt.GetAuthCode();
                status.TransID = receipt.GetTxnNumber();
                status.Notes = "Your transaction is approved.";
            } else {
                status.Success = false;
                status.Status = "Declined";
                status.Notes = receipt.GetMessage();
            }
            return (status);
        }

    }

    #endregion
}
