/*
 * Holds one payment account's details (payment type, account and routing numbers, card holder
 * address, amount and dates) as string properties over private fields. Values are stored exactly
 * as assigned: nothing here parses Amount, the dates or ExpireDate, so their formats are whatever
 * callers and storage use. BillMgrAccount copies most of these into a new object in its
 * constructor.
 */
using System.Web;
using DotNetNuke.Security;

namespace Valvilio.DNN.Modules.BillingMgr
{
	public class BillMgrAccountInfo
	{
		/// <summary>
		/// Leaves every property null until set.
		/// </summary>
		public BillMgrAccountInfo()
		{
		}


		private string _paymentType;
		public string PaymentType
		{
			get
			{ 
				return _paymentType;
			}
			set
			{
				_paymentType = value;
			}
		}

		/// <summary>
		/// RefID is not copied by BillMgrAccount's constructor, so it does not carry over into the
		/// wrapped object.
		/// </summary>
		private string _refID;
		public string RefID
		{
			get
			{ 
				return _refID;
			}
			set
			{
				_refID = value;
			}
		}

		private string _accountNumber;
		public string AccountNumber
		{
			get
			{ 
				return _accountNumber;
			}
			set
			{
				_accountNumber = value;
			}
		}

		private string _nameOnAccount;
		public string NameOnAccount
		{
			get
			{ 
				return _nameOnAccount;
			}
			set
			{
				_nameOnAccount = value;
			}
		}

		/// <summary>
		/// Amount is a string rather than a number, so any arithmetic on it needs the caller to
		/// parse it first.
		/// </summary>
		private string _amount;
		public string Amount
		{
			get
			{ 
				return _amount;
			}
			set
			{
				_amount = value;
			}
		}

		/// <summary>
		/// ProcessDate, RecurringDate and ExpireDate are strings as well, and no date check happens
		/// when they are assigned.
		/// </summary>
		private string _processDate;
		public string ProcessDate
		{
			get
			{ 
				return _processDate;
			}
			set
			{
				_processDate = value;
			}
		}
		private string _recurringDate;
		public string RecurringDate
		{
			get
			{ 
				return _recurringDate;
			}
			set
			{
				_recurringDate = value;
			}
		}
		private string _expireDate;
		public string ExpireDate
		{
			get
			{ 
				return _expireDate;
			}
			set
			{
				_expireDate = value;
			}
		}
		private string _cvv2;
		public string CVV2
		{
			get
			{ 
				return _cvv2;
			}
			set
			{
				_cvv2 = value;
			}
		}
		private string _cardHolderAddress;
		public string CardHolderAddress
		{
			get
			{ 
				return _cardHolderAddress;
			}
			set
			{
				_cardHolderAddress = value;
			}
		}
		/// <summary>
		/// BillMgrAccount redeclares CardHolderCity with its own auto-property, so a value written
		/// through a BillMgrAccount-typed reference lands there and not in _cardHolderCity.
		/// </summary>
		private string _cardHolderCity;
		public string CardHolderCity
		{
			get
			{ 
				return _cardHolderCity;
			}
			set
			{
				_cardHolderCity = value;
			}
		}
		private string _cardHolderState;
		public string CardHolderState
		{
			get
			{ 
				return _cardHolderState;
			}
			set
			{
				_cardHolderState = value;
			}
		}
		private string _cardHolderCountry;
		public string CardHolderCountry
		{
			get
			{ 
				return _cardHolderCountry;
			}
			set
			{
				_cardHolderCountry = value;
			}
		}
		/// <summary>
		/// Kept separately from CardHolderCountry; BillMgrAccount's constructor copies both.
		/// </summary>
		private string _cardHolderCountryText;
		public string CardHolderCountryText
		{
			get
			{ 
				return _cardHolderCountryText;
			}
			set
			{
				_cardHolderCountryText = value;
			}
		}
		private string _cardHolderZip;
		public string CardHolderZip
		{
			get
			{ 
				return _cardHolderZip;
			}
			set
			{
				_cardHolderZip = value;
			}
		}
		private string _achDescription;
		public string ACHDescription
		{
			get
			{ 
				return _achDescription;
			}
			set
			{
				_achDescription = value;
			}
		}
		private string _achDescriptionDate;
		public string ACHDescriptionDate
		{
			get
			{ 
				return _achDescriptionDate;
			}
			set
			{
				_achDescriptionDate = value;
			}
		}
		private string _achRoutingNumber;
		public string ACHRoutingNumber
		{
			get
			{ 
				return _achRoutingNumber;
			}
			set
			{
				_achRoutingNumber = value;
			}
		}
		/// <summary>
		/// PaymentTypeText and TransType are also redeclared in BillMgrAccount, and its constructor
		/// copies neither, so on a new BillMgrAccount both read null through either type.
		/// </summary>
		private string _paymentTypeText;
		public string PaymentTypeText
		{
			get
			{ 
				return _paymentTypeText;
			}
			set
			{
				_paymentTypeText = value;
			}
		}
		private string _transType;
		public string TransType
		{
			get
			{ 
				return _transType;
			}
			set
			{
				_transType = value;
			}
		}
        private string _authCustomerPayID;
        public string AuthCustomerPayID
        {
            get
            {
                return _authCustomerPayID;
            }
            set
            {
                _authCustomerPayID = value;
            }
        }
    }
}
