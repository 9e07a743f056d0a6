using System;
using System.Runtime.Serialization;


namespace Valvilio.Modules.Gateway.Stripe
{
	/// <summary>
	/// Base Stripe Model that represents the underlying object
	/// type contained in the JSON response.
	/// </summary>
	[DataContract]
	public class StripeObject
	{
		/// <summary>
		/// Type has a setter but no getter, so the serializer fills it from the JSON "object"
		/// member and callers read it through GetStripeObjectType().
		/// </summary>
		private StripeObjectType _type;

		/// <summary>
		/// The underlying type of this Stripe object
		/// </summary>
		[DataMember(Name = "object")]
		public StripeObjectType Type
		{
			set { _type = value; }
		}

		/// <summary>
		/// Returns the underlying type of this Stripe object
		/// </summary>
		/// <returns></returns>
		public StripeObjectType GetStripeObjectType()
		{
			return _type;
		}
	}
}
