namespace Valvilio.Modules.Gateway.EwayRapid
{
	/// <summary>
	/// One product of the order
	/// </summary>
	public class LineItem
	{
		public string SKU { get; set; }
		public string Description { get; set; }
	}
}
