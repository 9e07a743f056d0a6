namespace Valvilio.Modules.Gateway.EXact {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="http://secure2.e-xact.com/vplug-in/transaction/rpc-enc/")]
    public class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback SendAndCommitOperationCompleted;
        
        private System.Threading.SendOrPostCallback TransactionInfoOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public Service() {
            this.Url = global::Valvilio.Modules.Gateway.Properties.Settings.Default.ZenvaZa_EXact_Service;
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
        
        public event SendAndCommitCompletedEventHandler SendAndCommitCompleted;
        
        public event TransactionInfoCompletedEventHandler TransactionInfoCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://secure2.e-xact.com/vplug-in/transaction/rpc-enc/SendAndCommit", RequestNamespace="http://secure2.e-xact.com/vplug-in/transaction/rpc-enc/Request", ResponseNamespace="http://secure2.e-xact.com/vplug-in/transaction/rpc-enc/Response")]
        public TransactionResult SendAndCommit(Transaction SendAndCommitSource) {
            object[] results = this.Invoke("SendAndCommit", new object[] {
                        SendAndCommitSource});
            return ((TransactionResult)(results[0]));
        }
        
        public void SendAndCommitAsync(Transaction SendAndCommitSource) {
            this.SendAndCommitAsync(SendAndCommitSource, null);
        }
        
        public void SendAndCommitAsync(Transaction SendAndCommitSource, object userState) {
            if ((this.SendAndCommitOperationCompleted == null)) {
                this.SendAndCommitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendAndCommitOperationCompleted);
            }
            this.InvokeAsync("SendAndCommit", new object[] {
                        SendAndCommitSource}, this.SendAndCommitOperationCompleted, userState);
        }
        
        private void OnSendAndCommitOperationCompleted(object arg) {
            if ((this.SendAndCommitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendAndCommitCompleted(this, new SendAndCommitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://secure2.e-xact.com/vplug-in/transaction/rpc-enc/TransactionInfo", RequestNamespace="http://secure2.e-xact.com/vplug-in/transaction/rpc-enc/Request", ResponseNamespace="http://secure2.e-xact.com/vplug-in/transaction/rpc-enc/Response")]
        public TransactionResult TransactionInfo(Transaction TransactionInfoSource) {
            object[] results = this.Invoke("TransactionInfo", new object[] {
                        TransactionInfoSource});
            return ((TransactionResult)(results[0]));
        }
        
        public void TransactionInfoAsync(Transaction TransactionInfoSource) {
            this.TransactionInfoAsync(TransactionInfoSource, null);
        }
        
        public void TransactionInfoAsync(Transaction TransactionInfoSource, object userState) {
            if ((this.TransactionInfoOperationCompleted == null)) {
                this.TransactionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTransactionInfoOperationCompleted);
            }
            this.InvokeAsync("TransactionInfo", new object[] {
                        TransactionInfoSource}, this.TransactionInfoOperationCompleted, userState);
        }
        
        private void OnTransactionInfoOperationCompleted(object arg) {
            if ((this.TransactionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TransactionInfoCompleted(this, new TransactionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TransactionResult))]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://secure2.e-xact.com/vplug-in/transaction/rpc-enc/encodedTypes")]
    public class Transaction {
        
        private string exactIDField;
        
        private string passwordField;
        
        private string transaction_TypeField;
        
        private string dollarAmountField;
        
        private string surchargeAmountField;
        
        private string card_NumberField;
        
        private string transaction_TagField;
        
        private string track1Field;
        
        private string track2Field;
        
        private string pANField;
        
        private string authorization_NumField;
        
        private string expiry_DateField;
        
        private string cardHoldersNameField;
        
        private string verificationStr1Field;
        
        private string verificationStr2Field;
        
        private string cVD_Presence_IndField;
        
        private string zipCodeField;
        
        private string tax1AmountField;
        
        private string tax1NumberField;
        
        private string tax2AmountField;
        
        private string tax2NumberField;
        
        private string secure_AuthRequiredField;
        
        private string secure_AuthResultField;
        
        private string ecommerce_FlagField;
        
        private string xIDField;
        
        private string cAVVField;
        
        private string cAVV_AlgorithmField;
        
        private string reference_NoField;
        
        private string customer_RefField;
        
        private string reference_3Field;
        
        private string languageField;
        
        private string client_IPField;
        
        private string client_EmailField;
        
        private string user_NameField;

        public string ExactID {
            get {
                return this.exactIDField;
            }
            set {
                this.exactIDField = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string Transaction_Type {
            get {
                return this.transaction_TypeField;
            }
            set {
                this.transaction_TypeField = value;
            }
        }
        
        public string DollarAmount {
            get {
                return this.dollarAmountField;
            }
            set {
                this.dollarAmountField = value;
            }
        }
        
        public string SurchargeAmount {
            get {
                return this.surchargeAmountField;
            }
            set {
                this.surchargeAmountField = value;
            }
        }
        
        public string Card_Number {
            get {
                return this.card_NumberField;
            }
            set {
                this.card_NumberField = value;
            }
        }
        
        public string Transaction_Tag {
            get {
                return this.transaction_TagField;
            }
            set {
                this.transaction_TagField = value;
            }
        }
        
        public string Track1 {
            get {
                return this.track1Field;
            }
            set {
                this.track1Field = value;
            }
        }
        
        public string Track2 {
            get {
                return this.track2Field;
            }
            set {
                this.track2Field = value;
            }
        }
        
        public string PAN {
            get {
                return this.pANField;
            }
            set {
                this.pANField = value;
            }
        }
        
        public string Authorization_Num {
            get {
                return this.authorization_NumField;
            }
            set {
                this.authorization_NumField = value;
            }
        }
        
        public string Expiry_Date {
            get {
                return this.expiry_DateField;
            }
            set {
                this.expiry_DateField = value;
            }
        }
        
        public string CardHoldersName {
            get {
                return this.cardHoldersNameField;
            }
            set {
                this.cardHoldersNameField = value;
            }
        }
        
        public string VerificationStr1 {
            get {
                return this.verificationStr1Field;
            }
            set {
                this.verificationStr1Field = value;
            }
        }
        
        public string VerificationStr2 {
            get {
                return this.verificationStr2Field;
            }
            set {
                this.verificationStr2Field = value;
            }
        }
        
        public string CVD_Presence_Ind {
            get {
                return this.cVD_Presence_IndField;
            }
            set {
                this.cVD_Presence_IndField = value;
            }
        }
        
        public string ZipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
            }
        }
        
        public string Tax1Amount {
            get {
                return this.tax1AmountField;
            }
            set {
                this.tax1AmountField = value;
            }
        }
        
        public string Tax1Number {
            get {
                return this.tax1NumberField;
            }
            set {
                this.tax1NumberField = value;
            }
        }
        
        public string Tax2Amount {
            get {
                return this.tax2AmountField;
            }
            set {
                this.tax2AmountField = value;
            }
        }
        
        public string Tax2Number {
            get {
                return this.tax2NumberField;
            }
            set {
                this.tax2NumberField = value;
            }
        }
        
        public string Secure_AuthRequired {
            get {
                return this.secure_AuthRequiredField;
            }
            set {
                this.secure_AuthRequiredField = value;
            }
        }
        
        public string Secure_AuthResult {
            get {
                return this.secure_AuthResultField;
            }
            set {
                this.secure_AuthResultField = value;
            }
        }
        
        public string Ecommerce_Flag {
            get {
                return this.ecommerce_FlagField;
            }
            set {
                this.ecommerce_FlagField = value;
            }
        }
        
        public string XID {
            get {
                return this.xIDField;
            }
            set {
                this.xIDField = value;
            }
        }
        
        public string CAVV {
            get {
                return this.cAVVField;
            }
            set {
                this.cAVVField = value;
            }
        }
        
        public string CAVV_Algorithm {
            get {
                return this.cAVV_AlgorithmField;
            }
            set {
                this.cAVV_AlgorithmField = value;
            }
        }
        
        public string Reference_No {
            get {
                return this.reference_NoField;
            }
            set {
                this.reference_NoField = value;
            }
        }
        
        public string Customer_Ref {
            get {
                return this.customer_RefField;
            }
            set {
                this.customer_RefField = value;
            }
        }
        
        public string Reference_3 {
            get {
                return this.reference_3Field;
            }
            set {
                this.reference_3Field = value;
            }
        }
        
        public string Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        public string Client_IP {
            get {
                return this.client_IPField;
            }
            set {
                this.client_IPField = value;
            }
        }
        
        public string Client_Email {
            get {
                return this.client_EmailField;
            }
            set {
                this.client_EmailField = value;
            }
        }
        
        public string User_Name {
            get {
                return this.user_NameField;
            }
            set {
                this.user_NameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://secure2.e-xact.com/vplug-in/transaction/rpc-enc/encodedTypes")]
    public class TransactionResult : Transaction {
        
        private string logonMessageField;
        
        private string error_NumberField;
        
        private string error_DescriptionField;
        
        private bool transaction_ErrorField;
        
        private bool transaction_ApprovedField;
        
        private string eXact_Resp_CodeField;
        
        private string eXact_MessageField;
        
        private string bank_Resp_CodeField;
        
        private string bank_MessageField;
        
        private string bank_Resp_Code_2Field;
        
        private string sequenceNoField;
        
        private string aVSField;
        
        private string cVV2Field;
        
        private string retrieval_Ref_NoField;
        
        private string cAVV_ResponseField;
        
        private string merchantNameField;
        
        private string merchantAddressField;
        
        private string merchantCityField;
        
        private string merchantProvinceField;
        
        private string merchantCountryField;
        
        private string merchantPostalField;
        
        private string merchantURLField;
        
        private string cTRField;

        public string LogonMessage {
            get {
                return this.logonMessageField;
            }
            set {
                this.logonMessageField = value;
            }
        }
        
        public string Error_Number {
            get {
                return this.error_NumberField;
            }
            set {
                this.error_NumberField = value;
            }
        }
        
        public string Error_Description {
            get {
                return this.error_DescriptionField;
            }
            set {
                this.error_DescriptionField = value;
            }
        }
        
        public bool Transaction_Error {
            get {
                return this.transaction_ErrorField;
            }
            set {
                this.transaction_ErrorField = value;
            }
        }
        
        public bool Transaction_Approved {
            get {
                return this.transaction_ApprovedField;
            }
            set {
                this.transaction_ApprovedField = value;
            }
        }
        
        public string EXact_Resp_Code {
            get {
                return this.eXact_Resp_CodeField;
            }
            set {
                this.eXact_Resp_CodeField = value;
            }
        }
        
        public string EXact_Message {
            get {
                return this.eXact_MessageField;
            }
            set {
                this.eXact_MessageField = value;
            }
        }
        
        public string Bank_Resp_Code {
            get {
                return this.bank_Resp_CodeField;
            }
            set {
                this.bank_Resp_CodeField = value;
            }
        }
        
        public string Bank_Message {
            get {
                return this.bank_MessageField;
            }
            set {
                this.bank_MessageField = value;
            }
        }
        
        public string Bank_Resp_Code_2 {
            get {
                return this.bank_Resp_Code_2Field;
            }
            set {
                this.bank_Resp_Code_2Field = value;
            }
        }
        
        public string SequenceNo {
            get {
                return this.sequenceNoField;
            }
            set {
                this.sequenceNoField = value;
            }
        }
        
        public string AVS {
            get {
                return this.aVSField;
            }
            set {
                this.aVSField = value;
            }
        }
        
        public string CVV2 {
            get {
                return this.cVV2Field;
            }
            set {
                this.cVV2Field = value;
            }
        }
        
        public string Retrieval_Ref_No {
            get {
                return this.retrieval_Ref_NoField;
            }
            set {
                this.retrieval_Ref_NoField = value;
            }
        }
        
        public string CAVV_Response {
            get {
                return this.cAVV_ResponseField;
            }
            set {
                this.cAVV_ResponseField = value;
            }
        }
        
        public string MerchantName {
            get {
                return this.merchantNameField;
            }
            set {
                this.merchantNameField = value;
            }
        }
        
        public string MerchantAddress {
            get {
                return this.merchantAddressField;
            }
            set {
                this.merchantAddressField = value;
            }
        }
        
        public string MerchantCity {
            get {
                return this.merchantCityField;
            }
            set {
                this.merchantCityField = value;
            }
        }
        
        public string MerchantProvince {
            get {
                return this.merchantProvinceField;
            }
            set {
                this.merchantProvinceField = value;
            }
        }
        
        public string MerchantCountry {
            get {
                return this.merchantCountryField;
            }
            set {
                this.merchantCountryField = value;
            }
        }
        
        public string MerchantPostal {
            get {
                return this.merchantPostalField;
            }
            set {
                this.merchantPostalField = value;
            }
        }
        
        public string MerchantURL {
            get {
                return this.merchantURLField;
            }
            set {
                this.merchantURLField = value;
            }
        }
        
        public string CTR {
            get {
                return this.cTRField;
            }
            set {
                this.cTRField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SendAndCommitCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal SendAndCommitCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TransactionResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TransactionResult)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TransactionInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal TransactionInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TransactionResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TransactionResult)(this.results[0]));
            }
        }
    }
}
