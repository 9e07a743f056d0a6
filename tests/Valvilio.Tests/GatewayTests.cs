/*
 * Checks gateway code that works on its own inputs: the factories' codes, the manual gateway, and
 * base-class helpers. ProbeGateway and ProbeMeSRequest exist only to expose protected members of
 * the classes they extend. The last tests build subscription calls through ARBManager and PayPal
 * addresses through PayPalHelper, then read what comes back.
 */
using System;
using System.Web;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway;
using Valvilio.Modules.Gateway.ARB;
using Valvilio.Modules.Gateway.PayPal;
using Xunit;

namespace Valvilio.Tests
{
	public class GatewayTests
	{
		/// <summary>Opens the base class's helpers to the tests.</summary>
		private sealed class ProbeGateway : ValvilioGateway
		{
			public override string Name => "probe";

			/// <summary>
			/// Each probe method passes its arguments in the same order to the protected helper it
			/// wraps.
			/// </summary>
			public CreditCardType Card(string number) => GetCreditCardType(number);

			public string TrialEnd(string interval, int occurrences, string start, string setup) => CalcTrialEndDate(interval, occurrences, start, setup);

			public string Node(string xml, string name) => GetNodeValue(xml, name);

			public string Currency(string culture) => GetCurrency(culture);
		}

		/// <summary>Opens the MeS request's parser to the tests.</summary>
		private sealed class ProbeMeSRequest : Valvilio.Modules.Gateway.MerchantESolutions.MerchanteSolutionsRequest
		{
			public void Parse(string response) => parseResponse(response);
		}

		[Fact]
		public void FactoriesMakeTheGatewayOfTheCodeAndRefuseAnUnknownCode()
		{
			Assert.Equal("SagePayDirect3dSecureGateway", ValvilioDirectGateway.Create("SAGEPAYDIRECT3DSECURE").GetType().Name);
			Assert.Equal("SpanishConfederationGateway", ValvilioHostedGateway.Create("SPANISHCONFEDERATION").GetType().Name);
			Assert.Equal("PayPalStandardGateway", ValvilioHostedIPNGateway.Create("PAYPALSTD").GetType().Name);
			// Codes are matched as written: MANUAL makes a gateway in the next test, but Manual is
			// refused with NotImplementedException. A code the hosted factory lacks is refused the
			// same way.
			Assert.Throws<NotImplementedException>(() => ValvilioDirectGateway.Create("Manual"));
			// PAYPALSTD is known to both the hosted and the hosted-IPN factory, and both make the
			// same class from it.
			Assert.Equal("PayPalStandardGateway", ValvilioHostedGateway.Create("PAYPALSTD").GetType().Name);
			Assert.Throws<NotImplementedException>(() => ValvilioHostedGateway.Create("GOOGLECHECKOUT"));
		}

		[Fact]
		public void ManualGatewayLeavesThePaymentPending()
		{
			var gateway = ValvilioDirectGateway.Create("MANUAL");

			// The manual gateway accepts a null customer and a null account and still reports
			// success.
			var status = gateway.Process(null, null);

			Assert.True(status.Success);
			Assert.Equal("PENDING", status.Status);
			Assert.Equal("Awaiting payment", status.Notes);
			Assert.Equal(string.Empty, status.TransID);
		}

		[Fact]
		public void CardBrandFollowsTheLeadingDigits()
		{
			var gateway = new ProbeGateway();

			Assert.Equal(CreditCardType.Visa, gateway.Card("4111111111111111"));
			Assert.Equal(CreditCardType.MasterCard, gateway.Card("5500000000000004"));
			// The brand follows the leading digits. A 4 gives Visa, 55 and 2221 give MasterCard,
			// 37 gives Amex, and 6011 and 65 give Discover. A number that matches none of these
			// throws ArgumentException.
			Assert.Equal(CreditCardType.MasterCard, gateway.Card("2221000000000009"));
			Assert.Equal(CreditCardType.Amex, gateway.Card("378282246310005"));
			Assert.Equal(CreditCardType.Discover, gateway.Card("6011111111111117"));
			Assert.Equal(CreditCardType.Discover, gateway.Card("6500000000000002"));
			Assert.Throws<ArgumentException>(() => gateway.Card("3530111333300000"));
		}

		[Fact]
		public void MeSAnswerWithARepeatedFieldIsReadToItsEnd()
		{
			var request = new ProbeMeSRequest();

			// auth_response_text appears twice. Parsing goes on past the repeat, so error_code 000
			// is still read and hasError is false.
			request.Parse("transaction_id=9&auth_response_text=Exact Match&auth_response_text=Approved&error_code=000");

			Assert.False(request.hasError());
			Assert.Equal("9", request.getResponseField("transaction_id"));
		}

