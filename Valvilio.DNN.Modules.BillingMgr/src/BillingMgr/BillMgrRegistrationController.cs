/*
 * Provides a stateless facade between the module's UI code and the data layer for customers,
 * payment history, employees, products and settings, subscriptions, licenses, country and state
 * lookups, and activity logging. Every method gets the provider through DataProvider.Instance()
 * and forwards its arguments, without changing them, to the provider method of the same or a
 * similar name. Results come back in one of three ways: as a raw DataSet, as a scalar value, or as
 * info objects built by DNN's CBO, which copies reader columns onto the properties with matching
 * names. Paging, sorting and filtering are all done by the provider. The Count methods take the
 * same filter arguments as the matching list methods.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using DotNetNuke.Common.Utilities;

namespace Valvilio.DNN.Modules.BillingMgr
{
    /// <summary>
    /// The class has no fields, so any instance behaves the same as any other, and instance and
    /// static methods can be mixed freely.
    /// </summary>
    public class BillMgrRegistrationController
    {
        //Get Binding for Customer
        public DataSet BillMgrListCustomerByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, string IntegrationType,
            int TabModuleId, int PortalId)
        {
                // The page number, page size, sort and filter values are forwarded in the same
                // order. Which rows a page contains depends entirely on the provider.
                return (DataSet)DataProvider.Instance().BillMgrListCustomerByFilter(PageNum, PageSize, SortField, SortOrder, Filter, SearchText, IntegrationType, TabModuleId, PortalId);
        }
        /// <summary>
        /// This variant filters by a from/to date range instead of by integration type.
        /// </summary>
        public DataSet RegListCustomerByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, DateTime fromDate,
            DateTime toDate, int TabModuleId, int PortalId)
        {
            return (DataSet)DataProvider.Instance().RegListCustomerByFilter(PageNum, PageSize, SortField, SortOrder, Filter, SearchText, fromDate, toDate, TabModuleId, PortalId);
        }
        /// <summary>
        /// This takes the same filter arguments as BillMgrListCustomerByFilter but without paging
        /// or sorting, so it counts the whole filtered set that the list method splits into pages.
        /// For example, 45 matches at a page size of 20 make 3 pages.
        /// </summary>
        public int BillMgrGetCustomerCountByFilter(string Filter, string SearchText, string IntegrationType, int TabModuleId, int PortalId)
        {
            return DataProvider.Instance().BillMgrGetCustomerCountByFilter(Filter, SearchText, IntegrationType, TabModuleId, PortalId);
        }
        public BillMgrCustomerInfo BillMgrGetCustomer(string login, string IntegrationType)
        {
            // CBO.FillObject copies the first row of the reader onto a new BillMgrCustomerInfo by
            // matching column names to property names, and returns null when there is no row.
            // Callers must handle a null result.
            return (BillMgrCustomerInfo)CBO.FillObject(DataProvider.Instance().BillMgrGetCustomer(login, IntegrationType), typeof(BillMgrCustomerInfo));
        }
        public BillMgrCustomerInfo BillMgrGetCustomerByID(int customerID, string IntegrationType)
        {
            return (BillMgrCustomerInfo)CBO.FillObject(DataProvider.Instance().BillMgrGetCustomerByID(customerID, IntegrationType), typeof(BillMgrCustomerInfo));
        }
        public DataSet BillMgrListCustomer(string IntegrationType, int PortalID)
        {
            return (DataSet)DataProvider.Instance().BillMgrListCustomer(IntegrationType, PortalID);
        }
        public DataSet BillMgrListCustomerLikeName(string CustomerName, string IntegrationType, int PortalID)
        {
            return (DataSet)DataProvider.Instance().BillMgrListCustomerLikeName(CustomerName, IntegrationType, PortalID);
        }
        /// <summary>
        /// The whole info object is passed to the provider, whereas the two update methods below
        /// pass individual fields.
        /// </summary>
        public int BillMgrAddCustomerAdmin(BillMgrCustomerInfo info)
        {
            return DataProvider.Instance().BillMgrAddCustomerAdmin(info);
        }
        public void BillMgrUpdateCustomerAdmin(BillMgrCustomerInfo objCustomer)
        {
            // The admin update sends CompanyName and CustomerType but not the password, cell
            // phone, login or cancellation fields. The argument order must match the provider's
            // parameter order, because the fields are passed by position.
            DataProvider.Instance().BillMgrUpdateCustomerAdmin(
                objCustomer.CustomerID,
                objCustomer.CompanyName,
                objCustomer.FirstName,
                objCustomer.LastName,
                objCustomer.Address1,
                objCustomer.Address2,
                objCustomer.City,
                objCustomer.State,
                objCustomer.Country,
                objCustomer.Zip,
                objCustomer.HomePhone,
                objCustomer.WorkPhone,
                objCustomer.Email,
                objCustomer.CustomerType
                );
        }
        public void BillMgrUpdateCustomer(BillMgrCustomerInfo objCustomer)
        {
            // The customer update sends the password, contact, DNN login, cancellation flag,
            // comments and both UDF fields, but not CompanyName or CustomerType. Those two are
            // changed only through the admin update above.
            DataProvider.Instance().BillMgrUpdateCustomer(
                objCustomer.CustomerID,
                objCustomer.FirstName,
                objCustomer.LastName,
                objCustomer.Address1,
                objCustomer.Address2,
                objCustomer.City,
                objCustomer.State,
                objCustomer.Country,
                objCustomer.Zip,
                objCustomer.HomePhone,
                objCustomer.CellPhone,
                objCustomer.WorkPhone,
                objCustomer.Email,
                objCustomer.Password,
                objCustomer.Contact,
                objCustomer.DNNLogin,
                objCustomer.SubscriptionCancelled,
                objCustomer.Comments,
                objCustomer.UDF,
                objCustomer.UDTB);
        }
        public void BillMgrDeleteCustomer(int CustomerID)
        {
            DataProvider.Instance().BillMgrDeleteCustomer(CustomerID);
        }


        //Get bindings for PayHist
        public DataSet BillMgrListPayHistByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, string IntegrationType, DateTime FromDate, DateTime ToDate,
            int TabModuleId, int PortalId)
        {
            // Payment history is filtered by customer, integration type and a from/to date range,
            // and paging and sorting are again done by the provider.
            return (DataSet)DataProvider.Instance().BillMgrListPayHistByFilter(PageNum, PageSize, SortField, SortOrder, SearchText, CustomerID, IntegrationType, FromDate, ToDate, TabModuleId, PortalId);
        }
        /// <summary>
        /// This variant filters by a numeric PayStatus where the BillMgr version uses
        /// IntegrationType.
        /// </summary>
        public DataSet RegListPayHistByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, int PayStatus, DateTime FromDate, DateTime ToDate,
            int TabModuleId, int PortalId)
        {
            return (DataSet)DataProvider.Instance().RegListPayHistByFilter(PageNum, PageSize, SortField, SortOrder, SearchText, CustomerID, PayStatus, FromDate, ToDate, TabModuleId, PortalId);
        }
        /// <summary>
        /// This takes the same filter arguments as BillMgrListPayHistByFilter minus paging and
        /// sorting, so it gives the total row count behind the paged list.
        /// </summary>
        public int BillMgrGetPayHistCountByFilter(string SearchText, int CustomerID, string IntegrationType, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            return DataProvider.Instance().BillMgrGetPayHistCountByFilter(SearchText, CustomerID, IntegrationType, FromDate, ToDate, TabModuleId, PortalId);
        }
        /// <summary>
        /// The method name is plural but it calls the provider's singular BillMgrListPayHist, and
        /// it returns the provider's DataSet without a cast.
        /// </summary>
        public DataSet BillMgrListPayHists(int PortalId, DateTime FromDate, DateTime ToDate)
        {
            return DataProvider.Instance().BillMgrListPayHist(PortalId, FromDate, ToDate);
        }
        public BillMgrPaymentHistoryInfo BillMgrGetPaymentHistory(int payHistID, string IntegrationType)
        {
            // If no payment history row matches the ID and integration type, FillObject returns
            // null.
            return (BillMgrPaymentHistoryInfo)CBO.FillObject(DataProvider.Instance().BillMgrGetPaymentHistory(payHistID, IntegrationType), typeof(BillMgrPaymentHistoryInfo));
        }
        public DataSet BillMgrListPayHistByInvNo(string InvoiceNo, string IntegrationType)
        {
            return DataProvider.Instance().BillMgrListPayHistByInvNo(InvoiceNo, IntegrationType);

        }
        /// <summary>
        /// Updates and inserts pass the whole payment history object, so the provider decides which
        /// fields are written.
        /// </summary>
        public void UpdatePayHist(BillMgrPaymentHistoryInfo objPayHist)
        {
            DataProvider.Instance().UpdatePayHist(objPayHist);
        }
        public int AddPayHistAdmin(BillMgrPaymentHistoryInfo objPayHist)
        {
            return DataProvider.Instance().AddPayHistAdmin(objPayHist);
        }
        public void DeletePayHist(int payHistID, string IntegrationType)
        {
            DataProvider.Instance().DeletePayHist(payHistID, IntegrationType);
        }
        public decimal GetPaymentTotalByInvoiceNo(string InvoiceNo, string IntegrationType)
        {
            // The total is summed by the provider for the invoice number and integration type, and
            // it is returned as a decimal.
            return DataProvider.Instance().GetPaymentTotalByInvoiceNo(InvoiceNo, IntegrationType);

        }
        public decimal GetCreditTotalByInvoiceNo(string InvoiceNo, int CustomerID, string IntegrationType)
        {
            // The credit total is scoped by customer as well as by invoice number, unlike the
            // payment total above.
            return DataProvider.Instance().GetCreditTotalByInvoiceNo(InvoiceNo, CustomerID, IntegrationType);

        }
        public decimal GetInvoiceDueNowBalance(int InvoiceID, string DNNLogin, string IntegrationType, int PortalID)
        {
            // The due-now balance is computed by the provider from the invoice ID, the DNN login,
            // the integration type and the portal.
            return DataProvider.Instance().GetInvoiceDueNowBalance(InvoiceID, DNNLogin, IntegrationType, PortalID);

        }


        //Get bindings for Employee
        public DataSet ListEmployeeByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, int TabModuleId, int PortalId)
        {
            return (DataSet)DataProvider.Instance().ListEmployeeByFilter(PageNum, PageSize, SortField, SortOrder, Filter, SearchText, TabModuleId, PortalId);
        }
        public int GetEmployeeCountByFilter(string Filter, string SearchText, int TabModuleId, int PortalId)
        {
            // This takes the same filter arguments as ListEmployeeByFilter without paging, so it
            // counts all matching employees.
            return DataProvider.Instance().GetEmployeeCountByFilter(Filter, SearchText, TabModuleId, PortalId);
        }
        public BillMgrEmployeeInfo GetEmployeeByID(int EmployeeID)
        {
            // If no employee has this ID, FillObject returns null.
            return (BillMgrEmployeeInfo)CBO.FillObject(DataProvider.Instance().GetEmployeeByID(EmployeeID), typeof(BillMgrEmployeeInfo));
        }
        public DataSet ListEmployeeDD(int PortalId)
        {
            return (DataSet)DataProvider.Instance().ListEmployeeDD(PortalId);
        }
        public DataSet ListEmployeeUtil(int employeeID, DateTime fromDate, DateTime toDate, int PortalId)
        {
            return (DataSet)DataProvider.Instance().ListEmployeeUtil(employeeID, fromDate, toDate, PortalId);
        }
        public static ICollection<BillMgrEmployeeInfo> ListIEmployee(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, int TabModuleId, int PortalId)
        {
            // This takes the same arguments as ListEmployeeByFilter but returns typed
            // BillMgrEmployeeInfo objects through the generic FillCollection instead of a DataSet.
            return CBO.FillCollection<BillMgrEmployeeInfo>(DataProvider.Instance().ListIEmployee(PageNum, PageSize, SortField, SortOrder, Filter, SearchText, TabModuleId, PortalId));
        }
        public int AddEmployee(BillMgrEmployeeInfo info)
        {
            return DataProvider.Instance().AddEmployee(info);
        }
        public void UpdateEmployee(BillMgrEmployeeInfo info)
        {
            DataProvider.Instance().UpdateEmployee(info);
        }
        public void DeleteEmployee(int EmployeeID)
        {
            DataProvider.Instance().DeleteEmployee(EmployeeID);
        }

        //Get bindings Products, Subscriptions
        public ArrayList BillMgrGetProductName(string dnnlogin)
        {
            // The non-generic FillCollection returns an ArrayList whose elements are
            // BillMgrPaymentHistoryInfo objects, so callers must cast each element. Only the
            // columns that match that type's properties are filled.
            return CBO.FillCollection(DataProvider.Instance().BillMgrGetProductName(dnnlogin), typeof(BillMgrPaymentHistoryInfo));
        }
        public string BillMgrGetSetting(int TablModuleId, string settingName)
        {
            // A setting is looked up by tab-module ID and setting name, and the provider's string
            // is returned as is.
            return DataProvider.Instance().BillMgrGetSettings(TablModuleId, settingName);
        
        }
        //Get bindings Subscription, Trial Subscription
        public BillMgrSubscriptionInfo BillMgrGetSubscription(int subscriptionID)
        {
            // If no subscription has this ID, FillObject returns null.
            return (BillMgrSubscriptionInfo)CBO.FillObject(DataProvider.Instance().BillMgrGetSubscription(subscriptionID), typeof(BillMgrSubscriptionInfo));
        }
        public DataSet BillMgrGetSubscriptionByIID(int invoiceID)
        {
            return DataProvider.Instance().BillMgrGetSubscriptionByIID(invoiceID);
        }
        /// <summary>
        /// This call takes no portal or filter arguments, so its scope is set entirely by the
        /// provider.
        /// </summary>
        public DataSet BillMgrListManageSub()
        {
            return DataProvider.Instance().BillMgrListManageSub();
        }
        public DataSet BillMgrListSubscriptionHistoryByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText)
        {

            return DataProvider.Instance().BillMgrListSubscriptionHistoryByFilter(PageNum, PageSize, SortField, SortOrder, Filter, SearchText);
        }
        public DataSet BillMgrListSubscribersByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText)
        {

            return DataProvider.Instance().BillMgrListSubscribersByFilter(PageNum, PageSize, SortField, SortOrder, Filter, SearchText);
        }
        public DataSet BillMgrListSubscriptionsByUserName(string dnnLogin)
        {
            return DataProvider.Instance().BillMgrListSubscriptionsByUserName(dnnLogin);
        }
        public ArrayList BillMgrListSubscriptions()
        {
            return CBO.FillCollection(DataProvider.Instance().BillMgrListSubscription(), typeof(BillMgrSubscriptionInfo));
        }
        public int BillMgrAddSubscription(BillMgrSubscriptionInfo objSubscription)
        {
            // The new subscription's fields are sent one by one, and SubscriptionID is not among
            // them.
            return DataProvider.Instance().BillMgrAddSubscription(objSubscription.CustomerID, objSubscription.PayHistID, objSubscription.ProductName, objSubscription.CreateDate, objSubscription.CancelDate, objSubscription.SubStartDate, objSubscription.SubEndDate);
        }
        public void BillMgrUpdateSubscription(BillMgrSubscriptionInfo objSubscription)
        {
            // The update sends the same fields as the add, with SubscriptionID first so that the
            // provider can identify the row.
            DataProvider.Instance().BillMgrUpdateSubscription(objSubscription.SubscriptionID, objSubscription.CustomerID, objSubscription.PayHistID, objSubscription.ProductName, objSubscription.CreateDate, objSubscription.CancelDate, objSubscription.SubStartDate, objSubscription.SubEndDate);
        }

        public static DateTime GetInstallDate()
        {
            return DataProvider.Instance().GetInstallDate();
        }

        public static IEnumerable<string> ListLicense(string Hostname, int PortalId)
        {
                return CBO.FillCollection<LicenseInfo>(DataProvider.Instance().ListLicense(PortalId))
                           .Where(license => Hostname.EndsWith(license.Hostname))
                           .Select(license => license.LicenseKey);
        }

        public static LicenseInfo GetLicense(int LicenseId)
        {
                return CBO.FillObject<LicenseInfo>(DataProvider.Instance().GetLicense(LicenseId));
        }
        public static ICollection<LicenseInfo> ListLicense(int portalID)
        {
                // This overload returns every license for the portal as LicenseInfo objects, with
                // no host filtering.
                return CBO.FillCollection<LicenseInfo>(DataProvider.Instance().ListLicense(portalID));
        }

        public static int AddLicense(LicenseInfo objLicense)
        {
                // Hostname, key, creation date and portal are sent, and LicenseKeyID is not.
                return DataProvider.Instance().AddLicense(objLicense.Hostname, objLicense.LicenseKey, objLicense.CreateDate,objLicense.PortalID);
        }

        public static void UpdateLicense(LicenseInfo objLicense)
        {
            // The update identifies the row by LicenseKeyID and does not send PortalID.
            DataProvider.Instance().UpdateLicense(objLicense.LicenseKeyID, objLicense.Hostname, objLicense.LicenseKey, objLicense.CreateDate);
        }

        public static void DeleteLicense(int LicenseID)
        {
            DataProvider.Instance().DeleteLicense(LicenseID);
        }

        public DataSet GetCountry()
        {
                // Both lookups return the provider's DataSet unchanged. The states are chosen by
                // the country code given.
                return DataProvider.Instance().GetCountry();
        }
        public DataSet GetStates(string countryCode)
        {
                return DataProvider.Instance().GetStates(countryCode);
        }

        public static int AddClientActivityLog(ActivityLogInfo activityLog)
        {

            // The whole activity log object is passed to the provider, and the provider's integer
            // result is returned.
            return DataProvider.Instance().AddClientActivityLog(activityLog);
        }
        public DataSet Execute(string sql)
        {
                // The SQL text is forwarded unchanged, and the result comes back as a DataSet.
                return DataProvider.Instance().Execute(sql);
        }

    }
}
