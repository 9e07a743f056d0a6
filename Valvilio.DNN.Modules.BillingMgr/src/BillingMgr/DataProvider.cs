/*
 * Declares the data-access contract for the billing module and hands out one shared instance of
 * it. The static constructor runs CreateProvider once, before the first use of any static member,
 * and stores the object that DotNetNuke's reflection helper builds for the "data" provider
 * category under this module's namespace. Instance then returns that same object on every call.
 * Callers reach customers, payments, employees, invoices, templates, products, merchants,
 * subscriptions, reports, licenses and lookups only through these abstract members, so a concrete
 * subclass must implement each one. Members that return IDataReader hand back an open reader that
 * the caller must close or dispose, while DataSet results are already loaded and disconnected.
 */
using System;
using System.Data;
using DotNetNuke;
using DotNetNuke.Security;
using DotNetNuke.Services.Localization;

namespace Valvilio.DNN.Modules.BillingMgr
{
	public abstract class DataProvider
	{
		#region Static Constructor

		/// <summary>
		/// Set once by the static constructor and shared by every caller in the application domain.
		/// </summary>
		private static DataProvider objProvider = null;

		/// <summary>
		/// Returns the cached provider without creating anything. If CreateProvider threw, the type
		/// initializer failure resurfaces as a TypeInitializationException on this call and on
		/// every later use of the type.
		/// </summary>
		public static DataProvider Instance()
		{
			return objProvider;
		}

		/// <summary>
		/// Protected so that only subclasses, such as the provider built by reflection, can
		/// construct one.
		/// </summary>
		protected DataProvider()
		{
		}

		/// <summary>
		/// Runs once per application domain, before Instance or any other static member is first
		/// used, so objProvider is assigned before Instance reads it.
		/// </summary>
		static DataProvider()
		{
			CreateProvider();
		}
		
		private static void CreateProvider()
		{
			// The cast throws InvalidCastException if the object built does not derive from
			// DataProvider.
			objProvider = (DataProvider) DotNetNuke.Framework.Reflection.CreateObject("data", "Valvilio.DNN.Modules.BillingMgr", "");
		}

		#endregion

		#region Abstract Methods

		/// <summary>
		/// Takes the whole statement as one string with no parameter list and returns its result
		/// sets as a DataSet.
		/// </summary>
		public abstract DataSet Execute(string sql);

		public abstract DataSet BillMgrListCustomerByFilter(int PageNum,int PageSize,string SortField, string SortOrder, string Filter,string SearchText, string IntegrationType, int TabModuleId, int PortalId);
		/// <summary>
		/// Takes the same filter, search, integration type, module and portal arguments as
		/// BillMgrListCustomerByFilter, but no paging or sort arguments, so it counts the rows that
		/// list pages through.
		/// </summary>
		public abstract int BillMgrGetCustomerCountByFilter(string Filter,string SearchText, string IntegrationType, int TabModuleId, int PortalId);

		/// <summary>
		/// Differs from BillMgrListCustomerByFilter by taking a fromDate to toDate range in place
		/// of IntegrationType, and no matching count member is declared.
		/// </summary>
		public abstract DataSet RegListCustomerByFilter(int PageNum,int PageSize,string SortField, string SortOrder, string Filter,string SearchText, DateTime fromDate, DateTime toDate, int TabModuleId, int PortalId);
	
		/// <summary>
		/// Looks a customer up by login string, while BillMgrGetCustomerByID uses the int key; both
		/// return open readers.
		/// </summary>
		public abstract IDataReader BillMgrGetCustomer( string login, string IntegrationType );
		public abstract IDataReader BillMgrGetCustomerByID( int customerID, string IntegrationType );
		public abstract DataSet BillMgrListCustomer( string IntegrationType, int PortalID );
		public abstract DataSet BillMgrListCustomerLikeName( string CustomerName, string IntegrationType, int PortalID );
		/// <summary>
		/// Writes the self-service fields, including password, contact flag, DNN login,
		/// subscription-cancelled flag, comments, udf and udtb. It takes no company name, customer
		/// type, UDTB2 or UDTB3, so this call does not write those.
		/// </summary>
		public abstract void BillMgrUpdateCustomer(int customerID, 
			string firstName, string lastName, string address1, string address2, string city, string state, string country, string zip,
			string homePhone, string cellPhone, string workPhone, string email, string password, bool contact, string dNNLogin,  
			bool subscriptionCancelled, string comments, string udf, string udtb);