		[Fact]
		public void TrialEndsAfterItsIntervalsFromTheRecurringStart()
		{
			var gateway = new ProbeGateway();

			// Monthly with two occurrences and StartXDays ends two months after the given start,
			// and a start on a month's last day ends on a month's last day again. Weekly with
			// three ends 21 days after the start. StartNow and PromptUser ignore the start, even
			// an empty one, and count from today.
			Assert.Equal("2026-03-31", gateway.TrialEnd("Monthly", 2, "2026-01-31", "StartXDays"));
			Assert.Equal("2026-02-21", gateway.TrialEnd("Weekly", 3, "2026-01-31", "PreDefined"));
			Assert.Equal(DateTime.Today.AddDays(5).ToString("yyyy-MM-dd"), gateway.TrialEnd("Daily", 5, "2020-01-01", "StartNow"));
			Assert.Equal(DateTime.Today.AddYears(1).ToString("yyyy-MM-dd"), gateway.TrialEnd("Yearly", 1, "", "PromptUser"));
		}

		[Fact]
		public void ReplyValuesAreReadFromTheFirstMatchingElement()
		{
			var gateway = new ProbeGateway();
			var reply = "<Response valid=\"1\"><Success>1</Success><TxnId>42</TxnId><TxnIdRef>7</TxnIdRef><URI x=\"y\">https://pay</URI></Response>";

			// The element is found by its exact name, so TxnIdRef is not read for TxnId.
			// Attributes on an element don't stop its text being read. A missing element gives an
			// empty string, not null. GetCurrency turns a culture name into its currency code.
			Assert.Equal("42", gateway.Node(reply, "TxnId"));
			Assert.Equal("https://pay", gateway.Node(reply, "URI"));
			Assert.Equal(string.Empty, gateway.Node(reply, "AuthCode"));
			Assert.Equal("GBP", gateway.Currency("en-GB"));
		}

		[Fact]
		public void SubscriptionCallsThatNoGatewayTakesAreDeclined()
		{
			var arb = new ARBManager("login", "key", true);

			// COMMWEB has no cancel support and gets the fixed declined note. The EWAY cancel and
			// the PAYPALSTD update also come back unsuccessful.
			var unsupported = arb.CancelSubscription(1, "S-1", "0", "COMMWEB", "login", "key", "", true);
			var eway = arb.CancelSubscription(1, "R-1", "C-1", "EWAY", "id", "user", "pwd", true);
			var update = arb.UpdateSubscription(1, "S-1", "Gold", null, null, null, null, null, "PAYPALSTD", "login", "key", true,
				9.99m, DateTime.Today, "Ann Lee", "1 Main St", "Town", "CA", "US", "90001", 12);

			Assert.False(unsupported.Success);
			Assert.Equal("DECLINED", unsupported.Status);
			Assert.Equal("The gateway configured does not support cancel subscriptions!", unsupported.Notes);
			Assert.False(eway.Success);
			Assert.False(update.Success);
		}

		[Fact]
		public void PayPalStandardAddressCarriesTheOrderAndTheSchedule()
		{
			var helper = new PayPalHelper { TestMode = true, MerchantEmail = "shop@example.com", Currency = "en-GB", InvoiceNo = "77", Amount = 25m };

			// In the cart address, items are numbered from 1, so item_name_2 is the second name.
			// Prices are written with two decimals (2.5 gives 2.50), and Currency en-GB becomes
			// GBP.
			var cart = HttpUtility.ParseQueryString(new Uri(helper.GetSubmitUrl(2, new[] { "Gold", "Tea" }, new[] { 10m, 2.5m }, new[] { 1, 4 }, 1.5m, 3m, "77", 0.5m, 25m)).Query);
			helper.SubscriptionInterval = "Quarterly";
			// Quarterly becomes a period of 3 months (p3 is 3, t3 is M). With 9999 occurrences no
			// srt is sent at all, and a3 is Amount written with two decimals.
			helper.RecurringOccurances = 9999;
			var url = helper.GetSubmitUrlRecurring();
			var recurring = HttpUtility.ParseQueryString(new Uri(url).Query);

			// TestMode sends both addresses to the PayPal sandbox.
			Assert.StartsWith("https://www.sandbox.paypal.com/cgi-bin/webscr?", url);
			Assert.Equal("_cart", cart["cmd"]);
			Assert.Equal("77", cart["invoice"]);
			Assert.Equal("77", cart["custom"]);
			Assert.Equal("GBP", cart["currency_code"]);
			Assert.Equal("Tea", cart["item_name_2"]);
			Assert.Equal("2.50", cart["amount_2"]);
			Assert.Equal("4", cart["quantity_2"]);
			Assert.Equal("sale", cart["paymentaction"]);
			Assert.Equal("_xclick-subscriptions", recurring["cmd"]);
			Assert.Equal("25.00", recurring["a3"]);
			Assert.Equal("3", recurring["p3"]);
			Assert.Equal("M", recurring["t3"]);
			Assert.Null(recurring["srt"]);
			Assert.Equal("77", recurring["custom"]);
		}
	}
}
