/*
 * Registers a card payment or a deferred authorization in one form post and turns the line-based
 * Name=Value reply into a PaymentStatus. Process chains three protected steps: Register builds the
 * fields, Post sends them and parses the reply, and ToStatus maps the reply. The class is not
 * sealed, and these steps and Apply3DSecure are protected, so a derived gateway can reuse them or
 * change the 3-D Secure setting.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Sage Pay (Opayo) Direct: registers the card payment with the vendor name, protocol 3.00,
    /// without 3-D Secure checks
    /// </summary>
    internal class SagePayDirectGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "Sage Pay Direct"; }
        }

        protected string ServiceUrl
        {
            get
            {
                if (TestMode)
                {
                    return "https://sandbox.opayo.eu.elavon.com/gateway/service/";
                }

                return "https://live.opayo.eu.elavon.com/gateway/service/";
            }
        }

        /// <summary>
        /// Apply3DSecure value of the registration: 2 = no 3-D Secure checks for this transaction
        /// </summary>
        protected virtual string Apply3DSecure
        {
            get { return "2"; }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            return ToStatus(Register(customer, account));
        }

        /// <summary>
        /// Posts the transaction registration and returns Sage Pay's reply fields
        /// </summary>
        protected NameValueCollection Register(ICustomer customer, IAccount account)
        {
            // The name on the card is split at spaces: the first word becomes BillingFirstnames
            // and the rest the surname, so "Mary Ann Smith" gives "Mary" and "Ann Smith".
            string[] names = account.NameOnAccount.Split(' ');
            string surname = string.Join(" ", names, 1, names.Length - 1).Trim();
            // A one-word name such as "Cher" leaves the surname empty, so that word is sent as
            // both first name and surname.
            if (surname == string.Empty)
            {
                surname = names[0];
            }

            string cardType;
            // Card types not listed here, including numbers that are not recognized, are sent as
            // VISA.
            switch (GetCreditCardType(account.AccountNumber))
            {
                case CreditCardType.MasterCard: cardType = "MC"; break;
                case CreditCardType.Amex: cardType = "AMEX"; break;
                case CreditCardType.Discover: cardType = "DC"; break;
                default: cardType = "VISA"; break;
            }

            NameValueCollection req = new NameValueCollection();
            req.Add("VPSProtocol", "3.00");
            // DEFERRED registers the payment without taking it; PAYMENT takes it at once.
            req.Add("TxType", AuthorizeOnly ? "DEFERRED" : "PAYMENT");
            req.Add("Vendor", MerchantId);
            // The order id plus a millisecond timestamp gives each attempt for the same order its
            // own VendorTxCode.
            req.Add("VendorTxCode", ShoppingCart.OrderID + "-" + DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            req.Add("Amount", Math.Round(ShoppingCart.Total, 2).ToString("0.00", CultureInfo.InvariantCulture));
            req.Add("Currency", GetCurrency(StoreCulture ?? "en-GB"));
            // The Summary, or "Online Order" when it is null, is passed through
            // StringTool.Truncate with a limit of 100.
            req.Add("Description", StringTool.Truncate(ShoppingCart.Summary ?? "Online Order", 100));
            req.Add("CardHolder", account.NameOnAccount);
            req.Add("CardNumber", account.AccountNumber);
            // The two substrings rebuild the first four characters of ExpireDate, as MMYY.
            req.Add("ExpiryDate", account.ExpireDate.Substring(0, 2) + account.ExpireDate.Substring(2, 2));
            req.Add("CV2", account.CVV2);
            req.Add("CardType", cardType);
            // Billing details come from the card, while delivery details come from the customer
            // record.
            req.Add("BillingSurname", surname);
            req.Add("BillingFirstnames", names[0]);
            req.Add("BillingAddress1", account.CardHolderAddress);
            req.Add("BillingCity", account.CardHolderCity);
            req.Add("BillingPostCode", account.CardHolderZip);
            req.Add("BillingCountry", account.CardHolderCountry);
            req.Add("DeliverySurname", customer.LastName);
            req.Add("DeliveryFirstnames", customer.FirstName);
            req.Add("DeliveryAddress1", customer.Address1);
            req.Add("DeliveryCity", customer.City);
            req.Add("DeliveryPostCode", customer.Zip);
            req.Add("DeliveryCountry", customer.Country);
            // a state is sent (and only accepted) for US addresses
            if (account.CardHolderCountry == "US")
            {
                req.Add("BillingState", account.CardHolderState);
            }
            if (customer.Country == "US")
            {
                req.Add("DeliveryState", customer.State);
            }
            req.Add("CustomerEMail", customer.Email);
            req.Add("Apply3DSecure", Apply3DSecure);

            // The register endpoint name is appended to the service base, which ends in a slash.
            return Post(ServiceUrl + "vspdirect-register.vsp", req);
        }

        /// <summary>
        /// Posts the fields; Sage Pay answers with one Name=Value pair per line
        /// </summary>
        protected static NameValueCollection Post(string url, NameValueCollection req)
        {
            string result;
            using (ValvilioWebClient client = new ValvilioWebClient())
            {
                result = client.Post(url, req, Encoding.UTF8);
            }

            NameValueCollection reply = new NameValueCollection();
            // Both CRLF and LF line endings are accepted, and empty lines are skipped.
            foreach (string line in result.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int pos = line.IndexOf('=');
                // Each line is split at its first '=', so values may themselves contain '='. Lines
                // with no key are dropped, and a repeated name keeps its last value.
                if (pos > 0)
                {
                    reply[line.Substring(0, pos)] = line.Substring(pos + 1);
                }
            }

            return reply;
        }

        protected static PaymentStatus ToStatus(NameValueCollection reply)
        {
            PaymentStatus status = new PaymentStatus();
            // Only a Status of "OK" is approved. Any other value, or a missing Status, is
            // Declined, and StatusDetail is kept as the note.
            status.Success = reply["Status"] == "OK";
            status.Status = status.Success ? "Approved" : "Declined";
            status.TransID = reply["VPSTxId"];
            status.AuthCode = reply["TxAuthNo"];
            status.Notes = reply["StatusDetail"];
            return status;
        }
    }
}
