/*
 * Checks three pieces of the billing module: filling an HTML invoice template from an invoice and
 * its lines, turning invoice HTML into a PDF, and storing card numbers encrypted and showing them
 * masked. Template generation runs in a separate app domain through InvoiceRun, while its detail
 * and product rows are written straight to the database beforehand and deleted afterwards. The
 * invoice header and customer are built in memory, so only the lines come from the tables.
 */
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using DotNetNuke.Entities.Users;
using iTextSharp.text.pdf;
using Valvilio.DNN.Modules.BillingMgr;
using Xunit;

namespace Valvilio.Tests
{
	public class BillingMgrTests
	{
		[Fact]
		public void InvoiceTemplateGetsItsTokensFilledAndOneDetailRowPerLine()
		{
			// Random portal and invoice ids keep this run's products, details and template apart
			// from other data, and the finally block deletes them by these ids.
			var portalId = 900 + new Random().Next(99);
			var invoiceId = 900000000 + new Random().Next(99999999);
			var templateName = "Test " + Guid.NewGuid().ToString("N");
			var productId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrProduct (ProductName, Description, Price, PortalId) VALUES ('Consulting', 'Hours', 40, @0); SELECT LAST_INSERT_ID();", portalId);
			var hostingId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrProduct (ProductName, Description, Price, PortalId) VALUES ('Hosting', 'Monthly', 20, @0); SELECT LAST_INSERT_ID();", portalId);
			// Two detail rows, 2 × 40 = 80 and 1 × 20 = 20, are stored for an invoice id that has
			// no invoice row; generation reads the lines by id and takes the header from the
			// BillMgrInvoiceInfo passed in.
			ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrInvoiceDetail (InvoiceID, ProductID, Price, Quantity, ItemTotal) VALUES (@0, @1, 40, 2, 80), (@0, @2, 20, 1, 20)", invoiceId, productId, hostingId);
			var run = ModuleDomain.Create<InvoiceRun>(out var domain);
			try
			{
				run.AddTemplate(portalId, templateName);
				var html = run.Generate(portalId, templateName, invoiceId);

				// The date appears in en-US short form because Generate sets the thread culture,
				// and the company's ampersand comes out HTML-encoded.
				Assert.Contains("<img src=\"logo.png\"/><p>Invoice INV-7 of 3/1/2026 for Ann Lee (Lee &amp; Sons)</p>", html);
				// The single template row with class detailrow is repeated once per line, in
				// stored order, with prices formatted as currency.
				Assert.Contains("<table class=\"detailtable\"><tr><th>Item</th></tr><tr class=\"detailrow\"><td>Consulting</td><td>2</td><td>$40.00</td><td>$80.00</td></tr>" +
					"<tr class=\"detailrow\"><td>Hosting</td><td>1</td><td>$20.00</td><td>$20.00</td></tr></table>", html);
				// The total quantity is 2 + 1 = 3; the subtotal, total and status come from the
				// invoice object, not from summing the lines.
				Assert.Contains("<p>Qty 3 Sub $100.00 Total $108.00 Status Open</p>", html);
				// A template name that does not exist for the portal gives an empty string rather
				// than an error.
				Assert.Equal("", run.Generate(portalId, "No such template", invoiceId));
			}
			finally
			{
				AppDomain.Unload(domain);
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrInvoiceDetail WHERE InvoiceID = @0", invoiceId);
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrProduct WHERE PortalId = @0", portalId);
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrInvoiceTemplate WHERE PortalID = @0", portalId);
			}
		}

		/// <summary>Runs invoice generation in an app domain configured as the site (see ModuleDomain).</summary>
		public class InvoiceRun : MarshalByRefObject
		{
			private const string Template = "<html><body><img src=\"[LOGO]\"/><p>Invoice [ORDERID] of [ORDERDATE] for [CUSTOMERFIRSTNAME] [CUSTOMERLASTNAME] ([CUSTOMERCOMPANYNAME])</p>" +
				"<table class=\"detailtable\"><tr><th>Item</th></tr><tr class=\"detailrow\"><td>[PRODUCTNAME]</td><td>[QUANTITY]</td><td>[UNITCOST]</td><td>[LINETOTAL]</td></tr></table>" +
				"<p>Qty [TOTALQUANTITY] Sub [SUBTOTAL] Total [ORDERTOTAL] Status [ORDERSTATUS]</p></body></html>";

			public void AddTemplate(int portalId, string templateName)
			{
				new BillingInvoiceController().AddInvoiceTemplate(new InvoiceTemplateInfo { Name = templateName, Template = Template, PortalID = portalId, LanguageLocale = "en-US" });
			}

			public string Generate(int portalId, string templateName, int invoiceId)
			{
				ModuleDomain.StartRequest();
				// The expected date and currency formats depend on this culture, so it has to be
				// set before GenerateInvoice runs.
				Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
				var customer = new BillMgrCustomerInfo { FirstName = "Ann", LastName = "Lee", CompanyName = "Lee & Sons" };
				var invoice = new BillMgrInvoiceInfo { InvoiceID = invoiceId, InvoiceNo = "INV-7", InvoiceDate = new DateTime(2026, 3, 1), SubTotal = 100m, GrandTotal = 108m, PayStatus = "Open" };
				return new BillMgrInvoice().GenerateInvoice(portalId, customer, invoice, new UserInfo(), new MerchantInfo(), "logo.png", templateName, "Standalone");
			}
		}

		[Fact]
		public void InvoiceHtmlBecomesAPdfHoldingTheInvoiceNumber()
		{
			var html = "<html><body><h1>Invoice INV-20417</h1><table class=\"detailtable\"><tr><td>Consulting</td><td>$120.00</td></tr></table></body></html>";

			var pdf = new PDFUtility().GetPDFFromHtml(html);

			// A PDF file begins with the ASCII header "%PDF".
			Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
			// The text is looked up in the first page's content stream, which holds the drawn
			// strings.
			var page = Encoding.ASCII.GetString(new PdfReader(pdf).GetPageContent(1));
			Assert.Contains("INV-20417", page);
			Assert.Contains("Consulting", page);
		}

		[Fact]
		public void AccountNumberIsStoredEncryptedAndShownMasked()
		{
			// The stored form must not contain the number, yet must decrypt back to it.
			var stored = "4111222233334444".EncryptAcctNo();

			Assert.DoesNotContain("4111222233334444", stored);
			Assert.Equal("4111222233334444", new GatewayHelper().DecryptMyData(stored));
			// The mask keeps the first digit and the last four, with four stars between them; a
			// number of 4 digits is left as it is.
			Assert.Equal("4****4444", new GatewayHelper().DecryptMyData(stored).MaskAccountNumber());
			Assert.Equal("1234", "1234".MaskAccountNumber());
			// Null encrypts to an empty string, and decrypting an empty string gives null, so the
			// two empty forms differ.
			Assert.Equal("", ((string)null).EncryptAcctNo());
			Assert.Null(new GatewayHelper().DecryptMyData(""));
		}
	}
}
