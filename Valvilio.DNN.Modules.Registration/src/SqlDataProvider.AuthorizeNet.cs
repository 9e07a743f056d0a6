/*
 * SQL Server data access for subscription renewals and rollbacks. Each method calls a stored
 * procedure through SqlHelper, with the name prefixed by DatabaseOwner and ObjectQualifier.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Web.Configuration;
using Microsoft.ApplicationBlocks.Data;

namespace Valvilio.DNN.Modules.Registration
{
    public partial class SqlDataProvider : DataProvider
    {
        #region Constructors

        public SqlDataProvider()
        {
        }
        #endregion

        #region Properties

        #endregion
        #region AuthorizeNetFunctions

        /// <summary>
        /// The values are passed positionally, so their order must match the procedure's parameter
        /// order. NewDate may be null.
        /// </summary>
        public override void RenewSubscription(int CustomerId, int SubscriptionTypeId, DateTime? NewDate)
        {
            SqlHelper.ExecuteNonQuery(ConnectionString, DatabaseOwner + ObjectQualifier + "Registration_RenewSubscription", CustomerId, SubscriptionTypeId, NewDate);
        }
        public override int RollBack(int customerId, int Type)
        {
            // The scalar is unboxed straight to int, so a null result throws, as does a result of
            // any other type.
            return (int)(SqlHelper.ExecuteScalar(ConnectionString, DatabaseOwner + ObjectQualifier + "Registration_Rollback", customerId , Type));
        }
        #endregion
    }
}
