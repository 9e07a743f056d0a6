/*
 * Plain settable strings for a shipping recipient's name, postal address and contact details, with
 * no validation or formatting of their own.
 */
namespace Valvilio.Modules.Gateway.EwayRapid
{
	public class ShippingAddress
	{
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Street1 { get; set; }
		public string Street2 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Country { get; set; }
		public string PostalCode { get; set; }
		public string Email { get; set; }
		public string Phone { get; set; }
		public string Fax { get; set; }
	}
}
