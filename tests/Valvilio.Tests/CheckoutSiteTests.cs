using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Valvilio.Tests
{
	/// <summary>A buyer on the Registration page of the running site: Step1, Step2, Confirm, ConfirmStatus; and the payment notifications.</summary>
	public class CheckoutSiteTests
	{
		private readonly (int TabId, int ModuleId) module;
		private readonly int tabModuleId;

		public CheckoutSiteTests()
		{
			using (var site = new SiteClient())
			{
				module = site.FindModule("EvvaRio");
			}
			tabModuleId = ModuleDomain.Execute("SELECT TabModuleID FROM TabModules WHERE ModuleID = @0", module.ModuleId);
		}

		private void Settings(params string[] nameValues)
		{
			for (var i = 0; i < nameValues.Length; i += 2)
			{
				ModuleDomain.Execute("REPLACE INTO TabModuleSettings (TabModuleID, SettingName, SettingValue) VALUES (@0, @1, @2)", tabModuleId, nameValues[i], nameValues[i + 1]);
			}
		}

		/// <summary>A product of 25.00 that gives a role of its own; its id and the role's.</summary>
		private (int ProductId, int RoleId) Product()
		{
			var roleId = ModuleDomain.Execute("INSERT INTO Roles (PortalID, RoleName) VALUES (0, @0); SELECT LAST_INSERT_ID();", "Gold " + Guid.NewGuid().ToString("N").Substring(0, 6));
			var productId = ModuleDomain.Execute("INSERT INTO Valvilio_RegProducts (ProductName, Price, SalePrice, MemberPrice, QuantityOnHand, RecurringOccurances, RecurAmount, " +
				"RecurDepositAmount, TrialAmount, AddDNNRole, TabModuleId, PortalID, CreatedDate) VALUES ('Gold Membership', 25, 0, 0, 100, 0, 0, 0, 0, @0, @1, 0, NOW()); SELECT LAST_INSERT_ID();",
				roleId + ",", tabModuleId);
			return (productId, roleId);
		}

		/// <summary>Goes through Step1 (product, registration fields) and Step2 (the payment method) and places the order on Confirm.</summary>
		private string Checkout(SiteClient site, string user, int productId, IDictionary<string, string> payment, string firstName = "Ann")
		{
			var page = "/Default.aspx?tabid=" + module.TabId;
			var step1 = "ctr" + module.ModuleId + "_RegistrationMain$Step1$";
			var form = step1 + "ucRegForm$";
			var registered = site.PostBack(page, new Dictionary<string, string>
			{
				[step1 + "rblProducts"] = productId.ToString(), [step1 + "txtQuantity"] = "1", [form + "txtParentFirstName"] = firstName,
				[form + "txtParentLastName"] = "Buyer", [form + "txtEmail"] = user + "@example.com", [form + "txtParentAddress"] = "1 Main St",
				[form + "txtParentCity"] = "Springfield", [form + "ddlCountry"] = "US", [form + "ddlParentState"] = "IL", [form + "txtParentZip"] = "62701",
				[form + "txtUserName"] = user, [form + "txtPassword"] = "Secret#2026", [form + "txtConfirmPassword"] = "Secret#2026", ["__EVENTTARGET"] = form + "btnSubmit"
			});
			if (payment == null)
			{
				return registered;
			}
			var step2 = "ctr" + module.ModuleId + "_RegistrationMain$Step2$";
			var fields = new Dictionary<string, string>(payment)
			{
				[step2 + "txtName"] = "Ann Buyer", [step2 + "txtAddress1"] = "1 Main St", [step2 + "txtCity"] = "Springfield", [step2 + "ddlCountry"] = "US",
				[step2 + "ddlState"] = "IL", [step2 + "txtZip"] = "62701", ["__EVENTTARGET"] = step2 + "btnSubmit"
			};
			site.PostBack(page + "&ctlname=Step2", fields);
			return site.PostBack(page + "&ctlname=Confirm", new Dictionary<string, string> { ["__EVENTTARGET"] = "ctr" + module.ModuleId + "_RegistrationMain$Confirm$btnConfirm" });
		}

		private static int Count(string sql, params object[] values)
		{
			return ModuleDomain.Execute(sql, values);
		}

		[Fact]
		public void RegistrationPageUnderAnotherHostNameShowsTheTrialNotice()
		{
			using (var site = new SiteClient())
			{
				var request = new HttpRequestMessage(HttpMethod.Get, "/Default.aspx?tabid=" + module.TabId);
				request.Headers.Host = "shop.example.test";
				var response = site.Http.SendAsync(request).Result;
				var page = response.Content.ReadAsStringAsync().Result;

				Assert.Equal(HttpStatusCode.OK, response.StatusCode);
				Assert.Contains("trial version!", page);
				Assert.DoesNotContain("trial period has expired", page);
			}
		}

		[Fact]
		public void PaidCheckoutLeavesACustomerAPaymentAndTheProductsRole()
		{
			Settings("Gateway", "MANUAL", "Check", "True", "CreditCard", "False", "ShowPPCheckout", "False", "Moderate", "None");
			var product = Product();
			var user = "b" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var site = new SiteClient())
			{
				var receipt = Checkout(site, user, product.ProductId, new Dictionary<string, string> { ["rblPaymentMethods"] = "Check" });

				Assert.Contains("Thank you for your order", receipt);
				Assert.Equal(1, Count("SELECT COUNT(*) FROM Valvilio_RegPaymentHistory p JOIN Valvilio_RegCustomer c ON c.CustomerID = p.CustomerID " +
					"WHERE c.DNNLogin = @0 AND p.ProductID = @1 AND p.Success = 1 AND p.Amount = 25", user, product.ProductId));
				Assert.Equal(1, Count("SELECT COUNT(*) FROM UserRoles ur JOIN Users u ON u.UserID = ur.UserID WHERE u.Username = @0 AND ur.RoleID = @1", user, product.RoleId));
			}
		}

		/// <summary>Step2's fields for paying by a card that expires in two years.</summary>
		private Dictionary<string, string> CardFields()
		{
			var step2 = "ctr" + module.ModuleId + "_RegistrationMain$Step2$";
			return new Dictionary<string, string>
			{
				["rblPaymentMethods"] = "CreditCard", [step2 + "txtAccountNumber"] = "4111111111111111", [step2 + "ddlExpireMonth"] = "12",
				[step2 + "ddlExpireYear"] = (DateTime.Now.Year % 100 + 2).ToString(), [step2 + "txtCVV2"] = "123"
			};
		}

		[Fact]
		public void DeclinedCardIsShownAndLeavesNoPaidPayment()
		{
			Settings("Gateway", "USAEPAY", "CreditCard", "True", "Check", "False", "ShowPPCheckout", "False", "Moderate", "None");
			var product = Product();
			var user = "b" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var site = new SiteClient())
			{
				var page = Checkout(site, user, product.ProductId, CardFields());

				Assert.Contains("Your payment was declined.", page);
				Assert.Equal(1, Count("SELECT COUNT(*) FROM Valvilio_RegPaymentHistory p JOIN Valvilio_RegCustomer c ON c.CustomerID = p.CustomerID WHERE c.DNNLogin = @0", user));
				Assert.Equal(0, Count("SELECT COUNT(*) FROM Valvilio_RegPaymentHistory p JOIN Valvilio_RegCustomer c ON c.CustomerID = p.CustomerID WHERE c.DNNLogin = @0 AND p.Success = 1", user));
				Assert.Equal(0, Count("SELECT COUNT(*) FROM Users WHERE Username = @0", user));
			}
		}

		[Fact]
		public void RegistrationWithoutAFirstNameIsRefused()
		{
			var product = Product();
			var user = "b" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var site = new SiteClient())
			{
				var page = Checkout(site, user, product.ProductId, null, firstName: "");

				Assert.Contains("ucRegForm_rfvFirstName\" class=\"dnnFormMessage dnnFormError\" style=\"color:Red;\">Required<", page);
				Assert.DoesNotContain("rblPaymentMethods", site.Get("/Default.aspx?tabid=" + module.TabId + "&ctlname=Step2"));
			}
		}

		[Fact]
		public void HostedGatewayPageReturnsToConfirmWhereTheDeclineIsShown()
		{
			Settings("Gateway", "CBOSSHOSTED", "CreditCard", "True", "Check", "False", "ShowPPCheckout", "False", "Moderate", "None");
			var product = Product();
			var user = "b" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var site = new SiteClient())
			{
				var page = Checkout(site, user, product.ProductId, CardFields());

				Assert.Contains("Your transaction has been declined", page);
				Assert.Equal(1, Count("SELECT COUNT(*) FROM Valvilio_RegPaymentHistory p JOIN Valvilio_RegCustomer c ON c.CustomerID = p.CustomerID " +
					"WHERE c.DNNLogin = @0 AND p.Status = 'DECLINED' AND p.Success = 0", user));
			}
		}

		[Fact]
		public void PayPalCancelReturnReachesConfirmWhereThePaymentIsDeclined()
		{
			Settings("Gateway", "PAYPALSTD", "MerchantID", "seller@example.test", "StoreCurrency", "en-US", "CreditCard", "True", "Check", "False", "ShowPPCheckout", "False", "Moderate", "None");
			var product = Product();
			var user = "b" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var site = new SiteClient(followRedirects: false))
			{
				var toPayPal = WebUtility.HtmlDecode(Checkout(site, user, product.ProductId, CardFields()));
				var cancelReturn = new Uri(WebUtility.UrlDecode(Regex.Match(toPayPal, "cancel_return=([^&\"]+)").Groups[1].Value));

				Assert.Contains("&state=IL&", toPayPal);
				Assert.EndsWith("&hosted=1?success=0", cancelReturn.Query);
				Assert.Contains("Your payment has been declined.", site.Get(cancelReturn.PathAndQuery));
				Assert.Equal(1, Count("SELECT COUNT(*) FROM Valvilio_RegPaymentHistory p JOIN Valvilio_RegCustomer c ON c.CustomerID = p.CustomerID " +
					"WHERE c.DNNLogin = @0 AND p.Status = 'DECLINED'", user));
			}
		}

		[Fact]
		public void WorldPayHostedPageIsAskedForTheStoreCurrency()
		{
			Settings("Gateway", "WORLDPAYHOSTED", "MerchantID", "1234", "StoreCurrency", "en-US", "CreditCard", "True", "Check", "False", "ShowPPCheckout", "False", "Moderate", "None");
			var product = Product();
			var user = "b" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var site = new SiteClient(followRedirects: false))
			{
				Assert.Contains("&currency=USD&", WebUtility.HtmlDecode(Checkout(site, user, product.ProductId, CardFields())));
			}
		}

		[Fact]
		public void AuthorizeNetSimReceiptThatTheGatewayDoesNotHoldIsDeclined()
		{
			Settings("Gateway", "AUTHNETHOSTED", "MerchantID", "login", "RegKey", "key", "CreditCard", "True", "Check", "False", "ShowPPCheckout", "False", "Moderate", "None");
			var product = Product();
			var user = "b" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var site = new SiteClient(followRedirects: false))
			{
				var toGateway = WebUtility.HtmlDecode(Checkout(site, user, product.ProductId, CardFields()));
				var receipt = new Uri(WebUtility.UrlDecode(Regex.Match(toGateway, "x_receipt_link_url=([^&\"]+)").Groups[1].Value));
				var answer = new FormUrlEncodedContent(new Dictionary<string, string> { ["x_response_code"] = "1", ["x_trans_id"] = "60000001", ["x_auth_code"] = "A1", ["x_amount"] = "25.00" });
				site.Http.PostAsync(receipt.PathAndQuery, answer).Result.EnsureSuccessStatusCode();

				Assert.Equal(1, Count("SELECT COUNT(*) FROM Valvilio_RegPaymentHistory p JOIN Valvilio_RegCustomer c ON c.CustomerID = p.CustomerID " +
					"WHERE c.DNNLogin = @0 AND p.Status = 'DECLINED' AND p.Success = 0", user));
				Assert.Equal(0, Count("SELECT COUNT(*) FROM UserRoles WHERE RoleID = @0", product.RoleId));
			}
		}

		[Fact]
		public void AuthorizeNetSilentPostAddsAPaymentHistoryRow()
		{
			var subscription = "SUB-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var site = new SiteClient())
			{
				var post = new FormUrlEncodedContent(new Dictionary<string, string>
				{
					["x_response_code"] = "1", ["x_subscription_id"] = subscription, ["x_trans_id"] = "T-1", ["x_cust_id"] = "1", ["x_amount"] = "25.00",
					["x_first_name"] = "Ann", ["x_last_name"] = "Buyer", ["x_method"] = "CC"
				});
				site.Http.PostAsync("/Default.aspx?tabid=" + module.TabId + "&ctl=IPN&mid=" + module.ModuleId + "&Gateway=AUTHORIZE.NET", post).Result.EnsureSuccessStatusCode();

				Assert.Equal(1, Count("SELECT COUNT(*) FROM Valvilio_RegPaymentHistory WHERE TransID = @0 AND Success = 1 AND Amount = 25 AND IsAutoDraft = 1", subscription));
			}
		}
	}
}
