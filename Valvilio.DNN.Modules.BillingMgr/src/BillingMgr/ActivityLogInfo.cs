using System;
using DotNetNuke.Entities.Users;
using System.ComponentModel;
using DotNetNuke.Common.Utilities;

namespace Valvilio.DNN.Modules.BillingMgr
{
	/// <summary>
	/// ActivityMonitor data class
	/// </summary>
	public sealed class ActivityLogInfo
	{
		/// <summary>
		/// Gets or sets the ActivityLogID
		/// </summary>
		public int ActivityLogID { get; set; }

		/// <summary>
		/// Gets or sets the UserID
		/// </summary>
		public int UserID { get; set; }

		/// <summary>
		/// Gets or sets the ImpersonateUserID
		/// </summary>
		public int ImpersonateUserID { get; set; }

		/// <summary>
		/// Gets or sets the Action Performed
		/// </summary>
		public string Action { get; set; }

		/// <summary>
		/// Gets or sets the Description
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the action category
		/// </summary>
		public string Category { get; set; }

		/// <summary>
		/// Gets or sets the DateCreated
		/// </summary>
		public DateTime DateCreated { get; set; }

		/// <summary>
		/// Gets or sets the DateUpdated
		/// </summary>
		public DateTime DateUpdated { get; set; }

		/// <summary>
		/// Gets or sets the CreatedBy
		/// </summary>
		public int CreatedBy { get; set; }

		/// <summary>
		/// Gets or sets the UpdatedBy
		/// </summary>
		public int UpdatedBy { get; set; }

		/// <summary>
		/// The current Portal Id
		/// </summary>
		public int PortalID { get; set; }

		/// <summary>
		/// Get the User's DNN Login
		/// </summary>
		public string DNNLogin { get; set; }

		/// <summary>
		/// Get the User's First Name
		/// </summary>
		public string FirstName { get; set; }

		/// <summary>
		/// Get the Last Name
		/// </summary>
		public string LastName { get; set; }

		/// <summary>
		/// Get the User's Display Name
		/// </summary>
		public string DisplayName { get; set; }

		/// <summary>
		/// Get the user's Full Name firstname + lastname , or displayname if both are missing.
		/// </summary>
		public string FullName
		{
			get
			{
				// With both names null this becomes " ", which trims to empty, so DisplayName is
				// returned. With only one name set, the result keeps a leading or trailing space,
				// for example "Ann ".
				string fullName = FirstName + " " + LastName;
				if (fullName.Trim().Length > 0)
				{
					return fullName;
				}
				else
				{
					return DisplayName;
				}
			}
		}
	}
}