		/// <summary>
		/// Admin variant: it adds CompanyName and customerType but has no cellPhone, password or
		/// other self-service arguments.
		/// </summary>
		public abstract void BillMgrUpdateCustomerAdmin( int customerID, 
			string CompanyName, 
			string firstName, 
			string lastName, 
			string address1,
			string address2,
			string city,
			string state,
			string country,
			string zip,
			string homePhone,
			string workPhone,
			string email,
			string customerType);

		/// <summary>
		/// Takes the whole BillMgrCustomerInfo, unlike the update members, which take fields one by
		/// one.
		/// </summary>
		public abstract int BillMgrAddCustomerAdmin( BillMgrCustomerInfo info);
		public abstract void BillMgrDeleteCustomer( int CustomerID );
	
		public abstract IDataReader BillMgrGetPaymentHistory( int payHistID, string IntegrationType );
		/// <summary>
		/// Pages payment history for one CustomerID within FromDate to ToDate. Its non-paging
		/// arguments match BillMgrGetPayHistCountByFilter.
		/// </summary>
		public abstract DataSet BillMgrListPayHistByFilter( int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, string IntegrationType, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId);
		/// <summary>
		/// Same shape as BillMgrListPayHistByFilter, except that an int PayStatus takes the place
		/// of the IntegrationType string.
		/// </summary>
		public abstract DataSet RegListPayHistByFilter( int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, int PayStatus, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId);
		public abstract int BillMgrGetPayHistCountByFilter( string SearchText, int CustomerID, string IntegrationType, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId);
		public abstract DataSet BillMgrListPayHist( int PortalId, DateTime FromDate, DateTime ToDate);
		public abstract DataSet BillMgrListPayHistByInvNo( string InvoiceNo, string IntegrationType);
		/// <summary>
		/// AddPayHistAdmin and UpdatePayHist take a whole BillMgrPaymentHistoryInfo, while
		/// DeletePayHist takes only the id and IntegrationType.
		/// </summary>
		public abstract int AddPayHistAdmin(BillMgrPaymentHistoryInfo objPayHist);
		public abstract void UpdatePayHist( BillMgrPaymentHistoryInfo objPayHist );
		public abstract void DeletePayHist( int payHistID, string IntegrationType );
		/// <summary>
		/// Invoice totals come back as decimal, so sums keep exact decimal digits.
		/// GetCreditTotalByInvoiceNo also needs CustomerID, and GetInvoiceDueNowBalance works from
		/// InvoiceID and DNN login.
		/// </summary>
		public abstract Decimal GetPaymentTotalByInvoiceNo(string InvoiceNo, string IntegrationType);
		public abstract Decimal GetCreditTotalByInvoiceNo(string InvoiceNo,int CustomerID, string IntegrationType);
		public abstract decimal GetInvoiceDueNowBalance(int InvoiceID, string DNNLogin, string IntegrationType, int PortalID);

		/// <summary>
		/// ListEmployeeByFilter returns a page, and GetEmployeeCountByFilter takes the same filter
		/// arguments without the paging or sort arguments.
		/// </summary>
		public abstract DataSet ListEmployeeByFilter(int PageNum, int PageSize,string SortField, string SortOrder, string Filter,string SearchText, int TabModuleId, int PortalId);
		public abstract int GetEmployeeCountByFilter(string Filter,string SearchText, int TabModuleId, int PortalId);
		public abstract IDataReader GetEmployeeByID(int EmployeeID);
		public abstract DataSet ListEmployeeDD(int PortalId);
		public abstract DataSet ListEmployeeUtil(int employeeID, DateTime fromDate, DateTime toDate, int PortalId);
		/// <summary>
		/// Takes the same arguments as ListEmployeeByFilter but returns an open IDataReader instead
		/// of a DataSet.
		/// </summary>
		public abstract IDataReader ListIEmployee(Int32 PageNum, int PageSize, string SortField, string SortOrder, string Filter,string SearchText, int TabModuleId, int PortalId);
		public abstract int AddEmployee(BillMgrEmployeeInfo info);
		public abstract void UpdateEmployee(BillMgrEmployeeInfo info );
		public abstract void DeleteEmployee(int EmployeeID);

