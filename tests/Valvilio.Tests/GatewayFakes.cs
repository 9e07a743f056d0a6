/*
 * Plain property bags implementing IShoppingCart, ICustomer and IAccount, so that a gateway can be
 * handed an order with no store behind it. Every member is a settable auto-property except
 * IsEmpty, which Cart derives from its own list of IProduct items.
 */
using System;
using System.Collections.Generic;
using Valvilio.Modules.Common;

namespace Valvilio.Tests
{
	// The cart, customer and account that the gateway tests pay with.
	internal sealed class Cart : List<IProduct>, IShoppingCart
	{
		/// <summary>
		/// The totals are set directly and are not computed from the items, so a test can give a
		/// Total that differs from Subtotal plus tax, shipping and handling less coupons.
		/// </summary>
		public decimal Total { get; set; }
		public decimal Subtotal { get; set; }
		public decimal TaxTotal { get; set; }
		public decimal ShippingTotal { get; set; }
		public decimal HandlingTotal { get; set; }
		public decimal CouponTotal { get; set; }
		/// <summary>
		/// Follows the list alone: with no products added it is true even when Total or
		/// QuantityTotal has been set.
		/// </summary>
		public bool IsEmpty { get { return Count == 0; } }
		public bool IsRecurring { get; set; }
		public string Summary { get; set; }
		public string ShippingMethod { get; set; }
		/// <summary>
		/// A double, unlike the decimal amounts, because the property must match the interface
		/// member's type.
		/// </summary>
		public double TaxRate { get; set; }
		public decimal QuantityTotal { get; set; }
		public int OrderID { get; set; }
		public string OrderStatus { get; set; }
	}

	internal sealed class Customer : ICustomer
	{
		public int CustomerID { get; set; }
		public string StateText { get; set; }
		public string CountryText { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Address1 { get; set; }
		public string Address2 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Country { get; set; }
		public string Zip { get; set; }
		public string HomePhone { get; set; }
		public string CellPhone { get; set; }
		public string WorkPhone { get; set; }
		public string Email { get; set; }
		public string CompanyName { get; set; }
		public string IPAddress { get; set; }
		/// <summary>
		/// If a test leaves it unset, it holds DateTime.MinValue.
		/// </summary>
		public DateTime AnniversaryDate { get; set; }
		public string DNNLogin { get; set; }
		public string CreditTerms { get; set; }
		public string AuthCustomerID { get; set; }
	}

	internal sealed class Account : IAccount
	{
		public bool BillMeLater { get; set; }
		public string PaymentTypeText { get; set; }
		public string PaymentType { get; set; }
		public string TransType { get; set; }
		public string AccountNumber { get; set; }
		public string NameOnAccount { get; set; }
		/// <summary>
		/// Amount is text, not decimal, so a test must write it in whatever format the gateway
		/// under test parses.
		/// </summary>
		public string Amount { get; set; }
		public string ProcessDate { get; set; }
		/// <summary>
		/// ExpireDate is also plain text, with no format enforced here.
		/// </summary>
		public string ExpireDate { get; set; }
		public string CVV2 { get; set; }
		public string CardHolderAddress { get; set; }
		public string CardHolderCity { get; set; }
		public string CardHolderState { get; set; }
		public string CardHolderZip { get; set; }
		public string CardHolderCountry { get; set; }
		public string CardHolderCountryText { get; set; }
		public string ACHDescription { get; set; }
		public string ACHDescriptionDate { get; set; }
		public string ACHRoutingNumber { get; set; }
		public string RefID { get; set; }
		public string PONumber { get; set; }
		public string InvoiceNo { get; set; }
		public string RecurringDate { get; set; }
		public string AuthCustomerPayID { get; set; }
	}
}
