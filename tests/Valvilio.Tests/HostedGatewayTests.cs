using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway;
using Xunit;

namespace Valvilio.Tests
{
	/// <summary>
	/// The hosted gateways: the request each posts to the provider's page and how each
	/// maps the provider's answer. Expected signatures were computed outside .NET (openssl, Python).
	/// </summary>
	public class HostedGatewayTests : IDisposable
	{
		public void Dispose() => HttpContext.Current = null;

		private static ValvilioHostedGateway Gateway(string className)
		{
			var type = typeof(ValvilioHostedGateway).Assembly.GetType("Valvilio.Modules.Gateway." + className, true);
			var gateway = (ValvilioHostedGateway)Activator.CreateInstance(type, true);
			gateway.ShoppingCart = new Cart { OrderID = 42, Total = 12.34m };
			gateway.HostedReturnUrl = "http://localhost/return.aspx";
			gateway.TestMode = true;
			return gateway;
		}

		private static readonly Customer Ann = new Customer { FirstName = "Ann", LastName = "Lee", Email = "ann@example.com", Address1 = "1 High St", City = "Leeds", Zip = "LS1 1AA", Country = "GB" };

		/// <summary>Runs HostedRedirect and returns the auto-posted form's action and fields.</summary>
		private static Dictionary<string, string> Redirect(ValvilioHostedGateway gateway, out string action)
		{
			var page = new StringWriter();
			HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/checkout.aspx", ""), new HttpResponse(page));
			gateway.HostedRedirect(Ann);
			action = Regex.Match(page.ToString(), "<form action='([^']*)'").Groups[1].Value;
			return Regex.Matches(page.ToString(), "<input type='hidden' name='([^']*)' value='([^']*)'>").Cast<Match>()
				.ToDictionary(m => m.Groups[1].Value, m => HttpUtility.HtmlDecode(m.Groups[2].Value));
		}

		/// <summary>Runs HandleHostedReturn on a request to the return page with this query string.</summary>
		private static PaymentStatus Return(ValvilioHostedGateway gateway, string query)
		{
			HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/return.aspx", query), new HttpResponse(new StringWriter()));
			return gateway.HandleHostedReturn();
		}

		[Fact]
		public void AnzPostsASignedOrderAndTakesOnlyASignedApproval()
		{
			var anz = Gateway("ANZGateway");
			anz.MerchantId = "ANZ123";
			anz.UserId = "AC01";
			anz.Password = "0123456789ABCDEF0123456789ABCDEF";

			var form = Redirect(anz, out var action);
			const string answer = "vpc_Amount=1234&vpc_AuthorizeId=A1B2&vpc_MerchTxnRef=42&vpc_Message=Approved&vpc_TransactionNo=555&vpc_TxnResponseCode=0"
				+ "&vpc_SecureHash=CE1ADF81768C0E5C88473963E5F8C35D0EFA4E0F65F744964A3B3FDDEB9CDC0D&vpc_SecureHashType=SHA256";
			var approved = Return(anz, answer);
			var tampered = Return(anz, answer.Replace("vpc_Amount=1234", "vpc_Amount=1"));
			var declined = Return(anz, "vpc_TxnResponseCode=5&vpc_TransactionNo=556&vpc_Message=Declined");

			Assert.Equal("https://migs.mastercard.com.au/vpcpay", action);
			Assert.Equal("TESTANZ123", form["vpc_Merchant"]);
			Assert.Equal("1234", form["vpc_Amount"]);
			Assert.Equal("http://localhost/return.aspx", form["vpc_ReturnURL"]);
			Assert.Equal("5DC7F1A93217DBF50A57CE94DDB4AF7D221D6B7C36FBFDAE74116018B07DF6D2", form["vpc_SecureHash"]);
			Assert.True(approved.Success);
			Assert.Equal("555", approved.TransID);
			Assert.Equal("A1B2", approved.AuthCode);
			Assert.False(tampered.Success);
			Assert.False(declined.Success);
			Assert.Equal("DECLINED", declined.Status);
			Assert.Equal("Declined", declined.Notes);
		}

		[Fact]
		public void PayFastPostsASignedOrderAndMapsThePaymentStatus()
		{
			var payFast = Gateway("PayFastGateway");
			payFast.MerchantId = "10000100";
			payFast.MerchantKey = "46f0cd694581a";
			payFast.NotificationUrl = "http://localhost/ipn.aspx";

			var form = Redirect(payFast, out var action);
			var complete = Return(payFast, "payment_status=COMPLETE&m_payment_id=42&pf_payment_id=1089250");
			var cancelled = Return(payFast, "payment_status=CANCELLED&m_payment_id=42");
			var bare = Return(payFast, "");

			Assert.Equal("https://sandbox.payfast.co.za/eng/process", action);
			Assert.Equal("12.34", form["amount"]);
			Assert.Equal("http://localhost/return.aspx?payment_status=COMPLETE&m_payment_id=42", form["return_url"]);
			Assert.Equal("ec528f79ed89c3472e03025d96cb8739", form["signature"]);
			Assert.True(complete.Success);
			Assert.Equal("1089250", complete.TransID);
			Assert.False(cancelled.Success);
			Assert.Equal("CANCELLED", cancelled.Status);
			Assert.False(bare.Success);
			Assert.Equal("DECLINED", bare.Status);
		}

