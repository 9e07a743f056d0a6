/*
 * Passes invoice, invoice-detail, account-status, template and dashboard requests through to the
 * data provider from DataProvider.Instance(), and defines the BillMgrInvoiceInfo,
 * BillMgrInvoiceDetailInfo and BillMgrAccountStatusInfo records that travel with those requests.
 * Single-record reads go through CBO.FillObject, which maps a returned row's columns onto
 * properties of the requested type by name, so these property names must match the provider's
 * column names. Most list reads return the provider's DataSet unchanged, while template lists
 * become an ArrayList through CBO.FillCollection. The controller keeps no state, asks
 * DataProvider.Instance() for the provider on every call, and does no validation of its own.
 */
#region Usings

using System;
using System.Collections;
using System.Data;

using DotNetNuke.Common.Utilities;

#endregion

namespace Valvilio.DNN.Modules.BillingMgr
{
    /// <summary>
    /// Holds no fields, so any number of instances can be created and used side by side without
    /// sharing anything.
    /// </summary>
    public class BillingInvoiceController
    {
        #region BillingMgrv4 Methods

        /// <summary>
        /// Gets the single Invoice record from the database given the invoice id key field.
        /// </summary>
        public BillMgrInvoiceInfo BillMgrGetInvoice(int InvoiceId)
        {
            // CBO.FillObject fills a new object from the provider's result for this id, and the
            // cast back to BillMgrInvoiceInfo depends on the typeof argument naming that same
            // type.
            return (BillMgrInvoiceInfo)CBO.FillObject(DataProvider.Instance().BillMgrGetInvoice(InvoiceId), typeof(BillMgrInvoiceInfo));
        }


        /// <summary>
        /// Returns one page of invoices that match all the filters. PageNum and PageSize pick the
        /// page, SortField and SortOrder set the order, and TabModuleId and PortalId scope the
        /// search. All of this is applied by the provider, not here.
        /// </summary>
        public DataSet BillMgrListInvoiceByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string IntegrationType, string PayStatus, int OrderType, string SearchText, int AuctionID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            return DataProvider.Instance().BillMgrListInvoiceByFilter(PageNum, PageSize, SortField, SortOrder, IntegrationType, PayStatus, OrderType, SearchText, AuctionID, FromDate, ToDate, TabModuleId, PortalId);
        }


        /// <summary>
        /// Takes the same filter arguments as BillMgrListInvoiceByFilter, without the page and sort
        /// ones. Passing it the same filter values gives the total that the paged list is a slice
        /// of; for example, 45 matches at PageSize 20 make three pages.
        /// </summary>
        public int BillMgrGetInvoiceCountByFilter(string IntegrationType, string PayStatus, int OrderType, string SearchText, int AuctionID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            return DataProvider.Instance().BillMgrGetInvoiceCountByFilter(IntegrationType, PayStatus, OrderType, SearchText, AuctionID, FromDate, ToDate, TabModuleId, PortalId);
        }


        /// <summary>
        /// Gets a List of all the Invoice recrords by invoice date
        /// </summary>
        public DataSet BillMgrListInvoiceByInvoiceDate(string InvoiceDate)
        {
            // The date reaches the provider as a string, so any parsing or format rule lives on
            // the provider side.
            return DataProvider.Instance().BillMgrListInvoiceByInvoiceDate(InvoiceDate);
        }


        /// <summary>
        /// Returns the int the provider gives back for the insert. This method does not copy that
        /// value into objInvoice.InvoiceID.
        /// </summary>
        public int BillMgrAddInvoice(BillMgrInvoiceInfo objInvoice)
        {
            return DataProvider.Instance().BillMgrAddInvoice(objInvoice);
        }


        public void BillMgrUpdateInvoice(BillMgrInvoiceInfo objInvoice)
        {
            // The whole object is handed over, so the provider decides which columns are written.
            DataProvider.Instance().BillMgrUpdateInvoice(objInvoice);
        }


