/*
 * Carries one eWAY rebill customer and its schedule as plain strings and serializes them into a
 * RebillUpload document whose NewRebill holds the customer ID, a Customer block and a RebillEvent
 * block.
 */
using System.Xml.Linq;

namespace Valvilio.Modules.Gateway.Eway
{
	/// <summary>
	/// A new rebill customer with its rebill event for the eWAY rebill upload; ToXML gives the
	/// request body. Amounts are in cents and dates are dd/MM/yyyy, as eWAY takes them.
	/// </summary>
	public class RebillPayment
	{
		public string EwayCustomerID { get; set; }
		public string CustomerFirstName { get; set; }
		public string CustomerLastName { get; set; }
		public string CustomerEmail { get; set; }
		public string InvoiceReference { get; set; }
		public string InvoiceDescription { get; set; }
		public string CardHoldersName { get; set; }
		public string CardNumber { get; set; }
		public string CardExpiryMonth { get; set; }
		public string CardExpiryYear { get; set; }
		/// <summary>
		/// No conversion happens in this class: amount and date strings go into the XML exactly as
		/// set, so the caller must already have formatted them.
		/// </summary>
		public string InitialAmount { get; set; }
		public string InitialDate { get; set; }
		public string RecurringAmount { get; set; }
		public string StartDate { get; set; }
		public string Interval { get; set; }
		public string IntervalType { get; set; }
		public string EndDate { get; set; }

		public string ToXML()
		{
			// XML names are case-sensitive, and these differ in casing from the payment request,
			// for example eWayCustomerID here. Null properties become empty elements, and
			// DisableFormatting gives a single-line string.
			return new XElement("RebillUpload",
				new XElement("NewRebill",
					new XElement("eWayCustomerID", EwayCustomerID),
					new XElement("Customer",
						new XElement("CustomerFirstName", CustomerFirstName),
						new XElement("CustomerLastName", CustomerLastName),
						new XElement("CustomerEmail", CustomerEmail)),
					new XElement("RebillEvent",
						new XElement("RebillInvRef", InvoiceReference),
						new XElement("RebillInvDesc", InvoiceDescription),
						new XElement("RebillCCName", CardHoldersName),
						new XElement("RebillCCNumber", CardNumber),
						new XElement("RebillCCExpMonth", CardExpiryMonth),
						new XElement("RebillCCExpYear", CardExpiryYear),
						new XElement("RebillInitAmt", InitialAmount),
						new XElement("RebillInitDate", InitialDate),
						new XElement("RebillRecurAmt", RecurringAmount),
						new XElement("RebillStartDate", StartDate),
						new XElement("RebillInterval", Interval),
						new XElement("RebillIntervalType", IntervalType),
						new XElement("RebillEndDate", EndDate)))).ToString(SaveOptions.DisableFormatting);
		}
	}
}
