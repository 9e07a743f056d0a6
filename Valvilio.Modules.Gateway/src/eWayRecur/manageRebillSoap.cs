namespace Valvilio.Modules.Gateway.eWayRecur {
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", ConfigurationName="eWayRecur.manageRebillSoap")]
    public interface manageRebillSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.eway.com.au/gateway/rebill/manageRebill/CreateRebillCustomer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateRebillCustomerResponse CreateRebillCustomer(CreateRebillCustomerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.eway.com.au/gateway/rebill/manageRebill/QueryRebillCustomer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        QueryRebillCustomerResponse QueryRebillCustomer(QueryRebillCustomerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.eway.com.au/gateway/rebill/manageRebill/UpdateRebillCustomer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateRebillCustomerResponse UpdateRebillCustomer(UpdateRebillCustomerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.eway.com.au/gateway/rebill/manageRebill/DeleteRebillCustomer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteRebillCustomerResponse DeleteRebillCustomer(DeleteRebillCustomerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.eway.com.au/gateway/rebill/manageRebill/CreateRebillEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateRebillEventResponse CreateRebillEvent(CreateRebillEventRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.eway.com.au/gateway/rebill/manageRebill/UpdateRebillEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateRebillEventResponse UpdateRebillEvent(UpdateRebillEventRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.eway.com.au/gateway/rebill/manageRebill/QueryRebillEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        QueryRebillEventResponse QueryRebillEvent(QueryRebillEventRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.eway.com.au/gateway/rebill/manageRebill/DeleteRebillEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteRebillEventResponse DeleteRebillEvent(DeleteRebillEventRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.eway.com.au/gateway/rebill/manageRebill/QueryNextTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        QueryNextTransactionResponse QueryNextTransaction(QueryNextTransactionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.eway.com.au/gateway/rebill/manageRebill/QueryTransactions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        QueryTransactionsResponse QueryTransactions(QueryTransactionsRequest request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
    public partial class eWAYHeader {
        
        private string eWAYCustomerIDField;
        
        private string usernameField;
        
        private string passwordField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string eWAYCustomerID {
            get {
                return this.eWAYCustomerIDField;
            }
            set {
                this.eWAYCustomerIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
    public partial class CustomerDetails {
        
        private string resultField;
        
        private string errorDetailsField;
        
        private string rebillCustomerIDField;
        
        /// <remarks/>
        public string Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string ErrorDetails {
            get {
                return this.errorDetailsField;
            }
            set {
                this.errorDetailsField = value;
            }
        }
        
        /// <remarks/>
        public string RebillCustomerID {
            get {
                return this.rebillCustomerIDField;
            }
            set {
                this.rebillCustomerIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
    public partial class RebillEventDetails {
        
        private string resultField;
        
        private string errorDetailsField;
        
        private string rebillIDField;
        
        /// <remarks/>
        public string Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string ErrorDetails {
            get {
                return this.errorDetailsField;
            }
            set {
                this.errorDetailsField = value;
            }
        }
        
        /// <remarks/>
        public string RebillID {
            get {
                return this.rebillIDField;
            }
            set {
                this.rebillIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
    public partial class rebillTransaction {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
    public enum TransactionStatus {
        
        Future,
        
        Successful,
        
        Failed,
        
        Pending,
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateRebillCustomer", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class CreateRebillCustomerRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public string customerTitle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=1)]
        public string customerFirstName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=2)]
        public string customerLastName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=3)]
        public string customerAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=4)]
        public string customerSuburb;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=5)]
        public string customerState;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=6)]
        public string customerCompany;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=7)]
        public string customerPostCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=8)]
        public string customerCountry;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=9)]
        public string customerEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=10)]
        public string customerFax;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=11)]
        public string customerPhone1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=12)]
        public string customerPhone2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=13)]
        public string customerRef;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=14)]
        public string customerJobDesc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=15)]
        public string customerComments;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=16)]
        public string customerURL;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateRebillCustomerResponse", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class CreateRebillCustomerResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public CustomerDetails CreateRebillCustomerResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="QueryRebillCustomer", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class QueryRebillCustomerRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public string RebillCustomerID;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="QueryRebillCustomerResponse", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class QueryRebillCustomerResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public CustomerDetails QueryRebillCustomerResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateRebillCustomer", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class UpdateRebillCustomerRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public string RebillCustomerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=1)]
        public string customerTitle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=2)]
        public string customerFirstName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=3)]
        public string customerLastName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=4)]
        public string customerAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=5)]
        public string customerSuburb;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=6)]
        public string customerState;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=7)]
        public string customerCompany;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=8)]
        public string customerPostCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=9)]
        public string customerCountry;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=10)]
        public string customerEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=11)]
        public string customerFax;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=12)]
        public string customerPhone1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=13)]
        public string customerPhone2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=14)]
        public string customerRef;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=15)]
        public string customerJobDesc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=16)]
        public string customerComments;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=17)]
        public string customerURL;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateRebillCustomerResponse", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class UpdateRebillCustomerResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public CustomerDetails UpdateRebillCustomerResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteRebillCustomer", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class DeleteRebillCustomerRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public string RebillCustomerID;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteRebillCustomerResponse", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class DeleteRebillCustomerResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public CustomerDetails DeleteRebillCustomerResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateRebillEvent", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class CreateRebillEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public string RebillCustomerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=1)]
        public string RebillInvRef;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=2)]
        public string RebillInvDes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=3)]
        public string RebillCCName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=4)]
        public string RebillCCNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=5)]
        public string RebillCCExpMonth;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=6)]
        public string RebillCCExpYear;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=7)]
        public string RebillInitAmt;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=8)]
        public string RebillInitDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=9)]
        public string RebillRecurAmt;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=10)]
        public string RebillStartDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=11)]
        public string RebillInterval;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=12)]
        public string RebillIntervalType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=13)]
        public string RebillEndDate;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateRebillEventResponse", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class CreateRebillEventResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public RebillEventDetails CreateRebillEventResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateRebillEvent", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class UpdateRebillEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public string RebillCustomerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=1)]
        public string RebillID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=2)]
        public string RebillInvRef;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=3)]
        public string RebillInvDes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=4)]
        public string RebillCCName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=5)]
        public string RebillCCNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=6)]
        public string RebillCCExpMonth;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=7)]
        public string RebillCCExpYear;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=8)]
        public string RebillInitAmt;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=9)]
        public string RebillInitDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=10)]
        public string RebillRecurAmt;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=11)]
        public string RebillStartDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=12)]
        public string RebillInterval;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=13)]
        public string RebillIntervalType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=14)]
        public string RebillEndDate;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateRebillEventResponse", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class UpdateRebillEventResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public RebillEventDetails UpdateRebillEventResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="QueryRebillEvent", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class QueryRebillEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public string RebillCustomerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=1)]
        public string RebillID;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="QueryRebillEventResponse", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class QueryRebillEventResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public RebillEventDetails QueryRebillEventResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteRebillEvent", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class DeleteRebillEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public string RebillCustomerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=1)]
        public string RebillID;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteRebillEventResponse", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class DeleteRebillEventResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public RebillEventDetails DeleteRebillEventResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="QueryNextTransaction", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class QueryNextTransactionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public string RebillCustomerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=1)]
        public string RebillID;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="QueryNextTransactionResponse", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class QueryNextTransactionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public rebillTransaction QueryNextTransactionResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="QueryTransactions", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class QueryTransactionsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill")]
        public eWAYHeader eWAYHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public string RebillCustomerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=1)]
        public string RebillID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> startDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> endDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<TransactionStatus> status;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="QueryTransactionsResponse", WrapperNamespace="http://www.eway.com.au/gateway/rebill/manageRebill", IsWrapped=true)]
    public partial class QueryTransactionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.eway.com.au/gateway/rebill/manageRebill", Order=0)]
        public rebillTransaction[] QueryTransactionsResult;
    }
}
