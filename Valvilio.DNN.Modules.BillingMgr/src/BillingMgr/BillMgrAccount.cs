/*
 * Wraps a BillMgrAccountInfo as an IAccount by copying its values into a new object, and adds
 * bill-me-later, PO number and invoice number fields. The copy happens once in the constructor, so
 * later changes to the source account's properties do not reach this object.
 */
using Valvilio.Modules.Common;

namespace Valvilio.DNN.Modules.BillingMgr
{
    public class BillMgrAccount : BillMgrAccountInfo, IAccount
    {
        public bool BillMeLater { get; set; }
        public string PaymentTypeText { get; set; }
        public string CardHolderCity { get; set; }
        public string PONumber { get; set; }
        public string InvoiceNo { get; set; }
        public string TransType { get; set; }
        /// <summary>
        /// Throws NullReferenceException if account is null. RefID, PaymentTypeText and TransType
        /// are not copied and stay null, as do PONumber and InvoiceNo, and BillMeLater stays false.
        /// </summary>
        public BillMgrAccount(BillMgrAccountInfo account)
        {
            this.AccountNumber = account.AccountNumber;
            this.ACHDescription = account.ACHDescription;
            this.ACHDescriptionDate = account.ACHDescriptionDate;
            this.ACHRoutingNumber = account.ACHRoutingNumber;
            this.Amount = account.Amount;
            this.CardHolderAddress = account.CardHolderAddress;
            // This sets the CardHolderCity declared in this class, which hides the inherited one,
            // so code reading through a BillMgrAccountInfo reference still sees the base value,
            // null here.
            this.CardHolderCity = account.CardHolderCity;
            this.CardHolderCountry = account.CardHolderCountry;
            this.CardHolderCountryText = account.CardHolderCountryText;
            this.CardHolderState = account.CardHolderState;
            this.CardHolderZip = account.CardHolderZip;
            this.CVV2 = account.CVV2;
            this.ExpireDate = account.ExpireDate;
            this.NameOnAccount = account.NameOnAccount;
            this.PaymentType = account.PaymentType;
            this.ProcessDate = account.ProcessDate;
            this.AuthCustomerPayID = account.AuthCustomerPayID;
            this.RecurringDate = account.RecurringDate;
        }

    }
}
