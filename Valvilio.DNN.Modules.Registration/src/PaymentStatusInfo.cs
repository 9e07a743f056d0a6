/*
 * Holds a payment status result entirely as strings (posted date, AuthCode, status, amount,
 * transaction id and notes) with no parsing, so callers convert Amount and PostedDate themselves.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	[Serializable()]
	public class PaymentStatusInfo
	{
		private string _postedDate;
		private string _authCode;
		private string _status;
		private string _amount;
		private string _transID;
		private string _notes;
		public PaymentStatusInfo()
		{
		}

		/// <summary>
		/// Assigns each argument through its property; the assignment order differs from the
		/// parameter order, which has no effect because every property is set exactly once.
		/// </summary>
		public PaymentStatusInfo(string postedDate, string authCode, string status, string amount, string transID, string notes)
		{
			PostedDate = postedDate;
			AuthCode = authCode;
			Amount = amount;
			TransID = transID;
			Notes = notes;
			Status = status;
		}

		public string PostedDate
		{
			get { return _postedDate; }
			set { _postedDate = value; }
		}

		public string AuthCode
		{
			get { return _authCode; }
			set { _authCode = value; }
		}

		public string Status
		{
			get { return _status; }
			set { _status = value; }
		}

		public string TransID
		{
			get { return _transID; }
			set { _transID = value; }
		}

		public string Notes
		{
			get { return _notes; }
			set { _notes = value; }
		}
		public string Amount
		{
			get { return _amount; }
			set { _amount = value; }
		}
	}
}
