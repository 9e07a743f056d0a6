/*
 * Maps the CreateAccessCodeResponse XML root onto public fields, and the one-argument constructor
 * fills only Errors.
 */
using System;
using System.Xml.Serialization;


namespace Valvilio.Modules.Gateway.EwayRapid {
	[Serializable]
	[XmlRoot( "CreateAccessCodeResponse" )]
	public class CreateAccessCodeResponse {
		//errors, accesscode, customer, payment, formactionurl
		public string Errors;
		public string AccessCode;
		public TokenCustomer Customer;
		public Payment Payment;
		public string FormActionURL;

		public CreateAccessCodeResponse(string error) {
			this.Errors = error;
		}

		/// <summary>
		/// XmlSerializer needs this parameterless constructor to build the object.
		/// </summary>
		public CreateAccessCodeResponse() {

		}
	}
}
