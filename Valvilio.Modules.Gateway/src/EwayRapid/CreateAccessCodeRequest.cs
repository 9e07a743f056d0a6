using System.Collections.Generic;

namespace Valvilio.Modules.Gateway.EwayRapid
{
	/// <summary>
	/// Request for a Rapid API access code: the customer, where to ship, what is bought and where
	/// eWAY sends the buyer back. Serialized to JSON by Utility.SerializeObjectToJSON.
	/// </summary>
	public class CreateAccessCodeRequest
	{
		public CreateAccessCodeRequest()
		{
			Customer = new TokenCustomer();
			ShippingAddress = new ShippingAddress();
			Items = new List<LineItem>();
			Payment = new Payment();
		}

		public TokenCustomer Customer { get; set; }

		public ShippingAddress ShippingAddress { get; set; }

		public List<LineItem> Items { get; set; }

		public Payment Payment { get; set; }

		public string RedirectUrl { get; set; }

		public Method Method { get; set; }

		public string CustomerIP { get; set; }
	}
}
