using System;

namespace Valvilio.DNN.Modules.Registration
{
	/// <summary>
	/// One payment method offered on the payment step: the radio button's ID, value and text, and whether it is chosen.
	/// </summary>
	public class PayMethodInfo
	{
		public string ID { get; set; }

		public string Value { get; set; }

		public string Text { get; set; }

		public bool Selected { get; set; }
	}
}
