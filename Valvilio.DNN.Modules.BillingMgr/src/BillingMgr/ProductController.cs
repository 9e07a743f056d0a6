#region Usings

using System.Data;

using DotNetNuke.Common.Utilities;

#endregion

namespace Valvilio.DNN.Modules.BillingMgr
{
    /// <summary>
    /// Product access. The list methods return raw DataSets, while the single lookup maps to
    /// BillMgrProductInfo.
    /// </summary>
    public class ProductController
    {
        #region BillingMgrv4 Methods

        #region Public methods

        /// <summary>
        /// Gets the single Product record from the database given the product id key field.
        /// </summary>
        public BillMgrProductInfo BillMgrGetProduct(int ProductId, string integrationType)
        {
            // The lookup is scoped by integration type as well as id. The result is null when no
            // product matches.
            return (BillMgrProductInfo)CBO.FillObject(DataProvider.Instance().BillMgrGetProduct(ProductId, integrationType), typeof(BillMgrProductInfo));
        }


        /// <summary>
        /// Gets a List of all the Product recrords
        /// </summary>
        public DataSet BillMgrListProduct(int PortalId)
        {
            return DataProvider.Instance().BillMgrListProduct(PortalId);
        }


        /// <summary>
        /// Gets a List of all the Product recrords
        /// </summary>
        public DataSet BillMgrListProductCart(int PortalId)
        {
            // Cart and Reg variants take the same portal argument. Which products each returns is
            // decided by the provider.
            return DataProvider.Instance().BillMgrListProductCart(PortalId);
        }


        /// <summary>
        /// Gets a List of all the Product recrords
        /// </summary>
        public DataSet BillMgrListProductReg(int PortalId)
        {
            return DataProvider.Instance().BillMgrListProductReg(PortalId);
        }


        public int BillMgrAddProduct(BillMgrProductInfo objProduct)
        {
            return DataProvider.Instance().BillMgrAddProduct(objProduct);
        }


        public void BillMgrUpdateProduct(BillMgrProductInfo objProduct)
        {
            DataProvider.Instance().BillMgrUpdateProduct(objProduct);
        }


        public void BillMgrDeleteProduct(int ProductID)
        {
            DataProvider.Instance().BillMgrDeleteProduct(ProductID);
        }

        #endregion

        #endregion
    }
}
