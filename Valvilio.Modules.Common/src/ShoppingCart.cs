/*
 * IShoppingCart is a collection of products with cart-wide totals, tax, shipping and order
 * identity; ISavedCart repeats only the order id and status and is not its base.
 */
using System.Collections.Generic;

namespace Valvilio.Modules.Common
{
	public interface IShoppingCart : ICollection<IProduct>
	{
		decimal Total { get; }
		decimal Subtotal { get; }

		decimal TaxTotal { get; }
		decimal ShippingTotal { get; }
		decimal HandlingTotal { get; }
		decimal CouponTotal { get; }

		bool IsEmpty { get; }
		bool IsRecurring { get; }

		string Summary { get; }
		string ShippingMethod { get; }
		double TaxRate { get; }

		decimal QuantityTotal { get; }

		int OrderID { get; set; }
		string OrderStatus { get; set; }
	}

	public interface ISavedCart
	{
		int OrderID { get; set; }
		string OrderStatus { get; set; }
	}
}
