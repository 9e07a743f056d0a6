/*
 * Drives the registration module's admin screens as the admin user, one screen per test, by a GET
 * and then postbacks that carry the page's form fields. The constructor finds the module and
 * copies its tab-module settings under the negated TabModuleID. Dispose deletes whatever the test
 * wrote under the real id and moves the copies back, so settings changed through the screens or by
 * SQL do not outlast the test. Each test adds an eight-hex-digit string, unique per instance, to
 * the names it creates. It then finds rows in the returned HTML with InRow and checks text through
 * Text or rows by SQL. Open, then Post with the last HTML, carries a screen's state from step to
 * step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Valvilio.Tests
{
	/// <summary>Registration's admin screens (007) on the running site, signed in as admin, one job a test.</summary>
	public class RegistrationAdminSiteTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own signed-in client,
		/// disposed in Dispose.
		/// </summary>
		private readonly SiteClient site = new SiteClient().SignIn("admin", "Admin#2026");
		private readonly (int TabId, int ModuleId) module;
		/// <summary>
		/// Eight hex digits of a new GUID, shared by every name one test creates.
		/// </summary>
		private readonly string unique = Guid.NewGuid().ToString("N").Substring(0, 8);

		private readonly int tabModuleId;

		/// <summary>The module's settings are kept aside (under the negative id) and put back after the test, for the checkout's tests.</summary>
		public RegistrationAdminSiteTests()
		{
			// Uses the client's own FindModule to locate the module by its definition name.
			module = site.FindModule("EvvaRio");
			tabModuleId = ModuleDomain.Execute("SELECT TabModuleID FROM TabModules WHERE ModuleID = @0", module.ModuleId);
			// Any copy left under the negative id is deleted first; then every row is copied with
			// its id negated, for example TabModuleID 57 to -57.
			ModuleDomain.Execute("DELETE FROM TabModuleSettings WHERE TabModuleID = -@0; INSERT INTO TabModuleSettings SELECT -TabModuleID, SettingName, SettingValue FROM TabModuleSettings WHERE TabModuleID = @0", tabModuleId);
		}

		public void Dispose()
		{
			// Order matters: the test's rows under the real id are deleted before the copies get
			// their id back, so no name is left with two rows.
			ModuleDomain.Execute("DELETE FROM TabModuleSettings WHERE TabModuleID = @0; UPDATE TabModuleSettings SET TabModuleID = @0 WHERE TabModuleID = -@0", tabModuleId);
			site.Dispose();
		}

		private string Url(string key) => "/Default.aspx?tabid=" + module.TabId + "&mid=" + module.ModuleId + "&ctl=" + key;

		/// <summary>Opens the screen of the key; its controls' names start with the returned prefix.</summary>
		private string Open(string key, string control, out string prefix)
		{
			// For a module id of 12 and the control ManageCoupons, the prefix is
			// "ctr12_ManageCoupons$", followed by the control id.
			prefix = "ctr" + module.ModuleId + "_" + control + "$";
			return site.Get(Url(key));
		}

		/// <summary>Posts the page's form back as a browser does (its fields as shown, changed by fields), raising the target's event.</summary>
		private string Post(string key, string page, string target, params (string Name, string Value)[] fields)
		{
			// Starts from the fields the page shows, so inputs not listed keep their shown values
			// and only those in fields change.
			var form = SiteClient.FormFields(page);
			form["__EVENTTARGET"] = target;
			// Fields are applied after the target, so they override whatever the page showed.
			foreach (var field in fields) form[field.Name] = field.Value;
			return site.Http.PostAsync(Url(key), new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
		}

		/// <summary>The unique name of the control named name in the grid row that shows text.</summary>
		private static string InRow(string page, string text, string name)
		{
			// Each row is taken lazily from a <tr to the nearest </tr>; Last picks the lowest row
			// holding both the text and the control name, and throws when no row does.
			var row = Regex.Matches(page, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().Last(r => r.Value.Contains(text) && r.Value.Contains(name));
			// The postback link quotes its target as &#39;, so the capture is the full posted name
			// that ends in $ and name.
			return Regex.Match(row.Value, "__doPostBack\\(&#39;([^&]*\\$" + name + ")&#39;").Groups[1].Value;
		}

		/// <summary>
		/// Tags become spaces, entities are decoded and runs of whitespace shrink to one space, so
		/// "&lt;td&gt;Ada&lt;/td&gt;&lt;td&gt;Lee&lt;/td&gt;" reads " Ada Lee ".
		/// </summary>
		private static string Text(string page) => Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(page, "<[^>]*>", " ")), "\\s+", " ");

		private int AddCustomer(string lastName)
		{
			// DNNLogin is set to the last name; the new customer's id is returned.
			return ModuleDomain.Execute("INSERT INTO Valvilio_RegCustomer (FirstName, LastName, Email, DNNLogin, PortalID) VALUES ('Ada', @0, @1, @0, 0); SELECT LAST_INSERT_ID()",
				lastName, lastName + "@example.com");
		}

		private int AddPayment(int customerId, string product, decimal amount)
		{
			// An approved payment dated a day ago, whose TransID and InvoiceNo are both "T-" +
			// product.
			return ModuleDomain.Execute("INSERT INTO Valvilio_RegPaymentHistory (CustomerID, ProductName, PayType, PayDate, Amount, Quantity, TransID, Status, InvoiceNo, Success, PortalID) " +
				"VALUES (@0, @1, 'CreditCard', NOW() - INTERVAL 1 DAY, @2, 1, @3, 'Approved', @3, 1, 0); SELECT LAST_INSERT_ID()", customerId, product, amount, "T-" + product);
		}

		[Fact]
		public void SettingSavedShowsOnTheSettingsPageAgain()
		{
			var page = Open("RegProSettings", "RegProSettings", out var p);
			Post("RegProSettings", page, p + "btnSave", (p + "txtRegName", "Camp " + unique), (p + "ddlGateway", "AUTHORIZE.NET"),
				(p + "chkCreditCard", "on"), (p + "cblAcceptedCreditCards$0", "Visa"));

			page = Open("RegProSettings", "RegProSettings", out p);
			// The name was posted as "Camp " + unique but is expected back in the field without
			// the space.
			Assert.Contains("value=\"Camp" + unique + "\"", page);
			Assert.Contains("ctl=IPN&mid=" + module.ModuleId + "?Gateway=AUTHORIZE.NET", page);

			// NMI's address is kept when the PayPal checkout option is off.
			page = Post("RegProSettings", page, p + "ddlGateway", (p + "ddlGateway", "NMI"));
			// Posts from the page the gateway dropdown returned, which holds the NMI fields.
			Post("RegProSettings", page, p + "btnSave", (p + "txtNMIGatewayURL", "http://127.0.0.1/nmi"));
			Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM TabModuleSettings WHERE TabModuleID = @0 AND SettingName = 'NMIGatewayURL' AND SettingValue = @1",
				tabModuleId, "http://127.0.0.1/nmi"));
		}

		[Fact]
		public void ProductWithARoleDiscountIsSavedAndListed()
		{
			// A category tied to this tab module, inserted before the screen is opened.
			ModuleDomain.Execute("INSERT INTO Valvilio_RegCategory (CategoryName, ParentID, TabModuleId, PortalID, SortOrder) VALUES (@0, 0, @1, 0, 0)", "Cat " + unique, tabModuleId);
			var page = Open("ManageProducts", "ManageProducts", out var p);
			page = Post("ManageProducts", page, p + "btnShowAddScreen");
			page = Post("ManageProducts", page, p + "btnAddProduct", (p + "txtProductName", "Plan " + unique), (p + "txtPrice", "20.00"));
			Assert.Contains("Saved Successfully", page);

			// Opens the new product's row for editing, found by its unique name.
			page = Post("ManageProducts", page, InRow(page, "Plan " + unique, "lkEditProduct"));
			page = Post("ManageProducts", page, p + "btnShowAddDiscountScreen");
			page = Post("ManageProducts", page, p + "btnAddMemberPricing", (p + "txtDiscountName", "Members " + unique), (p + "ddlMemberRole", "2"), (p + "txtDiscountPercent", "10"));
			Assert.Contains("Members " + unique + " Registered Users 10", Text(page));
			// Saves the product again, now with the discount added.
			page = Post("ManageProducts", page, p + "btnAddProduct");

			Assert.Contains("Plan " + unique + " 20.00", Text(page));
		}

		[Fact]
		public void CategoryAndCouponAreAdded()
		{
			var page = Open("ManageCategory", "ManageCategory", out var p);
			page = Post("ManageCategory", page, p + "btnShowAddScreen");
			Assert.Contains("Books " + unique, Post("ManageCategory", page, p + "btnSave", (p + "txtCategory", "Books " + unique)));

			page = Open("ManageCoupons", "ManageCoupons", out p);
			// The add form is kept, so the duplicate below is posted from the same form.
			var form = Post("ManageCoupons", page, p + "btnShowAddScreen");
			page = Post("ManageCoupons", form, p + "btnSubmit", (p + "txtCouponCode", "C" + unique), (p + "txtCouponName", "Spring"), (p + "txtDiscountPercent", "10"));
			// lbLast pages to the grid's last page, where the new code is expected.
			Assert.Contains("C" + unique, Post("ManageCoupons", page, p + "lbLast"));
			// A second add with the same code is refused with a message.
			Assert.Contains("Coupon Code 'C" + unique + "' already exist", Post("ManageCoupons", form, p + "btnSubmit", (p + "txtCouponCode", "C" + unique), (p + "txtCouponName", "Again")));
		}

		[Fact]
		public void CustomerIsAddedFoundByFilterAndInTheExport()
		{
			var page = Open("ManageCustomer", "ManageCustomer", out var p);
			page = Post("ManageCustomer", page, p + "btnShowAddScreen");
			page = Post("ManageCustomer", page, p + "btnAddCustomer", (p + "txtFirstName", "Ada"), (p + "txtLastName", "L" + unique), (p + "txtAddress", "1 Main St"),
				(p + "txtCity", "Springfield"), (p + "ddlState", "IL"), (p + "txtZip", "62701"), (p + "txtWorkPhone", "555-0100"), (p + "txtEmail", unique + "@example.com"));
			Assert.Contains("Customer saved.", page);

			page = Post("ManageCustomer", page, p + "btnFilter", (p + "txtSearch", "L" + unique));
			Assert.Contains("Ada L" + unique + " " + unique + "@example.com", Text(page));
			// The export holds the customer as quoted, comma-separated values.
			Assert.Contains("\"Ada\",\"L" + unique + "\"", Post("ManageCustomer", page, p + "btnExport"));
			// Deleting with nothing checked gives a prompt instead.
			Assert.Contains("Please select item(s)", Post("ManageCustomer", page, p + "btnDeleteSelected"));
		}

		[Fact]
		public void OrderDetailShowsItsPayment()
		{
			AddPayment(AddCustomer("O" + unique), "Order" + unique, 12.34m);
			var page = Open("ManageSubscription1", "ManageSubscription1", out var p);
			page = Post("ManageSubscription1", page, p + "btnFilter", (p + "txtSearch", "O" + unique));

			// Opens the order from the filtered row that shows the payment's product.
			page = Post("ManageSubscription1", page, InRow(page, "Order" + unique, "btnEditOrder"));
			Assert.Contains("Ada O" + unique, page);
			Assert.Contains("Transaction T-Order" + unique, Text(page));
			Assert.Contains("Amount 12.34", Text(page));
		}

		[Fact]
		public void SubscriptionCancelThroughTheGatewayIsRefusedAndTheSubscriptionStays()
		{
			// Gateway settings are written directly by SQL; Dispose restores them with the rest.
			foreach (var setting in new[] { ("Gateway", "AUTHORIZE.NET"), ("MerchantID", "unknown-" + unique), ("RegKey", "key"), ("TestMode", "True") })
			{
				ModuleDomain.Execute("REPLACE INTO TabModuleSettings (TabModuleID, SettingName, SettingValue) VALUES (@0, @1, @2)", tabModuleId, setting.Item1, setting.Item2);
			}
			var customerId = AddCustomer("S" + unique);
			// The stored CancelDate is checked below to still be the same year after the refused
			// cancel.
			var subscriptionId = ModuleDomain.Execute("INSERT INTO Valvilio_RegSubscription (CustomerID, PayHistID, ProductName, CreateDate, CancelDate, SubStartDate, TransID, FirstName, LastName, PortalID) " +
				"VALUES (@0, @1, 'Gold', NOW(), '1753-01-01', NOW(), @2, 'Ada', @3, 0); SELECT LAST_INSERT_ID()", customerId, AddPayment(customerId, "Sub" + unique, 5m), "ARB" + unique, "S" + unique);
			var page = Open("ViewSubscription", "ViewSubscriptionHistory", out var p);
			page = Post("ViewSubscription", page, p + "btnSearch", (p + "txtSearch", "S" + unique));

			page = Post("ViewSubscription", page, InRow(page, "ARB" + unique, "lkCancelSubscription1"));
			// The validation summary holds some text, which the test doesn't pin down.
			Assert.Matches("dnnFormValidationSummary\">[^<]+<", page);
			Assert.DoesNotContain("Subscription Cancelled Successfully", page);
			Assert.Equal(1753, ModuleDomain.Execute("SELECT YEAR(CancelDate) FROM Valvilio_RegSubscription WHERE SubscriptionID = @0", subscriptionId));
		}

		[Fact]
		public void TransactionIsListed()
		{
			var header = ModuleDomain.Execute("INSERT INTO Valvilio_RegTranHeader (CustomerID, TranTypeID, TransDate, PortalID) VALUES (@0, 1, NOW(), 0); SELECT LAST_INSERT_ID()", AddCustomer("T" + unique));
			// A line with product 0 and a typed product name, on a deposit header, so the list
			// shows "Deposit" and the typed name.
			ModuleDomain.Execute("INSERT INTO Valvilio_RegTranDetail (TranHeaderID, ProductID, CategoryID, Amount, Quantity, OtherProductName, PortalID) VALUES (@0, 0, 0, 42.5, 2, @1, 0)", header, "Pass" + unique);

			var page = Open("ManageTransactions", "ManageTransactions", out var p);
			Assert.Contains("Ada T" + unique + " Deposit Pass" + unique + " 2", Text(page));
		}

		[Fact]
		public void AddressIsAddedAndEdited()
		{
			var page = Open("ManageShipTo", "ManageShipTo", out var p);
			page = Post("ManageShipTo", page, p + "btnShowAddShipToScreen");
			page = Post("ManageShipTo", page, p + "btnAddShipTo", (p + "txtFirstName", "Bo"), (p + "txtLastName", "Reed"), (p + "txtAddress", unique + " Elm Rd"),
				(p + "txtCity", "Dayton"), (p + "ddlState", "OH"), (p + "txtZip", "45402"), (p + "txtEmail", "bo@example.com"), (p + "txtPriPhone", "555-0199"));
			Assert.Contains(unique + " Elm Rd Dayton OH 45402", Text(page));

			// Opens the new address's row for editing; only the street is changed below, and the
			// other fields keep the values the form shows.
			page = Post("ManageShipTo", page, InRow(page, unique + " Elm Rd", "lkUpdate"));
			page = Post("ManageShipTo", page, p + "btnAddShipTo", (p + "txtAddress", unique + " Oak Ave"));
			Assert.Contains(unique + " Oak Ave Dayton", Text(page));
			Assert.DoesNotContain(unique + " Elm Rd", page);
		}

		[Fact]
		public void MadeUpLicenceKeyIsListedAsNotLicensed()
		{
			var page = Open("ManageLicense", "ManageLicense", out var p);
			page = Post("ManageLicense", page, p + "btnShowAddScreen");
			page = Post("ManageLicense", page, p + "btnAddLicense", (p + "txtLicenseKey", "MADE-UP-" + unique));

			// Captures the status text between the key and the first date after it, written as
			// d/d/d.
			var status = Regex.Match(Text(page), "MADE-UP-" + unique + " (.*?) \\d+/\\d+/\\d+").Groups[1].Value;
			Assert.NotEqual("", status.Trim());
			Assert.DoesNotContain("Licensed", status);
			Assert.DoesNotContain("TrialPeriod", status);
		}

		[Fact]
		public void EmailTemplateIsEditedThenDeleted()
		{
			var page = Open("EmailTemplate", "EmailTemplate", out var p);
			// The template is added first when the list doesn't show one, so the edit below has a
			// row to find.
			if (!page.Contains("Admin Email Template"))
			{
				page = Post("EmailTemplate", Post("EmailTemplate", page, p + "btnShowAddScreen"), p + "btnSubmit", (p + "ddlTemplateName", "Admin Email Template"), (p + "txtTemplateSubject", "New order"));
			}

			page = Post("EmailTemplate", page, InRow(page, "Admin Email Template", "lkEdit"));
			// The editor's text is posted under teTemplate$Text.
			page = Post("EmailTemplate", page, p + "btnSubmit", (p + "txtTemplateSubject", "Order " + unique), (p + "teTemplate$Text", "<p>Order [InvoiceNo]</p>"));
			Assert.Contains("Admin Email Template Order " + unique, Text(page));
			page = Post("EmailTemplate", page, InRow(page, "Admin Email Template", "lkDelete"));
			Assert.DoesNotContain("Admin Email Template Order", Text(page));
		}

		[Fact]
		public void PageTemplateIsCopiedToThePortalThenAddedAndEdited()
		{
			// RegName "Camp " + unique sets the copied file's prefix, which the path below spells
			// without the space.
			ModuleDomain.Execute("REPLACE INTO TabModuleSettings (TabModuleID, SettingName, SettingValue) VALUES (@0, 'RegName', @1)", tabModuleId, "Camp " + unique);
			// With no row for this template, opening the screen is expected to copy the module's
			// file to the portal folder under that prefix.
			ModuleDomain.Execute("DELETE FROM Valvilio_RegPageTemplate WHERE TabModuleID = @0 AND Name = 'ProductMultiColumn'", tabModuleId);
			var file = Path.Combine(SiteClient.Root, ".site", "Portals", "0", "ValvilioRegPro", "Templates", "Camp" + unique + "ProductMultiColumn.ascx");
			try
			{
				var page = Open("PageTemplate", "PageTemplate", out var p);
				Assert.Equal(File.ReadAllText(Path.Combine(SiteClient.Root, ".site", "DesktopModules", "EvvaRio", "Templates", "ProductMultiColumn.ascx")), File.ReadAllText(file));

				// The add screen's submit is posted from the page that showing it returned.
				page = Post("PageTemplate", Post("PageTemplate", page, p + "btnShowAddScreen"), p + "btnSubmit", (p + "teTemplate", "<p>Added</p>"));
				Assert.Contains("Saved Successfully", page);
				page = Post("PageTemplate", Post("PageTemplate", page, InRow(page, "ProductMultiColumn", "lkEdit")), p + "btnSubmit", (p + "teTemplate", "<p>Edited</p>"));
				Assert.Equal("<p>Edited</p>", File.ReadAllText(file));

				// A second add of the same template is refused, and the file keeps the edited
				// text.
				page = Post("PageTemplate", Post("PageTemplate", page, p + "btnShowAddScreen"), p + "btnSubmit", (p + "teTemplate", "<p>Again</p>"));
				Assert.Contains("Template Already Exits", page);
				Assert.Equal("<p>Edited</p>", File.ReadAllText(file));
			}
			finally
			{
				// Runs even when an assertion fails, deleting every file in that folder whose name
				// holds "Camp" + unique.
				foreach (var copy in Directory.GetFiles(Path.GetDirectoryName(file), "*Camp" + unique + "*")) File.Delete(copy);
			}
		}

		[Fact]
		public void DeclinedRecurringPaymentPostIsLoggedToTheFileAndTheAuthorizeNetLog()
		{
			var log = Path.Combine(SiteClient.Root, ".site", "DesktopModules", "EvvaRio", "SilentPostUrl.log");
			// A bare user with an empty salt and hash, given a new role below.
			var userId = ModuleDomain.Execute("INSERT INTO Users (PortalID, Username, PasswordSalt, PasswordHash) VALUES (0, @0, '', ''); SELECT LAST_INSERT_ID()", "R" + unique);
			var roleId = ModuleDomain.Execute("INSERT INTO Roles (PortalID, RoleName) VALUES (0, @0); SELECT LAST_INSERT_ID()", "Member " + unique);
			// The module's Roles setting is written as the role id followed by a comma.
			ModuleDomain.Execute("INSERT INTO UserRoles (UserID, RoleID) VALUES (@0, @1); REPLACE INTO TabModuleSettings (TabModuleID, SettingName, SettingValue) VALUES (@2, 'Roles', @3)",
				userId, roleId, tabModuleId, roleId + ",");
			var customerId = AddCustomer("R" + unique);
			// The customer is tied to this tab module.
			ModuleDomain.Execute("UPDATE Valvilio_RegCustomer SET TabModuleId = @0 WHERE CustomerID = @1", tabModuleId, customerId);
			// The recurring-payment notice is sent as a GET with its x_ fields in the query
			// string.
			site.Get(Url("Recurring") + "&x_response_code=2&x_response_reason_text=Declined&x_subscription_id=S" + unique + "&x_trans_id=T" + unique + "&x_amount=19.95&x_cust_id=" + customerId);

			// The raw query is appended to the log file, which the test reads whole.
			Assert.Contains("x_subscription_id=S" + unique, File.ReadAllText(log));
			Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegAuthorizeNetLog WHERE x_trans_id = @0 AND x_response_code = 2 AND x_amount = 19.95", "T" + unique));
			// The gateway holds no such declined transaction, so the customer keeps the module's roles.
			Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM UserRoles WHERE UserID = @0 AND RoleID = @1", userId, roleId));
		}

		[Fact]
		public void DashboardShowsAPaymentOfTheLast30Days()
		{
			// Ticks count 100-nanosecond units, so dividing by 10,000,000 gives the whole seconds
			// since the year 1, used as the amount.
			AddPayment(AddCustomer("D" + unique), "Top" + unique, DateTime.UtcNow.Ticks / 10000000);

			// The dashboard lists the product name followed by " - ".
			Assert.Contains("Top" + unique + " - ", Open("MenuAdmin", "MenuAdmin", out _));
		}

		[Fact]
		public void FormTemplateSavedFromTheEditorIsReadBackThroughTheFormBuilderApi()
		{
			var page = Open("TemplateEditor", "TemplateEditor", out _);
			// The anti-forgery token is read from the page's hidden input, to be sent as a header.
			var token = Regex.Match(page, "name=\"__RequestVerificationToken\" id=\"[^\"]*\" value=\"([^\"]+)\"").Groups[1].Value;
			var moduleId = Regex.Match(page, "data-module-id=\"(\\d+)\"").Groups[1].Value;
			// Builds a request to the form builder API carrying the module id, the tab id and the
			// token as headers.
			HttpRequestMessage Request(HttpMethod method, string action)
			{
				var request = new HttpRequestMessage(method, "/DesktopModules/TelneLio/API/FormBuilder/" + action);
				request.Headers.Add("ModuleId", moduleId);
				request.Headers.Add("TabId", module.TabId.ToString());
				request.Headers.Add("RequestVerificationToken", token);
				return request;
			}
			var template = "<form><input name=\"Company" + unique + "\" /></form>";
			var save = Request(HttpMethod.Post, "SaveFormBuilderTemplate");
			// The same template is saved as both the admin and the client template, with empty
			// settings and resources objects.
			save.Content = new StringContent(new JObject { ["ModuleType"] = "TemplateEditor", ["AdminTemplate"] = template, ["ClientTemplate"] = template, ["ModuleSettings"] = "{}", ["ArrayResources"] = "{}" }.ToString(), Encoding.UTF8, "application/json");
			Assert.Equal(HttpStatusCode.OK, site.Http.SendAsync(save).Result.StatusCode);

			var read = site.Http.SendAsync(Request(HttpMethod.Get, "GetFormBuilderTemplate?ModuleType=TemplateEditor&EditMode=3")).Result;
			// Reading it back gives the saved template under "data", unchanged.
			Assert.Equal(template, (string)JObject.Parse(read.Content.ReadAsStringAsync().Result)["data"]);
		}
	}
}
