namespace Valvilio.Modules.Gateway.FirstDataGlobalLive {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/a1")]
    public class SystemCheck {
        
        private string storeIdField;
        
        public string StoreId {
            get {
                return this.storeIdField;
            }
            set {
                this.storeIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/fdggwsapi")]
    public class FDGGWSApiActionResponse {
        
        private bool successField;
        
        private string approvalCodeField;
        
        private string aVSResponseField;
        
        private string commercialServiceProviderField;
        
        private string errorMessageField;
        
        private string orderIdField;
        
        private string processorApprovalCodeField;
        
        private string processorReceiptNumberField;
        
        private string processorReferenceNumberField;
        
        private string processorResponseCodeField;
        
        private string processorResponseMessageField;
        
        private string processorTraceNumberField;
        
        private string tDateField;
        
        private string terminalIDField;
        
        private string transactionResultField;
        
        private string transactionTimeField;
        
        private string transactionIDField;
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public string ApprovalCode {
            get {
                return this.approvalCodeField;
            }
            set {
                this.approvalCodeField = value;
            }
        }
        
        public string AVSResponse {
            get {
                return this.aVSResponseField;
            }
            set {
                this.aVSResponseField = value;
            }
        }
        
        public string CommercialServiceProvider {
            get {
                return this.commercialServiceProviderField;
            }
            set {
                this.commercialServiceProviderField = value;
            }
        }
        
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        public string ProcessorApprovalCode {
            get {
                return this.processorApprovalCodeField;
            }
            set {
                this.processorApprovalCodeField = value;
            }
        }
        
        public string ProcessorReceiptNumber {
            get {
                return this.processorReceiptNumberField;
            }
            set {
                this.processorReceiptNumberField = value;
            }
        }
        
        public string ProcessorReferenceNumber {
            get {
                return this.processorReferenceNumberField;
            }
            set {
                this.processorReferenceNumberField = value;
            }
        }
        
        public string ProcessorResponseCode {
            get {
                return this.processorResponseCodeField;
            }
            set {
                this.processorResponseCodeField = value;
            }
        }
        
        public string ProcessorResponseMessage {
            get {
                return this.processorResponseMessageField;
            }
            set {
                this.processorResponseMessageField = value;
            }
        }
        
        public string ProcessorTraceNumber {
            get {
                return this.processorTraceNumberField;
            }
            set {
                this.processorTraceNumberField = value;
            }
        }
        
        public string TDate {
            get {
                return this.tDateField;
            }
            set {
                this.tDateField = value;
            }
        }
        
        public string TerminalID {
            get {
                return this.terminalIDField;
            }
            set {
                this.terminalIDField = value;
            }
        }
        
        public string TransactionResult {
            get {
                return this.transactionResultField;
            }
            set {
                this.transactionResultField = value;
            }
        }
        
        public string TransactionTime {
            get {
                return this.transactionTimeField;
            }
            set {
                this.transactionTimeField = value;
            }
        }
        
        public string TransactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/fdggwsapi")]
    public class FDGGWSApiOrderRequest {
        
        private Transaction itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("Transaction", Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
        public Transaction Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/fdggwsapi")]
    public class FDGGWSApiOrderResponse {
        
        private string approvalCodeField;
        
        private string aVSResponseField;
        
        private string commercialServiceProviderField;
        
        private string errorMessageField;
        
        private string orderIdField;
        
        private string processorApprovalCodeField;
        
        private string processorReferenceNumberField;
        
        private string processorResponseCodeField;
        
        private string processorResponseMessageField;
        
        private string tDateField;
        
        private string transactionResultField;
        
        private string transactionTimeField;
        
        private string transactionIDField;
        
        private string calculatedTaxField;
        
        private string calculatedShippingField;
        
        private string transactionScoreField;
        
        private string authenticationResponseCodeField;
        
        public string ApprovalCode {
            get {
                return this.approvalCodeField;
            }
            set {
                this.approvalCodeField = value;
            }
        }
        
        public string AVSResponse {
            get {
                return this.aVSResponseField;
            }
            set {
                this.aVSResponseField = value;
            }
        }
        
        public string CommercialServiceProvider {
            get {
                return this.commercialServiceProviderField;
            }
            set {
                this.commercialServiceProviderField = value;
            }
        }
        
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        public string ProcessorApprovalCode {
            get {
                return this.processorApprovalCodeField;
            }
            set {
                this.processorApprovalCodeField = value;
            }
        }
        
        public string ProcessorReferenceNumber {
            get {
                return this.processorReferenceNumberField;
            }
            set {
                this.processorReferenceNumberField = value;
            }
        }
        
        public string ProcessorResponseCode {
            get {
                return this.processorResponseCodeField;
            }
            set {
                this.processorResponseCodeField = value;
            }
        }
        
        public string ProcessorResponseMessage {
            get {
                return this.processorResponseMessageField;
            }
            set {
                this.processorResponseMessageField = value;
            }
        }
        
        public string TDate {
            get {
                return this.tDateField;
            }
            set {
                this.tDateField = value;
            }
        }
        
        public string TransactionResult {
            get {
                return this.transactionResultField;
            }
            set {
                this.transactionResultField = value;
            }
        }
        
        public string TransactionTime {
            get {
                return this.transactionTimeField;
            }
            set {
                this.transactionTimeField = value;
            }
        }
        
        public string TransactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        public string CalculatedTax {
            get {
                return this.calculatedTaxField;
            }
            set {
                this.calculatedTaxField = value;
            }
        }
        
        public string CalculatedShipping {
            get {
                return this.calculatedShippingField;
            }
            set {
                this.calculatedShippingField = value;
            }
        }
        
        public string TransactionScore {
            get {
                return this.transactionScoreField;
            }
            set {
                this.transactionScoreField = value;
            }
        }
        
        public string AuthenticationResponseCode {
            get {
                return this.authenticationResponseCodeField;
            }
            set {
                this.authenticationResponseCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FDGGWSApiActionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal FDGGWSApiActionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public FDGGWSApiActionResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((FDGGWSApiActionResponse)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FDGGWSApiOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal FDGGWSApiOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public FDGGWSApiOrderResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((FDGGWSApiOrderResponse)(this.results[0]));
            }
        }
    }
}
