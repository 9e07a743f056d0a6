/*
 * Drives the My Account module over HTTP against the running site and checks both the HTML it
 * returns and the rows it writes. Each test builds the page with MyAccountPage, which writes
 * tab-module settings through Settings and inserts a customer for `user` when none exists.
 * Settings records each setting's value from before the first change in changedSettings, and
 * Dispose writes those values back. The nested Page class keeps the last HTML it received, so each
 * Click posts that page's hidden fields with an event target, as a WebForms postback does.
 * Products, transactions and invoices go in directly by SQL under names made unique per call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Valvilio.Tests
{
	/// <summary>The My Account module (008) on the running site, used by `user` on data put in by SQL.</summary>
	public class MyAccountSiteTests : IDisposable
	{
		/// <summary>
		/// One entry per tab module and setting name, holding the value from before this test first
		/// changed it, or null when no row existed then; Dispose replays the list.
		/// </summary>
		private readonly List<(int TabModule, string Name, string Value)> changedSettings = new List<(int, string, string)>();

		/// <summary>One visitor's page: each post sends back the hidden fields of the page it came from.</summary>
		private sealed class Page
		{
			private readonly SiteClient site;
			private readonly string path;

			/// <summary>
			/// Fetches the page once on construction; Url stays null until the first Click.
			/// </summary>
			public Page(SiteClient site, string path)
			{
				this.site = site;
				this.path = path;
				Html = site.Get(path);
			}

			public string Html { get; private set; }

			/// <summary>
			/// URI of the request behind the last response, which differs from path when that
			/// response came through a redirect, as the sign-in test checks.
			/// </summary>
			public string Url { get; private set; }

			/// <summary>The posted name of the control whose name ends with "$" + id.</summary>
			public string Name(string id)
			{
				// The lookbehind forces the match to start at the beginning of a full name, and \b
				// rejects longer ids: for "btnSave", "a$b$btnSave" matches whole but
				// "a$b$btnSaveWallet" does not. The first match in the HTML wins.
				var match = Regex.Match(Html, "(?<![\\w$])[\\w$]*\\$" + Regex.Escape(id) + "\\b");
				Assert.True(match.Success, "no control " + id);
				return match.Value;
			}

			/// <summary>Clicks the control (a postback with it as the event target), with fields by control id.</summary>
			public Page Click(string id, params (string Id, string Value)[] fields)
			{
				// Starts from the current HTML's hidden fields only, so a visible input or
				// checkbox is posted only when it is listed in fields.
				var form = SiteClient.HiddenFields(Html);
				// A leading "=" marks a full posted name already found by the test, which is used
				// as is; anything else is resolved through Name.
				form["__EVENTTARGET"] = id.StartsWith("=") ? id.Substring(1) : Name(id);
				form["__EVENTARGUMENT"] = "";
				// Fields follow the same "=" rule and are applied after the two event fields, so
				// ("=__EVENTARGUMENT", v) replaces the empty argument set above.
				foreach (var field in fields) form[field.Id.StartsWith("=") ? field.Id.Substring(1) : Name(field.Id)] = field.Value;
				// Always posts to the path first opened, not to Url, and blocks on the result; a
				// later Click uses the HTML this post returns.
				var response = site.Http.PostAsync(path, new FormUrlEncodedContent(form)).Result;
				Url = response.RequestMessage.RequestUri.ToString();
				Html = response.Content.ReadAsStringAsync().Result;
				return this;
			}
		}

		/// <summary>The My Account page, set up as an administrator would: on the Registration page (paying through the
		/// gateway given, Authorize.Net with CIM by default), tabs shown; and `user` a Registration customer with a CIM
		/// profile. Returns the page's path.</summary>
		private string MyAccountPage(SiteClient site, string gateway = "AUTHORIZE.NET")
		{
			// Both modules are located by definition name, taking the row with the lowest
			// TabModuleID.
			var myAccount = FindModule("My Account");
			var registration = FindModule("EvvaRio");
			Settings(myAccount.ModuleId, ("MyAccountRegPage", registration.TabId.ToString()), ("ShowWalletTab", "True"), ("ShowAddressTab", "True"),
				("ShowInvoiceTab", "True"), ("ShowPayNow", "True"), ("HidePaymentTab", "False"), ("MyAccountPayMethods", "Credit Card,CreditCard"));
			Settings(registration.ModuleId, ("Gateway", gateway), ("AUTHORIZE.NET-CIM", "True"), ("MerchantID", "login1"), ("RegKey", "key1"),
				("TestMode", "True"), ("StoreCurrency", "en-US"));
			// Inserts only when no row for 'user' exists, so repeated runs keep a single customer
			// and CustomerID finds one value.
			ModuleDomain.Execute("INSERT INTO Valvilio_RegCustomer (DNNLogin, FirstName, LastName, Email, Address1, City, State, Zip, Country, PortalID, AuthCustomerID) " +
				"SELECT 'user', 'Una', 'User', 'user@localhost', '1 Main St', 'Springfield', 'IL', '62701', 'US', 0, '900100' FROM DUAL " +
				"WHERE NOT EXISTS (SELECT 1 FROM Valvilio_RegCustomer WHERE DNNLogin = 'user')");
			// Tests request this path; the settings above apply to the tab module found for it.
			return "/Default.aspx?tabid=" + myAccount.TabId;
		}

		/// <summary>Sets the module's tab-module settings; the test puts the old values back when it ends.</summary>
		private void Settings(int moduleId, params (string Name, string Value)[] settings)
		{
			// Settings are stored per tab module, so the module id is first mapped to its
			// TabModuleID.
			var tabModule = ModuleDomain.Execute("SELECT TabModuleID FROM TabModules WHERE ModuleID = @0", moduleId);
			foreach (var setting in settings)
			{
				// The old value is saved only the first time a name changes, so a second call,
				// such as the gateway switch in the subscription test, doesn't overwrite the
				// original with this test's own value.
				if (!changedSettings.Exists(s => s.TabModule == tabModule && s.Name == setting.Name))
				{
					changedSettings.Add((tabModule, setting.Name, Setting(tabModule, setting.Name)));
				}
				// REPLACE INTO inserts the row or replaces one with the same key, so a setting is
				// written whether or not it existed.
				ModuleDomain.Execute("REPLACE INTO TabModuleSettings (TabModuleID, SettingName, SettingValue) VALUES (@0, @1, @2)", tabModule, setting.Name, setting.Value);
			}
		}

		/// <summary>The page and module of the module definition of that name (as the menu finds it, without loading the pages).</summary>
		private static (int TabId, int ModuleId) FindModule(string definition)
		{
			// {0} takes the column; both calls share the same WHERE and ORDER BY with LIMIT 1, so
			// they read the same row and the TabId and ModuleId belong together.
			const string query = "SELECT {0} FROM TabModules tm JOIN Modules m ON m.ModuleID = tm.ModuleID JOIN ModuleDefinitions md ON md.ModuleDefID = m.ModuleDefID " +
				"WHERE md.FriendlyName = @0 ORDER BY tm.TabModuleID LIMIT 1";
			return (ModuleDomain.Execute(string.Format(query, "tm.TabID"), definition), ModuleDomain.Execute(string.Format(query, "m.ModuleID"), definition));
		}

		/// <summary>
		/// Reads a setting's text value over its own connection; ExecuteScalar gives null when no
		/// row matches, and "as string" also turns a database NULL into null, which Dispose treats
		/// as "delete".
		/// </summary>
		private static string Setting(int tabModule, string name)
		{
			using (var connection = new MySqlConnector.MySqlConnection(ModuleDomain.ConnectionString))
			using (var command = new MySqlConnector.MySqlCommand("SELECT SettingValue FROM TabModuleSettings WHERE TabModuleID = @0 AND SettingName = @1", connection))
			{
				command.Parameters.AddWithValue("@0", tabModule);
				command.Parameters.AddWithValue("@1", name);
				connection.Open();
				return command.ExecuteScalar() as string;
			}
		}

		/// <summary>
		/// xUnit disposes the instance after each test, so every setting this test changed is put
		/// back: deleted when it didn't exist before, otherwise rewritten with its old value.
		/// </summary>
		public void Dispose()
		{
			foreach (var setting in changedSettings)
			{
				ModuleDomain.Execute(setting.Value == null ? "DELETE FROM TabModuleSettings WHERE TabModuleID = @0 AND SettingName = @1"
					: "REPLACE INTO TabModuleSettings (TabModuleID, SettingName, SettingValue) VALUES (@0, @1, @2)", setting.TabModule, setting.Name, setting.Value);
			}
		}

		/// <summary>
		/// Queried on each use, so it reflects the row MyAccountPage inserted.
		/// </summary>
		private static int CustomerID => ModuleDomain.Execute("SELECT CustomerID FROM Valvilio_RegCustomer WHERE DNNLogin = 'user'");

		/// <summary>A new product (of a new category) of the Registration module; its id.</summary>
		private static int Product(string name, decimal price)
		{
			// One batch: a category named "Cat " + name, then the product placed in it through
			// LAST_INSERT_ID(), and finally the product's id, which is what the method returns.
			return ModuleDomain.Execute("INSERT INTO Valvilio_RegCategory (CategoryName, PortalID) VALUES (@2, 0); " +
				"INSERT INTO Valvilio_RegProducts (ProductName, Price, CategoryID, PortalID, Recurring, SubscriptionInterval) " +
				"VALUES (@0, @1, LAST_INSERT_ID(), 0, 1, 'Monthly'); SELECT LAST_INSERT_ID()", name, price, "Cat " + name);
		}

		/// <summary>A transaction of `user` (type 1 deposit, 2 withdrawal) of one line; its header id.</summary>
		private static int Transaction(int tranTypeId, int productId, int quantity)
		{
			// Header for `user` dated now; its id is read back in the same batch.
			var header = ModuleDomain.Execute("INSERT INTO Valvilio_RegTranHeader (CustomerID, TranTypeID, TransDate, PortalID) VALUES (@0, @1, NOW(), 0); SELECT LAST_INSERT_ID()", CustomerID, tranTypeId);
			// The detail line copies the product's price into Amount and its category; with an
			// unknown productId the SELECT yields no row and the header stays without lines.
			ModuleDomain.Execute("INSERT INTO Valvilio_RegTranDetail (TranHeaderID, ProductID, CategoryID, Amount, Quantity, PortalID) " +
				"SELECT @0, ProductID, CategoryID, Price, @1, 0 FROM Valvilio_RegProducts WHERE ProductID = @2", header, quantity, productId);
			return header;
		}

		/// <summary>
		/// Appends a space and the first six hex digits of a new GUID, for example "Gold" becomes
		/// "Gold" plus six hex digits, so runs against the same database don't clash.
		/// </summary>
		private static string Unique(string name) => name + " " + Guid.NewGuid().ToString("N").Substring(0, 6);

		[Fact]
		public void UserNotSignedInIsSentToTheSignInPage()
		{
			// A client that has not signed in, so the sign-in link is on the page.
			using (var site = new SiteClient())
			{
				var page = new Page(site, MyAccountPage(site));

				page.Click("lbSignIn");

				// The posted click ends at the login page, with a return address added.
				Assert.Contains("/Login.aspx?ReturnUrl=", page.Url);
			}
		}

		[Fact]
		public void WalletKeepsACardEncryptedShowsItMaskedAndDeletesIt()
		{
			using (var site = new SiteClient().SignIn("user", "User#2026"))
			{
				// View=wallet opens the wallet view, and the first click shows the add form that
				// the saves below post from.
				var page = new Page(site, MyAccountPage(site) + "&View=wallet").Click("btnShowAddWallet");
				var before = ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegWallet WHERE DNNLogin = 'user'");

				// A save with an empty account number must not add a row.
				page.Click("btnSaveWallet", ("txtWalletName", "Travel card"), ("txtAcctNo", ""));
				Assert.Equal(before, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegWallet WHERE DNNLogin = 'user'"));

				// After a valid save the page shows only the first digit, four stars and the last
				// four digits, and the stored AcctNo must not hold the digits in plain text.
				page.Click("btnSaveWallet", ("txtWalletName", "Travel card"), ("txtAcctNo", "4111111111111111"), ("txtExpRoute", "1230"));
				Assert.Contains("4****1111", page.Html);
				Assert.DoesNotContain("4111111111111111", page.Html);
				Assert.Equal(0, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegWallet WHERE DNNLogin = 'user' AND AcctNo LIKE '%4111%'"));

				// Singleline lets .*? cross lines, and being lazy it takes the first delete link
				// after "Travel card", the link of that card's row.
				var row = Regex.Match(page.Html, "Travel card.*?([\\w$]+\\$lkDeleteWallet)", RegexOptions.Singleline).Groups[1].Value;
				page.Click("=" + row);
				Assert.DoesNotContain("Travel card", page.Html);
				// Deleting the card brings the count back to where it was before the test.
				Assert.Equal(before, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegWallet WHERE DNNLogin = 'user'"));
			}
		}

		[Fact]
		public void SettingsSavedByAnAdministratorShowAndHideTheTabs()
		{
			// The admin saves the settings and a separate signed-in user views the result.
			using (var admin = new SiteClient().SignIn("admin", "Admin#2026"))
			using (var site = new SiteClient().SignIn("user", "User#2026"))
			{
				var path = MyAccountPage(site);
				var myAccount = FindModule("My Account");
				var regTab = FindModule("EvvaRio").TabId.ToString();
				// The module's settings screen, reached through ctl=Settings with the module id.
				var settings = "/Default.aspx?tabid=" + myAccount.TabId + "&ctl=Settings&mid=" + myAccount.ModuleId;

				// Click posts only hidden fields plus these, so any checkbox not listed arrives
				// unchecked; here the payment tab is hidden, the address tab is shown and the
				// wallet tab is off.
				new Page(admin, settings).Click("=cmdUpdate", ("ddlRegPage", regTab), ("chkHidePaymentTab", "on"), ("chkShowAddressTab", "on"));
				var page = site.Get(path);
				// With the wallet off and the payment tab hidden, neither the Wallet link nor the
				// Order link appears.
				Assert.DoesNotContain("href=\"#Wallet\"", page);
				Assert.DoesNotContain("href=\"#Order\"", page);
				Assert.Contains("href=\"#AddressBook\"", page);

				// This second save lists only the wallet, so HidePaymentTab is now unchecked and
				// both links return.
				new Page(admin, settings).Click("=cmdUpdate", ("ddlRegPage", regTab), ("chkShowWalletTab", "on"));
				page = site.Get(path);
				Assert.Contains("href=\"#Wallet\"", page);
				Assert.Contains("href=\"#Order\"", page);
			}
		}

		[Fact]
		public void SubscriptionChangeAndCancelShowTheGatewaysAnswer()
		{
			using (var site = new SiteClient().SignIn("user", "User#2026"))
			{
				var path = MyAccountPage(site);
				var gold = Product(Unique("Gold"), 10m);
				var silver = Product(Unique("Silver"), 5m);
				// Earlier subscriptions of `user` are cleared so the one inserted below is the
				// only one listed and its cancel link is the first match.
				ModuleDomain.Execute("DELETE FROM Valvilio_RegSubscription WHERE DNNLogin = 'user'");
				// A payment whose TransID the subscription shares, tying both to the gateway's
				// subscription.
				var payment = ModuleDomain.Execute("INSERT INTO Valvilio_RegPaymentHistory (CustomerID, ProductID, PayType, Amount, Quantity, TransID, Success, Status, PayDate) " +
					"VALUES (@0, @1, 'CreditCard', 10, 1, 'ARB-1', 1, 'APPROVED', NOW()); SELECT LAST_INSERT_ID()", CustomerID, gold);
				var subscription = ModuleDomain.Execute("INSERT INTO Valvilio_RegSubscription (CustomerID, PayHistID, ProductName, TransID, SubStartDate, PortalID, DNNLogin) " +
					"SELECT @0, @1, ProductName, 'ARB-1', NOW(), 0, 'user' FROM Valvilio_RegProducts WHERE ProductID = @2; SELECT LAST_INSERT_ID()", CustomerID, payment, gold);

				// ChangeSubSubmit is posted as a raw target: the event argument carries the new
				// product's id and the hidden field carries the subscription's id.
				var page = new Page(site, path).Click("=ChangeSubSubmit", ("=__EVENTARGUMENT", silver.ToString()), ("hdSubscriptionID", subscription.ToString()));
				// The gateway's authentication failure is shown on the page rather than a success.
				Assert.Contains("User authentication failed due to invalid authentication values.", page.Html);

				// The switch is recorded in changedSettings, so Dispose restores the gateway.
				Settings(FindModule("EvvaRio").ModuleId, ("Gateway", "USAEPAY"));
				// Posts from the page the change returned, so its hidden fields still hold that
				// subscription.
				page.Click("lkCancelSubscription1");
				Assert.Contains("The gateway configured does not support cancel subscriptions!", page.Html);
				// The refused cancel leaves CancelDate null.
				Assert.Equal(0, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegSubscription WHERE SubscriptionID = @0 AND CancelDate IS NOT NULL", subscription));
			}
		}

		[Fact]
		public void PayNowDeclinedLeavesTheInvoiceUnpaidAndTheInvoicePrints()
		{
			using (var site = new SiteClient().SignIn("user", "User#2026"))
			{
				var path = MyAccountPage(site, "USAEPAY");
				var invoiceNo = Unique("INV");
				// An unpaid invoice of 25 for `user`, created before the page loads so it is
				// listed.
				var invoiceId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrInvoice (InvoiceNo, CustomerID, InvoiceDate, SubTotal, GrandTotal, PayStatus, PortalId) " +
					"VALUES (@0, @1, NOW(), 25, 25, 'Unpaid', 0); SELECT LAST_INSERT_ID()", invoiceNo, CustomerID);
				ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrMerchant (MerchantName, Email, Logo, PortalId) SELECT 'Valvilio Store', 'store@localhost', '', 0 FROM DUAL " +
					"WHERE NOT EXISTS (SELECT 1 FROM Valvilio_BillMgrMerchant WHERE PortalId = 0)");
				// The template is inserted once for each of the two locales, each insert guarded
				// by its own NOT EXISTS.
				foreach (var culture in new[] { "", "en-US" })
				{
					ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrInvoiceTemplate (Name, Template, PortalID, LanguageLocale) SELECT 'Invoice Template', " +
						"'<html><body><h1>Invoice</h1><table class=\"detailtable\"><tr><th>Item</th></tr><tr class=\"detailrow\"><td>Line</td></tr></table></body></html>', 0, @0 " +
						"FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Valvilio_BillMgrInvoiceTemplate WHERE Name = 'Invoice Template' AND PortalID = 0 AND LanguageLocale = @0)", culture);
				}

				var page = new Page(site, path);
				// Finds the buy link in the invoice's row, the first lkBuy after the invoice
				// number.
				page.Click("=" + Regex.Match(page.Html, Regex.Escape(invoiceNo) + ".*?([\\w$]+\\$lkBuy)", RegexOptions.Singleline).Groups[1].Value);
				page.Click("ibSubmitPayment", ("txtAccountNumber", "4111111111111111"), ("txtCVV2", "123"), ("ddlExpireMonth", "12"), ("ddlExpireYear", "30"));

				// A declined charge leaves the invoice Unpaid and logs one failed payment under
				// that invoice number.
				Assert.Contains("The payment could not be processed (Declined)", page.Html);
				Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_BillMgrInvoice WHERE InvoiceID = @0 AND PayStatus = 'Unpaid'", invoiceId));
				Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegPaymentHistory WHERE InvoiceNo = @0 AND Success = 0", invoiceNo));

				// The page is reloaded to find the print link, quoted in single quotes and
				// carrying ctl=Invoice with OrderID equal to the invoice id.
				var print = site.Http.GetAsync(Regex.Match(site.Get(path), "href='([^']*ctl=Invoice[^']*OrderID=" + invoiceId + ")'").Groups[1].Value).Result;
				Assert.Equal("application/pdf", print.Content.Headers.ContentType.MediaType);
				// A PDF file begins with the bytes "%PDF".
				Assert.StartsWith("%PDF", print.Content.ReadAsStringAsync().Result);
			}
		}

		[Fact]
		public void TransactionsTabListsTheUsersTransactions()
		{
			using (var site = new SiteClient().SignIn("user", "User#2026"))
			{
				var path = MyAccountPage(site);
				var name = Unique("Coin");
				// A deposit of 4 units of a product priced 2.50.
				Transaction(1, Product(name, 2.5m), 4);

				// The row shows quantity 4, price $2.50 and total $10.00 (4 × 2.50); each $ is
				// escaped, and name holds no regex characters because Unique adds only hex digits.
				Assert.Matches(name + "</td><td>4</td><td>\\$2.50</td><td>\\s*<span[^>]*>\\$10.00", site.Get(path));
			}
		}

		[Fact]
		public void DepositMadeOnTheDepositTabIsRecorded()
		{
			using (var site = new SiteClient().SignIn("user", "User#2026"))
			{
				var product = Product(Unique("Bar"), 10m);
				var page = new Page(site, MyAccountPage(site));

				var other = Unique("Spare");
				// The first line uses a listed product with quantity 3.
				page.Click("btnAddDeposit", ("ddlProducts", product.ToString()), ("txtQuantity", "3"));
				// Selecting -1 is posted first as its own click, then the second line is added
				// with a typed product name and quantity 2.
				page.Click("ddlProducts", ("ddlProducts", "-1")).Click("btnAddDeposit", ("ddlProducts", "-1"), ("txtOtherProduct", other), ("txtQuantity", "2"));
				// Step one's Next leads to the submit step, which takes the notes.
				page.Click("btnDepositStep1Next").Click("btnDepositSubmit", ("txtNotes", "first deposit"));

				Assert.Contains("Your deposit has been recorded.", page.Html);
				// Each added line becomes one Deposit row, matched by product id for the first
				// line and by the typed name for the second.
				Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegTransactionLines WHERE ProductID = @0 AND TranType = 'Deposit' AND Quantity = 3 AND DNNLogin = 'user'", product));
				Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegTransactionLines WHERE ProductName = @0 AND TranType = 'Deposit' AND Quantity = 2 AND DNNLogin = 'user'", other));
			}
		}

		[Fact]
		public void WithdrawalFromADepositInTheInventoryIsRecorded()
		{
			using (var site = new SiteClient().SignIn("user", "User#2026"))
			{
				var path = MyAccountPage(site);
				var product = Product(Unique("Ingot"), 10m);
				var deposit = Transaction(1, product, 3);
				var page = new Page(site, path);

				// Finds the deposit by its header id shown in an lblTHID span, then takes the
				// first select link after it.
				page.Click("=" + Regex.Match(page.Html, "lblTHID[^\"]*\">" + deposit + "</span>.*?([\\w$]+\\$lkSelectDeposit)", RegexOptions.Singleline).Groups[1].Value);
				// Checks the line and withdraws 1 of its 3 units.
				page.Click("btnWithdrawalStep1Next", ("chkSelect", "on"), ("txtWithdrawalQuantity", "1"));
				page.Click("btnWithdrawalSubmit");

				Assert.Contains("Your withdrawal has been recorded.", page.Html);
				Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegTransactionLines WHERE ProductID = @0 AND TranType = 'Withdrawal' AND Quantity = 1", product));
			}
		}

		[Fact]
		public void AddressBookTabAddsAnAddress()
		{
			using (var site = new SiteClient().SignIn("user", "User#2026"))
			{
				var street = Unique("Elm St");
				// Opens the add-address form before posting the new address.
				var page = new Page(site, MyAccountPage(site)).Click("btnShowAddShipToScreen");

				page.Click("btnAddShipTo", ("txtFirstName", "Una"), ("txtLastName", "User"), ("txtAddress", street), ("txtCity", "Springfield"),
					("ddlCountry", "US"), ("ddlState", "IL"), ("txtZip", "62701"), ("txtEmail", "user@localhost"), ("txtPriPhone", "555-0100"));

				Assert.Contains(street, page.Html);
				// The address shows on the page and is stored once for `user`, matched by its
				// unique street.
				Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegShipTo WHERE Address1 = @0 AND DNNLogin = 'user'", street));
			}
		}

		[Fact]
		public void AuthorizeNetProfilesTabShowsTheGatewaysAnswer()
		{
			using (var site = new SiteClient().SignIn("user", "User#2026"))
			{
				// The tabs and the gateway's answer are in the first GET, so no postback is
				// needed.
				var page = site.Get(MyAccountPage(site));

				Assert.Contains("href=\"#AuthCIM\"", page);
				Assert.Contains("E00007 User authentication failed due to invalid authentication values.", page);
			}
		}
	}
}
