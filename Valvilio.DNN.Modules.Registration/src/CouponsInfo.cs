/*
 * Holds one coupon row as a serializable data object: code, name, amount, percent discount,
 * validity window and usage limit, plus two paging counters. Every property reads and writes its
 * own private field with no checks or conversions, so unset values stay at 0, false, null or
 * DateTime.MinValue.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	[Serializable()]
	public class CouponsInfo
	{
		private int _couponID;
		private string _couponCode;
		private string _couponName;
		private double _couponAmount;
		private string _createdByUser;
		private DateTime _createdDate;
		private int _moreRecords;
		private int _totalRecords;

		/// <summary>
		/// DiscountPercent and CouponAmount are separate doubles, and nothing in this class picks
		/// one over the other or keeps them consistent, so that choice rests with the code that
		/// reads them.
		/// </summary>
		private double _discountPercent;
		private bool _discountFirstPaymentOnly;
		private DateTime _validFrom;
		private DateTime _validTo;
		private int _maxUsage;

		public CouponsInfo()
		{
		}

		#region "Public Properties"

		public int CouponID
		{
			get { return _couponID; }
			set { _couponID = value; }
		}

		public string CouponCode
		{
			get { return _couponCode; }
			set { _couponCode = value; }
		}

		public string CouponName
		{
			get { return _couponName; }
			set { _couponName = value; }
		}

		public double CouponAmount
		{
			get { return _couponAmount; }
			set { _couponAmount = value; }
		}

		public string CreatedByUser
		{
			get { return _createdByUser; }
			set { _createdByUser = value; }
		}

		public DateTime CreatedDate
		{
			get { return _createdDate; }
			set { _createdDate = value; }
		}

		/// <summary>
		/// Paging counters stored with the row; this class does not compute them.
		/// </summary>
		public int MoreRecords
		{
			get { return _moreRecords; }
			set { _moreRecords = value; }
		}

		public int TotalRecords
		{
			get { return _totalRecords; }
			set { _totalRecords = value; }
		}

		public double DiscountPercent
		{
			get { return _discountPercent; }
			set { _discountPercent = value; }
		}

		public bool DiscountFirstPaymentOnly
		{
			get { return _discountFirstPaymentOnly; }
			set { _discountFirstPaymentOnly = value; }
		}

		public DateTime ValidFrom
		{
			get { return _validFrom; }
			set { _validFrom = value; }
		}

		public DateTime ValidTo
		{
			get { return _validTo; }
			set { _validTo = value; }
		}

		public int MaxUsage
		{
			get { return _maxUsage; }
			set { _maxUsage = value; }
		}

		#endregion
	}
}
