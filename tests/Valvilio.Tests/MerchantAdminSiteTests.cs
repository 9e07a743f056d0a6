using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Valvilio.Tests
{
	/// <summary>The Merchant Console's admin screens on the running site, signed in as admin.</summary>
	public class MerchantAdminSiteTests
	{
		/// <summary>One screen of the Merchant Console, by its control key, posted back as a browser posts its form.</summary>
		private sealed class Screen
		{
			private readonly SiteClient site;
			private readonly string path;

			public Screen(SiteClient site, string key, string query = "")
			{
				this.site = site;
				// Finds the module by its title and builds the control's address from its tab,
				// module id and control key. query is appended exactly as given, so it has to
				// begin with &.
				var module = site.FindModule("Merchant Console");
				path = "/Default.aspx?tabid=" + module.TabId + "&mid=" + module.ModuleId + "&ctl=" + key + query;
				// The screen's controls are named under this prefix, so Send puts it in front of
				// every field and event target.
				Prefix = "ctr" + module.ModuleId + "_" + key + "$";
				// This first GET supplies the page whose hidden fields the first post sends back.
				Html = site.Get(path);
			}

			public string Prefix { get; }

			public string Html { get; private set; }

			/// <summary>Posts the form back: target is the control that posts (a link button), fields are (name under the screen, value).</summary>
			public Uri Address { get; private set; }

			public Screen Post(string target, params (string Name, string Value)[] fields)
			{
				return Send(target, "", fields, null);
			}

			/// <summary>Posts a grid's command (Edit$0, Update$0, Delete$0), as its command links do.</summary>
			public Screen Command(string grid, string argument, params (string Name, string Value)[] fields)
			{
				return Send(grid, argument, fields, null);
			}

			/// <summary>Posts the form back as multipart form data, with one file in the named file upload.</summary>
			public Screen Upload(string target, (string Name, string FileName, byte[] Content) file, params (string Name, string Value)[] fields)
			{
				return Send(target, "", fields, file);
			}

			private Screen Send(string target, string argument, (string Name, string Value)[] fields, (string Name, string FileName, byte[] Content)? file)
			{
				// Starts from the hidden fields of the page loaded last, so each post carries on
				// from the state that page returned. Html is replaced by every reply, which is why
				// Post, Command and Upload can be chained on one Screen.
				var form = SiteClient.HiddenFields(Html);
				// A null target leaves __EVENTTARGET empty, so the post acts as a plain submit.
				// The button is then sent as a field, as the subscription search and the
				// image-button edit do.
				form["__EVENTTARGET"] = target == null ? "" : Prefix + target;
				form["__EVENTARGUMENT"] = argument;
				// A field overwrites any earlier field of the same name, so appending a field to
				// an array changes just that value. For example, txtTaxRate 9 after 8.25 sends 9.
				foreach (var field in fields) form[Prefix + field.Name] = field.Value;
				HttpContent content = new FormUrlEncodedContent(form);
				// With a file, every form field is sent again as its own multipart part, and the
				// file is added under its prefixed control name with its file name.
				if (file != null)
				{
					var multipart = new MultipartFormDataContent();
					foreach (var pair in form) multipart.Add(new StringContent(pair.Value), pair.Key);
					multipart.Add(new ByteArrayContent(file.Value.Content), Prefix + file.Value.Name, file.Value.FileName);
					content = multipart;
				}
				// Blocks on the async calls. The form posts to the screen's own path, as the
				// page's form does.
				var response = site.Http.PostAsync(path, content).Result;
				// RequestMessage is the last request the client sent, so if a redirect was
				// followed, Address shows where it ended. The payment-history test reads this.
				Address = response.RequestMessage.RequestUri;
				Html = response.Content.ReadAsStringAsync().Result;
				return this;
			}
		}

		[Fact]
		public void EmployeeAddedShowsInTheUtilisationReport()
		{
			var last = Unique("Staff");
			using (var site = Admin())
			{
				// Deleting with no row selected only shows a prompt. The same Screen then opens
				// the add form and saves an employee.
				var screen = new Screen(site, "ManageEmployee").Post("btnDeleteSelected");
				Assert.Contains("Please select item(s)", screen.Html);
				screen.Post("btnShowAddScreen").Post("btnAddEmployee", ("txtFirstName", "Eve"), ("txtLastName", last), ("txtAddress", "1 Main St"), ("txtCity", "Austin"),
					("ddlCountry", "US"), ("ddlState", "TX"), ("txtZip", "73301"), ("txtEmail", "eve@example.com"), ("txtWorkPhone", "555-0100"));
				Assert.Contains("<td>" + last + "</td>", screen.Html);
				// Execute returns the query's single value; here that is the new employee's id,
				// used later for the report filter and cleanup.
				var employeeId = ModuleDomain.Execute("SELECT EmployeeID FROM Valvilio_BillMgrEmployee WHERE LastName = @0", last);

				// An employee opened for editing and left is not overwritten by the next one added.
				var row = Regex.Match(screen.Html, "<tr((?!</tr>).)*<td>" + last + "</td>.*?</tr>", RegexOptions.Singleline).Value;
				var other = Unique("Staff");
				// Edit, cancel, then add. The count of 2 below shows the second add made a new row
				// instead of saving over the employee left open for editing.
				screen.Post(Regex.Match(row, "grdEmployee\\$ctl\\d+\\$lnkEditEmployee").Value).Post("btnCancel").Post("btnShowAddScreen").Post("btnAddEmployee",
					("txtFirstName", "Max"), ("txtLastName", other), ("txtAddress", "2 Main St"), ("txtCity", "Austin"), ("ddlCountry", "US"), ("ddlState", "TX"), ("txtZip", "73301"), ("txtEmail", "max@example.com"));
				Assert.Equal(2, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_BillMgrEmployee WHERE LastName IN (@0, @1)", last, other));
				// The second employee is needed no further and is deleted at once. The first one
				// stays for the report and for Forget.
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrEmployee WHERE LastName = @0", other);
				// 7.5 hours at 50 give an item total of 375, which the report shows with four
				// decimals as 375.0000.
				var invoiceId = BillHours(employeeId, last, 7.5m);
				try
				{
					// A fresh GET of the screen, then the utilisation filter for this employee's
					// id.
					screen = new Screen(site, "ManageEmployee").Post("btnFilterUtil", ("ddlEmployee", employeeId.ToString()));
					Assert.Contains("<td>" + last + "</td>", screen.Html);
					Assert.Contains("<td>Design review</td><td>50.0000</td><td>7.5000</td><td>375.0000</td><td>" + employeeId + "</td><td>Eve " + last + "</td>", screen.Html);
				}
				finally
				{
					Forget(invoiceId, employeeId);
				}
			}
		}

		[Fact]
		public void EmployeeBillingViewShowsTheHoursBilled()
		{
			var last = Unique("Staff");
			// Inserted directly rather than through the screen; LAST_INSERT_ID gives back the new
			// id.
			var employeeId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrEmployee (FirstName, LastName, PortalID) VALUES ('Ray', @0, 0); SELECT LAST_INSERT_ID();", last);
			var invoiceId = BillHours(employeeId, last, 12.25m);
			try
			{
				using (var site = Admin())
				{
					// 12.25 hours at 50 give 612.50, shown on the Reports screen next to the hours
					// as a dollar amount.
					Assert.Contains("<td>Ray " + last + "</td><td>12.25</td><td>$612.50</td>", new Screen(site, "Reports").Html);
				}
			}
			finally
			{
				Forget(invoiceId, employeeId);
			}
		}

		[Fact]
		public void ProductIsAddedThenEditedInTheGrid()
		{
			var description = Unique("Widget");
			using (var site = Admin())
			{
				var screen = new Screen(site, "ManageProducts").Post("btnShowAddScreen");
				// The checkbox is posted as on, as a browser posts a checked box.
				screen.Post("btnAddProduct", ("txtSortOrder", "3"), ("txtDescription", description), ("ddlUnits", "Hours"), ("txtPrice", "12.50"), ("chkTaxable", "on"));
				Assert.Contains("Saved Successfully", screen.Html);
				// Captures the grid row's ctl number and the product id from the row that shows
				// this description with Hours.
				var row = Regex.Match(screen.Html, "grdProduct_ctl(\\d+)_lblProductID[^\"]*\">(\\d+)</span></td><td>" + description + "</td><td>Hours</td>");
				Assert.True(row.Success);
				// Data rows are numbered from ctl02, so the ctl number minus 2 is the zero-based
				// row index that the Edit$ and Update$ arguments take. For example, ctl05 gives 3.
				var index = (int.Parse(row.Groups[1].Value) - 2).ToString();
				var productId = int.Parse(row.Groups[2].Value);
				try
				{
					screen.Command("grdProduct", "Edit$" + index);
					// In edit mode the row's inputs are named under grdProduct$ctlNN$, so the
					// update posts its fields with that prefix. The selected Hours option shows
					// the edit form was filled from the saved row.
					var editRow = "grdProduct$ctl" + row.Groups[1].Value + "$";
					Assert.Contains("name=\"" + screen.Prefix + editRow + "txtDescription\"", screen.Html);
					Assert.Contains("<option selected=\"selected\" value=\"Hours\">", screen.Html);
					screen.Command("grdProduct", "Update$" + index, (editRow + "txtDescription", description + " v2"), (editRow + "ddlUnits", "Days"),
						(editRow + "txtPrice", "15"), (editRow + "txtSortOrder", "4"));
					Assert.Contains("<td>" + description + " v2</td><td>Days</td>", screen.Html);
					// No taxable field is posted with the update, just as a browser leaves out an
					// unchecked box. The saved row is expected to have Taxable 0 along with the
					// new price and sort order.
					Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_BillMgrProduct WHERE ProductID = @0 AND Price = 15 AND SortOrder = 4 AND Taxable = 0", productId));
				}
				finally
				{
					ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrProduct WHERE ProductID = @0", productId);
				}
			}
		}

		[Fact]
		public void MerchantProfileIsSavedAndShownAgainAndARefusedLogoIsNotKept()
		{
			var name = Unique("Shop");
			var fields = new[] { ("txtMerchantName", name), ("txtParentAddress", "1 Main St"), ("txtParentCity", "Austin"), ("ddlCountry", "US"),
				("ddlParentState", "TX"), ("txtParentZip", "73301"), ("txtParentEmail", "shop@example.com"), ("txtParentHomePhone", "555-0100"),
				("txtPayURL", "https://pay.example/" + name), ("txtTaxRate", "8.25"), ("txtInvoiceSeed", "5000") };
			// The logo's bytes, uploaded here and later fetched back to compare byte for byte.
			var logo = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
			using (var site = Admin())
			{
				// Saved with the upload as a multipart post; the uploaded file's name becomes the
				// stored logo name.
				var screen = new Screen(site, "ManageMerchant").Upload("btnSubmit", ("FileUpload1", name + ".png", logo), fields);
				Assert.Contains("Saved successfully", screen.Html);

				screen = new Screen(site, "ManageMerchant");
				// The reopened screen shows each saved value in its input; the tax rate 8.25 comes
				// back as 8.2500.
				foreach (var shown in new[] { name, "https://pay.example/" + name, "8.2500", "5000" }) Assert.Contains("value=\"" + shown + "\"", screen.Html);
				Assert.Contains("<option selected=\"selected\" value=\"TX\">", screen.Html);
				Assert.Contains("Portals/0/ValvilioInvoice/Images/" + name + ".png", screen.Html);
				Assert.Equal(logo, site.Http.GetByteArrayAsync("/Portals/0/ValvilioInvoice/Images/" + name + ".png").Result);

				// No file this time, and the appended txtTaxRate 9 wins over 8.25 in Send's form.
				// The row keeps the earlier logo name while the rate changes.
				screen.Post("btnSubmit", fields.Append(("txtTaxRate", "9")).ToArray());
				Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_BillMgrMerchant WHERE MerchantName = @0 AND TaxRate = 9 AND Logo = @1", name, name + ".png"));

				// A file with a refused extension: the screen reports it, and the file cannot be
				// fetched afterwards.
				screen.Upload("btnSubmit", ("FileUpload1", name + ".exe", logo), fields);
				Assert.Contains("The selected logo file type is not allowed", screen.Html);
				Assert.Equal(HttpStatusCode.NotFound, site.Http.GetAsync("/Portals/0/ValvilioInvoice/Images/" + name + ".exe").Result.StatusCode);
			}
		}

		[Fact]
		public void PaymentHistoryIsFilteredByDateAndAnOrderOpensInAddInvoice()
		{
			var march = Unique("INV");
			var june = Unique("INV");
			// Only the first number gets an invoice row. Both numbers get payment rows, one inside
			// and one outside the date range filtered below.
			var invoiceId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrInvoice (InvoiceNo, CustomerID, InvoiceDate, PayStatus, PortalId) VALUES (@0, 0, '2020-03-01', 'Unpaid', 0); SELECT LAST_INSERT_ID();", march);
			ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrPaymentHistory (InvoiceNo, BillingName, PayDate, PayType, Amount, Success, PortalID) VALUES " +
				"(@0, 'Ann Lee', '2020-03-05', 'Check', 40, 1, 0), (@1, 'Bo Li', '2020-06-05', 'Check', 60, 1, 0)", march, june);
			try
			{
				using (var site = Admin())
				{
					var screen = new Screen(site, "ManagePayhist").Post("btnFilter", ("txtFromDate", "2020-03-01"), ("txtToDate", "2020-03-31"), ("txtSearch", ""));
					Assert.Contains(">" + march + "</a>", screen.Html);
					Assert.DoesNotContain(june, screen.Html);
					// The edit-order link appears only inside a __doPostBack call with
					// HTML-encoded quotes. Its control name is read from there and posted as the
					// event target.
					var link = Regex.Match(screen.Html, "__doPostBack\\(&#39;" + Regex.Escape(screen.Prefix) + "(grdPayment\\$ctl\\d+\\$btnEditOrder)&#39;").Groups[1].Value;
					screen.Post(link, ("txtFromDate", "2020-03-01"), ("txtToDate", "2020-03-31"));
					// The dates are posted again so the filter still holds. The address after the
					// post is the AddInvoice control.
					Assert.Contains("ctl=AddInvoice", screen.Address.Query);
				}
			}
			finally
			{
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrPaymentHistory WHERE InvoiceNo IN (@0, @1)", march, june);
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrInvoice WHERE InvoiceID = @0", invoiceId);
			}
		}

		[Fact]
		public void SubscriptionHistoryIsSearchedByProduct()
		{
			var product = Unique("Plan");
			var other = Unique("Plan");
			// Two subscriptions that differ only in product, so the search has to leave the other
			// one out.
			ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrSubscription (CustomerID, PayHistID, ProductName, CreateDate, CancelDate, SubStartDate, SubEndDate) VALUES " +
				"(0, 0, @0, '2025-01-02', '1753-01-01', '2025-01-02', '2026-01-02'), (0, 0, @1, '2025-01-02', '1753-01-01', '2025-01-02', '2026-01-02')", product, other);
			try
			{
				using (var site = Admin())
				{
					// No event target: the search button's name and value go as a field, which is
					// how a submit button reaches the server.
					var screen = new Screen(site, "ViewSubscriptionHistory").Post(null, ("ddlSearch", "ProductName"), ("txtSearch", product), ("btnSearch", "Search"));
					Assert.Contains("<td>" + product + "</td>", screen.Html);
					Assert.DoesNotContain(other, screen.Html);
					Assert.Contains("0-1 of 1", screen.Html);
				}
			}
			finally
			{
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrSubscription WHERE ProductName IN (@0, @1)", product, other);
			}
		}

		[Fact]
		public void AgingReportZendeskActionOpensATicketForTheCustomerAndIsLogged()
		{
			var login = Unique("zd");
			// A site user, a billing customer with the same login, and an unpaid invoice 75 days
			// old and 45 days past due, which puts 100 in the 31-60 day column.
			var userId = ModuleDomain.Execute("INSERT INTO Users (PortalID, Username, FirstName, LastName, DisplayName, Email, PasswordSalt, PasswordHash) " +
				"VALUES (0, @0, 'Ann', 'Lee', 'Ann Lee', 'ann@example.com', '', ''); SELECT LAST_INSERT_ID();", login);
			var customerId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrCustomer (CompanyName, FirstName, LastName, Email, DNNLogin, PortalID) " +
				"VALUES ('Lee & Sons', 'Ann', 'Lee', 'ann@example.com', @0, 0); SELECT LAST_INSERT_ID();", login);
			var invoiceId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrInvoice (InvoiceNo, CustomerID, InvoiceDate, DueDate, GrandTotal, PayStatus, PortalId) " +
				"VALUES (@0, @1, NOW() - INTERVAL 75 DAY, NOW() - INTERVAL 45 DAY, 100, 'Unpaid', 0); SELECT LAST_INSERT_ID();", login, customerId);
			// The invoice numbers of the CSV come from Registration's payments of the customer.
			var regCustomerId = ModuleDomain.Execute("INSERT INTO Valvilio_RegCustomer (FirstName, LastName, DNNLogin, PortalID) VALUES ('Ann', 'Lee', @0, 0); SELECT LAST_INSERT_ID();", login);
			ModuleDomain.Execute("INSERT INTO Valvilio_RegPaymentHistory (CustomerID, InvoiceNo, Amount, PayDate, PortalID) VALUES (@0, 'INV77', 10, NOW(), 0)", regCustomerId);
			// INSERT IGNORE lets repeated runs skip a role or membership that already exists
			// wherever a unique key rejects the duplicate. User 1 gets the BillMgrAdmin role.
			ModuleDomain.Execute("INSERT IGNORE INTO Roles (PortalID, RoleName, Description) VALUES (0, 'BillMgrAdmin', 'Billing managers'); " +
				"INSERT IGNORE INTO UserRoles (UserID, RoleID) SELECT 1, RoleID FROM Roles WHERE PortalID = 0 AND RoleName = 'BillMgrAdmin';");
			// Zendesk: the customer's organization (77), its users (501 the active one), and the new ticket.
			var zendesk = new Responder(path => path.EndsWith("/search.json") ? "{\"results\":[{\"id\":77,\"name\":\"Lee & Sons\"}]}"
				: path.EndsWith("/organizations/77/users.json") ? "{\"users\":[{\"id\":500,\"active\":false},{\"id\":501,\"name\":\"Ann Lee\",\"active\":true,\"suspended\":false}]}"
				: path.EndsWith("/tickets.json") ? "{\"ticket\":{\"id\":9001,\"status\":\"open\"}}" : null);
			// The Responder's live list. The asserts after the using block read it once the site
			// has finished.
			var requests = zendesk.Requests;
			try
			{
				using (var site = Admin())
				{
					// Posting the checkbox as the event target runs its postback first; btnSave
					// then posts the settings. The base URL is the Responder's address, which ends
					// in a slash, followed by api/v2.
					var settings = new Screen(site, "BillMgrSettings").Post("chkEnableZendesk", ("chkEnableZendesk", "on"), ("rblIntegrationType", "Standalone"));
					settings.Post("btnSave", ("chkEnableZendesk", "on"), ("rblIntegrationType", "Standalone"), ("txtZendeskBaseUrl", zendesk.Url + "api/v2"),
						("txtZendeskUsername", "agent@example.com"), ("txtZendeskApiToken", "t0ken"));
					Assert.Contains("Settings saved", settings.Html);

					var report = new Screen(site, "AgingReport").Post("btnFilter", ("txtSearch", login));
					// The ctl number of this login's row names its select checkbox for the posts
					// below.
					var row = Regex.Match(report.Html, "grdAccountStatement_(ctl\\d+)_lblDNNLogin[^\"]*\">" + login + "<").Groups[1].Value;
					Assert.Matches("lblTwoMonths[^\"]*\">\\$100\\.00<", report.Html);
					// Posting action 0 only prompts for an action to be chosen.
					report.Post("btnSubmit", ("txtSearch", login), ("ddlAction", "0"));
					Assert.Contains("Please select an action.", report.Html);
					// Selects the row and sends the notes in the hidden field, and the notes
					// become the ticket's comment body.
					report.Post("btnSubmit", ("txtSearch", login), ("ddlAction", "Zendesk"), ("grdAccountStatement$" + row + "$chkSelect", "on"), ("hdnNotes", "Two invoices past due"));
					Assert.Contains("Zendesk ticket created successfully", report.Html);
					// The CSV comes back as the response body: one quoted line per selected
					// customer, ending with the amount, the age bucket and the Registration
					// invoice number INV77, then a newline.
					report.Post("btnSubmit", ("txtSearch", login), ("ddlAction", "CSV"), ("grdAccountStatement$" + row + "$chkSelect", "on"));
					Assert.Contains("\"Lee & Sons\",\"Ann\",\"Lee\",\"" + login + "\",", report.Html);
					Assert.EndsWith("\"$100.00\",\"31-60 days\",\"INV77\"," + Environment.NewLine, report.Html);
				}
				// Each request is recorded before it is answered, so by now all three are listed
				// in order: the organization search by login, the users of organization 77, and
				// then the ticket POST.
				Assert.Equal("/api/v2/search.json?query=type:organization+contact_id_:" + login, requests[0].Path);
				// Basic authentication of the username, /token: and the API token, the form the
				// Zendesk API takes for token logins.
				Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("agent@example.com/token:t0ken")), requests[0].Authorization);
				Assert.Equal("/api/v2/organizations/77/users.json", requests[1].Path);
				Assert.Equal(("POST", "/api/v2/tickets.json"), (requests[2].Method, requests[2].Path));
				var ticket = JObject.Parse(requests[2].Body)["ticket"];
				// 501 is the organization's only user who is active and not suspended; 500 is
				// inactive.
				Assert.Equal(501, (int)ticket["requester_id"]);
				Assert.Equal("Two invoices past due", (string)ticket["comment"]["body"]);
				// The ticket is logged against the customer's site user, with the category
				// Billing.
				Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_ActivityLog WHERE UserID = @0 AND Description = 'Zendesk ticket created' AND Category = 'Billing'", userId));
			}
			finally
			{
				zendesk.Dispose();
				// The Responder stops first. Rows are then deleted with payments before their
				// customer and the log before its user.
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrInvoice WHERE InvoiceID = @0", invoiceId);
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrCustomer WHERE CustomerID = @0", customerId);
				ModuleDomain.Execute("DELETE FROM Valvilio_RegPaymentHistory WHERE CustomerID = @0", regCustomerId);
				ModuleDomain.Execute("DELETE FROM Valvilio_RegCustomer WHERE CustomerID = @0", regCustomerId);
				ModuleDomain.Execute("DELETE FROM Valvilio_ActivityLog WHERE UserID = @0", userId);
				ModuleDomain.Execute("DELETE FROM Users WHERE UserID = @0", userId);
			}
		}

		[Fact]
		public void AgingReportZendeskActionOpensNoTicketWithoutAnActiveUserOfTheOrganization()
		{
			var stem = Unique("zo");
			// Three logins share one stem, so the report filter and the cleanup's LIKE match all
			// three.
			var logins = new[] { stem + "a", stem + "b", stem + "c" };
			var userIds = logins.Select(login => ModuleDomain.Execute("INSERT INTO Users (PortalID, Username, FirstName, LastName, DisplayName, Email, PasswordSalt, PasswordHash) " +
				"VALUES (0, @0, 'Ann', 'Lee', 'Ann Lee', 'ann@example.com', '', ''); SELECT LAST_INSERT_ID();", login)).ToArray();
			var customerIds = logins.Select(login => ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrCustomer (CompanyName, FirstName, LastName, Email, DNNLogin, PortalID) " +
				"VALUES ('Lee & Sons', 'Ann', 'Lee', 'ann@example.com', @0, 0); SELECT LAST_INSERT_ID();", login)).ToArray();
			foreach (var customerId in customerIds)
			{
				ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrInvoice (InvoiceNo, CustomerID, InvoiceDate, DueDate, GrandTotal, PayStatus, PortalId) " +
					"VALUES (@0, @1, NOW() - INTERVAL 75 DAY, NOW() - INTERVAL 45 DAY, 100, 'Unpaid', 0)", stem, customerId);
			}
			ModuleDomain.Execute("INSERT IGNORE INTO Roles (PortalID, RoleName, Description) VALUES (0, 'BillMgrAdmin', 'Billing managers'); " +
				"INSERT IGNORE INTO UserRoles (UserID, RoleID) SELECT 1, RoleID FROM Roles WHERE PortalID = 0 AND RoleName = 'BillMgrAdmin';");
			// The customers' organizations in the order asked: 77 with an active user, 78 whose users can't be read, 79 with none active.
			var searches = 0;
			// searches counts the search requests, so each search gets the next organization id.
			// Organization 78's users path has no answer and returns 404.
			var zendesk = new Responder(path => path.EndsWith("/search.json") ? "{\"results\":[{\"id\":" + (77 + searches++) + "}]}"
				: path.EndsWith("/organizations/77/users.json") ? "{\"users\":[{\"id\":501,\"active\":true,\"suspended\":false}]}"
				: path.EndsWith("/organizations/79/users.json") ? "{\"users\":[{\"id\":502,\"active\":false},{\"id\":503,\"active\":true,\"suspended\":true}]}"
				: path.EndsWith("/tickets.json") ? "{\"ticket\":{\"id\":9001,\"status\":\"open\"}}" : null);
			try
			{
				using (var site = Admin())
				{
					var settings = new Screen(site, "BillMgrSettings").Post("chkEnableZendesk", ("chkEnableZendesk", "on"), ("rblIntegrationType", "Standalone"));
					settings.Post("btnSave", ("chkEnableZendesk", "on"), ("rblIntegrationType", "Standalone"), ("txtZendeskBaseUrl", zendesk.Url + "api/v2"),
						("txtZendeskUsername", "agent@example.com"), ("txtZendeskApiToken", "t0ken"));

					var report = new Screen(site, "AgingReport").Post("btnFilter", ("txtSearch", stem));
					var rows = logins.Select(login => "grdAccountStatement$" + Regex.Match(report.Html, "grdAccountStatement_(ctl\\d+)_lblDNNLogin[^\"]*\">" + login + "<").Groups[1].Value + "$chkSelect").ToArray();
					// The first post selects the first two rows (organizations 77 and 78), and the
					// second post selects the third (79). Of these, only 77 has a user who is
					// active and not suspended.
					report.Post("btnSubmit", ("txtSearch", stem), ("ddlAction", "Zendesk"), (rows[0], "on"), (rows[1], "on"));
					report.Post("btnSubmit", ("txtSearch", stem), ("ddlAction", "Zendesk"), (rows[2], "on"));
					// The third customer is still listed after its action opened no ticket.
					Assert.Contains(">" + logins[2] + "<", report.Html);
				}
				// Exactly one ticket request was made, for user 501; the unreadable organization
				// and the one with no usable user open none.
				var ticket = Assert.Single(zendesk.Requests, request => request.Path.EndsWith("/tickets.json"));
				Assert.Equal(501, (int)JObject.Parse(ticket.Body)["ticket"]["requester_id"]);
			}
			finally
			{
				zendesk.Dispose();
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrInvoice WHERE InvoiceNo = @0", stem);
				// Customers and users are deleted by login prefix; the invoices all use the stem
				// as their number.
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrCustomer WHERE DNNLogin LIKE CONCAT(@0, '%')", stem);
				ModuleDomain.Execute("DELETE FROM Valvilio_ActivityLog WHERE UserID IN (@0, @1, @2)", userIds[0], userIds[1], userIds[2]);
				ModuleDomain.Execute("DELETE FROM Users WHERE Username LIKE CONCAT(@0, '%')", stem);
			}
		}

		[Fact]
		public void GatewaySettingSavedIsWhatAddInvoicePaysThrough()
		{
			var merchant = Unique("m");
			var invoiceNo = Unique("GW");
			var customerId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrCustomer (CompanyName, FirstName, LastName, Email, City, State, PortalID) " +
				"VALUES ('Pay Co', 'Pat', 'Payer', 'pat@example.com', 'Austin', 'TX', 0); SELECT LAST_INSERT_ID();");
			var invoiceId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrInvoice (InvoiceNo, CustomerID, InvoiceDate, GrandTotal, PayStatus, PortalId) VALUES (@0, @1, NOW(), 100, 'Unpaid', 0); " +
				"SELECT LAST_INSERT_ID();", invoiceNo, customerId);
			// This payment row lets the payment-history screen find the invoice by its number.
			ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrPaymentHistory (CustomerID, InvoiceNo, BillingName, PayType, Amount, Success, PortalID) VALUES (@0, @1, 'Pat Payer', 'Check', 10, 1, 0)", customerId, invoiceNo);
			// NMI, whose address is a setting: it declines.
			var nmi = new Responder(path => "response=2&responsetext=DECLINED&transactionid=0");
			try
			{
				using (var site = Admin())
				{
					// Choosing AMAZONCHECKOUT posts the dropdown first so its fields appear. The
					// saved values then show again on a fresh load of the settings screen.
					var amazon = new Screen(site, "BillMgrSettings").Post("ddlGateway", ("ddlGateway", "AMAZONCHECKOUT"), ("rblIntegrationType", "Standalone"));
					amazon.Post("btnSave", ("ddlGateway", "AMAZONCHECKOUT"), ("rblIntegrationType", "Standalone"), ("txtAmazonMerchantId", "S" + merchant),
						("txtAmazonAccessKeyId", "AK" + merchant), ("txtAmazonSecretKey", "s3cret"));
					var amazonSaved = new Screen(site, "BillMgrSettings").Html;
					Assert.Contains("value=\"S" + merchant + "\"", amazonSaved);
					Assert.Contains("value=\"AK" + merchant + "\"", amazonSaved);
					Assert.Contains("value=\"s3cret\"", amazonSaved);

					var settings = new Screen(site, "BillMgrSettings").Post("ddlGateway", ("ddlGateway", "NMI"), ("rblIntegrationType", "Standalone"));
					// Sets NMI as the gateway, with its URL pointing at the Responder's nmi path;
					// this is the gateway used when the payment is taken below.
					settings.Post("btnSave", ("ddlGateway", "NMI"), ("rblIntegrationType", "Standalone"), ("txtMerchantID", merchant), ("txtRegKey", "k3y"), ("txtNMIGatewayURL", nmi.Url + "nmi"));
					Assert.Contains("value=\"" + merchant + "\"", new Screen(site, "BillMgrSettings").Html);

					// Opens the invoice from the payment history. ctl02 is the first grid row, and
					// the filter leaves only this invoice number.
					new Screen(site, "ManagePayhist").Post("btnFilter", ("txtSearch", invoiceNo)).Post("grdPayment$ctl02$btnEditOrder", ("txtSearch", invoiceNo));
					var invoice = new Screen(site, "AddInvoice").Post("btnShowAddPaymentScreen");
					// A credit-card sale processed at once. The site posts it to the Responder and
					// shows the declined answer.
					invoice.Post("btnAddPayment", ("ddlPaymentMethod", "CreditCard"), ("chkProcessPayment", "on"), ("txtAmount", "25.00"), ("txtPayName", "Pat Payer"),
						("txtPayAddress", "1 Main St"), ("txtPayCity", "Austin"), ("ddlPayCountry", "US"), ("txtPayZip", "73301"), ("txtAccountNumber", "4111111111111111"),
						("txtCVV2", "123"), ("ddlExpireMonth", "12"), ("ddlExpireYear", "2030"), ("ddlTransType", "Sale"));
					Assert.Contains("Declined", invoice.Html);
				}
				Assert.Equal("/nmi", nmi.Requests[0].Path);
				// The gateway body is form-encoded and starts with the sale type, the saved
				// merchant id and key, and the card number.
				Assert.StartsWith("type=sale&username=" + merchant + "&password=k3y&ccnumber=4111111111111111&", nmi.Requests[0].Body);
			}
			finally
			{
				nmi.Dispose();
				// Removes the saved gateway setting so later runs don't find NMI left in the
				// module settings.
				ModuleDomain.Execute("DELETE FROM TabModuleSettings WHERE SettingName = 'Gateway' AND SettingValue = 'NMI'");
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrPaymentHistory WHERE InvoiceNo = @0", invoiceNo);
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrInvoice WHERE InvoiceID = @0", invoiceId);
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrCustomer WHERE CustomerID = @0", customerId);
			}
		}

		/// <summary>An HTTP service on 127.0.0.1 that answers each request from its path and keeps the requests.</summary>
		private sealed class Responder : IDisposable
		{
			private readonly HttpListener listener = new HttpListener();
			private readonly Task serving;

			public Responder(Func<string, string> answer)
			{
				// A TcpListener bound to port 0 gets a free port from the system. It is released
				// at once, and the HttpListener then takes the same port.
				var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
				probe.Stop();
				listener.Prefixes.Add(Url);
				listener.Start();
				// Serves on a pool thread until the listener stops.
				serving = Task.Run(() => Serve(answer));
			}

			public string Url { get; }

			public List<(string Method, string Path, string Body, string Authorization)> Requests { get; } = new List<(string, string, string, string)>();

			private void Serve(Func<string, string> answer)
			{
				while (true)
				{
					HttpListenerContext context;
					try
					{
						// GetContext waits for the next request and throws once Stop has run,
						// which ends the loop.
						context = listener.GetContext();
					}
					catch (Exception)
					{
						return;
					}
					var request = context.Request;
					// The method, path with query, body and Authorization header are stored under
					// the list's lock before the answer is written. A caller that has its reply
					// therefore already sees the entry.
					lock (Requests) Requests.Add((request.HttpMethod, request.Url.PathAndQuery, new StreamReader(request.InputStream).ReadToEnd(), request.Headers["Authorization"]));
					// The answer is chosen from the path alone, without the query, and a null
					// answer is sent as an empty 404.
					var body = answer(request.Url.AbsolutePath);
					var bytes = Encoding.UTF8.GetBytes(body ?? "");
					context.Response.StatusCode = body == null ? 404 : 200;
					context.Response.OutputStream.Write(bytes, 0, bytes.Length);
					context.Response.Close();
				}
			}

			public void Dispose()
			{
				// Stop makes the waiting GetContext throw, and Wait lets the loop end before the
				// test goes on.
				listener.Stop();
				serving.Wait();
			}
		}

		[Fact]
		public void EmailAndInvoiceTemplatesAreAddedThenEditedAndAnEmailTemplateDeleted()
		{
			using (var site = Admin())
			{
				var moduleId = site.FindModule("Merchant Console").ModuleId;
				// The names are fixed and a duplicate email template is refused, so rows left by
				// earlier runs are deleted first.
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrEmailTemplate WHERE ModuleID = @0 AND Name = '60 Day Email'", moduleId);
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrInvoiceTemplate WHERE PortalID = 0 AND Name = 'My Account Template'");

				var email = new Screen(site, "EmailTemplate").Post("btnShowAddScreen");
				email.Post("btnSubmit", ("ddlTemplateName", "60 Day Email"), ("txtTemplateSubject", "Sixty days"), ("teTemplate$Text", "Dear [FIRSTNAME]"));
				Assert.Contains("<td>Sixty days</td>", email.Html);
				// A second template with the same name is refused with the screen's message.
				email.Post("btnShowAddScreen").Post("btnSubmit", ("ddlTemplateName", "60 Day Email"), ("txtTemplateSubject", "Again"), ("teTemplate$Text", "x"));
				Assert.Contains("60 Day Email Already Exits", email.Html);
				// The row's ctl number, read from the grid's template-id label, locates its edit
				// and delete links.
				var row = Regex.Match(email.Html, "grdEmailTemplates_(ctl\\d+)_lblTemplateID[^\"]*\">\\d+</span></td><td>60 Day Email<").Groups[1].Value;
				email.Post("grdEmailTemplates$" + row + "$lkEdit");
				Assert.Contains("Edit Email Template", email.Html);
				email.Post("btnSubmit", ("txtTemplateSubject", "Sixty days overdue"), ("teTemplate$Text", "Dear [FIRSTNAME], [BALANCE]"));
				Assert.Contains("<td>Sixty days overdue</td>", email.Html);
				email.Post("grdEmailTemplates$" + row + "$lkDelete");
				Assert.DoesNotContain("Sixty days overdue", email.Html);
				Assert.Equal(0, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_BillMgrEmailTemplate WHERE ModuleID = @0 AND Name = '60 Day Email'", moduleId));

				// Choosing the template name posts the dropdown back and fills the editor with
				// text that contains [BILLINGPAYMENTTYPE].
				var invoice = new Screen(site, "InvoiceTemplate").Post("btnShowAddScreen").Post("ddlTemplateName", ("ddlTemplateName", "My Account Template"));
				Assert.Contains("Payment: [BILLINGPAYMENTTYPE]", invoice.Html);
				invoice.Post("btnSubmit", ("ddlTemplateName", "My Account Template"), ("ddlLanguage", "en-US"), ("teTemplate$Text", "<p>First [ORDERID]</p>"));
				Assert.Contains("Saved Successfully", invoice.Html);
				row = Regex.Match(invoice.Html, "grdInvoiceTemplates_(ctl\\d+)_lblTemplateName[^\"]*\">My Account Template<").Groups[1].Value;
				// The edit control is an image button. A browser posts its .x and .y click
				// coordinates with no event target, and this post does the same.
				invoice.Post(null, ("grdInvoiceTemplates$" + row + "$lkEdit.x", "1"), ("grdInvoiceTemplates$" + row + "$lkEdit.y", "1"));
				Assert.Contains("Edit Invoice Template", invoice.Html);
				invoice.Post("btnSubmit", ("teTemplate$Text", "<p>Second [ORDERID]</p>"));
				// One row for en-US now holds the second text.
				Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_BillMgrInvoiceTemplate WHERE PortalID = 0 AND Name = 'My Account Template' AND LanguageLocale = 'en-US' AND Template = '<p>Second [ORDERID]</p>'"));
			}
		}

		/// <summary>An invoice with one line of the employee's hours (50 an hour); its id.</summary>
		private static int BillHours(int employeeId, string invoiceNo, decimal hours)
		{
			// Inserts the invoice, then one detail line priced at 50 with ItemTotal worked out
			// here; for example, 7.5 hours give 375.
			var invoiceId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrInvoice (InvoiceNo, CustomerID, InvoiceDate, PayStatus, PortalId) VALUES (@0, 0, NOW(), 'Unpaid', 0); SELECT LAST_INSERT_ID();", invoiceNo);
			ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrInvoiceDetail (InvoiceID, EmployeeID, ProductID, DetailDate, AdditionalInfo, Price, Quantity, ItemTotal) " +
				"VALUES (@0, @1, 0, NOW(), 'Design review', 50, @2, @3)", invoiceId, employeeId, hours, hours * 50);
			return invoiceId;
		}

		private static void Forget(int invoiceId, int employeeId)
		{
			// Details are deleted before their invoice, and the employee last.
			ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrInvoiceDetail WHERE InvoiceID = @0", invoiceId);
			ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrInvoice WHERE InvoiceID = @0", invoiceId);
			ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrEmployee WHERE EmployeeID = @0", employeeId);
		}

		/// <summary>
		/// Each test opens its own signed-in admin client and disposes it when done.
		/// </summary>
		private static SiteClient Admin() => new SiteClient().SignIn("admin", "Admin#2026");

		/// <summary>
		/// Appends the first eight hex digits of a new GUID, so Unique("Staff") gives Staff
		/// followed by eight characters that differ on each call.
		/// </summary>
		private static string Unique(string stem) => stem + Guid.NewGuid().ToString("N").Substring(0, 8);
	}
}
