/*
 * Charges the cart total directly through two TransFirst web services, picking one by the
 * account's payment type. Process sends credit cards to ProcessCreditCard, which calls CCSale, and
 * checking or savings accounts to ProcessCheck, which calls ACHDebit. Each path passes the
 * merchant id and key and maps the service reply into a PaymentStatus. An empty payment type
 * returns an approved status without contacting any service, and any other type throws
 * NotImplementedException.
 */
using System;
using System.Net;
using System.Web;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.TransFirstCreditCard;
using Valvilio.Modules.Gateway.TransFirstCheckVerify;

namespace Valvilio.Modules.Gateway{
	
	sealed class TransFirstGateway : ValvilioDirectGateway
	{

		public override string Name
		{
			get { return "TransFirst"; }
		}

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {

	        var merchantId  = MerchantId;
	        var merchantKey = MerchantKey;

			var total = ShoppingCart.Total;
	        // This is the identity name for signed-in users and the customer's email otherwise;
	        // only the check path uses it.
	        var login = HttpContext.Current.User.Identity.IsAuthenticated ? HttpContext.Current.User.Identity.Name : customer.Email;

	        // The comparisons are exact and case-sensitive, so a value such as "creditcard" or a
	        // null type matches nothing and reaches the exception.
	        if (account.PaymentType == "CreditCard")
		        return ProcessCreditCard(account, merchantId, merchantKey, total);
	        
	        if (account.PaymentType == "Checking")
		        return ProcessCheck(account, merchantId, merchantKey, total, login, AccountType.Checking);
	        
	        if (account.PaymentType == "Savings")
		        return ProcessCheck(account, merchantId, merchantKey, total, login, AccountType.Saving);

	        if (account.PaymentType == "")
		        return new PaymentStatus {Success = true, Status = "APPROVED", Notes = ""};

	        throw new NotImplementedException(account.PaymentType);
        }

        private PaymentStatus ProcessCreditCard(IAccount account, string merchantId, string merchantKey, decimal total)
        {
	        // The web service call authenticates with the process's default network credentials.
	        var ccSerivce = new CreditCard {Credentials = CredentialCache.DefaultCredentials};
	        var rand = new Random();

	        // Random.Next excludes its upper bound, so the invoice number is between "0" and
	        // "999".
	        var invoiceNum = rand.Next(0, 1000).ToString();

	        // The total is formatted with the invariant culture, so the decimal separator is
	        // always '.' whatever the server locale.
	        var result = ccSerivce.CCSale(merchantId, merchantKey, total.ToString(System.Globalization.CultureInfo.InvariantCulture), "0", "0", "", account.AccountNumber, account.NameOnAccount, account.ExpireDate, account.CVV2, invoiceNum, account.CardHolderAddress, account.CardHolderZip, "Web Store Order", "", "", "", "", "", "", "", "", "", "", "", "", "");

	        // Only StatusCode.Authorized is success; any other status gives a failed PaymentStatus
	        // that still carries the reply's ids, amount and message.
	        return new PaymentStatus
		               {Success = (result.Status == StatusCode.Authorized),
						TransID = result.TransID.ToString(), AuthCode = result.AuthCode,
						Amount = result.Amount, Status = result.Status.ToString(),
						Notes = result.Message,
						PostedDate = result.PostedDate};

        }

		private PaymentStatus ProcessCheck(IAccount account, string merchantId, string merchantKey, decimal total, string login, AccountType accountType)
		{
			var checkService = new CheckVerify {Credentials = CredentialCache.DefaultCredentials};
			
			// This builds six digits from the server's local clock: two-digit month, day, then
			// two-digit year.
			var transDate = DateTime.Now.ToString("MM") + DateTime.Now.ToString("dd") + DateTime.Now.ToString("yy");

			var result = checkService.ACHDebit(merchantId, merchantKey, login, total, account.ACHRoutingNumber, account.AccountNumber, accountType, account.NameOnAccount, "", "", transDate, CheckType.Personal, "");

			// Any non-zero Success value in the ACH reply counts as success.
			return new PaymentStatus
					{
						Success	= (result.Success != 0),
						TransID	= result.TransID.ToString(),
						AuthCode = result.AuthCode,
						Amount = result.Amount,
						Status = result.Status,
						Notes = result.Message,
						PostedDate = result.PostedDate
					};
		}
	}
}
