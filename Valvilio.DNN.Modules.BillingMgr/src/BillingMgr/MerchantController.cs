/*
 * Reads and writes merchant records through DataProvider.Instance(), turning single results into
 * MerchantInfo through CBO.FillObject and returning the provider's results otherwise.
 */
#region Usings


using DotNetNuke.Common.Utilities;

#endregion

namespace Valvilio.DNN.Modules.BillingMgr
{
    public class MerchantController
    {
        #region BillingMgrv4 Methods

        #region Public methods

        public MerchantInfo BillMgrGetMerchantByID(int merchantID)
        {
            return (MerchantInfo)CBO.FillObject(DataProvider.Instance().BillMgrGetMerchantByID(merchantID), typeof(MerchantInfo));
        }


        public MerchantInfo BillMgrListMerchant(int PortalId)
        {
            // Returns a single MerchantInfo for the portal, not a collection.
            return (MerchantInfo)CBO.FillObject(DataProvider.Instance().BillMgrListMerchant(PortalId), typeof(MerchantInfo));
        }


        public int BillMgrAddMerchant(MerchantInfo objMerchant)
        {
            // Returns the provider's int result; objMerchant itself is not updated.
            return DataProvider.Instance().BillMgrAddMerchant(objMerchant);
        }


        public void BillMgrUpdateMerchant(MerchantInfo objMerchant)
        {
            DataProvider.Instance().BillMgrUpdateMerchant(objMerchant);
        }

        #endregion

        #endregion
    }
}
