namespace Valvilio.Modules.Gateway.PayPalExpress {
    using System.Xml.Serialization;
    using System;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class UserSelectedOptionType {
        
        private string shippingCalculationModeField;
        
        private string insuranceOptionSelectedField;
        
        private string shippingOptionIsDefaultField;
        
        private BasicAmountType shippingOptionAmountField;
        
        private string shippingOptionNameField;
        
        private string scheduledShippingDateField;
        
        private string scheduledShippingPeriodField;
        
        public string ShippingCalculationMode
        {
            get
            {
                return this.shippingCalculationModeField;
            }
            set
            {
                this.shippingCalculationModeField = value;
            }
        }
        
        public string InsuranceOptionSelected
        {
            get
            {
                return this.insuranceOptionSelectedField;
            }
            set
            {
                this.insuranceOptionSelectedField = value;
            }
        }
        
        public string ShippingOptionIsDefault
        {
            get
            {
                return this.shippingOptionIsDefaultField;
            }
            set
            {
                this.shippingOptionIsDefaultField = value;
            }
        }
        
        public BasicAmountType ShippingOptionAmount
        {
            get
            {
                return this.shippingOptionAmountField;
            }
            set
            {
                this.shippingOptionAmountField = value;
            }
        }
        
        public string ShippingOptionName
        {
            get
            {
                return this.shippingOptionNameField;
            }
            set
            {
                this.shippingOptionNameField = value;
            }
        }
        
        public string ScheduledShippingDate
        {
            get
            {
                return this.scheduledShippingDateField;
            }
            set
            {
                this.scheduledShippingDateField = value;
            }
        }
        
        public string ScheduledShippingPeriod
        {
            get
            {
                return this.scheduledShippingPeriodField;
            }
            set
            {
                this.scheduledShippingPeriodField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RefreshTokenStatusDetailsType {
        private string refreshTokenStatusField;

        private string refreshTokenField;

        private string immutableIDField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string RefreshTokenStatus {
            get {
                return this.refreshTokenStatusField;
            }
            set {
                this.refreshTokenStatusField = value;
            }
        }

        public string RefreshToken {
            get {
                return this.refreshTokenField;
            }
            set {
                this.refreshTokenField = value;
            }
        }

        public string ImmutableID {
            get {
                return this.immutableIDField;
            }
            set {
                this.immutableIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ExternalRememberMeStatusDetailsType {
        private string externalRememberMeStatusField;

        private string externalRememberMeIDField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ExternalRememberMeStatus {
            get {
                return this.externalRememberMeStatusField;
            }
            set {
                this.externalRememberMeStatusField = value;
            }
        }

        public string ExternalRememberMeID {
            get {
                return this.externalRememberMeIDField;
            }
            set {
                this.externalRememberMeIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PaymentRequestInfoType {
        
        private string transactionIdField;
        
        private string paymentRequestIDField;
        
        private ErrorType paymentErrorField;
        
        public string TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        public string PaymentRequestID {
            get {
                return this.paymentRequestIDField;
            }
            set {
                this.paymentRequestIDField = value;
            }
        }
        
        public ErrorType PaymentError {
            get {
                return this.paymentErrorField;
            }
            set {
                this.paymentErrorField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class IncentiveAppliedDetailsType {
        
        private string paymentRequestIDField;
        
        private string itemIdField;
        
        private string externalTxnIdField;
        
        private BasicAmountType discountAmountField;
        
        private string subTypeField;
        
        public string PaymentRequestID {
            get {
                return this.paymentRequestIDField;
            }
            set {
                this.paymentRequestIDField = value;
            }
        }
        
        public string ItemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
            }
        }
        
        public string ExternalTxnId {
            get {
                return this.externalTxnIdField;
            }
            set {
                this.externalTxnIdField = value;
            }
        }
        
        public BasicAmountType DiscountAmount {
            get {
                return this.discountAmountField;
            }
            set {
                this.discountAmountField = value;
            }
        }
        
        public string SubType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class IncentiveDetailsType {
        
        private string uniqueIdentifierField;
        
        private IncentiveSiteAppliedOnType siteAppliedOnField;
        
        private bool siteAppliedOnFieldSpecified;
        
        private BasicAmountType totalDiscountAmountField;
        
        private IncentiveAppliedStatusType statusField;
        
        private bool statusFieldSpecified;
        
        private string errorCodeField;
        
        private IncentiveAppliedDetailsType[] incentiveAppliedDetailsField;
        
        public string UniqueIdentifier {
            get {
                return this.uniqueIdentifierField;
            }
            set {
                this.uniqueIdentifierField = value;
            }
        }
        
        public IncentiveSiteAppliedOnType SiteAppliedOn {
            get {
                return this.siteAppliedOnField;
            }
            set {
                this.siteAppliedOnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SiteAppliedOnSpecified {
            get {
                return this.siteAppliedOnFieldSpecified;
            }
            set {
                this.siteAppliedOnFieldSpecified = value;
            }
        }
        
        public BasicAmountType TotalDiscountAmount {
            get {
                return this.totalDiscountAmountField;
            }
            set {
                this.totalDiscountAmountField = value;
            }
        }
        
        public IncentiveAppliedStatusType Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("IncentiveAppliedDetails")]
        public IncentiveAppliedDetailsType[] IncentiveAppliedDetails {
            get {
                return this.incentiveAppliedDetailsField;
            }
            set {
                this.incentiveAppliedDetailsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetExpressCheckoutDetailsResponseDetailsType {
        
        private string tokenField;
        
        private PayerInfoType payerInfoField;
        
        private string customField;
        
        private string invoiceIDField;
        
        private string contactPhoneField;
        
        private bool billingAgreementAcceptedStatusField;
        
        private bool billingAgreementAcceptedStatusFieldSpecified;
        
        private string redirectRequiredField;
        
        private AddressType billingAddressField;
        
        private string noteField;
        
        private string checkoutStatusField;
        
        private BasicAmountType payPalAdjustmentField;
        
        private PaymentDetailsType[] paymentDetailsField;
        
        private UserSelectedOptionType userSelectedOptionsField;
        
        private IncentiveDetailsType[] incentiveDetailsField;
        
        private string giftMessageField;
        
        private string giftReceiptEnableField;
        
        private string giftWrapNameField;
        
        private BasicAmountType giftWrapAmountField;
        
        private string buyerMarketingEmailField;
        
        private string surveyQuestionField;
        
        private string[] surveyChoiceSelectedField;
        
        private PaymentRequestInfoType[] paymentRequestInfoField;
        
        private ExternalRememberMeStatusDetailsType externalRememberMeStatusDetailsField;
        
        private RefreshTokenStatusDetailsType refreshTokenStatusDetailsField;
        
        private PaymentInfoType[] paymentInfoField;
        
        private string cartChangeToleranceField;
        
        private InstrumentDetailsType instrumentDetailsField;

        public string Token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        public PayerInfoType PayerInfo {
            get {
                return this.payerInfoField;
            }
            set {
                this.payerInfoField = value;
            }
        }
        
        public string Custom {
            get {
                return this.customField;
            }
            set {
                this.customField = value;
            }
        }
        
        public string InvoiceID {
            get {
                return this.invoiceIDField;
            }
            set {
                this.invoiceIDField = value;
            }
        }
        
        public string ContactPhone {
            get {
                return this.contactPhoneField;
            }
            set {
                this.contactPhoneField = value;
            }
        }
        
        public bool BillingAgreementAcceptedStatus {
            get {
                return this.billingAgreementAcceptedStatusField;
            }
            set {
                this.billingAgreementAcceptedStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BillingAgreementAcceptedStatusSpecified {
            get {
                return this.billingAgreementAcceptedStatusFieldSpecified;
            }
            set {
                this.billingAgreementAcceptedStatusFieldSpecified = value;
            }
        }
        
        public string RedirectRequired {
            get {
                return this.redirectRequiredField;
            }
            set {
                this.redirectRequiredField = value;
            }
        }
        
        public AddressType BillingAddress {
            get {
                return this.billingAddressField;
            }
            set {
                this.billingAddressField = value;
            }
        }
        
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        public string CheckoutStatus {
            get {
                return this.checkoutStatusField;
            }
            set {
                this.checkoutStatusField = value;
            }
        }
        
        public BasicAmountType PayPalAdjustment {
            get {
                return this.payPalAdjustmentField;
            }
            set {
                this.payPalAdjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PaymentDetails")]
        public PaymentDetailsType[] PaymentDetails {
            get {
                return this.paymentDetailsField;
            }
            set {
                this.paymentDetailsField = value;
            }
        }
        
        public UserSelectedOptionType UserSelectedOptions {
            get {
                return this.userSelectedOptionsField;
            }
            set {
                this.userSelectedOptionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("IncentiveDetails")]
        public IncentiveDetailsType[] IncentiveDetails {
            get {
                return this.incentiveDetailsField;
            }
            set {
                this.incentiveDetailsField = value;
            }
        }
        
        public string GiftMessage {
            get {
                return this.giftMessageField;
            }
            set {
                this.giftMessageField = value;
            }
        }
        
        public string GiftReceiptEnable {
            get {
                return this.giftReceiptEnableField;
            }
            set {
                this.giftReceiptEnableField = value;
            }
        }
        
        public string GiftWrapName {
            get {
                return this.giftWrapNameField;
            }
            set {
                this.giftWrapNameField = value;
            }
        }
        
        public BasicAmountType GiftWrapAmount {
            get {
                return this.giftWrapAmountField;
            }
            set {
                this.giftWrapAmountField = value;
            }
        }
        
        public string BuyerMarketingEmail {
            get {
                return this.buyerMarketingEmailField;
            }
            set {
                this.buyerMarketingEmailField = value;
            }
        }
        
        public string SurveyQuestion {
            get {
                return this.surveyQuestionField;
            }
            set {
                this.surveyQuestionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SurveyChoiceSelected")]
        public string[] SurveyChoiceSelected {
            get {
                return this.surveyChoiceSelectedField;
            }
            set {
                this.surveyChoiceSelectedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PaymentRequestInfo")]
        public PaymentRequestInfoType[] PaymentRequestInfo {
            get {
                return this.paymentRequestInfoField;
            }
            set {
                this.paymentRequestInfoField = value;
            }
        }
        
        public ExternalRememberMeStatusDetailsType ExternalRememberMeStatusDetails {
            get {
                return this.externalRememberMeStatusDetailsField;
            }
            set {
                this.externalRememberMeStatusDetailsField = value;
            }
        }
        
        public RefreshTokenStatusDetailsType RefreshTokenStatusDetails {
            get {
                return this.refreshTokenStatusDetailsField;
            }
            set {
                this.refreshTokenStatusDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PaymentInfo")]
        public PaymentInfoType[] PaymentInfo {
            get {
                return this.paymentInfoField;
            }
            set {
                this.paymentInfoField = value;
            }
        }
        
        public string CartChangeTolerance {
            get {
                return this.cartChangeToleranceField;
            }
            set {
                this.cartChangeToleranceField = value;
            }
        }
        
        public InstrumentDetailsType InstrumentDetails {
            get {
                return this.instrumentDetailsField;
            }
            set {
                this.instrumentDetailsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PaymentDetailsType {
        
        private BasicAmountType orderTotalField;
        
        private BasicAmountType itemTotalField;
        
        private BasicAmountType shippingTotalField;
        
        private BasicAmountType handlingTotalField;
        
        private BasicAmountType taxTotalField;
        
        private string orderDescriptionField;
        
        private string customField;
        
        private string invoiceIDField;
        
        private string buttonSourceField;
        
        private string notifyURLField;
        
        private AddressType shipToAddressField;
        
        private string multiShippingField;
        
        private string fulfillmentReferenceNumberField;
        
        private AddressType fulfillmentAddressField;
        
        private PaymentCategoryType paymentCategoryTypeField;
        
        private bool paymentCategoryTypeFieldSpecified;
        
        private LocationType locationTypeField;
        
        private bool locationTypeFieldSpecified;
        
        private ShippingServiceCodeType shippingMethodField;
        
        private bool shippingMethodFieldSpecified;
        
        private System.DateTime profileAddressChangeDateField;
        
        private bool profileAddressChangeDateFieldSpecified;
        
        private PaymentDetailsItemType[] paymentDetailsItemField;
        
        private BasicAmountType insuranceTotalField;
        
        private BasicAmountType shippingDiscountField;
        
        private string insuranceOptionOfferedField;
        
        private AllowedPaymentMethodType allowedPaymentMethodField;
        
        private bool allowedPaymentMethodFieldSpecified;
        
        private EnhancedPaymentDataType enhancedPaymentDataField;
        
        private SellerDetailsType sellerDetailsField;
        
        private string noteTextField;
        
        private string transactionIdField;
        
        private PaymentActionCodeType paymentActionField;
        
        private bool paymentActionFieldSpecified;
        
        private string paymentRequestIDField;
        
        private string orderURLField;
        
        private string softDescriptorField;
        
        private string branchLevelField;
        
        private OfferDetailsType offerDetailsField;
        
        private RecurringFlagType recurringField;
        
        private bool recurringFieldSpecified;
        
        private PaymentReasonType paymentReasonField;
        
        private bool paymentReasonFieldSpecified;
        
        private string locationIDField;
        
        private DiscountInfoType[] redeemedOffersField;
        
        private DiscountInfoType[] cummulativePointsField;
        
        private TupleType[] merchantDataField;

        public BasicAmountType OrderTotal {
            get {
                return this.orderTotalField;
            }
            set {
                this.orderTotalField = value;
            }
        }
        
        public BasicAmountType ItemTotal {
            get {
                return this.itemTotalField;
            }
            set {
                this.itemTotalField = value;
            }
        }
        
        public BasicAmountType ShippingTotal {
            get {
                return this.shippingTotalField;
            }
            set {
                this.shippingTotalField = value;
            }
        }
        
        public BasicAmountType HandlingTotal {
            get {
                return this.handlingTotalField;
            }
            set {
                this.handlingTotalField = value;
            }
        }
        
        public BasicAmountType TaxTotal {
            get {
                return this.taxTotalField;
            }
            set {
                this.taxTotalField = value;
            }
        }
        
        public string OrderDescription {
            get {
                return this.orderDescriptionField;
            }
            set {
                this.orderDescriptionField = value;
            }
        }
        
        public string Custom {
            get {
                return this.customField;
            }
            set {
                this.customField = value;
            }
        }
        
        public string InvoiceID {
            get {
                return this.invoiceIDField;
            }
            set {
                this.invoiceIDField = value;
            }
        }
        
        public string ButtonSource {
            get {
                return this.buttonSourceField;
            }
            set {
                this.buttonSourceField = value;
            }
        }
        
        public string NotifyURL {
            get {
                return this.notifyURLField;
            }
            set {
                this.notifyURLField = value;
            }
        }
        
        public AddressType ShipToAddress {
            get {
                return this.shipToAddressField;
            }
            set {
                this.shipToAddressField = value;
            }
        }
        
        public string MultiShipping {
            get {
                return this.multiShippingField;
            }
            set {
                this.multiShippingField = value;
            }
        }
        
        public string FulfillmentReferenceNumber {
            get {
                return this.fulfillmentReferenceNumberField;
            }
            set {
                this.fulfillmentReferenceNumberField = value;
            }
        }
        
        public AddressType FulfillmentAddress {
            get {
                return this.fulfillmentAddressField;
            }
            set {
                this.fulfillmentAddressField = value;
            }
        }
        
        public PaymentCategoryType PaymentCategoryType {
            get {
                return this.paymentCategoryTypeField;
            }
            set {
                this.paymentCategoryTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentCategoryTypeSpecified {
            get {
                return this.paymentCategoryTypeFieldSpecified;
            }
            set {
                this.paymentCategoryTypeFieldSpecified = value;
            }
        }
        
        public LocationType LocationType {
            get {
                return this.locationTypeField;
            }
            set {
                this.locationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocationTypeSpecified {
            get {
                return this.locationTypeFieldSpecified;
            }
            set {
                this.locationTypeFieldSpecified = value;
            }
        }
        
        public ShippingServiceCodeType ShippingMethod {
            get {
                return this.shippingMethodField;
            }
            set {
                this.shippingMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingMethodSpecified {
            get {
                return this.shippingMethodFieldSpecified;
            }
            set {
                this.shippingMethodFieldSpecified = value;
            }
        }
        
        public System.DateTime ProfileAddressChangeDate {
            get {
                return this.profileAddressChangeDateField;
            }
            set {
                this.profileAddressChangeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProfileAddressChangeDateSpecified {
            get {
                return this.profileAddressChangeDateFieldSpecified;
            }
            set {
                this.profileAddressChangeDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PaymentDetailsItem")]
        public PaymentDetailsItemType[] PaymentDetailsItem {
            get {
                return this.paymentDetailsItemField;
            }
            set {
                this.paymentDetailsItemField = value;
            }
        }
        
        public BasicAmountType InsuranceTotal {
            get {
                return this.insuranceTotalField;
            }
            set {
                this.insuranceTotalField = value;
            }
        }
        
        public BasicAmountType ShippingDiscount {
            get {
                return this.shippingDiscountField;
            }
            set {
                this.shippingDiscountField = value;
            }
        }
        
        public string InsuranceOptionOffered {
            get {
                return this.insuranceOptionOfferedField;
            }
            set {
                this.insuranceOptionOfferedField = value;
            }
        }
        
        public AllowedPaymentMethodType AllowedPaymentMethod {
            get {
                return this.allowedPaymentMethodField;
            }
            set {
                this.allowedPaymentMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowedPaymentMethodSpecified {
            get {
                return this.allowedPaymentMethodFieldSpecified;
            }
            set {
                this.allowedPaymentMethodFieldSpecified = value;
            }
        }
        
        public EnhancedPaymentDataType EnhancedPaymentData {
            get {
                return this.enhancedPaymentDataField;
            }
            set {
                this.enhancedPaymentDataField = value;
            }
        }
        
        public SellerDetailsType SellerDetails {
            get {
                return this.sellerDetailsField;
            }
            set {
                this.sellerDetailsField = value;
            }
        }
        
        public string NoteText {
            get {
                return this.noteTextField;
            }
            set {
                this.noteTextField = value;
            }
        }
        
        public string TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        public PaymentActionCodeType PaymentAction {
            get {
                return this.paymentActionField;
            }
            set {
                this.paymentActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentActionSpecified {
            get {
                return this.paymentActionFieldSpecified;
            }
            set {
                this.paymentActionFieldSpecified = value;
            }
        }
        
        public string PaymentRequestID {
            get {
                return this.paymentRequestIDField;
            }
            set {
                this.paymentRequestIDField = value;
            }
        }
        
        public string OrderURL {
            get {
                return this.orderURLField;
            }
            set {
                this.orderURLField = value;
            }
        }
        
        public string SoftDescriptor {
            get {
                return this.softDescriptorField;
            }
            set {
                this.softDescriptorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string BranchLevel {
            get {
                return this.branchLevelField;
            }
            set {
                this.branchLevelField = value;
            }
        }
        
        public OfferDetailsType OfferDetails {
            get {
                return this.offerDetailsField;
            }
            set {
                this.offerDetailsField = value;
            }
        }
        
        public RecurringFlagType Recurring {
            get {
                return this.recurringField;
            }
            set {
                this.recurringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecurringSpecified {
            get {
                return this.recurringFieldSpecified;
            }
            set {
                this.recurringFieldSpecified = value;
            }
        }
        
        public PaymentReasonType PaymentReason {
            get {
                return this.paymentReasonField;
            }
            set {
                this.paymentReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentReasonSpecified {
            get {
                return this.paymentReasonFieldSpecified;
            }
            set {
                this.paymentReasonFieldSpecified = value;
            }
        }
        
        public string LocationID {
            get {
                return this.locationIDField;
            }
            set {
                this.locationIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RedeemedOffers")]
        public DiscountInfoType[] RedeemedOffers {
            get {
                return this.redeemedOffersField;
            }
            set {
                this.redeemedOffersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CummulativePoints")]
        public DiscountInfoType[] CummulativePoints {
            get {
                return this.cummulativePointsField;
            }
            set {
                this.cummulativePointsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("MerchantDataTuple", typeof(TupleType), IsNullable=false)]
        public TupleType[] MerchantData {
            get {
                return this.merchantDataField;
            }
            set {
                this.merchantDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PaymentDetailsItemType {
        
        private string nameField;
        
        private string numberField;
        
        private string quantityField;
        
        private BasicAmountType taxField;
        
        private BasicAmountType amountField;
        
        private EbayItemPaymentDetailsItemType ebayItemPaymentDetailsItemField;
        
        private string promoCodeField;
        
        private ProductCategoryType productCategoryField;
        
        private bool productCategoryFieldSpecified;
        
        private string descriptionField;
        
        private MeasureType itemWeightField;
        
        private MeasureType itemLengthField;
        
        private MeasureType itemWidthField;
        
        private MeasureType itemHeightField;
        
        private string itemURLField;
        
        private EnhancedItemDataType enhancedItemDataField;
        
        private ItemCategoryType itemCategoryField;
        
        private bool itemCategoryFieldSpecified;

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public BasicAmountType Tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
            }
        }
        
        public BasicAmountType Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        public EbayItemPaymentDetailsItemType EbayItemPaymentDetailsItem {
            get {
                return this.ebayItemPaymentDetailsItemField;
            }
            set {
                this.ebayItemPaymentDetailsItemField = value;
            }
        }
        
        public string PromoCode {
            get {
                return this.promoCodeField;
            }
            set {
                this.promoCodeField = value;
            }
        }
        
        public ProductCategoryType ProductCategory {
            get {
                return this.productCategoryField;
            }
            set {
                this.productCategoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProductCategorySpecified {
            get {
                return this.productCategoryFieldSpecified;
            }
            set {
                this.productCategoryFieldSpecified = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public MeasureType ItemWeight {
            get {
                return this.itemWeightField;
            }
            set {
                this.itemWeightField = value;
            }
        }
        
        public MeasureType ItemLength {
            get {
                return this.itemLengthField;
            }
            set {
                this.itemLengthField = value;
            }
        }
        
        public MeasureType ItemWidth {
            get {
                return this.itemWidthField;
            }
            set {
                this.itemWidthField = value;
            }
        }
        
        public MeasureType ItemHeight {
            get {
                return this.itemHeightField;
            }
            set {
                this.itemHeightField = value;
            }
        }
        
        public string ItemURL {
            get {
                return this.itemURLField;
            }
            set {
                this.itemURLField = value;
            }
        }
        
        public EnhancedItemDataType EnhancedItemData {
            get {
                return this.enhancedItemDataField;
            }
            set {
                this.enhancedItemDataField = value;
            }
        }
        
        public ItemCategoryType ItemCategory {
            get {
                return this.itemCategoryField;
            }
            set {
                this.itemCategoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemCategorySpecified {
            get {
                return this.itemCategoryFieldSpecified;
            }
            set {
                this.itemCategoryFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class EbayItemPaymentDetailsItemType {
        
        private string itemNumberField;
        
        private string auctionTransactionIdField;
        
        private string orderIdField;

		private string cartIDField;
        
        public string ItemNumber {
            get {
                return this.itemNumberField;
            }
            set {
                this.itemNumberField = value;
            }
        }
        
        public string AuctionTransactionId {
            get {
                return this.auctionTransactionIdField;
            }
            set {
                this.auctionTransactionIdField = value;
            }
        }
        
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }

      public string CartID {
         get {
            return this.cartIDField;
         }
         set {
            this.cartIDField = value;
         }
      }
   }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:CoreComponentTypes")]
    public partial class MeasureType {
        
        private string unitField;
        
        private double valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:EnhancedDataTypes")]
    public partial class EnhancedItemDataType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:EnhancedDataTypes")]
    public partial class EnhancedPaymentDataType {
        
        private AirlineItineraryType airlineItineraryField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
        public AirlineItineraryType AirlineItinerary {
            get {
                return this.airlineItineraryField;
            }
            set {
                this.airlineItineraryField = value;
            }
        }
    }
}
