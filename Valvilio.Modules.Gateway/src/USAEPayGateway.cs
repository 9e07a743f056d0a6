/*
 * Charges a card through the USA ePay client object and turns its one-letter result code into a
 * PaymentStatus. The merchant settings become the source key and pin, and the card and billing
 * fields are copied from the account and customer. TestMode switches the client to its sandbox,
 * and AuthOnly or Sale then runs depending on AuthorizeOnly.
 */
using System;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway{

	sealed class USAEPayGateway : ValvilioDirectGateway
	{

		public override string Name
		{
			get { return "USA ePay"; }
		}



        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
			PaymentStatus status1 = new PaymentStatus();
			decimal dcTotal = Math.Round(ShoppingCart.Total,2);
			USAePayAPI.USAePay ue = new USAePayAPI.USAePay();

			ue.SourceKey = MerchantId;
			ue.Pin = MerchantKey;

			// The amount is passed in major units, not converted to cents as the UGSPay and
			// WorldPay Direct gateways do.
			ue.Amount = dcTotal;

			//Optional Variables
			ue.Description = "Web Store Order";
			ue.CardHolder = account.NameOnAccount;
			ue.Email = customer.Email;
			ue.BillingStreet = account.CardHolderAddress;
			ue.BillingCity = account.CardHolderCity;
			ue.BillingCountry = account.CardHolderCountry;
			ue.BillingState =  account.CardHolderState;
			ue.BillingZip = account.CardHolderZip;
			ue.CardNumber = account.AccountNumber;
			ue.Cavv = account.CVV2;
			ue.CardExp = account.ExpireDate;
			ue.UseSandbox = TestMode;

			if (AuthorizeOnly)
			{
				ue.AuthOnly();
			}
			else
			{
				ue.Sale();
			}

			// A means approved. D is a plain decline with no reference number or auth code. Any
			// other code is also reported as Declined, but it keeps the reference number, the auth
			// code and the client's error message.
			if (ue.ResultCode == "A")
			{
				status1.Success = true;
				status1.Status = "Approved";
				status1.TransID = ue.ResultRefNum;
				status1.AuthCode = ue.AuthCode;
				status1.Notes = "Transaction approved";
			}
			else if (ue.ResultCode == "D")
			{
				status1.Success = false;
				status1.Status = "Declined";
				status1.Notes = "Transaction declined";
			}
			else 
			{
				status1.Success = false;
				status1.Status = "Declined";
				status1.TransID = ue.ResultRefNum;
				status1.AuthCode = ue.AuthCode;
				status1.Notes = ue.ErrorMesg;
			}

			return status1;			
        }


	}

}
