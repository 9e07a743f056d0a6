using System;
using System.Collections.Generic;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway;
using Valvilio.Modules.Gateway.AuthARB;
using Valvilio.Modules.Gateway.AuthCIM;
using Valvilio.Modules.Gateway.Reporting;
using Xunit;

namespace Valvilio.Tests
{
	/// <summary>
	/// 005's code through the stand-ins for the gateway SDKs: by default each answers as for an unknown
	/// merchant or a declined card; the tests set the stand-ins' Approve switches themselves.
	/// </summary>
	[Collection("Gateway stand-ins")]
	public class GatewaySdkTests : IDisposable
	{
		public GatewaySdkTests()
		{
			Approve(false);
		}

		public void Dispose()
		{
			Approve(false);
		}

		[Fact]
		public void CreateSubscriptionMapsTheErrorAnswerAndKeepsTheNewIdWhenApproved()
		{
			Func<Modules.Gateway.Auth.AuthCIMResponse> create = () => CreateSubscription.CreditCard("login", "key", true,
				"Gold plan", "42", "Order 42", "Monthly", DateTime.Today, 12, 0, 9.99m, 0m,
				"4111111111111111", "1230", "123", "7", "ann@example.com",
				"Ann", "Lee", "1 Main St", "Springfield", "IL", "US", "62701");

			var declined = create();
			Assert.False(declined.Success);
			Assert.Equal("E00007", declined.ErrorCode);
			Assert.Equal("User authentication failed due to invalid authentication values.", declined.ErrorMessage);
			Assert.Null(declined.SubscriptionID);

			Approve(true);
			var created = create();
			Assert.True(created.Success);
			Assert.False(string.IsNullOrEmpty(created.SubscriptionID));
			Assert.Null(created.ErrorCode);
		}

		[Fact]
		public void GetCustomerProfileMapsTheErrorAnswerWithNoPayments()
		{
			var response = GetCustomerProfile.Run("login", "key", true, new Customer { CustomerID = 42, Email = "ann@example.com" });

			Assert.False(response.Success);
			Assert.Equal("E00007", response.ErrorCode);
			Assert.Equal("User authentication failed due to invalid authentication values.", response.ErrorMessage);
			Assert.Null(response.CustomerProfileID);
			Assert.Empty(response.CustomerPayments);
		}

		[Fact]
		public void RefundIsDeclinedWhenTheOriginalTransactionCannotBeRead()
		{
			var status = RefundTransaction.Run("login", "key", true, 10m, "60000001", "42", "Refund", "CreditCard");

			Assert.False(status.Success);
			Assert.Equal("DECLINED", status.Status);
			Assert.Equal("Error: could not get details of original transaction", status.Notes);
		}

		[Theory]
		[InlineData("USAEPayGateway")]
		[InlineData("MonerisDirectGateway")]
		[InlineData("InnovativeGateway")]
		public void DirectGatewayFailsOnTheDefaultAnswerAndSucceedsWhenApproved(string gatewayClass)
		{
			var type = typeof(ValvilioDirectGateway).Assembly.GetType("Valvilio.Modules.Gateway." + gatewayClass, true);
			var gateway = (ValvilioDirectGateway)Activator.CreateInstance(type, true);
			gateway.MerchantId = "login";
			gateway.MerchantKey = "key";
			gateway.TestMode = true;
			gateway.ShoppingCart = new Cart { Total = 25.50m, Summary = "Order 42", OrderID = 42 };
			var customer = new Customer { CustomerID = 42, FirstName = "Ann", LastName = "Lee", Email = "ann@example.com" };
			var account = new Account
			{
				PaymentType = "CreditCard", AccountNumber = "4111111111111111", ExpireDate = "1230", CVV2 = "123",
				NameOnAccount = "Ann Lee", CardHolderAddress = "1 Main St", CardHolderZip = "62701"
			};

			var declined = gateway.Process(customer, account);
			Assert.False(declined.Success);

			Approve(true);
			var approved = gateway.Process(customer, account);
			Assert.True(approved.Success);
			Assert.False(string.IsNullOrEmpty(approved.TransID));
		}

		private static void Approve(bool approve)
		{
			AuthorizeNet.StandIn.Approve = approve;
			USAePayAPI.StandIn.Approve = approve;
			Moneris.StandIn.Approve = approve;
			IGS.Utilities.UPGI.StandIn.Approve = approve;
		}

		private sealed class Cart : List<IProduct>, IShoppingCart
		{
			public decimal Total { get; set; }
			public decimal Subtotal { get; set; }
			public decimal TaxTotal { get; set; }
			public decimal ShippingTotal { get; set; }
			public decimal HandlingTotal { get; set; }
			public decimal CouponTotal { get; set; }
			public bool IsEmpty { get { return Count == 0; } }
			public bool IsRecurring { get; set; }
			public string Summary { get; set; }
			public string ShippingMethod { get; set; }
			public double TaxRate { get; set; }
			public decimal QuantityTotal { get; set; }
			public int OrderID { get; set; }
			public string OrderStatus { get; set; }
		}

		private sealed class Customer : ICustomer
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
			public DateTime AnniversaryDate { get; set; }
			public string DNNLogin { get; set; }
			public string CreditTerms { get; set; }
			public string AuthCustomerID { get; set; }
		}

		private sealed class Account : IAccount
		{
			public bool BillMeLater { get; set; }
			public string PaymentTypeText { get; set; }
			public string PaymentType { get; set; }
			public string TransType { get; set; }
			public string AccountNumber { get; set; }
			public string NameOnAccount { get; set; }
			public string Amount { get; set; }
			public string ProcessDate { get; set; }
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
}
