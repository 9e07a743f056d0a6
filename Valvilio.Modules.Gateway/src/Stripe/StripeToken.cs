using System.Runtime.Serialization;

namespace Valvilio.Modules.Gateway.Stripe
{
	/// <summary>
	/// The card token that Stripe Checkout hands back to the page
	/// </summary>
	[DataContract]
	public class StripeToken : StripeObject
	{
		[DataMember(Name = "id")]
		public string Id { get; set; }

		[DataMember(Name = "card")]
		public StripeCard CreditCard { get; set; }
	}

	/// <summary>
	/// The card a token stands for
	/// </summary>
	[DataContract]
	public class StripeCard : StripeObject
	{
		[DataMember(Name = "exp_month")]
		public int ExpMonth { get; set; }

		[DataMember(Name = "exp_year")]
		public int ExpYear { get; set; }
	}
}
