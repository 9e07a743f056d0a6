/*
 * Carries a single access code as a settable property, with no checks.
 */
using System.Xml.Serialization;


namespace Valvilio.Modules.Gateway.EwayRapid
{
	public class GetAccessCodeResultRequest
	{
		private string _AccessCode;

		public string AccessCode
		{
			get { return _AccessCode; }
			set { _AccessCode = value; }
		}

		public GetAccessCodeResultRequest()
		{
		}
	}
}
