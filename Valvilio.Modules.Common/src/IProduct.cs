/*
 * Declares a cart line product in two groups: get-only computed values such as totals, prices and
 * the Booking, GiftCard and Recurring flags, then settable values a caller associates with the
 * line, such as quantity, costs, tax, stock and role settings. IShoppingCart is a collection of
 * these, and CartItems binds them straight into a grid.
 */
using System;
using System.Collections.Generic;

namespace Valvilio.Modules.Common
{
	public interface IProduct
	{
		IEnumerable<string> Images { get; }

		#region Computed Properties
		int ProductID { get; }

		decimal Total { get; }
		decimal Subtotal { get; }

		decimal Price { get; }
		decimal MemberPrice { get; }

		string Summary { get; }
		string Description { get; }

		bool Booking { get; }
		bool GiftCard { get; }
		bool Recurring { get; }
		#endregion

		#region Associateable Properties
		/// <summary>
		/// Quantity is decimal while Units is double, so the two are not interchangeable without
		/// conversion.
		/// </summary>
		decimal Quantity { get; set; }
		double Units { get; set; }

		string ImageUrl { get; set; }
		string ThumbUrl { get; set; }

		decimal UnitCost { get; set; }
		decimal OrigUnitCost { get; set; }

		string ProductName { get; set; }
		string ProductSKU { get; set; }

		int BundleID { get; set; }
		int MasterBundleID { get; set; }

		int Items { get; set; }
		decimal Weight { get; set; }
		double TaxRate { get; set; }
		/// <summary>
		/// TaxableAmount sits among the settable values but is get-only, so the implementation
		/// computes it.
		/// </summary>
		decimal TaxableAmount { get; }

		// admin
		bool RequireLogin { get; set; }
		bool ChargeHandling { get; set; }
		bool TaxExempt { get; set; }
		int QuantityOnHand { get; set; }
		string DownloadUrl { get; set; }
		string ProductDetailUrl { get; set; }
		bool AutoGUID { get; set; }
		string UrlGUID { get; set; }

		string AddDNNRole { get; set; }
		string RemoveDNNRole { get; set; }
		string RoleExpireDays { get; set; }
		string Manufacturer { get; set; }

		DateTime CartAddDate { get; set; }
		#endregion
	}
}
