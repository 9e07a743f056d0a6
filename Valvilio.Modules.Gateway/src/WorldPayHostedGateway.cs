/*
 * Sends the shopper to WorldPay's hosted payment page and later reads the result WorldPay returns.
 * HostedRedirect builds a query string from the merchant id, a random cart id, the cart total, the
 * currency and the customer's address, then redirects the browser. HandleHostedReturn runs on the
 * return request and maps its transStatus value onto a PaymentStatus. TestMode selects the test
 * page and adds testMode=100.
 */
using System;
using System.Web;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway{

	sealed class WorldPayHostedGateway : ValvilioHostedGateway	{

        public override string Name
        {
            get { return "WorldPay Hosted"; }
        }
        
        private string HostedRedirectUrl
        {
            get
            {
                if (!this.TestMode)
                    return "https://secure.worldpay.com/wcc/purchase";
                
                return "https://secure-test.worldpay.com/wcc/purchase";
            }
        }

		public override PaymentStatus HandleHostedReturn()
		{
			//Obtain the Order Status from the request
			
			string transStatus = HttpContext.Current.Request["transStatus"];

			PaymentStatus status = new PaymentStatus();
			
			// Only Y counts as success. A return request without transStatus throws here, because
			// Equals is called on null.
			status.Success = transStatus.Equals("Y");
			
			if (status.Success)
			{
				status.TransID = HttpContext.Current.Request["transId"];
				status.AuthCode = HttpContext.Current.Request["transId"];
				status.Notes = "Your transaction has been approved";
				status.Status = "APPROVED";
			}
			else
			{
				// A declined result still records the transaction id but leaves AuthCode unset.
				status.TransID = HttpContext.Current.Request["transId"];
				status.Notes = "Your transaction has been declined";
				status.Status = "DECLINED";
			}


			return status;

		}
		
		public override void HostedRedirect (ICustomer customer)
		{
			
			//Need to redirect to the WorldPay SCP Url
			string redirectUrl = this.HostedRedirectUrl;
			
			decimal cartTotal = Math.Round(ShoppingCart.Total,2);

			string redirect = String.Format("{0}={1}", "instId",this.MerchantId);
			
			Random myRandom = new Random();
			
			// Random.Next returns a non-negative int. It stays local, so the return handler
			// identifies the payment by transId.
			int orderNumber =  myRandom.Next();

			redirect += String.Format("&{0}={1}", "cartId", orderNumber);
			// The amount is sent in major units, so 19.99 is sent as is, not multiplied by 100 as
			// in the direct gateway.
			redirect += String.Format("&{0}={1}", "amount",cartTotal);
			// Falls back to the en-GB culture when StoreCulture is null or empty.
			redirect += String.Format("&{0}={1}", "currency", GetCurrency(string.IsNullOrEmpty(StoreCulture) ? "en-GB" : StoreCulture));

			if (this.TestMode)
			{
				redirect += String.Format("&{0}={1}", "testMode", "100");
			}

			redirect += String.Format("&{0}={1}", "desc","Web Order");
			redirect += String.Format("&{0}={1}", "name", (customer.FirstName + " " + customer.LastName));
			redirect += String.Format("&{0}={1}", "address", customer.Address1);
			redirect += String.Format("&{0}={1}", "postcode", customer.Zip);
			redirect += String.Format("&{0}={1}", "country", customer.Country);

			string url = String.Format("{0}?{1}", redirectUrl, redirect);

			// Response.Redirect with only a URL ends the current response, so no code after it
			// runs.
			HttpContext.Current.Response.Redirect(url);
		}
	}
}