		/// <summary>
		/// Overloaded with the next member: this one finds an invoice by its int InvoiceID, the
		/// other by its InvoiceNo string.
		/// </summary>
		public abstract IDataReader BillMgrGetInvoice( int InvoiceID );
		public abstract IDataReader BillMgrGetInvoice( string InvoiceNo );
		/// <summary>
		/// Pages invoices by pay status, order type, search text, AuctionID and a FromDate to
		/// ToDate range; BillMgrGetInvoiceCountByFilter takes the same non-paging arguments.
		/// </summary>
		public abstract DataSet BillMgrListInvoiceByFilter(int PageNum, int PageSize,string SortField, string SortOrder, string IntegrationType, string PayStatus, int OrderType, string SearchText, int AuctionID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId);
		public abstract int BillMgrGetInvoiceCountByFilter( string IntegrationType, string PayStatus, int OrderType, string SearchText, int AuctionID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId);
		/// <summary>
		/// Takes the invoice date as a string rather than a DateTime, so caller and implementation
		/// must agree on its format.
		/// </summary>
		public abstract DataSet BillMgrListInvoiceByInvoiceDate( string InvoiceDate );
		public abstract int BillMgrAddInvoice( BillMgrInvoiceInfo objInvoice );
		public abstract void BillMgrUpdateInvoice( BillMgrInvoiceInfo objInvoice );
		public abstract void BillMgrUpdateSentStatus( int InvoiceID, string Sent );
		/// <summary>
		/// Sets pay status by InvoiceNo, while BillMgrUpdateSentStatus and the detail pay status
		/// member key on InvoiceID. The invoice-level status is a string and the detail-level one a
		/// bool.
		/// </summary>
		public abstract void BillMgrUpdateInvoicePayStatus( string InvoiceNo, string PayStatus );
		public abstract void BillMgrDeleteInvoice( int InvoiceID );
		public abstract DataSet BillMgrListCustomersByAuction( int AuctionID, int myPortalID );
		public abstract DataSet BillMgrListInvoicesByCustomer( int CustomerID, int AuctionID, int myPortalID );
		public abstract DataSet BillMgrListInvDetailByAuctionCust( int CustomerID, int AuctionID, int myPortalID );
		public abstract DataSet BillMgrListInvoicesBySession( int SessionID, int myPortalID );
		public abstract DataSet BillMgrListInvoicesByAuction( int AuctionID, int myPortalID );
		public abstract void BillMgrUpdateInvoiceTotals( int InvoiceID, decimal TaxTotal, decimal ShipTotal, decimal GrandTotal );
		public abstract DataSet BillMgrListInvoicesByLoginReg(string dnnlogin);
		public abstract DataSet BillMgrListInvoicesByLoginCart(string dnnlogin);
		public abstract IDataReader BillMgrGetAccountStatus( string DNNLogin, string BillingMgrIntegration, int PortalId );
		public abstract DataSet BillMgrListAccountStatement(string DNNLogin, int PageNum, int Records, string SortField, string SortOrder, string PayStatus, string InvoiceDateFilter, string BillingMgrIntegration, int PortalId);
		public abstract DataSet BillMgrListAccountPayments(int InvoiceID,  string DNNLogin, string BillingMgrIntegration, int PortalId);
		public abstract DataSet BillMgrListScheduledPayments(int InvoiceID,  string DNNLogin, string BillingMgrIntegration, int PortalId);

		/// <summary>
		/// Detail rows are listed by InvoiceID but fetched, updated and deleted one at a time by
		/// InvoiceDetailID.
		/// </summary>
		public abstract DataSet BillMgrListInvoiceDetail( int InvoiceID, string IntegrationType);
		public abstract IDataReader BillMgrGetInvoiceDetail( int InvoiceDetailID );
		public abstract int BillMgrAddInvoiceDetail( BillMgrInvoiceDetailInfo objInvDetail);
		public abstract void BillMgrUpdateInvoiceDetail( BillMgrInvoiceDetailInfo objInvDetail);
		public abstract void BillMgrUpdateInvoiceDetail1( int InvoiceID );
		public abstract void BillMgrUpdateInvoiceDetailPayStatus( int InvoiceID, bool PayStatus );
		public abstract void BillMgrDeleteInvoiceDetail( int InvoiceDetailID );

		/// <summary>
		/// Templates are looked up by templateID or by Name, each together with a moduleId.
		/// </summary>
		public abstract IDataReader GetEmailTemplate( int templateID, int moduleId);
		public abstract IDataReader GetEmailTemplateByName( string Name, int moduleId);
		public abstract IDataReader ListEmailTemplate();
		public abstract IDataReader ListEmailTemplatesByModuleID(int moduleId);
		public abstract int AddEmailTemplate( int moduleID, string name, string subject, string template );
		public abstract void UpdateEmailTemplate( int templateID, int moduleID, string name, string subject, string template );
		public abstract void DeleteEmailTemplate( int templateID );

