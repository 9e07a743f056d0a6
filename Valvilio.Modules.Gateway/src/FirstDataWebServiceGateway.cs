/*
 * Charges the cart total to a card through a SOAP order service in one synchronous call and maps
 * the reply onto a PaymentStatus. Test and live mode use two separate generated proxy namespaces
 * whose types cannot be mixed, so the order is built twice with identical field mapping. Only the
 * live branch sets an explicit endpoint, a client certificate and preemptive authentication. Both
 * branches send the same request shape: a sale transaction type with card data, the payment total,
 * and billing details taken from the account plus the customer's email.
 */
using System;
using System.Net;

namespace Valvilio.Modules.Gateway
{
    internal sealed class FirstDataWebServiceGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "FirstData Global Web Service"; }
        }

        public override Common.PaymentStatus Process(Common.ICustomer customer, Common.IAccount account)
        {
            var status = new Common.PaymentStatus();
            // Math.Round uses the to-even midpoint rule by default, so 10.125 becomes 10.12 and
            // 10.135 becomes 10.14.
            var amount = Math.Round(ShoppingCart.Total, 2);
            // The same credentials are attached to whichever proxy the mode selects.
            var nc = new NetworkCredential(UserId, Password);
            if (TestMode)
            {
                var gws = new FirstDataGlobalTest.FDGGWSApiOrderService();
                gws.Credentials = nc;
                var order = new FirstDataGlobalTest.FDGGWSApiOrderRequest();
                var transaction = new FirstDataGlobalTest.Transaction();
                var txtype = new FirstDataGlobalTest.CreditCardTxType();
                txtype.Type = FirstDataGlobalTest.CreditCardTxTypeType.sale;
                var ccdata = new FirstDataGlobalTest.CreditCardData();
                // ItemsElementName and Items are parallel arrays: the name at each index tells the
                // serializer which element the value at that same index becomes, so the two arrays
                // must stay in the same order.
                ccdata.ItemsElementName = new[] {
          FirstDataGlobalTest.ItemsChoiceType.CardNumber,
          FirstDataGlobalTest.ItemsChoiceType.ExpMonth,
          FirstDataGlobalTest.ItemsChoiceType.ExpYear,
          FirstDataGlobalTest.ItemsChoiceType.CardCodeValue};
                // ExpireDate is read as MMYY, so "0927" gives month "09" and year "27"; a string
                // shorter than four characters makes Substring throw.
                ccdata.Items = new[] { account.AccountNumber, account.ExpireDate.Substring(0, 2), account.ExpireDate.Substring(2, 2), account.CVV2 };
                // The transaction items hold the transaction type first and then the card data.
                transaction.Items = new object[] { txtype, ccdata };
                var payment = new FirstDataGlobalTest.Payment();
                payment.ChargeTotal = amount;
                transaction.Payment = payment;
                var billing = new FirstDataGlobalTest.Billing();
                billing.Name = account.NameOnAccount;
                billing.Address1 = account.CardHolderAddress;
                billing.City = account.CardHolderCity;
                billing.State = account.CardHolderState;
                billing.Country = account.CardHolderCountry;
                billing.Zip = account.CardHolderZip;
                billing.Email = customer.Email;
                transaction.Billing = billing;
                order.Item = transaction;
                // A transport or SOAP fault is raised to the caller as an exception rather than
                // returned as a declined status.
                var response = gws.FDGGWSApiOrder(order);
                // Only the exact, case-sensitive "APPROVED" counts as success; the raw result text
                // is kept in Status either way.
                status.Success = (response.TransactionResult == "APPROVED");
                status.Status = response.TransactionResult;
                status.TransID = response.TransactionID;
                status.AuthCode = response.ApprovalCode;
                status.Notes = response.ProcessorResponseMessage;
            }
            else
            {
                // Turning off Expect: 100-continue makes the POST send its body immediately. This
                // is a process-wide ServicePointManager setting, so it also applies to connections
                // opened afterwards.
                ServicePointManager.Expect100Continue = false;
                var gws = new FirstDataGlobalLive.FDGGWSApiOrderService();
                gws.Url = "https://ws.firstdataglobalgateway.com/fdggwsapi/services/order.wsdl";
                // The certificate file name is resolved with MapPath relative to the current
                // request, so this branch needs a live HttpContext.
                gws.ClientCertificates.Add(System.Security.Cryptography.X509Certificates.X509Certificate.CreateFromCertFile(System.Web.HttpContext.Current.Server.MapPath("./" + PublicKeyFile)));
                gws.Credentials = nc;
                // PreAuthenticate lets later requests on this proxy send credentials without first
                // waiting for a challenge.
                gws.PreAuthenticate = true;
                var order = new FirstDataGlobalLive.FDGGWSApiOrderRequest();
                var transaction = new FirstDataGlobalLive.Transaction();
                var txtype = new FirstDataGlobalLive.CreditCardTxType();
                txtype.Type = FirstDataGlobalLive.CreditCardTxTypeType.sale;
                var ccdata = new FirstDataGlobalLive.CreditCardData();
                ccdata.ItemsElementName = new[] {
          FirstDataGlobalLive.ItemsChoiceType.CardNumber,
          FirstDataGlobalLive.ItemsChoiceType.ExpMonth,
          FirstDataGlobalLive.ItemsChoiceType.ExpYear,
          FirstDataGlobalLive.ItemsChoiceType.CardCodeValue};

                ccdata.Items = new[] { account.AccountNumber, account.ExpireDate.Substring(0, 2), account.ExpireDate.Substring(2, 2), account.CVV2 };
                transaction.Items = new object[] { txtype, ccdata };
                var payment = new FirstDataGlobalLive.Payment();
                payment.ChargeTotal = amount;
                transaction.Payment = payment;
                var billing = new FirstDataGlobalLive.Billing();
                billing.Name = account.NameOnAccount;
                billing.Address1 = account.CardHolderAddress;
                billing.City = account.CardHolderCity;
                billing.State = account.CardHolderState;
                billing.Country = account.CardHolderCountry;
                billing.Zip = account.CardHolderZip;
                billing.Email = customer.Email;
                transaction.Billing = billing;
                order.Item = transaction;
                var response = gws.FDGGWSApiOrder(order);
                status.Success = (response.TransactionResult == "APPROVED");
                status.Status = response.TransactionResult;
                status.TransID = response.TransactionID;
                status.AuthCode = response.ApprovalCode;
                status.Notes = response.ProcessorResponseMessage;
            }
            return status;
        }
    }
}
