/*
 * Holds the data for one billing product: its identity and name, two prices, stock and quantity,
 * tax flags, recurring billing and trial terms, the roles to grant or remove, and the owning
 * portal. Each public property reads and writes one private field with no checks or conversion, so
 * whatever a caller assigns is what is later read back. Several values that look numeric or
 * date-like, such as the role expiry days, trial occurrences and recurring start date, are kept as
 * strings. Any parsing of them happens in the code that uses the object.
 */
using System.Xml.Serialization;

namespace Valvilio.DNN.Modules.BillingMgr
{
    /// <summary>
    /// The BillMgrProductInfo class is used to manage Product information
    /// </summary>
    public class BillMgrProductInfo
    {
        #region Private Members
        private int _ProductID;
        private int _sortOrder;
        private string _productSKU;
        private string _ProductName;
        private string _Description;
        private string _Units;
        /// <summary>
        /// Price and MemberPrice are separate decimals, and nothing here links them or requires one
        /// to be lower than the other.
        /// </summary>
        private decimal _Price;
        private decimal _memberPrice;
        /// <summary>
        /// Stock on hand is a whole number, but the quantity below is a decimal, so it can hold
        /// fractional amounts such as 1.5.
        /// </summary>
        private int _quantityOnHand;
        private decimal _quantity;
        /// <summary>
        /// Taxable and TaxExempt are independent flags, and nothing in this class stops both from
        /// being true at once.
        /// </summary>
        private bool _taxable;
        private bool _taxExempt;
        private bool _recurring;
        /// <summary>
        /// The interval is free text, and no format or set of allowed values is enforced here.
        /// </summary>
        private string _subscriptionInterval;
        private int _recurringOccurances;
        /// <summary>
        /// Both start-date fields are strings, so a value that is not a valid date is stored as
        /// given without an error.
        /// </summary>
        private string _recurringStartDate;
        private string _recurStartDateSetup;
        private bool _requireLogin;
        private string _addDnnRole;
        /// <summary>
        /// The expiry day count is a string, so a caller must parse it before doing date
        /// arithmetic.
        /// </summary>
        private string _roleExpireDays;
        private string _removeDnnRole;
        private bool _enableTrial;
        private string _trialInterval;
        /// <summary>
        /// The trial occurrence count is a string, while RecurringOccurances above is an int.
        /// </summary>
        private string _trialOccurences;
        private decimal _trialAmount;
        private string _manufacturer;
        private int _PortalId;
        #endregion

        #region Constructor
        /// <summary>
        /// A new instance has every int and decimal set to 0, every bool set to false and every
        /// string set to null until properties are assigned.
        /// </summary>
        public BillMgrProductInfo()
        {
        }
        #endregion

        #region Public Properties

        public int ProductID
        {
            get { return _ProductID; }
            set { _ProductID = value; }
        }
        public string Manufacturer
        {
            get { return _manufacturer; }
            set { _manufacturer = value; }
        }

        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }
        public string ProductSKU
        {
            get { return _productSKU; }
            set { _productSKU = value; }
        }
        public string ProductName
        {
            get { return _ProductName; }
            set { _ProductName = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public decimal Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
   
        public decimal MemberPrice
        {
            get { return _memberPrice; }
            set { _memberPrice = value; }
        } 
        public string Units
        {
            get { return _Units; }
            set { _Units = value; }
        }

        public int QuantityOnHand
        {
            get { return _quantityOnHand; }
            set { _quantityOnHand = value; }
        }

        public decimal Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        } 
        public bool Taxable
        {
            get { return _taxable; }
            set { _taxable = value; }
        }

        public bool TaxExempt
        {
            get { return _taxExempt; }
            set { _taxExempt = value; }
        }

        public bool Recurring
        {
            get { return _recurring; }
            set { _recurring = value; }
        }

        public string SubscriptionInterval
        {
            get { return _subscriptionInterval; }
            set { _subscriptionInterval = value; }
        }

        public int RecurringOccurances
        {
            get { return _recurringOccurances; }
            set { _recurringOccurances = value; }
        }

        public string RecurringStartDate
        {
            get { return _recurringStartDate; }
            set { _recurringStartDate = value; }
        }

        public string RecurStartDateSetup
        {
            get { return _recurStartDateSetup; }
            set { _recurStartDateSetup = value; }
        }
        public bool RequireLogin
        {
            get { return _requireLogin; }
            set { _requireLogin = value; }
        }

        public string AddDNNRole
        {
            get { return _addDnnRole; }
            set { _addDnnRole = value; }
        }

        public string RoleExpireDays
        {
            get { return _roleExpireDays; }
            set { _roleExpireDays = value; }
        }

        public string RemoveDNNRole
        {
            get { return _removeDnnRole; }
            set { _removeDnnRole = value; }
        }

        public bool EnableTrial
        {
            get { return _enableTrial; }
            set { _enableTrial = value; }
        }

        public string TrialInterval
        {
            get { return _trialInterval; }
            set { _trialInterval = value; }
        }

        public string TrialOccurences
        {
            get { return _trialOccurences; }
            set { _trialOccurences = value; }
        }

        public decimal TrialAmount
        {
            get { return _trialAmount; }
            set { _trialAmount = value; }
        }

        public int PortalId
        {
            get { return _PortalId; }
            set { _PortalId = value; }
        } 

        #endregion
    }
}
