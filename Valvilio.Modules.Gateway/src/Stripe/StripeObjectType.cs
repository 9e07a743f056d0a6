using System.Runtime.Serialization;

namespace Valvilio.Modules.Gateway.Stripe
{
	/// <summary>
	/// Values of the "object" member of a Stripe JSON object
	/// </summary>
	public enum StripeObjectType
	{
		[EnumMember(Value = "token")]
		Token,

		[EnumMember(Value = "card")]
		Card
	}
}
