using System.Xml.Serialization;

namespace Valvilio.Modules.Gateway.EwayRapid
{
	/// <summary>
	/// Outcome of the payment made with an access code
	/// </summary>
	[XmlRoot("GetAccessCodeResultResponse")]
	public class GetAccessCodeResultResponse
	{
		public string AccessCode { get; set; }
		public string AuthorisationCode { get; set; }
		public string ResponseMessage { get; set; }
		public int? TransactionID { get; set; }
		public bool? TransactionStatus { get; set; }
	}
}
