/*
 * Serializable record of one serial number: its text, status, the customer id it belongs to, a
 * new-member flag, a visit count and three dates. Properties only store values, so nothing checks
 * that ExpirationDate follows DateAssigned or updates Visits.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	[Serializable()]
	public class SerialNumberInfo
	{
		private int _serialNumberID;
		private string _serialNumber;
		private string _status;
		private int _customerID;
		private DateTime _occurDate;
		private bool _newMember;
		/// <summary>
		/// Visits is an int starting at 0, and no code here increments it.
		/// </summary>
		private int _visits;
		/// <summary>
		/// ExpirationDate, DateAssigned and OccurDate all default to DateTime.MinValue when not
		/// set.
		/// </summary>
		private DateTime _expirationDate;
		private DateTime _dateAssigned;

		public SerialNumberInfo()
		{
		}

		public int SerialNumberID
		{
			get { return _serialNumberID; }
			set { _serialNumberID = value; }
		}

		public string SerialNumber
		{
			get { return _serialNumber; }
			set { _serialNumber = value; }
		}

		public string Status
		{
			get { return _status; }
			set { _status = value; }
		}

		public int CustomerID
		{
			get { return _customerID; }
			set { _customerID = value; }
		}

		public DateTime OccurDate
		{
			get { return _occurDate; }
			set { _occurDate = value; }
		}

		public bool NewMember
		{
			get { return _newMember; }
			set { _newMember = value; }
		}

		public int Visits
		{
			get { return _visits; }
			set { _visits = value; }
		}

		public DateTime ExpirationDate
		{
			get { return _expirationDate; }
			set { _expirationDate = value; }
		}

		public DateTime DateAssigned
		{
			get { return _dateAssigned; }
			set { _dateAssigned = value; }
		}
	}
}
