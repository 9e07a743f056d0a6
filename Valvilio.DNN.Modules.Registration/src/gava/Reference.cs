// Client proxy of the Gava card service (the module's service reference). The service's address is the
// appSettings value "GavaAPIUrl" of the host's web.config.
namespace Valvilio.DNN.Modules.Registration.gava
{
    using System;
    using System.Configuration;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name = "GavaAPISoap", Namespace = "http://tempuri.org/")]
    public class GavaAPI : SoapHttpClientProtocol
    {
        public GavaAPI()
        {
            this.Url = ConfigurationManager.AppSettings["GavaAPIUrl"];
        }

        /// <summary>
        /// Recharges the card serialNumber with visits visits until expirationDate. The reply's Status
        /// is 0 on success and its Token is the token for the next call.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/RechargeAccount", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ServiceReply RechargeAccount(string token, string serialNumber, decimal visits, DateTime expirationDate)
        {
            object[] results = this.Invoke("RechargeAccount", new object[] { token, serialNumber, visits, expirationDate });
            return (ServiceReply)results[0];
        }
    }

    [Serializable]
    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class ServiceReply
    {
        public int Status;

        public string Token;
    }
}
