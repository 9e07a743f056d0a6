using System.Text;
using iTextSharp.text.pdf;
using Valvilio.DNN.Modules.BillingMgr;
using Xunit;

namespace Valvilio.Tests
{
	public class BillingMgrTests
	{
		[Fact]
		public void InvoiceHtmlBecomesAPdfHoldingTheInvoiceNumber()
		{
			var html = "<html><body><h1>Invoice INV-20417</h1><table class=\"detailtable\"><tr><td>Consulting</td><td>$120.00</td></tr></table></body></html>";

			var pdf = new PDFUtility().GetPDFFromHtml(html);

			Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
			var page = Encoding.ASCII.GetString(new PdfReader(pdf).GetPageContent(1));
			Assert.Contains("INV-20417", page);
			Assert.Contains("Consulting", page);
		}

		[Fact]
		public void AccountNumberIsStoredEncryptedAndShownMasked()
		{
			var stored = "4111222233334444".EncryptAcctNo();

			Assert.DoesNotContain("4111222233334444", stored);
			Assert.Equal("4111222233334444", new GatewayHelper().DecryptMyData(stored));
			Assert.Equal("4****4444", new GatewayHelper().DecryptMyData(stored).MaskAccountNumber());
			Assert.Equal("1234", "1234".MaskAccountNumber());
			Assert.Equal("", ((string)null).EncryptAcctNo());
			Assert.Null(new GatewayHelper().DecryptMyData(""));
		}
	}
}
