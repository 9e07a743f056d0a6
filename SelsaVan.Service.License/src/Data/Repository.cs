/*
 * Reads license data from the DotNetNuke database. Object names are built from the data provider's
 * configured owner and object qualifier, which the constructor normalizes once so that each query
 * only concatenates prefixes. Callers reach the single instance through the ServiceLocator, whose
 * factory creates it.
 */
namespace SelsaVan.Service.License.Data
{
    using System;
    using DotNetNuke;
    using System.Data;
    using System.Linq;
    using System.Collections.Generic;
    using DotNetNuke.Data;
    using DotNetNuke.Framework;
    using DotNetNuke.Framework.Providers;

    public class Repository : ServiceLocator<IRepository, Repository>, IRepository
    {
        private const string ProviderType = "data";
        /// <summary>
        /// Prefix for this module's stored procedures only; table names passed to
        /// GetTableQualifiedName already carry their own prefix.
        /// </summary>
        private const string ModuleQualifier = "Valvilio_";

        protected override Func<IRepository> GetFactory()
        {
            return () => new Repository();
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the provider configuration is
        /// already loaded when the constructor reads it.
        /// </summary>
        private readonly ProviderConfiguration _providerConfiguration = ProviderConfiguration.GetProviderConfiguration(ProviderType);
        private readonly string _objectQualifier = string.Empty;
        private readonly string _databaseOwner = string.Empty;

        /// <summary>
        /// Adds the separator each prefix needs: an objectQualifier of "dnn" becomes "dnn_", and a
        /// databaseOwner of "dbo" becomes "dbo.". Empty or missing attributes are left as they are
        /// and add nothing to names when concatenated.
        /// </summary>
        public Repository()
        {
            var provider = (Provider)_providerConfiguration.Providers[_providerConfiguration.DefaultProvider];

            _objectQualifier = provider.Attributes["objectQualifier"];
            if (!string.IsNullOrEmpty(_objectQualifier) && !_objectQualifier.EndsWith("_", StringComparison.Ordinal))
            {
                _objectQualifier += "_";
            }

            _databaseOwner = provider.Attributes["databaseOwner"];
            if (!string.IsNullOrEmpty(_databaseOwner) && !_databaseOwner.EndsWith(".", StringComparison.Ordinal))
            {
                _databaseOwner += ".";
            }
        }

        public string DatabaseOwner
        {
            get { return _databaseOwner; }
        }

        public string ObjectQualifier
        {
            get { return _objectQualifier; }
        }

        /// <summary>
        /// With owner "dbo." and qualifier "dnn_", "RegListLicense" becomes "dbo.dnn_" followed by
        /// the module prefix and "RegListLicense".
        /// </summary>
        private string GetFullyQualifiedName(string StoredProcedure)
        {
            return DatabaseOwner + ObjectQualifier + ModuleQualifier + StoredProcedure;
        }

        private string GetTableQualifiedName(string TableName)
        {
            return DatabaseOwner + ObjectQualifier + TableName;
        }
        public DateTime GetStoreMaintainDate()
        {
            using (var ctx = DataContext.Instance())
            {
                // Returns the earlier creation date of the two module tables from SQL Server's
                // sys.objects; a table that doesn't exist gets a null OBJECT_ID and drops out of
                // the match.
                return ctx.ExecuteSingleOrDefault<DateTime>(CommandType.Text, "SELECT MIN([create_date]) FROM sys.objects WHERE object_id IN (OBJECT_ID(@0), OBJECT_ID(@1))", GetTableQualifiedName("Valvilio_RegCustomer"), GetTableQualifiedName("Valvilio_RegCategory"));
            }
        }
        public ICollection<ModelDataContext.LicenseInfo> ListLicenseKeys(int portalID)
        {
            using (var ctx = DataContext.Instance())
            {
                // ToList runs the query before the data context is disposed at the end of the
                // using block.
                return ctx.ExecuteQuery<ModelDataContext.LicenseInfo>(CommandType.StoredProcedure, GetFullyQualifiedName("RegListLicense"), portalID).ToList();
            }
        }
    }

    public interface IRepository
    {
        DateTime GetStoreMaintainDate();
        ICollection<ModelDataContext.LicenseInfo> ListLicenseKeys(int portalID);
    }
}
