using System.Xml.Linq;

namespace Valvilio.Modules.Gateway.Eway
{
	/// <summary>
	/// The eWAY rebill upload's reply to a RebillPayment. An xml string that does not parse throws.
	/// </summary>
	public class RebillResponse
	{
		public RebillResponse(string xml)
		{
			XElement root = XElement.Parse(xml);
			Result = (string)root.Element("Result");
			ErrorDetails = (string)root.Element("ErrorDetails");
			RebillCustomerID = (string)root.Element("RebillCustomerID");
			RebillID = (string)root.Element("RebillID");
		}

		/// <summary>
		/// "Success" or "Fail"
		/// </summary>
		public string Result { get; private set; }
		public string ErrorDetails { get; private set; }
		public string RebillCustomerID { get; private set; }
		public string RebillID { get; private set; }
	}
}
