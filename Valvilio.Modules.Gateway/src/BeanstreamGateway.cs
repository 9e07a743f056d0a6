/*
 * Charges a card through Beanstream with one server-side form post and maps the reply into a
 * PaymentStatus. Process builds the fields from the cart, customer and account, posts them with
 * ValvilioWebClient, and reads the reply text as name=value pairs.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Beanstream gateway: server-to-server Process Transaction API
    /// </summary>
    internal sealed class BeanstreamGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "Beanstream"; }
        }

        /// <summary>
        /// Beanstream takes test and live transactions at one address; a test merchant account makes them test ones
        /// </summary>
        private string PaymentUrl
        {
            get { return "https://www.beanstream.com/scripts/process_transaction.asp"; }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();
            NameValueCollection req = new NameValueCollection();
            string result;

            // The settings screen stores the API user name as Merchant ID, its password as the key
            // and Beanstream's own merchant number in the gateway URL box.
            req.Add("requestType", "BACKEND");
            req.Add("merchant_id", GatewayKey);
            req.Add("username", MerchantId);
            req.Add("password", MerchantKey);
            // PA is sent when AuthorizeOnly is set, and P otherwise.
            req.Add("trnType", AuthorizeOnly ? "PA" : "P");
            req.Add("trnOrderNumber", ShoppingCart.OrderID.ToString());
            // The amount is rounded to even at the midpoint and always written with two decimals
            // and a dot. For example, 12.5 becomes "12.50" and 12.345 becomes "12.34" in any
            // culture.
            req.Add("trnAmount", Math.Round(ShoppingCart.Total, 2).ToString("0.00", CultureInfo.InvariantCulture));
            req.Add("trnCardOwner", account.NameOnAccount);
            req.Add("trnCardNumber", account.AccountNumber);
            // ExpireDate is read as MMYY: "0927" gives month "09" and year "27". A value shorter
            // than four characters throws here.
            req.Add("trnExpMonth", account.ExpireDate.Substring(0, 2));
            req.Add("trnExpYear", account.ExpireDate.Substring(2, 2));
            req.Add("trnCardCvd", account.CVV2);
            req.Add("ordName", account.NameOnAccount);
            req.Add("ordEmailAddress", customer.Email);
            req.Add("ordPhoneNumber", customer.HomePhone);
            req.Add("ordAddress1", account.CardHolderAddress);
            req.Add("ordCity", account.CardHolderCity);
            req.Add("ordProvince", account.CardHolderState);
            req.Add("ordPostalCode", account.CardHolderZip);
            req.Add("ordCountry", account.CardHolderCountry);

            using (ValvilioWebClient client = new ValvilioWebClient())
            {
                result = client.Post(PaymentUrl, req, Encoding.UTF8);
            }

            NameValueCollection reply = ValvilioWebClient.SplitParameters("?" + result);
            // Only an exact "1" counts as approved. A missing trnApproved reads as null and gives
            // a decline.
            status.Success = reply["trnApproved"] == "1";
            status.Status = status.Success ? "Approved" : "Declined";
            status.TransID = reply["trnId"];
            status.AuthCode = reply["authCode"];
            status.Notes = reply["messageText"];

            return status;
        }
    }
}
