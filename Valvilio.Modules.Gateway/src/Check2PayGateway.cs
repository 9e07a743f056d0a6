/*
 * Sends a bank-account payment as a single SOAP call to the SaveTransactions service and maps the
 * service's text reply to a PaymentStatus. Before the call, it splits the account name into first
 * and last names and the address into number and street.
 */
using System;
using System.Globalization;
using System.Web.Services.Protocols;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.Check2Pay;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Check2Pay: hands the bank account payment to the SaveTransactions web service
    /// (user name, password and secure key)
    /// </summary>
    internal sealed class Check2PayGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "Check2Pay"; }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();

            string[] names = account.NameOnAccount.Split(' ');
            // Everything after the first token becomes the last name: "Mary Ann Smith" gives "Ann
            // Smith". A one-word name leaves it empty, and the first name is then sent in its
            // place.
            string lastName = string.Join(" ", names, 1, names.Length - 1).Trim();

            // "123 Main St" is sent as street number 123 and street name "Main St"
            string street = (account.CardHolderAddress ?? string.Empty).Trim();
            string streetNumber = string.Empty;
            int space = street.IndexOf(' ');
            // Only an address that starts with a digit and has a later space is split. "Suite 5"
            // or "123" keeps an empty street number and sends the whole text as the street.
            if (space > 0 && char.IsDigit(street[0]))
            {
                streetNumber = street.Substring(0, space);
                street = street.Substring(space + 1).Trim();
            }

            string reply;
            try
            {
                // The client is disposed after the call. Only SoapException is caught, so
                // transport errors propagate. The total is sent with two decimals, so 12.5 becomes
                // "12.50".
                using (SaveTransactions service = new SaveTransactions())
                {
                    reply = service.SendTransactionsAction(MerchantId, MerchantKey, GatewayKey,
                        names[0], lastName == string.Empty ? names[0] : lastName, customer.HomePhone,
                        streetNumber, string.Empty, street, account.CardHolderCity, account.CardHolderState, account.CardHolderZip,
                        customer.Email, account.ACHDescription, account.ACHRoutingNumber, account.AccountNumber, string.Empty,
                        Math.Round(ShoppingCart.Total, 2).ToString("0.00", CultureInfo.InvariantCulture), ShoppingCart.Summary);
                }
            }
            catch (SoapException ex)
            {
                status.Success = false;
                status.Status = "Declined";
                status.Notes = ex.Message;
                return status;
            }

            // the service answers with a message that starts with "Success" when it took the check
            status.Success = reply != null && reply.Trim().StartsWith("Success", StringComparison.OrdinalIgnoreCase);
            status.Status = status.Success ? "Approved" : "Declined";
            status.Notes = reply;
            status.AuthCode = string.Empty;
            status.TransID = string.Empty;

            return status;
        }
    }
}
