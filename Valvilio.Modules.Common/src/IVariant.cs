/*
 * A read-only product option with images, prices, text and group ids; ApplyDiscount is its only
 * method.
 */
namespace Valvilio.Modules.Common
{
	public interface IVariant
	{
		string ThumbUrl { get; }
		string ImageUrl { get; }
		string SwatchUrl { get; }

		/// <summary>
		/// VariantListControl.Create binds VariantName as item text and VariantID as item value.
		/// </summary>
		string VariantName { get; }
		string VariantGroup { get; }

		decimal Price { get; }
		decimal RetailPrice { get; }

		int VariantID { get; }
		int ProductID { get; }
		int VariantGroupID { get; }
		int ConditionalGroupID { get; }

		string ProductName { get; }
		string Sku { get; }
		string Notes { get; }
		string Summary { get; }
		string LifecycleStatus { get; }

		void ApplyDiscount(IDiscount discount);
	}
}
