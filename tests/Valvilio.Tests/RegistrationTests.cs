/*
 * Tests the Registration module's recurring-date helpers, card checks, role discounts and stored
 * account numbers. Discount and payment tests build a RegistrationRun inside a separate app domain
 * from ModuleDomain, swap the module's data provider for TestData, and call the controllers
 * through that proxy. TestData answers discount lookups with fixed rows and records the account
 * number each payment write receives, so the test can inspect what would be stored. Each domain is
 * unloaded in a finally block, even when an assertion fails.
 */
using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using Valvilio.DNN.Modules.Registration;
using Valvilio.Modules.Common;
using Xunit;

namespace Valvilio.Tests
{
	public class RegistrationTests
	{
		[Fact]
		public void RecurringChargesFollowTheSubscriptionInterval()
		{
			// January 31 is used so that a monthly step has to clamp to the shorter February.
			var start = new DateTime(2026, 1, 31);

			Assert.Equal(new DateTime(2026, 2, 28), start.GetNextRecurDate("Monthly"));
			Assert.Equal(new DateTime(2026, 2, 14), start.GetNextRecurDate("2Weeks"));
			// The test expects an unrecognised interval name to step like "Monthly".
			Assert.Equal(new DateTime(2026, 2, 28), start.GetNextRecurDate("Hourly"));
			// The test expects three weekly occurrences from June 1 to end two weeks later, on
			// June 15.
			Assert.Equal(new DateTime(2026, 6, 15), new RegProductsInfo { SubscriptionInterval = "Weekly", RecurringOccurances = 3 }.GetLastRecurDate(new DateTime(2026, 6, 1)));
			// The test expects 9999 yearly occurrences to be capped at twenty years from the
			// start.
			Assert.Equal(start.AddYears(20), new RegProductsInfo { SubscriptionInterval = "Yearly", RecurringOccurances = 9999 }.GetLastRecurDate(start));
			Assert.Equal(start.AddYears(1), new RegProductsInfo { SubscriptionInterval = "Yearly", RecurringOccurances = 1 }.GetLastRecurDate(start));
		}

		[Fact]
		public void PredefinedRecurStartDateTakesItsYearOrTheNextComingOne()
		{
			// RecurringStartDate is read as month-day, so "03-04" with year 2027 gives March 4,
			// 2027.
			Assert.Equal(new DateTime(2027, 3, 4), new RegProductsInfo { RecurStartDateSetup = "PreDefined", RecurringStartDate = "03-04", RecurStartYear = "2027" }.GetRecurStartDate());
			// The test expects year "0" to give that month and day in the coming year.
			Assert.Equal(new DateTime(DateTime.Now.Year + 1, 1, 1), new RegProductsInfo { RecurStartDateSetup = "PreDefined", RecurringStartDate = "01-01", RecurStartYear = "0" }.GetRecurStartDate());
		}

		[Fact]
		public void CardNumberMustBeOfAnAcceptedTypeWithAValidCheckDigit()
		{
			var visaAndMasterCard = new[] { CreditCardType.Visa, CreditCardType.MasterCard };

			// Spaces and dashes between digit groups are accepted.
			Assert.True(CreditCardHelper.IsValidCreditCard("4111 1111 1111 1111", visaAndMasterCard));
			Assert.True(CreditCardHelper.IsValidCreditCard("2221-0000-0000-0009", visaAndMasterCard));
			// This differs from the valid number only in its last digit, so the check digit fails.
			Assert.False(CreditCardHelper.IsValidCreditCard("4111111111111112", visaAndMasterCard));
			Assert.False(CreditCardHelper.IsValidCreditCard("378282246310005", visaAndMasterCard));
			Assert.True(CreditCardHelper.IsValidCreditCard("378282246310005", new[] { CreditCardType.Amex }));
			// With no accepted types, even a valid number is rejected.
			Assert.False(CreditCardHelper.IsValidCreditCard("4111111111111111", new CreditCardType[0]));
			Assert.Matches(CreditCardHelper.GetCreditCardTypesRegex(visaAndMasterCard), "5555555555554444");
			Assert.DoesNotMatch(CreditCardHelper.GetCreditCardTypesRegex(visaAndMasterCard), "6011111111111117");
		}

