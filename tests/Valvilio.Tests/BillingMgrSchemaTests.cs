/*
 * Exercises the billing schema's invoice, payment and aging queries through the module's
 * controllers, plus the scheduled reminder task on the running site. The two controller tests make
 * every call through a MerchantCalls object created by ModuleDomain.Create in a separate app
 * domain, and unload that domain in finally. Each test takes a random portal id, so its rows are
 * kept apart from other data, and Clean removes them by that id afterwards. The reminder test
 * writes its rows with SQL, runs the schedule through RunSchedule.ashx first as a plain user and
 * then as admin, and reads the mail files the site drops.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Valvilio.DNN.Modules.BillingMgr;
using Xunit;

namespace Valvilio.Tests
{
	/// <summary>001's schema through its provider and controllers, as the Merchant Console uses them; its reminder task on the site.</summary>
	public class BillingMgrSchemaTests
	{
		/// <summary>
		/// The range is wide enough that the date filter in ListInvoices lets every invoice
		/// through, whatever its InvoiceDate.
		/// </summary>
		private static readonly DateTime From = new DateTime(1900, 1, 1), To = new DateTime(2299, 1, 1);

		/// <summary>
		/// Deletes detail rows first, through a join on their invoice, because the detail table is
		/// reached by InvoiceID rather than PortalId; once the invoices are gone, their details
		/// could no longer be found this way.
		/// </summary>
		private static void Clean(int portalId)
		{
			ModuleDomain.Execute("DELETE d FROM Valvilio_BillMgrInvoiceDetail d JOIN Valvilio_BillMgrInvoice i ON i.InvoiceID = d.InvoiceID WHERE i.PortalId = @0", portalId);
			foreach (var table in new[] { "Valvilio_BillMgrInvoice", "Valvilio_BillMgrPaymentHistory", "Valvilio_BillMgrCustomer", "Valvilio_BillMgrProduct", "Valvilio_BillMgrMerchant" })
			{
				ModuleDomain.Execute("DELETE FROM " + table + " WHERE PortalId = @0", portalId);
			}
		}

		[Fact]
		public void InvoiceWithLinesAndPaymentShowsInListAccountStatusAndAging()
		{
			// The portal id falls in 1000..9998, so concurrent or earlier runs that left rows
			// under another portal do not change these counts.
			var portalId = 1000 + new Random().Next(8999);
			var login = "ann" + portalId;
			var run = ModuleDomain.Create<MerchantCalls>(out var domain);
			try
			{
				run.AddOverdueInvoice(portalId, login, "T" + portalId);

				// Single() also checks that the portal holds just this one invoice.
				var row = run.ListInvoices(portalId, 1, 10, "InvoiceID", "").Rows.Cast<DataRow>().Single();
				Assert.Equal("T" + portalId, row["InvoiceNo"]);
				Assert.Equal("Lee", row["LastName"]);
				// GrandTotal is the stored 108 (100 subtotal plus 8 tax); BalanceDue is 108 minus
				// the 50 payment recorded against this invoice number, giving 58.
				Assert.Equal(108m, Convert.ToDecimal(row["GrandTotal"]));
				Assert.Equal(58m, Convert.ToDecimal(row["BalanceDue"]));
				// Each line total is price times quantity: Consulting 40 × 2 = 80 and Hosting 20 ×
				// 1 = 20, shown with four decimals as the column returns them.
				Assert.Equal(new[] { "Consulting|80.0000", "Hosting|20.0000" }, run.Lines(Convert.ToInt32(row["InvoiceID"])));
				// A search term that matches neither the customer nor the invoice must give an
				// empty table, not an unfiltered one.
				Assert.Empty(run.ListInvoices(portalId, 1, 10, "InvoiceID", "nobody").Rows);

				// The string is balance|due now|due days: the full 58 is already due, and the due
				// date lies 10 days back.
				Assert.Equal("58.0000|58.0000|10", run.AccountStatus(login, portalId));

				var aging = run.Aging(portalId).Rows.Cast<DataRow>().Single();
				Assert.Equal(login, aging["DNNLogin"]);
				// The 58 overdue by 10 days appears in the OneMonth column and as Overdue, with
				// nothing counted as the current bill.
				Assert.Equal(58m, Convert.ToDecimal(aging["OneMonth"]));
				Assert.Equal(58m, Convert.ToDecimal(aging["Overdue"]));
				Assert.Equal(0m, Convert.ToDecimal(aging["CurrentBill"]));
				Assert.Equal(1, Convert.ToInt32(aging["TotalRecords"]));
			}
			finally
			{
				AppDomain.Unload(domain);
				Clean(portalId);
			}
		}

		[Fact]
		public void PagingColumnsCountTheRowsBeyondThePageAndAnUnknownSortColumnSortsByTheDefault()
		{
			var portalId = 1000 + new Random().Next(8999);
			var run = ModuleDomain.Create<MerchantCalls>(out var domain);
			try
			{
				// Three invoices for one customer, so a page size of 2 leaves one row for the
				// second page.
				foreach (var no in new[] { "A1", "A2", "A3" }) run.AddOverdueInvoice(portalId, "pager" + portalId, no + portalId);

				var first = run.ListInvoices(portalId, 1, 2, "InvoiceNo", "");
				Assert.Equal(new[] { "A1", "A2" }, first.Rows.Cast<DataRow>().Select(r => r["InvoiceNo"].ToString().Substring(0, 2)));
				// MoreRecords counts the rows beyond this page (3 - 2 = 1), and TotalRecords
				// counts all matching rows.
				Assert.All(first.Rows.Cast<DataRow>(), r => Assert.Equal("1|3", r["MoreRecords"] + "|" + r["TotalRecords"]));
				// A sort field that names no column must still return rows, sorted as by default,
				// with A3 alone on page 2 and no rows beyond it.
				var last = run.ListInvoices(portalId, 2, 2, "Invoice No; DROP", "");
				Assert.Equal("A3|0|3", string.Join(";", last.Rows.Cast<DataRow>().Select(r => r["InvoiceNo"].ToString().Substring(0, 2) + "|" + r["MoreRecords"] + "|" + r["TotalRecords"])));
			}
			finally
			{
				AppDomain.Unload(domain);
				Clean(portalId);
			}
		}

		[Fact]
		public void ReminderTaskRunFromTheHostMailsTheInvoicesItsRuleSelects()
		{
			var root = SiteClient.Root;
			var portalId = 1000 + new Random().Next(8999);
			var due = "due" + portalId + "@example.com";
			var later = "later" + portalId + "@example.com";
			var merchantId = 0;
			try
			{
				// The merchant's template path points at the site's module folder and ends with a
				// separator, so the task can join a file name straight onto it.
				merchantId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrMerchant (MerchantName, Email, TemplatePath, PortalId) VALUES ('Shop', 'shop@example.com', @0, 0); SELECT LAST_INSERT_ID();",
					Path.Combine(root, ".site", "DesktopModules", "BelvoRa") + Path.DirectorySeparatorChar);
				// One invoice is dated 15 days ahead and one 16 days ahead; the task's rule must
				// mail the first and skip the second.
				foreach (var (email, days) in new[] { (due, 15), (later, 16) })
				{
					var customerId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrCustomer (FirstName, LastName, Email, PortalID) VALUES ('Ann', 'Lee', @0, @1); SELECT LAST_INSERT_ID();", email, portalId);
					ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrInvoice (CustomerID, InvoiceNo, InvoiceDate, GrandTotal, PayStatus, PortalId) VALUES (@0, 'R', CURDATE() + INTERVAL @1 DAY, 10, 'Unpaid', @2)", customerId, days, portalId);
				}
				var scheduleId = ModuleDomain.Execute("SELECT ScheduleID FROM Schedule WHERE TypeFullName LIKE 'Valvilio.DNN.Modules.BillingMgr.RecurringScheduler,%'");

				using (var user = new SiteClient().SignIn("user", "User#2026"))
				{
					// A signed-in user without admin rights must be refused before the task runs.
					Assert.Equal(System.Net.HttpStatusCode.Forbidden, user.Http.GetAsync("/RunSchedule.ashx?id=" + scheduleId).Result.StatusCode);
				}
				using (var admin = new SiteClient().SignIn("admin", "Admin#2026"))
				{
					Assert.StartsWith("Succeeded", admin.Get("/RunSchedule.ashx?id=" + scheduleId));
				}
				// The site writes each outgoing mail as a file in this folder; the check for the
				// later address covers every file, so no mail at all may name it.
				var mails = Directory.GetFiles(Path.Combine(root, ".data", "mail")).Select(File.ReadAllText).ToList();
				Assert.Contains(mails, m => m.Contains("To: " + due) && m.Contains("Invoice Reminder"));
				Assert.DoesNotContain(mails, m => m.Contains(later));
			}
			finally
			{
				Clean(portalId);
				// The merchant sits under portal 0, not the test portal, so Clean does not reach
				// it and it is deleted by id; if the insert failed, merchantId is still 0.
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrMerchant WHERE MerchantID = @0", merchantId);
			}
		}

		/// <summary>The Merchant Console's calls, made in an app domain configured as the site.</summary>
		public class MerchantCalls : MarshalByRefObject
		{
			private readonly BillMgrRegistrationController customers = new BillMgrRegistrationController();
			private readonly BillingInvoiceController invoices = new BillingInvoiceController();

			/// <summary>A customer of that login, an invoice of 108 that fell due 10 days ago with two lines, and a payment of 50 on it.</summary>
			public void AddOverdueInvoice(int portalId, string login, string invoiceNo)
			{
				var customer = new BillMgrCustomerInfo { CompanyName = "Lee & Sons", FirstName = "Ann", LastName = "Lee", Email = login + "@example.com", PortalID = portalId };
				// The add returns the new id, which the update then needs in order to store the
				// login on the same customer.
				customer.CustomerID = customers.BillMgrAddCustomerAdmin(customer);
				customer.DNNLogin = login;
				customers.BillMgrUpdateCustomer(customer);
				// The invoice is dated 40 days back and falls due 10 days back, which gives the
				// DueDays value of 10 and the overdue aging figures.
				var invoiceId = invoices.BillMgrAddInvoice(new BillMgrInvoiceInfo
				{
					CustomerID = customer.CustomerID, InvoiceNo = invoiceNo, InvoiceDate = DateTime.Today.AddDays(-40), Terms = "Net30", DueDate = DateTime.Today.AddDays(-10),
					SubTotal = 100m, TaxTotal = 8m, GrandTotal = 108m, DateCreated = DateTime.Now, PayStatus = "Unpaid", InvoiceType = "Single", PortalId = portalId
				});
				var product = new ProductController();
				foreach (var (name, price, quantity) in new[] { ("Consulting", 40m, 2m), ("Hosting", 20m, 1m) })
				{
					var productId = product.BillMgrAddProduct(new BillMgrProductInfo { Description = name, Price = price, Units = "each", PortalId = portalId });
					invoices.BillMgrAddInvoiceDetail(new BillMgrInvoiceDetailInfo { InvoiceID = invoiceId, ProductID = productId, DetailDate = DateTime.Today, Price = price, Quantity = quantity, ItemTotal = price * quantity });
				}
				// The payment is tied to the invoice by its number, not its id; the balance of 58
				// depends on this match.
				customers.AddPayHistAdmin(new BillMgrPaymentHistoryInfo { CustomerID = customer.CustomerID, PayType = "Check", TransType = "Payment", Amount = 50m, InvoiceNo = invoiceNo, Success = true, PortalID = portalId });
			}

			public DataTable ListInvoices(int portalId, int page, int pageSize, string sortField, string search)
			{
				return invoices.BillMgrListInvoiceByFilter(page, pageSize, sortField, "ASC", "Standalone", "All", 1, search, 0, From, To, 0, portalId).Tables[0];
			}

			public string[] Lines(int invoiceId)
			{
				// Each line comes back as Description|ItemTotal, so the test can compare plain
				// strings across the app domain boundary.
				return invoices.BillMgrListInvoiceDetail(invoiceId, "Standalone").Tables[0].Rows.Cast<DataRow>().Select(r => r["Description"] + "|" + r["ItemTotal"]).ToArray();
			}

			public string AccountStatus(string login, int portalId)
			{
				var status = invoices.BillMgrGetAccountStatus(login, "Standalone", portalId);
				return status.AccountBalance.ToString("0.0000") + "|" + status.DueNowBalance.ToString("0.0000") + "|" + status.DueDays;
			}

			public DataTable Aging(int portalId)
			{
				return invoices.DashboardAgingReport(1, 10, "DNNLogin", "ASC", "ALL", portalId).Tables[0];
			}
		}
	}
}
