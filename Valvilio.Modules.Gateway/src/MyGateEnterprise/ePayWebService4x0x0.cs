namespace Valvilio.Modules.Gateway.MyGateEnterprise {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ePayWebService4x0x0SoapBinding", Namespace="http://_4x0x0.enterprise")]
    public partial class ePayWebService4x0x0 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public ePayWebService4x0x0() {
            this.Url = "https://www.mygate.co.za/enterprise/4x0x0/ePayWebService.cfc";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://_4x0x0.enterprise", ResponseNamespace="http://_4x0x0.enterprise")]
        [return: System.Xml.Serialization.SoapElementAttribute("fProcessAndSettleReturn")]
        public object[] fProcessAndSettle(string GatewayID, string MerchantID, string ApplicationID, string TransactionIndex, string Terminal, string Mode, string MerchantReference, string Amount, string Currency, string CashBackAmount, string CardType, string AccountType, string CardNumber, string CardHolder, string CCVNumber, string ExpiryMonth, string ExpiryYear, string Budget, string BudgetPeriod, string AuthorisationNumber, string PIN, string DebugMode, string eCommerceIndicator, string verifiedByVisaXID, string verifiedByVisaCAFF, string secureCodeUCAF, string UCI, string IPAddress, string ShippingCountryCode, string PurchaseIdentifier) {
            object[] results = this.Invoke("fProcessAndSettle", new object[] {
                        GatewayID,
                        MerchantID,
                        ApplicationID,
                        TransactionIndex,
                        Terminal,
                        Mode,
                        MerchantReference,
                        Amount,
                        Currency,
                        CashBackAmount,
                        CardType,
                        AccountType,
                        CardNumber,
                        CardHolder,
                        CCVNumber,
                        ExpiryMonth,
                        ExpiryYear,
                        Budget,
                        BudgetPeriod,
                        AuthorisationNumber,
                        PIN,
                        DebugMode,
                        eCommerceIndicator,
                        verifiedByVisaXID,
                        verifiedByVisaCAFF,
                        secureCodeUCAF,
                        UCI,
                        IPAddress,
                        ShippingCountryCode,
                        PurchaseIdentifier});
            return ((object[])(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fProcessAndSettleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal fProcessAndSettleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((object[])(this.results[0]));
            }
        }
    }
}
