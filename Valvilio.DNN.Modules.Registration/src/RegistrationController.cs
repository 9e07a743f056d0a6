/*
 * Exposes the module's data operations as one-line calls into DataProvider.Instance(). These cover
 * licences, customers and their attributes, ship-to addresses, wallets, payment history,
 * subscriptions, transactions, reports, serial numbers, settings and lookups. Read methods either
 * return the provider's DataSet unchanged or turn the returned reader into typed objects through
 * DNN's CBO helpers. Write methods either pass an info object whole or unpack it into the
 * provider's positional parameters, so argument order has to match each provider signature. Apart
 * from the host filter on licences, the only logic is in the payment history writers: they build a
 * key from an optional configuration prefix plus a base string and encrypt the account number
 * before it reaches the provider. The class keeps no fields, and every method fetches the provider
 * again on each call.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Portals;
using System.Web;
using DotNetNuke.Services.Mail;
using System.Net;
using Newtonsoft.Json;

namespace Valvilio.DNN.Modules.Registration
{
	/// <summary>
	/// Thin static and instance wrappers over DataProvider.Instance(). Each call fetches the shared
	/// provider and either returns its raw DataSet or maps the reader to info objects with CBO.
	/// </summary>
	public class RegistrationController
    {
        #region Public Methods
        /// <summary>
        /// Returns whatever date the provider reports. No conversion, time zone adjustment or
        /// caching is done here, so each call queries again.
        /// </summary>
        public static DateTime GetInstallDate()
        {
            return DataProvider.Instance().GetInstallDate();
        }
        #endregion

        #region License Methods
        /// <summary>
        /// FillCollection reads every licence for the portal straight away. The Where/Select
        /// filtering stays deferred until the caller enumerates the result.
        /// </summary>
        public static IEnumerable<string> ListLicense(string Hostname, int PortalId)
        {
            // The test is whether the caller's Hostname ends with the stored Hostname. A stored
            // host therefore matches itself and any longer host that has it as a trailing part,
            // such as a subdomain. EndsWith without a StringComparison compares using the current
            // culture and is case-sensitive, so hosts that differ only in letter case do not
            // match. A null Hostname argument throws only when the result is enumerated, not when
            // this method is called.
            return CBO.FillCollection<LicenseInfo>(DataProvider.Instance().ListLicense(PortalId)).Where(license => Hostname.EndsWith(license.Hostname)).Select(license => license.LicenseKey);
        }

        /// <summary>
        /// Looks up a single licence by its key id. Unlike ListLicense, no host or portal filter is
        /// applied.
        /// </summary>
        public static LicenseInfo GetLicense(int LicenseId)
        {
            // CBO.FillObject gives null when the reader has no row, so callers must handle a
            // missing licence.
            return CBO.FillObject<LicenseInfo>(DataProvider.Instance().GetLicense(LicenseId));
        }

        /// <summary>
        /// This overload returns every licence of the portal unfiltered, as a fully read
        /// collection. The string overload narrows the same list by host and projects it to keys.
        /// </summary>
        public static ICollection<LicenseInfo> ListLicense(int PortalID)
        {
            return CBO.FillCollection<LicenseInfo>(DataProvider.Instance().ListLicense(PortalID));
        }

        /// <summary>
        /// The five values are sent in the provider's AddLicense order, and the provider's int
        /// result is returned unchanged to the caller.
        /// </summary>
        public static int AddLicense(LicenseInfo objLicense)
        {
            // PortalID is set only when the licence is created. UpdateLicense does not pass it, so
            // a licence's portal never changes through this class.
            return DataProvider.Instance().AddLicense(objLicense.Hostname,
                                                        objLicense.LicenseKey,
                                                        objLicense.CreateDate,
                                                        objLicense.CreatedByUser,
                                                        objLicense.PortalID);
        }

        /// <summary>
        /// LicenseKeyID selects the row to change. The object must therefore carry a real id, for
        /// example one loaded through GetLicense or ListLicense, or no intended row is addressed.
        /// </summary>
        public static void UpdateLicense(LicenseInfo objLicense)
        {
            // The arguments are positional. Their order must match the provider's UpdateLicense
            // signature, not the property order of LicenseInfo.
            DataProvider.Instance().UpdateLicense(objLicense.LicenseKeyID,
                                                    objLicense.Hostname,
                                                    objLicense.LicenseKey,
                                                    objLicense.CreateDate,
                                                    objLicense.CreatedByUser);
        }

        /// <summary>
        /// Deletes by id alone. Nothing here checks that the licence belongs to the current portal.
        /// </summary>
        public static void DeleteLicense(int LicenseID)
        {
            DataProvider.Instance().DeleteLicense(LicenseID);
        }
        #endregion

        #region Registration Methods

        /// <summary>
        /// Paging, sort field and order, filter text and the date range all go to the provider
        /// unchecked. Page bounds, valid sort column names and the tables in the returned DataSet
        /// are all decided there.
        /// </summary>
        public DataSet ListCustomerByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, DateTime fromDate, DateTime toDate, int TabModuleId, int PortalId)
        {
            return DataProvider.Instance().ListCustomerByFilter(PageNum, PageSize, SortField, SortOrder, Filter, SearchText, fromDate, toDate, TabModuleId, PortalId);
        }

        /// <summary>
        /// This is the count companion to ListCustomerByFilter. It takes the same Filter,
        /// SearchText, TabModuleId and PortalId but no dates, so the count it returns does not
        /// depend on fromDate or toDate.
        /// </summary>
        public int GetCustomerCountByFilter(string Filter, string SearchText, int TabModuleId, int PortalId)
        {
            return DataProvider.Instance().GetCustomerCountByFilter(Filter, SearchText, TabModuleId, PortalId);
        }

        /// <summary>
        /// Returns the provider's customer DataSet for the portal as is. ListCustomerDD calls a
        /// separate provider query for the same portal.
        /// </summary>
        public DataSet ListCustomers(int PortalId)
        {
            return DataProvider.Instance().ListCustomer(PortalId);
        }

        /// <summary>
        /// A separate provider query from ListCustomers. The returned DataSet is handed over
        /// without reshaping.
        /// </summary>
        public DataSet ListCustomerDD(int PortalId)
        {
            return DataProvider.Instance().ListCustomerDD(PortalId);
        }

        /// <summary>
        /// Looks the customer up by login string. When the reader has no row, the cast of the null
        /// result yields null rather than throwing.
        /// </summary>
        public RegCustomerInfo GetCustomer(string login)
        {
            // This reads the same customer query as GetCustomer1 but maps it onto RegCustomerInfo.
            // Columns with no matching property are ignored by the mapping.
            return (RegCustomerInfo)CBO.FillObject(DataProvider.Instance().GetCustomer(login), typeof(RegCustomerInfo));
        }

        /// <summary>
        /// A caller that needs both the RegCustomerInfo and RegCustomer shapes runs the provider
        /// query twice, once through each method.
        /// </summary>
        public RegCustomer GetCustomer1(string login)
        {
            // This is the same reader as GetCustomer, mapped onto RegCustomer instead. Changing
            // the query's columns affects both types.
            return (RegCustomer)CBO.FillObject(DataProvider.Instance().GetCustomer(login), typeof(RegCustomer));
        }

        /// <summary>
        /// Maps onto the same type as GetCustomer, but the lookup is keyed by the numeric
        /// CustomerID. An unknown id gives null.
        /// </summary>
        public RegCustomerInfo GetCustomerByID(int customerID)
        {
            return (RegCustomerInfo)CBO.FillObject(DataProvider.Instance().GetCustomerByID(customerID), typeof(RegCustomerInfo));
        }

        /// <summary>
        /// Keyed by email address. FillObject maps a single object, so if the query returns several
        /// rows, only the first one becomes the result.
        /// </summary>
        public RegCustomerInfo GetCustomerByEmail(string email)
        {
            return (RegCustomerInfo)CBO.FillObject(DataProvider.Instance().GetCustomerByEmail(email), typeof(RegCustomerInfo));
        }

        /// <summary>
        /// The whole RegCustomerInfo goes to the provider, which decides which properties are
        /// stored. The int result is passed back as is.
        /// </summary>
        public int AddCustomer1(RegCustomerInfo info)
        {
            return DataProvider.Instance().AddCustomer1(info);
        }

        /// <summary>
        /// Takes the same info type as AddCustomer1 but calls a different provider insert. Choosing
        /// between the two methods chooses which provider routine writes the row.
        /// </summary>
        public int AddSelsaVanCustomer(RegCustomerInfo info)
        {
            return DataProvider.Instance().AddSelsaVanCustomer(info);
        }

        /// <summary>
        /// Every field arrives as a separate argument in a fixed order: state comes before country,
        /// and password, login and the three udtb values are included. All values are forwarded as
        /// given.
        /// </summary>
        public int AddCustomerImport(string firstName, string lastName, string address1, string address2, string city, string state, string country, string zip,
            string homePhone, string cellPhone, string workPhone, string email, string password, bool contact, string login,
            bool subscriptionCancelled, int tabModuleId, string comments, string udf, string udtb, string udtb2, string udtb3, string fileUpload, string companyName, int PortalId)
        {
            return DataProvider.Instance().AddCustomerImport(firstName, lastName, address1, address2, city, state, country, zip, homePhone, cellPhone, workPhone, email, password, contact, login,
                subscriptionCancelled, tabModuleId, comments, udf, udtb, udtb2, udtb3, fileUpload, companyName, PortalId);
        }

        /// <summary>
        /// Passes the object whole, so the provider reads whichever properties it needs, including
        /// the id that selects the row.
        /// </summary>
        public void UpdateCustomer1(RegCustomerInfo info)
        {
            DataProvider.Instance().UpdateCustomer1(info);
        }

        /// <summary>
        /// The update counterpart of AddSelsaVanCustomer. It uses a different provider routine from
        /// UpdateCustomer1 for the same info type.
        /// </summary>
        public void UpdateSelsaVanCustomer(RegCustomerInfo info)
        {
            DataProvider.Instance().UpdateSelsaVanCustomer(info);
        }

        /// <summary>
        /// CustomerID selects the row. The object's name, address, phones, email, password, login,
        /// contact and cancellation flags, comments, custom fields, upload name and company are all
        /// sent. Any property left at its default is written as that default.
        /// </summary>
        public void UpdateCustomerImport(RegCustomerInfo objCustomer)
        {
            // State is passed before Country here, but UpdateCustomerAdmin passes Country before
            // State. Each call must keep the order of its own provider method, or the two values
            // land in the wrong columns.
            DataProvider.Instance().UpdateCustomerImport(objCustomer.CustomerID, objCustomer.FirstName, objCustomer.LastName, objCustomer.Address1,
                                                            objCustomer.Address2, objCustomer.City, objCustomer.State, objCustomer.Country,
                                                            objCustomer.Zip, objCustomer.HomePhone, objCustomer.CellPhone, objCustomer.WorkPhone, objCustomer.Email,
                                                            objCustomer.Password, objCustomer.Contact, objCustomer.DNNLogin, objCustomer.SubscriptionCancelled,
                                                            objCustomer.Comments, objCustomer.UDF, objCustomer.UDTB, objCustomer.UDTB2, objCustomer.UDTB3, objCustomer.FileUpload, objCustomer.CompanyName);
        }

        /// <summary>
        /// Unlike AddCustomerImport, this takes an IP address and two dates (udDate and
        /// anniversaryDate). It has no password, cell phone, udtb3 or file upload argument, and it
        /// lists workPhone before homePhone.
        /// </summary>
        public int AddCustomerAdmin(string firstName, string lastName, string address1, string address2, string city, string country, string state, string zip, 
            string workPhone, string homePhone, string email, string login, bool contact, string ipAddress, string udf, string udtb1, string udtb2, string companyname, int portalId, DateTime udDate, DateTime anniversaryDate)
        {
            // Country precedes State in this signature, which differs from AddCustomerImport.
            // Callers passing positional arguments must follow each method's own order.
            return DataProvider.Instance().AddCustomerAdmin(firstName, lastName, address1, address2, city, country, state, zip, workPhone, homePhone, email, login, contact, ipAddress, udf, udtb1, udtb2, companyname, portalId, udDate, anniversaryDate);
        }

        /// <summary>
        /// This path sends no Password, UDTB3, FileUpload, Comments or SubscriptionCancelled
        /// values. It does send account, billing, DateCreated, IP and AnniversaryDate fields that
        /// the import update does not.
        /// </summary>
        public void UpdateCustomerAdmin(RegCustomerInfo objCustomer)
        {
            // This passes both AccountNo and MaskAccountNo exactly as they are on the object. No
            // masking or encryption happens on this path, so the object should already carry the
            // stored form of both.
            DataProvider.Instance().UpdateCustomerAdmin(objCustomer.CustomerID, objCustomer.FirstName, objCustomer.LastName, objCustomer.Address1,
                                                            objCustomer.Address2, objCustomer.City, objCustomer.Country, objCustomer.State,
                                                            objCustomer.Zip, objCustomer.HomePhone, objCustomer.CellPhone, objCustomer.WorkPhone, objCustomer.Email,
                                                            objCustomer.AccountNo, objCustomer.MaskAccountNo, objCustomer.ABAExpire, objCustomer.BillingAdress, objCustomer.BillingZip, objCustomer.DNNLogin, 
                                                            objCustomer.DateCreated, objCustomer.Contact, objCustomer.IPAddress, objCustomer.UDF, objCustomer.UDTB, objCustomer.UDTB2, objCustomer.CompanyName, objCustomer.AnniversaryDate);
        }

        /// <summary>
        /// Deletes by id alone. Whether rows in other tables that refer to the customer are removed
        /// too is left to the provider.
        /// </summary>
        public void DeleteCustomer(int customerID)
        {
            DataProvider.Instance().DeleteCustomer(customerID);
        }

        /// <summary>
        /// This method is static, unlike its neighbouring attribute methods, so it can be called
        /// without a controller instance. The paging, sort and filter arguments go straight to the
        /// provider, and the resulting rows become RegCustomerAttributeInfo objects.
        /// </summary>
        public static ICollection<RegCustomerAttributeInfo> CustomerAttributesByFilter(int customerID, int payHistID, int PageNum, int PageSize, string SortField, string SortOrder, string Filter)
        {
            return CBO.FillCollection<RegCustomerAttributeInfo>(DataProvider.Instance().CustomerAttributesByFilter(customerID, payHistID, PageNum, PageSize, SortField, SortOrder, Filter));
        }

        /// <summary>
        /// The attribute object is passed whole, and the provider's int result is returned
        /// unchanged.
        /// </summary>
        public int AddCustomerAttribute(RegCustomerAttributeInfo info)
        {
            return DataProvider.Instance().AddCustomerAttribute(info);
        }

        /// <summary>
        /// Removes every attribute belonging to the customer in one call. DeleteCustomerAttribute
        /// below removes a single attribute by its AttributeID.
        /// </summary>
        public void DeleteCustomerAttributesByCustID(int customerID)
        {
            DataProvider.Instance().DeleteCustomerAttributesByCustID(customerID);
        }

        public void DeleteCustomerAttribute(int AttributeID)
        {
            DataProvider.Instance().DeleteCustomerAttribute(AttributeID);
        }

        /// <summary>
        /// Static. Only the attribute id, the new value and the modifier are sent, so the
        /// attribute's other stored fields are not passed.
        /// </summary>
        public static void UpdateCustomerAttribute(int AttributeID, string Value, string ModifiedBy)
        {
            DataProvider.Instance().UpdateCustomerAttribute(AttributeID, Value, ModifiedBy);
        }

        // ___________ SHIP TO ____________
        public DataSet ListShipTo(string DNNLogin, int PortalId)
        {
            // Ship-to addresses are listed here by DNN login within a portal. ListShipToByRole
            // lists them by role name instead.
            return DataProvider.Instance().ListShipTo(DNNLogin, PortalId);
        }

        public DataSet ListShipToByRole(string DNNRole, int PortalId)
        {
            // The role is matched by its name string, not by a role id.
            return DataProvider.Instance().ListShipToByRole(DNNRole, PortalId);
        }

        public RegShipToInfo GetShipTo(int ShipToID)
        {
            // Maps one row onto RegShipToInfo. An unknown ShipToID gives null.
            return (RegShipToInfo)CBO.FillObject(DataProvider.Instance().GetShipTo(ShipToID), typeof(RegShipToInfo));
        }

        public int AddShipTo(RegShipToInfo objShipTo)
        {
            // PortalID is supplied only on insert. UpdateShipTo does not pass it, so an address
            // keeps the portal it was created under.
            return DataProvider.Instance().AddShipTo(objShipTo.CustomerID,
                                                        objShipTo.FirstName,
                                                        objShipTo.LastName,
                                                        objShipTo.Address1,
                                                        objShipTo.Address2,
                                                        objShipTo.City,
                                                        objShipTo.Country,
                                                        objShipTo.State,
                                                        objShipTo.Zip,
                                                        objShipTo.PrimaryPhone,
                                                        objShipTo.SecondaryPhone,
                                                        objShipTo.Email,
                                                        objShipTo.DNNLogin,
                                                        objShipTo.DNNRole,
                                                        objShipTo.ShipMethod,
                                                        objShipTo.PortalID);
        }

        public void UpdateShipTo(RegShipToInfo objShipTo)
        {
            // ShipToID selects the row. CustomerID, DNNLogin and DNNRole are sent along with the
            // address fields, so whatever values the object carries for them are written.
            DataProvider.Instance().UpdateShipTo(objShipTo.ShipToID,
                                                    objShipTo.CustomerID,
                                                    objShipTo.FirstName,
                                                    objShipTo.LastName,
                                                    objShipTo.Address1,
                                                    objShipTo.Address2,
                                                    objShipTo.City,
                                                    objShipTo.Country,
                                                    objShipTo.State,
                                                    objShipTo.Zip,
                                                    objShipTo.PrimaryPhone,
                                                    objShipTo.SecondaryPhone,
                                                    objShipTo.Email,
                                                    objShipTo.DNNLogin,
                                                    objShipTo.DNNRole,
                                                    objShipTo.ShipMethod);
        }

        public void DeleteShipTo(int customerID)
        {
            // The argument is named customerID but is passed as DeleteShipTo's only id. Which
            // column it is matched against is decided by the provider.
            DataProvider.Instance().DeleteShipTo(customerID);
        }

        // ___________ WALLET ____________
        public DataSet ListWallet(string DNNLogin, int PortalId)
        {
            // Wallets, like ship-to addresses, are listed either by login within a portal or,
            // through ListWalletByRole, by role name.
            return DataProvider.Instance().ListWallet(DNNLogin, PortalId);
        }

        public DataSet ListWalletByRole(string DNNRole, int PortalId)
        {
            return DataProvider.Instance().ListWalletByRole(DNNRole, PortalId);
        }

        public RegWalletInfo GetWallet(int ID)
        {
            // Maps one row onto RegWalletInfo. An unknown ID gives null.
            return (RegWalletInfo)CBO.FillObject(DataProvider.Instance().GetWallet(ID), typeof(RegWalletInfo));
        }

        public int AddWallet(RegWalletInfo objWallet)
        {
            // AcctNo and ExpRoute are forwarded unchanged. Whatever form the caller puts in
            // RegWalletInfo is the form that gets stored.
            return DataProvider.Instance().AddWallet(objWallet.CustomerID,
                                                        objWallet.BillingName,
                                                        objWallet.Address1,
                                                        objWallet.City,
                                                        objWallet.Country,
                                                        objWallet.State,
                                                        objWallet.Zip,
                                                        objWallet.WalletName,
                                                        objWallet.PayType,
                                                        objWallet.AcctNo,
                                                        objWallet.ExpRoute,
                                                        objWallet.DNNLogin,
                                                        objWallet.DNNRole,
                                                        objWallet.PortalID);
        }

        public void UpdateWallet(RegWalletInfo objWallet)
        {
            // ID selects the row. AcctNo and ExpRoute are forwarded as they are on the object, the
            // same way AddWallet forwards them, and PortalID is not sent.
            DataProvider.Instance().UpdateWallet(objWallet.ID,
                                                    objWallet.CustomerID,
                                                    objWallet.BillingName,
                                                    objWallet.Address1,
                                                    objWallet.City,
                                                    objWallet.Country,
                                                    objWallet.State,
                                                    objWallet.Zip,
                                                    objWallet.WalletName,
                                                    objWallet.PayType,
                                                    objWallet.AcctNo,
                                                    objWallet.ExpRoute,
                                                    objWallet.DNNLogin,
                                                    objWallet.DNNRole);
        }

        public void DeleteWallet(int ID)
        {
            // Deletes one wallet by its own ID, not by customer.
            DataProvider.Instance().DeleteWallet(ID);
        }
                  
        public DataSet PivotCustomFields(int PortalId)
        {
            // Returns the provider's DataSet for the portal unchanged. Any pivoting of the custom
            // fields happens in the provider.
            return DataProvider.Instance().PivotCustomFields(PortalId);
        }

        public DataSet ListPayHistByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, int PayStatus, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            // PayStatus is an int here but a string in GetPayHistCountByFilter. A pager that pairs
            // the two must pass the same status in both forms. The count method also takes no
            // paging or sort arguments.
            return DataProvider.Instance().ListPayHistByFilter(PageNum, PageSize, SortField, SortOrder, SearchText, CustomerID, PayStatus, FromDate, ToDate, TabModuleId, PortalId);
        }

        public int GetPayHistCountByFilter(string SearchText, int CustomerID, string PayStatus, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            // The count companion to ListPayHistByFilter. Its date range and ids match the
            // listing's.
            return DataProvider.Instance().GetPayHistCountByFilter(SearchText, CustomerID, PayStatus, FromDate, ToDate, TabModuleId, PortalId);
        }

        public DataSet ListPayHistByTransID(string TransID)
        {
            // Looks rows up by the gateway transaction id string.
            return DataProvider.Instance().ListPayHistByTransID(TransID);
        }

        public DataSet ListPayHistByInvoiceNo(string InvoiceNo, string DNNLogin)
        {
            // The invoice number is matched together with the login, so the same invoice number
            // under another login is not returned.
            return DataProvider.Instance().ListPayHistByInvoiceNo(InvoiceNo, DNNLogin);            
        }

        public PaymentHistoryInfo GetPaymentHistory(int payHistID)
        {
            // Maps one row onto PaymentHistoryInfo. AcctNo comes back in its stored form, which is
            // the form UpdatePaymentHistory expects when encryptAccNo is false.
            return (PaymentHistoryInfo)CBO.FillObject(DataProvider.Instance().GetPaymentHistory(payHistID), typeof(PaymentHistoryInfo));
        }

        public static PaymentHistoryInfo GetFirstPayHistByInvoiceID(int InvoiceID)
        {
            // Static. FillObject maps one row, so whichever row the provider returns first for the
            // invoice becomes the result.
            return (PaymentHistoryInfo)CBO.FillObject(DataProvider.Instance().GetFirstPayHistByInvoiceID(InvoiceID), typeof(PaymentHistoryInfo));
        }

        public static SubscriptionInfo GetSubscriptionByInvoiceID(int InvoiceID)
        {
            // Static. Gives the subscription tied to an invoice, or null when there is none.
            return (SubscriptionInfo)CBO.FillObject(DataProvider.Instance().GetSubscriptionByInvoiceID(InvoiceID), typeof(SubscriptionInfo));
        }

        public static ICollection<ScheduledPayment> ListTodayScheduledPayments()
        {
            // Static and takes no arguments. Which payments count as today's is decided by the
            // provider's own date logic, not by a DateTime value passed from here.
            return CBO.FillCollection<ScheduledPayment>(DataProvider.Instance().ListTodayScheduledPayments());
        }


        public DataSet ListCustPaymentsByLogin(string dnnLogin)
        {
            // Returns the provider's DataSet of payments for a login without mapping it.
            return DataProvider.Instance().ListCustPaymentsByLogin(dnnLogin);
        }

        /// <summary>
        /// Adds a payment history row from a plain account number. The number goes through a
        /// null-to-empty step, masking and key building, so only ciphertext reaches the provider.
        /// An empty number is still passed through EncryptData.
        /// </summary>
        public int AddPaymentHistory(int customerID, string productName, string payType, decimal amount, int quantity,
                                        string accountNumber, string expRoute, string transID, string billingAddress,
                                        string billingZip, string notes, string status, string authCode, string invoiceNo, 
                                        string coupon)
        {
            string maskAccountNo = string.Empty;
            // A null account number becomes empty so the length test and the encryption call below
            // always receive a string.
            if (accountNumber == null) 
            { 
                accountNumber = ""; 
            }
            if (accountNumber != null && accountNumber.Length > 4)
            {
                // The mask keeps the first character and the last four digits. For example,
                // "4111222233334444" becomes "4****4444". Numbers of four characters or fewer
                // leave the mask empty.
                maskAccountNo = accountNumber.Substring(0, 1) + "****" + accountNumber.Substring(accountNumber.Length - 4, 4);
            }
            // Encrypt the account number.
            Encryption objEncrypt = new Encryption();
            // This base string is the starting point for the key in every encrypting method of
            // this class. The optional prefix below is added in front of it.
            string key = "ENCRYPTION_KEY_PLACEHOLDER";
            // When the EncryptionKeyPrefix setting is present, it is prepended to the base key.
            // Otherwise the base key is used alone. Anything that decrypts these values must build
            // the key the same way, and changing the setting changes the key for every later
            // write.
            if (ConfigurationManager.AppSettings["EncryptionKeyPrefix"] != null)
            {
                key = ConfigurationManager.AppSettings["EncryptionKeyPrefix"] + key;
            }
            // From this point accountNumber holds ciphertext. Only the encrypted value goes to the
            // provider.
            accountNumber = objEncrypt.EncryptData(key, accountNumber);
            // By here accountNumber is ciphertext. expRoute, transID, billing values, status, auth
            // code, invoice number and coupon are forwarded as given.
            return DataProvider.Instance().AddPaymentHistory(customerID, productName, payType, amount, quantity,
                                                                accountNumber, expRoute, transID, billingAddress,
                                                                billingZip, notes, status, authCode, invoiceNo, coupon);
        }

        /// <summary>
        /// The import variant of AddPaymentHistory. It also takes billing name, city, state,
        /// country and a productID, and encrypts the account number the same way.
        /// </summary>
        public int AddPaymentHistoryImport(int customerID, string productName, string payType, decimal amount, int quantity,
                                        string accountNumber, string expRoute, string transID, string billingName, string billingAddress,
                                        string billingCity, string billingState, string billingCountry, string billingZip,
                                        string notes, string status, string authCode, string invoiceNo, string coupon, int productID)
        {
            string maskAccountNo = string.Empty;
            // A null account number becomes empty for the same reason as in AddPaymentHistory, so
            // the length test and EncryptData always get a string.
            if (accountNumber == null)
            {
                accountNumber = "";
            }
            // ">= 5" is the same condition as "> 4" in AddPaymentHistory, so both methods mask the
            // same lengths.
            if (accountNumber != null && accountNumber.Length >= 5)
            {
                // Example: "6011000990139424" becomes "6****9424".
                maskAccountNo = accountNumber.Substring(0, 1) + "****" + accountNumber.Substring(accountNumber.Length - 4, 4);
            }
            // Encrypt the account number.
            Encryption objEncrypt = new Encryption();
            // The key is built exactly as in AddPaymentHistory, so rows written by either method
            // use the same key.
            string key = "ENCRYPTION_KEY_PLACEHOLDER";
            // Reads the EncryptionKeyPrefix setting the same way as the other two writers. A
            // missing setting leaves the base key alone.
            if (ConfigurationManager.AppSettings["EncryptionKeyPrefix"] != null)
            {
                key = ConfigurationManager.AppSettings["EncryptionKeyPrefix"] + key;
            }
            // As in AddPaymentHistory, an empty account number is encrypted as well.
            accountNumber = objEncrypt.EncryptData(key, accountNumber);
            // The provider's import insert takes billingState before billingCountry and productID
            // last, so the arguments must stay in this order.
            return DataProvider.Instance().AddPaymentHistoryImport(customerID, productName, payType, amount, quantity,
                                                                accountNumber, expRoute, transID, billingName, billingAddress,
                                                                billingCity, billingState, billingCountry, billingZip,
                                                                notes, status, authCode, invoiceNo, coupon, productID);
        }

        /// <summary>
        /// Writes an existing payment history row back, keyed by PayHistID. When encryptAccNo is
        /// true, AcctNo is masked and encrypted first.
        /// </summary>
        public void UpdatePaymentHistory(PaymentHistoryInfo payhist, bool encryptAccNo)
        {
            // When encryptAccNo is false, AcctNo and MaskAcctNo are written unchanged, so they
            // should already be in stored form, for example as loaded by GetPaymentHistory.
            // Passing true on a value that is already encrypted would encrypt it a second time.
            if (encryptAccNo)
            {
                // The mask is taken from the plain number before AcctNo is replaced with
                // ciphertext on the next lines. Reversing the order would mask the ciphertext.
                payhist.MaskAcctNo = payhist.AcctNo.MaskAccountNumber();
                // Encrypt the account number.
                Encryption objEncrypt = new Encryption();
                // The key is built from the same base string and prefix rule as the add methods,
                // so a row updated here uses the same key as one added there.
                string key = "ENCRYPTION_KEY_PLACEHOLDER";
                if (ConfigurationManager.AppSettings["EncryptionKeyPrefix"] != null)
                {
                    key = ConfigurationManager.AppSettings["EncryptionKeyPrefix"] + key;
                }
                // This mutates the caller's PaymentHistoryInfo. After the call, payhist.AcctNo
                // holds the encrypted value, not the number the caller set.
                payhist.AcctNo = objEncrypt.EncryptData(key, payhist.AcctNo);
            }

            // The arguments are positional and must follow the provider's UpdatePaymentHistory
            // order. BillingCountry comes before BillingState here.
            DataProvider.Instance().UpdatePaymentHistory(payhist.PayHistID, 
                                                            payhist.CustomerID, 
                                                            payhist.ProductID,
                                                            payhist.ProductName,
                                                            payhist.PayType,
                                                            payhist.Amount,
                                                            payhist.Quantity,
                                                            payhist.AcctNo,
                                                            payhist.ExpRoute,
                                                            payhist.TransID,
                                                            payhist.Success,
                                                            payhist.BillingAddress,
                                                            payhist.BillingZip,
                                                            payhist.BillingName,
                                                            payhist.BillingCity,
                                                            payhist.BillingCountry,
                                                            payhist.BillingState,
                                                            payhist.Notes,
                                                            payhist.Status,
                                                            payhist.AuthCode,
                                                            payhist.InvoiceNo, 
                                                            payhist.Coupon,
                                                            payhist.MaskAcctNo); 
        }

        /// <summary>
        /// Returns the provider's int result unchanged.
        /// </summary>
        public int AddPayHistAdmin(PaymentHistoryInfo objPayHist)
        {
            // The whole object is handed to the provider as is. No masking or encryption is
            // applied on this path.
            return DataProvider.Instance().AddPayHistAdmin(objPayHist);
        }

        public void DeletePayHist(int payHistID)
        {
            // Deletes a single payment history row by its id.
            DataProvider.Instance().DeletePayHist(payHistID);
        }

        public void DeletePayHistByInvoiceNo(string invoiceNo)
        {
            // This removes every payment history row with that invoice number, not just one.
            DataProvider.Instance().DeletePayHistByInvoiceNo(invoiceNo);
        }

        public string GetCustomerSubscriptionID(string dnnlogin)
        {
            // Returns the subscription id for a login as a string, while the other subscription
            // lookups here take an int id.
            return DataProvider.Instance().GetCustomerSubscriptionID(dnnlogin);
        }

        public SubscriptionInfo GetSubscription(int subscriptionID)
        {
            // Maps one subscription row by its id. An unknown id gives null.
            return (SubscriptionInfo)CBO.FillObject(DataProvider.Instance().GetSubscription(subscriptionID), typeof(SubscriptionInfo));
        }

        /// <summary>
        /// Gives the subscription linked to a payment history row as a SubscriptionInfo.
        /// </summary>
        public SubscriptionInfo GetSubscriptionByPayHistID(int payHistID)
        {
            return (SubscriptionInfo)CBO.FillObject(DataProvider.Instance().GetSubscriptionByPayHistID(payHistID), typeof(SubscriptionInfo));
        }

        public DataSet GetSubsciptionByPHID(int payHistID)
        {
            // Uses the same payment history key as GetSubscriptionByPayHistID but returns the raw
            // DataSet instead of a mapped object.
            return DataProvider.Instance().GetSubsciptionByPHID(payHistID);
        }

        public DataSet ListManageSub()
        {
            // Takes no arguments. Its scope and columns are set entirely by the provider query.
            return DataProvider.Instance().ListManageSub();
        }

        public ArrayList ListSubscriptions()
        {
            // Returns a non-generic ArrayList of SubscriptionInfo objects, so callers must cast
            // each element.
            return CBO.FillCollection(DataProvider.Instance().ListSubscription(), typeof(SubscriptionInfo));
        }

        public DataSet ListSubscriptionsByUserName(string dnnLogin)
        {
            return DataProvider.Instance().ListSubscriptionsByUserName(dnnLogin);
        }

        /// <summary>
        /// Unlike the other paged listings in this class, this takes no portal or tab module id.
        /// </summary>
        public DataSet ListSubscribersByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText)
        {
            return DataProvider.Instance().ListSubscribersByFilter(PageNum, PageSize, SortField, SortOrder, Filter, SearchText);
        }

        /// <summary>
        /// The paged subscription history can be narrowed to one CustomerID within a tab module and
        /// portal.
        /// </summary>
        public DataSet ListSubscriptionHistoryByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, int CustomerID, int TabModuleId, int PortalId)
        {
            return DataProvider.Instance().ListSubscriptionHistoryByFilter(PageNum, PageSize, SortField, SortOrder, Filter, SearchText, CustomerID, TabModuleId, PortalId);
        }

        public int AddSubscription(SubscriptionInfo objSubscription)
        {
            // Passes the subscription object whole and returns the provider's int result.
            return DataProvider.Instance().AddSubscription(objSubscription);
        }
        
        public void UpdateSubscription(SubscriptionInfo objSubscription)
        {
            // Passes the whole object, so every field it carries is sent. UpdateSubEndDate is the
            // narrower call for changing only the end date.
            DataProvider.Instance().UpdateSubscription(objSubscription);
        }

        public void UpdateSubEndDate(SubscriptionInfo objSubscription)
        {
            // Only SubEndDate is written. The other fields on objSubscription are ignored.
            DataProvider.Instance().UpdateSubEndDate(objSubscription.SubscriptionID, objSubscription.SubEndDate); 
        }
        
        public void DeleteSubscription(int subscriptionID)
        {
            // Deletes one subscription by its id.
            DataProvider.Instance().DeleteSubscription(subscriptionID);
        }

        /// <summary>
        /// Records one gateway response as a row. The returned int comes from the provider
        /// unchanged.
        /// </summary>
        public int AddAuthorizeNetLog(AuthorizeNetLogInfo objAuthorizeNetLog)
        {
            // The gateway response fields are forwarded one by one in the provider's parameter
            // order. Adding or moving a field requires the same change in the provider signature.
            return DataProvider.Instance().AddAuthorizeNetLog(objAuthorizeNetLog.x_response_code,
                                                             objAuthorizeNetLog.x_response_subcode,
                                                             objAuthorizeNetLog.x_response_reason_code,
                                                             objAuthorizeNetLog.x_response_reason_text,
                                                             objAuthorizeNetLog.x_auth_code,
                                                             objAuthorizeNetLog.x_avs_code,
                                                             objAuthorizeNetLog.x_trans_id,
                                                             objAuthorizeNetLog.x_invoice_num,
                                                             objAuthorizeNetLog.x_description,
                                                             objAuthorizeNetLog.x_amount,
                                                             objAuthorizeNetLog.x_method,
                                                             objAuthorizeNetLog.x_type,
                                                             objAuthorizeNetLog.x_cust_id,
                                                             objAuthorizeNetLog.x_first_name,
                                                             objAuthorizeNetLog.x_last_name,
                                                             objAuthorizeNetLog.x_company,
                                                             objAuthorizeNetLog.x_address,
                                                             objAuthorizeNetLog.x_city,
                                                             objAuthorizeNetLog.x_state,
                                                             objAuthorizeNetLog.x_zip,
                                                             objAuthorizeNetLog.x_country,
                                                             objAuthorizeNetLog.x_phone,
                                                             objAuthorizeNetLog.x_fax,
                                                             objAuthorizeNetLog.x_email,
                                                             objAuthorizeNetLog.x_ship_to_first_name,
                                                             objAuthorizeNetLog.x_ship_to_last_name,
                                                             objAuthorizeNetLog.x_ship_to_company,
                                                             objAuthorizeNetLog.x_ship_to_address,
                                                             objAuthorizeNetLog.x_ship_to_city,
                                                             objAuthorizeNetLog.x_ship_to_state,
                                                             objAuthorizeNetLog.x_ship_to_zip,
                                                             objAuthorizeNetLog.x_ship_to_country,
                                                             objAuthorizeNetLog.x_tax,
                                                             objAuthorizeNetLog.x_duty,
                                                             objAuthorizeNetLog.x_freight,
                                                             objAuthorizeNetLog.x_tax_exempt,
                                                             objAuthorizeNetLog.x_po_num,
                                                             objAuthorizeNetLog.x_MD5_Hash,
                                                             objAuthorizeNetLog.x_cvv2_resp_code,
                                                             objAuthorizeNetLog.x_cavv_response);
        }

        #region Camp Methods

        /// <summary>
        /// Camp transactions are read per portal, per header (TranHeaderID) or per login. Each of
        /// these returns the provider's DataSet without mapping.
        /// </summary>
        public DataSet ListTransactions(int PortalId)
        {
            return DataProvider.Instance().ListTransactions(PortalId);
        }

        public DataSet ListTransactionsByTHID(int TranHeaderID)
        {
            return DataProvider.Instance().ListTransactionsByTHID(TranHeaderID);
        }

        public DataSet ListTransactionsByLogin(string dnnLogin)
        {
            return DataProvider.Instance().ListTransactionsByLogin(dnnLogin);
        }

        /// <summary>
        /// Keyed by the same login as ListTransactionsByLogin, but the provider returns a pivoted
        /// shape instead.
        /// </summary>
        public DataSet PivotTransactionsByLogin(string dnnLogin)
        {
            return DataProvider.Instance().PivotTransactionsByLogin(dnnLogin);
        }

        public RegTranDetailInfo GetTranDetail(int TranDetailID)
        {
            // Maps one detail row onto RegTranDetailInfo. An unknown id gives null.
            return (RegTranDetailInfo)CBO.FillObject(DataProvider.Instance().GetTranDetail(TranDetailID), typeof(RegTranDetailInfo));
        }

        /// <summary>
        /// Detail and header rows have separate add, update and delete calls. Nothing in this class
        /// ties a detail to its header or orders the two writes.
        /// </summary>
        public int AddTranDetail(RegTranDetailInfo objTran)
        {
            return DataProvider.Instance().AddTranDetail(objTran);
        }

        public void UpdateTranDetail(RegTranDetailInfo objTran)
        {
            DataProvider.Instance().UpdateTranDetail(objTran);
        }

        public void DeleteTranDetail(int TranDetailID)
        {
            DataProvider.Instance().DeleteTranDetail(TranDetailID);
        }

        public RegTranHeaderInfo GetTranHeader(int TranHeaderID)
        {
            // Maps one header row onto RegTranHeaderInfo. An unknown id gives null.
            return (RegTranHeaderInfo)CBO.FillObject(DataProvider.Instance().GetTranHeader(TranHeaderID), typeof(RegTranHeaderInfo));
        }

        public int AddTranHeader(RegTranHeaderInfo objTran)
        {
            return DataProvider.Instance().AddTranHeader(objTran);
        }

        public void UpdateTranHeader(RegTranHeaderInfo objTran)
        {
            DataProvider.Instance().UpdateTranHeader(objTran);
        }

        public void DeleteTranHeader(int TranHeaderID)
        {
            DataProvider.Instance().DeleteTranHeader(TranHeaderID);
        }

        public DataSet TranTotalAmountByCat(int PortalId)
        {
            // Returns per-category totals for the portal as the provider groups them.
            return DataProvider.Instance().TranTotalAmountByCat(PortalId);
        }

        public DataSet ListTranType(int PortalId)
        {
            return DataProvider.Instance().ListTranType(PortalId);
        }

        public RegTranTypeInfo GetTranTypeByName(string TranType, int PortalID)
        {
            // Looks a transaction type up by name within one portal. A name unknown in that portal
            // gives null.
            return (RegTranTypeInfo)CBO.FillObject(DataProvider.Instance().GetTranTypeByName(TranType, PortalID), typeof(RegTranTypeInfo));
        }
        #endregion
        
        #region Reports
        /// <summary>
        /// FromDate and ToDate are passed as given. Whether the range is inclusive, and how times
        /// of day are treated, is decided by the provider.
        /// </summary>
        public DataSet DailySalesReport(int PortalId, DateTime FromDate, DateTime ToDate)
        {
            return DataProvider.Instance().DailySalesReport(PortalId, FromDate, ToDate);
        }

        /// <summary>
        /// Uses the same portal and date arguments as DailySalesReport, but the provider groups the
        /// totals by product.
        /// </summary>
        public DataSet TotalSalesByProduct(int PortalId, DateTime FromDate, DateTime ToDate)
        {
            return DataProvider.Instance().TotalSalesByProduct(PortalId, FromDate, ToDate);
        }

        /// <summary>
        /// A paged listing of new members that can be narrowed to one CustomerID and a date range.
        /// </summary>
        public DataSet ListNewMemberByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            return DataProvider.Instance().ListNewMemberByFilter(PageNum, PageSize, SortField, SortOrder, SearchText, CustomerID, FromDate, ToDate, TabModuleId, PortalId);
        }

        /// <summary>
        /// The count companion to ListNewMemberByFilter. It takes the same filters but no paging or
        /// sort arguments.
        /// </summary>
        public int GetNewMemberCountByFilter(string SearchText, int CustomerID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            return DataProvider.Instance().GetNewMemberCountByFilter(SearchText, CustomerID, FromDate, ToDate, TabModuleId, PortalId);
        }   

        public DataSet RegListNewMembers(int PortalId)
        {
            // Returns the provider's new-member DataSet for the portal without paging.
            return DataProvider.Instance().RegListNewMembers(PortalId);
        }
        
        public void UpdateApproveFlag(int CustomerID, bool Approved)
        {
            // Sets the flag to the value given, so passing false clears an approval as well as
            // passing true sets one.
            DataProvider.Instance().UpdateApproveFlag(CustomerID, Approved);
        }

        /// <summary>
        /// moderateSproc names the stored procedure the provider runs, so the caller chooses which
        /// listing query executes.
        /// </summary>
        public DataSet ListModerationInvoices(string moderateSproc, int PageNum, int PageSize, string SortField, string SortOrder, int CategoryId, int Approved, int PortalId, int TabModuleID)
        {            
            // The procedure name is forwarded as a string along with paging, category, approval
            // flag, portal and tab module.
            return DataProvider.Instance().ListModerationInvoices(moderateSproc, PageNum, PageSize, SortField, SortOrder, CategoryId, Approved, PortalId, TabModuleID);
        }

        public void UpdateModerationInvoice(string moderateSprocUpdate, int invoiceId, DateTime startDate)
        {
            // As with the listing, moderateSprocUpdate selects the procedure that applies the
            // update.
            DataProvider.Instance().UpdateModerationInvoice(moderateSprocUpdate, invoiceId, startDate);
        }

        /// <summary>
        /// Static. Lists every uploaded file recorded against one payment history row.
        /// </summary>
        public static ICollection<RegFileUploadsInfo> ListRegFileUpload(int PayHistID)
        {
            return CBO.FillCollection<RegFileUploadsInfo>(DataProvider.Instance().ListRegFileUpload(PayHistID));
        }

        public int AddRegFileUpload(RegFileUploadsInfo objFileUpload)
        {
            // Only PayHistID, file name, user name and create date are sent. The provider's int
            // result is returned as is.
            return DataProvider.Instance().AddRegFileUpload(objFileUpload.PayHistID, objFileUpload.FileName, objFileUpload.UserName, objFileUpload.CreateDate);
        }
        #endregion

        #region Serial Numbers

        /// <summary>
        /// The serial number version of the new-member listing, taking the same paging, filter and
        /// date arguments.
        /// </summary>
        public DataSet ListNewMemberSNByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            return DataProvider.Instance().ListNewMemberSNByFilter(PageNum, PageSize, SortField, SortOrder, SearchText, CustomerID, FromDate, ToDate, TabModuleId, PortalId);
        }

        /// <summary>
        /// Counts the rows for the same filters as ListNewMemberSNByFilter, without paging.
        /// </summary>
        public int GetNewMemberSNCountByFilter(string SearchText, int CustomerID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            return DataProvider.Instance().GetNewMemberSNCountByFilter(SearchText, CustomerID, FromDate, ToDate, TabModuleId, PortalId);
        }

        public ArrayList ListSerialNumbersToReset(int PortalId)
        {
            // Returns an ArrayList of SerialNumberInfo for the portal. Callers must cast each
            // element.
            return CBO.FillCollection(DataProvider.Instance().ListSerialNumbersToReset(PortalId), typeof(SerialNumberInfo));
        }

        public ArrayList ListSerialNumbersToResetAdmin(int SerialNumberID)
        {
            // The admin version is keyed by a single SerialNumberID rather than by portal.
            return CBO.FillCollection(DataProvider.Instance().ListSerialNumbersToResetAdmin(SerialNumberID), typeof(SerialNumberInfo));
        }

        public DataSet ListNewMembersSN(int PortalId)
        {
            return DataProvider.Instance().ListNewMembersSN(PortalId);
        }

        public DataSet RegListCustomerSN(int CustomerID)
        {
            // Lists serial numbers by CustomerID. GetCustomerSerialNumber does the same by login.
            return DataProvider.Instance().RegListCustomerSN(CustomerID);
        }

        public DataSet GetCustomerSerialNumber(string dnnLogin)
        {
            return DataProvider.Instance().GetCustomerSerialNumber(dnnLogin);
        }

        public ArrayList GetSerialNumber()
        {
            // Takes no arguments and maps every row the provider returns to SerialNumberInfo in an
            // ArrayList.
            return CBO.FillCollection(DataProvider.Instance().GetSerialNumber(), typeof(SerialNumberInfo));
        }

        public SerialNumberInfo GetOpenSerialNumber()
        {
            // This returns null when no open serial number remains, so callers must check before
            // assigning it.
            return (SerialNumberInfo)CBO.FillObject(DataProvider.Instance().GetOpenSerialNumber(), typeof(SerialNumberInfo));
        }

        public int AddSerialNumber(SerialNumberInfo objSerialNumber)
        {
            // Only the number itself is sent. Status, customer and dates are left to the
            // provider's defaults and are set later through UpdateSerialNumber.
            return DataProvider.Instance().AddSerialNumber(objSerialNumber.SerialNumber);
        }

        public void UpdateSerialNumber(SerialNumberInfo objSerialNumber)
        {
            // Overwrites the number, status, customer, occurrence date, new-member flag, visits
            // and expiry for the row with SerialNumberID. Any property left at its default is
            // written as that default, so load the object first.
            DataProvider.Instance().UpdateSerialNumber(objSerialNumber.SerialNumberID, 
                                                        objSerialNumber.SerialNumber,
                                                        objSerialNumber.Status,
                                                        objSerialNumber.CustomerID,
                                                        objSerialNumber.OccurDate,
                                                        objSerialNumber.NewMember,
                                                        objSerialNumber.Visits,
                                                        objSerialNumber.ExpirationDate);
        }

        public void UpdateSerialNumberMonthEnd(SerialNumberInfo objSerialNumber)
        {
            // This writes just OccurDate and NewMember. Status, customer, visits and expiry stay
            // as stored.
            DataProvider.Instance().UpdateSerialNumberMonthEnd(objSerialNumber.SerialNumberID,
                                                        objSerialNumber.OccurDate, objSerialNumber.NewMember);
        }

        public void DeleteSerialNumber(int serialNumberID)
        {
            // Deletes one serial number by its id.
            DataProvider.Instance().DeleteSerialNumber(serialNumberID);
        }

        public void ApproveSerialNumber(int serialNumberID)
        {
            // Only the id is passed. What approval changes on the row is decided by the provider.
            DataProvider.Instance().ApproveSerialNumber(serialNumberID);
        }
        
        #endregion

        #region Reg Settings

        public RegClubInfo GetClubByClubCode(string ClubCode)
        {
            // Looks a club up by its code string. An unknown code gives null.
            return (RegClubInfo)CBO.FillObject(DataProvider.Instance().GetClubByClubCode(ClubCode), typeof(RegClubInfo));
        }

        public RegSettingsInfo GetRegSettings(int TabModuleID, int PortalID)
        {
            // This returns null when no settings row exists for the tab module and portal pair.
            return (RegSettingsInfo)CBO.FillObject(DataProvider.Instance().GetRegSettings(TabModuleID, PortalID), typeof(RegSettingsInfo));
        }

        public RegSettingsInfo GetRegSettingsScheduler(int PortalID)
        {
            // Keyed by portal only, with no tab module, so it can be read where no module instance
            // is at hand.
            return (RegSettingsInfo)CBO.FillObject(DataProvider.Instance().GetRegSettingsScheduler(PortalID), typeof(RegSettingsInfo));
        }

        public void AddRegSettings(bool enableGava, string gavaToken, bool testMode, string step1ListBox, string confListBox, string billingTerms, int TabModuleID, int PortalID)
        {
            // Creates settings for one tab module and portal pair, the same pair GetRegSettings
            // reads by.
            DataProvider.Instance().AddRegSettings(enableGava, gavaToken, testMode, step1ListBox, confListBox, billingTerms, TabModuleID, PortalID);
        }

        /// <summary>
        /// No TabModuleID or PortalID is passed, so which rows change is decided entirely by the
        /// provider.
        /// </summary>
        public void UpdateRegSettings(bool enableGava, string gavaToken, bool testMode, string step1ListBox, string confListBox, string billingTerms)
        {
            DataProvider.Instance().UpdateRegSettings(enableGava, gavaToken, testMode, step1ListBox, confListBox, billingTerms);
        }

        public void UpdateRegSettingsGavaToken(string gavaToken)
        {
            // Changes only the token. Like UpdateRegSettings, it passes no tab module or portal.
            DataProvider.Instance().UpdateRegSettingsGavaToken(gavaToken);
        }

        #endregion

        #region Reg Theme

        public ArrayList ListRegTheme()
        {
            // Returns every theme as an ArrayList of RegThemeInfo. Callers must cast each element.
            return CBO.FillCollection(DataProvider.Instance().ListRegTheme(), typeof(RegThemeInfo));
        }

        #endregion

        #region Country & State
        public DataSet GetCountry()
        {
            return DataProvider.Instance().GetCountry();
        }

        public DataSet GetStates(string countryCode)
        {
            // States are narrowed by the country code string passed in, and the DataSet is
            // returned unchanged.
            return DataProvider.Instance().GetStates(countryCode);
        }

        #endregion

        #region Activity Log

        public static int AddClientActivityLog(BillingMgr.ActivityLogInfo activityLog)
        {
            // Static. Takes BillingMgr's ActivityLogInfo whole and returns the provider's int
            // result.
            return DataProvider.Instance().AddClientActivityLog(activityLog);
        }

        #endregion

        #region Credit Category

        public DataSet RegListCreditCategories(int PortalID)
        {
           // Returns the provider's credit categories for the portal as a DataSet.
           return DataProvider.Instance().RegListCreditCategories(PortalID);
        }

        #endregion

        #region Credit Memo

        public decimal RegGetCustomerCreditMemo(string DNNLogin)
        {
            // Returns the login's credit memo amount as a decimal, exactly as the provider
            // computes it.
            return DataProvider.Instance().RegGetCustomerCreditMemo(DNNLogin);
        }

        #endregion

        #region Payer Flow
        public DataSet GetMyTabModuleSetting(int TabModuleId, string SettingName)
        {
            // Returns one named setting of a tab module as a raw DataSet. GetSetting below returns
            // a single string through a different provider method.
            return DataProvider.Instance().GetMyTabModuleSetting(TabModuleId, SettingName);
        }

        public ArrayList GetProductName(string dnnlogin)
        {
            // Rows are mapped onto PaymentHistoryInfo. Only the columns the query returns are
            // filled, and every other property keeps its default.
            return CBO.FillCollection(DataProvider.Instance().GetProductName(dnnlogin), typeof(PaymentHistoryInfo));
        }

        public string GetDNNLogin(int customerID)
        {
            // Gives the login string for a customer id, the reverse of the lookup done by
            // GetCustomer(login).
            return DataProvider.Instance().GetDNNLogin(customerID);
        }
        #endregion

        #region Common DNNUserProfile
        public DataSet ListDNNProfileFields(int PortalId)
        {
            // Lists the portal's DNN profile field definitions as the provider returns them.
            return DataProvider.Instance().ListDNNProfileFields(PortalId);
        }
        #endregion

        public string GetSetting(int TablModuleId, string settingName)
        {
            // The parameter is named TablModuleId but is passed through as the tab module id.
            return DataProvider.Instance().GetSettings(TablModuleId, settingName);
        }

        #region Execute

        public DataSet Execute(string sql)
        {
            // The sql text goes to the provider unchanged. This class adds no parameters and no
            // checks, so the caller decides the full text that runs.
            return DataProvider.Instance().Execute(sql);
        }
        #endregion
        #endregion
    }
}
