/*
 * Maps each DataProvider method overridden here onto one SQL Server stored procedure, called
 * through SqlHelper from the Microsoft Data Access Application Block. Each method reads the
 * connection string from the default provider of DNN's "data" configuration section, which is
 * looked up once and kept in _provider. Procedure names come from GetFullyQualifiedName, and most
 * nullable arguments pass through GetNull so DNN's sentinel values reach SQL Server as NULL.
 * Lookups hand back an open IDataReader, a detached DataSet, or a scalar converted to int,
 * decimal, string or DateTime. Execute alone runs raw command text instead of a procedure.
 */
using System;
using System.Configuration;
using System.Data;
using DotNetNuke.Framework.Providers;
using Microsoft.ApplicationBlocks.Data;
using Valvilio.DNN.Modules.BillingMgr;

namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// The SQL half of the Registration data provider: the configuration of the DNN "data" provider and
    /// one stored procedure per DataProvider method, its values assigned by position.
    /// </summary>
    public partial class SqlDataProvider
    {
        #region Declarations
        /// <summary>
        /// Name of the DNN provider configuration section that GetDefaultProvider reads; the
        /// connection string and both name prefixes used by every method below come from the
        /// default provider of this section.
        /// </summary>
        private const string ProviderType = "data";
        /// <summary>
        /// Module prefix that GetFullyQualifiedName inserts after the portal's object qualifier, so
        /// the Registration procedures all sit under one name prefix; ListModerationInvoices and
        /// UpdateModerationInvoice build their names without it, and Execute uses no procedure name
        /// at all.
        /// </summary>
        private const string ModuleQualifier = "Valvilio_";

        /// <summary>
        /// Cache behind DefaultProvider, null until the first read; nothing here clears it, so
        /// later reads on the same instance reuse the same Provider object.
        /// </summary>
        private Provider _provider;
        #endregion

        #region Properties
        /// <summary>The default provider of the DNN "data" section, read on first use.</summary>
        private Provider DefaultProvider
        {
            // The null-coalescing assignment runs GetDefaultProvider only while _provider is null.
            // There is no lock, so two threads making the first read at the same moment may each
            // call it, and the later assignment is the one kept.
            get { return _provider ?? (_provider = GetDefaultProvider()); }
        }

        /// <summary>
        /// The portal's "SiteSqlServer" connection string when the provider names one, else the
        /// provider's own connectionString attribute.
        /// </summary>
        public string ConnectionString
        {
            // Evaluated on every access rather than stored, and each method below reads it once
            // per call, so a changed SiteSqlServer entry is picked up by the next call.
            get
            {
                // The && stops at an empty connectionStringName, so the connectionStrings section
                // is only consulted when the provider names one. Whatever name the attribute
                // holds, the entry read is SiteSqlServer. A missing attribute reads as null, which
                // is not equal to "", so that case also goes on to the SiteSqlServer test.
                if (DefaultProvider.Attributes["connectionStringName"] != "" && ConfigurationManager.ConnectionStrings["SiteSqlServer"].ConnectionString != "")
                {
                    return ConfigurationManager.ConnectionStrings["SiteSqlServer"].ConnectionString;
                }
                // Reached when connectionStringName is "" or the SiteSqlServer string is empty;
                // the provider element's connectionString attribute is returned unchanged, and
                // NameValueCollection gives null if the element has no such attribute.
                return DefaultProvider.Attributes["connectionString"];
            }
        }

        /// <summary>
        /// Returns the providerPath attribute unchanged, or null when the provider element does not
        /// define it.
        /// </summary>
        public string ProviderPath
        {
            get { return DefaultProvider.Attributes["providerPath"]; }
        }

        /// <summary>Table and procedure prefix, with its trailing "_".</summary>
        public string ObjectQualifier
        {
            // Recomputed from the provider attribute on each access, including every
            // GetFullyQualifiedName call.
            get
            {
                string objectQualifier = DefaultProvider.Attributes["objectQualifier"];
                // Examples: "dnn" becomes "dnn_", "dnn_" is kept as it is, and "" stays "" so
                // procedure names carry no portal prefix. The single & evaluates both operands, so
                // EndsWith also runs on an empty value, where the first operand already makes the
                // test false.
                if (objectQualifier != "" & objectQualifier.EndsWith("_") == false)
                {
                    objectQualifier += "_";
                }
                return objectQualifier;
            }
        }

        /// <summary>Schema prefix, with its trailing ".".</summary>
        public string DatabaseOwner
        {
            get
            {
                string databaseOwner = DefaultProvider.Attributes["databaseOwner"];
                // Examples: "dbo" becomes "dbo.", "dbo." is kept, and "" stays "" so the procedure
                // name has no schema part and SQL Server resolves it against the caller's default
                // schema.
                if (databaseOwner != "" & databaseOwner.EndsWith(".") == false)
                {
                    databaseOwner += ".";
                }
                return databaseOwner;
            }
        }

        /// <summary>
        /// Static lookup used only by DefaultProvider: it loads the provider configuration for the
        /// "data" section, indexes its Providers collection by the section's defaultProvider name,
        /// and casts that entry to Provider.
        /// </summary>
        private static Provider GetDefaultProvider()
        {
            ProviderConfiguration providerConfiguration = ProviderConfiguration.GetProviderConfiguration(ProviderType);
            return (Provider)providerConfiguration.Providers[providerConfiguration.DefaultProvider];
        }

        /// <summary>Owner, portal qualifier, module prefix, name: "RegListLicense" becomes "dbo.dnn_Valvilio_RegListLicense".</summary>
        private string GetFullyQualifiedName(string name)
        {
            // The separators come from the prefixes, not from this method: DatabaseOwner ends in
            // ".", ObjectQualifier in "_", ModuleQualifier in "_". With an empty owner and
            // qualifier, "RegGetCustomer" becomes "Valvilio_RegGetCustomer". Both prefix
            // properties re-read the provider attributes on each call.
            return DatabaseOwner + ObjectQualifier + ModuleQualifier + name;
        }

        /// <summary>Maps DNN's "null" sentinel of the value's type to DBNull.Value.</summary>
        private object GetNull(object Field)
        {
            // Applied to most strings, dates and amounts before they reach SqlHelper. Values
            // passed without it, such as IDs, module and portal IDs and booleans, go to the
            // procedure exactly as they are, so a sentinel ID is sent as a number and never
            // becomes NULL.
            return DotNetNuke.Common.Utilities.Null.GetNull(Field, System.DBNull.Value);
        }
        #endregion

        #region Registration
        /// <summary>
        /// Paging, sorting, filter and date values go to RegListCustomerByFilter in exactly this
        /// order; the dates are passed raw, not through GetNull. GetCustomerCountByFilter takes the
        /// same Filter, SearchText, TabModuleId and PortalId without the paging, sort and date
        /// values, for a total to page against.
        /// </summary>
        public override DataSet ListCustomerByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, DateTime fromDate, DateTime toDate, int TabModuleId, int PortalId)
        {
            // SqlHelper discovers the procedure's parameters from the server on first use, caches
            // them per connection string and procedure name, and assigns these values by position.
            // If the number of values differs from the procedure's parameter count it throws
            // ArgumentException, so reordering or adding an argument here must match the
            // procedure's declaration.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListCustomerByFilter"), PageNum, PageSize, SortField, SortOrder, Filter, SearchText, fromDate, toDate,
                TabModuleId, PortalId);
        }

        public override int GetCustomerCountByFilter(string Filter, string SearchText, int TabModuleId, int PortalId)
        {
            // ExecuteScalar yields the first column of the first row. Convert.ToInt32 turns a null
            // result (no row returned) into 0, while a DBNull value in that column throws
            // InvalidCastException.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegGetCustomerCountByFilter"), Filter, SearchText, TabModuleId, PortalId));
        }

        public override DataSet ListCustomer(int PortalId)
        {
            // The DataSet is filled over a connection that SqlHelper opens and disposes inside the
            // call, so the returned tables are detached and need no closing.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListCustomer"), PortalId);
        }

        public override DataSet ListCustomerDD(int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListCustomerDD"), PortalId);
        }

        public override IDataReader GetCustomer(string login)
        {
            // SqlHelper opens a connection for this reader with CommandBehavior.CloseConnection,
            // so the connection stays open until the caller closes or disposes the reader. login
            // is passed without GetNull, so an empty string reaches the procedure as an empty
            // string.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetCustomer"), login);
        }

        public override IDataReader GetCustomerByID(int customerID)
        {
            // Same reader contract as GetCustomer: the caller owns the open reader and its
            // connection.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetCustomerByID"), customerID);
        }

        public override IDataReader GetCustomerByEmail(string email)
        {
            // email is passed raw like the login in GetCustomer, and the returned reader must be
            // closed by the caller.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetCustomerByEmail"), email);
        }

        public override int AddCustomer1(RegCustomerInfo info)
        {
            // Calls RegAddCustomer, not a procedure named after the method. Contact and
            // SubscriptionCancelled are passed raw, as are TabModuleId and PortalID at the end;
            // every other field goes through GetNull. The int returned is the first column the
            // procedure selects, or 0 when it selects no row.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddCustomer"), GetNull(info.FirstName), GetNull(info.LastName), GetNull(info.Address1),
                GetNull(info.Address2), GetNull(info.City), GetNull(info.State), GetNull(info.Country), GetNull(info.Zip),
                GetNull(info.HomePhone), GetNull(info.CellPhone), GetNull(info.WorkPhone), GetNull(info.Fax), GetNull(info.Email),
                GetNull(info.Website), GetNull(info.Password), GetNull(info.CompanyName), GetNull(info.TaxID), GetNull(info.OwnerType),
                GetNull(info.SignerFirstName), GetNull(info.SignerLastName), GetNull(info.AccountNo), GetNull(info.MaskAccountNo),
                GetNull(info.ABAExpire), GetNull(info.BillingAdress), GetNull(info.BillingZip), GetNull(info.UDF), GetNull(info.UDF2),
                GetNull(info.UDF3), GetNull(info.UDCB1), GetNull(info.UDCB2), GetNull(info.UDRB1), GetNull(info.UDRB2), GetNull(info.UDRB3),
                GetNull(info.UDTB), GetNull(info.UDTB1), GetNull(info.UDTB2), GetNull(info.UDTB3), GetNull(info.UDTB4), GetNull(info.UDTB5),
                GetNull(info.UDTB6), GetNull(info.UDTB7), GetNull(info.UDTB8), GetNull(info.UDTB9), GetNull(info.UDTB10), GetNull(info.UDTB11),
                GetNull(info.UDTB12), GetNull(info.Comments), info.Contact, GetNull(info.FileUpload), info.SubscriptionCancelled,
                GetNull(info.AnniversaryDate), GetNull(info.UDDate), GetNull(info.IPAddress), GetNull(info.DNNLogin), GetNull(info.CreditTerms),
                GetNull(info.AuthCustomerID), GetNull(info.DateCreated), info.TabModuleId, info.PortalID));
        }

        public override int AddSelsaVanCustomer(RegCustomerInfo info)
        {
            // Sends the same values in the same order as AddCustomer1 but to
            // RegAddSelsaVanCustomer; an argument added to or moved in one list does not carry
            // over to the other.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddSelsaVanCustomer"), GetNull(info.FirstName), GetNull(info.LastName), GetNull(info.Address1),
                GetNull(info.Address2), GetNull(info.City), GetNull(info.State), GetNull(info.Country), GetNull(info.Zip),
                GetNull(info.HomePhone), GetNull(info.CellPhone), GetNull(info.WorkPhone), GetNull(info.Fax), GetNull(info.Email),
                GetNull(info.Website), GetNull(info.Password), GetNull(info.CompanyName), GetNull(info.TaxID), GetNull(info.OwnerType),
                GetNull(info.SignerFirstName), GetNull(info.SignerLastName), GetNull(info.AccountNo), GetNull(info.MaskAccountNo),
                GetNull(info.ABAExpire), GetNull(info.BillingAdress), GetNull(info.BillingZip), GetNull(info.UDF), GetNull(info.UDF2),
                GetNull(info.UDF3), GetNull(info.UDCB1), GetNull(info.UDCB2), GetNull(info.UDRB1), GetNull(info.UDRB2), GetNull(info.UDRB3),
                GetNull(info.UDTB), GetNull(info.UDTB1), GetNull(info.UDTB2), GetNull(info.UDTB3), GetNull(info.UDTB4), GetNull(info.UDTB5),
                GetNull(info.UDTB6), GetNull(info.UDTB7), GetNull(info.UDTB8), GetNull(info.UDTB9), GetNull(info.UDTB10), GetNull(info.UDTB11),
                GetNull(info.UDTB12), GetNull(info.Comments), info.Contact, GetNull(info.FileUpload), info.SubscriptionCancelled,
                GetNull(info.AnniversaryDate), GetNull(info.UDDate), GetNull(info.IPAddress), GetNull(info.DNNLogin), GetNull(info.CreditTerms),
                GetNull(info.AuthCustomerID), GetNull(info.DateCreated), info.TabModuleId, info.PortalID));
        }

        public override int AddCustomerImport(string firstName, string lastName, string address1, string address2, string city, string state, string country, string zip, string homePhone, string cellPhone, string workPhone, string email, string password, bool contact, string login, bool subscriptionCancelled, int tabModuleId, string comments, string udf, string udtb, string udtb2, string udtb3, string fileUpload, string companyName, int PortalId)
        {
            // Takes loose values instead of a RegCustomerInfo. contact, subscriptionCancelled,
            // tabModuleId and PortalId go raw, every string through GetNull. The order is its own:
            // login sits between contact and subscriptionCancelled, and companyName comes just
            // before PortalId.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddCustomerImport"), GetNull(firstName), GetNull(lastName), GetNull(address1), GetNull(address2),
                GetNull(city), GetNull(state), GetNull(country), GetNull(zip), GetNull(homePhone), GetNull(cellPhone), GetNull(workPhone),
                GetNull(email), GetNull(password), contact, GetNull(login), subscriptionCancelled, tabModuleId, GetNull(comments), GetNull(udf),
                GetNull(udtb), GetNull(udtb2), GetNull(udtb3), GetNull(fileUpload), GetNull(companyName), PortalId));
        }

        public override void UpdateCustomer1(RegCustomerInfo info)
        {
            // Calls RegUpdateCustomer with info.CustomerID sent raw as the key in first place.
            // From FirstName through AuthCustomerID the list follows AddCustomer1, but
            // DateCreated, TabModuleId and PortalID are not sent, so an update passes no creation
            // date, module or portal.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateCustomer"), info.CustomerID, GetNull(info.FirstName), GetNull(info.LastName),
                GetNull(info.Address1), GetNull(info.Address2), GetNull(info.City), GetNull(info.State), GetNull(info.Country),
                GetNull(info.Zip), GetNull(info.HomePhone), GetNull(info.CellPhone), GetNull(info.WorkPhone), GetNull(info.Fax),
                GetNull(info.Email), GetNull(info.Website), GetNull(info.Password), GetNull(info.CompanyName), GetNull(info.TaxID),
                GetNull(info.OwnerType), GetNull(info.SignerFirstName), GetNull(info.SignerLastName), GetNull(info.AccountNo),
                GetNull(info.MaskAccountNo), GetNull(info.ABAExpire), GetNull(info.BillingAdress), GetNull(info.BillingZip), GetNull(info.UDF),
                GetNull(info.UDF2), GetNull(info.UDF3), GetNull(info.UDCB1), GetNull(info.UDCB2), GetNull(info.UDRB1), GetNull(info.UDRB2),
                GetNull(info.UDRB3), GetNull(info.UDTB), GetNull(info.UDTB1), GetNull(info.UDTB2), GetNull(info.UDTB3), GetNull(info.UDTB4),
                GetNull(info.UDTB5), GetNull(info.UDTB6), GetNull(info.UDTB7), GetNull(info.UDTB8), GetNull(info.UDTB9), GetNull(info.UDTB10),
                GetNull(info.UDTB11), GetNull(info.UDTB12), GetNull(info.Comments), info.Contact, GetNull(info.FileUpload),
                info.SubscriptionCancelled, GetNull(info.AnniversaryDate), GetNull(info.UDDate), GetNull(info.IPAddress), GetNull(info.DNNLogin),
                GetNull(info.CreditTerms), GetNull(info.AuthCustomerID));
        }

        public override void UpdateSelsaVanCustomer(RegCustomerInfo info)
        {
            // Same value list as UpdateCustomer1, sent to RegUpdateSelsaVanCustomer; the two lists
            // change independently.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateSelsaVanCustomer"), info.CustomerID, GetNull(info.FirstName), GetNull(info.LastName),
                GetNull(info.Address1), GetNull(info.Address2), GetNull(info.City), GetNull(info.State), GetNull(info.Country),
                GetNull(info.Zip), GetNull(info.HomePhone), GetNull(info.CellPhone), GetNull(info.WorkPhone), GetNull(info.Fax),
                GetNull(info.Email), GetNull(info.Website), GetNull(info.Password), GetNull(info.CompanyName), GetNull(info.TaxID),
                GetNull(info.OwnerType), GetNull(info.SignerFirstName), GetNull(info.SignerLastName), GetNull(info.AccountNo),
                GetNull(info.MaskAccountNo), GetNull(info.ABAExpire), GetNull(info.BillingAdress), GetNull(info.BillingZip), GetNull(info.UDF),
                GetNull(info.UDF2), GetNull(info.UDF3), GetNull(info.UDCB1), GetNull(info.UDCB2), GetNull(info.UDRB1), GetNull(info.UDRB2),
                GetNull(info.UDRB3), GetNull(info.UDTB), GetNull(info.UDTB1), GetNull(info.UDTB2), GetNull(info.UDTB3), GetNull(info.UDTB4),
                GetNull(info.UDTB5), GetNull(info.UDTB6), GetNull(info.UDTB7), GetNull(info.UDTB8), GetNull(info.UDTB9), GetNull(info.UDTB10),
                GetNull(info.UDTB11), GetNull(info.UDTB12), GetNull(info.Comments), info.Contact, GetNull(info.FileUpload),
                info.SubscriptionCancelled, GetNull(info.AnniversaryDate), GetNull(info.UDDate), GetNull(info.IPAddress), GetNull(info.DNNLogin),
                GetNull(info.CreditTerms), GetNull(info.AuthCustomerID));
        }

        public override void UpdateCustomerImport(int customerID, string firstName, string lastName, string address1, string address2, string city, string state, string country, string zip, string homePhone, string cellPhone, string workPhone, string email, string password, bool contact, string dNNLogin, bool subscriptionCancelled, string comments, string udf, string udtb, string udtb2, string udtb3, string fileUpload, string companyName)
        {
            // Mirrors AddCustomerImport with customerID first and without tabModuleId and
            // PortalId; the login value, named dNNLogin here, occupies the same slot that login
            // does in the add.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateCustomerImport"), customerID, GetNull(firstName), GetNull(lastName), GetNull(address1),
                GetNull(address2), GetNull(city), GetNull(state), GetNull(country), GetNull(zip), GetNull(homePhone), GetNull(cellPhone),
                GetNull(workPhone), GetNull(email), GetNull(password), contact, GetNull(dNNLogin), subscriptionCancelled, GetNull(comments),
                GetNull(udf), GetNull(udtb), GetNull(udtb2), GetNull(udtb3), GetNull(fileUpload), GetNull(companyName));
        }

        public override int AddCustomerAdmin(string firstName, string lastName, string address1, string address2, string city, string country, string state, string zip, string workPhone, string homePhone, string email, string login, bool contact, string ipAddress, string udf, string udtb1, string udtb2, string companyname, int portalId, System.DateTime udDate, System.DateTime anniversaryDate)
        {
            // Country comes before state in this list and workPhone before homePhone, while
            // AddCustomer1 sends state first; since SqlHelper matches by position, each list
            // follows its own procedure. udDate and anniversaryDate pass through GetNull, so DNN's
            // null date becomes SQL NULL; contact and portalId go raw.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddCustomerAdmin"), GetNull(firstName), GetNull(lastName), GetNull(address1), GetNull(address2),
                GetNull(city), GetNull(country), GetNull(state), GetNull(zip), GetNull(workPhone), GetNull(homePhone), GetNull(email),
                GetNull(login), contact, GetNull(ipAddress), GetNull(udf), GetNull(udtb1), GetNull(udtb2), GetNull(companyname), portalId,
                GetNull(udDate), GetNull(anniversaryDate)));
        }

        public override void UpdateCustomerAdmin(int customerID, string firstName, string lastName, string address1, string address2, string city, string country, string state, string zip, string homePhone, string cellPhone, string workPhone, string email, string accountNo, string maskAccountNo, string aBAExpire, string billingAdress, string billingZip, string dNNLogin, System.DateTime dateCreated, bool contact, string ipAddress, string udf, string udtb1, string udtb2, string companyname, System.DateTime anniversaryDate)
        {
            // Sends values the admin add does not (cellPhone, the account, mask, ABAExpire and
            // billing fields, dateCreated) and omits portalId and udDate. Phones here run
            // homePhone, cellPhone, workPhone, and as in the add, country precedes state.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateCustomerAdmin"), customerID, GetNull(firstName), GetNull(lastName), GetNull(address1),
                GetNull(address2), GetNull(city), GetNull(country), GetNull(state), GetNull(zip), GetNull(homePhone), GetNull(cellPhone),
                GetNull(workPhone), GetNull(email), GetNull(accountNo), GetNull(maskAccountNo), GetNull(aBAExpire), GetNull(billingAdress),
                GetNull(billingZip), GetNull(dNNLogin), GetNull(dateCreated), contact, GetNull(ipAddress), GetNull(udf), GetNull(udtb1),
                GetNull(udtb2), GetNull(companyname), GetNull(anniversaryDate));
        }

        public override void DeleteCustomer(int customerID)
        {
            // Sends only the customer key; the customer's attributes have their own delete call,
            // DeleteCustomerAttributesByCustID.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteCustomer"), customerID);
        }

        public override IDataReader CustomerAttributesByFilter(int customerID, int payHistID, int PageNum, int PageSize, string SortField, string SortOrder, string Filter)
        {
            // Paged attribute lookup for one customer and one payment-history row; both IDs and
            // the paging values go raw. The reader stays open until the caller closes it.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegCustomerAttributesByFilter"), customerID, payHistID, PageNum, PageSize, SortField, SortOrder, Filter);
        }

        public override int AddCustomerAttribute(RegCustomerAttributeInfo info)
        {
            // CustomerID and PayHistID are sent raw, Name and Value through GetNull; the int
            // returned is the procedure's first selected column, 0 if none.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddCustomerAttribute"), info.CustomerID, info.PayHistID, GetNull(info.Name), GetNull(info.Value)));
        }

        public override void DeleteCustomerAttributesByCustID(int customerID)
        {
            // Deletes by customer ID alone, without a PayHistID, whereas DeleteCustomerAttribute
            // removes a single attribute by its own ID.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteCustomerAttributesByCustID"), customerID);
        }

        public override void DeleteCustomerAttribute(int AttributeID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteCustomerAttribute"), AttributeID);
        }

        public override void UpdateCustomerAttribute(int AttributeID, string Value, string ModifiedBy)
        {
            // Sends only the new Value and ModifiedBy with the attribute ID; Name, CustomerID and
            // PayHistID are not passed, so this call cannot change them.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateCustomerAttribute"), AttributeID, GetNull(Value), GetNull(ModifiedBy));
        }

        public override DataSet ListShipTo(string DNNLogin, int PortalId)
        {
            // Lists ship-to rows for a login within a portal; ListShipToByRole sends a role name
            // in the same first position instead. DNNLogin is passed raw.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListShipTo"), DNNLogin, PortalId);
        }

        public override DataSet ListShipToByRole(string DNNRole, int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListShipToByRole"), DNNRole, PortalId);
        }

        public override IDataReader GetShipTo(int ShipToID)
        {
            // Single ship-to row by ID as an open reader, typically mapped onto RegShipToInfo; the
            // caller must close it.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetShipTo"), ShipToID);
        }

        public override int AddShipTo(int customerID, string firstName, string lastName, string address1, string address2, string city, string country, string state, string zip, string primaryPhone, string secondaryPhone, string email, string dnnLogin, string dnnRole, string shipMethod, int portalId)
        {
            // customerID and portalId go raw, every text field through GetNull; as in the admin
            // customer calls, country precedes state. Both dnnLogin and dnnRole are sent, so one
            // call can fill either.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddShipTo"), customerID, GetNull(firstName), GetNull(lastName), GetNull(address1), GetNull(address2),
                GetNull(city), GetNull(country), GetNull(state), GetNull(zip), GetNull(primaryPhone), GetNull(secondaryPhone), GetNull(email),
                GetNull(dnnLogin), GetNull(dnnRole), GetNull(shipMethod), portalId));
        }

        public override void UpdateShipTo(int shipToID, int customerID, string firstName, string lastName, string address1, string address2, string city, string country, string state, string zip, string primaryPhone, string secondaryPhone, string email, string dnnLogin, string dNNRole, string shipMethod)
        {
            // shipToID leads as the key, followed by customerID, both raw; portalId is not part of
            // the update list.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateShipTo"), shipToID, customerID, GetNull(firstName), GetNull(lastName), GetNull(address1),
                GetNull(address2), GetNull(city), GetNull(country), GetNull(state), GetNull(zip), GetNull(primaryPhone), GetNull(secondaryPhone),
                GetNull(email), GetNull(dnnLogin), GetNull(dNNRole), GetNull(shipMethod));
        }

        public override void DeleteShipTo(int shipToID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteShipTo"), shipToID);
        }

        public override DataSet ListWallet(string DNNLogin, int PortalId)
        {
            // Wallet rows for a login within a portal; ListWalletByRole sends a role name in the
            // same position.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListWallet"), DNNLogin, PortalId);
        }

        public override DataSet ListWalletByRole(string DNNRole, int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListWalletByRole"), DNNRole, PortalId);
        }

        public override IDataReader GetWallet(int ID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetWallet"), ID);
        }

        public override int AddWallet(int customerID, string billingName, string address1, string city, string country, string state, string zip, string WalletName, string PayType, string AcctNo, string ExpRoute, string dnnLogin, string dnnRole, int portalId)
        {
            // The argument list has no address2, unlike RegWalletInfo, so no second address line
            // is sent. AcctNo and ExpRoute go through GetNull like the other text; customerID and
            // portalId go raw.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddWallet"), customerID, GetNull(billingName), GetNull(address1), GetNull(city), GetNull(country),
                GetNull(state), GetNull(zip), GetNull(WalletName), GetNull(PayType), GetNull(AcctNo), GetNull(ExpRoute), GetNull(dnnLogin),
                GetNull(dnnRole), portalId));
        }

        public override void UpdateWallet(int ID, int customerID, string billingName, string address1, string city, string country, string state, string zip, string WalletName, string PayType, string AcctNo, string ExpRoute, string dnnLogin, string dnnRole)
        {
            // Same fields and order as AddWallet, led by the wallet's ID and without portalId.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateWallet"), ID, customerID, GetNull(billingName), GetNull(address1), GetNull(city),
                GetNull(country), GetNull(state), GetNull(zip), GetNull(WalletName), GetNull(PayType), GetNull(AcctNo), GetNull(ExpRoute),
                GetNull(dnnLogin), GetNull(dnnRole));
        }

        public override void DeleteWallet(int ID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteWallet"), ID);
        }

        public override DataSet PivotCustomFields(int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegPivotCustomFields"), PortalId);
        }

        public override DataSet ListPayHistByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, int PayStatus, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            // Paging, sorting, search and filter values go in this exact order; CustomerID,
            // PayStatus and the dates are passed raw.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListPayHistByFilter"), PageNum, PageSize, SortField, SortOrder, SearchText, CustomerID, PayStatus,
                FromDate, ToDate, TabModuleId, PortalId);
        }

        public override int GetPayHistCountByFilter(string SearchText, int CustomerID, string PayStatus, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            // Count companion to ListPayHistByFilter without paging and sorting. PayStatus is a
            // string here and an int in the list method; both are handed to SqlHelper as they
            // come.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegGetPayHistCountByFilter"), SearchText, CustomerID, PayStatus, FromDate, ToDate, TabModuleId, PortalId));
        }

        public override DataSet ListPayHistByTransID(string TransID)
        {
            // TransID is passed raw, so an empty string is searched as an empty string rather than
            // as NULL.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListPayHistByTransID"), TransID);
        }

        public override DataSet ListPayHistByInvoiceNo(string InvoiceNo, string DNNLogin)
        {
            // Sends the login together with the invoice number, both raw.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListPayHistByInvoiceNo"), InvoiceNo, DNNLogin);
        }

        public override IDataReader GetPaymentHistory(int payHistID)
        {
            // Single payment-history row as an open reader; the caller closes it.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetPaymentHistory"), payHistID);
        }

        public override IDataReader GetFirstPayHistByInvoiceID(int InvoiceID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetFirstPayHistByInvoiceID"), InvoiceID);
        }

        public override IDataReader GetSubscriptionByInvoiceID(int InvoiceID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetSubscriptionByInvoiceID"), InvoiceID);
        }

        public override IDataReader ListTodayScheduledPayments()
        {
            // No parameter values are supplied, so SqlHelper calls the procedure without
            // discovering its parameters; no date is sent from here.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegListTodayScheduledPayments"));
        }

        public override DataSet ListCustPaymentsByLogin(string dnnLogin)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListCustPaymentsByLogin"), dnnLogin);
        }

        public override void UpdatePaymentHistory(int payhistID, int customerID, int productID, string productName, string payType, decimal amount, int quantity, string accountNumber, string expRoute, string transID, bool success, string billingAddress, string billingZip, string billingName, string billingCity, string billingCountry, string billingState, string notes, string status, string authCode, string invoiceNo, string coupon, string maskAcctNo)
        {
            // payhistID, customerID, productID, amount, quantity and success go raw, so a zero
            // amount or quantity is sent as 0; the text fields, codes and masked account number go
            // through GetNull.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdatePaymentHistory"), payhistID, customerID, productID, GetNull(productName), GetNull(payType),
                amount, quantity, GetNull(accountNumber), GetNull(expRoute), GetNull(transID), success, GetNull(billingAddress),
                GetNull(billingZip), GetNull(billingName), GetNull(billingCity), GetNull(billingCountry), GetNull(billingState), GetNull(notes),
                GetNull(status), GetNull(authCode), GetNull(invoiceNo), GetNull(coupon), GetNull(maskAcctNo));
        }

        public override int AddPaymentHistory(int customerID, string productName, string payType, decimal amount, int quantity, string accountNumber, string expRoute, string transID, string billingAddress, string billingZip, string notes, string status, string authCode, string invoiceNo, string coupon)
        {
            // Shorter than the import variant: no billing name, city, state or country and no
            // productID. Returns the procedure's first selected column as the new ID, 0 when no
            // row comes back.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddPaymentHistory"), customerID, GetNull(productName), GetNull(payType), amount, quantity,
                GetNull(accountNumber), GetNull(expRoute), GetNull(transID), GetNull(billingAddress), GetNull(billingZip), GetNull(notes),
                GetNull(status), GetNull(authCode), GetNull(invoiceNo), GetNull(coupon)));
        }

        public override int AddPaymentHistoryImport(int customerID, string productName, string payType, decimal amount, int quantity, string accountNumber, string expRoute, string transID, string billingName, string billingAddress, string billingCity, string billingState, string billingCountry, string billingZip, string notes, string status, string authCode, string invoiceNo, string coupon, int productID)
        {
            // Adds billing name, city, state and country around billingAddress and billingZip, and
            // productID last; these positions must match RegAddPaymentHistoryImport's declaration
            // because values are assigned by position.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddPaymentHistoryImport"), customerID, GetNull(productName), GetNull(payType), amount, quantity,
                GetNull(accountNumber), GetNull(expRoute), GetNull(transID), GetNull(billingName), GetNull(billingAddress), GetNull(billingCity),
                GetNull(billingState), GetNull(billingCountry), GetNull(billingZip), GetNull(notes), GetNull(status), GetNull(authCode),
                GetNull(invoiceNo), GetNull(coupon), productID));
        }

        public override int AddPayHistAdmin(PaymentHistoryInfo objPayHist)
        {
            // Unlike UpdatePaymentHistory, Amount and Quantity pass through GetNull here, so the
            // info object's null sentinels become SQL NULL. CustomerID, ProductID, IsAutoDraft,
            // Success and PortalID are sent raw.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddPayHistAdmin"), objPayHist.CustomerID, objPayHist.ProductID, GetNull(objPayHist.ProductName),
                GetNull(objPayHist.PayType), GetNull(objPayHist.TransType), GetNull(objPayHist.PayDate), GetNull(objPayHist.Amount),
                GetNull(objPayHist.Quantity), GetNull(objPayHist.AcctNo), GetNull(objPayHist.MaskAcctNo), GetNull(objPayHist.ExpRoute),
                GetNull(objPayHist.TransID), GetNull(objPayHist.BillingName), GetNull(objPayHist.BillingAddress),
                GetNull(objPayHist.BillingCity), GetNull(objPayHist.BillingState), GetNull(objPayHist.BillingZip),
                GetNull(objPayHist.BillingCountry), GetNull(objPayHist.Coupon), GetNull(objPayHist.Notes), GetNull(objPayHist.Status),
                GetNull(objPayHist.InvoiceNo), GetNull(objPayHist.AuthCode), GetNull(objPayHist.CreditCategoryID), objPayHist.IsAutoDraft,
                GetNull(objPayHist.CheckNumber), GetNull(objPayHist.WSStatus), objPayHist.Success, GetNull(objPayHist.PONumber),
                GetNull(objPayHist.ClearDate), GetNull(objPayHist.AdminNotes), GetNull(objPayHist.IPAddress), objPayHist.PortalID));
        }

        public override void DeletePayHist(int payHistID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeletePayHist"), payHistID);
        }

        public override void DeletePayHistByInvoiceNo(string invoiceNo)
        {
            // The invoice number is sent raw as the only key.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeletePayHistByInvoiceNo"), invoiceNo);
        }

        public override IDataReader GetSubscription(int subscriptionID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetSubscription"), subscriptionID);
        }

        public override string GetCustomerSubscriptionID(string dnnlogin)
        {
            // Convert.ToString yields "" both when no row comes back (null) and when the column is
            // DBNull, so callers see an empty string in either case.
            return Convert.ToString(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegGetCustomerSubscriptionID"), dnnlogin));
        }

        public override DataSet GetSubsciptionByPHID(int payHistID)
        {
            // Takes the same payHistID as GetSubscriptionByPayHistID but calls a different
            // procedure and returns a detached DataSet instead of an open reader.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegGetSubsciptionByPHID"), payHistID);
        }

        public override IDataReader GetSubscriptionByPayHistID(int payHistID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetSubscriptionByPayHistID"), payHistID);
        }

        public override IDataReader ListSubscription()
        {
            // No values are supplied, so SqlHelper runs the procedure without parameter discovery;
            // the reader must be closed by the caller.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegListSubscription"));
        }

        public override DataSet ListManageSub()
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListManageSub"));
        }

        public override DataSet ListSubscribersByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText)
        {
            // Unlike the other ByFilter lists, no TabModuleId, PortalId or dates are sent, only
            // paging, sort, filter and search text.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListSubscribersByFilter"), PageNum, PageSize, SortField, SortOrder, Filter, SearchText);
        }

        public override DataSet ListSubscriptionHistoryByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter, string SearchText, int CustomerID, int TabModuleId, int PortalId)
        {
            // Paging and filter values come first, then CustomerID, TabModuleId and PortalId, all
            // raw.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListSubscriptionHistoryByFilter"), PageNum, PageSize, SortField, SortOrder, Filter, SearchText,
                CustomerID, TabModuleId, PortalId);
        }

        public override DataSet ListSubscriptionsByUserName(string dnnLogin)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListSubscriptionsByUserName"), dnnLogin);
        }

        public override int AddSubscription(SubscriptionInfo objSubscription)
        {
            // SubscriptionID is not sent; the new ID comes back as the procedure's scalar.
            // CustomerID, PayHistID and PortalID go raw, every date and text through GetNull, so
            // an unset CancelDate can reach the procedure as NULL.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddSubscription"), objSubscription.CustomerID, objSubscription.PayHistID,
                GetNull(objSubscription.ProductName), GetNull(objSubscription.CreateDate), GetNull(objSubscription.CancelDate),
                GetNull(objSubscription.SubStartDate), GetNull(objSubscription.SubEndDate), GetNull(objSubscription.TransID),
                GetNull(objSubscription.GwCustID), GetNull(objSubscription.DNNLogin), GetNull(objSubscription.FirstName),
                GetNull(objSubscription.LastName), GetNull(objSubscription.Address1), GetNull(objSubscription.Address2),
                GetNull(objSubscription.City), GetNull(objSubscription.State), GetNull(objSubscription.Country), GetNull(objSubscription.Zip),
                objSubscription.PortalID));
        }

        public override void UpdateSubscription(SubscriptionInfo objSubscription)
        {
            // Same order as AddSubscription with SubscriptionID in front. Every field is sent, not
            // only changed ones, so the info object must be fully loaded before this call.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateSubscription"), objSubscription.SubscriptionID, objSubscription.CustomerID,
                objSubscription.PayHistID, GetNull(objSubscription.ProductName), GetNull(objSubscription.CreateDate),
                GetNull(objSubscription.CancelDate), GetNull(objSubscription.SubStartDate), GetNull(objSubscription.SubEndDate),
                GetNull(objSubscription.TransID), GetNull(objSubscription.GwCustID), GetNull(objSubscription.DNNLogin),
                GetNull(objSubscription.FirstName), GetNull(objSubscription.LastName), GetNull(objSubscription.Address1),
                GetNull(objSubscription.Address2), GetNull(objSubscription.City), GetNull(objSubscription.State),
                GetNull(objSubscription.Country), GetNull(objSubscription.Zip), objSubscription.PortalID);
        }

        public override void UpdateSubEndDate(int subscriptionID, DateTime subEndDate)
        {
            // Narrow update of one date; DNN's null date passed as subEndDate becomes SQL NULL
            // through GetNull.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateSubEndDate"), subscriptionID, GetNull(subEndDate));
        }

        public override void DeleteSubscription(int subscriptionID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteSubscription"), subscriptionID);
        }

        public override int AddAuthorizeNetLog(int x_response_code, string x_response_subcode, int x_response_reason_code, string x_response_reason_text, string x_auth_code, string x_avs_code, string x_trans_id, string x_invoice_num, string x_description, decimal x_amount, string x_method, string x_type, string x_cust_id, string x_first_name, string x_last_name, string x_company, string x_address, string x_city, string x_state, string x_zip, string x_country, string x_phone, string x_fax, string x_email, string x_ship_to_first_name, string x_ship_to_last_name, string x_ship_to_company, string x_ship_to_address, string x_ship_to_city, string x_ship_to_state, string x_ship_to_zip, string x_ship_to_country, decimal x_tax, decimal x_duty, decimal x_freight, string x_tax_exempt, string x_po_num, string x_MD5_Hash, string x_cvv2_resp_code, string x_cavv_response)
        {
            // Logs a payment gateway response field by field in the received order. The two int
            // codes and the amount, tax, duty and freight decimals go raw, so 0 arrives as 0;
            // every text field goes through GetNull. A new field needs the same position on both
            // sides.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddAuthorizeNetLog"), x_response_code, GetNull(x_response_subcode), x_response_reason_code,
                GetNull(x_response_reason_text), GetNull(x_auth_code), GetNull(x_avs_code), GetNull(x_trans_id), GetNull(x_invoice_num),
                GetNull(x_description), x_amount, GetNull(x_method), GetNull(x_type), GetNull(x_cust_id), GetNull(x_first_name),
                GetNull(x_last_name), GetNull(x_company), GetNull(x_address), GetNull(x_city), GetNull(x_state), GetNull(x_zip),
                GetNull(x_country), GetNull(x_phone), GetNull(x_fax), GetNull(x_email), GetNull(x_ship_to_first_name),
                GetNull(x_ship_to_last_name), GetNull(x_ship_to_company), GetNull(x_ship_to_address), GetNull(x_ship_to_city),
                GetNull(x_ship_to_state), GetNull(x_ship_to_zip), GetNull(x_ship_to_country), x_tax, x_duty, x_freight, GetNull(x_tax_exempt),
                GetNull(x_po_num), GetNull(x_MD5_Hash), GetNull(x_cvv2_resp_code), GetNull(x_cavv_response)));
        }

        public override int AddTicket(TicketInfo Ticket)
        {
            // InvoiceNo and both dates go through GetNull; PayHistID, OrderID, TicketNumber,
            // CreatedBy, UpdatedBy and PortalID are sent as they are.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddTicket"), GetNull(Ticket.InvoiceNo), Ticket.PayHistID, Ticket.OrderID, Ticket.TicketNumber,
                GetNull(Ticket.DateCreated), Ticket.CreatedBy, GetNull(Ticket.DateUpdated), Ticket.UpdatedBy, Ticket.PortalID));
        }

        public override void UpdateTicket(TicketInfo Ticket)
        {
            // Sends only fields that change after creation: no DateCreated, CreatedBy or PortalID,
            // with ID raw as the key.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateTicket"), Ticket.ID, GetNull(Ticket.InvoiceNo), Ticket.PayHistID, Ticket.OrderID,
                Ticket.TicketNumber, GetNull(Ticket.DateUpdated), Ticket.UpdatedBy);
        }

        public override void DeleteTicket(int ID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteTicket"), ID);
        }

        public override IDataReader GetTicketByID(int ID)
        {
            // Single ticket as an open reader owned by the caller.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetTicketByID"), ID);
        }

        public override IDataReader ListTicketsByPayment(int PayHistID, int PortalID)
        {
            // Tickets for one payment within a portal; ListTicketsByInvoice sends an invoice
            // number string in the first position instead.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegListTicketsByPayment"), PayHistID, PortalID);
        }

        public override IDataReader ListTicketsByInvoice(string InvoiceNo, int PortalID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegListTicketsByInvoice"), InvoiceNo, PortalID);
        }

        public override IDataReader GetRegProducts(int productID)
        {
            // Calls RegGetProducts with a single productID, despite the plural procedure name.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetProducts"), productID);
        }

        public override DataSet ListRegProducts(int PortalId, int TabModuleId, int all, int myUserID, bool ShowProductOrdered)
        {
            // all, myUserID and ShowProductOrdered are passed unchanged after the portal and
            // module IDs, in this order, to RegListProducts.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListProducts"), PortalId, TabModuleId, all, myUserID, ShowProductOrdered);
        }

        public override DataSet ListRegProductsDropdown(int PortalId, int TabModuleId)
        {
            // Same portal and module pair as ListRegProducts, without the user and flag values,
            // sent to RegListProductsDropdown.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListProductsDropdown"), PortalId, TabModuleId);
        }

        public override DataSet ListRegProductsByPortal(int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListProductsByPortal"), PortalId);
        }

        public override DataSet ListProductsByCategoryID(int CategoryID)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListProductsByCategoryID"), CategoryID);
        }

        public override int AddRegProducts(RegProductsInfo objProducts)
        {
            // ProductID is not sent; the procedure's scalar returns the new one. CategoryID,
            // TabModuleId, PortalID and the boolean switches such as ExcludeCoupon, Recurring,
            // EnableTrial, PayInFullNow and CreateTicket go raw; prices, dates, counts, role names
            // and ticket texts go through GetNull, so an unset price can reach the procedure as
            // NULL.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddProducts"), objProducts.CategoryID, GetNull(objProducts.SortOrder), GetNull(objProducts.Price),
                GetNull(objProducts.PriceUnits), GetNull(objProducts.SalePrice), GetNull(objProducts.SaleLabel),
                GetNull(objProducts.SaleStartDate), GetNull(objProducts.SaleEndDate), GetNull(objProducts.MemberPrice),
                GetNull(objProducts.ProductName), GetNull(objProducts.ProductSKU), GetNull(objProducts.Description),
                GetNull(objProducts.StartDate), GetNull(objProducts.EndDate), GetNull(objProducts.QuantityOnHand), objProducts.ExcludeCoupon,
                objProducts.UserEnteredAmount, objProducts.ShowQuantity, objProducts.TaxExempt, objProducts.RequireLogin, objProducts.Recurring,
                GetNull(objProducts.SubscriptionInterval), GetNull(objProducts.RecurringOccurances), GetNull(objProducts.RecurringStartDate),
                GetNull(objProducts.RecurStartDateSetup), GetNull(objProducts.RecurStartYear), objProducts.RecurCostUpFront,
                objProducts.EnableRecurAmount, GetNull(objProducts.RecurAmount), GetNull(objProducts.RecurDepositAmount),
                GetNull(objProducts.RecurMsg), objProducts.EnableTrial, GetNull(objProducts.TrialInterval), GetNull(objProducts.TrialOccurences),
                GetNull(objProducts.TrialAmount), objProducts.TrialCostUpFront, GetNull(objProducts.AddDNNRole),
                GetNull(objProducts.RoleExpireDays), GetNull(objProducts.RoleEffectiveDays), GetNull(objProducts.RemoveDNNRole),
                GetNull(objProducts.ConditionalDNNRole), GetNull(objProducts.CreatedByUser), GetNull(objProducts.CreatedDate),
                objProducts.TabModuleId, objProducts.PortalID, GetNull(objProducts.ThumbImage), objProducts.PayInFullNow,
                GetNull(objProducts.Manufacturer), objProducts.CreateTicket, GetNull(objProducts.TicketType),
                GetNull(objProducts.TicketPriority), GetNull(objProducts.TicketStatus), GetNull(objProducts.TicketCategory),
                GetNull(objProducts.TicketSubject), GetNull(objProducts.TicketComment), GetNull(objProducts.TicketTags),
                GetNull(objProducts.TicketAddOrgTags), GetNull(objProducts.TicketRemoveOrgTags)));
        }

        public override void UpdateRegProducts(RegProductsInfo objProducts)
        {
            // Same values and order as AddRegProducts with ProductID first, including
            // CreatedByUser and CreatedDate, so the creation fields are sent on every update as
            // well.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateProducts"), objProducts.ProductID, objProducts.CategoryID, GetNull(objProducts.SortOrder),
                GetNull(objProducts.Price), GetNull(objProducts.PriceUnits), GetNull(objProducts.SalePrice), GetNull(objProducts.SaleLabel),
                GetNull(objProducts.SaleStartDate), GetNull(objProducts.SaleEndDate), GetNull(objProducts.MemberPrice),
                GetNull(objProducts.ProductName), GetNull(objProducts.ProductSKU), GetNull(objProducts.Description),
                GetNull(objProducts.StartDate), GetNull(objProducts.EndDate), GetNull(objProducts.QuantityOnHand), objProducts.ExcludeCoupon,
                objProducts.UserEnteredAmount, objProducts.ShowQuantity, objProducts.TaxExempt, objProducts.RequireLogin, objProducts.Recurring,
                GetNull(objProducts.SubscriptionInterval), GetNull(objProducts.RecurringOccurances), GetNull(objProducts.RecurringStartDate),
                GetNull(objProducts.RecurStartDateSetup), GetNull(objProducts.RecurStartYear), objProducts.RecurCostUpFront,
                objProducts.EnableRecurAmount, GetNull(objProducts.RecurAmount), GetNull(objProducts.RecurDepositAmount),
                GetNull(objProducts.RecurMsg), objProducts.EnableTrial, GetNull(objProducts.TrialInterval), GetNull(objProducts.TrialOccurences),
                GetNull(objProducts.TrialAmount), objProducts.TrialCostUpFront, GetNull(objProducts.AddDNNRole),
                GetNull(objProducts.RoleExpireDays), GetNull(objProducts.RoleEffectiveDays), GetNull(objProducts.RemoveDNNRole),
                GetNull(objProducts.ConditionalDNNRole), GetNull(objProducts.CreatedByUser), GetNull(objProducts.CreatedDate),
                objProducts.TabModuleId, objProducts.PortalID, GetNull(objProducts.ThumbImage), objProducts.PayInFullNow,
                GetNull(objProducts.Manufacturer), objProducts.CreateTicket, GetNull(objProducts.TicketType),
                GetNull(objProducts.TicketPriority), GetNull(objProducts.TicketStatus), GetNull(objProducts.TicketCategory),
                GetNull(objProducts.TicketSubject), GetNull(objProducts.TicketComment), GetNull(objProducts.TicketTags),
                GetNull(objProducts.TicketAddOrgTags), GetNull(objProducts.TicketRemoveOrgTags));
        }

        public override void DeleteRegProducts(int productID)
        {
            // Sends only the product key.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteProducts"), productID);
        }

        public override void UpdateProductQtyOnHand(int productID, int qtyPurchased)
        {
            // Sends qtyPurchased as given next to the product ID; what RegUpdateProductQtyOnHand
            // does with it is decided by that procedure.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateProductQtyOnHand"), productID, qtyPurchased);
        }

        public override decimal GetUnitCost(int productID)
        {
            // Convert.ToDecimal returns 0 when no row comes back and throws InvalidCastException
            // when the column is NULL, so a product without a row and a cost of 0 give the same
            // result.
            return Convert.ToDecimal(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegGetUnitCost"), productID));
        }

        public override IDataReader GetProductDiscount(int ProductID, int RoleID)
        {
            // Discount lookup by product and role ID; GetProductDiscountByUser sends a user name
            // in the second position instead.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetProductDiscount"), ProductID, RoleID);
        }

        public override IDataReader GetProductDiscountByUser(int ProductID, string MyUserName)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetProductDiscountByUser"), ProductID, MyUserName);
        }

        public override DataSet ListProductDiscount(int ProductID)
        {
            // All discounts for one product as a detached DataSet.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListProductDiscount"), ProductID);
        }

        public override int AddProductDiscount(int ProductID, int RoleID, string UserName, decimal DiscountPercent, decimal DiscountAmount, string DiscountName)
        {
            // ProductID, RoleID and both decimal amounts go raw; UserName and DiscountName go
            // through GetNull, so a discount can carry a role, a user name or both.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddProductDiscount"), ProductID, RoleID, GetNull(UserName), DiscountPercent, DiscountAmount,
                GetNull(DiscountName)));
        }

        public override void UpdateProductDiscount(int DiscountID, int RoleID, string UserName, decimal DiscountPercent, decimal DiscountAmount, string DiscountName)
        {
            // Keyed by DiscountID and carries no ProductID, so this call cannot move a discount to
            // another product.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateProductDiscount"), DiscountID, RoleID, GetNull(UserName), DiscountPercent, DiscountAmount,
                GetNull(DiscountName));
        }

        public override void DeleteProductDiscount(int DiscountID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteProductDiscount"), DiscountID);
        }

        public override DataSet ListProductHideRoles(int productID)
        {
            // Lists hidden roles by product ID.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListProductHideRoles"), productID);
        }

        public override void DeleteProductHideRole(int productID)
        {
            // Takes only a product ID, so it is keyed by product rather than by role;
            // AddProductHideRole is the shown call that creates product and role pairs.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteProductHideRole"), productID);
        }

        public override void AddProductHideRole(int productID, int roleID)
        {
            // Both IDs go raw and nothing is returned.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegAddProductHideRole"), productID, roleID);
        }

        public override IDataReader GetCategory(int categoryID)
        {
            // Single category as an open reader owned by the caller.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetCategory"), categoryID);
        }

        public override DataSet ListCategory(int tabModuleId, int portalId)
        {
            // Categories of one module instance and portal; ListCategoryByPortal sends the portal
            // alone.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListCategory"), tabModuleId, portalId);
        }

        public override DataSet ListCategoryByPortal(int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListCategoryByPortal"), PortalId);
        }

        public override DataSet ListCatSubCat(int tabModuleId, int portalId)
        {
            // Same module and portal pair as ListCategory, sent to RegListCatSubCat.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListCatSubCat"), tabModuleId, portalId);
        }

        public override int AddCategory(RegCategoryInfo objCategory)
        {
            // ParentID, TabModuleId and PortalID go raw; name, description, dates and SortOrder go
            // through GetNull, so a DNN null SortOrder becomes NULL. Returns the new ID as the
            // procedure's scalar.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddCategory"), objCategory.ParentID, GetNull(objCategory.CategoryName),
                GetNull(objCategory.CatDescription), GetNull(objCategory.StartDate), GetNull(objCategory.EndDate), objCategory.TabModuleId,
                GetNull(objCategory.SortOrder), objCategory.PortalID));
        }

        public override void UpdateCategory(RegCategoryInfo objCategory)
        {
            // Same order as AddCategory with CategoryID first; ParentID is part of every update.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateCategory"), objCategory.CategoryID, objCategory.ParentID, GetNull(objCategory.CategoryName),
                GetNull(objCategory.CatDescription), GetNull(objCategory.StartDate), GetNull(objCategory.EndDate), objCategory.TabModuleId,
                GetNull(objCategory.SortOrder), objCategory.PortalID);
        }

        public override void DeleteCategory(int categoryID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteCategory"), categoryID);
        }

        public override IDataReader GetEmailTemplate(int templateID, int moduleId)
        {
            // Template by ID together with a module ID; GetEmailTemplateByName sends a name string
            // in the first position instead.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetEmailTemplate"), templateID, moduleId);
        }

        public override IDataReader GetEmailTemplateByName(string Name, int moduleId)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetEmailTemplateByName"), Name, moduleId);
        }

        public override IDataReader ListEmailTemplate()
        {
            // No values supplied, so the procedure is called without parameter discovery.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegListEmailTemplate"));
        }

        public override IDataReader ListEmailTemplatesByModuleID(int moduleId)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegListEmailTemplatesByModuleID"), moduleId);
        }

        public override int AddEmailTemplate(int moduleID, string name, string subject, string template)
        {
            // moduleID goes raw; name, subject and template body go through GetNull.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddEmailTemplate"), moduleID, GetNull(name), GetNull(subject), GetNull(template)));
        }

        public override void UpdateEmailTemplate(int templateID, int moduleID, string name, string subject, string template)
        {
            // Keyed by templateID; moduleID is sent as well, so the template's module is rewritten
            // on each update.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateEmailTemplate"), templateID, moduleID, GetNull(name), GetNull(subject), GetNull(template));
        }

        public override void DeleteEmailTemplate(int templateID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteEmailTemplate"), templateID);
        }

        public override IDataReader GetPageTemplate(string name, int tabModuleID, int portalID)
        {
            // name, tabModuleID and portalID together select the template; all three go raw here.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetPageTemplate"), name, tabModuleID, portalID);
        }

        public override IDataReader ListPageTemplatesByPortalID(int tabModuleID, int portalID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegListPageTemplatesByPortalID"), tabModuleID, portalID);
        }

        public override void AddPageTemplate(string name, int tabModuleID, int portalID)
        {
            // Add and Update send the same three values and no separate key: name through GetNull,
            // then the module and portal IDs raw.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegAddPageTemplate"), GetNull(name), tabModuleID, portalID);
        }

        public override void UpdatePageTemplate(string name, int tabModuleID, int portalID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdatePageTemplate"), GetNull(name), tabModuleID, portalID);
        }

        public override void DeletePageTemplate(string name, int tabModuleID, int portalID)
        {
            // name goes raw here, while AddPageTemplate and UpdatePageTemplate wrap it in GetNull.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeletePageTemplate"), name, tabModuleID, portalID);
        }

        public override IDataReader GetCoupons(int couponID)
        {
            // The int overload looks up by ID through RegGetCoupons, the string overload by code
            // through RegGetCouponsByCode. The overload is chosen at compile time from the
            // argument type, so GetCoupons("5") searches by code, not by ID 5.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetCoupons"), couponID);
        }

        public override IDataReader GetCoupons(string couponCode)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetCouponsByCode"), couponCode);
        }

        public override int AddCoupons(string couponCode, string couponName, double couponAmount, string createdByUser, DateTime createdDate, double discountPercent, bool discountFirstPaymentOnly, DateTime validFrom, DateTime validTo, int maxUsage)
        {
            // couponAmount and discountPercent are doubles sent raw, as are
            // discountFirstPaymentOnly and maxUsage; only the strings and dates go through
            // GetNull. Returns the new coupon ID as the procedure's scalar.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddCoupons"), GetNull(couponCode), GetNull(couponName), couponAmount, GetNull(createdByUser),
                GetNull(createdDate), discountPercent, discountFirstPaymentOnly, GetNull(validFrom), GetNull(validTo), maxUsage));
        }

        public override void UpdateCoupons(int couponID, string couponCode, string couponName, double couponAmount, string createdByUser, DateTime createdDate, double discountPercent, bool discountFirstPaymentOnly, DateTime validFrom, DateTime validTo, int maxUsage)
        {
            // Same order as AddCoupons with couponID first; createdByUser and createdDate are sent
            // again on every update.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateCoupons"), couponID, GetNull(couponCode), GetNull(couponName), couponAmount,
                GetNull(createdByUser), GetNull(createdDate), discountPercent, discountFirstPaymentOnly, GetNull(validFrom), GetNull(validTo),
                maxUsage);
        }

        public override DataSet ListCoupons()
        {
            // No values supplied, so SqlHelper calls the procedure without parameter discovery.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListCoupons"));
        }

        public override IDataReader CouponsByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string Filter)
        {
            // Paged coupon list as an open reader; the paging and sort values go raw.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegCouponsByFilter"), PageNum, PageSize, SortField, SortOrder, Filter);
        }

        public override void DeleteCoupons(int couponID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteCoupons"), couponID);
        }

        public override int GetCouponUsage(string couponCode, int portalID)
        {
            // couponCode goes raw. Convert.ToInt32 returns 0 when the procedure returns no row,
            // the same as a usage count of 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegGetCouponUsage"), couponCode, portalID));
        }

        public override DataSet ListNewMemberByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            // Paging and sorting first, then search text, CustomerID, dates and scope IDs, all
            // raw; GetNewMemberCountByFilter takes the same filters without paging.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListNewMemberByFilter"), PageNum, PageSize, SortField, SortOrder, SearchText, CustomerID, FromDate,
                ToDate, TabModuleId, PortalId);
        }

        public override int GetNewMemberCountByFilter(string SearchText, int CustomerID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            // Count companion to ListNewMemberByFilter; no row gives 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegGetNewMemberCountByFilter"), SearchText, CustomerID, FromDate, ToDate, TabModuleId, PortalId));
        }

        public override DataSet RegListNewMembers(int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListNewMembers"), PortalId);
        }

        public override void UpdateApproveFlag(int CustomerID, bool Approved)
        {
            // Approved is a bool sent raw with the customer ID.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateApproveFlag"), CustomerID, Approved);
        }

        public override DataSet ListModerationInvoices(string moderateSproc, int PageNum, int PageSize, string SortField, string SortOrder, int CategoryId, int Approved, int PortalId, int TabModuleID)
        {
            // The procedure name comes from the caller and skips ModuleQualifier: with owner
            // "dbo." and qualifier "dnn_", a moderateSproc of "MyModerate" runs
            // "dbo.dnn_MyModerate". The caller's string is appended as is, so it must already hold
            // any module prefix.
            return SqlHelper.ExecuteDataset(ConnectionString, DatabaseOwner + ObjectQualifier + moderateSproc, PageNum, PageSize, SortField, SortOrder, CategoryId, Approved, PortalId,
                TabModuleID);
        }

        public override void UpdateModerationInvoice(string moderateSprocUpdate, int invoiceId, DateTime startDate)
        {
            // Builds its name the same way as ListModerationInvoices; startDate goes through
            // GetNull, invoiceId raw.
            SqlHelper.ExecuteNonQuery(ConnectionString, DatabaseOwner + ObjectQualifier + moderateSprocUpdate, invoiceId, GetNull(startDate));
        }

        public override DataSet DailySalesReport(int PortalId, DateTime FromDate, DateTime ToDate)
        {
            // Portal and date range go raw; the dates are not mapped to NULL.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegDailySalesReport"), PortalId, FromDate, ToDate);
        }

        public override DataSet TotalSalesByProduct(int PortalId, DateTime FromDate, DateTime ToDate)
        {
            // Same portal and date range values as DailySalesReport, sent to
            // RegTotalSalesByProduct.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegTotalSalesByProduct"), PortalId, FromDate, ToDate);
        }

        public override IDataReader ListRegFileUpload(int PayHistID)
        {
            // Upload rows for one payment as an open reader; the caller closes it.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegListFileUpload"), PayHistID);
        }

        public override int AddRegFileUpload(int payHistID, string fileName, string userName, DateTime createDate)
        {
            // payHistID goes raw; fileName, userName and createDate go through GetNull. Returns
            // the new ID as the procedure's scalar.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddFileUpload"), payHistID, GetNull(fileName), GetNull(userName), GetNull(createDate)));
        }

        public override DataSet ListNewMemberSNByFilter(int PageNum, int PageSize, string SortField, string SortOrder, string SearchText, int CustomerID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            // Same argument layout as ListNewMemberByFilter, sent to the SN procedure;
            // GetNewMemberSNCountByFilter is its count.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListNewMemberSNByFilter"), PageNum, PageSize, SortField, SortOrder, SearchText, CustomerID, FromDate,
                ToDate, TabModuleId, PortalId);
        }

        public override int GetNewMemberSNCountByFilter(string SearchText, int CustomerID, DateTime FromDate, DateTime ToDate, int TabModuleId, int PortalId)
        {
            // Count companion to ListNewMemberSNByFilter; 0 when no row comes back.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegGetNewMemberSNCountByFilter"), SearchText, CustomerID, FromDate, ToDate, TabModuleId, PortalId));
        }

        public override IDataReader ListSerialNumbersToReset(int PortalId)
        {
            // Serial numbers due for reset within a portal; ListSerialNumbersToResetAdmin takes a
            // single SerialNumberID instead.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegListSerialNumbersToReset"), PortalId);
        }

        public override IDataReader ListSerialNumbersToResetAdmin(int SerialNumberID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegListSerialNumbersToResetAdmin"), SerialNumberID);
        }

        public override DataSet ListNewMembersSN(int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListNewMembersSN"), PortalId);
        }

        public override DataSet RegListCustomerSN(int CustomerID)
        {
            // Serial numbers for one customer ID as a DataSet; GetCustomerSerialNumber looks up by
            // login instead.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListCustomerSN"), CustomerID);
        }

        public override DataSet GetCustomerSerialNumber(string dnnLogin)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegGetCustomerSerialNumber"), dnnLogin);
        }

        public override IDataReader GetSerialNumber()
        {
            // No values supplied; GetOpenSerialNumber does the same against
            // RegGetOpenSerialNumber.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetSerialNumber"));
        }

        public override IDataReader GetOpenSerialNumber()
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetOpenSerialNumber"));
        }

        public override int AddSerialNumber(string serialNumber)
        {
            // serialNumber goes through GetNull; returns the new ID as the procedure's scalar.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddSerialNumber"), GetNull(serialNumber)));
        }

        public override void UpdateSerialNumber(int serialNumberID, string serialNumber, string status, int customerID, DateTime occurDate, bool newMember, int visits, DateTime expirationDate)
        {
            // serialNumberID, customerID, newMember and visits go raw; the serial string and
            // status through GetNull, and occurDate and expirationDate through GetNull so DNN null
            // dates become NULL.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateSerialNumber"), serialNumberID, GetNull(serialNumber), GetNull(status), customerID,
                GetNull(occurDate), newMember, visits, GetNull(expirationDate));
        }

        public override void UpdateSerialNumberMonthEnd(int serialNumberID, DateTime occurDate, bool newMember)
        {
            // Narrow variant of UpdateSerialNumber that sends only the occur date and the
            // newMember flag.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateSerialNumberMonthEnd"), serialNumberID, GetNull(occurDate), newMember);
        }

        public override void DeleteSerialNumber(int serialNumberID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteSerialNumber"), serialNumberID);
        }

        public override void ApproveSerialNumber(int serialNumberID)
        {
            // Sends only the serial number's ID.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegApproveSerialNumber"), serialNumberID);
        }

        public override DataSet ListTransactions(int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListTransactions"), PortalId);
        }

        public override DataSet ListTransactionsByTHID(int TranHeaderID)
        {
            // Lines of one transaction header as a DataSet.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListTransactionsByTHID"), TranHeaderID);
        }

        public override DataSet ListTransactionsByLogin(string dnnLogin)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListTransactionsByLogin"), dnnLogin);
        }

        public override DataSet PivotTransactionsByLogin(string dnnLogin)
        {
            // Takes the same login as ListTransactionsByLogin but calls
            // RegPivotTransactionsByLogin.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegPivotTransactionsByLogin"), dnnLogin);
        }

        public override IDataReader GetTranDetail(int TranDetailID)
        {
            // Single detail row as an open reader owned by the caller.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetTranDetail"), TranDetailID);
        }

        public override int AddTranDetail(RegTranDetailInfo objTran)
        {
            // TranHeaderID is sent raw, so it must hold the header's ID, as returned by
            // AddTranHeader; ProductID, CategoryID, UDCheckbox1 and PortalID are also raw, the
            // amounts, texts and dates go through GetNull.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddTranDetail"), objTran.TranHeaderID, objTran.ProductID, objTran.CategoryID, GetNull(objTran.Amount),
                GetNull(objTran.Quantity), GetNull(objTran.Status), GetNull(objTran.OtherProductName), GetNull(objTran.Notes),
                objTran.UDCheckbox1, GetNull(objTran.UDTextbox1), GetNull(objTran.IPAddress), GetNull(objTran.ModifiedBy),
                GetNull(objTran.DateModified), objTran.PortalID));
        }

        public override void UpdateTranDetail(RegTranDetailInfo objTran)
        {
            // Same order as AddTranDetail with TranDetailID first.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateTranDetail"), objTran.TranDetailID, objTran.TranHeaderID, objTran.ProductID, objTran.CategoryID,
                GetNull(objTran.Amount), GetNull(objTran.Quantity), GetNull(objTran.Status), GetNull(objTran.OtherProductName),
                GetNull(objTran.Notes), objTran.UDCheckbox1, GetNull(objTran.UDTextbox1), GetNull(objTran.IPAddress),
                GetNull(objTran.ModifiedBy), GetNull(objTran.DateModified), objTran.PortalID);
        }

        public override void DeleteTranDetail(int TranDetailID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteTranDetail"), TranDetailID);
        }

        public override IDataReader GetTranHeader(int TranHeaderID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetTranHeader"), TranHeaderID);
        }

        public override int AddTranHeader(RegTranHeaderInfo objTran)
        {
            // TransDate, Status, Notes, IPAddress, ModifiedBy and DateModified go through GetNull;
            // CustomerID, TranTypeID and PortalID raw. The new header ID comes back as the
            // procedure's scalar.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddTranHeader"), objTran.CustomerID, objTran.TranTypeID, GetNull(objTran.TransDate),
                GetNull(objTran.Status), GetNull(objTran.Notes), GetNull(objTran.IPAddress), GetNull(objTran.ModifiedBy),
                GetNull(objTran.DateModified), objTran.PortalID));
        }

        public override void UpdateTranHeader(RegTranHeaderInfo objTran)
        {
            // Same order as AddTranHeader with TranHeaderID first.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateTranHeader"), objTran.TranHeaderID, objTran.CustomerID, objTran.TranTypeID,
                GetNull(objTran.TransDate), GetNull(objTran.Status), GetNull(objTran.Notes), GetNull(objTran.IPAddress),
                GetNull(objTran.ModifiedBy), GetNull(objTran.DateModified), objTran.PortalID);
        }

        public override void DeleteTranHeader(int TranDetailID)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteTranHeader"), TranDetailID);
        }

        public override DataSet TranTotalAmountByCat(int PortalId)
        {
            // Totals per category for one portal.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegTranTotalAmountByCat"), PortalId);
        }

        public override DataSet ListTranType(int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListTranType"), PortalId);
        }

        public override IDataReader GetTranTypeByName(string TranType, int PortalID)
        {
            // TranType name and PortalID go raw; the reader must be closed by the caller.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetTranTypeByName"), TranType, PortalID);
        }

        public override IDataReader GetBillMgrCustomerByID(int customerID, string IntegrationType)
        {
            // The name lacks the Reg prefix but still gets owner, qualifier and Valvilio_, for
            // example "dbo.dnn_Valvilio_BillMgrGetCustomerByID". IntegrationType goes raw.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("BillMgrGetCustomerByID"), customerID, IntegrationType);
        }

        public override IDataReader GetClubByClubCode(string ClubCode)
        {
            // ClubCode goes raw.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetClubByClubCode"), ClubCode);
        }

        public override IDataReader GetRegSettings(int TabModuleID, int PortalID)
        {
            // Settings of one module instance and portal; GetRegSettingsScheduler sends the portal
            // alone.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetSettings"), TabModuleID, PortalID);
        }

        public override IDataReader GetRegSettingsScheduler(int PortalID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetSettingsScheduler"), PortalID);
        }

        public override void AddRegSettings(bool enableGava, string gavaToken, bool testMode, string step1ListBox, string confListBox, string billingTerms, int TabModuleID, int PortalID)
        {
            // The two booleans go raw, the token and the three texts through GetNull, and
            // TabModuleID and PortalID come last.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegAddSettings"), enableGava, GetNull(gavaToken), testMode, GetNull(step1ListBox), GetNull(confListBox),
                GetNull(billingTerms), TabModuleID, PortalID);
        }

        public override void UpdateRegSettings(bool enableGava, string gavaToken, bool testMode, string step1ListBox, string confListBox, string billingTerms)
        {
            // Sends no TabModuleID or PortalID, unlike AddRegSettings, so no row key comes from
            // this call.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateSettings"), enableGava, GetNull(gavaToken), testMode, GetNull(step1ListBox),
                GetNull(confListBox), GetNull(billingTerms));
        }

        public override void UpdateRegSettingsGavaToken(string gavaToken)
        {
            // Sends only the token, through GetNull.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateSettingsGavaToken"), GetNull(gavaToken));
        }

        public override IDataReader ListRegTheme()
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegListTheme"));
        }

        public override DataSet GetCountry()
        {
            // Names without Reg still receive the Valvilio_ prefix, so this calls owner +
            // qualifier + "Valvilio_GetCountry"; GetStates follows the same rule.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("GetCountry"));
        }

        public override DataSet GetStates(string countryCode)
        {
            // countryCode goes raw.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("GetStates"), countryCode);
        }

        public override int AddClientActivityLog(ActivityLogInfo activityLog)
        {
            // UserID, ImpersonateUserID, CreatedBy, UpdatedBy and PortalID go raw; Action,
            // Description, Category and both dates go through GetNull. Returns the new ID as the
            // procedure's scalar.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("AddClientActivityLog"), activityLog.UserID, activityLog.ImpersonateUserID, GetNull(activityLog.Action),
                GetNull(activityLog.Description), GetNull(activityLog.Category), GetNull(activityLog.DateCreated),
                GetNull(activityLog.DateUpdated), activityLog.CreatedBy, activityLog.UpdatedBy, activityLog.PortalID));
        }

        public override DataSet RegListCreditCategories(int PortalID)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListCreditCategories"), PortalID);
        }

        public override decimal RegGetCustomerCreditMemo(string DNNLogin)
        {
            // Convert.ToDecimal gives 0 when no row comes back and throws InvalidCastException
            // when the column is NULL.
            return Convert.ToDecimal(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegGetCustomerCreditMemo"), DNNLogin));
        }

        public override DataSet GetMyTabModuleSetting(int TabModuleId, string SettingName)
        {
            // Returns the matching rows as a DataSet, while GetSettings returns one scalar as a
            // string.
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegGetMyTabModuleSetting"), TabModuleId, SettingName);
        }

        public override IDataReader GetProductName(string dnnlogin)
        {
            // dnnlogin goes raw; the caller closes the reader.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetProductName"), dnnlogin);
        }

        public override string GetDNNLogin(int CustomerID)
        {
            // Convert.ToString gives "" both for no row and for a NULL column.
            return Convert.ToString(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegGetDNNLogin"), CustomerID));
        }

        public override string GetSettings(int TabModuleId, string SettingName)
        {
            // Calls RegGetSetting in the singular; a missing setting gives "" rather than null.
            return Convert.ToString(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegGetSetting"), TabModuleId, SettingName));
        }

        public override void UpdateUserRole(int UserRoleID, DateTime EffectiveDate, DateTime ExpiryDate)
        {
            // Both dates go through GetNull, so passing DNN's null date as ExpiryDate sends NULL.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateUserRole"), UserRoleID, GetNull(EffectiveDate), GetNull(ExpiryDate));
        }

        public override DataSet ListDNNProfileFields(int PortalId)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, GetFullyQualifiedName("RegListDNNProfileFields"), PortalId);
        }

        public override DateTime GetInstallDate()
        {
            // Convert.ToDateTime returns DateTime.MinValue when no row comes back and throws
            // InvalidCastException when the column is NULL.
            return Convert.ToDateTime(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegGetInstallDate")));
        }

        public override IDataReader GetLicense(int LicenseKeyID)
        {
            // Single license by ID as an open reader; ListLicense takes a portal ID instead.
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegGetLicense"), LicenseKeyID);
        }

        public override IDataReader ListLicense(int PortalID)
        {
            return SqlHelper.ExecuteReader(ConnectionString, GetFullyQualifiedName("RegListLicense"), PortalID);
        }

        public override int AddLicense(string HostName, string LicenseKey, DateTime CreateDate, int CreatedByUser, int PortalID)
        {
            // HostName, LicenseKey and CreateDate go through GetNull; CreatedByUser and PortalID
            // go raw. Returns the new ID as the procedure's scalar.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionString, GetFullyQualifiedName("RegAddLicense"), GetNull(HostName), GetNull(LicenseKey), GetNull(CreateDate), CreatedByUser, PortalID));
        }

        public override void UpdateLicense(int LicenseKeyID, string HostName, string LicenseKey, DateTime CreateDate, int CreatedByUser)
        {
            // Same fields as AddLicense with LicenseKeyID first and without PortalID.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegUpdateLicense"), LicenseKeyID, GetNull(HostName), GetNull(LicenseKey), GetNull(CreateDate),
                CreatedByUser);
        }

        public override void DeleteLicense(int LicenseKeyID)
        {
            // Sends only the license key ID.
            SqlHelper.ExecuteNonQuery(ConnectionString, GetFullyQualifiedName("RegDeleteLicense"), LicenseKeyID);
        }

        public override DataSet Execute(string sql)
        {
            // Runs the text as a CommandType.Text batch with no parameters and without the owner
            // or qualifier prefixes, so table and procedure names inside sql must be written in
            // full; each result set becomes a table of the returned DataSet.
            return SqlHelper.ExecuteDataset(ConnectionString, CommandType.Text, sql);
        }
        #endregion
    }
}
