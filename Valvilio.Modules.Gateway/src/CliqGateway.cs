/*
 * Debits and credits bank accounts through an ACH SOAP client. Process builds a sale request from
 * the cart total and the account's bank and holder details, while Credit takes every value,
 * including the merchant credentials, as parameters. Both put the merchant id and key into the
 * request and into the channel's username credentials, call the service, and map the reply into a
 * PaymentStatus. Any exception during the call becomes a declined result carrying its message.
 */
using System;
using System.Web.Services.Protocols;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.CliqAchServices;

namespace Valvilio.Modules.Gateway
{
    internal sealed class CliqGateway : ValvilioDirectGateway
    {
        public override String Name
        {
            get { return "Cliq"; }
        }
       
        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();

            // Decimal conversion
            decimal amount = Math.Round(ShoppingCart.Total, 2);

            // Instantiate soap request
            AchWebSaleRequest req = new AchWebSaleRequest();
            // Convert.ToInt32 throws for a non-numeric merchant id, and this runs outside the try
            // block, so that exception reaches the caller instead of becoming a declined status.
            req.MerchantId = Convert.ToInt32(MerchantId);
            req.ServiceKey = MerchantKey;
            req.ReferenceId = ShoppingCart.OrderID.ToString();
            req.CustomerName = account.NameOnAccount;
            req.TransactionAmount = amount;
            // Every request is sent as a checking account; no other account type is ever chosen.
            req.CustomerBankAccountType = "Checking";
            req.CustomerBankAccountNumber = account.AccountNumber;
            req.CustomerBankRoutingNumber = account.ACHRoutingNumber;
            // The address fields come from the account's cardholder properties.
            req.CustomerAddress = account.CardHolderAddress;
            req.CustomerCity = account.CardHolderCity;
            req.CustomerState = account.CardHolderState;
            req.CustomerZipCode = account.CardHolderZip;

            // Instantiate soap client
            AchTransactionsClient client = new AchTransactionsClient();
            client.ChannelFactory.Credentials.UserName.UserName = MerchantId;
            client.ChannelFactory.Credentials.UserName.Password = MerchantKey;
            try
            {
                AchWebSaleResponse res = client.AchSale(req);

                // Only the exact string "APPROVED" counts as success; any other status is a
                // decline with no transaction id recorded.
                if (res.Status == "APPROVED")
                {
                    status.Success = true;
                    status.Status = "Approved";
                    // No auth code is read from the reply, so it is left empty.
                    status.AuthCode = "";
                    status.TransID = res.TransactionId.ToString();
                    status.Notes = "";
                }
                else
                {
                    status.Success = false;
                    status.Status = "Declined";
                    status.Notes = "";
                }
            }
            catch (Exception ex)
            {
                // Network or SOAP faults end up here, and AuthCode and TransID are not assigned on
                // this path.
                status.Success = false;
                status.Status = "Declined";
                status.Notes = ex.Message;
            }
            return status;
        }
        
        // Credit
        public override PaymentStatus Credit(string custName, string accountNum, string expRoute, decimal amount, string mid, string pwd, int orderID)
        {
            PaymentStatus status = new PaymentStatus();

            // Instantiate soap request
            AchWebCreditRequest req = new AchWebCreditRequest();
            // As in Process, a non-numeric mid throws here, before the try block.
            req.MerchantId = Convert.ToInt32(mid);
            req.ServiceKey = pwd;
            req.ReferenceId = orderID.ToString();
            req.CustomerName = custName;            
            // The amount is sent exactly as given, without the rounding that Process applies.
            req.TransactionAmount = amount;
            req.CustomerBankAccountType = "Checking";
            req.CustomerBankAccountNumber = accountNum;
            req.CustomerBankRoutingNumber = expRoute;

            // Instantiate soap client
            AchTransactionsClient client = new AchTransactionsClient();
            client.ChannelFactory.Credentials.UserName.UserName = mid;
            client.ChannelFactory.Credentials.UserName.Password = pwd;
            try
            {
                // Reply handling mirrors Process: only "APPROVED" succeeds, and an exception
                // becomes a decline with its message in Notes.
                AchWebCreditResponse res = client.AchCredit(req);

                if (res.Status == "APPROVED")
                {
                    status.Success = true;
                    status.Status = "Approved";
                    status.AuthCode = "";
                    status.TransID = res.TransactionId.ToString();
                    status.Notes = "";
                }
                else
                {
                    status.Success = false;
                    status.Status = "Declined";
                    status.Notes = "";
                }
            }
            catch (Exception ex)
            {
                status.Success = false;
                status.Status = "Declined";
                status.Notes = ex.Message;
            }
            return status;
        }
    }
}
