/*
 * Carries one subscription record: its ids, product name, four dates, gateway transaction and
 * customer references, login, name, postal address and portal. It has no behaviour, and every
 * property passes straight through to its backing field without checks. It is marked serializable
 * so that whole instances can be kept in session or view state stores that serialize their
 * contents.
 */
namespace Valvilio.DNN.Modules.Registration
{
    using System;

    /// <summary>
    /// The runtime's serialization copies all the private fields below, so a new field must also be
    /// serializable for stored instances to keep working.
    /// </summary>
    [Serializable]
    public class SubscriptionInfo
    {

        private int _subscriptionID;
        private int _customerID;
        /// <summary>
        /// Defaults to 0 when a record is built without payment history, like every int field here.
        /// </summary>
        private int _payHistID;
        private string _productName;
        private DateTime _createDate;
        /// <summary>
        /// DateTime is a value type, so an unset date holds DateTime.MinValue rather than null. For
        /// example, a record never given a cancel date reports DateTime.MinValue from CancelDate.
        /// </summary>
        private DateTime _cancelDate;
        private DateTime _subStartDate;
        /// <summary>
        /// Nothing checks that the end date falls on or after SubStartDate.
        /// </summary>
        private DateTime _subEndDate;
        /// <summary>
        /// The string fields below start as null and may stay null if the filler leaves them unset.
        /// </summary>
        private string _TransID;
        private string _GwCustID;
        private string _DNNLogin;
        private string _FirstName;
        private string _LastName;
        private string _Address1;
        private string _Address2;
        private string _City;
        private string _State;
        private string _Country;
        private string _Zip;
        private int _PortalID;

        /// <summary>
        /// Only this empty constructor exists, so callers set each value through its property one
        /// at a time.
        /// </summary>
        public SubscriptionInfo()
        {
        }


        #region Public Members
        public int SubscriptionID
        {
            get { return _subscriptionID; }
            set { _subscriptionID = value; }
        }
        public int CustomerID
        {
            get { return _customerID; }
            set { _customerID = value; }
        }
        public int PayHistID
        {
            get { return _payHistID; }
            set { _payHistID = value; }
        }
    
        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }
      
        public DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }
        public DateTime CancelDate
        {
            get { return _cancelDate; }
            set { _cancelDate = value; }
        }
        public DateTime SubStartDate
        {
            get { return _subStartDate; }
            set { _subStartDate = value; }
        }
        public DateTime SubEndDate
        {
            get { return _subEndDate; }
            set { _subEndDate = value; }
        }
   
        /// <summary>
        /// TransID and GwCustID are stored as opaque strings and never parsed here.
        /// </summary>
        public string TransID
        {
            get { return _TransID; }
            set { _TransID = value; }
        }
        public string GwCustID
        {
            get { return _GwCustID; }
            set { _GwCustID = value; }
        }
        /// <summary>
        /// DNNLogin has no link to a user object in this class. It is just the stored text.
        /// </summary>
        public string DNNLogin
        {
            get { return _DNNLogin; }
            set { _DNNLogin = value; }
        } 
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }
        public string Address1
        {
            get { return _Address1; }
            set { _Address1 = value; }
        }
        public string Address2
        {
            get { return _Address2; }
            set { _Address2 = value; }
        }
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }
        public string State
        {
            get { return _State; }
            set { _State = value; }
        }
        public string Country
        {
            get { return _Country; }
            set { _Country = value; }
        }
                  
        /// <summary>
        /// Zip is a string, so leading zeros and letters survive unchanged.
        /// </summary>
        public string Zip
        {
            get { return _Zip; }
            set { _Zip = value; }
        }
        /// <summary>
        /// Stored without validation, so 0 is kept when no portal was assigned.
        /// </summary>
        public int PortalID
        {
            get { return _PortalID; }
            set { _PortalID = value; }
        }
        #endregion
    }
}
