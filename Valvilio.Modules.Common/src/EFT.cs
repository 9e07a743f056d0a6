/*
 * Declares two checkout data contracts: IAccount holds how an order is paid, with card, ACH and
 * BillMeLater fields, and ICustomer holds the buyer's name, contact details and address.
 * ICheckoutContext exposes one of each, ConfirmBilling takes an IAccount and ConfirmShipping takes
 * an ICustomer.
 */
namespace Valvilio.Modules.Common
{
	public interface IAccount
	{
		bool BillMeLater { get; set; }
		string PaymentTypeText { get; set; }
		string PaymentType { get; set; }

		string TransType { get; set; }
		string AccountNumber { get; set; }
		string NameOnAccount { get; set; }
		/// <summary>
		/// Amount, the dates and the expiry are all strings, so any parsing or formatting is left
		/// to implementations and callers.
		/// </summary>
		string Amount { get; set; }
		string ProcessDate { get; set; }
		string ExpireDate { get; set; }
		string CVV2 { get; set; }

		string CardHolderAddress { get; set; }
		string CardHolderCity { get; set; }
		string CardHolderState { get; set; }
		string CardHolderZip { get; set; }
		string CardHolderCountry { get; set; }
		string CardHolderCountryText { get; set; }

		string ACHDescription { get; set; }
		string ACHDescriptionDate { get; set; }
		string ACHRoutingNumber { get; set; }

		string RefID { get; set; }
		string PONumber { get; set; }
		string InvoiceNo { get; set; }
		string RecurringDate { get; set; }

		string AuthCustomerPayID { get; set; }
	}

	public interface ICustomer
	{
		int CustomerID { get; set; }
		/// <summary>
		/// StateText and CountryText are read-only here, unlike State and Country, so callers
		/// cannot assign them through this interface.
		/// </summary>
		string StateText { get; }
		string CountryText { get; }
		string FirstName { get; set; }
		string LastName { get; set; }
		string Address1 { get; set; }
		string Address2 { get; set; }
		string City { get; set; }
		string State { get; set; }
		string Country { get; set; }
		string Zip { get; set; }
		string HomePhone { get; set; }
		string CellPhone { get; set; }
		string WorkPhone { get; set; }
		string Email { get; set; }
		string CompanyName { get; set; }
		string IPAddress { get; set; }

		System.DateTime AnniversaryDate { get; set; }
		string DNNLogin { get; set; }
		string CreditTerms { get; set; }
		string AuthCustomerID { get; set; }
	}
}
