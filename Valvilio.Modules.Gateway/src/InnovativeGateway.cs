/*
 * Runs a card sale through UpgiClient by filling a Hashtable of named fields, sending it, and
 * reading the returned table. Only the "CreditCard" payment type is handled; for any other type
 * the PaymentStatus is returned with its default values. Success depends only on whether the reply
 * contains an "error" key, and the cart total and posting time are recorded either way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IGS.Utilities.UPGI;

namespace Valvilio.Modules.Gateway
{
    internal sealed class InnovativeGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "Innovative Gateway Solutions"; }
        }

        public override Common.PaymentStatus Process(Common.ICustomer customer, Common.IAccount account)
        {
            var status = new Common.PaymentStatus();
            if (account.PaymentType == "CreditCard")
            {
                var upgi = new UpgiClient();
                var vals = new Hashtable();
                // The detected card type is turned into the gateway's code. A type outside these
                // four entries makes the dictionary indexer throw KeyNotFoundException before
                // anything is sent.
                var cardtype = GetCreditCardType(account.AccountNumber);
                var cardtypes = new Dictionary<Common.CreditCardType, string>() {
					{Common.CreditCardType.Visa, "visa"},
					{Common.CreditCardType.MasterCard, "mc"},
					{Common.CreditCardType.Amex, "amex"},
					{Common.CreditCardType.Discover, "discover"} };
                vals["cardtype"] = cardtypes[cardtype];
                vals["ccname"] = account.NameOnAccount;
                vals["ccnumber"] = account.AccountNumber;
                // The format is applied with the current culture, so the decimal separator follows
                // the server's settings.
                vals["fulltotal"] = string.Format("{0:0.00}", ShoppingCart.Total);
                // ExpireDate is read as MMYY: "0927" gives month "09" and year "27".
                vals["month"] = account.ExpireDate.Substring(0, 2);
                vals["year"] = account.ExpireDate.Substring(2, 2);
                vals["username"] = MerchantId;
                vals["pw"] = MerchantKey;
                vals["trantype"] = "sale";
                vals["baddress"] = account.CardHolderAddress;
                vals["bzip"] = account.CardHolderZip;
                vals["ordernumber"] = account.RefID;
                if (TestMode)
                    vals["test_override_errors"] = "true";
                // The reply table replaces the request table, so the request fields can no longer
                // be read after this line.
                vals = upgi.ProcessTransaction(vals);
                status.Success = !vals.ContainsKey("error");
                status.PostedDate = DateTime.Now;
                status.Amount = ShoppingCart.Total;
                if (status.Success)
                {
                    status.TransID = (string)vals["anatransid"];
                    // The same anatransid value fills both the transaction id and the auth code.
                    status.AuthCode = (string)vals["anatransid"];
                    status.Status = "APPROVED";
                    status.Notes = String.Empty;
                }
                else
                {
                    status.TransID = "*****";
                    status.AuthCode = "*****";
                    status.Status = "FAILED";
                    status.Notes = (string)vals["error"];
                }
            }
            return status;
        }
    }
}
