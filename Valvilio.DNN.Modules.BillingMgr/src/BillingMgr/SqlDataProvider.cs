/*
 * Implements the module's data layer against SQL Server by mapping each abstract DataProvider
 * operation onto one stored procedure call through the Data Access Application Block's SqlHelper.
 * The constructor reads the default data provider's settings once and stores the connection
 * string, object qualifier and database owner. Every later call builds its procedure name from
 * those stored values plus the fixed module prefix. Arguments travel as positional parameter
 * values, and many nullable fields first pass through GetNull so DotNetNuke null sentinels reach
 * the database as DBNull. Results come back as DataSets, open data readers or converted scalars,
 * and writes return nothing; GetInstallDate and Execute run text commands instead of procedures.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using DotNetNuke;
using DotNetNuke.Framework.Providers;
using Microsoft.ApplicationBlocks.Data;
using DotNetNuke.Common.Utilities;

namespace Valvilio.DNN.Modules.BillingMgr
{
    /// <summary>
    /// Each public override forwards its arguments, in order, to one stored procedure. SqlHelper
    /// discovers that procedure's parameters and assigns the supplied values by position. Adding,
    /// removing or reordering an argument here without the same change to the procedure therefore
    /// shifts every later value into the wrong parameter.
    /// </summary>
    public class SqlDataProvider : DataProvider
    {

        #region === Declarations ===
        /// <summary>
        /// Key of the provider section read from the site configuration. The field below loads that
        /// section during field initialization, before the constructor body runs.
        /// </summary>
        private const string ProviderType = "data";
        /// <summary>
        /// Field initialization runs ahead of the constructor body, so the constructor can look up
        /// the default provider in this object straight away.
        /// </summary>
        private DotNetNuke.Framework.Providers.ProviderConfiguration _providerConfiguration = DotNetNuke.Framework.Providers.ProviderConfiguration.GetProviderConfiguration(ProviderType);

        /// <summary>
        /// Set once in the constructor and passed to every SqlHelper call; nothing here changes it
        /// afterwards.
        /// </summary>
        private string _connectionString;
        private string _providerPath;
        /// <summary>
        /// Portal-wide prefix for tables and procedures. The constructor normalizes it to end in an
        /// underscore unless it is empty.
        /// </summary>
        private string _objectQualifier;
        /// <summary>
        /// Schema owner prefix. The constructor normalizes it to end in a dot unless it is empty,
        /// and it comes first in every qualified procedure name.
        /// </summary>
        private string _databaseOwner;

        /// <summary>
        /// Fixed prefix that GetFullyQualifiedName places between the portal qualifier and the
        /// procedure name. GetCountry, GetStates and AddClientActivityLog are also looked up under
        /// it.
        /// </summary>
        private const string ModuleQualifier = "Valvilio_";
        #endregion === Declarations ===

        #region === Constructors ===

        /// <summary>
        /// Reads the default data provider entry and copies its attributes into the fields, so the
        /// object is fully configured once construction finishes; the properties below only return
        /// these values.
        /// </summary>
        public SqlDataProvider()
        {
            // DefaultProvider names the entry to use, and the cast expects that entry to be a
            // Provider. Every attribute read below comes from it.
            Provider objProvider = ((Provider)(_providerConfiguration.Providers[_providerConfiguration.DefaultProvider]));
            // Read the configuration specific information for this provider
            if (objProvider.Attributes["connectionStringName"] != "" && System.Configuration.ConfigurationManager.ConnectionStrings["SiteSqlServer"].ConnectionString != "")
            {
                // The connectionStringName attribute only decides this branch. When it is
                // non-empty and the SiteSqlServer entry has text, the SiteSqlServer string is
                // used, whatever name the attribute holds.
                _connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SiteSqlServer"].ConnectionString;
            }
            else
            {
                // Otherwise the connection string is taken directly from the provider's own
                // connectionString attribute.
                _connectionString = objProvider.Attributes["connectionString"];
            }

            _providerPath = objProvider.Attributes["providerPath"];

            _objectQualifier = objProvider.Attributes["objectQualifier"];
            // Example: "dnn" becomes "dnn_", and "dnn_" is left alone. An empty qualifier stays
            // empty because the first test already fails, so procedure names then carry no portal
            // prefix.
            if (_objectQualifier != "" & _objectQualifier.EndsWith("_") == false)
            {
                _objectQualifier += "_";
            }

            _databaseOwner = objProvider.Attributes["databaseOwner"];
            // Example: "dbo" becomes "dbo.", and "dbo." is unchanged. An empty owner stays empty,
            // so qualified names then start with the object qualifier.
            if (_databaseOwner != "" & _databaseOwner.EndsWith(".") == false)
            {
                _databaseOwner += ".";
            }
        }
        #endregion === Constructors ===

        #region === Properties ===
        /// <summary>
        /// Read-only views of the values fixed by the constructor; the calls below read them
        /// through these properties rather than through the fields.
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
        }

        public string ProviderPath
        {
            get { return _providerPath; }
        }

        public string ObjectQualifier
        {
            get { return _objectQualifier; }
        }

        public string DatabaseOwner
        {
            get { return _databaseOwner; }
        }

        /// <summary>
        /// Builds the procedure name in the order owner, portal qualifier, module prefix, name. For
        /// example, owner "dbo." and qualifier "dnn_" turn "BillMgrGetCustomer" into
        /// "dbo.dnn_Valvilio_BillMgrGetCustomer". The order matters: reordering the parts gives
        /// names the installed procedures do not have.
        /// </summary>
        private string GetFullyQualifiedName(string name)
        {
            return DatabaseOwner + ObjectQualifier + ModuleQualifier + name;
        }
        #endregion === Properties ===
        /// <summary>
        /// Wraps DotNetNuke's Null.GetNull with DBNull.Value as the replacement. A null reference,
        /// or a value DotNetNuke treats as its null sentinel (such as Null.NullInteger or
        /// Null.NullDate), is sent as a database NULL. Any other value passes through unchanged.
        /// Arguments that skip this call reach the procedure exactly as given.
        /// </summary>
        private object GetNull(object Field)
        {
            return DotNetNuke.Common.Utilities.Null.GetNull(Field, System.DBNull.Value);
        }

        #region === Billing Manager ===
        /// <summary>
        /// Returns one page of customers. The procedure receives page number, page size, sort
        /// column and direction plus the filters, and the DataSet is fully loaded before SqlHelper
        /// closes its connection.
        /// </summary>
        public override System.Data.DataSet BillMgrListCustomerByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, string IntegrationType, int TabModuleId, int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListCustomerByFilter"), PageNum, PageSize, SortField, SortOrder, Filter, SearchText, IntegrationType, TabModuleId, PortalId);
        }

        /// <summary>
        /// Takes the same paging arguments as the billing list but narrows by a date range instead
        /// of an integration type, and calls a separate procedure.
        /// </summary>
        public override System.Data.DataSet RegListCustomerByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, System.DateTime fromDate, DateTime toDate, int TabModuleId, int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListCustomerByFilter"), PageNum, PageSize, SortField, SortOrder, Filter, SearchText, fromDate, toDate, TabModuleId, PortalId);
        }

        /// <summary>
        /// Takes the customer list's filter arguments without paging or sorting, so a caller can
        /// get the total row count the pages are cut from. Convert.ToInt32 accepts any numeric
        /// scalar type but throws InvalidCastException if the procedure returns a NULL value.
        /// </summary>
        public override int BillMgrGetCustomerCountByFilter(string Filter, string SearchText, string IntegrationType, int TabModuleId, int PortalId)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrGetCustomerCountByFilter"), Filter, SearchText, IntegrationType, TabModuleId, PortalId));
        }

        /// <summary>
        /// Returns an open reader that the caller owns and must close. SqlHelper ties the
        /// connection it opened to the reader's lifetime, so an unclosed reader keeps that
        /// connection in use.
        /// </summary>
        public override System.Data.IDataReader BillMgrGetCustomer(string login, string IntegrationType)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetCustomer"), login, IntegrationType);
        }

        /// <summary>
        /// Looks up by numeric ID instead of login through its own procedure; reader ownership is
        /// the same as for BillMgrGetCustomer.
        /// </summary>
        public override System.Data.IDataReader BillMgrGetCustomerByID(int customerID, string IntegrationType)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetCustomerByID"), customerID, IntegrationType);
        }

        public override System.Data.DataSet BillMgrListCustomer(string IntegrationType, int PortalID)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListCustomer"), IntegrationType, PortalID);
        }

        /// <summary>
        /// CustomerName goes to the procedure unchanged, so any matching on partial names happens
        /// there.
        /// </summary>
        public override System.Data.DataSet BillMgrListCustomerLikeName(string CustomerName, string IntegrationType, int PortalID)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListCustomerLikeName"), CustomerName, IntegrationType, PortalID);
        }

        /// <summary>
        /// The new ID is the first column of the first row. The direct (int) cast only unboxes a
        /// value already typed as int, so any other numeric type, a DBNull or a missing row throws
        /// here.
        /// </summary>
        public override int BillMgrAddCustomerAdmin(BillMgrCustomerInfo info)
        {
            return (int)SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrAddCustomerAdmin"), 
                info.CompanyName, info.FirstName, info.LastName, info.Address1, info.Address2, info.City, info.State, info.Country, info.Zip, info.HomePhone, info.WorkPhone, info.Email, info.CustomerType, info.PortalID);
        }

        /// <summary>
        /// Every text field and contact go through GetNull, so sentinel or absent values reach the
        /// procedure as NULL. Only customerID and subscriptionCancelled are passed as given. The
        /// procedure receives twenty values in exactly this order.
        /// </summary>
        public override void BillMgrUpdateCustomer(int customerID, string firstName, string lastName, string address1, string address2, string city, string state, string country, string zip, string homePhone, string cellPhone, string workPhone, string email, string password, bool contact,
            string dNNLogin, bool subscriptionCancelled, string comments, string udf, string udtb)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateCustomer"), customerID, GetNull(firstName), GetNull(lastName),
                GetNull(address1), GetNull(address2), GetNull(city), GetNull(state), GetNull(country), GetNull(zip), GetNull(homePhone), GetNull(cellPhone),
                GetNull(workPhone), GetNull(email), GetNull(password), GetNull(contact), GetNull(dNNLogin), subscriptionCancelled, GetNull(comments), GetNull(udf), GetNull(udtb));
        }

        /// <summary>
        /// Admin variant: adds CompanyName and CustomerType and omits cell phone, password, login
        /// and comment fields. Every field except customerID passes through GetNull.
        /// </summary>
        public override void BillMgrUpdateCustomerAdmin(int customerID, string CompanyName, string firstName, string lastName, string address1, string address2, string city, string state, string country, string zip, string homePhone, string workPhone, string email, string CustomerType)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateCustomerAdmin"), customerID, GetNull(CompanyName), GetNull(firstName), GetNull(lastName),
                GetNull(address1), GetNull(address2), GetNull(city), GetNull(state), GetNull(country), GetNull(zip), GetNull(homePhone),
                GetNull(workPhone), GetNull(email), GetNull(CustomerType));
        }

        /// <summary>
        /// Sends only the ID, so any effect on related rows is decided by the procedure.
        /// </summary>
        public override void BillMgrDeleteCustomer(int CustomerID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrDeleteCustomer"), CustomerID);
        }

        /// <summary>
        /// Returns a payment history page filtered by search text, customer, integration type and a
        /// FromDate/ToDate range; eleven values follow the paging arguments' usual order.
        /// </summary>
        public override System.Data.DataSet BillMgrListPayHistByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, string IntegrationType, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListPayHistByFilter"), PageNum, PageSize, SortField, SortOrder, SearchText, CustomerID, IntegrationType, FromDate, ToDate, TabModuleId, PortalId);
        }

        /// <summary>
        /// Registration variant: replaces the integration type with a numeric PayStatus filter and
        /// calls its own procedure.
        /// </summary>
        public override System.Data.DataSet RegListPayHistByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, int PayStatus, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListPayHistByFilter"), PageNum, PageSize, SortField, SortOrder, SearchText, CustomerID, PayStatus, FromDate, ToDate, TabModuleId, PortalId);
        }

        /// <summary>
        /// Counterpart of BillMgrListPayHistByFilter without paging or sorting, giving the total of
        /// matching rows; a NULL result makes Convert.ToInt32 throw.
        /// </summary>
        public override int BillMgrGetPayHistCountByFilter(string SearchText, int CustomerID, string IntegrationType, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrGetPayHistCountByFilter"), SearchText, CustomerID, IntegrationType, FromDate, ToDate, TabModuleId, PortalId));
        }

        /// <summary>
        /// Unpaged history for one portal between two dates, loaded whole into a DataSet.
        /// </summary>
        public override System.Data.DataSet BillMgrListPayHist(int PortalId, DateTime FromDate, DateTime ToDate)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListPayHist"), PortalId, FromDate, ToDate);
        }

        /// <summary>
        /// Looks up a single payment by ID together with the integration type; the caller must
        /// close the returned reader.
        /// </summary>
        public override System.Data.IDataReader BillMgrGetPaymentHistory(int payHistID, string IntegrationType)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetPaymentHistory"), payHistID, IntegrationType);
        }

        public override System.Data.DataSet BillMgrListPayHistByInvNo(string InvoiceNo, string IntegrationType)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListPayHistByInvNo"), InvoiceNo, IntegrationType);
        }

        /// <summary>
        /// Named AddPayHistAdmin, but it calls the BillMgrAddPayHist procedure. IDs, amount,
        /// account and transaction fields, Success, ClearDate, AdminNotes, IPAddress and PortalID
        /// are sent raw. Billing address, notes, status, codes and invoice references go through
        /// GetNull. The new ID is returned through Convert.ToInt32.
        /// </summary>
        public override int AddPayHistAdmin(BillMgrPaymentHistoryInfo objPayHist)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrAddPayHist"), objPayHist.CustomerID, objPayHist.PayType, objPayHist.TransType, objPayHist.Amount,
                objPayHist.AcctNo, objPayHist.MaskAcctNo, objPayHist.ExpRoute, objPayHist.TransID, GetNull(objPayHist.BillingAddress), GetNull(objPayHist.BillingCity),GetNull(objPayHist.BillingState), GetNull(objPayHist.BillingZip),
                GetNull(objPayHist.BillingCountry), GetNull(objPayHist.Notes), GetNull(objPayHist.Status), GetNull(objPayHist.AuthCode), GetNull(objPayHist.BillingName), GetNull(objPayHist.InvoiceNo), GetNull(objPayHist.PONumber), objPayHist.Success, objPayHist.ClearDate, objPayHist.AdminNotes, objPayHist.IPAddress, objPayHist.PortalID));
        }

        /// <summary>
        /// Unlike the add call, most fields here go through GetNull, including PayDate, ClearDate
        /// and Amount, and Coupon is sent as well. PayHistID, CustomerID, Success, IPAddress,
        /// ModifiedBy and DateModified are passed raw. That makes twenty-eight values in total,
        /// matched by position.
        /// </summary>
        public override void UpdatePayHist(BillMgrPaymentHistoryInfo objPayHist)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdatePayHist"), objPayHist.PayHistID, objPayHist.CustomerID,
                GetNull(objPayHist.PayType) , GetNull(objPayHist.TransType), GetNull(objPayHist.PayDate), GetNull(objPayHist.ClearDate),
                GetNull(objPayHist.Amount) , GetNull(objPayHist.AcctNo), GetNull(objPayHist.MaskAcctNo), GetNull(objPayHist.ExpRoute), GetNull(objPayHist.TransID),
                GetNull(objPayHist.BillingAddress) , GetNull(objPayHist.BillingCity), GetNull(objPayHist.BillingState), GetNull(objPayHist.BillingZip),
                GetNull(objPayHist.BillingCountry), GetNull(objPayHist.Coupon), GetNull(objPayHist.Notes) , GetNull(objPayHist.Status), GetNull(objPayHist.AuthCode),
                GetNull(objPayHist.BillingName), GetNull(objPayHist.InvoiceNo), GetNull(objPayHist.PONumber), objPayHist.Success, GetNull(objPayHist.AdminNotes),
                objPayHist.IPAddress,
                objPayHist.ModifiedBy, objPayHist.DateModified);
        }

        public override void DeletePayHist(int payHistID, string IntegrationType)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrDeletePayHist"), payHistID, IntegrationType);
        }

        /// <summary>
        /// Convert.ToDecimal turns a null reference into 0 but throws on DBNull. An invoice with no
        /// payments therefore yields 0 only when the procedure returns no row, not when it returns
        /// a NULL sum.
        /// </summary>
        public override decimal GetPaymentTotalByInvoiceNo(string InvoiceNo, string IntegrationType)
        {            
            return Convert.ToDecimal(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrGetPaymentTotalByInvoiceNo"), InvoiceNo, IntegrationType));
        }

        /// <summary>
        /// Follows the same conversion rules as GetPaymentTotalByInvoiceNo, with the customer ID
        /// added to the lookup.
        /// </summary>
        public override decimal GetCreditTotalByInvoiceNo(string InvoiceNo, int CustomerID, string IntegrationType)
        {
            return Convert.ToDecimal(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrGetCreditTotalByInvoiceNo"), InvoiceNo, CustomerID, IntegrationType));
        }

        /// <summary>
        /// Returns the balance due now for one invoice, scoped by login, integration type and
        /// portal. The decimal conversion follows the same null rules as the totals above.
        /// </summary>
        public override decimal GetInvoiceDueNowBalance(int InvoiceID, string DNNLogin, string IntegrationType, int PortalID)
        {
            return Convert.ToDecimal(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrGetInvoiceDueNowBalance"), InvoiceID, DNNLogin, IntegrationType, PortalID));
        }


        /// <summary>
        /// Calls the BillMgr-prefixed procedure even though the method name lacks that prefix;
        /// ListIEmployee calls the same procedure.
        /// </summary>
        public override System.Data.DataSet ListEmployeeByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, int TabModuleId, int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListEmployeeByFilter"), PageNum, PageSize, SortField, SortOrder, Filter, SearchText, TabModuleId, PortalId);
        }

        /// <summary>
        /// Count counterpart of ListEmployeeByFilter: the same filter, module and portal arguments
        /// without paging or sorting.
        /// </summary>
        public override int GetEmployeeCountByFilter(string Filter, string SearchText, int TabModuleId, int PortalId)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrGetEmployeeCountByFilter"), Filter, SearchText, TabModuleId, PortalId));
        }

        public override System.Data.IDataReader GetEmployeeByID(int EmployeeID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetEmployeeByID"), EmployeeID);
        }

        public override System.Data.DataSet ListEmployeeDD(int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListEmployeeDD"), PortalId);
        }

        /// <summary>
        /// Takes one employee and a date range within a portal; the DataSet holds every result set
        /// the procedure returns.
        /// </summary>
        public override System.Data.DataSet ListEmployeeUtil(int employeeID, DateTime fromDate, DateTime toDate, int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListEmployeeUtil"), employeeID, fromDate, toDate, PortalId);
        }

        /// <summary>
        /// Calls the same procedure as ListEmployeeByFilter with identical arguments but returns an
        /// open reader. The reader exposes result sets one at a time instead of loading them all,
        /// and the caller must close it.
        /// </summary>
        public override System.Data.IDataReader ListIEmployee(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, int TabModuleId, int PortalId)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrListEmployeeByFilter"), PageNum, PageSize, SortField, SortOrder, Filter, SearchText, TabModuleId, PortalId);
        }

        /// <summary>
        /// Sends seventeen values, none through GetNull. The (int) cast requires the procedure's
        /// scalar to be typed int; otherwise it throws.
        /// </summary>
        public override int AddEmployee(BillMgrEmployeeInfo info)
        {
            return (int)SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrAddEmployee"), info.FirstName, info.LastName, info.Address1, info.Address2
                , info.City, info.State, info.Country, info.Zip, info.HomePhone, info.CellPhone, info.WorkPhone, info.Email, info.Salaried, info.DNNLogin, info.Notes, info.TabModuleId, info.PortalID);
        }

        /// <summary>
        /// Runs through ExecuteScalar and discards the result. TabModuleId and PortalID, which the
        /// insert sends, are not part of this call.
        /// </summary>
        public override void UpdateEmployee(BillMgrEmployeeInfo info)
        {
            SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrUpdateEmployee"), info.EmployeeID, info.FirstName, info.LastName,
                info.Address1, info.Address2, info.City, info.State, info.Country, info.Zip, info.HomePhone, info.CellPhone, info.WorkPhone,
                info.Email, info.Salaried, info.DNNLogin, info.Notes);
        }

        public override void DeleteEmployee(int EmployeeID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrDeleteEmployee"), EmployeeID);
        }

        /// <summary>
        /// Looks up by numeric invoice ID. The string overload further down looks up by invoice
        /// number through BillMgrGetInvoiceByNo.
        /// </summary>
        public override System.Data.IDataReader BillMgrGetInvoice(int InvoiceID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetInvoice"), InvoiceID);
        }

        /// <summary>
        /// Returns an invoice page filtered by integration type, pay status, order type, search
        /// text, auction and a date range; thirteen positional values in all.
        /// </summary>
        public override System.Data.DataSet BillMgrListInvoiceByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string IntegrationType, string PayStatus, int OrderType, string SearchText, int AuctionID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListInvoiceByFilter"), PageNum, PageSize, SortField, SortOrder, IntegrationType, PayStatus, OrderType, SearchText, AuctionID, FromDate, ToDate, TabModuleId, PortalId);
        }

        /// <summary>
        /// Count counterpart of BillMgrListInvoiceByFilter: the same nine filter values without
        /// paging or sorting.
        /// </summary>
        public override int BillMgrGetInvoiceCountByFilter(string IntegrationType, string PayStatus, int OrderType, string SearchText, int AuctionID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrGetInvoiceCountByFilter"), IntegrationType, PayStatus, OrderType, SearchText, AuctionID, FromDate, ToDate, TabModuleId, PortalId));
        }

        /// <summary>
        /// InvoiceDate is supplied as a string, and no conversion happens here before it reaches
        /// the procedure.
        /// </summary>
        public override System.Data.DataSet BillMgrListInvoiceByInvoiceDate(string InvoiceDate)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListInvoiceByInvoiceDate"), InvoiceDate);
        }

        /// <summary>
        /// Sends twenty-two values, including creation and approval dates and recurrence settings.
        /// DepositAmount sits after Discount here but near the end in the update call, because each
        /// call follows its own procedure's parameter order.
        /// </summary>
        public override int BillMgrAddInvoice(BillMgrInvoiceInfo objInvoice)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrAddInvoice"), objInvoice.CustomerID, objInvoice.InvoiceNo,
                objInvoice.InvoiceDate, objInvoice.Terms, objInvoice.DueDate, objInvoice.SubTotal, objInvoice.ShippingTotal, objInvoice.TaxTotal, objInvoice.Discount,
                objInvoice.DepositAmount, objInvoice.GrandTotal, objInvoice.Notes, objInvoice.DateCreated, objInvoice.InvoiceType,
                objInvoice.RecurInterval, objInvoice.TotalOccurences, objInvoice.PayStatus, objInvoice.DiscountDesc, objInvoice.PayType, objInvoice.Approved, objInvoice.DateApproved, objInvoice.PortalId));
        }

        /// <summary>
        /// Sends InvoiceID first and includes PrivateNotes, but not DateCreated or DiscountDesc,
        /// which only the add call carries. No field passes through GetNull, so every value goes as
        /// it is.
        /// </summary>
        public override void BillMgrUpdateInvoice(BillMgrInvoiceInfo objInvoice)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateInvoice"), objInvoice.InvoiceID, objInvoice.CustomerID, objInvoice.InvoiceNo,
                objInvoice.InvoiceDate, objInvoice.Terms, objInvoice.DueDate, objInvoice.SubTotal, objInvoice.ShippingTotal,
                objInvoice.TaxTotal, objInvoice.Discount, objInvoice.GrandTotal, objInvoice.Notes, objInvoice.PrivateNotes, objInvoice.InvoiceType, 
                objInvoice.RecurInterval, objInvoice.TotalOccurences, objInvoice.PayStatus, objInvoice.PayType, objInvoice.Approved, objInvoice.DateApproved, objInvoice.DepositAmount, objInvoice.PortalId);
        } 

        /// <summary>
        /// Sent is passed as a string, not a boolean flag.
        /// </summary>
        public override void BillMgrUpdateSentStatus(int InvoiceID, string Sent)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateSentStatus"), InvoiceID, Sent);
        }

        /// <summary>
        /// Keyed by invoice number rather than ID, unlike the other invoice writes here.
        /// </summary>
        public override void BillMgrUpdateInvoicePayStatus(string InvoiceNo, string PayStatus)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateInvoicePayStatus"), InvoiceNo, PayStatus);
        }

        public override void BillMgrDeleteInvoice(int InvoiceID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrDeleteInvoice"), InvoiceID);
        }

        /// <summary>
        /// Each auction lookup here takes a myPortalID alongside its keys, which the procedure uses
        /// to scope results to one portal.
        /// </summary>
        public override System.Data.DataSet BillMgrListCustomersByAuction(int AuctionID, int myPortalID)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListCustomersByAuction"), AuctionID, myPortalID);
        }

        public override System.Data.DataSet BillMgrListInvoicesByCustomer(int CustomerID, int AuctionID, int myPortalID)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListInvoicesByCustomer"), CustomerID, AuctionID, myPortalID);
        }        

        public override System.Data.DataSet BillMgrListInvDetailByAuctionCust(int CustomerID, int AuctionID, int myPortalID)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListInvDetailByAuctionCust"), CustomerID, AuctionID, myPortalID);
        }

        public override System.Data.DataSet BillMgrListInvoicesBySession(int SessionID, int myPortalID)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListInvoicesBySession"), SessionID, myPortalID);
        }

        public override System.Data.DataSet BillMgrListInvoicesByAuction(int AuctionID, int myPortalID)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListInvoicesByAuction"), AuctionID, myPortalID);
        }

        /// <summary>
        /// Writes only tax, shipping and grand totals. SubTotal is not part of this call, so the
        /// caller supplies a grand total already computed.
        /// </summary>
        public override void BillMgrUpdateInvoiceTotals(int InvoiceID, decimal TaxTotal, decimal ShipTotal, decimal GrandTotal)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateInvoiceTotals"), InvoiceID, TaxTotal, ShipTotal, GrandTotal);
        }

        /// <summary>
        /// String overload of BillMgrGetInvoice; it calls a differently named procedure, so
        /// overload resolution on the argument type picks the lookup.
        /// </summary>
        public override System.Data.IDataReader BillMgrGetInvoice(string InvoiceNo)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetInvoiceByNo"), InvoiceNo);
        }

        /// <summary>
        /// The Reg and Cart variants differ only in procedure name, and both take the login alone
        /// with no portal argument.
        /// </summary>
        public override DataSet BillMgrListInvoicesByLoginReg(string dnnlogin)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListInvoicesByLoginReg"), dnnlogin);
        }

        public override DataSet BillMgrListInvoicesByLoginCart(string dnnlogin)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListInvoicesByLoginCart"), dnnlogin);
        }

        public override System.Data.IDataReader BillMgrGetAccountStatus(string DNNLogin, string BillingMgrIntegration, int PortalId)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetAccountStatus"), DNNLogin, BillingMgrIntegration, PortalId);
        }

        /// <summary>
        /// Paged like the other lists but with DNNLogin first; nine values in this order.
        /// </summary>
        public override System.Data.DataSet BillMgrListAccountStatement(string DNNLogin, int PageNum, int Records, string SortField, string SortOrder, string PayStatus, string InvoiceDateFilter, string BillingMgrIntegration, int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListAccountStatement"), DNNLogin, PageNum, Records, SortField, SortOrder, PayStatus, InvoiceDateFilter, BillingMgrIntegration, PortalId);
        }

        /// <summary>
        /// Payments already made and scheduled payments share the same four arguments but call
        /// separate procedures.
        /// </summary>
        public override System.Data.DataSet BillMgrListAccountPayments(int InvoiceID, string DNNLogin, string BillingMgrIntegration, int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListAccountPayments"), InvoiceID, DNNLogin, BillingMgrIntegration, PortalId);
        }

        public override System.Data.DataSet BillMgrListScheduledPayments(int InvoiceID, string DNNLogin, string BillingMgrIntegration, int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListScheduledPayments"), InvoiceID, DNNLogin, BillingMgrIntegration, PortalId);
        }

        public override System.Data.DataSet BillMgrListInvoiceDetail(int InvoiceID, string IntegrationType)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListInvoiceDetail"), InvoiceID, IntegrationType);
        }

        public override System.Data.IDataReader BillMgrGetInvoiceDetail(int InvoiceDetailID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetInvoiceDetail"), InvoiceDetailID);
        }

        /// <summary>
        /// AdditionalInfo is the only field sent through GetNull. The new detail ID comes back as
        /// the scalar and is converted with Convert.ToInt32.
        /// </summary>
        public override int BillMgrAddInvoiceDetail(BillMgrInvoiceDetailInfo objInvDetail)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrAddInvoiceDetail"), objInvDetail.InvoiceID, objInvDetail.DetailDate,
                objInvDetail.EmployeeID, objInvDetail.ProductID, GetNull(objInvDetail.AdditionalInfo), objInvDetail.Price, objInvDetail.Units, objInvDetail.Quantity,
                objInvDetail.Taxable, objInvDetail.Fulfilled, objInvDetail.Paid, objInvDetail.ItemTotal));
        }

        /// <summary>
        /// Sends the same field set as the add call, preceded by InvoiceDetailID.
        /// </summary>
        public override void BillMgrUpdateInvoiceDetail(BillMgrInvoiceDetailInfo objInvDetail)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateInvoiceDetail"), objInvDetail.InvoiceDetailID, objInvDetail.InvoiceID,
                objInvDetail.DetailDate, objInvDetail.EmployeeID, objInvDetail.ProductID, GetNull(objInvDetail.AdditionalInfo), objInvDetail.Price,
                objInvDetail.Units, objInvDetail.Quantity, objInvDetail.Taxable, objInvDetail.Fulfilled, objInvDetail.Paid, objInvDetail.ItemTotal);
        }

        public override void BillMgrUpdateInvoiceDetail1(int InvoiceID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateInvoiceDetail1"), InvoiceID);
        }

        /// <summary>
        /// PayStatus here is a Boolean, while the invoice-level BillMgrUpdateInvoicePayStatus takes
        /// a string.
        /// </summary>
        public override void BillMgrUpdateInvoiceDetailPayStatus(int InvoiceID, Boolean PayStatus)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateInvoiceDetailPayStatus"), InvoiceID, PayStatus);
        }

        public override void BillMgrDeleteInvoiceDetail(int InvoiceDetailID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrDeleteInvoiceDetail"), InvoiceDetailID);
        }

        /// <summary>
        /// Templates are keyed by name, portal and language together; the add, update and delete
        /// calls below use the same three-part key.
        /// </summary>
        public override IDataReader GetInvoiceTemplate(string name, int portalID, string language)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetInvoiceTemplate"), name, portalID, language);
        }

        public override IDataReader ListInvoiceTemplatesByPortalID(int portalID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrListInvoiceTemplateByPortalID"), portalID);
        }

        /// <summary>
        /// Add and update take identical arguments and differ only in which procedure runs.
        /// </summary>
        public override void AddInvoiceTemplate(string name, string template, int portalID, string language)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrAddInvoiceTemplate"), name, template, portalID, language);
        }

        public override void UpdateInvoiceTemplate(string name, string template, int portalID, string language)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateInvoiceTemplate"), name, template, portalID, language);
        }

        public override void DeleteInvoiceTemplate(string name, int portalID, string language)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrDeleteInvoiceTemplate"), name, portalID, language);
        }

        /// <summary>
        /// Email templates are looked up by ID or by name, each together with a module ID.
        /// </summary>
        public override IDataReader GetEmailTemplate(int templateID, int moduleId)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetEmailTemplate"), templateID, moduleId);
        }

        public override IDataReader GetEmailTemplateByName(string Name, int moduleId)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetEmailTemplateByName"), Name, moduleId);
        }

        /// <summary>
        /// Takes no arguments and returns every email template through an open reader the caller
        /// must close.
        /// </summary>
        public override IDataReader ListEmailTemplate()
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrListEmailTemplate"));
        }

        public override IDataReader ListEmailTemplatesByModuleID(int moduleID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrListEmailTemplateByModuleID"), moduleID);
        }

        /// <summary>
        /// The new ID is read by formatting the scalar as text and parsing it. A null result throws
        /// NullReferenceException, and DBNull formats as an empty string, which int.Parse rejects
        /// with FormatException.
        /// </summary>
        public override int AddEmailTemplate(int moduleID, string name, string subject, string template)
        {

            return int.Parse(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrAddEmailTemplate"), moduleID, name, subject, template).ToString());
        }

        public override void UpdateEmailTemplate(int templateID, int moduleID, string name, string subject, string template)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateEmailTemplate"), templateID, moduleID, name, subject, template);
        }

        public override void DeleteEmailTemplate(int templateID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrDeleteEmailTemplate"), templateID);
        }

        /// <summary>
        /// Looks up a product by ID together with the integration type; the caller must close the
        /// returned reader.
        /// </summary>
        public override System.Data.IDataReader BillMgrGetProduct(int ProductID, string integrationType)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetProduct"), ProductID, integrationType);
        }

        public override IDataReader BillMgrGetProductName(string dnnlogin)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetProductName"), dnnlogin);
        }

        public override System.Data.DataSet BillMgrListProduct(int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListProduct"), PortalId);
        }

        /// <summary>
        /// The Cart and Reg product lists take only the portal and differ from BillMgrListProduct
        /// only in procedure name.
        /// </summary>
        public override DataSet BillMgrListProductCart(int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListProductCart"), PortalId);
        }

        public override DataSet BillMgrListProductReg(int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListProductReg"), PortalId);
        }

        /// <summary>
        /// Sends six values and returns the new product ID; the update call sends the same six
        /// after ProductID.
        /// </summary>
        public override int BillMgrAddProduct(BillMgrProductInfo objProduct)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrAddProduct"), objProduct.Description, objProduct.Units, objProduct.Price,
                objProduct.SortOrder, objProduct.Taxable, objProduct.PortalId));
        }

        public override void BillMgrUpdateProduct(BillMgrProductInfo objProduct)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateProduct"), objProduct.ProductID, objProduct.Description, objProduct.Units, objProduct.Price,
                objProduct.SortOrder, objProduct.Taxable, objProduct.PortalId);
        }

        public override void BillMgrDeleteProduct(int ProductID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrDeleteProduct"), ProductID);
        }

        public override System.Data.IDataReader BillMgrListMerchant(int PortalId)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrListMerchant"), PortalId);
        }

        public override System.Data.IDataReader BillMgrGetMerchantByID(int merchantID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetMerchantByID"), merchantID);
        }

        /// <summary>
        /// Sends seventeen values, ending with TemplatePath, PayURL and InvoiceSeed, and returns
        /// the new merchant ID.
        /// </summary>
        public override int BillMgrAddMerchant(MerchantInfo objMerchant)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrAddMerchant"), objMerchant.MerchantName, objMerchant.Address1,
                objMerchant.Address2, objMerchant.City, objMerchant.State, objMerchant.Country, objMerchant.Zip, objMerchant.WorkPhone, objMerchant.Fax, objMerchant.Email, 
                objMerchant.Website, objMerchant.TaxRate, objMerchant.Logo, objMerchant.PortalId, objMerchant.TemplatePath, objMerchant.PayURL, objMerchant.InvoiceSeed));
        }

        /// <summary>
        /// Sends MerchantID first and then the add call's fields without TemplatePath, again
        /// seventeen values in total.
        /// </summary>
        public override void BillMgrUpdateMerchant(MerchantInfo objMerchant)
        {
             SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateMerchant"), objMerchant.MerchantID, objMerchant.MerchantName, objMerchant.Address1,
                objMerchant.Address2, objMerchant.City, objMerchant.State, objMerchant.Country, objMerchant.Zip, objMerchant.WorkPhone, objMerchant.Fax, objMerchant.Email, 
                objMerchant.Website, objMerchant.TaxRate, objMerchant.Logo, objMerchant.PortalId, objMerchant.PayURL, objMerchant.InvoiceSeed);
        }

        public override System.Data.IDataReader BillMgrGetSubscription(int subscriptionID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetSubscription"), subscriptionID);
        }

        /// <summary>
        /// Looks up by invoice ID and returns a DataSet, unlike BillMgrGetSubscription, which
        /// returns a reader.
        /// </summary>
        public override System.Data.DataSet BillMgrGetSubscriptionByIID(int invoiceID)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrGetSubscriptionByIID"), invoiceID);
        }

        /// <summary>
        /// Takes no arguments, so the procedure alone decides which subscriptions appear.
        /// </summary>
        public override System.Data.DataSet BillMgrListManageSub()
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListManageSub"));
        }

        public override System.Data.IDataReader BillMgrListSubscription()
		{
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrListSubscription"));
        }

        public override System.Data.DataSet BillMgrListSubscriptionsByUserName(string dnnLogin)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListSubscriptionsByUserName"), dnnLogin);
        }

        public override System.Data.DataSet BillMgrListSubscribersByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListSubscribersByFilter"), PageNum, PageSize, SortField, SortOrder, Filter, SearchText);
        }

        public override System.Data.DataSet BillMgrListSubscriptionHistoryByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrListSubscriptionHistoryByFilter"), PageNum, PageSize, SortField, SortOrder, Filter, SearchText);
        }

        /// <summary>
        /// Every argument, IDs and dates included, goes through GetNull. A DotNetNuke sentinel such
        /// as Null.NullDate for cancelDate is therefore stored as NULL. The new subscription ID is
        /// returned.
        /// </summary>
        public override int BillMgrAddSubscription(int customerID, int payHistID, string productName, DateTime createDate, DateTime cancelDate, DateTime subStartDate, DateTime subEndDate)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrAddSubscription"), GetNull(customerID), GetNull(payHistID), GetNull(productName), GetNull(createDate), GetNull(cancelDate), GetNull(subStartDate), GetNull(subEndDate)));
        }

        /// <summary>
        /// Gives the same GetNull treatment as the add call; only subscriptionID is passed raw, so
        /// the row to change is identified by a real value.
        /// </summary>
        public override void BillMgrUpdateSubscription(int subscriptionID, int customerID, int payHistID, string productName, DateTime createDate, DateTime cancelDate, DateTime subStartDate, DateTime subEndDate)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateSubscription"), subscriptionID, GetNull(customerID), GetNull(payHistID), GetNull(productName), GetNull(createDate), GetNull(cancelDate), GetNull(subStartDate), GetNull(subEndDate));
        }

        public override System.Data.DataSet DashboardReport(int PortalId, DateTime FromDate, DateTime ToDate)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrDashboardReport"), PortalId, FromDate, ToDate);
        }

        /// <summary>
        /// Calls the BillMgrAgingReport procedure, with Page and RecsPerPage in the usual paging
        /// positions.
        /// </summary>
        public override System.Data.DataSet DashboardAgingReport(int Page, int RecsPerPage, string SortField, string SortOrder, string Filter, int PortalID)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("BillMgrAgingReport"), Page, RecsPerPage, SortField, SortOrder, Filter, PortalID);
        }

        public override DateTime GetInstallDate()
        {
            // sys.tables stores names without a schema, so only the object qualifier is prefixed,
            // not the owner. With qualifier "dnn_" the lookup is for
            // "dnn_Valvilio_BillMgrInvoice".
            string tableName = ObjectQualifier + "Valvilio_BillMgrInvoice";
            // Reads the table's creation time from SQL Server's catalog. The name goes in as a
            // parameter rather than being spliced into the text.
            string sql = "SELECT create_date FROM sys.tables WHERE name=@name";
            // If no table matches, the scalar is null and the unboxing cast throws, so callers get
            // an exception rather than a default date.
            return (DateTime)SqlHelper.ExecuteScalar(ConnectionString, CommandType.Text, sql, new SqlParameter("@name", tableName));
        }

        public override System.Data.IDataReader GetLicense(int LicenseKeyID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetLicense"), LicenseKeyID);
        }

        public override System.Data.IDataReader ListLicense(int portalID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrListLicense"), portalID);
        }

        /// <summary>
        /// Stores host name, key and creation date for a portal and returns the new license ID
        /// through Convert.ToInt32.
        /// </summary>
        public override int AddLicense(string HostName, string LicenseKey, DateTime CreateDate, int portalId)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrAddLicense"), HostName, LicenseKey, CreateDate, portalId));
        }

        public override void UpdateLicense(int LicenseKeyID, string HostName, string LicenseKey, DateTime CreateDate)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrUpdateLicense"), LicenseKeyID, HostName, LicenseKey, CreateDate);
        }

        public override void DeleteLicense(int LicenseKeyID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("BillMgrDeleteLicense"), LicenseKeyID);
        }

        public override void BillMgrUpdateUserRole(int UserRoleID, DateTime EffectiveDate, DateTime ExpiryDate)
        {
            // The procedure name is passed as written, with no owner, qualifier or module prefix,
            // so SQL Server resolves it by the connection's default schema. Both dates go through
            // GetNull.
            SqlHelper.ExecuteNonQuery(ConnectionString, "BillMgrUpdateUserRole", UserRoleID, GetNull(EffectiveDate), GetNull(ExpiryDate));
        }

        public override string BillMgrGetSettings(int TabModuleId, string SettingName)
        {
            // The (string) cast returns null when no row comes back, but throws
            // InvalidCastException if the procedure returns a NULL value, since DBNull is not a
            // string.
            return (string)SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("BillMgrGetSettings"), TabModuleId, SettingName);
        }

        public override System.Data.DataSet Execute(string sql)
        {
            // Runs the given text as a command and loads every result set. Nothing is added or
            // parameterized here, so the caller's text is exactly what executes.
            return SqlHelper.ExecuteDataset(ConnectionString, CommandType.Text, sql);
        }

        public override System.Data.DataSet GetCountry()
        {
            // Uses the module prefix as well: with owner "dbo." and qualifier "dnn_" this calls
            // dbo.dnn_Valvilio_GetCountry.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("GetCountry"));
        }

        public override System.Data.DataSet GetStates(string countryCode)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("GetStates"), countryCode);
        }

        public override int AddClientActivityLog(ActivityLogInfo activityLog)
        {
            // Sends ten values ending in PortalID. The new log ID is parsed from the scalar's
            // text, with the same null and DBNull failures as AddEmailTemplate.
            return int.Parse(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("AddClientActivityLog"), 
                activityLog.UserID, activityLog.ImpersonateUserID, activityLog.Action, activityLog.Description, activityLog.Category, activityLog.DateCreated, activityLog.DateUpdated, 
                activityLog.CreatedBy, activityLog.UpdatedBy, activityLog.PortalID).ToString());
        }
        #endregion
    }
}
