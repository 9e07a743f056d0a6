/*
 * Holds one subscription record as plain get/set properties over private fields, with no checks or
 * logic of its own. Its integer IDs link it to a customer and a payment-history entry. Four dates
 * carry the subscription's timing, alongside the TransID and DNNLogin strings.
 */
using System;
using Microsoft.ApplicationBlocks.Data;

namespace Valvilio.DNN.Modules.BillingMgr
{
    public class BillMgrSubscriptionInfo
    {
        private int _subscriptionID;
        private int _customerID;
        private int _payHistID;
        private string _productName;
        private DateTime _createDate;
        private DateTime _cancelDate;
        private DateTime _subStartDate;
        private DateTime _subEndDate;
        private string _TransID;
        private string _DNNLogin;

        /// <summary>
        /// Leaves every field at its default: IDs at 0, strings null and dates at
        /// DateTime.MinValue, since none of the DateTime fields is nullable. An unset CancelDate
        /// therefore reads as DateTime.MinValue, not as null.
        /// </summary>
        public BillMgrSubscriptionInfo()
        {
        }

        public int SubscriptionID
        {
            get => _subscriptionID;
            set => _subscriptionID = value;
        }

        public int CustomerID
        {
            get => _customerID;
            set => _customerID = value;
        }

        public int PayHistID
        {
            get => _payHistID;
            set => _payHistID = value;
        }

        public string ProductName
        {
            get => _productName;
            set => _productName = value;
        }

        public DateTime CreateDate
        {
            get => _createDate;
            set => _createDate = value;
        }

        public DateTime CancelDate
        {
            get => _cancelDate;
            set => _cancelDate = value;
        }

        public DateTime SubStartDate
        {
            get => _subStartDate;
            set => _subStartDate = value;
        }

        public DateTime SubEndDate
        {
            get => _subEndDate;
            set => _subEndDate = value;
        }

        public string TransID
        {
            get => _TransID;
            set => _TransID = value;
        }

        public string DNNLogin
        {
            get => _DNNLogin;
            set => _DNNLogin = value;
        }
    }
}
