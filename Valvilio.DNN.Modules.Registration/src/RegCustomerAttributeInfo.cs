using System;

namespace Valvilio.DNN.Modules.Registration
{
	/// <summary>
	/// One additional registration field of a customer's order: its name and the value entered.
	/// </summary>
	[Serializable()]
	public class RegCustomerAttributeInfo
	{
		public int CustomerID { get; set; }

		public int PayHistID { get; set; }

		public string Name { get; set; }

		public string Value { get; set; }
	}
}