        public void BillMgrUpdateSentStatus(BillMgrInvoiceInfo objInvoice)
        {
            // Only InvoiceID and Sent are passed, so any other edits made to objInvoice are not
            // saved by this call.
            DataProvider.Instance().BillMgrUpdateSentStatus(objInvoice.InvoiceID, objInvoice.Sent);
        }


        public void BillMgrUpdateInvoicePayStatus(BillMgrInvoiceInfo objInvoice)
        {
            // Keyed by InvoiceNo, not InvoiceID: only the number and PayStatus reach the provider,
            // so InvoiceNo must be set on the object even when the id is known.
            DataProvider.Instance().BillMgrUpdateInvoicePayStatus(objInvoice.InvoiceNo, objInvoice.PayStatus);
        }


        public void BillMgrDeleteInvoice(int InvoiceID)
        {
            DataProvider.Instance().BillMgrDeleteInvoice(InvoiceID);
        }


        public DataSet BillMgrListCustomersByAuction(int AuctionID, int myPortalID)
        {
            // myPortalID limits the customer list to one portal, and the DataSet comes back
            // untouched.
            return DataProvider.Instance().BillMgrListCustomersByAuction(AuctionID, myPortalID);
        }


        public DataSet BillMgrListInvoicesByCustomer(int CustomerID, int AuctionID, int myPortalID)
        {
            // Customer, auction and portal are all passed together, so the listing is narrowed to
            // one customer's invoices within one auction.
            return DataProvider.Instance().BillMgrListInvoicesByCustomer(CustomerID, AuctionID, myPortalID);
        }


        public DataSet BillMgrListInvDetailByAuctionCust(int CustomerID, int AuctionID, int myPortalID)
        {
            // Uses the same customer, auction and portal triple as BillMgrListInvoicesByCustomer,
            // but asks for detail lines rather than invoice headers.
            return DataProvider.Instance().BillMgrListInvDetailByAuctionCust(CustomerID, AuctionID, myPortalID);
        }

        public DataSet BillMgrListInvoicesBySession(int SessionID, int myPortalID)
        {
            return DataProvider.Instance().BillMgrListInvoicesBySession(SessionID, myPortalID);
        }

        public DataSet BillMgrListInvoicesByAuction(int AuctionID, int myPortalID)
        {
            return DataProvider.Instance().BillMgrListInvoicesBySession(AuctionID, myPortalID);
        }

        public void BillMgrUpdateInvoiceTotals(int InvoiceID, decimal TaxTotal, decimal ShipTotal, decimal GrandTotal)
        {
            // Overwrites the three stored totals for InvoiceID as given. Nothing here recomputes
            // GrandTotal from TaxTotal and ShipTotal, so the caller supplies all three already
            // worked out.
            DataProvider.Instance().BillMgrUpdateInvoiceTotals(InvoiceID, TaxTotal, ShipTotal, GrandTotal);
        }


        /// <summary>
        /// Gets the single Invoice record from the database given the invoice no.
        /// </summary>
        public BillMgrInvoiceInfo BillMgrGetInvoice(string InvoiceNo)
        {
            // Overload chosen when a string is passed: the lookup is by invoice number instead of
            // numeric id. For example, BillMgrGetInvoice("1001") goes here, while
            // BillMgrGetInvoice(1001) goes to the int version.
            return (BillMgrInvoiceInfo)CBO.FillObject(DataProvider.Instance().BillMgrGetInvoice(InvoiceNo), typeof(BillMgrInvoiceInfo));
        }


        public void BillMgrUpdateInvoicePayStatus(string InvoiceNo, string PayStatus)
        {
            // Makes the same provider call as the object overload above, for callers that hold
            // only the number and the status.
            DataProvider.Instance().BillMgrUpdateInvoicePayStatus(InvoiceNo, PayStatus);
        }


