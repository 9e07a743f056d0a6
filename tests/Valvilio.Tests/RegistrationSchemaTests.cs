/*
 * Exercises the Registration module's controllers against the test database. The three tests cover
 * a purchase with ship-to, wallet, payments and a subscription, customer sorting, and the billing
 * manager's customer lookup. Each test picks a random portal id in its own thousand range, so its
 * rows can be found and deleted by PortalID. It builds a SchemaRun in a new app domain configured
 * like the site by ModuleDomain, and unloads that domain before deleting. SchemaRun returns plain
 * strings across the domain boundary, so the assertions run in the test's own domain.
 */
using System;
using System.Data;
using System.Linq;
using Valvilio.DNN.Modules.Registration;
using Xunit;

namespace Valvilio.Tests
{
	/// <summary>Registration's controllers on its schema (007's install scripts) in the database the test command starts.</summary>
	public class RegistrationSchemaTests
	{
		/// <summary>
		/// Written on every category, product and customer, and passed to the filtered listings so
		/// that they find those rows.
		/// </summary>
		private const int TabModuleId = 4711;

		[Fact]
		public void CustomerWithShipToAndWalletBuysAProductAndIsListedBackByFilterAndPage()
		{
			// The 7000, 8000 and 9000 ranges keep the three tests' portals apart, and the random
			// offset lets repeated runs pick fresh portals.
			var portalId = 7000 + new Random().Next(1000);
			var run = ModuleDomain.Create<SchemaRun>(out var domain);
			try
			{
				var listed = run.Buy(portalId, "schema-" + portalId);

				Assert.Equal(new[] { "Gold plan in Memberships", "1 Main St ship-to", "Visa wallet, 1 listed" }, listed.Take(3));
				// Three customers at two per page: page 1 holds two of the three, with one more;
				// page 2 holds the last by LastName, Cy Zed, with none after it.
				Assert.Equal(new[] { "page 1: 2 of 3, 1 more", "page 2: Cy, 0 more" }, listed.Skip(3).Take(2));
				// Status filter -1 counts both payments and 0 counts only the declined one, while
				// the approved listing shows just the admin entry.
				Assert.Equal(new[] { "approved: 1 of 2, Gold plan 25.0000", "declined: 1", "transaction: 2 payments, 1 succeeded" }, listed.Skip(5).Take(3));
				Assert.Equal(new[] { "subscription: Gold plan, 1 of 1", "by payment: same" }, listed.Skip(8));
			}
			finally
			{
				AppDomain.Unload(domain);
				// Deletes dependent rows first, subscriptions and payment history, and the
				// category last.
				foreach (var table in new[] { "RegSubscription", "RegPaymentHistory", "RegShipTo", "RegWallet", "RegCustomer", "RegProducts", "RegCategory" })
				{
					ModuleDomain.Execute("DELETE FROM Valvilio_" + table + " WHERE PortalID = @0", portalId);
				}
			}
		}

		[Fact]
		public void ASortFieldThatIsNoColumnListsByTheDefaultOrder()
		{
			var portalId = 8000 + new Random().Next(1000);
			var run = ModuleDomain.Create<SchemaRun>(out var domain);
			try
			{
				// A sort field that is no column, even one carrying extra SQL text, must give the
				// same order as no usable field. A real column sorted DESC reverses that order.
				Assert.Equal("Ann, Zoe", run.CustomersSortedBy(portalId, "Nothing"));
				Assert.Equal("Ann, Zoe", run.CustomersSortedBy(portalId, "FirstName; DROP TABLE Valvilio_RegCustomer"));
				Assert.Equal("Zoe, Ann", run.CustomersSortedBy(portalId, "FirstName"));
			}
			finally
			{
				AppDomain.Unload(domain);
				ModuleDomain.Execute("DELETE FROM Valvilio_RegCustomer WHERE PortalID = @0", portalId);
			}
		}

