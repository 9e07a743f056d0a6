using System;
using System.Data;
using DotNetNuke.Framework;
using Microsoft.ApplicationBlocks.Data;
using Valvilio.DNN.Modules.BillingMgr;

namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// DataProvider Base class for Registration Modules
    /// </summary>

    public abstract partial class DataProvider
    {

        #region Private Members

        /// <summary>
        /// Holds the one provider instance that every caller shares. It is assigned once, in the
        /// static constructor, and never replaced afterwards.
        /// </summary>
        private static DataProvider objProvider;
        #endregion
      
        /// <summary>
        /// The CLR runs this exactly once, before the first use of any static member such as
        /// Instance(). If it throws, every later use of the type throws
        /// TypeInitializationException, and nothing retries the creation.
        /// </summary>
        static DataProvider()
        {
            // Creating the provider up front means Instance() needs no locking or null checks of
            // its own.
            CreateProvider();
        }

        #region Public Methods
        /// <summary>
        /// List par Customer By Filter.
        /// </summary>
        public abstract DataSet ListCustomerByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, DateTime fromDate, DateTime toDate, int TabModuleId, int PortalId);

        /// <summary>
        /// List par GetCustomerCountByFilter.
        /// </summary>
        public abstract int GetCustomerCountByFilter(string Filter, string SearchText, int TabModuleId, int PortalId);

        /// <summary>
        /// List par Customer.
        /// </summary>
        public abstract DataSet ListCustomer(int PortalId);

        /// <summary>
        /// List par Customer.
        /// </summary>
        public abstract DataSet ListCustomerDD(int PortalId);

        /// <summary>
        /// Get par Customer.
        /// </summary>
        public abstract IDataReader GetCustomer(string login);

        /// <summary>
        /// Get par Customer.
        /// </summary>
        public abstract IDataReader GetCustomerByID(int customerID);


        /// <summary>
        /// Get par Customer.
        /// </summary>
        public abstract IDataReader GetCustomerByEmail(string email);

        /// <summary>
        /// Add par Customer.
        /// </summary>
        public abstract int AddCustomer1(RegCustomerInfo info);

        /// <summary>
        /// Takes the same RegCustomerInfo as AddCustomer1 but is a separate abstract member. The
        /// concrete provider decides what the returned int holds and how the two inserts differ.
        /// </summary>
        public abstract int AddSelsaVanCustomer(RegCustomerInfo info);

        /// <summary>
        /// Add par Customer.
        /// </summary>
        public abstract int AddCustomerImport(string firstName, string lastName, string address1, string address2, string city, string state, string country, string zip, string homePhone, string cellPhone, string workPhone, string email, string password, bool contact, string login, bool subscriptionCancelled, int tabModuleId, string comments, string udf, string udtb, string udtb2, string udtb3, string fileUpload, string companyName, int PortalId);

        /// <summary>
        /// Update par Customer.
        /// </summary>
        public abstract void UpdateCustomer1(RegCustomerInfo info);

        /// <summary>
        /// Cart-side counterpart of UpdateCustomer1. Like that method it takes the whole
        /// RegCustomerInfo, so callers should fill every field they want to keep.
        /// </summary>
        public abstract void UpdateSelsaVanCustomer(RegCustomerInfo info);

        /// <summary>
        /// Update par Imported Customer.
        /// </summary>
        public abstract void UpdateCustomerImport(int customerID, string firstName, string lastName, string address1, string address2, string city, string state, string country, string zip, string homePhone, string cellPhone, string workPhone, string email, string password, bool contact, string dNNLogin, bool subscriptionCancelled, string comments, string udf, string udtb, string udtb2, string udtb3, string fileUpload, string companyName);

        /// <summary>
        /// Add par Customer_Admin.
        /// </summary>
        public abstract int AddCustomerAdmin(string firstName, string lastName, string address1, string address2, string city, string country, string state, string zip, string workPhone, string homePhone, string email, string login, bool contact, string ipAddress, string udf, string udtb1, string udtb2, string companyname, int portalId, System.DateTime udDate, System.DateTime anniversaryDate);


        /// <summary>
        /// Update par Customer_Admin.
        /// </summary>
        public abstract void UpdateCustomerAdmin(int customerID, string firstName, string lastName, string address1, string address2, string city, string country, string state, string zip, string homePhone, string cellPhone, string workPhone, string email, string accountNo, string maskAccountNo, string aBAExpire, string billingAdress, string billingZip, string dNNLogin, System.DateTime dateCreated, bool contact, string ipAddress, string udf, string udtb1, string udtb2, string companyname, System.DateTime anniversaryDate);

        /// <summary>
        /// Delete par Customer.
        /// </summary>
        public abstract void DeleteCustomer(int customerID);
        /// <summary>
        /// Get par CustomerAttributesByFilter.
        /// </summary>
        public abstract IDataReader CustomerAttributesByFilter(int customerID, int payHistID, int PageNum, int PageSize, string SortField, string SortOrder, string Filter);

        /// <summary>
        /// Add par CustomerAttribute.
        /// </summary>
        public abstract int AddCustomerAttribute(RegCustomerAttributeInfo info);

        /// <summary>
        /// Delete par CustomerAttribute.
        /// </summary>
        public abstract void DeleteCustomerAttributesByCustID(int customerID);

        /// <summary>
        /// Delete par CustomerAttribute.
        /// </summary>
        public abstract void DeleteCustomerAttribute(int AttributeID);

        /// <summary>
        /// Update par CustomerAttribute.
        /// </summary>
        public abstract void UpdateCustomerAttribute(int AttributeID, string Value, string ModifiedBy);

        /// <summary>
        /// List par ShipTo.
        /// </summary>
        public abstract DataSet ListShipTo(string DNNLogin, int PortalId);

        /// <summary>
        /// List par ShipTo By Role.
        /// </summary>
        public abstract DataSet ListShipToByRole(string DNNRole, int PortalId);

        /// <summary>
        /// Get par ShipTo.
        /// </summary>
        public abstract IDataReader GetShipTo(int ShipToID);

        /// <summary>
        /// Add par ShipTo.
        /// </summary>
        public abstract int AddShipTo(int customerID, string firstName, string lastName, string address1, string address2, string city, string country, string state, string zip, string primaryPhone, string secondaryPhone, string email, string dnnLogin, string dnnRole, string shipMethod, int portalId);

        /// <summary>
        /// Update par ShipTo.
        /// </summary>
        public abstract void UpdateShipTo(int shipToID, int customerID, string firstName, string lastName, string address1, string address2, string city, string country, string state, string zip, string primaryPhone, string secondaryPhone, string email, string dnnLogin, string dNNRole, string shipMethod);

        /// <summary>
        /// Delete par ShipTo.
        /// </summary>
        public abstract void DeleteShipTo(int shipToID);

        /// <summary>
        /// List par Wallet.
        /// </summary>
        public abstract DataSet ListWallet(string DNNLogin, int PortalId);

        /// <summary>
        /// List par Wallet By Role.
        /// </summary>
        public abstract DataSet ListWalletByRole(string DNNRole, int PortalId);

        /// <summary>
        /// Get par Wallet.
        /// </summary>
        public abstract IDataReader GetWallet(int ID);

        /// <summary>
        /// Add par Wallet.
        /// </summary>
        public abstract int AddWallet(int customerID, string billingName, string address1, string city, string country, string state, string zip, string WalletName, string PayType, string AcctNo, string ExpRoute, string dnnLogin, string dnnRole, int portalId);

        /// <summary>
        /// Update par Wallet.
        /// </summary>
        public abstract void UpdateWallet(int ID, int customerID, string billingName, string address1, string city, string country, string state, string zip, string WalletName, string PayType, string AcctNo, string ExpRoute, string dnnLogin, string dnnRole);

        /// <summary>
        /// Delete par Wallet.
        /// </summary>
        public abstract void DeleteWallet(int ID);

        /// <summary>
        /// List par PivotCustomFields.
        /// </summary>
        public abstract DataSet PivotCustomFields(int PortalId);

        /// <summary>
        /// List par PayHist By Filter.
        /// </summary>
        public abstract DataSet ListPayHistByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, int PayStatus, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId);

        /// <summary>
        /// List par GetPayHistCountByFilter.
        /// </summary>
        public abstract int GetPayHistCountByFilter(string SearchText, int CustomerID, string PayStatus, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId);

        /// <summary>
        /// List par PayHist By TransID.
        /// </summary>
        public abstract DataSet ListPayHistByTransID(string TransID);

        /// <summary>
        /// List par PayHist By InvoiceNo.
        /// </summary>
        public abstract DataSet ListPayHistByInvoiceNo(string InvoiceNo, string DNNLogin);

        /// <summary>
        /// Get par PaymentHistory.
        /// </summary>
        public abstract IDataReader GetPaymentHistory(int payHistID);

        /// <summary>
        /// Get par First Payment History.
        /// </summary>
        public abstract IDataReader GetFirstPayHistByInvoiceID(int InvoiceID);

        /// <summary>
        /// Get par GetSubscriptionByInvoiceID.
        /// </summary>
        public abstract IDataReader GetSubscriptionByInvoiceID(int InvoiceID);

        /// <summary>
        /// ListTodayScheduledPayments
        /// </summary>
        public abstract IDataReader ListTodayScheduledPayments();

        /// <summary>
        /// List par ListCustPaymentsByLogin.
        /// </summary>
        public abstract DataSet ListCustPaymentsByLogin(string dnnLogin);

        /// <summary>
        /// Update par UpdatePaymentHistory.
        /// </summary>
        public abstract void UpdatePaymentHistory(int payhistID, int customerID, int productID, string productName, string payType, decimal amount, int quantity, string accountNumber, string expRoute, string transID, bool success, string billingAddress, string billingZip, string billingName, string billingCity, string billingCountry, string billingState, string notes, string status, string authCode, string invoiceNo, string coupon, string maskAcctNo);

        /// <summary>
        /// Add par PaymentHistory.
        /// </summary>
        public abstract int AddPaymentHistory(int customerID, string productName, string payType, decimal amount, int quantity, string accountNumber, string expRoute, string transID, string billingAddress, string billingZip, string notes, string status, string authCode, string invoiceNo, string coupon);

        /// <summary>
        /// Add par AddPaymentHistoryImport.
        /// </summary>
        public abstract int AddPaymentHistoryImport(int customerID, string productName, string payType, decimal amount, int quantity, string accountNumber, string expRoute, string transID, string billingName, string billingAddress, string billingCity, string billingState, string billingCountry, string billingZip, string notes, string status, string authCode, string invoiceNo, string coupon, int productID);

        /// <summary>
        /// Add par AddPayHistAdmin.
        /// </summary>
        public abstract int AddPayHistAdmin(PaymentHistoryInfo objPayHist);


        /// <summary>
        /// Delete par PaymentHistory.
        /// </summary>
        public abstract void DeletePayHist(int payHistID);

        /// <summary>
        /// DeletePayHistByInvoiceNo
        /// </summary>
        public abstract void DeletePayHistByInvoiceNo(string invoiceNo);

        /// <summary>
        /// Get par Subscription.
        /// </summary>
        public abstract IDataReader GetSubscription(int subscriptionID);

        /// <summary>
        /// Get par GetSubscriptionID.
        /// </summary>
        public abstract string GetCustomerSubscriptionID(string dnnlogin);

        /// <summary>
        /// GetSubsciptionByPHID
        /// </summary>
        public abstract DataSet GetSubsciptionByPHID(int payHistID);

        /// <summary>
        /// GetSubscriptionByPayHistID
        /// </summary>
        public abstract IDataReader GetSubscriptionByPayHistID(int payHistID);

        /// <summary>
        /// List par Subscription.
        /// </summary>
        public abstract IDataReader ListSubscription();


        /// <summary>
        /// List par ManageSub.
        /// </summary>
        public abstract DataSet ListManageSub();

        /// <summary>
        /// List par Subscriber By Filter.
        /// </summary>
        public abstract DataSet ListSubscribersByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText);

        /// <summary>
        /// List par Subscription History By Filter.
        /// </summary>
        public abstract DataSet ListSubscriptionHistoryByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, int CustomerID, int TabModuleId, int PortalId);

        /// <summary>
        /// List Subscriptions by UserName
        /// </summary>

        public abstract DataSet ListSubscriptionsByUserName(string dnnLogin);

        /// <summary>
        /// Add par Subscription.
        /// </summary>
        public abstract int AddSubscription(SubscriptionInfo objSubscription);

        /// <summary>
        /// Update par Subscription.
        /// </summary>
        public abstract void UpdateSubscription(SubscriptionInfo objSubscription);

        /// <summary>
        /// Update par Subscription.
        /// </summary>
        public abstract void UpdateSubEndDate(int subscriptionID, DateTime subEndDate);

        /// <summary>
        /// Delete par Subscription.
        /// </summary>
        public abstract void DeleteSubscription(int subscriptionID);

        /// <summary>
        /// Add par AuthorizeNetLog.
        /// </summary>
        public abstract int AddAuthorizeNetLog(int x_response_code, string x_response_subcode, int x_response_reason_code, string x_response_reason_text, string x_auth_code, string x_avs_code, string x_trans_id, string x_invoice_num, string x_description, decimal x_amount, string x_method, string x_type, string x_cust_id, string x_first_name, string x_last_name, string x_company, string x_address, string x_city, string x_state, string x_zip, string x_country, string x_phone, string x_fax, string x_email, string x_ship_to_first_name, string x_ship_to_last_name, string x_ship_to_company, string x_ship_to_address, string x_ship_to_city, string x_ship_to_state, string x_ship_to_zip, string x_ship_to_country, decimal x_tax, decimal x_duty, decimal x_freight, string x_tax_exempt, string x_po_num, string x_MD5_Hash, string x_cvv2_resp_code, string x_cavv_response);


        /// <summary>
        /// Add par Ticket.
        /// </summary>
        public abstract int AddTicket(TicketInfo Ticket);

        /// <summary>
        /// Update par Ticket.
        /// </summary>
        public abstract void UpdateTicket(TicketInfo Ticket);
        /// <summary>
        /// Delete par Ticket.
        /// </summary>
        public abstract void DeleteTicket(int ID);

        /// <summary>
        /// Get par Ticket.
        /// </summary>
        public abstract IDataReader GetTicketByID(int ID);

        /// <summary>
        /// List par TicketsByPayment.
        /// </summary>
        public abstract IDataReader ListTicketsByPayment(int PayHistID, int PortalID);

        /// <summary>
        /// List par TicketsByInvoice.
        /// </summary>
        public abstract IDataReader ListTicketsByInvoice(string InvoiceNo, int PortalID);

        /// <summary>
        /// Get par RegProducts.
        /// </summary>
        public abstract IDataReader GetRegProducts(int productID);

        /// <summary>
        /// List par RegProducts.
        /// </summary>
        public abstract DataSet ListRegProducts(int PortalId, int TabModuleId, int all, int myUserID, bool ShowProductOrdered);

        /// <summary>
        /// List par Products.
        /// </summary>
        public abstract DataSet ListRegProductsDropdown(int PortalId, int TabModuleId);


        /// <summary>
        /// List par RegProducts.
        /// </summary>
        public abstract DataSet ListRegProductsByPortal(int PortalId);

        /// <summary>
        /// List par RegProducts.
        /// </summary>
        public abstract DataSet ListProductsByCategoryID(int CategoryID);

        /// <summary>
        /// Add par RegProducts.
        /// </summary>
        public abstract int AddRegProducts(RegProductsInfo objProducts);

        /// <summary>
        /// Update par RegProducts.
        /// </summary>
        public abstract void UpdateRegProducts(RegProductsInfo objProducts);

        /// <summary>
        /// Delete par RegProducts.
        /// </summary>
        public abstract void DeleteRegProducts(int productID);
        /// <summary>
        /// Update par UpdateProductQtyOnHand.
        /// </summary>
        public abstract void UpdateProductQtyOnHand(int productID, int qtyPurchased);

        /// <summary>
        /// Get par GetUnitCost.
        /// </summary>
        public abstract decimal GetUnitCost(int productID);

        /// <summary>
        /// Get par ProductDiscount.
        /// </summary>
        public abstract IDataReader GetProductDiscount(int ProductID, int RoleID);

        /// <summary>
        /// Get par ProductDiscount.
        /// </summary>
        public abstract IDataReader GetProductDiscountByUser(int ProductID, string MyUserName);

        /// <summary>
        /// List par ProductDiscount.
        /// </summary>
        public abstract DataSet ListProductDiscount(int ProductID);

        /// <summary>
        /// Add par ProductDiscount.
        /// </summary>
        public abstract int AddProductDiscount(int ProductID, int RoleID, string UserName, decimal DiscountPercent, decimal DiscountAmount, string DiscountName);

        /// <summary>
        /// Update par ProductDiscount.
        /// </summary>
        public abstract void UpdateProductDiscount(int DiscountID, int RoleID, string UserName, decimal DiscountPercent, decimal DiscountAmount, string DiscountName);

        /// <summary>
        /// Delete par ProductDiscount.
        /// </summary>
        public abstract void DeleteProductDiscount(int DiscountID);

        /// <summary>
        /// List par ListProductHideRoles.
        /// </summary>
        public abstract DataSet ListProductHideRoles(int productID);

        /// <summary>
        /// Delete par ProductHideRole.
        /// </summary>
        public abstract void DeleteProductHideRole(int productID);

        /// <summary>
        /// Add par ProductHideRole.
        /// </summary>
        public abstract void AddProductHideRole(int productID, int roleID);

        /// <summary>
        /// Get par Category.
        /// </summary>
        public abstract IDataReader GetCategory(int categoryID);

        /// <summary>
        /// List par getCategory.
        /// </summary>
        public abstract DataSet ListCategory(int tabModuleId, int portalId);


        /// <summary>
        /// List par getCategory.
        /// </summary>
        public abstract DataSet ListCategoryByPortal(int PortalId);

        /// <summary>
        /// List par getCategory.
        /// </summary>
        public abstract DataSet ListCatSubCat(int tabModuleId, int portalId);

        /// <summary>
        /// Add par getCategory.
        /// </summary>
        public abstract int AddCategory(RegCategoryInfo objCategory);

        /// <summary>
        /// Update par Category.
        /// </summary>
        public abstract void UpdateCategory(RegCategoryInfo objCategory);

        /// <summary>
        /// Delete par Category.
        /// </summary>
        public abstract void DeleteCategory(int categoryID);

        /// <summary>
        /// Get par EmailTemplate.
        /// </summary>
        public abstract IDataReader GetEmailTemplate(int templateID, int moduleId);

        /// <summary>
        /// Get par EmailTemplateByName.
        /// </summary>
        public abstract IDataReader GetEmailTemplateByName(string Name, int moduleId);

        /// <summary>
        /// List par EmailTemplate.
        /// </summary>
        public abstract IDataReader ListEmailTemplate();


        /// <summary>
        /// List par ListEmailTemplatesByModuleID.
        /// </summary>
        public abstract IDataReader ListEmailTemplatesByModuleID(int moduleId);


        /// <summary>
        /// Add par EmailTemplate.
        /// </summary>
        public abstract int AddEmailTemplate(int moduleID, string name, string subject, string template);

        /// <summary>
        /// Update par EmailTemplate.
        /// </summary>
        public abstract void UpdateEmailTemplate(int templateID, int moduleID, string name, string subject, string template);

        /// <summary>
        /// Delete par EmailTemplate.
        /// </summary>
        public abstract void DeleteEmailTemplate(int templateID);

        /// <summary>
        /// Get par PageTemplate.
        /// </summary>
        public abstract IDataReader GetPageTemplate(string name, int tabModuleID, int portalID);

        /// <summary>
        /// List par PageTemplatesByPortalID.
        /// </summary>
        public abstract IDataReader ListPageTemplatesByPortalID(int tabModuleID, int portalID);


        /// <summary>
        /// Add par PageTemplate.
        /// </summary>
        public abstract void AddPageTemplate(string name, int tabModuleID, int portalID);

        /// <summary>
        /// Update par PageTemplate.
        /// </summary>
        public abstract void UpdatePageTemplate(string name, int tabModuleID, int portalID);

        /// <summary>
        /// Delete par PageTemplate.
        /// </summary>
        public abstract void DeletePageTemplate(string name, int tabModuleID, int portalID);

        /// <summary>
        /// Get par Coupons.
        /// </summary>
        public abstract IDataReader GetCoupons(int couponID);

        /// <summary>
        /// Get par Coupons.
        /// </summary>
        public abstract IDataReader GetCoupons(string couponCode);

        /// <summary>
        /// Add par Coupons.
        /// </summary>
        public abstract int AddCoupons(string couponCode, string couponName, double couponAmount, string createdByUser, DateTime createdDate, double discountPercent, bool discountFirstPaymentOnly, DateTime validFrom, DateTime validTo, int maxUsage);

        /// <summary>
        /// Update par Coupons.
        /// </summary>
        public abstract void UpdateCoupons(int couponID, string couponCode, string couponName, double couponAmount, string createdByUser, DateTime createdDate, double discountPercent, bool discountFirstPaymentOnly, DateTime validFrom, DateTime validTo, int maxUsage);

        /// <summary>
        /// List par Coupons.
        /// </summary>
        public abstract DataSet ListCoupons();

        /// <summary>
        /// List par Coupons By Filter.
        /// </summary>
        public abstract IDataReader CouponsByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter);

        /// <summary>
        /// Delete par Coupons.
        /// </summary>
        public abstract void DeleteCoupons(int couponID);

        /// <summary>
        /// Get par GetCouponUsage.
        /// </summary>
        public abstract int GetCouponUsage(string couponCode, int portalID);

        /// <summary>
        /// List par New Member By Filter.
        /// </summary>
        public abstract DataSet ListNewMemberByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId);

        /// <summary>
        /// List par GetNewMemberCountByFilter.
        /// </summary>
        public abstract int GetNewMemberCountByFilter(string SearchText, int CustomerID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId);

        /// <summary>
        /// List par New Members.
        /// </summary>
        public abstract DataSet RegListNewMembers(int PortalId);

        /// <summary>
        /// Update par Approve Flag.
        /// </summary>
        public abstract void UpdateApproveFlag(int CustomerID, bool Approved);

        /// <summary>
        /// List par ListModerationInvoices .
        /// </summary>
        public abstract DataSet ListModerationInvoices(string moderateSproc, int PageNum, int PageSize, string SortField, string SortOrder, int CategoryId, int Approved, int PortalId, int TabModuleID);

        /// <summary>
        /// Add par UpdateModerationInvoice
        /// </summary>
        public abstract void UpdateModerationInvoice(string moderateSprocUpdate, int invoiceId, DateTime startDate);

        /// <summary>
        /// List par DailySalesReport.
        /// </summary>
        public abstract DataSet DailySalesReport(int PortalId, DateTime FromDate, DateTime ToDate);

        /// <summary>
        /// List par TotalSalesByProduct.
        /// </summary>
        public abstract DataSet TotalSalesByProduct(int PortalId, DateTime FromDate, DateTime ToDate);

        /// <summary>
        /// List par RegFileUpload.
        /// </summary>
        public abstract IDataReader ListRegFileUpload(int PayHistID);

        /// <summary>
        /// Add par RegFileUpload.
        /// </summary>
        public abstract int AddRegFileUpload(int payHistID, string fileName, string userName, DateTime createDate);

        //NEW MEMBER SERIAL NUMBERS
        /// <summary>
        /// List par New Member By Filter.
        /// </summary>
        public abstract DataSet ListNewMemberSNByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId);

        /// <summary>
        /// List par GetNewMemberSNCountByFilter.
        /// </summary>
        public abstract int GetNewMemberSNCountByFilter(string SearchText, int CustomerID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId);

        /// <summary>
        /// List serial numbers to reset.
        /// </summary>
        public abstract IDataReader ListSerialNumbersToReset(int PortalId);

        /// <summary>
        /// List serial numbers to reset.
        /// </summary>
        public abstract IDataReader ListSerialNumbersToResetAdmin(int SerialNumberID);

        /// <summary>
        /// List par New Members.
        /// </summary>
        public abstract DataSet ListNewMembersSN(int PortalId);

        /// <summary>
        /// List par ListCustomerSN.
        /// </summary>
        public abstract DataSet RegListCustomerSN(int CustomerID);

        /// <summary>
        /// Get par Customer SerialNumber.
        /// </summary>
        public abstract DataSet GetCustomerSerialNumber(string dnnLogin);

        /// <summary>
        /// Get par SerialNumber.
        /// </summary>
        public abstract IDataReader GetSerialNumber();

        /// <summary>
        /// Get par SerialNumber.
        /// </summary>
        public abstract IDataReader GetOpenSerialNumber();

        /// <summary>
        /// Add par SerialNumber.
        /// </summary>
        public abstract int AddSerialNumber(string serialNumber);

        /// <summary>
        /// Update par SerialNumber.
        /// </summary>
        public abstract void UpdateSerialNumber(int serialNumberID, string serialNumber, string status, int customerID, DateTime occurDate, bool newMember, int visits, DateTime expirationDate);

        /// <summary>
        /// Update par SerialNumber.
        /// </summary>
        public abstract void UpdateSerialNumberMonthEnd(int serialNumberID, DateTime occurDate, bool newMember);

        /// <summary>
        /// Delete par SerialNumber.
        /// </summary>
        public abstract void DeleteSerialNumber(int serialNumberID);

        /// <summary>
        /// Takes only the serial number ID. Unlike UpdateSerialNumber, it leaves the choice of
        /// which columns change to the concrete provider.
        /// </summary>
        public abstract void ApproveSerialNumber(int serialNumberID);
        //REPORTS
        /// <summary>
        /// List par Transactions.
        /// </summary>
        public abstract DataSet ListTransactions(int PortalId);

        /// <summary>
        /// List par Transactions.
        /// </summary>
        public abstract DataSet ListTransactionsByTHID(int TranHeaderID);

        /// <summary>
        /// List par Transactions.
        /// </summary>
        public abstract DataSet ListTransactionsByLogin(string dnnLogin);

        /// <summary>
        /// List par Transactions.
        /// </summary>
        public abstract DataSet PivotTransactionsByLogin(string dnnLogin);

        /// <summary>
        /// Get par TranDetail.
        /// </summary>
        public abstract IDataReader GetTranDetail(int TranDetailID);

        /// <summary>
        /// Add par TranDetail.
        /// </summary>
        public abstract int AddTranDetail(RegTranDetailInfo objTran);

        /// <summary>
        /// Update par TranDetail.
        /// </summary>
        public abstract void UpdateTranDetail(RegTranDetailInfo objTran);

        /// <summary>
        /// Delete par TranDetail.
        /// </summary>
        public abstract void DeleteTranDetail(int TranDetailID);

        /// <summary>
        /// Get par TranHeader.
        /// </summary>
        public abstract IDataReader GetTranHeader(int TranHeaderID);

        /// <summary>
        /// Add par TranHeader.
        /// </summary>
        public abstract int AddTranHeader(RegTranHeaderInfo objTran);

        /// <summary>
        /// Update par TranHeader.
        /// </summary>
        public abstract void UpdateTranHeader(RegTranHeaderInfo objTran);

        /// <summary>
        /// Delete par TranHeader.
        /// </summary>
        public abstract void DeleteTranHeader(int TranDetailID);

        /// <summary>
        /// List par Transactions.
        /// </summary>
        public abstract DataSet TranTotalAmountByCat(int PortalId);

        /// <summary>
        /// List par TransTypes.
        /// </summary>
        public abstract DataSet ListTranType(int PortalId);

        /// <summary>
        /// Get par TranTypeByName.
        /// </summary>
        public abstract IDataReader GetTranTypeByName(string TranType, int PortalID);

        /// <summary>
        /// Get par GetBillMgrCustomerByID.
        /// </summary>
        public abstract IDataReader GetBillMgrCustomerByID(int customerID, string IntegrationType);

        /// <summary>
        /// Get par GetClubByClubCode.
        /// </summary>
        public abstract IDataReader GetClubByClubCode(string ClubCode);

        /// <summary>
        /// TabModuleID Settings For Registration to get Base Settings.
        /// </summary>
        public abstract IDataReader GetRegSettings(int TabModuleID, int PortalID);

        /// <summary>
        /// List par GetRegSettingsScheduler.
        /// </summary>
        public abstract IDataReader GetRegSettingsScheduler(int PortalID);


        /// <summary>
        /// The new row is keyed by TabModuleID and PortalID. Those are the same keys GetRegSettings
        /// reads by.
        /// </summary>
        public abstract void AddRegSettings(bool enableGava, string gavaToken, bool testMode, string step1ListBox, string confListBox, string billingTerms, int TabModuleID, int PortalID);

        /// <summary>
        /// Unlike AddRegSettings, this takes no TabModuleID or PortalID. Which settings rows it
        /// changes is decided entirely by the concrete provider.
        /// </summary>
        public abstract void UpdateRegSettings(bool enableGava, string gavaToken, bool testMode, string step1ListBox, string confListBox, string billingTerms);

        /// <summary>
        /// Changes only the token. The other settings are left to UpdateRegSettings.
        /// </summary>
        public abstract void UpdateRegSettingsGavaToken(string gavaToken);

        /// <summary>
        /// Get ListRegTheme.
        /// </summary>
        public abstract IDataReader ListRegTheme();

        /// <summary>
        /// Get Country.
        /// </summary>
        public abstract DataSet GetCountry();

        /// <summary>
        /// Get States.
        /// </summary>
        public abstract DataSet GetStates(string countryCode);

        /// <summary>
        /// Add ClientActivityLog.
        /// </summary>
        public abstract int AddClientActivityLog(BillingMgr.ActivityLogInfo activityLog);

        /// <summary>
        /// List par Credit Categories.
        /// </summary>
        public abstract DataSet RegListCreditCategories(int PortalID);

        /// <summary>
        /// RegGetCustomerCreditMemo
        /// </summary>
        public abstract decimal RegGetCustomerCreditMemo(string DNNLogin);

        /// <summary>
        /// Get par MyTabModuleSetting.
        /// </summary>
        public abstract DataSet GetMyTabModuleSetting(int TabModuleId, string SettingName);

        /// <summary>
        /// Like every IDataReader returned by this contract, the caller must close or dispose the
        /// reader. Otherwise the open reader and its connection stay held until it is.
        /// </summary>
        public abstract IDataReader GetProductName(string dnnlogin);

        /// <summary>
        /// Maps a customer ID to the portal login name that the login-keyed methods here expect,
        /// such as ListWallet and ListShipTo.
        /// </summary>
        public abstract string GetDNNLogin(int CustomerID);

        /// <summary>
        /// Get par GetSettings.
        /// </summary>
        public abstract string GetSettings(int TabModuleId, string SettingName);
        /// <summary>
        /// Update par UserRole.
        /// </summary>

        public abstract void UpdateUserRole(int UserRoleID, DateTime EffectiveDate, DateTime ExpiryDate);

        /// <summary>
        /// List par DNN Profile Fields.
        /// </summary>
        public abstract DataSet ListDNNProfileFields(int PortalId);

        /// <summary>
        /// Get Installation Date.
        /// </summary>
        public abstract DateTime GetInstallDate();

        /// <summary>
        /// Get par RegLicenseKey.
        /// </summary>
        public abstract IDataReader GetLicense(int LicenseKeyID);

        /// <summary>
        /// List par RegLicenseKey.
        /// </summary>
        public abstract IDataReader ListLicense(int PortalID);

        /// <summary>
        /// Add par RegLicenseKey.
        /// </summary>
        public abstract int AddLicense(string HostName, string LicenseKey, DateTime CreateDate, int CreatedByUser, int PortalID);

        /// <summary>
        /// Update par RegLicenseKey.
        /// </summary>
        public abstract void UpdateLicense(int LicenseKeyID, string HostName, string LicenseKey, DateTime CreateDate, int CreatedByUser);

        /// <summary>
        /// Delete par RegLicenseKey.
        /// </summary>
        public abstract void DeleteLicense(int LicenseKeyID);

        /// <summary>
        /// Runs the given command text as is and returns the results as a DataSet. Nothing in this
        /// contract inspects or parameterizes the text.
        /// </summary>
        public abstract DataSet Execute(string sql);

        #endregion

        #region Private Methods
        /// <summary>
        /// Called only from the static constructor, so it runs once per application domain.
        /// </summary>
        private static void CreateProvider()
        {
            // DotNetNuke resolves the concrete class from the configured "data" provider within
            // this namespace; the empty assembly name leaves the lookup to DotNetNuke. If the
            // created object does not derive from DataProvider, the cast throws
            // InvalidCastException inside the type initializer. A null result passes the cast
            // unchanged.
            objProvider = (DataProvider)Reflection.CreateObject("data", "Valvilio.DNN.Modules.Registration", "");
        }

        /// <summary>
        /// Provider Instance.
        /// </summary>
        public static DataProvider Instance()
        {
            // Returns the same object on every call, and that object is never re-created. If
            // creation produced null, every call returns null.
            return objProvider;
        }
        #endregion
    }

}
