/*
 * Declares the abstract data-provider members for subscription renewal and rollback, which a
 * concrete provider implements.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Web.Configuration;
using Microsoft.ApplicationBlocks.Data;
using System.Data.Common;

namespace Valvilio.DNN.Modules.Registration
{
    public abstract partial class DataProvider
    {
        #region Private Members

        #endregion

        #region Constructors

        public DataProvider()
        {
        }
        #endregion

        #region Properties

        #endregion
        #region AuthorizeNetFunctions
        /// <summary>
        /// NewDate is nullable, so an implementation must accept a call that gives no date.
        /// </summary>
        public abstract void RenewSubscription(int CustomerId, int SubscriptionTypeId, DateTime? NewDate);
        public abstract int RollBack(int customerId, int Type);

        #endregion
    }
}
