namespace Valvilio.Modules.Gateway.EwayRapid
{
	/// <summary>
	/// What the Rapid API does with the card details it collects
	/// </summary>
	public enum Method
	{
		ProcessPayment
	}
}