        public BillMgrAccountStatusInfo BillMgrGetAccountStatus(string DNNLogin, string BillingMgrIntegration, int PortalId)
        {
            // Account figures are selected by DNN login, integration type and portal, then mapped
            // by column name onto BillMgrAccountStatusInfo.
            return (BillMgrAccountStatusInfo)CBO.FillObject(DataProvider.Instance().BillMgrGetAccountStatus(DNNLogin, BillingMgrIntegration, PortalId), typeof(BillMgrAccountStatusInfo));
        }


        public DataSet BillMgrListAccountStatement(string DNNLogin, int PageNum, int Records, string SortField, string SortOrder, string PayStatus, string InvoiceDateFilter, string BillingMgrIntegration, int PortalId)
        {
            // Paged statement for one login: PageNum and Records pick the page, and PayStatus and
            // InvoiceDateFilter narrow the rows inside the provider.
            return DataProvider.Instance().BillMgrListAccountStatement(DNNLogin, PageNum, Records, SortField, SortOrder, PayStatus, InvoiceDateFilter, BillingMgrIntegration, PortalId);
        }


        public DataSet BillMgrListAccountPayments(int InvoiceID, string DNNLogin, string BillingMgrIntegration, int PortalId)
        {
            // Payments for one invoice, further scoped by login, integration type and portal.
            return DataProvider.Instance().BillMgrListAccountPayments(InvoiceID, DNNLogin, BillingMgrIntegration, PortalId);
        }


        public DataSet BillMgrListScheduledPayments(int InvoiceID, string DNNLogin, string BillingMgrIntegration, int PortalId)
        {
            // Takes the same scoping arguments as BillMgrListAccountPayments but calls the
            // provider's scheduled-payments query instead.
            return DataProvider.Instance().BillMgrListScheduledPayments(InvoiceID, DNNLogin, BillingMgrIntegration, PortalId);
        }


        public DataSet BillMgrListInvoiceDetail(int InvoiceID, string IntegrationType)
        {
            return DataProvider.Instance().BillMgrListInvoiceDetail(InvoiceID, IntegrationType);
        }


        public BillMgrInvoiceDetailInfo BillMgrGetInvoiceDetail(int InvoiceDetailID)
        {
            // Fills a single BillMgrInvoiceDetailInfo by its detail id, mapping columns onto
            // properties by name.
            return (BillMgrInvoiceDetailInfo)CBO.FillObject(DataProvider.Instance().BillMgrGetInvoiceDetail(InvoiceDetailID), typeof(BillMgrInvoiceDetailInfo));
        }


        public int BillMgrAddInvoiceDetail(BillMgrInvoiceDetailInfo objInvDetail)
        {
            // Returns the provider's int result for the new line and leaves
            // objInvDetail.InvoiceDetailID as it was.
            return DataProvider.Instance().BillMgrAddInvoiceDetail(objInvDetail);
        }


        public void BillMgrUpdateInvoiceDetail(BillMgrInvoiceDetailInfo objInvDetail)
        {
            DataProvider.Instance().BillMgrUpdateInvoiceDetail(objInvDetail);
        }


        public void BillMgrUpdateInvoiceDetail1(BillMgrInvoiceDetailInfo objInvDetail)
        {
            // The provider receives only objInvDetail.InvoiceID: not the detail id and none of the
            // line's values, so every other field of the object is ignored.
            DataProvider.Instance().BillMgrUpdateInvoiceDetail1(objInvDetail.InvoiceID);
        }


        public void BillMgrUpdateInvoiceDetailPayStatus(int InvoiceID, Boolean PayStatus)
        {
            // PayStatus here is a Boolean sent with an invoice id, unlike the string PayStatus
            // carried on invoices.
            DataProvider.Instance().BillMgrUpdateInvoiceDetailPayStatus(InvoiceID, PayStatus);
        }


        public void BillMgrDeleteInvoiceDetail(int InvoiceDetailID)
        {
            DataProvider.Instance().BillMgrDeleteInvoiceDetail(InvoiceDetailID);
        }


        #endregion

        #region OLD BillingMgr Methods

