using System;
using System.Xml.Linq;

namespace Valvilio.Modules.Gateway.Eway
{
	/// <summary>
	/// The eWAY XML gateway's reply to a GatewayRequest. An xml string that does not parse throws.
	/// </summary>
	public class GatewayResponse
	{
		public GatewayResponse(string xml)
		{
			XElement root = XElement.Parse(xml);
			Status = string.Equals((string)root.Element("ewayTrxnStatus"), "True", StringComparison.OrdinalIgnoreCase);
			TransactionNumber = (string)root.Element("ewayTrxnNumber");
			AuthorisationCode = (string)root.Element("ewayAuthCode");
			Error = (string)root.Element("ewayTrxnError");
		}

		/// <summary>
		/// True when the payment was approved
		/// </summary>
		public bool Status { get; private set; }
		public string TransactionNumber { get; private set; }
		public string AuthorisationCode { get; private set; }
		public string Error { get; private set; }
	}
}