		[Fact]
		public void BillingManagerReadsACustomerFromTheTableItsIntegrationTypeNames()
		{
			var portalId = 9000 + new Random().Next(1000);
			// This customer is inserted straight into the billing manager's own table.
			// ExecuteScalar returns LAST_INSERT_ID as its new id.
			var ownId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrCustomer (FirstName, LastName, PortalID) VALUES ('Own', 'Customer', @0); SELECT LAST_INSERT_ID();", portalId);
			var run = ModuleDomain.Create<SchemaRun>(out var domain);
			try
			{
				Assert.Equal("Reg Customer, Own Customer", run.ReadThroughBillingManager(portalId, ownId));
			}
			finally
			{
				AppDomain.Unload(domain);
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrCustomer WHERE PortalID = @0", portalId);
				ModuleDomain.Execute("DELETE FROM Valvilio_RegCustomer WHERE PortalID = @0", portalId);
			}
		}

		/// <summary>Runs in an app domain set up as the site (see ModuleDomain), through the module's own controllers.</summary>
		public class SchemaRun : MarshalByRefObject
		{
			/// <summary>
			/// Shared by every call made on this SchemaRun inside its domain.
			/// </summary>
			private readonly RegistrationController rc = new RegistrationController();

			public string[] Buy(int portalId, string login)
			{
				var categoryId = new CategoryController().AddCategory(new RegCategoryInfo { CategoryName = "Memberships", TabModuleId = TabModuleId, PortalID = portalId });
				var products = new ProductsController();
				var productId = products.AddRegProducts(new RegProductsInfo
				{
					CategoryID = categoryId, ProductName = "Gold plan", Price = 25m, Recurring = true, SubscriptionInterval = "Monthly",
					TabModuleId = TabModuleId, PortalID = portalId
				});
				// Read back through the category listing, so the row carries the category's name
				// as well as the product's.
				var product = products.ListProductsByCategoryID(categoryId).Tables[0].Rows[0];

				var customerId = AddCustomer("Ann", "Lee", login, portalId);
				AddCustomer("Bo", "Ray", login + "-b", portalId);
				AddCustomer("Cy", "Zed", login + "-c", portalId);
				rc.AddShipTo(new RegShipToInfo { CustomerID = customerId, FirstName = "Ann", Address1 = "1 Main St", City = "Austin", State = "TX", Country = "US", DNNLogin = login, PortalID = portalId });
				var walletId = rc.AddWallet(new RegWalletInfo { CustomerID = customerId, BillingName = "Ann Lee", WalletName = "Visa", PayType = "CreditCard", AcctNo = "enc", DNNLogin = login, PortalID = portalId });
				// Page size 2, by LastName ascending, over all customers created since a far-past
				// date up to now.
				var page1 = rc.ListCustomerByFilter(1, 2, "LastName", "ASC", "ALL", "", new DateTime(1900, 1, 1), DateTime.Now, TabModuleId, portalId).Tables[0];
				var page2 = rc.ListCustomerByFilter(2, 2, "LastName", "ASC", "ALL", "", new DateTime(1900, 1, 1), DateTime.Now, TabModuleId, portalId).Tables[0];

				var payHistId = rc.AddPayHistAdmin(new PaymentHistoryInfo
				{
					CustomerID = customerId, ProductID = productId, ProductName = "Gold plan", PayType = "CreditCard", TransType = "Sale", PayDate = DateTime.Now,
					Amount = 25m, Quantity = 1, TransID = "SUB-" + portalId, Status = "Approved", Success = true, PortalID = portalId
				});
				// Same transaction id as the admin entry but with status Declined. The transaction
				// therefore has two payments, one of them successful.
				rc.AddPaymentHistory(customerId, "Gold plan", "CreditCard", 25m, 1, "4111222233334444", "1228", "SUB-" + portalId, "1 Main St", "78701", "", "Declined", "", "", "");
				var approved = rc.ListPayHistByFilter(1, 10, "OrderID", "DESC", "", customerId, 1, new DateTime(1900, 1, 1), DateTime.Now, TabModuleId, portalId).Tables[0];
				var declined = rc.GetPayHistCountByFilter("", customerId, "0", new DateTime(1900, 1, 1), DateTime.Now, TabModuleId, portalId);
				// Each row's Success is read as a bool; counting the true values gives the
				// "succeeded" figure.
				var byTransaction = rc.ListPayHistByTransID("SUB-" + portalId).Tables[0].AsEnumerable().Select(row => row.Field<bool>("Success")).ToList();

				var subscriptionId = rc.AddSubscription(new SubscriptionInfo
				{
					CustomerID = customerId, PayHistID = payHistId, ProductName = "Gold plan", CreateDate = DateTime.Now, SubStartDate = DateTime.Today,
					TransID = "SUB-" + portalId, DNNLogin = login, FirstName = "Ann", LastName = "Lee", PortalID = portalId
				});
				// Lists the subscription history for this customer, whose row count and
				// TotalRecords should both be 1.
				var history = rc.ListSubscriptionHistoryByFilter(1, 10, "CustomerID", "ASC", "ALL", "", customerId, 0, portalId).Tables[0];

				return new[]
				{
					product["ProductName"] + " in " + product["CategoryName"],
					rc.ListShipTo(login, portalId).Tables[0].Rows[0]["Address1"] + " ship-to",
					rc.GetWallet(walletId).WalletName + " wallet, " + rc.ListWallet(login, portalId).Tables[0].Rows.Count + " listed",
					"page 1: " + page1.Rows.Count + " of " + page1.Rows[0]["TotalRecords"] + ", " + page1.Rows[0]["MoreRecords"] + " more",
					"page 2: " + page2.Rows[0]["FirstName"] + ", " + page2.Rows[0]["MoreRecords"] + " more",
					"approved: " + approved.Rows.Count + " of " + rc.GetPayHistCountByFilter("", customerId, "-1", new DateTime(1900, 1, 1), DateTime.Now, TabModuleId, portalId) +
						", " + approved.Rows[0]["ProductName"] + " " + approved.Rows[0]["Amount"],
					"declined: " + declined,
					"transaction: " + byTransaction.Count + " payments, " + byTransaction.Count(success => success) + " succeeded",
					"subscription: " + history.Rows[0]["ProductName"] + ", " + history.Rows.Count + " of " + history.Rows[0]["TotalRecords"],
					"by payment: " + (rc.GetSubscriptionByPayHistID(payHistId).SubscriptionID == subscriptionId ? "same" : "other")
				};
			}

