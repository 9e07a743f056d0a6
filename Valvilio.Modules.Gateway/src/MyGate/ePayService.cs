namespace Valvilio.Modules.Gateway.MyGate {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ePayServiceSoapBinding", Namespace="http://_4x0x0.enterprise")]
    public partial class ePayService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public ePayService() {
            this.Url = "https://www.mygate.co.za/enterprise/4x0x0/ePayService.cfc";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://_4x0x0.enterprise", ResponseNamespace="http://_4x0x0.enterprise")]
        [return: System.Xml.Serialization.SoapElementAttribute("fProcessReturn")]
        public object[] fProcess(string GatewayID, string MerchantID, string ApplicationID, string Action, string TransactionIndex, string Terminal, string Mode, string MerchantReference, string Amount, string Currency, string CashBackAmount, string CardType, string AccountType, string CardNumber, string CardHolder, string CCVNumber, string ExpiryMonth, string ExpiryYear, string Budget, string BudgetPeriod, string AuthorisationNumber, string PIN, string DebugMode, string eCommerceIndicator, string verifiedByVisaXID, string verifiedByVisaCAFF, string secureCodeUCAF, string UCI, string IPAddress, string ShippingCountryCode, string PurchaseIdentifier) {
            object[] results = this.Invoke("fProcess", new object[] {
                        GatewayID,
                        MerchantID,
                        ApplicationID,
                        Action,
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
    public partial class IsAliveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal IsAliveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fProcessCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal fProcessCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
