using System;

namespace Valvilio.DNN.Modules.Registration
{
	/// <summary>
	/// A ship-to address of the address book, kept per DNN login or role. Filled by CBO: property names are the column names.
	/// </summary>
	[Serializable()]
	public class RegShipToInfo
	{
		public int ShipToID { get; set; }

		public int CustomerID { get; set; }

		public string FirstName { get; set; }

		public string LastName { get; set; }

		public string Address1 { get; set; }

		public string Address2 { get; set; }

		public string City { get; set; }

		public string Country { get; set; }

		public string State { get; set; }

		public string Zip { get; set; }

		public string PrimaryPhone { get; set; }

		public string SecondaryPhone { get; set; }

		public string Email { get; set; }

		public string DNNLogin { get; set; }

		public string DNNRole { get; set; }

		public string ShipMethod { get; set; }

		public int PortalID { get; set; }
	}
}
