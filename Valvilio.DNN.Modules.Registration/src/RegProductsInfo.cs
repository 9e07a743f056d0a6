/*
 * Holds one product definition as a flat set of get/set properties: catalogue and price data,
 * stock, recurring billing and trial terms, DNN role changes, and ticket fields. No property
 * computes, validates or refers to another, so each getter returns exactly what the last setter
 * stored. Several values that read like dates or counts are strings, and whoever consumes them
 * does the parsing.
 */
using System;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Common.Utilities;

namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// Serializable covers every private field below, so renaming or retyping a field changes what
    /// serialized copies contain.
    /// </summary>
    [Serializable]
    public class RegProductsInfo
    {
        /// <summary>
        /// Value-type fields start at 0, false or DateTime.MinValue, and reference fields start at
        /// null, until a setter runs.
        /// </summary>
        private int _sortOrder;
        private int _productID;
        private int _categoryID;
        private string _productName;
        private string _productSKU;
        private string _description;
        /// <summary>
        /// StartDate and EndDate are not checked against each other; a product never given dates
        /// keeps DateTime.MinValue in both.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;
        /// <summary>
        /// Step2Price, Price, SalePrice and MemberPrice are separate decimals; the class holds all
        /// four without choosing which one applies.
        /// </summary>
        private decimal _step2Price;
        private decimal _price;
        /// <summary>
        /// PriceUnits is free text kept beside Price and has no effect on the number.
        /// </summary>
        private string _priceUnits;
        private decimal _salePrice;
        /// <summary>
        /// SaleLabel, SaleStartDate and SaleEndDate are stored independently, with no check that
        /// the sale window is ordered.
        /// </summary>
        private string _saleLabel;
        private DateTime _saleStartDate;
        private DateTime _saleEndDate;
        private decimal _memberPrice;
        /// <summary>
        /// QuantityOnHand is an int but Quantity is a decimal, so only Quantity can hold a
        /// fraction.
        /// </summary>
        private int _quantityOnHand;
        private decimal _quantity;
        private bool _showQuantity;
        /// <summary>
        /// UserEnteredAmount, TaxExempt, ExcludeCoupon and RequireLogin are plain flags that
        /// default to false.
        /// </summary>
        private bool _userEnteredAmount;
        private bool _taxExempt;
        private bool _excludeCoupon;
        private bool _requireLogin;
        private bool _recurring;
        /// <summary>
        /// SubscriptionInterval and TrialInterval are strings, and their allowed values are not
        /// fixed here.
        /// </summary>
        private string _subscriptionInterval;
        /// <summary>
        /// RecurringOccurances is an int, while TrialOccurences is a string, so the two counts need
        /// different handling.
        /// </summary>
        private int _recurringOccurances;
        /// <summary>
        /// RecurringStartDate, RecurStartDateSetup and RecurStartYear are all strings, so nothing
        /// here ensures they hold a valid date or year.
        /// </summary>
        private string _recurringStartDate;
        private string _recurStartDateSetup;
        private string _recurStartYear;
        /// <summary>
        /// RecurCostUpFront and TrialCostUpFront are independent flags for the recurring and trial
        /// phases.
        /// </summary>
        private bool _recurCostUpFront;
        /// <summary>
        /// EnableRecurAmount sits beside RecurAmount and RecurDepositAmount; both amounts are kept
        /// whether or not the flag is set.
        /// </summary>
        private bool _enableRecurAmount;
        private decimal _recurAmount;
        private decimal _recurDepositAmount;
        private string _recurMsg;
        /// <summary>
        /// EnableTrial does not clear or guard the other trial fields; they keep their values when
        /// it is false.
        /// </summary>
        private bool _enableTrial;
        private string _trialInterval;
        private string _trialOccurences;
        private decimal _trialAmount;
        private bool _trialCostUpFront;
        /// <summary>
        /// Backs AddDNNRole. The field and property differ in casing, and name-based mappers see
        /// only the property name.
        /// </summary>
        private string _addDnnRole;
        /// <summary>
        /// RoleExpireDays and RoleEffectiveDays are strings, so a day count must be parsed by the
        /// caller; empty or non-numeric text is accepted here.
        /// </summary>
        private string _roleExpireDays;
        private string _roleEffectiveDays;
        /// <summary>
        /// RemoveDNNRole and ConditionalDNNRole are plain strings beside AddDNNRole, with no link
        /// among the three.
        /// </summary>
        private string _removeDnnRole;
        private string _conditionalDNNRole;
        private int _tabModuleId;
        private int _portalID;
        /// <summary>
        /// CreatedByUser is a string, and CreatedDate stays DateTime.MinValue if it is never set.
        /// </summary>
        private string _createdByUser;
        private DateTime _createdDate;
        /// <summary>
        /// ThumbImage is only a string; nothing here checks what it refers to.
        /// </summary>
        private string _thumbImage;
        /// <summary>
        /// PayInFullNow is stored independently of Recurring, and the class does not reconcile the
        /// two.
        /// </summary>
        private bool _payInFullNow;
        private string _manufacturer;
        /// <summary>
        /// CreateTicket is a flag; the ticket fields that follow keep their values whatever it
        /// holds.
        /// </summary>
        private bool _createTicket;
        private string _ticketType;
        private string _ticketPriority;
        private string _ticketStatus;
        private string _ticketCategory;
        private string _ticketSubject;
        private string _ticketComment;
        /// <summary>
        /// TicketTags, TicketAddOrgTags and TicketRemoveOrgTags each hold one string, and any list
        /// format inside them is up to the reader.
        /// </summary>
        private string _ticketTags;
        private string _ticketAddOrgTags;
        private string _ticketRemoveOrgTags;

        /// <summary>
        /// A public parameterless constructor lets reflection-based code create the object and then
        /// fill it property by property.
        /// </summary>
        public RegProductsInfo()
        {
        }

        public int ProductID
        {
            get
            {
                return _productID;
            }
            set
            {
                _productID = value;
            }
        }

        public int CategoryID
        {
            get
            {
                return _categoryID;
            }
            set
            {
                _categoryID = value;
            }
        }

        public int SortOrder
        {
            get
            {
                return _sortOrder;
            }
            set
            {
                _sortOrder = value;
            }
        }

        public decimal Step2Price
        {
            get
            {
                return _step2Price;
            }
            set
            {
                _step2Price = value;
            }
        }

        public decimal Price
        {
            get
            {
                return _price;
            }
            set
            {
                _price = value;
            }
        }

        public string PriceUnits
        {
            get
            {
                return _priceUnits;
            }
            set
            {
                _priceUnits = value;
            }
        }

        public decimal SalePrice
        {
            get
            {
                return _salePrice;
            }
            set
            {
                _salePrice = value;
            }
        }

        public string SaleLabel
        {
            get
            {
                return _saleLabel;
            }
            set
            {
                _saleLabel = value;
            }
        }

        public DateTime SaleStartDate
        {
            get
            {
                return _saleStartDate;
            }
            set
            {
                _saleStartDate = value;
            }
        }

        public DateTime SaleEndDate
        {
            get
            {
                return _saleEndDate;
            }
            set
            {
                _saleEndDate = value;
            }
        }

        public decimal MemberPrice
        {
            get
            {
                return _memberPrice;
            }
            set
            {
                _memberPrice = value;
            }
        }

        public string ProductName
        {
            get
            {
                return _productName;
            }
            set
            {
                _productName = value;
            }
        }

        public string ProductSKU
        {
            get
            {
                return _productSKU;
            }
            set
            {
                _productSKU = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                _startDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
            }
        }

        public int QuantityOnHand
        {
            get
            {
                return _quantityOnHand;
            }
            set
            {
                _quantityOnHand = value;
            }
        }

        public decimal Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                _quantity = value;
            }
        }

        public bool ExcludeCoupon
        {
            get
            {
                return _excludeCoupon;
            }
            set
            {
                _excludeCoupon = value;
            }
        }

        public bool UserEnteredAmount
        {
            get
            {
                return _userEnteredAmount;
            }
            set
            {
                _userEnteredAmount = value;
            }
        }

        public bool ShowQuantity
        {
            get
            {
                return _showQuantity;
            }
            set
            {
                _showQuantity = value;
            }
        }

        public bool TaxExempt
        {
            get
            {
                return _taxExempt;
            }
            set
            {
                _taxExempt = value;
            }
        }

        public bool RequireLogin
        {
            get
            {
                return _requireLogin;
            }
            set
            {
                _requireLogin = value;
            }
        }

        /// <summary>
        /// Setting Recurring to false leaves every recurring and trial field intact.
        /// </summary>
        public bool Recurring
        {
            get
            {
                return _recurring;
            }
            set
            {
                _recurring = value;
            }
        }

        public string SubscriptionInterval
        {
            get
            {
                return _subscriptionInterval;
            }
            set
            {
                _subscriptionInterval = value;
            }
        }

        public int RecurringOccurances
        {
            get
            {
                return _recurringOccurances;
            }
            set
            {
                _recurringOccurances = value;
            }
        }

        /// <summary>
        /// Returns the raw string, and an empty or null value comes back unchanged.
        /// </summary>
        public string RecurringStartDate
        {
            get
            {
                return _recurringStartDate;
            }
            set
            {
                _recurringStartDate = value;
            }
        }

        public string RecurStartDateSetup
        {
            get
            {
                return _recurStartDateSetup;
            }
            set
            {
                _recurStartDateSetup = value;
            }
        }

        public string RecurStartYear
        {
            get
            {
                return _recurStartYear;
            }
            set
            {
                _recurStartYear = value;
            }
        }

        public bool RecurCostUpFront
        {
            get
            {
                return _recurCostUpFront;
            }
            set
            {
                _recurCostUpFront = value;
            }
        }

        public bool EnableRecurAmount
        {
            get
            {
                return _enableRecurAmount;
            }
            set
            {
                _enableRecurAmount = value;
            }
        }
        public decimal RecurAmount
        {
            get
            {
                return _recurAmount;
            }
            set
            {
                _recurAmount = value;
            }
        }

        public decimal RecurDepositAmount
        {
            get
            {
                return _recurDepositAmount;
            }
            set
            {
                _recurDepositAmount = value;
            }
        }

        public string RecurMsg
        {
            get
            {
                return _recurMsg;
            }
            set
            {
                _recurMsg = value;
            }
        }

        public bool EnableTrial
        {
            get
            {
                return _enableTrial;
            }
            set
            {
                _enableTrial = value;
            }
        }

        public string TrialInterval
        {
            get
            {
                return _trialInterval;
            }
            set
            {
                _trialInterval = value;
            }
        }

        /// <summary>
        /// String counterpart of the int RecurringOccurances.
        /// </summary>
        public string TrialOccurences
        {
            get
            {
                return _trialOccurences;
            }
            set
            {
                _trialOccurences = value;
            }
        }

        public decimal TrialAmount
        {
            get
            {
                return _trialAmount;
            }
            set
            {
                _trialAmount = value;
            }
        }

        public bool TrialCostUpFront
        {
            get
            {
                return _trialCostUpFront;
            }
            set
            {
                _trialCostUpFront = value;
            }
        }

        /// <summary>
        /// Reads and writes _addDnnRole; renaming this property changes which column or key a
        /// name-based mapper matches.
        /// </summary>
        public string AddDNNRole
        {
            get
            {
                return _addDnnRole;
            }
            set
            {
                _addDnnRole = value;
            }
        }

        public string RoleExpireDays
        {
            get
            {
                return _roleExpireDays;
            }
            set
            {
                _roleExpireDays = value;
            }
        }

        public string RoleEffectiveDays
        {
            get
            {
                return _roleEffectiveDays;
            }
            set
            {
                _roleEffectiveDays = value;
            }
        }

        public string RemoveDNNRole
        {
            get
            {
                return _removeDnnRole;
            }
            set
            {
                _removeDnnRole = value;
            }
        }

        public string ConditionalDNNRole
        {
            get
            {
                return _conditionalDNNRole;
            }
            set
            {
                _conditionalDNNRole = value;
            }
        }

        public string CreatedByUser
        {
            get
            {
                return _createdByUser;
            }
            set
            {
                _createdByUser = value;
            }
        }

        public DateTime CreatedDate
        {
            get
            {
                return _createdDate;
            }
            set
            {
                _createdDate = value;
            }
        }

        public int TabModuleId
        {
            get
            {
                return _tabModuleId;
            }
            set
            {
                _tabModuleId = value;
            }
        }

        public int PortalID
        {
            get
            {
                return _portalID;
            }
            set
            {
                _portalID = value;
            }
        }

        public string ThumbImage
        {
            get
            {
                return _thumbImage;
            }
            set
            {
                _thumbImage = value;
            }
        }

        public bool PayInFullNow
        {
            get
            {
                return _payInFullNow;
            }
            set
            {
                _payInFullNow = value;
            }
        }

        public string Manufacturer
        {
            get
            {
                return _manufacturer;
            }
            set
            {
                _manufacturer = value;
            }
        }

        public bool CreateTicket
        {
            get
            {
                return _createTicket;
            }
            set
            {
                _createTicket = value;
            }
        }

        public string TicketType
        {
            get
            {
                return _ticketType;
            }
            set
            {
                _ticketType = value;
            }
        }

        public string TicketPriority
        {
            get
            {
                return _ticketPriority;
            }
            set
            {
                _ticketPriority = value;
            }
        }

        public string TicketStatus
        {
            get
            {
                return _ticketStatus;
            }
            set
            {
                _ticketStatus = value;
            }
        }

        public string TicketCategory
        {
            get
            {
                return _ticketCategory;
            }
            set
            {
                _ticketCategory = value;
            }
        }

        public string TicketSubject
        {
            get
            {
                return _ticketSubject;
            }
            set
            {
                _ticketSubject = value;
            }
        }

        public string TicketComment
        {
            get
            {
                return _ticketComment;
            }
            set
            {
                _ticketComment = value;
            }
        }

        public string TicketTags
        {
            get
            {
                return _ticketTags;
            }
            set
            {
                _ticketTags = value;
            }
        }

        public string TicketAddOrgTags
        {
            get
            {
                return _ticketAddOrgTags;
            }
            set
            {
                _ticketAddOrgTags = value;
            }
        }

        public string TicketRemoveOrgTags
        {
            get
            {
                return _ticketRemoveOrgTags;
            }
            set
            {
                _ticketRemoveOrgTags = value;
            }
        }
    }
}
