namespace Valvilio.Modules.Gateway.eWayRecur {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class manageRebillSoapClient : System.ServiceModel.ClientBase<manageRebillSoap>, manageRebillSoap {
        
        public manageRebillSoapClient() {
        }
        
        public manageRebillSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public manageRebillSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public manageRebillSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public manageRebillSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateRebillCustomerResponse manageRebillSoap.CreateRebillCustomer(CreateRebillCustomerRequest request) {
            return base.Channel.CreateRebillCustomer(request);
        }
        
        public CustomerDetails CreateRebillCustomer(ref eWAYHeader eWAYHeader, string customerTitle, string customerFirstName, string customerLastName, string customerAddress, string customerSuburb, string customerState, string customerCompany, string customerPostCode, string customerCountry, string customerEmail, string customerFax, string customerPhone1, string customerPhone2, string customerRef, string customerJobDesc, string customerComments, string customerURL) {
            CreateRebillCustomerRequest inValue = new CreateRebillCustomerRequest();
            inValue.eWAYHeader = eWAYHeader;
            inValue.customerTitle = customerTitle;
            inValue.customerFirstName = customerFirstName;
            inValue.customerLastName = customerLastName;
            inValue.customerAddress = customerAddress;
            inValue.customerSuburb = customerSuburb;
            inValue.customerState = customerState;
            inValue.customerCompany = customerCompany;
            inValue.customerPostCode = customerPostCode;
            inValue.customerCountry = customerCountry;
            inValue.customerEmail = customerEmail;
            inValue.customerFax = customerFax;
            inValue.customerPhone1 = customerPhone1;
            inValue.customerPhone2 = customerPhone2;
            inValue.customerRef = customerRef;
            inValue.customerJobDesc = customerJobDesc;
            inValue.customerComments = customerComments;
            inValue.customerURL = customerURL;
            CreateRebillCustomerResponse retVal = ((manageRebillSoap)(this)).CreateRebillCustomer(inValue);
            eWAYHeader = retVal.eWAYHeader;
            return retVal.CreateRebillCustomerResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QueryRebillCustomerResponse manageRebillSoap.QueryRebillCustomer(QueryRebillCustomerRequest request) {
            return base.Channel.QueryRebillCustomer(request);
        }
        
        public CustomerDetails QueryRebillCustomer(ref eWAYHeader eWAYHeader, string RebillCustomerID) {
            QueryRebillCustomerRequest inValue = new QueryRebillCustomerRequest();
            inValue.eWAYHeader = eWAYHeader;
            inValue.RebillCustomerID = RebillCustomerID;
            QueryRebillCustomerResponse retVal = ((manageRebillSoap)(this)).QueryRebillCustomer(inValue);
            eWAYHeader = retVal.eWAYHeader;
            return retVal.QueryRebillCustomerResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateRebillCustomerResponse manageRebillSoap.UpdateRebillCustomer(UpdateRebillCustomerRequest request) {
            return base.Channel.UpdateRebillCustomer(request);
        }
        
        public CustomerDetails UpdateRebillCustomer(ref eWAYHeader eWAYHeader, string RebillCustomerID, string customerTitle, string customerFirstName, string customerLastName, string customerAddress, string customerSuburb, string customerState, string customerCompany, string customerPostCode, string customerCountry, string customerEmail, string customerFax, string customerPhone1, string customerPhone2, string customerRef, string customerJobDesc, string customerComments, string customerURL) {
            UpdateRebillCustomerRequest inValue = new UpdateRebillCustomerRequest();
            inValue.eWAYHeader = eWAYHeader;
            inValue.RebillCustomerID = RebillCustomerID;
            inValue.customerTitle = customerTitle;
            inValue.customerFirstName = customerFirstName;
            inValue.customerLastName = customerLastName;
            inValue.customerAddress = customerAddress;
            inValue.customerSuburb = customerSuburb;
            inValue.customerState = customerState;
            inValue.customerCompany = customerCompany;
            inValue.customerPostCode = customerPostCode;
            inValue.customerCountry = customerCountry;
            inValue.customerEmail = customerEmail;
            inValue.customerFax = customerFax;
            inValue.customerPhone1 = customerPhone1;
            inValue.customerPhone2 = customerPhone2;
            inValue.customerRef = customerRef;
            inValue.customerJobDesc = customerJobDesc;
            inValue.customerComments = customerComments;
            inValue.customerURL = customerURL;
            UpdateRebillCustomerResponse retVal = ((manageRebillSoap)(this)).UpdateRebillCustomer(inValue);
            eWAYHeader = retVal.eWAYHeader;
            return retVal.UpdateRebillCustomerResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteRebillCustomerResponse manageRebillSoap.DeleteRebillCustomer(DeleteRebillCustomerRequest request) {
            return base.Channel.DeleteRebillCustomer(request);
        }
        
        public CustomerDetails DeleteRebillCustomer(ref eWAYHeader eWAYHeader, string RebillCustomerID) {
            DeleteRebillCustomerRequest inValue = new DeleteRebillCustomerRequest();
            inValue.eWAYHeader = eWAYHeader;
            inValue.RebillCustomerID = RebillCustomerID;
            DeleteRebillCustomerResponse retVal = ((manageRebillSoap)(this)).DeleteRebillCustomer(inValue);
            eWAYHeader = retVal.eWAYHeader;
            return retVal.DeleteRebillCustomerResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateRebillEventResponse manageRebillSoap.CreateRebillEvent(CreateRebillEventRequest request) {
            return base.Channel.CreateRebillEvent(request);
        }
        
        public RebillEventDetails CreateRebillEvent(ref eWAYHeader eWAYHeader, string RebillCustomerID, string RebillInvRef, string RebillInvDes, string RebillCCName, string RebillCCNumber, string RebillCCExpMonth, string RebillCCExpYear, string RebillInitAmt, string RebillInitDate, string RebillRecurAmt, string RebillStartDate, string RebillInterval, string RebillIntervalType, string RebillEndDate) {
            CreateRebillEventRequest inValue = new CreateRebillEventRequest();
            inValue.eWAYHeader = eWAYHeader;
            inValue.RebillCustomerID = RebillCustomerID;
            inValue.RebillInvRef = RebillInvRef;
            inValue.RebillInvDes = RebillInvDes;
            inValue.RebillCCName = RebillCCName;
            inValue.RebillCCNumber = RebillCCNumber;
            inValue.RebillCCExpMonth = RebillCCExpMonth;
            inValue.RebillCCExpYear = RebillCCExpYear;
            inValue.RebillInitAmt = RebillInitAmt;
            inValue.RebillInitDate = RebillInitDate;
            inValue.RebillRecurAmt = RebillRecurAmt;
            inValue.RebillStartDate = RebillStartDate;
            inValue.RebillInterval = RebillInterval;
            inValue.RebillIntervalType = RebillIntervalType;
            inValue.RebillEndDate = RebillEndDate;
            CreateRebillEventResponse retVal = ((manageRebillSoap)(this)).CreateRebillEvent(inValue);
            eWAYHeader = retVal.eWAYHeader;
            return retVal.CreateRebillEventResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateRebillEventResponse manageRebillSoap.UpdateRebillEvent(UpdateRebillEventRequest request) {
            return base.Channel.UpdateRebillEvent(request);
        }
        
        public RebillEventDetails UpdateRebillEvent(ref eWAYHeader eWAYHeader, string RebillCustomerID, string RebillID, string RebillInvRef, string RebillInvDes, string RebillCCName, string RebillCCNumber, string RebillCCExpMonth, string RebillCCExpYear, string RebillInitAmt, string RebillInitDate, string RebillRecurAmt, string RebillStartDate, string RebillInterval, string RebillIntervalType, string RebillEndDate) {
            UpdateRebillEventRequest inValue = new UpdateRebillEventRequest();
            inValue.eWAYHeader = eWAYHeader;
            inValue.RebillCustomerID = RebillCustomerID;
            inValue.RebillID = RebillID;
            inValue.RebillInvRef = RebillInvRef;
            inValue.RebillInvDes = RebillInvDes;
            inValue.RebillCCName = RebillCCName;
            inValue.RebillCCNumber = RebillCCNumber;
            inValue.RebillCCExpMonth = RebillCCExpMonth;
            inValue.RebillCCExpYear = RebillCCExpYear;
            inValue.RebillInitAmt = RebillInitAmt;
            inValue.RebillInitDate = RebillInitDate;
            inValue.RebillRecurAmt = RebillRecurAmt;
            inValue.RebillStartDate = RebillStartDate;
            inValue.RebillInterval = RebillInterval;
            inValue.RebillIntervalType = RebillIntervalType;
            inValue.RebillEndDate = RebillEndDate;
            UpdateRebillEventResponse retVal = ((manageRebillSoap)(this)).UpdateRebillEvent(inValue);
            eWAYHeader = retVal.eWAYHeader;
            return retVal.UpdateRebillEventResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QueryRebillEventResponse manageRebillSoap.QueryRebillEvent(QueryRebillEventRequest request) {
            return base.Channel.QueryRebillEvent(request);
        }
        
        public RebillEventDetails QueryRebillEvent(ref eWAYHeader eWAYHeader, string RebillCustomerID, string RebillID) {
            QueryRebillEventRequest inValue = new QueryRebillEventRequest();
            inValue.eWAYHeader = eWAYHeader;
            inValue.RebillCustomerID = RebillCustomerID;
            inValue.RebillID = RebillID;
            QueryRebillEventResponse retVal = ((manageRebillSoap)(this)).QueryRebillEvent(inValue);
            eWAYHeader = retVal.eWAYHeader;
            return retVal.QueryRebillEventResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteRebillEventResponse manageRebillSoap.DeleteRebillEvent(DeleteRebillEventRequest request) {
            return base.Channel.DeleteRebillEvent(request);
        }
        
        public RebillEventDetails DeleteRebillEvent(ref eWAYHeader eWAYHeader, string RebillCustomerID, string RebillID) {
            DeleteRebillEventRequest inValue = new DeleteRebillEventRequest();
            inValue.eWAYHeader = eWAYHeader;
            inValue.RebillCustomerID = RebillCustomerID;
            inValue.RebillID = RebillID;
            DeleteRebillEventResponse retVal = ((manageRebillSoap)(this)).DeleteRebillEvent(inValue);
            eWAYHeader = retVal.eWAYHeader;
            return retVal.DeleteRebillEventResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QueryNextTransactionResponse manageRebillSoap.QueryNextTransaction(QueryNextTransactionRequest request) {
            return base.Channel.QueryNextTransaction(request);
        }
        
        public rebillTransaction QueryNextTransaction(eWAYHeader eWAYHeader, string RebillCustomerID, string RebillID) {
            QueryNextTransactionRequest inValue = new QueryNextTransactionRequest();
            inValue.eWAYHeader = eWAYHeader;
            inValue.RebillCustomerID = RebillCustomerID;
            inValue.RebillID = RebillID;
            QueryNextTransactionResponse retVal = ((manageRebillSoap)(this)).QueryNextTransaction(inValue);
            return retVal.QueryNextTransactionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QueryTransactionsResponse manageRebillSoap.QueryTransactions(QueryTransactionsRequest request) {
            return base.Channel.QueryTransactions(request);
        }
        
        public rebillTransaction[] QueryTransactions(eWAYHeader eWAYHeader, string RebillCustomerID, string RebillID, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<TransactionStatus> status) {
            QueryTransactionsRequest inValue = new QueryTransactionsRequest();
            inValue.eWAYHeader = eWAYHeader;
            inValue.RebillCustomerID = RebillCustomerID;
            inValue.RebillID = RebillID;
            inValue.startDate = startDate;
            inValue.endDate = endDate;
            inValue.status = status;
            QueryTransactionsResponse retVal = ((manageRebillSoap)(this)).QueryTransactions(inValue);
            return retVal.QueryTransactionsResult;
        }
    }
}
