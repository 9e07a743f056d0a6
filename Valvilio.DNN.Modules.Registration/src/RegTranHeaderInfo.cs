/*
 * Serializable transaction header record holding a customer, a TranTypeID of the same name and
 * type as RegTranTypeInfo.TranTypeID, a transaction date, status, notes, IP address and
 * modification data. Each value is stored as set.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	[Serializable()]
	public class RegTranHeaderInfo
	{
		private int _TranHeaderID;
		private int _CustomerID;
		private int _TranTypeID;
		/// <summary>
		/// TransDate and DateModified are separate; both default to DateTime.MinValue and neither
		/// is filled in automatically.
		/// </summary>
		private DateTime _TransDate;
		/// <summary>
		/// Status is a bare int, and which values are valid is not defined here.
		/// </summary>
		private int _Status;
		private string _Notes;
		private string _IPAddress;
		private string _ModifiedBy;
		private DateTime _DateModified;
		private int _PortalID;

		public RegTranHeaderInfo()
		{
		}

		public int TranHeaderID
		{
			get { return _TranHeaderID; }
			set { _TranHeaderID = value; }
		}

		public int CustomerID
		{
			get { return _CustomerID; }
			set { _CustomerID = value; }
		}

		public int TranTypeID
		{
			get { return _TranTypeID; }
			set { _TranTypeID = value; }
		}

		public DateTime TransDate
		{
			get { return _TransDate; }
			set { _TransDate = value; }
		}

		public int Status
		{
			get { return _Status; }
			set { _Status = value; }
		}

		public string Notes
		{
			get { return _Notes; }
			set { _Notes = value; }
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