        public InvoiceTemplateInfo GetInvoiceTemplate(string name, int portalID, string language)
        {
            // A template is looked up by name, portal and language together, the same three values
            // that delete takes.
            return (InvoiceTemplateInfo)CBO.FillObject(DataProvider.Instance().GetInvoiceTemplate(name, portalID, language), typeof(InvoiceTemplateInfo));
        }


        public ArrayList ListInvoiceTemplatesByPortalID(int portalID)
        {
            // Each row returned becomes an InvoiceTemplateInfo in the ArrayList, so callers cast
            // elements back to that type.
            return CBO.FillCollection(DataProvider.Instance().ListInvoiceTemplatesByPortalID(portalID), typeof(InvoiceTemplateInfo));
        }


        /// <summary>
        /// Adds an invoice template to the database
        /// </summary>
        /// <param name="objInvoiceTemplate">An Invoice template object</param>
        public void AddInvoiceTemplate(InvoiceTemplateInfo objInvoiceTemplate)
        {
            // Add and update send the same four values (name, template text, portal and locale);
            // only the provider call differs.
            DataProvider.Instance().AddInvoiceTemplate(objInvoiceTemplate.Name, objInvoiceTemplate.Template, objInvoiceTemplate.PortalID, objInvoiceTemplate.LanguageLocale);
        }


        /// <summary>
        /// Updates an invoice template in the database
        /// </summary>
        /// <param name="objInvoiceTemplate">An Invoice template object</param>
        public void UpdateInvoiceTemplate(InvoiceTemplateInfo objInvoiceTemplate)
        {
            DataProvider.Instance().UpdateInvoiceTemplate(objInvoiceTemplate.Name, objInvoiceTemplate.Template, objInvoiceTemplate.PortalID, objInvoiceTemplate.LanguageLocale);
        }


        /// <summary>
        /// Deletes an invoice template in the database
        /// </summary>
        /// <param name="name">Template name to delete</param>
        /// <param name="portalID">Portal ID of template to delete</param>
        /// <param name="language">Language locale of template to delete</param>
        public void DeleteInvoiceTemplate(string name, int portalID, string language)
        {
            DataProvider.Instance().DeleteInvoiceTemplate(name, portalID, language);
        }


        /// REPORTING/DASHBOARD/CUSTOMER ACCESS INVOICES

        public DataSet BillMgrListInvoicesByLoginReg(string dnnlogin)
        {
            // Registration listing for one login; the cart listing below takes the same login
            // through a separate provider call.
            return DataProvider.Instance().BillMgrListInvoicesByLoginReg(dnnlogin);
        }


        public DataSet BillMgrListInvoicesByLoginCart(string dnnlogin)
        {
            return DataProvider.Instance().BillMgrListInvoicesByLoginCart(dnnlogin);
        }


        /// DASHBOARD

        public DataSet DashboardReport(int PortalId, DateTime FromDate, DateTime ToDate)
        {
            // Dashboard figures for one portal between FromDate and ToDate, returned as the
            // provider's DataSet.
            return DataProvider.Instance().DashboardReport(PortalId, FromDate, ToDate);
        }


        public DataSet DashboardAgingReport(int Page, int RecsPerPage, string SortField, string SortOrder, string Filter, int PortalID)
        {
            // Paged aging report: Page and RecsPerPage choose the slice, SortField and SortOrder
            // the order, and Filter is passed through as text.
            return DataProvider.Instance().DashboardAgingReport(Page, RecsPerPage, SortField, SortOrder, Filter, PortalID);
        }


        #endregion
    }


/// ///////////////////////////////////////////
/// ADDITIONAL MODULE SPECIFIC CLASSES
/// ///////////////////////////////////////////

#region InvoiceInfo Class

/// <summary>
/// BillMgrInvoiceInfo class holds a single invoice
/// </summary>
public class BillMgrInvoiceInfo
{
    #region "Constructors"