		/// <summary>
		/// Invoice templates have no int key: get, add, update and delete each identify one by
		/// name, portalID and language together.
		/// </summary>
		public abstract IDataReader GetInvoiceTemplate( string name, int portalID, string language);
		public abstract IDataReader ListInvoiceTemplatesByPortalID(int portalID);
		public abstract void AddInvoiceTemplate( string name, string template, int portalID, string language );
		public abstract void UpdateInvoiceTemplate( string name, string template, int portalID, string language );
		public abstract void DeleteInvoiceTemplate( string name, int portalID, string language );

		/// <summary>
		/// Takes an integrationType along with ProductID, while BillMgrGetProductName looks up by
		/// DNN login instead.
		/// </summary>
		public abstract IDataReader BillMgrGetProduct( int ProductID, string integrationType );
		public abstract IDataReader BillMgrGetProductName( string dnnlogin);
		public abstract DataSet BillMgrListProduct(int PortalId);
		public abstract DataSet BillMgrListProductCart(int PortalId);
		public abstract DataSet BillMgrListProductReg(int PortalId);
		public abstract int BillMgrAddProduct(BillMgrProductInfo objProduct);
		public abstract void BillMgrUpdateProduct(BillMgrProductInfo objProduct);
		public abstract void BillMgrDeleteProduct(int ProductID );

		/// <summary>
		/// Merchants can be fetched, listed, added and updated, but this contract declares no
		/// delete for them.
		/// </summary>
		public abstract IDataReader BillMgrGetMerchantByID( int merchantID );
		public abstract IDataReader BillMgrListMerchant(int PortalId);
		public abstract int BillMgrAddMerchant(MerchantInfo objMerchant);
		public abstract void BillMgrUpdateMerchant(MerchantInfo objMerchant);

		public abstract IDataReader BillMgrGetSubscription( int subscriptionID );
		public abstract DataSet BillMgrGetSubscriptionByIID( int invoiceID );
		public abstract DataSet BillMgrListSubscriptionsByUserName( string dnnLogin );
		public abstract IDataReader BillMgrListSubscription();
		public abstract DataSet BillMgrListManageSub();
		/// <summary>
		/// cancelDate and the subscription dates are non-nullable DateTime values, so a caller must
		/// pass a value even when nothing is cancelled.
		/// </summary>
		public abstract int BillMgrAddSubscription( int customerID, int payHistID, string productName, DateTime createDate, DateTime cancelDate, DateTime subStartDate, DateTime subEndDate );
		public abstract void BillMgrUpdateSubscription( int subscriptionID, int customerID, int payHistID, string productName, DateTime createDate, DateTime cancelDate, DateTime subStartDate, DateTime subEndDate );
		/// <summary>
		/// Subscriber and subscription history paging take no portal or module arguments, unlike
		/// the other filter lists here.
		/// </summary>
		public abstract DataSet BillMgrListSubscribersByFilter(int PageNum, int PageSize, string SortField, string SortOrder,string Filter,string SearchText);
		public abstract DataSet BillMgrListSubscriptionHistoryByFilter(int PageNum, int PageSize, string SortField, string SortOrder,string Filter,string SearchText);

		/// <summary>
		/// Covers one portal over a FromDate to ToDate range, while the aging report is paged by
		/// Page and RecsPerPage.
		/// </summary>
		public abstract DataSet DashboardReport(int PortalId, DateTime FromDate, DateTime ToDate);
		public abstract DataSet DashboardAgingReport(int Page, int RecsPerPage, string SortField, string SortOrder, string Filter, int PortalID);
		/// <summary>
		/// Returns one named setting for a tab module as a string and leaves any parsing to the
		/// caller.
		/// </summary>
		public abstract string BillMgrGetSettings( int TabModuleId, string SettingName );
		public abstract void BillMgrUpdateUserRole(int UserRoleID, DateTime EffectiveDate, DateTime ExpiryDate); 
		
		public abstract DateTime GetInstallDate();
		/// <summary>
		/// License entries are keyed by LicenseKeyID. AddLicense takes a portalId, but
		/// UpdateLicense does not.
		/// </summary>
		public abstract IDataReader GetLicense(int LicenseKeyID);
		public abstract IDataReader ListLicense(int portalID);
		public abstract int AddLicense( string HostName, string LicenseKey, DateTime CreateDate, int portalId);
		public abstract void UpdateLicense( int LicenseKeyID, string HostName, string LicenseKey, DateTime CreateDate);
		public abstract void DeleteLicense( int LicenseKeyID );
 /// <summary>
 /// GetCountry takes no argument, while GetStates narrows its results to one countryCode.
 /// </summary>
 public abstract DataSet GetCountry();
		public abstract DataSet GetStates(string countryCode);
        public abstract int AddClientActivityLog(ActivityLogInfo activityLog);
		#endregion
	}

}
