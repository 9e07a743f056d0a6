/*
 * Serializable record of one uploaded file: its name, the uploading user's name, the creation
 * date, and a PayHistID of the same name and type as PaymentHistoryInfo.PayHistID. All values are
 * stored as set, with no checks.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	[Serializable()]
	public class RegFileUploadsInfo
	{
		private int _ID;
		private int _PayHistID;
		private string _FileName;
		private string _UserName;
		private DateTime _CreateDate;

		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		public int PayHistID
		{
			get { return _PayHistID; }
			set { _PayHistID = value; }
		}

		public string FileName
		{
			get { return _FileName; }
			set { _FileName = value; }
		}

		public string UserName
		{
			get { return _UserName; }
			set { _UserName = value; }
		}

		public DateTime CreateDate
		{
			get { return _CreateDate; }
			set { _CreateDate = value; }
		}
	}
}
