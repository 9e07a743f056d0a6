/*
 * Drives the Merchant Console screens of a running site over HTTP as a signed-in administrator,
 * posting WebForms postbacks and checking the HTML that comes back, while ModuleDomain.Execute
 * seeds and cleans the database directly. The nested Screen keeps the current page, the path the
 * next post goes to and the control key that prefixes form names, so each Post replays the page's
 * own form with the raised event filled in. Most tests seed a merchant, customer and product,
 * build an invoice through a chain of postbacks, then check amounts in the invoice's row of the
 * filtered list. The order of posts matters, since each one posts the form of the page the
 * previous one returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using Xunit;

namespace Valvilio.Tests
{
	/// <summary>The Merchant Console's screens on the running site, as the administrator uses them.</summary>
	public class MerchantConsoleSiteTests
	{
		/// <summary>An administrator on one screen of the Merchant Console, posting its form back as a browser does.</summary>
		private sealed class Screen : IDisposable
		{
			/// <summary>
			/// Each Screen signs in its own SiteClient, which Dispose releases.
			/// </summary>
			public readonly SiteClient Site = new SiteClient().SignIn("admin", "Admin#2026");
			public readonly (int TabId, int ModuleId) Module;
			/// <summary>
			/// The path the next Post is sent to; Open sets it, and Post moves it to wherever the
			/// server's response ended up.
			/// </summary>
			private string path;
			/// <summary>
			/// The control key that form names are built from; the module's default view uses
			/// "MerchantConsole".
			/// </summary>
			private string control;

			public Screen()
			{
				Module = Site.FindModule("Merchant Console");
			}

			public string Page { get; private set; }

			/// <summary>
			/// With TabId 55 and ModuleId 381, Url("ManageInvoices") gives
			/// "/Default.aspx?tabid=55&amp;mid=381&amp;ctl=ManageInvoices", and an empty key leaves
			/// out ctl so the module's default view is asked for.
			/// </summary>
			public string Url(string key, string query = "") => "/Default.aspx?tabid=" + Module.TabId + "&mid=" + Module.ModuleId + (key == "" ? "" : "&ctl=" + key) + query;

			public string Open(string key, string query = "")
			{
				control = key == "" ? "MerchantConsole" : key;
				path = Url(key, query);
				return Page = Site.Get(path);
			}

			/// <summary>The form's name of a control of this screen.</summary>
			public string Name(string id) => "ctr" + Module.ModuleId + "_" + control + "$" + id;

			/// <summary>Posts the form as it stands, with the fields given (by control ID), as raised by target: a control ID, or "event:argument".</summary>
			public string Post(string target, params (string Id, string Value)[] fields)
			{
				// Starts from the fields of the current Page's form, then overwrites the given
				// ones by their full names, e.g. "ctr381_ManageInvoices$txtSearch".
				var form = SiteClient.FormFields(Page);
				foreach (var field in fields) form[Name(field.Id)] = field.Value;
				// "CustomerChanged:17" posts event target "CustomerChanged" with argument "17",
				// split at the first colon; a bare ID posts that control's full name with an empty
				// argument.
				var isControl = !target.Contains(":");
				form["__EVENTTARGET"] = isControl ? Name(target) : target.Split(':')[0];
				form["__EVENTARGUMENT"] = isControl ? "" : target.Substring(target.IndexOf(':') + 1);
				var response = Site.Http.PostAsync(path, new FormUrlEncodedContent(form)).Result;
				// The response's request URI is used so the next post goes to the screen actually
				// shown, e.g. after a redirect.
				path = response.RequestMessage.RequestUri.PathAndQuery;
				var key = Regex.Match(path, "ctl=(\\w+)");
				// When the new path has no ctl, the previous control key is kept.
				control = key.Success ? key.Groups[1].Value : control;
				return Page = response.Content.ReadAsStringAsync().Result;
			}

			public void Dispose()
			{
				Site.Dispose();
			}
		}

		/// <summary>
		/// Appends the first 8 hex digits of a new GUID, e.g. "Lee" becomes "Lee3f9a0c12", so
		/// repeated runs get distinct names, invoice numbers and keys.
		/// </summary>
		private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

		/// <summary>The merchant of the site's portal (made once, as the Merchant screen would), a customer and a product.</summary>
		private static (int CustomerId, int ProductId, string LastName) Prerequisites()
		{
			// Inserts the portal 0 merchant only when none exists, so repeated calls leave one
			// row; the customer and product below are new on every call.
			ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrMerchant (MerchantName, Email, PortalId, InvoiceSeed) SELECT 'Test Merchant', 'merchant@example.test', 0, 1000 " +
				"FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Valvilio_BillMgrMerchant WHERE PortalId = 0)");
			var lastName = Unique("Lee");
			// ExecuteScalar returns the result of SELECT LAST_INSERT_ID(), so Execute gives the
			// new row's ID.
			var customerId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrCustomer (FirstName, LastName, Address1, City, State, Country, Zip, Email, HomePhone, PortalID) " +
				"VALUES ('Ann', @0, '1 Main St', 'Albany', 'NY', 'US', '12207', 'ann@example.test', '5185550100', 0); SELECT LAST_INSERT_ID();", lastName);
			var productId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrProduct (ProductName, Description, Price, Units, PortalId) VALUES ('Consulting', 'Consulting hours', 40, 'Each', 0); SELECT LAST_INSERT_ID();");
			return (customerId, productId, lastName);
		}

		/// <summary>A new invoice for the customer, made on the invoice screen, with a line of 2 x 40.00 and one of 1 x 25.50 (105.50).</summary>
		private static string AddInvoiceWithTwoLines(Screen screen, int customerId, int productId)
		{
			var invoiceNo = Unique("T");
			screen.Open("ManageInvoices");
			screen.Post("btnShowAddScreen");
			// Picks the customer through the CustomerChanged event with the customer ID as its
			// argument, sending the invoice number in the same post.
			screen.Post("CustomerChanged:" + customerId, ("txtInvoiceNo", invoiceNo));
			screen.Post("ddlTerms", ("ddlTerms", "Net30"));
			// Each line opens the detail form, picks the product (a postback of its own) and saves
			// quantity and unit cost: 2 x 40.00 + 1 x 25.50 = 105.50.
			foreach (var line in new[] { ("2", "40.00"), ("1", "25.50") })
			{
				screen.Post("btnShowAddDetail");
				screen.Post("ddlProduct", ("ddlProduct", productId.ToString()));
				screen.Post("btnSaveDetail", ("txtQty", line.Item1), ("txtUnitCost", line.Item2));
			}
			Assert.Contains("Invoice Detail (2)", screen.Page);
			return invoiceNo;
		}

		/// <summary>The invoice's row in the invoice list, found by its number.</summary>
		private static string ListedRow(Screen screen, string invoiceNo)
		{
			screen.Open("ManageInvoices");
			// The tempered (?!</tr>) part keeps the match from starting in an earlier row, and
			// Singleline lets it span lines; the screen is left on the filtered list, whose grid
			// rows later posts address.
			var row = Regex.Match(screen.Post("btnFilter", ("txtSearch", invoiceNo)), "<tr>(?:(?!</tr>).)*>" + invoiceNo + "<.*?</tr>", RegexOptions.Singleline);
			Assert.True(row.Success, "invoice " + invoiceNo + " is listed");
			return row.Value;
		}

		/// <summary>
		/// Formats in en-US currency whatever the machine's culture: 105.50m gives "$105.50" and 0m
		/// gives "$0.00".
		/// </summary>
		private static string Money(decimal amount) => amount.ToString("C", CultureInfo.GetCultureInfo("en-US"));

		[Fact]
		public void InvoiceWithTwoLinesIsSavedAndListedAndACheckPaymentLowersItsBalance()
		{
			var data = Prerequisites();
			using (var screen = new Screen())
			{
				var invoiceNo = AddInvoiceWithTwoLines(screen, data.CustomerId, data.ProductId);
				Assert.Contains(Money(105.50m), ListedRow(screen, invoiceNo));
				Assert.Contains("Please enter valid dates", screen.Post("btnFilter", ("txtFromDate", "soon"), ("txtToDate", "later")));

				// Opens the invoice through the grid's ctl02 row.
				screen.Post("grdInvoice$ctl02$lnkEditInvoice");
				screen.Post("btnShowAddPaymentScreen");
				screen.Post("ddlPaymentMethod", ("ddlPaymentMethod", "Check"));
				// A paid check payment of 30 lowers the balance from 105.50 to 75.50, which the
				// list row shows below.
				screen.Post("btnAddPayment", ("txtAmount", "30"), ("txtACHAccountNumber", "123456789"), ("txtRoutingNo", "021000021"), ("chkPaymentPaid", "on"));
				Assert.Contains("Payment Saved Successfully", screen.Page);
				Assert.Contains("Payments (1)", screen.Page);

				var row = ListedRow(screen, invoiceNo);
				Assert.Contains(Money(30m), row);
				Assert.Contains(Money(75.50m), row);

				// The paid payment, opened again from the invoice and saved, stays paid; its number is kept masked.
				screen.Post("grdInvoice$ctl02$lnkEditInvoice");
				// Saving again posts the form as loaded, with no fields changed.
				Assert.Contains("Update Payment", screen.Post("grdPayment$ctl02$btnEditPayment"));
				screen.Post("btnAddPayment");
				// Exactly one successful history row must remain for the invoice, its account
				// number masked from "123456789" to "1****6789".
				Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_BillMgrPaymentHistory WHERE InvoiceNo = @0 AND Success = 1 AND MaskAcctNo = '1****6789'", invoiceNo));
			}
		}

		[Fact]
		public void EditedLineGivesTheInvoiceItsNewTotal()
		{
			var data = Prerequisites();
			using (var screen = new Screen())
			{
				var invoiceNo = AddInvoiceWithTwoLines(screen, data.CustomerId, data.ProductId);
				screen.Post("dgOrderDetail$ctl02$btnEditDetail");
				// Only the quantity changes, so the total becomes 4 x 40.00 + 25.50 = 185.50.
				screen.Post("btnSaveDetail", ("txtQty", "4"));

				Assert.Contains(Money(185.50m), ListedRow(screen, invoiceNo));
			}
		}

		[Fact]
		public void DashboardShowsTheMonthOfAnInvoice()
		{
			var data = Prerequisites();
			// The invoice is dated two months back, and the dashboard must name its month as 'MMM
			// yyyy' in single quotes, in invariant culture.
			var month = DateTime.Today.AddMonths(-2);
			var invoiceId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrInvoice (CustomerID, InvoiceNo, InvoiceDate, GrandTotal, PayStatus, PortalId) VALUES (@0, @1, @2, 10, 'Unpaid', 0); SELECT LAST_INSERT_ID();",
				data.CustomerId, Unique("D"), month);
			try
			{
				using (var screen = new Screen())
				{
					Assert.Contains("'" + month.ToString("MMM yyyy", CultureInfo.InvariantCulture) + "'", screen.Open(""));
					Assert.Contains(">Manage License</a>", screen.Page);
				}
			}
			finally
			{
				// Removes the invoice even when an assertion fails, so it does not reach later
				// dashboards.
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrInvoice WHERE InvoiceID = @0", invoiceId);
			}
		}

		[Fact]
		public void CardPaymentThroughTheGatewayStandInIsDeclinedAndLeavesTheBalance()
		{
			var data = Prerequisites();
			using (var screen = new Screen())
			{
				var invoiceNo = AddInvoiceWithTwoLines(screen, data.CustomerId, data.ProductId);
				// Module settings are stored per tab module, so the TabModuleID of this module is
				// looked up first.
				var tabModuleId = ModuleDomain.Execute("SELECT TabModuleID FROM TabModules WHERE ModuleID = @0", screen.Module.ModuleId);
				var settings = new[] { "Gateway", "MerchantID", "MerchantKey", "AppID", "NMIGatewayURL", "StoreNumber", "StoreCurrency" };
				try
				{
					foreach (var setting in settings)
					{
						// REPLACE overwrites settings left from an earlier run: "Gateway" and
						// "StoreCurrency" get their own values, the other five "test".
						ModuleDomain.Execute("REPLACE INTO TabModuleSettings (TabModuleID, SettingName, SettingValue) VALUES (@0, @1, @2)", tabModuleId, setting,
							setting == "Gateway" ? "USAEPAY" : setting == "StoreCurrency" ? "en-US" : "test");
					}
					screen.Post("btnShowAddPaymentScreen");
					screen.Post("btnAddPayment", ("chkProcessPayment", "on"), ("txtAccountNumber", "4111111111111111"), ("txtCVV2", "123"), ("txtAmount", "30"));
					Assert.Contains("<td>Declined</td>", screen.Page);
				}
				finally
				{
					// Deletes all seven settings afterwards, so later tests see the module without
					// gateway settings.
					foreach (var setting in settings) ModuleDomain.Execute("DELETE FROM TabModuleSettings WHERE TabModuleID = @0 AND SettingName = @1", tabModuleId, setting);
				}
				var row = ListedRow(screen, invoiceNo);
				// A declined card payment leaves the paid amount at $0.00 and no 75.50 balance.
				Assert.Contains(Money(0m), row);
				Assert.DoesNotContain(Money(75.50m), row);
			}
		}

		[Fact]
		public void CardPaymentWithNoGatewaySettingGoesThroughTheManualGateway()
		{
			var data = Prerequisites();
			using (var screen = new Screen())
			{
				AddInvoiceWithTwoLines(screen, data.CustomerId, data.ProductId);
				// Deletes the seven gateway settings of every tab module of this module, so the
				// payment below runs with none set.
				ModuleDomain.Execute("DELETE s FROM TabModuleSettings s JOIN TabModules t ON t.TabModuleID = s.TabModuleID WHERE t.ModuleID = @0 AND s.SettingName IN " +
					"('Gateway', 'MerchantID', 'MerchantKey', 'AppID', 'NMIGatewayURL', 'StoreNumber', 'StoreCurrency')", screen.Module.ModuleId);
				screen.Post("btnShowAddPaymentScreen");
				screen.Post("btnAddPayment", ("chkProcessPayment", "on"), ("txtAccountNumber", "4111111111111111"), ("txtCVV2", "123"), ("txtAmount", "30"));
				Assert.Contains("<td>PENDING</td>", screen.Page);
			}
		}

		[Fact]
		public void InvoicePdfHoldsTheInvoiceNumberAndThePrintPageShowsTheCustomer()
		{
			var data = Prerequisites();
			using (var screen = new Screen())
			{
				var template = screen.Site.Get("/DesktopModules/BelvoRa/Templates/Invoice/InvoiceStoreTemplate.htm");
				// Stores the site's invoice template file as the portal's en-US template before
				// the invoice is made.
				ModuleDomain.Execute("REPLACE INTO Valvilio_BillMgrInvoiceTemplate (Name, Template, PortalID, LanguageLocale) VALUES ('Invoice Template', @0, 0, 'en-US')", template);
				var invoiceNo = AddInvoiceWithTwoLines(screen, data.CustomerId, data.ProductId);

				var pdf = screen.Site.Http.GetAsync(screen.Url("Invoice", "&OrderID=" + invoiceNo + "&Type=BillMgrInvoice")).Result;
				Assert.Equal("application/pdf", pdf.Content.Headers.ContentType.MediaType);
				// Reads the first page's content stream as ASCII text and looks for the invoice
				// number in it.
				Assert.Contains(invoiceNo, Encoding.ASCII.GetString(new PdfReader(pdf.Content.ReadAsByteArrayAsync().Result).GetPageContent(1)));

				var invoiceId = ModuleDomain.Execute("SELECT InvoiceID FROM Valvilio_BillMgrInvoice WHERE InvoiceNo = @0", invoiceNo);
				// The print page takes the invoice's ID, not its number, so the ID is read from
				// the database.
				var print = screen.Open("PrintInvoice", "&InvoiceID=" + invoiceId);
				Assert.Contains("Ann " + data.LastName, print);
				Assert.Contains(Money(105.50m), print);
			}
		}

		[Fact]
		public void CustomerIsAddedFoundAndDeletedButNotWithoutItsFirstName()
		{
			var lastName = Unique("Kim");
			using (var screen = new Screen())
			{
				screen.Open("AddCustomer");
				// The first name is left blank so the first submit fails validation.
				var fields = new[] { ("txtFirstName", ""), ("txtLastName", lastName), ("txtParentAddress", "2 Elm St"), ("txtParentCity", "Troy"), ("ddlParentState", "NY"),
					("txtParentZip", "12180"), ("txtParentEmail", "kim@example.test"), ("txtParentHomePhone", "518 555 0101") };
				Assert.Contains("First name is required", screen.Post("btnSubmit", fields));
				// Tuples in an array are mutable value elements, so this changes the array's first
				// field in place before the second submit.
				fields[0].Item2 = "Jo";
				Assert.Contains("Saved successfully", screen.Post("btnSubmit", fields));

				screen.Open("ManageCustomers");
				Assert.Contains("Jo " + lastName, screen.Post("btnFilter", ("txtSearch", lastName)));
				// Ticks the grid's ctl02 row of the list filtered to this customer and deletes the
				// selection.
				Assert.Contains("Deleted successfully", screen.Post("btnDeleteSelected", ("grdCustomer$ctl02$chkSelect", "on")));
				Assert.DoesNotContain("Jo " + lastName, screen.Post("btnFilter", ("txtSearch", lastName)));
			}
		}

		[Fact]
		public void TrialLabelShowsUnderAnotherHostNameButNotUnderLocalhost()
		{
			using (var screen = new Screen())
			{
				var request = new HttpRequestMessage(HttpMethod.Get, screen.Url(""));
				// The same signed-in client asks for the default view under another host name;
				// Open below asks under the site's own host.
				request.Headers.Host = "trial.example.test";

				Assert.Contains("Trial Mode. Activation will occur with the next Order.", screen.Site.Http.SendAsync(request).Result.Content.ReadAsStringAsync().Result);
				Assert.DoesNotContain("Trial Mode", screen.Open(""));
			}
		}

		[Fact]
		public void LicenseKeyIsAddedAndListed()
		{
			var key = Unique("KEY-");
			using (var screen = new Screen())
			{
				screen.Open("ManageLicense");
				screen.Post("btnShowAddScreen");
				var list = screen.Post("btnAddLicense", ("txtHostName", "shop.example.test"), ("txtLicenseKey", key));
				Assert.Contains(key, list);
				Assert.Contains("shop.example.test", list);
				// Removes the key so the license list does not grow with every run.
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrLicense WHERE LicenseKey = @0", key);
			}
		}
	}
}
