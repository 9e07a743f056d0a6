/*
 * Holds one club record (name, code, dates, comments, portal and role) as serializable read/write
 * properties with no logic.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	[Serializable()]
	public class RegClubInfo
	{
		#region Private Declarations
		int _ClubID;
		string _ClubName;
		string _ClubCode;
		/// <summary>
		/// Both dates stay DateTime.MinValue until set; nothing here checks that ExpirationDate
		/// falls after SignupDate.
		/// </summary>
		DateTime _SignupDate;
		DateTime _ExpirationDate;
		string _Comments;
		int _PortalID;
		/// <summary>
		/// RoleID and PortalID default to 0 until set, and this class does nothing with either.
		/// </summary>
		int _RoleID;
		#endregion

		#region Construtors
		public RegClubInfo()
		{ }
		#endregion

		#region Public Properties
		public int ClubID
		{
			get{ return _ClubID;}
			set{ _ClubID = value;}
		}
		public string ClubName
		{
			get{ return _ClubName;}
			set{ _ClubName = value;}
		}
		public string ClubCode
		{
			get{ return _ClubCode;}
			set{ _ClubCode = value;}
		}
		public DateTime SignupDate
		{
			get{ return _SignupDate;}
			set{ _SignupDate = value;}
		}
		public DateTime ExpirationDate
		{
			get{ return _ExpirationDate;}
			set{ _ExpirationDate = value;}
		}
		public string Comments
		{
			get{ return _Comments;}
			set{ _Comments = value;}
		}
		public int RoleID
		{
			get{ return _RoleID;}
			set{ _RoleID = value;}
		}
		public int PortalID
		{
			get{ return _PortalID;}
			set{ _PortalID = value;}
		}
		#endregion
	}
}
