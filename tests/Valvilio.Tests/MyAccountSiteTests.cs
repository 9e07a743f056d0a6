using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Valvilio.Tests
{
	/// <summary>The My Account module (008) on the running site, used by `user` on data put in by SQL.</summary>
	public class MyAccountSiteTests
	{
		/// <summary>One visitor's page: each post sends back the hidden fields of the page it came from.</summary>
		private sealed class Page
		{
			private readonly SiteClient site;
			private readonly string path;

			public Page(SiteClient site, string path)
			{
				this.site = site;
				this.path = path;
				Html = site.Get(path);
			}

			public string Html { get; private set; }

			public string Url { get; private set; }

			/// <summary>The posted name of the control whose name ends with "$" + id.</summary>
			public string Name(string id)
			{
				var match = Regex.Match(Html, "[\\w$]*\\$" + Regex.Escape(id) + "\\b");
				Assert.True(match.Success, "no control " + id);
				return match.Value;
			}

			/// <summary>Clicks the control (a postback with it as the event target), with fields by control id.</summary>
			public Page Click(string id, params (string Id, string Value)[] fields)
			{
				var form = new Dictionary<string, string> { ["__EVENTTARGET"] = id.StartsWith("=") ? id.Substring(1) : Name(id), ["__EVENTARGUMENT"] = "" };
				foreach (Match hidden in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				{
					if (!form.ContainsKey(hidden.Groups[1].Value)) form[hidden.Groups[1].Value] = WebUtility.HtmlDecode(hidden.Groups[2].Value);
				}
				foreach (var field in fields) form[field.Id.StartsWith("=") ? field.Id.Substring(1) : Name(field.Id)] = field.Value;
				var response = site.Http.PostAsync(path, new FormUrlEncodedContent(form)).Result;
				Url = response.RequestMessage.RequestUri.ToString();
				Html = response.Content.ReadAsStringAsync().Result;
				return this;
			}
		}

		/// <summary>The My Account page, set up as an administrator would: the Registration page (paying through
		/// Authorize.Net with CIM), the given tab settings; and `user` a Registration customer with a CIM profile.</summary>
		private static string MyAccountPage(SiteClient site, string showWallet = "True", string hidePayments = "False")
		{
			var myAccount = site.FindModule("My Account");
			var registration = site.FindModule("EvvaRio");
			var tabModule = ModuleDomain.Execute("SELECT TabModuleID FROM TabModules WHERE ModuleID = @0", myAccount.ModuleId);
			var regTabModule = ModuleDomain.Execute("SELECT TabModuleID FROM TabModules WHERE ModuleID = @0", registration.ModuleId);
			foreach (var setting in new[] { ("MyAccountRegPage", registration.TabId.ToString()), ("ShowWalletTab", showWallet), ("ShowAddressTab", "True"),
				("ShowInvoiceTab", "True"), ("ShowPayNow", "True"), ("HidePaymentTab", hidePayments), ("MyAccountPayMethods", "Credit Card,CreditCard") })
			{
				ModuleDomain.Execute("REPLACE INTO TabModuleSettings (TabModuleID, SettingName, SettingValue) VALUES (@0, @1, @2)", tabModule, setting.Item1, setting.Item2);
			}
			foreach (var setting in new[] { ("Gateway", "AUTHORIZE.NET"), ("AUTHORIZE.NET-CIM", "True"), ("MerchantID", "login1"), ("RegKey", "key1"), ("TestMode", "True"), ("StoreCurrency", "en-US") })
			{
				ModuleDomain.Execute("REPLACE INTO TabModuleSettings (TabModuleID, SettingName, SettingValue) VALUES (@0, @1, @2)", regTabModule, setting.Item1, setting.Item2);
			}
			ModuleDomain.Execute("INSERT INTO Valvilio_RegCustomer (DNNLogin, FirstName, LastName, Email, Address1, City, State, Zip, Country, PortalID, AuthCustomerID) " +
				"SELECT 'user', 'Una', 'User', 'user@localhost', '1 Main St', 'Springfield', 'IL', '62701', 'US', 0, '900100' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Valvilio_RegCustomer WHERE DNNLogin = 'user')");
			return "/Default.aspx?tabid=" + myAccount.TabId;
		}

		[Fact]
		public void UserNotSignedInIsSentToTheSignInPage()
		{
			using (var site = new SiteClient())
			{
				var page = new Page(site, MyAccountPage(site));

				page.Click("lbSignIn");

				Assert.Contains("/Login.aspx?ReturnUrl=", page.Url);
			}
		}

		[Fact]
		public void WalletKeepsACardEncryptedShowsItMaskedAndDeletesIt()
		{
			using (var site = new SiteClient().SignIn("user", "User#2026"))
			{
				var page = new Page(site, MyAccountPage(site) + "&View=wallet").Click("btnShowAddWallet");
				var before = ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegWallet WHERE DNNLogin = 'user'");

				page.Click("btnSaveWallet", ("txtWalletName", "Travel card"), ("txtAcctNo", ""));
				Assert.Equal(before, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegWallet WHERE DNNLogin = 'user'"));

				page.Click("btnSaveWallet", ("txtWalletName", "Travel card"), ("txtAcctNo", "4111111111111111"), ("txtExpRoute", "1230"));
				Assert.Contains("4****1111", page.Html);
				Assert.DoesNotContain("4111111111111111", page.Html);
				Assert.Equal(0, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegWallet WHERE DNNLogin = 'user' AND AcctNo LIKE '%4111%'"));

				var row = Regex.Match(page.Html, "Travel card.*?([\\w$]+\\$lkDeleteWallet)", RegexOptions.Singleline).Groups[1].Value;
				page.Click("=" + row);
				Assert.DoesNotContain("Travel card", page.Html);
				Assert.Equal(before, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegWallet WHERE DNNLogin = 'user'"));
			}
		}
	}
}
