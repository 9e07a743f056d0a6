/*
 * Sends a card payment to UGSPay through its client library and maps the reply onto a
 * PaymentStatus. Process copies the cart total, merchant settings and the customer's card and
 * billing details into a direct authorization request. It then calls the authorize-only or the
 * sale operation, depending on AuthorizeOnly. A current HTTP request must exist, because the
 * shopper IP is read from it.
 */
using System;
using System.Globalization;
using System.Web;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway{

	sealed class UGSPayGateway : ValvilioDirectGateway
	{

		public override string Name
		{
			get { return "UGSPay"; }
		}
		
		
		public override PaymentStatus Process(ICustomer customer, IAccount account)
		{
			PaymentStatus status = new PaymentStatus();

    		// Rounded to two places because the amount is sent in whole minor units below, so
    		// 19.99 becomes 1999.
    		var total = Math.Round(ShoppingCart.Total, 2);
			
			UGSPay.DirectAuthorizationRequest req = new UGSPay.DirectAuthorizationRequest();
		
			// MerchantId must hold only digits, since Convert.ToInt32 throws on any other text.
			req.websiteID = Convert.ToInt32(MerchantId);			
			req.password = MerchantKey;
			// Takes 30 characters of a fresh hyphenated GUID, starting after its first character,
			// so each call sends a new order id.
			req.orderID = Guid.NewGuid().ToString().Substring(1,30);
			req.customerIP = HttpContext.Current.Request.UserHostAddress;
			req.amount = Convert.ToInt32(total * 100);

			RegionInfo myRI1 = new RegionInfo(DefaultCountry);

			// The three-letter ISO currency code of the DefaultCountry region, so US gives USD.
			req.currency = myRI1.ISOCurrencySymbol;

		    req.cardHolderName = account.NameOnAccount;

			req.cardHolderAddress = account.CardHolderAddress;
			req.cardHolderCity = account.CardHolderCity;
			req.cardHolderCountryCode = account.CardHolderCountry;
			req.cardHolderState = account.CardHolderState;
			req.cardHolderZipcode = account.CardHolderZip;
			req.cardHolderEmail = customer.Email;
			req.cardHolderPhone = customer.HomePhone;

			req.cardNumber = account.AccountNumber;
			req.cardSecurityCode = account.CVV2;
			// ExpireDate is read as MMYY: the first two characters are the month, and the next two
			// become the year with a 20 prefix.
			req.cardExpireMonth = account.ExpireDate.Substring(0,2);
			req.cardExpireYear = "20" + account.ExpireDate.Substring(2,2);

			UGSPay.AuthorizationResponse response = null;
		
			UGSPay.Interface ugs= new UGSPay.Interface();

			if(AuthorizeOnly)
			{
				response = ugs.AuthorizeTransaction(req);
			}
			else
			{
				response = ugs.SaleTransaction(req);
			}

			// Only the exact status text Authorized counts as success, and the response orderID is
			// kept as the auth code.
			status.Success = (response.status == "Authorized");
            status.Status = response.status;
            status.TransID = response.transactionID.ToString();
            status.AuthCode = response.orderID;
            status.Notes = response.errormessage;

			return status;
		}

	}


}
