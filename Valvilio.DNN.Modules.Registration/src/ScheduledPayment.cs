/*
 * Plain record of one scheduled payment against an invoice: customer, invoice, occurrence count,
 * ongoing and missed flags, date, invoice balance and payment amount.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	public class ScheduledPayment
	{
		public int CustomerID { get; set; }
		public int InvoiceID { get; set; }
		public string InvoiceNo { get; set; }
		public int TotalOccurences { get; set; }
		public bool IsOngoing { get; set; }
		public bool IsMissed { get; set; }
		public DateTime PaymentDate { get; set; }
		public decimal InvoiceBalance { get; set; }
		public decimal PaymentAmount { get; set; }
	}
}
