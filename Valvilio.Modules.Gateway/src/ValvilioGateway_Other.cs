/*
 * Two card gateways: one posts a card sale directly to a form endpoint and reads the reply, and
 * the other sends the buyer to a hosted payment page and reads the outcome when the buyer comes
 * back. NetworkMerchantsGateway.Process builds a parameter set from the cart total, the card
 * account and the customer. It posts that set to the URL held in GatewayKey and maps the reply
 * fields onto a PaymentStatus. When that first sale is approved and the request turns on gateway
 * recurring, it posts one more sale for each recurring product. PaymentExpressGateway works in two
 * requests: HostedRedirect sends the browser out, and HandleHostedReturn later turns the returned
 * result value into a status.
 */
using Valvilio.Modules.Common;
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Web;

namespace Valvilio.Modules.Gateway
{
    internal sealed class NetworkMerchantsGateway : ValvilioDirectGateway
    {
        public override string Name { get { return "Network Merchants"; } }
        /// <summary>
        /// The endpoint comes from the GatewayKey setting, and Process stops before building
        /// anything while it is null or empty.
        /// </summary>
        string PaymentUrl { get { return GatewayKey; } }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();
            // Rounds to cents with the default midpoint-to-even rule, so a total of 10.125 is sent
            // as 10.12 and 10.135 as 10.14.
            decimal orderAmount = Math.Round(ShoppingCart.Total, 2);

            // This check comes before any parameter is built or any call is made, so a missing
            // endpoint fails without network traffic.
            if (string.IsNullOrEmpty(PaymentUrl))
            {
                status.Success = false;
                status.Notes = "GatewayURL is not specified";
                status.Status = "Failure";
                return status;
            }
            

            // The keys are the gateway's form field names; username and password carry the
            // MerchantId and MerchantKey settings.
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("type", "sale");
            parameters.Add("username", MerchantId);
            parameters.Add("password", MerchantKey);
            parameters.Add("ccnumber", account.AccountNumber);
            parameters.Add("ccexp", account.ExpireDate);
			parameters.Add("cvv", account.CVV2);
			// Invariant culture keeps a period as the decimal mark on any server culture, so
			// 1234.5 is sent as 1234.5 and not 1234,5.
			parameters.Add("amount", orderAmount.ToString(CultureInfo.InvariantCulture));
            string result;

            string[] nameSplit = new string[10];
            // Splitting on single spaces keeps empty entries where spaces repeat, and the loop
            // below skips them; a null NameOnAccount throws here.
            nameSplit = account.NameOnAccount.Split(' ');


            // The first word is the first name. Every later non-empty word is appended with a
            // space after it, so "Ana Maria Lopez" gives firstname Ana and lastname "Maria Lopez "
            // with a trailing space.
            parameters.Add("firstname", nameSplit[0]);
            string lastname = "";
            for (int i = 1; i < nameSplit.Length; i++)
            {
                if (nameSplit[i] != "")
                {
                    lastname = lastname + nameSplit[i] + " ";
                }
            }
            // A one-word name such as "Cher" has no later words, so the same word is sent as both
            // first and last name.
            if (lastname == "")
            {

                parameters.Add("lastname", nameSplit[0]);
            }
            else
            {
                parameters.Add("lastname", lastname);
            }

            parameters.Add("address1", account.CardHolderAddress);
            parameters.Add("city", customer.City);
            parameters.Add("state", customer.State);
            parameters.Add("zip", account.CardHolderZip);
            parameters.Add("country", account.CardHolderCountry);
            parameters.Add("phone", customer.CellPhone);
            parameters.Add("email", customer.Email);
            parameters.Add("company", customer.CompanyName);

            // The using block disposes the client right after the post; only the raw reply body is
            // kept in result.
            using (ValvilioWebClient wc = new ValvilioWebClient())
            {
                result = wc.Post(PaymentUrl, parameters, Encoding.GetEncoding(1252));
            }

