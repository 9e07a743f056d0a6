/*
 * Maps coupon records between the data provider and CouponsInfo objects. Every method gets the
 * shared provider from DataProvider.Instance() and forwards its arguments. Reads are turned into
 * objects by CBO, which matches reader columns to property names.
 */
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DotNetNuke.Common.Utilities;
using Microsoft.ApplicationBlocks.Data;

namespace Valvilio.DNN.Modules.Registration
{
	public class CouponsController
	{
		public CouponsInfo GetCoupon(int couponId)
		{
				return (CouponsInfo) CBO.FillObject(DataProvider.Instance().GetCoupons(couponId),typeof(CouponsInfo));
		}
		
		/// <summary>
		/// Same lookup as the id overload, but keyed by the coupon code string.
		/// </summary>
		public CouponsInfo GetCoupon(string couponCode)
		{
			return (CouponsInfo) CBO.FillObject(DataProvider.Instance().GetCoupons(couponCode),typeof(CouponsInfo));
		}
		
		public ArrayList CouponsByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter)
		{
			return CBO.FillCollection(DataProvider.Instance().CouponsByFilter( PageNum, PageSize,SortField, SortOrder, Filter),typeof(CouponsInfo));			
		}
		
		/// <summary>
		/// Returns the provider's DataSet as it is, with no mapping to CouponsInfo.
		/// </summary>
		public DataSet ListCoupons()
		{
			return DataProvider.Instance().ListCoupons();
		}
		
		public int AddCoupons(CouponsInfo objCoupons)
		{
			return DataProvider.Instance().AddCoupons(objCoupons.CouponCode, objCoupons.CouponName, objCoupons.CouponAmount, objCoupons.CreatedByUser, objCoupons.CreatedDate, objCoupons.DiscountPercent, objCoupons.DiscountFirstPaymentOnly, objCoupons.ValidFrom, objCoupons.ValidTo, objCoupons.MaxUsage);
		}
		
		public void UpdateCoupons(CouponsInfo objCoupons)
		{
			// Passes the same fields in the same order as AddCoupons, with CouponID first to pick
			// the row; CreatedByUser and CreatedDate are passed again too.
			DataProvider.Instance().UpdateCoupons(objCoupons.CouponID, objCoupons.CouponCode, objCoupons.CouponName, objCoupons.CouponAmount, objCoupons.CreatedByUser, objCoupons.CreatedDate, objCoupons.DiscountPercent, objCoupons.DiscountFirstPaymentOnly, objCoupons.ValidFrom, objCoupons.ValidTo, objCoupons.MaxUsage);
		}
									
		public void DeleteCoupons(int couponID)
		{
			DataProvider.Instance().DeleteCoupons(couponID);
		}
		
		public int GetCouponUsage(string couponCode, int portalID)
		{
			return DataProvider.Instance().GetCouponUsage(couponCode, portalID);
		}
		
	}
}
