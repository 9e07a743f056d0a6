/*
 * Holds one payment account's details as a serializable set of string properties, each a plain
 * read/write over its own private field. The card fields (expire date, CVV2, cardholder address)
 * and the ACH fields (description, routing number) sit side by side, and nothing here ties either
 * group to PaymentType.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	/// <summary>
	/// [Serializable] lets binary serialization copy every private field, so all of them, account
	/// number and CVV2 included, travel with a serialized instance.
	/// </summary>
	[Serializable()]
	public class RegBillingAccountInfo
	{
		#region Private Declarations
		private string _paymentType;
		private string _refID;
		private string _accountNumber;
		private string _nameOnAccount;
		/// <summary>
		/// Amount and the dates are strings, so a value such as "19.99" or a date is kept exactly
		/// as set, and any parsing or formatting rests with the code that reads it.
		/// </summary>
		private string _amount;
		private string _processDate;
		private string _recurringDate;
		private string _expireDate;
		private string _cvv2;
		private string _cardHolderAddress;
		private string _cardHolderCity;
		private string _cardHolderState;
		private string _cardHolderCountry;
		private string _cardHolderCountryText;
		private string _cardHolderZip;
		private string _achDescription;
		private string _achDescriptionDate;
		private string _achRoutingNumber;
		private string _authCustomerPayID;

		#endregion

		#region Construtors
		public RegBillingAccountInfo()
		{
		}
		#endregion

		#region Public Properties
		public string PaymentType
		{
			get{ return _paymentType;}
			set{ _paymentType = value;}
		}
		public string RefID
		{
			get{ return _refID;}
			set{ _refID = value;}
		}
		public string AccountNumber
		{
			get{ return _accountNumber;}
			set{ _accountNumber = value;}
		}
		public string NameOnAccount
		{
			get{ return _nameOnAccount;}
			set{ _nameOnAccount = value;}
		}
		public string Amount
		{
			get{ return _amount;}
			set{ _amount = value;}
		}
		public string ProcessDate
		{
			get{ return _processDate;}
			set{ _processDate = value;}
		}
		public string RecurringDate
		{
			get{ return _recurringDate;}
			set{ _recurringDate = value;}
		}
		public string ExpireDate
		{
			get{ return _expireDate;}
			set{ _expireDate = value;}
		}
		public string CVV2
		{
			get{ return _cvv2;}
			set{ _cvv2 = value;}
		}
		public string CardHolderAddress
		{
			get{ return _cardHolderAddress;}
			set{ _cardHolderAddress = value;}
		}
		public string CardHolderCity
		{
			get{ return _cardHolderCity;}
			set{ _cardHolderCity = value;}
		}
		public string CardHolderState
		{
			get{ return _cardHolderState;}
			set{ _cardHolderState = value;}
		}
		public string CardHolderCountry
		{
			get{ return _cardHolderCountry;}
			set{ _cardHolderCountry = value;}
		}
		/// <summary>
		/// Held apart from CardHolderCountry; setting one does not update the other.
		/// </summary>
		public string CardHolderCountryText
		{
			get{ return _cardHolderCountryText;}
			set{ _cardHolderCountryText = value;}
		}
		public string CardHolderZip
		{
			get{ return _cardHolderZip;}
			set{ _cardHolderZip = value;}
		}
		public string ACHDescription
		{
			get{ return _achDescription;}
			set{ _achDescription = value;}
		}
		public string ACHDescriptionDate
		{
			get{ return _achDescriptionDate;}
			set{ _achDescriptionDate = value;}
		}
		public string ACHRoutingNumber
		{
			get{ return _achRoutingNumber;}
			set{ _achRoutingNumber = value;}
		}
		/// <summary>
		/// Defaults to null like every field here, since the constructor sets nothing.
		/// </summary>
		public string AuthCustomerPayID
		{
			get{ return _authCustomerPayID;}
			set{ _authCustomerPayID = value;}
		}
		#endregion
	}
}
