namespace Valvilio.Modules.Gateway.Check2Pay {
    using System.Diagnostics;
    using System.Web.Services;
    using System;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SaveTransactionsSoap", Namespace="http://tempuri.org/")]
    public class SaveTransactions : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback SendTransactionsActionOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        public SaveTransactions() {
            this.Url = global::Valvilio.Modules.Gateway.Properties.Settings.Default.ZenvaZa_Check2Pay_SaveTransactions;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event SendTransactionsActionCompletedEventHandler SendTransactionsActionCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendTransactionsAction", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendTransactionsAction(string strUserName, string strPassword, string strSecureKey, string strFirstName, string strLastName, string strPhoneNumber, string strStreetNumber, string strUnitNumber, string strStreetName, string strCity, string strState, string strZipCode, string strEmailAddress, string strBankName, string strRoutingNo, string strAccountNumber, string strCheckNo, string strAmount, string strNotes) {
            object[] results = this.Invoke("SendTransactionsAction", new object[] {
                        strUserName,
                        strPassword,
                        strSecureKey,
                        strFirstName,
                        strLastName,
                        strPhoneNumber,
                        strStreetNumber,
                        strUnitNumber,
                        strStreetName,
                        strCity,
                        strState,
                        strZipCode,
                        strEmailAddress,
                        strBankName,
                        strRoutingNo,
                        strAccountNumber,
                        strCheckNo,
                        strAmount,
                        strNotes});
            return ((string)(results[0]));
        }
        
        public void SendTransactionsActionAsync(string strUserName, string strPassword, string strSecureKey, string strFirstName, string strLastName, string strPhoneNumber, string strStreetNumber, string strUnitNumber, string strStreetName, string strCity, string strState, string strZipCode, string strEmailAddress, string strBankName, string strRoutingNo, string strAccountNumber, string strCheckNo, string strAmount, string strNotes) {
            this.SendTransactionsActionAsync(strUserName, strPassword, strSecureKey, strFirstName, strLastName, strPhoneNumber, strStreetNumber, strUnitNumber, strStreetName, strCity, strState, strZipCode, strEmailAddress, strBankName, strRoutingNo, strAccountNumber, strCheckNo, strAmount, strNotes, null);
        }
        
        public void SendTransactionsActionAsync(string strUserName, string strPassword, string strSecureKey, string strFirstName, string strLastName, string strPhoneNumber, string strStreetNumber, string strUnitNumber, string strStreetName, string strCity, string strState, string strZipCode, string strEmailAddress, string strBankName, string strRoutingNo, string strAccountNumber, string strCheckNo, string strAmount, string strNotes, object userState) {
            if ((this.SendTransactionsActionOperationCompleted == null)) {
                this.SendTransactionsActionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendTransactionsActionOperationCompleted);
            }
            this.InvokeAsync("SendTransactionsAction", new object[] {
                        strUserName,
                        strPassword,
                        strSecureKey,
                        strFirstName,
                        strLastName,
                        strPhoneNumber,
                        strStreetNumber,
                        strUnitNumber,
                        strStreetName,
                        strCity,
                        strState,
                        strZipCode,
                        strEmailAddress,
                        strBankName,
                        strRoutingNo,
                        strAccountNumber,
                        strCheckNo,
                        strAmount,
                        strNotes}, this.SendTransactionsActionOperationCompleted, userState);
        }
        
        private void OnSendTransactionsActionOperationCompleted(object arg) {
            if ((this.SendTransactionsActionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendTransactionsActionCompleted(this, new SendTransactionsActionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SendTransactionsActionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal SendTransactionsActionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