            // The reply body gets a "?" prefix so it is parsed like a query string into name/value
            // pairs. A null result from that parse is reported as Declined, with no notes or IDs.
            NameValueCollection paramters = ValvilioWebClient.SplitParameters("?" + result);
            if (paramters == null)
            {
                status.Success = false;
                status.Status = "Declined";
                return status;
            }
            string response = paramters.Get("response");
            status.AuthCode = paramters.Get("authcode");
            status.TransID = paramters.Get("transactionid");
            status.Notes = paramters.Get("responsetext");
            // Only a response value of exactly "1" counts as approval. Any other value, or a
            // missing key, leads to Declined, although the auth code, transaction ID and text are
            // still copied.
            status.Success = "1".Equals(response);
            if (status.Success)
            {
                status.Status = "Approved";
                // Convert.ToBoolean turns a missing item into false, so the extra recurring
                // charges run only when the request sets this flag.
                if (Convert.ToBoolean(HttpContext.Current.Items["UseGatewayRecurring"]))
                {
                    decimal recurringTotal;
                    recurringTotal = 0;
                    foreach (IProduct p in ShoppingCart)
                    {
                        if (p.Recurring)
                        {
                            // Each recurring product is charged its own price times quantity, for
                            // example 9.99 x 2 = 19.98, and not a running sum across products.
                            recurringTotal = p.Price * p.Quantity;
                            string skunum = p.ProductSKU;
                            parameters = null;
                            // A fresh collection is needed because NameValueCollection.Add appends
                            // a second value to a key that already exists instead of replacing it.
                            parameters = new NameValueCollection();
                            parameters.Add("type", "sale");
                            parameters.Add("username", MerchantId);
                            parameters.Add("password", MerchantKey);
                            parameters.Add("ccnumber", account.AccountNumber);
                            parameters.Add("ccexp", account.ExpireDate);
                            parameters.Add("cvv", account.CVV2);
                            parameters.Add("amount", recurringTotal.ToString(CultureInfo.InvariantCulture));

                            nameSplit = null;
                            nameSplit = new string[10];
                            nameSplit = account.NameOnAccount.Split(' ');
                            parameters.Add("firstname", nameSplit[0]);
                            lastname = "";
                            for (int i = 1; i < nameSplit.Length; i++)
                            {
                                if (nameSplit[i] != "")
                                {
                                    lastname = lastname + nameSplit[i] + " ";
                                }
                            }
                            if (lastname == "")
                            {
                                parameters.Add("lastname", nameSplit[0]);
                            }
                            else
                            {
                                parameters.Add("lastname", lastname);
                            }
                            parameters.Add("address1", account.CardHolderAddress);
                            parameters.Add("city", customer.City);
                            parameters.Add("state", customer.State);
                            parameters.Add("zip", account.CardHolderZip);
                            // Unlike the first sale, country and company are sent empty, the phone
                            // comes from HomePhone, and product_sku_1 carries the product's SKU.
                            parameters.Add("country", "");
                            parameters.Add("phone", customer.HomePhone);
                            parameters.Add("email", customer.Email);
                            parameters.Add("company", "");


                            parameters.Add("product_sku_1", skunum);

                            using (ValvilioWebClient wc = new ValvilioWebClient())
                            {
                                result = wc.Post(PaymentUrl, parameters, Encoding.GetEncoding(1252));
                            }

                           paramters = ValvilioWebClient.SplitParameters("?" + result);
                            // The sale above was taken; a failed charge for the recurring item
                            // leaves its result as it is.
                            if (paramters == null || !"1".Equals(paramters.Get("response")))
                            {
                                continue;
                            }
                            
                             // An approved recurring charge overwrites the auth code, transaction
                             // ID and notes of the first sale, so with several recurring products
                             // the status holds the last approved one. Status stays Approved in
                             // either case.
                             response = paramters.Get("response");
                             status.AuthCode = paramters.Get("authcode");
                             status.TransID = paramters.Get("transactionid");
                             status.Notes = paramters.Get("responsetext");
                        }
                    }
                }
            }
            else
            {
                status.Status = "Declined";
            }

            return status;
        }


    }

    internal sealed class PaymentExpressGateway : ValvilioHostedGateway
    {
        public override string Name { get { return "DPS Payment Express"; } }

        public override PaymentStatus HandleHostedReturn()
        {
            // The result query value is passed unchanged to PxPayProcess.GetResponse with the same
            // UserId and Password used for the redirect. TxnId, AuthCode and ResponseText are then
            // read out of its reply.
            string result = HttpContext.Current.Request.QueryString["result"];

            string userid = UserId;
            string key = Password;

            string response = Valvilio.Modules.Gateway.PaymentExpress.PxPayProcess.GetResponse(userid, key, result);
            PaymentStatus status = new PaymentStatus() { TransID = GetNodeValue(response, "TxnId"), AuthCode = GetNodeValue(response, "AuthCode"), Notes = GetNodeValue(response, "ResponseText") };

            string responseCode = GetNodeValue(response, "Success");
            // Only a Success node of exactly "1" approves; anything else, including a missing
            // node, gives DECLINED.
            status.Success = responseCode == "1";
            status.Status = status.Success ? "APPROVED" : "DECLINED";
            return status;
        }

        public override void HostedRedirect(ICustomer customer)
        {
            string firstName = customer.FirstName;
            string lastName = customer.LastName;
            string address1 = customer.Address1;
            // The total is turned into a current-culture string and parsed back under the same
            // culture with Currency number styles, which gives the same decimal again.
            string amount = Convert.ToString(ShoppingCart.Total);

            string userid = UserId;
            string key = Password;

            string returnUrl = HostedReturnUrl;
            // The return and notify arguments both carry HostedReturnUrl.
            string notifyUrl = HostedReturnUrl;

            // The currency is fixed to NZD. The description carries the current local time, and
            // the argument after the address gets the current second, from 0 to 59.
            var requestUrl = Valvilio.Modules.Gateway.PaymentExpress.PxPayProcess.GetRequestUrl(userid, key, decimal.Parse(amount, System.Globalization.NumberStyles.Currency), "NZD", "PAYMENT - " + DateTime.Now.ToString(), firstName, lastName, address1, DateTime.Now.Second.ToString(), returnUrl, notifyUrl);
            // Redirect without an endResponse argument ends the current response, so nothing after
            // this line runs in this request.
            HttpContext.Current.Response.Redirect(requestUrl);
        }
    }
}
