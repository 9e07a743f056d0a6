/*
 * Holds one license-key record for a host name and portal, with Products, IsEnterprise and Status
 * fields. Modules is the only computed property. Each read builds a new PrilaRen from Hostname and
 * a one-item list holding LicenseKey, then returns its ToString(). The result therefore follows
 * the current values of those two properties, and nothing is cached.
 */
using System;
using System.Collections.Generic;

namespace Valvilio.DNN.Modules.Registration
{
	public class LicenseInfo
	{
		private int _LicenseKeyID;
		private string _HostName;
		private string _LicenseKey;
		private DateTime _CreateDate;
		private int _CreatedByUser;
		private int _PortalID;

		public string Modules
		{
			get
			{
				var LicenseKeys = new List<string> { this.LicenseKey };
				var PrilaRen = new Valvilio.Modules.Common.PrilaRen(this.Hostname, LicenseKeys);
				return PrilaRen.ToString();
			}
		}
	
		public LicenseInfo()
		{
		}

		public int LicenseKeyID
		{
			get { return _LicenseKeyID; }
			set { _LicenseKeyID = value; }
		}

		public string Hostname
		{
			get { return _HostName; }
			set { _HostName = value; }
		}

		public string LicenseKey
		{
			get { return _LicenseKey; }
			set { _LicenseKey = value; }
		}

		public DateTime CreateDate
		{
			get { return _CreateDate; }
			set { _CreateDate = value; }
		}

		public int CreatedByUser
		{
			get { return _CreatedByUser; }
			set { _CreatedByUser = value; }
		}

		public int PortalID
		{
			get { return _PortalID; }
			set { _PortalID = value; }
		}

		public string Products { get; set; }

		public bool IsEnterprise { get; set; }
		public string Status { get; set; }
	}
}
