using Valvilio.Modules.Common;


namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// Wraps a RegBillingAccountInfo so the shared payment layer can use it as an IAccount.
    /// BillMeLater, PaymentTypeText, PONumber, InvoiceNo and TransType are not copied, so they
    /// start as false or null.
    /// </summary>
    public class RegAccount : RegBillingAccountInfo, IAccount
    {
        /// <summary>
        /// Gets or sets a value indicating whether [bill me later].
        /// </summary>
        /// <value><c>true</c> if [bill me later]; otherwise, <c>false</c>.</value>
        public bool BillMeLater { get; set; }
        public string PaymentTypeText { get; set; }
        /// <summary>
        /// This declaration hides the base class's CardHolderCity. Code holding a
        /// RegBillingAccountInfo reference reads the base property, not this one.
        /// </summary>
        public string CardHolderCity { get; set; }
        public string PONumber { get; set; }
        public string InvoiceNo { get; set; }
        public string TransType { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:RegAccount"/> class.
        /// </summary>
        /// <param name="account">The <see cref="T:Valvilio.DNN.Modules.Registration.RegBillingAccountInfo"/> to use to create a new instance of <see cref="T:RegAccount"/>.</param>
        public RegAccount(RegBillingAccountInfo account)
        {
            AccountNumber = account.AccountNumber;
            ACHDescription = account.ACHDescription;
            ACHDescriptionDate = account.ACHDescriptionDate;
            ACHRoutingNumber = account.ACHRoutingNumber;
            Amount = account.Amount;
            CardHolderAddress = account.CardHolderAddress;
            // The value goes into RegAccount's own CardHolderCity. The hidden base property on
            // this object is left unset.
            CardHolderCity = account.CardHolderCity;
            CardHolderCountry = account.CardHolderCountry;
            CardHolderCountryText = account.CardHolderCountryText;
            CardHolderState = account.CardHolderState;
            CardHolderZip = account.CardHolderZip;
            CVV2 = account.CVV2;
            ExpireDate = account.ExpireDate;
            NameOnAccount = account.NameOnAccount;
            PaymentType = account.PaymentType;
            ProcessDate = account.ProcessDate;
            AuthCustomerPayID = account.AuthCustomerPayID;
            RecurringDate = account.RecurringDate;
        }

    }
}
