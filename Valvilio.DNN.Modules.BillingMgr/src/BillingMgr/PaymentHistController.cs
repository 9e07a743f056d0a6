/*
 * Defines two data holders for billing payments. BillMgrPaymentHistoryInfo is one payment record
 * with its customer, order, card, billing address, gateway result, audit and paging-count fields.
 * BillMgrPaymentStatusInfo is a small, all-string summary of a posted transaction. Neither type
 * does anything beyond storing values: all properties are plain get/set pairs over private fields.
 * Unlike the others, MoreRecords and TotalRecords describe a result set rather than the payment
 * itself.
 */
#region Usings

using System;

using DotNetNuke.Common.Utilities;

#endregion

namespace Valvilio.DNN.Modules.BillingMgr
{
    /// <summary>
    /// Every reference id is an int, and every field starts at its default (0, null,
    /// DateTime.MinValue or false), so a new instance reports Success as false until it is set.
    /// </summary>
    public class BillMgrPaymentHistoryInfo
    {
        #region "Constructors"

        public BillMgrPaymentHistoryInfo()
        {
        }


        #endregion

        #region "Members"

        /// <summary>
        /// With no access modifier this field is private in C#, like the rest.
        /// </summary>
        int _PayHistID;
        private int _CustomerID;
        private int _OrderID;
        private int _GiftCardID;
        private int _SubscriptionID;
        private string _Name;
        private string _PayType;
        private string _TransType;
        private DateTime _PayDate;
        private DateTime _ClearDate;
        private string _PayStatus;
        /// <summary>
        /// Amount is a decimal here, while BillMgrPaymentStatusInfo keeps its amount as a string.
        /// </summary>
        private decimal _Amount;
        /// <summary>
        /// Quantity is an int, unlike the decimal Quantity on invoice detail lines.
        /// </summary>
        private int _Quantity;
        /// <summary>
        /// AcctNo and MaskAcctNo are independent fields: nothing here derives the masked form from
        /// the full number, so each has to be set on its own.
        /// </summary>
        private string _AcctNo;
        private string _MaskAcctNo;
        private string _PONumber;
        private string _CVV;
        private string _ExpRoute;
        private string _BillingName;
        private string _BillingAddress;
        private string _BillingCity;
        private string _BillingState;
        private string _BillingZip;
        private string _BillingCountry;
        private string _Coupon;
        private string _TransID;
        private string _Notes;
        private string _Status;
        private string _AuthCode;
        private string _InvoiceNo;
        /// <summary>
        /// Success is a bool that sits beside the free-text Status and PayStatus strings, and the
        /// class does nothing to keep them consistent with each other.
        /// </summary>
        private bool _Success;
        private string _AdminNotes;
        /// <summary>
        /// OffsetID is a plain int with no logic attached in this class.
        /// </summary>
        private int _OffsetID;
        private string _IPAddress;
        private string _ModifiedBy;
        private DateTime _DateModified;
        private int _tabModuleId;
        private int _PortalID;
        /// <summary>
        /// These two hold counts about a query result rather than data about this payment.
        /// </summary>
        private int _moreRecords;
        private int _totalRecords;

        #endregion

        #region "Public Properties"

        public int PayHistID
        {
            get { return _PayHistID; }
            set { _PayHistID = value; }
        }


        public int SubscriptionID
        {
            get { return _SubscriptionID; }
            set { _SubscriptionID = value; }
        }


        public int CustomerID
        {
            get { return _CustomerID; }
            set { _CustomerID = value; }
        }


        public int OrderID
        {
            get { return _OrderID; }
            set { _OrderID = value; }
        }


        public int GiftCardID
        {
            get { return _GiftCardID; }
            set { _GiftCardID = value; }
        }


        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }


        public string PayType
        {
            get { return _PayType; }
            set { _PayType = value; }
        }


        public string TransType
        {
            get { return _TransType; }
            set { _TransType = value; }
        }


        public DateTime PayDate
        {
            get { return _PayDate; }
            set { _PayDate = value; }
        }


        public DateTime ClearDate
        {
            get { return _ClearDate; }
            set { _ClearDate = value; }
        }