		[Fact]
		public void SagePayFormEncryptsTheOrderAndReadsTheEncryptedResult()
		{
			var sagePay = Gateway("SagePayHostedGateway");
			sagePay.MerchantId = "shop";
			sagePay.MerchantKey = "0123456789abcdef";
			sagePay.StoreCulture = "en-GB";

			var form = Redirect(sagePay, out var action);
			var crypt = form["Crypt"];
			string order;
			using (var aes = Aes.Create())
			{
				aes.Key = aes.IV = Encoding.UTF8.GetBytes("0123456789abcdef");
				var data = Enumerable.Range(0, (crypt.Length - 1) / 2).Select(i => Convert.ToByte(crypt.Substring(1 + 2 * i, 2), 16)).ToArray();
				order = Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
			}
			var fields = order.Split('&').ToDictionary(f => f.Split('=')[0], f => f.Substring(f.IndexOf('=') + 1));
			var ok = Return(sagePay, "crypt=@2AAD900B0A9ECDF0C568A135F28CF6CE99284BF6F3797B80D9E90483B749FC30A49F75F61EDE7E82217BCB134E3C6B81B9504DB8B025A6765E188E07B207F80122CA862EB174F429795B55C1888CE5A8634D94985AC709D1B56AD7FDC578A9744721B401CE8A4746F486A512D95FCC2E3742160CCFB923D21635C44B1070EC19");
			var notAuthed = Return(sagePay, "crypt=@84D84EC1A6DB306DA6D71C3D2831A7D2D5C58BCE9E83F7CEAEA71C350F438CC99CD174B489C8A796D853DB5FAE7B84006153BFD23462623CF596A6627902AFD4C168DABB19F06D9060CC5892AE63C59DFC0EF63CE87DE5371A618830DAB5F6793FFB3D97D3166AEC4E8AC424EE069F5BADDCA2E37738C9AA0511D0BE95971A1B");

			Assert.Equal("https://test.sagepay.com/gateway/service/vspform-register.vsp", action);
			Assert.Equal("shop", form["Vendor"]);
			Assert.Equal("PAYMENT", form["TxType"]);
			Assert.StartsWith("@", crypt);
			Assert.Equal("12.34", fields["Amount"]);
			Assert.Equal("GBP", fields["Currency"]);
			Assert.StartsWith("42-", fields["VendorTxCode"]);
			Assert.Equal("http://localhost/return.aspx", fields["SuccessURL"]);
			Assert.Equal("Lee", fields["BillingSurname"]);
			Assert.Equal("LS1 1AA", fields["DeliveryPostCode"]);
			Assert.False(fields.ContainsKey("BillingState"));
			Assert.True(ok.Success);
			Assert.Equal("{ABCD-1234}", ok.TransID);
			Assert.Equal("7788", ok.AuthCode);
			Assert.False(notAuthed.Success);
			Assert.Equal("4000 : The Authorisation was Declined by the bank.", notAuthed.Notes);
		}

		[Fact]
		public void SquareAndSwipeTakeOnlyACompletedPayment()
		{
			var square = Gateway("SquareHostedGateway");
			var swipe = Gateway("SwipeHQ");

			var squarePaid = Return(square, "checkoutId=CHK1&referenceId=42&transactionId=TX9");
			var squareOpen = Return(square, "checkoutId=CHK1&referenceId=42");
			var swipeTest = Return(swipe, "result=test-accepted&transaction_id=7&user_data=42");
			var swipeDeclined = Return(swipe, "result=declined&transaction_id=8&user_data=42");
			swipe.TestMode = false;
			var swipeLiveTest = Return(swipe, "result=test-accepted&transaction_id=7&user_data=42");
			var swipeLive = Return(swipe, "result=accepted&transaction_id=9&user_data=42");

			Assert.True(squarePaid.Success);
			Assert.Equal("TX9", squarePaid.TransID);
			Assert.False(squareOpen.Success);
			Assert.True(swipeTest.Success);
			Assert.False(swipeDeclined.Success);
			Assert.False(swipeLiveTest.Success);
			Assert.True(swipeLive.Success);
			Assert.Equal("9", swipeLive.TransID);
		}
	}
}
