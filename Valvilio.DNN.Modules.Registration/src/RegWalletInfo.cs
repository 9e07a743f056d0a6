using System;

namespace Valvilio.DNN.Modules.Registration
{
	/// <summary>
	/// A stored payment method of the wallet, kept per DNN login or role. Filled by CBO: property names are the column names.
	/// </summary>
	[Serializable()]
	public class RegWalletInfo
	{
		public int ID { get; set; }

		public int CustomerID { get; set; }

		public string BillingName { get; set; }

		public string Address1 { get; set; }

		public string Address2 { get; set; }

		public string City { get; set; }

		public string State { get; set; }

		public string Country { get; set; }

		public string Zip { get; set; }

		public string WalletName { get; set; }

		public string PayType { get; set; }

		public string AcctNo { get; set; }

		public string ExpRoute { get; set; }

		public string DNNLogin { get; set; }

		public string DNNRole { get; set; }

		public int PortalID { get; set; }
	}
}