		[Fact]
		public void RoleDiscountsApplyForTheRolesTheUserHoldsAndNeverGoBelowZero()
		{
			// RegistrationRun derives from MarshalByRefObject, so run is a proxy and every call
			// executes in the new domain.
			var run = ModuleDomain.Create<RegistrationRun>(out var domain);
			try
			{
				run.UseTestData();

				// For product 1 the Administrators row is left out. Without accumulation both All
				// Users rows apply to the original price: 100 - 5 - 10% of 100 = 85.00.
				Assert.Equal(85.00m, run.DiscountedPrice(1, 100m, false));
				// With accumulation the percentage applies to the already reduced price: (100 - 5)
				// × 0.9 = 85.50.
				Assert.Equal(85.50m, run.DiscountedPrice(1, 100m, true));
				// Product 2's $150 discount on a $100 price stops at 0 instead of going negative.
				Assert.Equal(0m, run.DiscountedPrice(2, 100m, false));
				Assert.Equal("<div>-$5.00&nbsp;Member</div><div>-10&#37;&nbsp;Loyalty</div> 85.00", run.DiscountLabels(1, 100m));
				// Product 3 is expected to yield 20, the Member row, rather than Loyalty's 30 or
				// Staff's 50.
				Assert.Equal(20m, run.DiscountPercent(3));
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		[Fact]
		public void AccountNumberWrittenWithAPaymentIsReadBackByTheScreensThatShowIt()
		{
			var run = ModuleDomain.Create<RegistrationRun>(out var domain);
			try
			{
				run.UseTestData();
				var stored = run.AddPayment("4111222233334444");

				// The provider must receive the number in encoded form, not as typed.
				Assert.DoesNotContain("4111222233334444", stored);
				Assert.Equal("4111222233334444", run.ShownByManageTransactions(stored));
				// The billing module's decryption reads the same stored form, so both modules must
				// keep the same encoding.
				Assert.Equal("4111222233334444", new Valvilio.DNN.Modules.BillingMgr.GatewayHelper().DecryptMyData(stored));
				// The mask keeps the first digit and the last four, with four asterisks between
				// them.
				Assert.Equal("4****4444", run.MaskStoredOnUpdate("4111222233334444", out var updated));
				Assert.Equal("4111222233334444", run.ShownByManageTransactions(updated));
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		/// <summary>Runs Registration's controller code in an app domain set up as the site (see ModuleDomain), on the provider below.</summary>
		public class RegistrationRun : MarshalByRefObject
		{
			/// <summary>
			/// An en-US format makes the labels read "$5.00" whatever the machine's culture is.
			/// </summary>
			private static readonly NumberFormatInfo Dollars = new CultureInfo("en-US").NumberFormat;

			/// <summary>Makes the module's data provider the one below, in place of the one the configuration names.</summary>
			public void UseTestData()
			{
				// Instance() is called before the private static objProvider field is overwritten
				// by reflection, so the module's own provider loading has already run when the
				// test provider replaces it.
				DataProvider.Instance();
				typeof(DataProvider).GetField("objProvider", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new TestData());
			}

			public decimal DiscountedPrice(int productId, decimal price, bool accumulate)
			{
				return new RegQtyDiscount().GetProductDiscountPercentByRole(productId, price, accumulate, Dollars);
			}

			public string DiscountLabels(int productId, decimal price)
			{
				var html = new RegQtyDiscount().GetProductDiscountLabelsByRole(productId, ref price, false, Dollars);
				// The discounted price comes back through ref and is appended in invariant form,
				// for example " 85.00".
				return html + " " + price.ToString("0.00", CultureInfo.InvariantCulture);
			}

			public decimal DiscountPercent(int productId)
			{
				return new RegQtyDiscount().GetDiscountPercent(productId);
			}

			public string AddPayment(string accountNumber)
			{
				// The arguments other than the account number are fixed; only the number TestData
				// receives matters here.
				new RegistrationController().AddPaymentHistory(7, "Gold", "CreditCard", 10m, 1, accountNumber, "1228", "T-1", "1 Main St", "12345", "", "Approved", "A-1", "INV-1", "");
				return TestData.LastAccountNumber;
			}

			public string MaskStoredOnUpdate(string accountNumber, out string stored)
			{
				var payment = new PaymentHistoryInfo { PayHistID = 3, AcctNo = accountNumber };
				new RegistrationController().UpdatePaymentHistory(payment, true);
				stored = TestData.LastAccountNumber;
				return payment.MaskAcctNo;
			}

			public string ShownByManageTransactions(string stored)
			{
				return new ManageTransactions().Account(stored);
			}
		}

		/// <summary>The module's provider with the rows of the test in place of the database's.</summary>
		public class TestData : SqlDataProvider
		{
			/// <summary>
			/// This static belongs to the app domain. It is written and read inside the same domain
			/// as RegistrationRun, so the value crosses back only as a returned string.
			/// </summary>
			public static string LastAccountNumber;

			public override DataSet ListProductDiscount(int ProductID)
			{
				var table = new DataTable();
				table.Columns.Add("RoleName");
				table.Columns.Add("DiscountAmount", typeof(decimal));
				table.Columns.Add("DiscountPercent", typeof(decimal));
				table.Columns.Add("DiscountName");
				// Product 1 mixes an amount row with a percent row. Product 2's amount is larger
				// than the test price. Every other product id gets three percent rows.
				switch (ProductID)
				{
					case 1:
						table.Rows.Add("Administrators", 0m, 50m, "Staff");
						table.Rows.Add("All Users", 5m, 0m, "Member");
						table.Rows.Add("All Users", 0m, 10m, "Loyalty");
						break;
					case 2:
						table.Rows.Add("All Users", 150m, 0m, "Voucher");
						break;
					default:
						table.Rows.Add("Administrators", 0m, 50m, "Staff");
						table.Rows.Add("All Users", 0m, 20m, "Member");
						table.Rows.Add("All Users", 0m, 30m, "Loyalty");
						break;
				}
				var data = new DataSet();
				data.Tables.Add(table);
				return data;
			}

			public override int AddPaymentHistory(int customerID, string productName, string payType, decimal amount, int quantity, string accountNumber, string expRoute, string transID,
				string billingAddress, string billingZip, string notes, string status, string authCode, string invoiceNo, string coupon)
			{
				LastAccountNumber = accountNumber;
				return 1;
			}

			public override void UpdatePaymentHistory(int payhistID, int customerID, int productID, string productName, string payType, decimal amount, int quantity, string accountNumber,
				string expRoute, string transID, bool success, string billingAddress, string billingZip, string billingName, string billingCity, string billingCountry, string billingState,
				string notes, string status, string authCode, string invoiceNo, string coupon, string maskAcctNo)
			{
				LastAccountNumber = accountNumber;
			}
		}
	}
}
