/*
 * Carries one product line: a string sku with untyped name, quantity and amount.
 */
namespace Valvilio.Modules.Gateway.Custom
{
	public class CustomProduct
	{
		public string sku { get; set; }
		public object name { get; set; }
		public object quantity { get; set; }
		public object amount { get; set; }
	}
}
