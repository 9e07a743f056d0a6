namespace Valvilio.Modules.Gateway.EwayRapid
{
	/// <summary>
	/// The paying customer of a Rapid API request or response
	/// </summary>
	public class TokenCustomer
	{
		public string Reference { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string CompanyName { get; set; }
		public string Street1 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string PostalCode { get; set; }
		public string Country { get; set; }
		public string Email { get; set; }
		public string Phone { get; set; }
		public string Mobile { get; set; }
	}
}
