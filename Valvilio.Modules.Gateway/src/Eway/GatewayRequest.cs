/*
 * Holds the fields of one eWAY XML card payment and serializes them into a single ewaygateway
 * request document, one child element per property in a fixed order.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Valvilio.Modules.Gateway.Eway
{
	/// <summary>
	/// One card payment for the eWAY XML gateway; ToXml gives the request body.
	/// </summary>
	public class GatewayRequest
	{
		public string EwayCustomerID { get; set; }
		/// <summary>
		/// Decimal currency amount; ToXml scales it to whole cents.
		/// </summary>
		public decimal InvoiceAmount { get; set; }
		public string PurchaserFirstName { get; set; }
		public string PurchaserLastName { get; set; }
		public string PurchaserEmailAddress { get; set; }
		public string PurchaserAddress { get; set; }
		public string PurchaserPostalCode { get; set; }
		public string InvoiceDescription { get; set; }
		public string InvoiceReference { get; set; }
		public string CardHolderName { get; set; }
		public string CardNumber { get; set; }
		public string CardExpiryMonth { get; set; }
		public string CardExpiryYear { get; set; }
		public string CVN { get; set; }
		public string EwayOption1 { get; set; }
		public string EwayOption2 { get; set; }
		public string EwayOption3 { get; set; }

		/// <summary>
		/// The amount goes in cents, so 12.34 is sent as 1234.
		/// </summary>
		public string ToXml()
		{
			// Element names and order are fixed; a null property becomes an empty element and
			// ewayTrxnNumber is always sent empty. Math.Round on the decimal rounds halves to
			// even, so 0.125 gives 12.5 cents and is sent as 12. Invariant culture keeps the
			// digits free of locale formatting, and DisableFormatting yields one line with no
			// indentation.
			return new XElement("ewaygateway",
				new XElement("ewayCustomerID", EwayCustomerID),
				new XElement("ewayTotalAmount", Convert.ToInt64(Math.Round(InvoiceAmount * 100)).ToString(CultureInfo.InvariantCulture)),
				new XElement("ewayCustomerFirstName", PurchaserFirstName),
				new XElement("ewayCustomerLastName", PurchaserLastName),
				new XElement("ewayCustomerEmail", PurchaserEmailAddress),
				new XElement("ewayCustomerAddress", PurchaserAddress),
				new XElement("ewayCustomerPostcode", PurchaserPostalCode),
				new XElement("ewayCustomerInvoiceDescription", InvoiceDescription),
				new XElement("ewayCustomerInvoiceRef", InvoiceReference),
				new XElement("ewayCardHoldersName", CardHolderName),
				new XElement("ewayCardNumber", CardNumber),
				new XElement("ewayCardExpiryMonth", CardExpiryMonth),
				new XElement("ewayCardExpiryYear", CardExpiryYear),
				new XElement("ewayTrxnNumber", string.Empty),
				new XElement("ewayOption1", EwayOption1),
				new XElement("ewayOption2", EwayOption2),
				new XElement("ewayOption3", EwayOption3),
				new XElement("ewayCVN", CVN)).ToString(SaveOptions.DisableFormatting);
		}
	}
}
