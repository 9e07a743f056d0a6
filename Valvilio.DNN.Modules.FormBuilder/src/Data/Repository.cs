/*
 * Implements IRepository over the DNN DataContext and is reached through ServiceLocator, so
 * callers use Repository.Instance. The constructor reads the default data provider's databaseOwner
 * and objectQualifier attributes once and makes sure each ends with its separator.
 * GetFullyQualifiedName joins them with the module prefix to build stored procedure names.
 * ListRegProductsDropdown runs one such procedure and copies the rows into a list before the
 * context is disposed.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotNetNuke.Common;
using DotNetNuke.Data;
using DotNetNuke.Framework;
using DotNetNuke.Framework.Providers;
using Valvilio.DNN.Modules.FormBuilder.ModelDataContext;
using Globals = DotNetNuke.Common.Globals;

namespace Valvilio.DNN.Modules.FormBuilder.Data
{
    public class Repository : ServiceLocator<IRepository, Repository>, IRepository
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so this is already loaded when the
        /// constructor reads the default provider from it.
        /// </summary>
        private readonly ProviderConfiguration _providerConfiguration = ProviderConfiguration.GetProviderConfiguration(ProviderType);
        private readonly string _objectQualifier;
        private readonly string _databaseOwner;

        private const string ProviderType = "data";
        private const string ModuleQualifier = "Valvilio_"; //module qualifier for SQL objects is used only for the module's tables, keeping them unique within the DB.

        protected override System.Func<IRepository> GetFactory()
        {
            return () => new Repository();
        }

        public Repository()
        {
            var objProvider = (Provider)(_providerConfiguration.Providers[_providerConfiguration.DefaultProvider]);
            _objectQualifier = objProvider.Attributes["objectQualifier"];

            // Adds a trailing underscore, so a qualifier of dnn becomes dnn_; a null or empty
            // qualifier stays as it is and adds nothing to names.
            if ((!string.IsNullOrEmpty(_objectQualifier)) && (_objectQualifier.EndsWith("_", System.StringComparison.Ordinal) == false))
                _objectQualifier = _objectQualifier + "_";
            _databaseOwner = objProvider.Attributes["databaseOwner"];

            // The owner gets the same treatment with a dot: dbo becomes dbo., which gives
            // dbo.dnn_Valvilio_RegListProductsDropdown.
            if ((!string.IsNullOrEmpty(_databaseOwner)) && (_databaseOwner.EndsWith(".", System.StringComparison.Ordinal) == false))
                _databaseOwner = _databaseOwner + ".";
        }

        #region Private Members
        public string DatabaseOwner
        {
            get { return _databaseOwner; }
        }

        public string ObjectQualifier
        {
            get { return _objectQualifier; }
        }

        /// <summary>
        /// Joins the parts in a fixed order: owner, object qualifier, the Valvilio_ module prefix,
        /// then the procedure name.
        /// </summary>
        private string GetFullyQualifiedName(string StoredProcedure)
        {
            return DatabaseOwner + ObjectQualifier + ModuleQualifier + StoredProcedure;
        }
        #endregion

        public IList<RegProductsInfo> ListRegProductsDropdown(int PortalId, int TabModuleId)
        {
            IList<RegProductsInfo> items;
            using (var ctx = DataContext.Instance())
            {
                var parameter = new object[]
                                    {
                                       PortalId,
                                       TabModuleId
                                    };
                // Parameters bind by position, PortalId first and then TabModuleId. ToList runs
                // the query inside the using block, so the rows stay usable after the context is
                // disposed.
                items = ctx
                    .ExecuteQuery<RegProductsInfo>(
                    CommandType.StoredProcedure,
                    GetFullyQualifiedName("RegListProductsDropdown"),
                    parameter).ToList();
            }
            // The list comes from ToList, so it can grow; TemplateEditorModel relies on this when
            // it inserts an All entry at index 0.
            return items;
        }
    }
}
