/*
 * Calls 005's Authorize.Net subscription, profile and refund code, plus several direct gateways,
 * against SDK classes whose answers are switched by static StandIn.Approve flags. Approve sets all
 * four flags together. The constructor and Dispose both clear them, so every test starts from the
 * declined or unknown-merchant answers and switches to approval only where it asks for it. The
 * flags are static, so the Collection attribute puts the class in a named xUnit collection; tests
 * in one collection run one at a time.
 */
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
			// A lambda, so the same request can be made again after the flags change. The first
			// call gets the default error answer, and the second gets an approved one.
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
		public void SubscriptionStatusOutsideTestModeIsAskedOfTheLiveServer()
		{
			// With test mode false, the call is expected to leave the SDK's static RunEnvironment
			// on the production environment, whatever the answer is. Assert.Same compares
			// references.
			GetSubscriptionStatus.Run("login", "key", false, "42");

			Assert.Same(AuthorizeNet.Environment.PRODUCTION, AuthorizeNet.Api.Controllers.Bases.ApiOperationBase<AuthorizeNet.Api.Contracts.V1.ANetApiRequest, AuthorizeNet.Api.Contracts.V1.ANetApiResponse>.RunEnvironment);
		}

		[Fact]
		public void GetCustomerProfileMapsTheErrorAnswerWithNoPayments()
		{
			var response = GetCustomerProfile.Run("login", "key", true, new Customer { CustomerID = 42, Email = "ann@example.com" });

			Assert.False(response.Success);
			Assert.Equal("E00007", response.ErrorCode);
			Assert.Equal("User authentication failed due to invalid authentication values.", response.ErrorMessage);
			Assert.Null(response.CustomerProfileID);
			// On an error answer CustomerPayments is an empty collection, not null, so callers can
			// loop over it.
			Assert.Empty(response.CustomerPayments);
		}

		[Fact]
		public void RefundIsDeclinedWhenTheOriginalTransactionCannotBeRead()
		{
			// The refund first reads the original transaction. With the default answer that read
			// fails, and the refund comes back with an upper-case DECLINED status and the fixed
			// note.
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
			// Each class is made by name with a non-public constructor allowed, as in
			// GatewayProxyTests. Each gets the same cart, customer and card and is processed
			// twice: once on the default answer and once after Approve(true).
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

		[Fact]
		public void USAePayOnlyAuthorizesWhenTheStoreAuthorizesOnly()
		{
			// The factory code USAEPAY makes the USAePay gateway. With AuthorizeOnly set, the
			// command recorded as sent is authonly.
			var gateway = ValvilioDirectGateway.Create("USAEPAY");
			gateway.AuthorizeOnly = true;
			gateway.ShoppingCart = new Cart { Total = 25.50m };

			gateway.Process(new Customer { Email = "ann@example.com" }, new Account { AccountNumber = "4111111111111111", ExpireDate = "1230", NameOnAccount = "Ann Lee" });

			Assert.Equal("authonly", USAePayAPI.StandIn.LastCommand);
		}

		[Fact]
		public void PayPalProDeclinesACardBrandItDoesNotTake()
		{
			var gateway = ValvilioDirectGateway.Create("PAYPAL");
			gateway.ShoppingCart = new Cart { Total = 25.50m };

			// GetCreditCardType rejects this number with ArgumentException (see GatewayTests).
			// Here Process returns a Declined status for it instead of throwing.
			var status = gateway.Process(new Customer { Email = "ann@example.com" }, new Account { AccountNumber = "3530111333300000", ExpireDate = "1230", NameOnAccount = "Ann Lee" });

			Assert.False(status.Success);
			Assert.Equal("Declined", status.Status);
		}

		private static void Approve(bool approve)
		{
			// All four flags move together, so every SDK a test touches gives the same kind of
			// answer.
			AuthorizeNet.StandIn.Approve = approve;
			USAePayAPI.StandIn.Approve = approve;
			Moneris.StandIn.Approve = approve;
			IGS.Utilities.UPGI.StandIn.Approve = approve;
		}
	}
}
