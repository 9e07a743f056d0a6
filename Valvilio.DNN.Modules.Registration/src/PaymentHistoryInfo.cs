/*
 * Carries one payment-history row as a serializable data object: customer and product, amount and
 * quantity, payment type and transaction data, billing address, coupon, notes and statuses, plus
 * paging counters. Nothing here validates, converts or derives a value. Each property only stores
 * what a caller or mapper sets, so unset fields stay at 0, false, null or DateTime.MinValue.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	[Serializable()]
	public class PaymentHistoryInfo
	{
		private int _CustomerID;
		private string _FirstName;
		private string _LastName;
		private int _PayHistID;
		private string _ProductName;
		private string _PayType;
		private DateTime _PayDate;
		private string _TransType;
		/// <summary>
		/// Amount is a decimal, and nothing here multiplies it by Quantity, so whether it is a unit
		/// price or a line total is decided by the code that fills it.
		/// </summary>
		private decimal _Amount;
		private int _Quantity;
		private string _AcctNo;
		private string _ExpRoute;
		private string _TransID;
		private string _BillingAddress;
		private string _BillingCity;
		private string _BillingZip;
		private string _BillingState;
		private string _BillingCountry;
		private string _Coupon;
		private string _Notes;
		/// <summary>
		/// Status is free text here, while WSStatus is a separate int; neither is checked against a
		/// list or kept in step with the other or with Success.
		/// </summary>
		private string _Status;
		private string _InvoiceNo;
		private string _AuthCode;
		private int _CreditCategoryID;
		private bool _IsAutoDraft;
		private string _CheckNumber;
		private int _WSStatus;
		private int _PortalID;

		/// <summary>
		/// Paging counters stored alongside the row; this class does not compute them.
		/// </summary>
		private int _moreRecords;
		private int _totalRecords;

		public PaymentHistoryInfo()
		{
		}

		public int CustomerID
		{
			get { return _CustomerID; }
			set { _CustomerID = value; }
		}

		public string FirstName
		{
			get { return _FirstName; }
			set { _FirstName = value; }
		}

		public string LastName
		{
			get { return _LastName; }
			set { _LastName = value; }
		}

		public int PayHistID
		{
			get { return _PayHistID; }
			set { _PayHistID = value; }
		}

		public string ProductName
		{
			get { return _ProductName; }
			set { _ProductName = value; }
		}

		public string PayType
		{
			get { return _PayType; }
			set { _PayType = value; }
		}

		public string TransType
		{
			get { return _TransType; }
			set { _TransType = value; }
		}

		public DateTime PayDate
		{
			get { return _PayDate; }
			set { _PayDate = value; }
		}

		public decimal Amount
		{
			get { return _Amount; }
			set { _Amount = value; }
		}

		public int Quantity
		{
			get { return _Quantity; }
			set { _Quantity = value; }
		}

		public string AcctNo
		{
			get { return _AcctNo; }
			set { _AcctNo = value; }
		}

		public string ExpRoute
		{
			get { return _ExpRoute; }
			set { _ExpRoute = value; }
		}

		public string TransID
		{
			get { return _TransID; }
			set { _TransID = value; }
		}

		public string BillingAddress
		{
			get { return _BillingAddress; }
			set { _BillingAddress = value; }
		}

		public string BillingCity
		{
			get { return _BillingCity; }
			set { _BillingCity = value; }
		}

		public string BillingZip
		{
			get { return _BillingZip; }
			set { _BillingZip = value; }
		}

		public string BillingState
		{
			get { return _BillingState; }
			set { _BillingState = value; }
		}

		public string BillingCountry
		{
			get { return _BillingCountry; }
			set { _BillingCountry = value; }
		}

		public string Coupon
		{
			get { return _Coupon; }
			set { _Coupon = value; }
		}

		public string Notes
		{
			get { return _Notes; }
			set { _Notes = value; }
		}

		public string Status
		{
			get { return _Status; }
			set { _Status = value; }
		}

		public string InvoiceNo
		{
			get { return _InvoiceNo; }
			set { _InvoiceNo = value; }
		}

		public string AuthCode
		{
			get { return _AuthCode; }
			set { _AuthCode = value; }
		}

		public int CreditCategoryID
		{
			get { return _CreditCategoryID; }
			set { _CreditCategoryID = value; }
		}

		public bool IsAutoDraft
		{
			get { return _IsAutoDraft; }
			set { _IsAutoDraft = value; }
		}

		public string CheckNumber
		{
			get { return _CheckNumber; }
			set { _CheckNumber = value; }
		}

		public int WSStatus
		{
			get
			{
				return _WSStatus;
			}
			set
			{
				_WSStatus = value;
			}
		}

		public int PortalID
		{
			get { return _PortalID; }
			set { _PortalID = value; }
		}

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

		public bool Success { get; set; }
		/// <summary>
		/// MaskAcctNo is independent of AcctNo, so setting one does not fill in or update the
		/// other.
		/// </summary>
		public string MaskAcctNo { get; set; }
		/// <summary>
		/// BillingName is likewise separate from FirstName and LastName.
		/// </summary>
		public string BillingName { get; set; }
		public string PONumber { get; set; }
		/// <summary>
		/// ClearDate stays DateTime.MinValue when never set.
		/// </summary>
		public DateTime ClearDate { get; set; }
		public string AdminNotes { get; set; }
		public string IPAddress { get; set; }

		/// <summary>
		/// ProductID sits alongside ProductName, and nothing here keeps the two consistent.
		/// </summary>
		public int ProductID { get; set; }

	}
}
