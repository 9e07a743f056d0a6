using System;

namespace Valvilio.DNN.Modules.Registration
{
	/// <summary>
	/// The price after the pay-in-full discount, with the text that describes the discount.
	/// </summary>
	public class PayInFullInfo
	{
		public decimal PayInFullPrice { get; set; }

		public string PayInFullDesc { get; set; }
	}
}