    /// <summary>
    /// Parameterless constructor that lets CBO.FillObject create an empty instance before copying
    /// column values into it.
    /// </summary>
    public BillMgrInvoiceInfo()
    {
    }


    #endregion

    #region "Private Members"

    /// <summary>
    /// Backing fields for the properties below. Unset numbers stay 0, dates stay DateTime.MinValue
    /// and strings stay null, and those are the values a new instance carries into
    /// BillMgrAddInvoice.
    /// </summary>
    private int _InvoiceID;
    private string _InvoiceNo;
    private int _CustomerID;
    private int _auctionID;
    private DateTime _InvoiceDate;
    private string _Terms;
    private DateTime _DueDate;
    private decimal _SubTotal;
    private decimal _ShippingTotal;
    private decimal _TaxTotal;
    private decimal _Discount;
    private decimal _GrandTotal;
    /// <summary>
    /// Backs the DepositAmount property.
    /// </summary>
    private decimal _DepsoitAmount;
    private string _Notes;
    private string _PrivateNotes;
    private string _PayType;
    private string _InvoiceType;
    private string _RecurInterval;
    /// <summary>
    /// TotalOccurences is kept as text, not as a number.
    /// </summary>
    private string _TotalOccurences;
    private string _PayStatus;
    private string _DiscountDesc;
    /// <summary>
    /// Sent is text and Approved is an int rather than bools, and BillMgrUpdateSentStatus passes
    /// Sent exactly as stored.
    /// </summary>
    private string _Sent;
    private DateTime _DateApproved;
    private int _Approved;
    private DateTime _DateCreated;
    private int _PortalId;

    #endregion

    #region "Public Properties"

    public int InvoiceID
    {
        get { return _InvoiceID; }
        set { _InvoiceID = value; }
    }


    public string InvoiceNo
    {
        get { return _InvoiceNo; }
        set { _InvoiceNo = value; }
    }


    public int CustomerID
    {
        get { return _CustomerID; }
        set { _CustomerID = value; }
    }


    public int AuctionID
    {
        get { return _auctionID; }
        set { _auctionID = value; }
    }


    public DateTime InvoiceDate
    {
        get { return _InvoiceDate; }
        set { _InvoiceDate = value; }
    }


    public string Terms
    {
        get { return _Terms; }
        set { _Terms = value; }
    }


    public DateTime DueDate
    {
        get { return _DueDate; }
        set { _DueDate = value; }
    }


    public decimal SubTotal
    {
        get { return _SubTotal; }
        set { _SubTotal = value; }
    }


    public decimal ShippingTotal
    {
        get { return _ShippingTotal; }
        set { _ShippingTotal = value; }
    }


    public decimal TaxTotal
    {
        get { return _TaxTotal; }
        set { _TaxTotal = value; }
    }


    public decimal Discount
    {
        get { return _Discount; }
        set { _Discount = value; }
    }


    public decimal DepositAmount
    {
        get { return _DepsoitAmount; }
        set { _DepsoitAmount = value; }
    }


    public decimal GrandTotal
    {
        get { return _GrandTotal; }
        set { _GrandTotal = value; }
    }


    public string Notes
    {
        get { return _Notes; }
        set { _Notes = value; }
    }


    public string PrivateNotes
    {
        get { return _PrivateNotes; }
        set { _PrivateNotes = value; }
    }


    public DateTime DateCreated
    {
        get { return _DateCreated; }
        set { _DateCreated = value; }
    }


    public string PayType
    {
        get { return _PayType; }
        set { _PayType = value; }
    }


    public string InvoiceType
    {
        get { return _InvoiceType; }
        set { _InvoiceType = value; }
    }


    public string RecurInterval
    {
        get { return _RecurInterval; }
        set { _RecurInterval = value; }
    }


    public string TotalOccurences
    {
        get { return _TotalOccurences; }
        set { _TotalOccurences = value; }
    }


    public string PayStatus
    {
        get { return _PayStatus; }
        set { _PayStatus = value; }
    }


