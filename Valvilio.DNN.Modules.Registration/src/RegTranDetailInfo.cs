/*
 * Serializable transaction detail record that shares a TranHeaderID of the same name and type with
 * RegTranHeaderInfo. It holds product, category, amount, quantity, status, notes, two UD fields
 * and modification data, and every property just stores its field.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	[Serializable()]
	public class RegTranDetailInfo
	{
		private int _TranDetailID;
		private int _TranHeaderID;
		private int _ProductID;
		private int _CategoryID;
		/// <summary>
		/// Amount is not multiplied by Quantity anywhere here, so whether it holds a unit price or
		/// a line total is up to the code that fills it.
		/// </summary>
		private decimal _Amount;
		private int _Quantity;
		/// <summary>
		/// Status is an int here, as in RegTranHeaderInfo, unlike the string Status of
		/// PaymentHistoryInfo.
		/// </summary>
		private int _Status;
		private string _OtherProductName;
		private string _Notes;
		private bool _UDCheckbox1;
		private string _UDTextbox1;
		private string _IPAddress;
		/// <summary>
		/// ModifiedBy is a string and DateModified defaults to DateTime.MinValue; neither is set
		/// automatically when another property changes.
		/// </summary>
		private string _ModifiedBy;
		private DateTime _DateModified;
		private int _PortalID;

		public RegTranDetailInfo()
		{
		}

		public int TranDetailID
		{
			get { return _TranDetailID; }
			set { _TranDetailID = value; }
		}

		public int TranHeaderID
		{
			get { return _TranHeaderID; }
			set { _TranHeaderID = value; }
		}

		public int ProductID
		{
			get { return _ProductID; }
			set { _ProductID = value; }
		}

		public int CategoryID
		{
			get { return _CategoryID; }
			set { _CategoryID = value; }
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

		public int Status
		{
			get { return _Status; }
			set { _Status = value; }
		}

		public string OtherProductName
		{
			get { return _OtherProductName; }
			set { _OtherProductName = value; }
		}

		public string Notes
		{
			get { return _Notes; }
			set { _Notes = value; }
		}

		public bool UDCheckbox1
		{
			get { return _UDCheckbox1; }
			set { _UDCheckbox1 = value; }
		}

		public string UDTextbox1
		{
			get { return _UDTextbox1; }
			set { _UDTextbox1 = value; }
		}

		public string IPAddress
		{
			get { return _IPAddress; }
			set { _IPAddress = value; }
		}

		public string ModifiedBy
		{
			get { return _ModifiedBy; }
			set { _ModifiedBy = value; }
		}

		public DateTime DateModified
		{
			get { return _DateModified; }
			set { _DateModified = value; }
		}

		public int PortalID
		{
			get { return _PortalID; }
			set { _PortalID = value; }
		}
	}
}