			public string CustomersSortedBy(int portalId, string sortField)
			{
				// Seeds the two customers only on the first call for a portal, so the test's three
				// calls sort the same two rows.
				if (rc.GetCustomerCountByFilter("ALL", "", TabModuleId, portalId) == 0)
				{
					AddCustomer("Zoe", "Lee", "sort-z-" + portalId, portalId);
					AddCustomer("Ann", "Ray", "sort-a-" + portalId, portalId);
				}
				var rows = rc.ListCustomerByFilter(1, 10, sortField, "DESC", "ALL", "", new DateTime(1900, 1, 1), DateTime.Now, TabModuleId, portalId).Tables[0];
				return string.Join(", ", rows.AsEnumerable().Select(row => row["FirstName"]));
			}

			public string ReadThroughBillingManager(int portalId, int ownId)
			{
				// Created through the registration controller, so this id lives in the
				// registration table while ownId lives in the billing manager's table.
				var registrationId = AddCustomer("Reg", "Customer", "billing-" + portalId, portalId);
				var billing = new Valvilio.DNN.Modules.BillingMgr.BillMgrRegistrationController();
				// The integration type decides the table: ValvilioRegPro reads registration
				// customers, and Standalone reads the billing manager's own.
				var registrationCustomer = billing.BillMgrGetCustomerByID(registrationId, "ValvilioRegPro");
				var ownCustomer = billing.BillMgrGetCustomerByID(ownId, "Standalone");
				return registrationCustomer.FirstName + " " + registrationCustomer.LastName + ", " + ownCustomer.FirstName + " " + ownCustomer.LastName;
			}

			private int AddCustomer(string firstName, string lastName, string login, int portalId)
			{
				// Email is built from the login, so every customer added here gets a distinct
				// address.
				return rc.AddCustomer1(new RegCustomerInfo
				{
					FirstName = firstName, LastName = lastName, Email = login + "@example.org", Country = "US", State = "TX", DNNLogin = login,
					TabModuleId = TabModuleId, PortalID = portalId
				});
			}
		}
	}
}