    public string DiscountDesc
    {
        get { return _DiscountDesc; }
        set { _DiscountDesc = value; }
    }


    public string Sent
    {
        get { return _Sent; }
        set { _Sent = value; }
    }


    public DateTime DateApproved
    {
        get { return _DateApproved; }
        set { _DateApproved = value; }
    }


    public int Approved
    {
        get { return _Approved; }
        set { _Approved = value; }
    }


    public int PortalId
    {
        get { return _PortalId; }
        set { _PortalId = value; }
    }

    #endregion
}


#endregion

#region InvoiceDetailInfo Class

/// <summary>
/// BillMgrInvoiceDetailInfo class holds a single invoice detail line
/// </summary>
public class BillMgrInvoiceDetailInfo
{
    #region "Constructors"

    /// <summary>
    /// Parameterless constructor that lets CBO.FillObject create the detail line before filling it.
    /// </summary>
    public BillMgrInvoiceDetailInfo()
    {
    }


    #endregion

    #region "Private Members"

    /// <summary>
    /// InvoiceID ties the line to its BillMgrInvoiceInfo, while InvoiceDetailID is the line's own
    /// key used for get and delete.
    /// </summary>
    private int _InvoiceID;
    private int _InvoiceDetailID;
    private int _ProductID;
    private int _EmployeeID;
    private DateTime _DetailDate;
    private string _AdditionalInfo;
    private decimal _Price;
    private string _Units;
    /// <summary>
    /// Quantity is decimal, so fractional amounts such as 1.5 units can be held. ItemTotal is
    /// stored separately, and nothing in this class derives it from Price times Quantity.
    /// </summary>
    private decimal _Quantity;
    private bool _Taxable;
    private bool _Fulfilled;
    private bool _Paid;
    private decimal _ItemTotal;

    #endregion

    #region "Public Properties"

    public int InvoiceID
    {
        get { return _InvoiceID; }
        set { _InvoiceID = value; }
    }


    public int InvoiceDetailID
    {
        get { return _InvoiceDetailID; }
        set { _InvoiceDetailID = value; }
    }


    public int ProductID
    {
        get { return _ProductID; }
        set { _ProductID = value; }
    }

    
    public int EmployeeID
    {
        get { return _EmployeeID; }
        set { _EmployeeID = value; }
    }


    public DateTime DetailDate
    {
        get { return _DetailDate; }
        set { _DetailDate = value; }
    }


    public string AdditionalInfo
    {
        get { return _AdditionalInfo; }
        set { _AdditionalInfo = value; }
    }


    public decimal Price
    {
        get { return _Price; }
        set { _Price = value; }
    }


    public string Units
    {
        get { return _Units; }
        set { _Units = value; }
    }


    public decimal Quantity
    {
        get { return _Quantity; }
        set { _Quantity = value; }
    }


    public bool Taxable
    {
        get { return _Taxable; }
        set { _Taxable = value; }
    }


    public bool Fulfilled
    {
        get { return _Fulfilled; }
        set { _Fulfilled = value; }
    }


    public bool Paid
    {
        get { return _Paid; }
        set { _Paid = value; }
    }


    public decimal ItemTotal
    {
        get { return _ItemTotal; }
        set { _ItemTotal = value; }
    }

    #endregion
}


#endregion

/// <summary>
/// Account summary filled by BillMgrGetAccountStatus. Its auto-properties are set only where the
/// returned column names match them.
/// </summary>
public class BillMgrAccountStatusInfo
{
    public BillMgrAccountStatusInfo()
    {
    }


    #region "Properties"

    /// <summary>
    /// DueDays is a whole number of days. Any balance whose column is absent keeps the decimal
    /// default of 0.
    /// </summary>
    public int DueDays { get; set; }

    public decimal UnAppliedCredit { get; set; }

    public decimal AccountBalance { get; set; }

    public decimal DueNowBalance { get; set; }

    public decimal NotOngoingBalance { get; set; }

    #endregion
}
}
