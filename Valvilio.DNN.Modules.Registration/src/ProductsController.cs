/*
 * Thin pass-through between the module and the data layer for products, per-role product discounts
 * and product hide roles. Each method calls DataProvider.Instance() once and returns its result
 * unchanged. The exception is the single-object getters, which turn the returned data reader into
 * an info object with DotNetNuke's CBO.FillObject.
 */
using DotNetNuke;
using DotNetNuke.Common;
using System.Data;
using System.Web.Caching;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Data;
using System.Data.SqlClient;
using CBO = DotNetNuke.Common.Utilities.CBO;

namespace Valvilio.DNN.Modules.Registration
{
	public class ProductsController
	{
		/// <summary>
		/// The generic CBO.FillObject maps reader columns onto same-named RegProductsInfo
		/// properties; GetProductDiscount below does the same through the non-generic overload and
		/// a cast.
		/// </summary>
		public RegProductsInfo GetRegProducts(int productID)
		{
			return CBO.FillObject<RegProductsInfo>(DataProvider.Instance().GetRegProducts(productID));
		}

		public DataSet ListRegProducts(int PortalId, int TabModuleId, int all, int myUserID, bool ShowProductOrdered)
		{
			return DataProvider.Instance().ListRegProducts(PortalId, TabModuleId, all, myUserID, ShowProductOrdered);

		}

		public DataSet ListRegProductsDropdown(int PortalId, int TabModuleId)
		{
			return DataProvider.Instance().ListRegProductsDropdown(PortalId, TabModuleId);
		}

		public DataSet ListRegProductsByPortal(int PortalId)
		{
			return DataProvider.Instance().ListRegProductsByPortal(PortalId);
		}
		public DataSet ListProductsByCategoryID(int CategoryID)
		{
			return DataProvider.Instance().ListProductsByCategoryID(CategoryID);
		}
		public int AddRegProducts(RegProductsInfo objProducts)
		{
			return DataProvider.Instance().AddRegProducts(objProducts);
		}
		public void UpdateRegProducts(RegProductsInfo objProducts)
		{
			DataProvider.Instance().UpdateRegProducts(objProducts);
		}
		public void DeleteRegProducts(int productID)
		{
			DataProvider.Instance().DeleteRegProducts(productID);
		}
		public decimal GetUnitCost(int productID)
		{
			return (DataProvider.Instance().GetUnitCost(productID));
		}

		public void UpdateProductQtyOnHand(int productID, int qtyPurchased)
		{
			DataProvider.Instance().UpdateProductQtyOnHand(productID, qtyPurchased);
		}

		public ProductDiscountRoleInfo GetProductDiscount(int ProductID, int RoleID)
		{
			return ((ProductDiscountRoleInfo)CBO.FillObject(DataProvider.Instance().GetProductDiscount(ProductID, RoleID), typeof(ProductDiscountRoleInfo)));

		}

		/// <summary>
		/// Looks a discount up by user name instead of role id, and returns an object of the same
		/// type as the role-based lookup.
		/// </summary>
		public ProductDiscountRoleInfo GetProductDiscountByUser(int ProductID, string MyUserName)
		{
			return ((ProductDiscountRoleInfo)CBO.FillObject(DataProvider.Instance().GetProductDiscountByUser(ProductID, MyUserName), typeof(ProductDiscountRoleInfo)));
		}

		public DataSet ListProductDiscount(int ProductID)
		{
			return DataProvider.Instance().ListProductDiscount(ProductID);
		}


		public int AddProductDiscount(ProductDiscountRoleInfo objProdDiscount)
		{
			// Unpacks the object into six arguments starting with ProductID; DiscountID is not
			// passed, and the int returned is whatever the data provider returns.
			return (DataProvider.Instance().AddProductDiscount(objProdDiscount.ProductID, objProdDiscount.RoleID, objProdDiscount.UserName, objProdDiscount.DiscountPercent, objProdDiscount.DiscountAmount, objProdDiscount.DiscountName));
		}

		public void UpdateProductDiscount(ProductDiscountRoleInfo objProdDiscount)
		{
			// Identifies the row by DiscountID and does not pass ProductID, so an update cannot
			// move a discount to another product.
			DataProvider.Instance().UpdateProductDiscount(objProdDiscount.DiscountID, objProdDiscount.RoleID, objProdDiscount.UserName, objProdDiscount.DiscountPercent, objProdDiscount.DiscountAmount, objProdDiscount.DiscountName);
		}

		public void DeleteProductDiscount(int DiscountID)
		{
			DataProvider.Instance().DeleteProductDiscount(DiscountID);
		}

		public DataSet ListProductHideRoles(int productID)
		{
			return DataProvider.Instance().ListProductHideRoles(productID);
		}

		/// <summary>
		/// Takes only a productID, with no role id, unlike AddProductHideRole, which adds one
		/// product-role pair per call.
		/// </summary>
		public void DeleteProductHideRole(int productID)
		{
			DataProvider.Instance().DeleteProductHideRole(productID);
		}

		public void AddProductHideRole(int productID, int roleID)
		{
			DataProvider.Instance().AddProductHideRole(productID, roleID);
		}

	}
}
