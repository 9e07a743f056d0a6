/*
 * Drives gateways whose generated SOAP proxy takes its service address from the gateway assembly's
 * settings. Gateway() points that setting at the SoapResponder and builds the gateway class by
 * reflection. Each test then sets service.Reply to a canned envelope, calls Process, and checks
 * two things: the status the gateway returns, and, through Sent, the request the responder took
 * last. Envelope wraps every reply body, and ExactReply and UGSPayReply build the SOAP-encoded
 * bodies that two of the proxies read. The settings object is shared by the whole process, so each
 * call to Gateway points it again at this test's own responder.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway;
using Xunit;

namespace Valvilio.Tests
{
	/// <summary>
	/// Gateways that talk to their service through a generated SOAP proxy whose address is one of 005's settings:
	/// the test points the setting at a small SOAP responder on 127.0.0.1 and reads what the gateway made of the reply.
	/// </summary>
	public class GatewayProxyTests : IDisposable
	{
		/// <summary>
		/// A format string with one slot, {0}, for the body. It declares the SOAP encoding and
		/// schema-instance namespaces because the replies below carry xsi:type attributes and
		/// SOAP-encoded references.
		/// </summary>
		private const string Envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soapenc=\"http://schemas.xmlsoap.org/soap/encoding/\"><soap:Body soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">{0}</soap:Body></soap:Envelope>";

		/// <summary>
		/// xUnit makes a new instance of the class for each test, so each test gets its own
		/// responder, and Dispose stops it.
		/// </summary>
		private readonly SoapResponder service = new SoapResponder();

		public void Dispose()
		{
			service.Dispose();
			// The UGSPay test sets a current request. Clearing it here keeps that context from
			// reaching code that runs later on the same thread.
			HttpContext.Current = null;
		}

		[Fact]
		public void ExactSaleSendsTheCardAndMapsTheApproval()
		{
			service.Reply = ExactReply("00", "Transaction Normal", "ET1234", "1001");

			var status = Exact().Process(new Customer { Email = "ann@example.com" }, Card());

			Assert.True(status.Success);
			Assert.Equal("Approved", status.Status);
			Assert.Equal("ET1234", status.AuthCode);
			Assert.Equal("1001", status.TransID);
			Assert.Equal("Transaction Normal", status.Notes);
			// The MerchantId set in Exact() replaces the one Gateway() sets, so ExactID shows the
			// override. DollarAmount is the cart total 25.50m from Gateway() written with two
			// decimals, Expiry_Date is the card's ExpireDate as given, and Client_Email is the
			// customer's Email.
			Assert.Equal("A00001-01", Sent("ExactID"));
			Assert.Equal("00", Sent("Transaction_Type"));
			Assert.Equal("25.50", Sent("DollarAmount"));
			Assert.Equal("4111111111111111", Sent("Card_Number"));
			Assert.Equal("1230", Sent("Expiry_Date"));
			Assert.Equal("ann@example.com", Sent("Client_Email"));
		}

		[Fact]
		public void ExactErrorReplyGivesAFailedStatus()
		{
			service.Reply = ExactReply("22", "Invalid Credit Card Number", "", "");

			var status = Exact().Process(new Customer { Email = "ann@example.com" }, Card());

			Assert.False(status.Success);
			Assert.Equal("Declined", status.Status);
			Assert.Equal("Invalid Credit Card Number", status.Notes);
			// The error reply carries an empty SequenceNo, and the status holds null for TransID
			// rather than an empty string.
			Assert.Null(status.TransID);
		}

		[Fact]
		public void UGSPayAuthorizeOnlyAsksForAnAuthorizationAndMapsItsReply()
		{
			var gateway = Gateway("UGSPayGateway", "ZenvaZa_UGSPay_Interface");
			// Mono's XML serializer reads the web configuration while a request is current: map the proxy before there is one.
			new Modules.Gateway.UGSPay.Interface().Dispose();
			HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
			gateway.DefaultCountry = "US";
			gateway.AuthorizeOnly = true;

			// The first reply authorizes. askedForAuthorization is read from service.Request
			// straight after that call, before the second call replaces the request.
			service.Reply = UGSPayReply("AuthorizeTransaction", 5150, "Authorized", "");
			var authorized = gateway.Process(new Customer { Email = "ann@example.com", HomePhone = "555-0100" }, Card());
			var askedForAuthorization = XDocument.Parse(service.Request).Descendants().Any(e => e.Name.LocalName == "AuthorizeTransaction");

			service.Reply = UGSPayReply("AuthorizeTransaction", 5151, "Declined", "Card refused");
			var declined = gateway.Process(new Customer { Email = "ann@example.com" }, Card());

			Assert.True(askedForAuthorization);
			// Sent reads the latest request, so these values come from the second, declined call.
			// websiteID is the MerchantId from Gateway(), and amount is the 25.50 total in cents,
			// 2550. currency follows DefaultCountry US, and cardExpireYear widens the two-digit
			// year of ExpireDate 1230 to 2030.
			Assert.Equal("1234", Sent("websiteID"));
			Assert.Equal("2550", Sent("amount"));
			Assert.Equal("USD", Sent("currency"));
			Assert.Equal("2030", Sent("cardExpireYear"));
			Assert.True(authorized.Success);
			Assert.Equal("Authorized", authorized.Status);
			Assert.Equal("5150", authorized.TransID);
			Assert.False(declined.Success);
			Assert.Equal("Declined", declined.Status);
			Assert.Equal("Card refused", declined.Notes);
		}

		[Fact]
		public void Check2PaySendsTheCheckToTheServiceAndMapsItsReply()
		{
			service.Reply = string.Format(Envelope, "<SendTransactionsActionResponse xmlns=\"http://tempuri.org/\"><SendTransactionsActionResult>Success: transaction saved</SendTransactionsActionResult></SendTransactionsActionResponse>");
			var gateway = Gateway("Check2PayGateway", "ZenvaZa_Check2Pay_SaveTransactions");
			gateway.GatewayKey = "sk-9";
			var account = new Account { AccountNumber = "000123456789", ACHRoutingNumber = "011000015", ACHDescription = "First Bank", NameOnAccount = "Ann Marie Lee", CardHolderAddress = "12 Main St", CardHolderCity = "Town", CardHolderState = "IL", CardHolderZip = "62701" };

			var approved = gateway.Process(new Customer { Email = "ann@example.com", HomePhone = "555" }, account);

			Assert.True(approved.Success);
			Assert.Equal("Approved", approved.Status);
			Assert.Equal("Success: transaction saved", approved.Notes);
			// strUserName and strPassword come from the MerchantId and MerchantKey set in
			// Gateway(), and strSecureKey comes from GatewayKey.
			Assert.Equal("1234", Sent("strUserName"));
			Assert.Equal("secret", Sent("strPassword"));
			Assert.Equal("sk-9", Sent("strSecureKey"));
			// Name and street are split before they are sent. The first word of NameOnAccount
			// becomes strFirstName and the rest becomes strLastName. The leading number of
			// CardHolderAddress becomes strStreetNumber, and the rest becomes strStreetName.
			Assert.Equal("Ann", Sent("strFirstName"));
			Assert.Equal("Marie Lee", Sent("strLastName"));
			Assert.Equal("12", Sent("strStreetNumber"));
			Assert.Equal("Main St", Sent("strStreetName"));
			Assert.Equal("011000015", Sent("strRoutingNo"));
			Assert.Equal("000123456789", Sent("strAccountNumber"));
			Assert.Equal("25.50", Sent("strAmount"));

			// The same gateway and account get a second result text, which the gateway declines;
			// the text is kept as Notes.
			service.Reply = string.Format(Envelope, "<SendTransactionsActionResponse xmlns=\"http://tempuri.org/\"><SendTransactionsActionResult>Invalid routing number</SendTransactionsActionResult></SendTransactionsActionResponse>");
			var declined = gateway.Process(new Customer(), account);

			Assert.False(declined.Success);
			Assert.Equal("Declined", declined.Status);
			Assert.Equal("Invalid routing number", declined.Notes);
		}

		private ValvilioDirectGateway Exact()
		{
			var gateway = Gateway("EXactGateway", "ZenvaZa_EXact_Service");
			gateway.MerchantId = "A00001-01";
			return gateway;
		}

		/// <summary>Makes the internal gateway class and points the proxy's address setting at the responder.</summary>
		private ValvilioDirectGateway Gateway(string className, string setting)
		{
			var assembly = typeof(ValvilioDirectGateway).Assembly;
			// Settings.Default is reached by reflection because the Properties.Settings class is
			// not visible to the tests. Writing through the ApplicationSettingsBase indexer
			// changes the value in memory for the running process. The proxy the gateway builds is
			// expected to read the responder's address from there.
			var settings = (ApplicationSettingsBase)assembly.GetType("Valvilio.Modules.Gateway.Properties.Settings", true).GetProperty("Default").GetValue(null);
			settings[setting] = service.Address;
			// With true as the second argument, Activator may use a non-public constructor.
			// GetType with true throws on a wrong class name instead of returning null.
			var gateway = (ValvilioDirectGateway)Activator.CreateInstance(assembly.GetType("Valvilio.Modules.Gateway." + className, true), true);
			gateway.MerchantId = "1234";
			gateway.MerchantKey = "secret";
			gateway.ShoppingCart = new Cart { Total = 25.50m };
			return gateway;
		}

		private string Sent(string element)
		{
			// Takes the first descendant whose local name matches, ignoring namespaces, so the
			// SOAP prefixes don't matter. First throws when the element was not sent, and Value is
			// the element's text.
			return XDocument.Parse(service.Request).Descendants().First(e => e.Name.LocalName == element).Value;
		}

		private static Account Card()
		{
			// ExpireDate is the month followed by a two-digit year. Exact sends it as given, and
			// UGSPay turns its year into 2030.
			return new Account { AccountNumber = "4111111111111111", ExpireDate = "1230", CVV2 = "123", NameOnAccount = "Ann Lee", CardHolderZip = "62701", CardHolderCountry = "US" };
		}

		private static string ExactReply(string code, string message, string authorization, string sequence)
		{
			// SendAndCommitResult points by href to a separate TransactionResult element with id1,
			// the SOAP-encoded multi-reference form. The proxy has to follow that reference to
			// read the four result fields.
			return string.Format(Envelope,
				"<tns:SendAndCommitResponse xmlns:tns=\"http://secure2.e-xact.com/vplug-in/transaction/rpc-enc/Response\"><SendAndCommitResult href=\"#id1\"/></tns:SendAndCommitResponse>" +
				"<types:TransactionResult id=\"id1\" xsi:type=\"types:TransactionResult\" xmlns:types=\"http://secure2.e-xact.com/vplug-in/transaction/rpc-enc/encodedTypes\">" +
				"<Authorization_Num xsi:type=\"xsd:string\">" + authorization + "</Authorization_Num><EXact_Resp_Code xsi:type=\"xsd:string\">" + code + "</EXact_Resp_Code>" +
				"<EXact_Message xsi:type=\"xsd:string\">" + message + "</EXact_Message><SequenceNo xsi:type=\"xsd:string\">" + sequence + "</SequenceNo></types:TransactionResult>");
		}

		private static string UGSPayReply(string method, int transactionId, string state, string error)
		{
			// The response element is named after the method plus Response, in the urn:Interface
			// namespace, and its errorcode is left empty. The transaction id goes out as an
			// xsd:int and is read back as the string TransID.
			return string.Format(Envelope,
				"<ns1:" + method + "Response xmlns:ns1=\"urn:Interface\"><return xsi:type=\"ns1:AuthorizationResponse\">" +
				"<transactionID xsi:type=\"xsd:int\">" + transactionId + "</transactionID><orderID xsi:type=\"xsd:string\">o-1</orderID>" +
				"<status xsi:type=\"xsd:string\">" + state + "</status><errorcode xsi:type=\"xsd:string\"></errorcode>" +
				"<errormessage xsi:type=\"xsd:string\">" + error + "</errormessage></return></ns1:" + method + "Response>");
		}
	}
}
