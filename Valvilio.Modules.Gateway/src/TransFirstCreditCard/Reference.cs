namespace Valvilio.Modules.Gateway.TransFirstCreditCard {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.paymentresources.com/webservices/")]
    public partial class BankCardSettleStatus {
        
        private int transIDField;
        
        private string refIDField;
        
        private System.DateTime postedDateField;
        
        private System.DateTime settledDateField;
        
        private decimal amountField;
        
        private string authCodeField;
        
        private StatusCode statusField;
        
        private string aVSCodeField;
        
        private string messageField;
        
        /// <remarks/>
        public int TransID {
            get {
                return this.transIDField;
            }
            set {
                this.transIDField = value;
            }
        }
        
        /// <remarks/>
        public string RefID {
            get {
                return this.refIDField;
            }
            set {
                this.refIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime PostedDate {
            get {
                return this.postedDateField;
            }
            set {
                this.postedDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime SettledDate {
            get {
                return this.settledDateField;
            }
            set {
                this.settledDateField = value;
            }
        }
        
        /// <remarks/>
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public string AuthCode {
            get {
                return this.authCodeField;
            }
            set {
                this.authCodeField = value;
            }
        }
        
        /// <remarks/>
        public StatusCode Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string AVSCode {
            get {
                return this.aVSCodeField;
            }
            set {
                this.aVSCodeField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.paymentresources.com/webservices/")]
    public partial class BankCardRefundStatus {
        
        private int transIDField;
        
        private int creditIDField;
        
        private string refIDField;
        
        private System.DateTime postedDateField;
        
        private System.DateTime settledDateField;
        
        private decimal amountField;
        
        private string authCodeField;
        
        private StatusCode statusField;
        
        private string aVSCodeField;
        
        private string messageField;
        
        private string cVV2CodeField;
        
        /// <remarks/>
        public int TransID {
            get {
                return this.transIDField;
            }
            set {
                this.transIDField = value;
            }
        }
        
        /// <remarks/>
        public int CreditID {
            get {
                return this.creditIDField;
            }
            set {
                this.creditIDField = value;
            }
        }
        
        /// <remarks/>
        public string RefID {
            get {
                return this.refIDField;
            }
            set {
                this.refIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime PostedDate {
            get {
                return this.postedDateField;
            }
            set {
                this.postedDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime SettledDate {
            get {
                return this.settledDateField;
            }
            set {
                this.settledDateField = value;
            }
        }
        
        /// <remarks/>
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public string AuthCode {
            get {
                return this.authCodeField;
            }
            set {
                this.authCodeField = value;
            }
        }
        
        /// <remarks/>
        public StatusCode Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string AVSCode {
            get {
                return this.aVSCodeField;
            }
            set {
                this.aVSCodeField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public string CVV2Code {
            get {
                return this.cVV2CodeField;
            }
            set {
                this.cVV2CodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.paymentresources.com/webservices/")]
    public partial class CCSaleDebitResponseRSP {
        
        private int transIDField;
        
        private string refIDField;
        
        private System.DateTime postedDateField;
        
        private System.DateTime settledDateField;
        
        private decimal amountField;
        
        private string authCodeField;
        
        private StatusCode statusField;
        
        private string aVSCodeField;
        
        private string messageField;
        
        private string cVV2CodeField;
        
        private string aCIField;
        
        private string authSourceField;
        
        private string transactionIdentifierField;
        
        private string validationCodeField;
        
        private string cAVVResultCodeField;
        
        private string responseCodeField;
        
        /// <remarks/>
        public int TransID {
            get {
                return this.transIDField;
            }
            set {
                this.transIDField = value;
            }
        }
        
        /// <remarks/>
        public string RefID {
            get {
                return this.refIDField;
            }
            set {
                this.refIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime PostedDate {
            get {
                return this.postedDateField;
            }
            set {
                this.postedDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime SettledDate {
            get {
                return this.settledDateField;
            }
            set {
                this.settledDateField = value;
            }
        }
        
        /// <remarks/>
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public string AuthCode {
            get {
                return this.authCodeField;
            }
            set {
                this.authCodeField = value;
            }
        }
        
        /// <remarks/>
        public StatusCode Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string AVSCode {
            get {
                return this.aVSCodeField;
            }
            set {
                this.aVSCodeField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public string CVV2Code {
            get {
                return this.cVV2CodeField;
            }
            set {
                this.cVV2CodeField = value;
            }
        }
        
        /// <remarks/>
        public string ACI {
            get {
                return this.aCIField;
            }
            set {
                this.aCIField = value;
            }
        }
        
        /// <remarks/>
        public string AuthSource {
            get {
                return this.authSourceField;
            }
            set {
                this.authSourceField = value;
            }
        }
        
        /// <remarks/>
        public string TransactionIdentifier {
            get {
                return this.transactionIdentifierField;
            }
            set {
                this.transactionIdentifierField = value;
            }
        }
        
        /// <remarks/>
        public string ValidationCode {
            get {
                return this.validationCodeField;
            }
            set {
                this.validationCodeField = value;
            }
        }
        
        /// <remarks/>
        public string CAVVResultCode {
            get {
                return this.cAVVResultCodeField;
            }
            set {
                this.cAVVResultCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.paymentresources.com/webservices/")]
    public partial class CCSaleDebitResponse {
        
        private int transIDField;
        
        private string refIDField;
        
        private System.DateTime postedDateField;
        
        private System.DateTime settledDateField;
        
        private decimal amountField;
        
        private string authCodeField;
        
        private StatusCode statusField;
        
        private string aVSCodeField;
        
        private string messageField;
        
        private string cVV2CodeField;
        
        private string aCIField;
        
        private string authSourceField;
        
        private string transactionIdentifierField;
        
        private string validationCodeField;
        
        private string cAVVResultCodeField;
        
        /// <remarks/>
        public int TransID {
            get {
                return this.transIDField;
            }
            set {
                this.transIDField = value;
            }
        }
        
        /// <remarks/>
        public string RefID {
            get {
                return this.refIDField;
            }
            set {
                this.refIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime PostedDate {
            get {
                return this.postedDateField;
            }
            set {
                this.postedDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime SettledDate {
            get {
                return this.settledDateField;
            }
            set {
                this.settledDateField = value;
            }
        }
        
        /// <remarks/>
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public string AuthCode {
            get {
                return this.authCodeField;
            }
            set {
                this.authCodeField = value;
            }
        }
        
        /// <remarks/>
        public StatusCode Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string AVSCode {
            get {
                return this.aVSCodeField;
            }
            set {
                this.aVSCodeField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public string CVV2Code {
            get {
                return this.cVV2CodeField;
            }
            set {
                this.cVV2CodeField = value;
            }
        }
        
        /// <remarks/>
        public string ACI {
            get {
                return this.aCIField;
            }
            set {
                this.aCIField = value;
            }
        }
        
        /// <remarks/>
        public string AuthSource {
            get {
                return this.authSourceField;
            }
            set {
                this.authSourceField = value;
            }
        }
        
        /// <remarks/>
        public string TransactionIdentifier {
            get {
                return this.transactionIdentifierField;
            }
            set {
                this.transactionIdentifierField = value;
            }
        }
        
        /// <remarks/>
        public string ValidationCode {
            get {
                return this.validationCodeField;
            }
            set {
                this.validationCodeField = value;
            }
        }
        
        /// <remarks/>
        public string CAVVResultCode {
            get {
                return this.cAVVResultCodeField;
            }
            set {
                this.cAVVResultCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.paymentresources.com/webservices/")]
    public partial class TransDetailResponse {
        
        private int transIDField;
        
        private string authCodeField;
        
        private StatusCode statusField;
        
        private string notesField;
        
        private string messageField;
        
        /// <remarks/>
        public int TransID {
            get {
                return this.transIDField;
            }
            set {
                this.transIDField = value;
            }
        }
        
        /// <remarks/>
        public string AuthCode {
            get {
                return this.authCodeField;
            }
            set {
                this.authCodeField = value;
            }
        }
        
        /// <remarks/>
        public StatusCode Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.paymentresources.com/webservices/")]
    public partial class BankCardDebitStatusRsp {
        
        private string responsecodeField;
        
        private int transIDField;
        
        private string refIDField;
        
        private System.DateTime postedDateField;
        
        private System.DateTime settledDateField;
        
        private decimal amountField;
        
        private string authCodeField;
        
        private StatusCode statusField;
        
        private string aVSCodeField;
        
        private string messageField;
        
        private string cVV2CodeField;
        
        /// <remarks/>
        public string Responsecode {
            get {
                return this.responsecodeField;
            }
            set {
                this.responsecodeField = value;
            }
        }
        
        /// <remarks/>
        public int TransID {
            get {
                return this.transIDField;
            }
            set {
                this.transIDField = value;
            }
        }
        
        /// <remarks/>
        public string RefID {
            get {
                return this.refIDField;
            }
            set {
                this.refIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime PostedDate {
            get {
                return this.postedDateField;
            }
            set {
                this.postedDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime SettledDate {
            get {
                return this.settledDateField;
            }
            set {
                this.settledDateField = value;
            }
        }
        
        /// <remarks/>
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public string AuthCode {
            get {
                return this.authCodeField;
            }
            set {
                this.authCodeField = value;
            }
        }
        
        /// <remarks/>
        public StatusCode Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string AVSCode {
            get {
                return this.aVSCodeField;
            }
            set {
                this.aVSCodeField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public string CVV2Code {
            get {
                return this.cVV2CodeField;
            }
            set {
                this.cVV2CodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.paymentresources.com/webservices/")]
    public partial class BankCardCreditStatus {
        
        private int creditIDField;
        
        private int transIDField;
        
        private string refIDField;
        
        private System.DateTime postedDateField;
        
        private System.DateTime settledDateField;
        
        private decimal amountField;
        
        private StatusCode statusField;
        
        private string messageField;
        
        /// <remarks/>
        public int CreditID {
            get {
                return this.creditIDField;
            }
            set {
                this.creditIDField = value;
            }
        }
        
        /// <remarks/>
        public int TransID {
            get {
                return this.transIDField;
            }
            set {
                this.transIDField = value;
            }
        }
        
        /// <remarks/>
        public string RefID {
            get {
                return this.refIDField;
            }
            set {
                this.refIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime PostedDate {
            get {
                return this.postedDateField;
            }
            set {
                this.postedDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime SettledDate {
            get {
                return this.settledDateField;
            }
            set {
                this.settledDateField = value;
            }
        }
        
        /// <remarks/>
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public StatusCode Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.paymentresources.com/webservices/")]
    public partial class BankCardDebitStatus {
        
        private int transIDField;
        
        private string refIDField;
        
        private System.DateTime postedDateField;
        
        private System.DateTime settledDateField;
        
        private decimal amountField;
        
        private string authCodeField;
        
        private StatusCode statusField;
        
        private string aVSCodeField;
        
        private string messageField;
        
        private string cVV2CodeField;
        
        /// <remarks/>
        public int TransID {
            get {
                return this.transIDField;
            }
            set {
                this.transIDField = value;
            }
        }
        
        /// <remarks/>
        public string RefID {
            get {
                return this.refIDField;
            }
            set {
                this.refIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime PostedDate {
            get {
                return this.postedDateField;
            }
            set {
                this.postedDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime SettledDate {
            get {
                return this.settledDateField;
            }
            set {
                this.settledDateField = value;
            }
        }
        
        /// <remarks/>
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public string AuthCode {
            get {
                return this.authCodeField;
            }
            set {
                this.authCodeField = value;
            }
        }
        
        /// <remarks/>
        public StatusCode Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string AVSCode {
            get {
                return this.aVSCodeField;
            }
            set {
                this.aVSCodeField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public string CVV2Code {
            get {
                return this.cVV2CodeField;
            }
            set {
                this.cVV2CodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.paymentresources.com/webservices/")]
    public partial class AccountVerificationResponse {
        
        private int transIDField;
        
        private string refIDField;
        
        private System.DateTime postedDateField;
        
        private System.DateTime settledDateField;
        
        private string authCodeField;
        
        private StatusCode statusField;
        
        private string aVSCodeField;
        
        private string messageField;
        
        private string cVV2CodeField;
        
        private string aCIField;
        
        private string authSourceField;
        
        private string transactionIdentifierField;
        
        private string validationCodeField;
        
        private string cAVVResultCodeField;
        
        /// <remarks/>
        public int TransID {
            get {
                return this.transIDField;
            }
            set {
                this.transIDField = value;
            }
        }
        
        /// <remarks/>
        public string RefID {
            get {
                return this.refIDField;
            }
            set {
                this.refIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime PostedDate {
            get {
                return this.postedDateField;
            }
            set {
                this.postedDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime SettledDate {
            get {
                return this.settledDateField;
            }
            set {
                this.settledDateField = value;
            }
        }
        
        /// <remarks/>
        public string AuthCode {
            get {
                return this.authCodeField;
            }
            set {
                this.authCodeField = value;
            }
        }
        
        /// <remarks/>
        public StatusCode Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string AVSCode {
            get {
                return this.aVSCodeField;
            }
            set {
                this.aVSCodeField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public string CVV2Code {
            get {
                return this.cVV2CodeField;
            }
            set {
                this.cVV2CodeField = value;
            }
        }
        
        /// <remarks/>
        public string ACI {
            get {
                return this.aCIField;
            }
            set {
                this.aCIField = value;
            }
        }
        
        /// <remarks/>
        public string AuthSource {
            get {
                return this.authSourceField;
            }
            set {
                this.authSourceField = value;
            }
        }
        
        /// <remarks/>
        public string TransactionIdentifier {
            get {
                return this.transactionIdentifierField;
            }
            set {
                this.transactionIdentifierField = value;
            }
        }
        
        /// <remarks/>
        public string ValidationCode {
            get {
                return this.validationCodeField;
            }
            set {
                this.validationCodeField = value;
            }
        }
        
        /// <remarks/>
        public string CAVVResultCode {
            get {
                return this.cAVVResultCodeField;
            }
            set {
                this.cAVVResultCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.paymentresources.com/webservices/")]
    public partial class ReleaseBatchSettleStatus {
        
        private int batchNoField;
        
        private int noOfCreditTransactionField;
        
        private int noOfSalesTransactionField;
        
        private System.DateTime settledDateField;
        
        private decimal salesAmountField;
        
        private decimal creditAmountField;
        
        private StatusCode statusField;
        
        private string messageField;
        
        /// <remarks/>
        public int BatchNo {
            get {
                return this.batchNoField;
            }
            set {
                this.batchNoField = value;
            }
        }
        
        /// <remarks/>
        public int NoOfCreditTransaction {
            get {
                return this.noOfCreditTransactionField;
            }
            set {
                this.noOfCreditTransactionField = value;
            }
        }
        
        /// <remarks/>
        public int NoOfSalesTransaction {
            get {
                return this.noOfSalesTransactionField;
            }
            set {
                this.noOfSalesTransactionField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime SettledDate {
            get {
                return this.settledDateField;
            }
            set {
                this.settledDateField = value;
            }
        }
        
        /// <remarks/>
        public decimal SalesAmount {
            get {
                return this.salesAmountField;
            }
            set {
                this.salesAmountField = value;
            }
        }
        
        /// <remarks/>
        public decimal CreditAmount {
            get {
                return this.creditAmountField;
            }
            set {
                this.creditAmountField = value;
            }
        }
        
        /// <remarks/>
        public StatusCode Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
}
