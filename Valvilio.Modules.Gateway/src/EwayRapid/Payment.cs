namespace Valvilio.Modules.Gateway.EwayRapid
{
	public class Payment
	{
		/// <summary>
		/// Amount in cents
		/// </summary>
		public int TotalAmount { get; set; }
		public string InvoiceDescription { get; set; }
	}
}
