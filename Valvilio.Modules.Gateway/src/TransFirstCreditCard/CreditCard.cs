namespace Valvilio.Modules.Gateway.TransFirstCreditCard {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CreditCardSoap", Namespace="http://www.paymentresources.com/webservices/")]
    public partial class CreditCard : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public CreditCard() {
            this.Url = "https://webservices.primerchants.com/creditcard.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/CCSale", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardDebitStatus CCSale(string MerchantID, string RegKey, string Amount, string TaxAmount, string ShippingAmount, string TaxIndicator, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string Description, string PONumber, string ShipToName, string ShipToAddress, string ShipToCity, string ShipToState, string ShipToZip, string ShipToCountry, string City, string State, string Country, string Phone, string Email, string IPAddress) {
            object[] results = this.Invoke("CCSale", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TaxAmount,
                        ShippingAmount,
                        TaxIndicator,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        Description,
                        PONumber,
                        ShipToName,
                        ShipToAddress,
                        ShipToCity,
                        ShipToState,
                        ShipToZip,
                        ShipToCountry,
                        City,
                        State,
                        Country,
                        Phone,
                        Email,
                        IPAddress});
            return ((BankCardDebitStatus)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.paymentresources.com/webservices/")]
    public enum StatusCode {
        
        /// <remarks/>
        Authorized,
        
        /// <remarks/>
        Declined,
    }
}