        public string PayStatus
        {
            get { return _PayStatus; }
            set { _PayStatus = value; }
        }


        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }


        public int Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }


        public string AcctNo
        {
            get { return _AcctNo; }
            set { _AcctNo = value; }
        }


        public string MaskAcctNo
        {
            get { return _MaskAcctNo; }
            set { _MaskAcctNo = value; }
        }


        public string PONumber
        {
            get { return _PONumber; }
            set { _PONumber = value; }
        }


        public string ExpRoute
        {
            get { return _ExpRoute; }
            set { _ExpRoute = value; }
        }


        public string CVV
        {
            get { return _CVV; }
            set { _CVV = value; }
        }


        public string BillingName
        {
            get { return _BillingName; }
            set { _BillingName = value; }
        }


        public string BillingAddress
        {
            get { return _BillingAddress; }
            set { _BillingAddress = value; }
        }


        public string BillingCity
        {
            get { return _BillingCity; }
            set { _BillingCity = value; }
        }


        public string BillingState
        {
            get { return _BillingState; }
            set { _BillingState = value; }
        }


        public string BillingZip
        {
            get { return _BillingZip; }
            set { _BillingZip = value; }
        }


        public string BillingCountry
        {
            get { return _BillingCountry; }
            set { _BillingCountry = value; }
        }


        public string Coupon
        {
            get { return _Coupon; }
            set { _Coupon = value; }
        }


        public string TransID
        {
            get { return _TransID; }
            set { _TransID = value; }
        }


        public string Notes
        {
            get { return _Notes; }
            set { _Notes = value; }
        }


        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }


        public string AuthCode
        {
            get { return _AuthCode; }
            set { _AuthCode = value; }
        }

        
        /// <summary>
        /// InvoiceNo is a string, matching the string invoice number that BillingInvoiceController
        /// uses as the key for pay-status updates.
        /// </summary>
        public string InvoiceNo
        {
            get { return _InvoiceNo; }
            set { _InvoiceNo = value; }
        }


        public bool Success
        {
            get { return _Success; }
            set { _Success = value; }
        }


        public string AdminNotes
        {
            get { return _AdminNotes; }
            set { _AdminNotes = value; }
        }


        public int OffsetID
        {
            get { return _OffsetID; }
            set { _OffsetID = value; }
        }


        public string IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }


        public string ModifiedBy
        {
            get { return _ModifiedBy; }
            set { _ModifiedBy = value; }
        }


        public DateTime DateModified
        {
            get { return _DateModified; }
            set { _DateModified = value; }
        }


        /// <summary>
        /// TabModuleId and PortalID tie the record to a module instance and a portal.
        /// </summary>
        public int TabModuleId
        {
            get { return _tabModuleId; }
            set { _tabModuleId = value; }
        }


        public int PortalID
        {
            get { return _PortalID; }
            set { _PortalID = value; }
        }


        public int MoreRecords
        {
            get { return _moreRecords; }
            set { _moreRecords = value; }
        }


        public int TotalRecords
        {
            get { return _totalRecords; }
            set { _totalRecords = value; }
        }

        #endregion
    }

    /// <summary>
    /// Holds a posted transaction's result entirely as strings, including PostedDate and Amount, so
    /// any parsing is left to whoever reads it; for example, an Amount of "12.50" stays text.
    /// </summary>
    public class BillMgrPaymentStatusInfo
    {
        private string _postedDate;
        private string _authCode;
        private string _status;
        private string _amount;
        private string _transID;
        private string _notes;

        /// <summary>
        /// The parameterless form leaves all six strings null.
        /// </summary>
        public BillMgrPaymentStatusInfo()
        {
        }


        /// <summary>
        /// Assigns through the properties in a different order than the parameters (status is third
        /// but set last), which has no effect because each setter only stores its own value.
        /// </summary>
        public BillMgrPaymentStatusInfo(string postedDate, string authCode, string status, string amount, string transID, string notes)
        {
            this.PostedDate = postedDate;
            this.AuthCode = authCode;
            this.Amount = amount;
            this.TransID = transID;
            this.Notes = notes;
            this.Status = status;
        }


        public string PostedDate
        {
            get { return _postedDate; }
            set { _postedDate = value; }
        }


        public string AuthCode
        {
            get { return _authCode; }
            set { _authCode = value; }
        }


        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }


        public string TransID
        {
            get { return _transID; }
            set { _transID = value; }
        }


        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }


        public string Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
    }
}
