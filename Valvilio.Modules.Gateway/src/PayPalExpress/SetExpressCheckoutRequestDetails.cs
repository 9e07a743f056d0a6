namespace Valvilio.Modules.Gateway.PayPalExpress {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetExpressCheckoutRequestDetailsType {
        private BasicAmountType orderTotalField;
        
        private string returnURLField;
        
        private string cancelURLField;
        
        private string trackingImageURLField;
        
        private string giropaySuccessURLField;
        
        private string giropayCancelURLField;
        
        private string banktxnPendingURLField;
        
        private string tokenField;
        
        private BasicAmountType maxAmountField;
        
        private string orderDescriptionField;
        
        private string customField;
        
        private string invoiceIDField;
        
        private string reqConfirmShippingField;
        
        private string reqBillingAddressField;
        
        private AddressType billingAddressField;
        
        private string noShippingField;
        
        private string addressOverrideField;
        
        private string localeCodeField;
        
        private string pageStyleField;
        
        private string cppheaderimageField;
        
        private string cppheaderbordercolorField;
        
        private string cppheaderbackcolorField;
        
        private string cpppayflowcolorField;
        
        private string cppcartbordercolorField;
        
        private string cpplogoimageField;
        
        private AddressType addressField;
        
        private PaymentActionCodeType paymentActionField;

        private bool paymentActionFieldSpecified;
        
        private SolutionTypeType solutionTypeField;

        private bool solutionTypeFieldSpecified;
        
        private LandingPageType landingPageField;

        private bool landingPageFieldSpecified;
        
        private string buyerEmailField;
        
        private ChannelType channelTypeField;

        private bool channelTypeFieldSpecified;
        
        private BillingAgreementDetailsType[] billingAgreementDetailsField;
        
        private string[] promoCodesField;
        
        private string payPalCheckOutBtnTypeField;
        
        private ProductCategoryType productCategoryField;

        private bool productCategoryFieldSpecified;
        
        private ShippingServiceCodeType shippingMethodField;

        private bool shippingMethodFieldSpecified;
        
        private System.DateTime profileAddressChangeDateField;

        private bool profileAddressChangeDateFieldSpecified;
        
        private string allowNoteField;
        
        private FundingSourceDetailsType fundingSourceDetailsField;
        
        private string brandNameField;
        
        private string callbackURLField;
        
        private EnhancedCheckoutDataType enhancedCheckoutDataField;
        
        private OtherPaymentMethodDetailsType[] otherPaymentMethodsField;
        
        private BuyerDetailsType buyerDetailsField;
        
        private PaymentDetailsType[] paymentDetailsField;
        
        private ShippingOptionType[] flatRateShippingOptionsField;
        
        private string callbackTimeoutField;
        
        private string callbackVersionField;
        
        private string customerServiceNumberField;
        
        private string giftMessageEnableField;
        
        private string giftReceiptEnableField;
        
        private string giftWrapEnableField;
        
        private string giftWrapNameField;
        
        private BasicAmountType giftWrapAmountField;
        
        private string buyerEmailOptInEnableField;
        
        private string surveyEnableField;
        
        private string surveyQuestionField;
        
        private string[] surveyChoiceField;
        
        private TotalType totalTypeField;

        private bool totalTypeFieldSpecified;
        
        private string noteToBuyerField;
        
        private IncentiveInfoType[] incentivesField;
        
        private string reqInstrumentDetailsField;
        
        private ExternalRememberMeOptInDetailsType externalRememberMeOptInDetailsField;
        
        private FlowControlDetailsType flowControlDetailsField;
        
        private DisplayControlDetailsType displayControlDetailsField;
        
        private ExternalPartnerTrackingDetailsType externalPartnerTrackingDetailsField;
        
        private CoupledBucketsType[] coupledBucketsField;

        public BasicAmountType OrderTotal {
            get {
                return this.orderTotalField;
            }
            set {
                this.orderTotalField = value;
            }
        }

        public string ReturnURL {
            get {
                return this.returnURLField;
            }
            set {
                this.returnURLField = value;
            }
        }

        public string CancelURL {
            get {
                return this.cancelURLField;
            }
            set {
                this.cancelURLField = value;
            }
        }

        public string TrackingImageURL {
            get {
                return this.trackingImageURLField;
            }
            set {
                this.trackingImageURLField = value;
            }
        }

        public string giropaySuccessURL {
            get {
                return this.giropaySuccessURLField;
            }
            set {
                this.giropaySuccessURLField = value;
            }
        }

        public string giropayCancelURL {
            get {
                return this.giropayCancelURLField;
            }
            set {
                this.giropayCancelURLField = value;
            }
        }

        public string BanktxnPendingURL {
            get {
                return this.banktxnPendingURLField;
            }
            set {
                this.banktxnPendingURLField = value;
            }
        }

        public string Token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }

        public BasicAmountType MaxAmount {
            get {
                return this.maxAmountField;
            }
            set {
                this.maxAmountField = value;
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

        public string ReqConfirmShipping {
            get {
                return this.reqConfirmShippingField;
            }
            set {
                this.reqConfirmShippingField = value;
            }
        }

        public string ReqBillingAddress {
            get {
                return this.reqBillingAddressField;
            }
            set {
                this.reqBillingAddressField = value;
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

        public string NoShipping {
            get {
                return this.noShippingField;
            }
            set {
                this.noShippingField = value;
            }
        }

        public string AddressOverride {
            get {
                return this.addressOverrideField;
            }
            set {
                this.addressOverrideField = value;
            }
        }

        public string LocaleCode {
            get {
                return this.localeCodeField;
            }
            set {
                this.localeCodeField = value;
            }
        }

        public string PageStyle {
            get {
                return this.pageStyleField;
            }
            set {
                this.pageStyleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-header-image")]
        public string cppheaderimage {
            get {
                return this.cppheaderimageField;
            }
            set {
                this.cppheaderimageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-header-border-color")]
        public string cppheaderbordercolor {
            get {
                return this.cppheaderbordercolorField;
            }
            set {
                this.cppheaderbordercolorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-header-back-color")]
        public string cppheaderbackcolor {
            get {
                return this.cppheaderbackcolorField;
            }
            set {
                this.cppheaderbackcolorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-payflow-color")]
        public string cpppayflowcolor {
            get {
                return this.cpppayflowcolorField;
            }
            set {
                this.cpppayflowcolorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-cart-border-color")]
        public string cppcartbordercolor {
            get {
                return this.cppcartbordercolorField;
            }
            set {
                this.cppcartbordercolorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-logo-image")]
        public string cpplogoimage {
            get {
                return this.cpplogoimageField;
            }
            set {
                this.cpplogoimageField = value;
            }
        }

        public AddressType Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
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

        public SolutionTypeType SolutionType {
            get {
                return this.solutionTypeField;
            }
            set {
                this.solutionTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SolutionTypeSpecified {
            get {
                return this.solutionTypeFieldSpecified;
            }
            set {
                this.solutionTypeFieldSpecified = value;
            }
        }

        public LandingPageType LandingPage {
            get {
                return this.landingPageField;
            }
            set {
                this.landingPageField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LandingPageSpecified {
            get {
                return this.landingPageFieldSpecified;
            }
            set {
                this.landingPageFieldSpecified = value;
            }
        }

        public string BuyerEmail {
            get {
                return this.buyerEmailField;
            }
            set {
                this.buyerEmailField = value;
            }
        }

        public ChannelType ChannelType {
            get {
                return this.channelTypeField;
            }
            set {
                this.channelTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChannelTypeSpecified {
            get {
                return this.channelTypeFieldSpecified;
            }
            set {
                this.channelTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("BillingAgreementDetails")]
        public BillingAgreementDetailsType[] BillingAgreementDetails {
            get {
                return this.billingAgreementDetailsField;
            }
            set {
                this.billingAgreementDetailsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("PromoCodes")]
        public string[] PromoCodes {
            get {
                return this.promoCodesField;
            }
            set {
                this.promoCodesField = value;
            }
        }

        public string PayPalCheckOutBtnType {
            get {
                return this.payPalCheckOutBtnTypeField;
            }
            set {
                this.payPalCheckOutBtnTypeField = value;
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

        public string AllowNote {
            get {
                return this.allowNoteField;
            }
            set {
                this.allowNoteField = value;
            }
        }

        public FundingSourceDetailsType FundingSourceDetails {
            get {
                return this.fundingSourceDetailsField;
            }
            set {
                this.fundingSourceDetailsField = value;
            }
        }

        public string BrandName {
            get {
                return this.brandNameField;
            }
            set {
                this.brandNameField = value;
            }
        }

        public string CallbackURL {
            get {
                return this.callbackURLField;
            }
            set {
                this.callbackURLField = value;
            }
        }

        public EnhancedCheckoutDataType EnhancedCheckoutData {
            get {
                return this.enhancedCheckoutDataField;
            }
            set {
                this.enhancedCheckoutDataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("OtherPaymentMethods")]
        public OtherPaymentMethodDetailsType[] OtherPaymentMethods {
            get {
                return this.otherPaymentMethodsField;
            }
            set {
                this.otherPaymentMethodsField = value;
            }
        }

        public BuyerDetailsType BuyerDetails {
            get {
                return this.buyerDetailsField;
            }
            set {
                this.buyerDetailsField = value;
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

        [System.Xml.Serialization.XmlElementAttribute("FlatRateShippingOptions")]
        public ShippingOptionType[] FlatRateShippingOptions {
            get {
                return this.flatRateShippingOptionsField;
            }
            set {
                this.flatRateShippingOptionsField = value;
            }
        }

        public string CallbackTimeout {
            get {
                return this.callbackTimeoutField;
            }
            set {
                this.callbackTimeoutField = value;
            }
        }

        public string CallbackVersion {
            get {
                return this.callbackVersionField;
            }
            set {
                this.callbackVersionField = value;
            }
        }

        public string CustomerServiceNumber {
            get {
                return this.customerServiceNumberField;
            }
            set {
                this.customerServiceNumberField = value;
            }
        }

        public string GiftMessageEnable {
            get {
                return this.giftMessageEnableField;
            }
            set {
                this.giftMessageEnableField = value;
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

        public string GiftWrapEnable {
            get {
                return this.giftWrapEnableField;
            }
            set {
                this.giftWrapEnableField = value;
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

        public string BuyerEmailOptInEnable {
            get {
                return this.buyerEmailOptInEnableField;
            }
            set {
                this.buyerEmailOptInEnableField = value;
            }
        }

        public string SurveyEnable {
            get {
                return this.surveyEnableField;
            }
            set {
                this.surveyEnableField = value;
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

        [System.Xml.Serialization.XmlElementAttribute("SurveyChoice")]
        public string[] SurveyChoice {
            get {
                return this.surveyChoiceField;
            }
            set {
                this.surveyChoiceField = value;
            }
        }

        public TotalType TotalType {
            get {
                return this.totalTypeField;
            }
            set {
                this.totalTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalTypeSpecified {
            get {
                return this.totalTypeFieldSpecified;
            }
            set {
                this.totalTypeFieldSpecified = value;
            }
        }

        public string NoteToBuyer {
            get {
                return this.noteToBuyerField;
            }
            set {
                this.noteToBuyerField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Incentives")]
        public IncentiveInfoType[] Incentives {
            get {
                return this.incentivesField;
            }
            set {
                this.incentivesField = value;
            }
        }

        public string ReqInstrumentDetails {
            get {
                return this.reqInstrumentDetailsField;
            }
            set {
                this.reqInstrumentDetailsField = value;
            }
        }

        public ExternalRememberMeOptInDetailsType ExternalRememberMeOptInDetails {
            get {
                return this.externalRememberMeOptInDetailsField;
            }
            set {
                this.externalRememberMeOptInDetailsField = value;
            }
        }

        public FlowControlDetailsType FlowControlDetails {
            get {
                return this.flowControlDetailsField;
            }
            set {
                this.flowControlDetailsField = value;
            }
        }

        public DisplayControlDetailsType DisplayControlDetails {
            get {
                return this.displayControlDetailsField;
            }
            set {
                this.displayControlDetailsField = value;
            }
        }

        public ExternalPartnerTrackingDetailsType ExternalPartnerTrackingDetails {
            get {
                return this.externalPartnerTrackingDetailsField;
            }
            set {
                this.externalPartnerTrackingDetailsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CoupledBuckets")]
        public CoupledBucketsType[] CoupledBuckets {
            get {
                return this.coupledBucketsField;
            }
            set {
                this.coupledBucketsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class IncentiveRequestDetailsType {
        private string requestIdField;
        
        private IncentiveRequestCodeType requestTypeField;

        private bool requestTypeFieldSpecified;
        
        private IncentiveRequestDetailLevelCodeType requestDetailLevelField;

        private bool requestDetailLevelFieldSpecified;

        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }

        public IncentiveRequestCodeType RequestType {
            get {
                return this.requestTypeField;
            }
            set {
                this.requestTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestTypeSpecified {
            get {
                return this.requestTypeFieldSpecified;
            }
            set {
                this.requestTypeFieldSpecified = value;
            }
        }

        public IncentiveRequestDetailLevelCodeType RequestDetailLevel {
            get {
                return this.requestDetailLevelField;
            }
            set {
                this.requestDetailLevelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestDetailLevelSpecified {
            get {
                return this.requestDetailLevelFieldSpecified;
            }
            set {
                this.requestDetailLevelFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class IncentiveItemType {
        private string itemIdField;
        
        private System.DateTime purchaseTimeField;

        private bool purchaseTimeFieldSpecified;
        
        private string itemCategoryListField;
        
        private BasicAmountType itemPriceField;
        
        private string itemQuantityField;

        public string ItemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
            }
        }

        public System.DateTime PurchaseTime {
            get {
                return this.purchaseTimeField;
            }
            set {
                this.purchaseTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PurchaseTimeSpecified {
            get {
                return this.purchaseTimeFieldSpecified;
            }
            set {
                this.purchaseTimeFieldSpecified = value;
            }
        }

        public string ItemCategoryList {
            get {
                return this.itemCategoryListField;
            }
            set {
                this.itemCategoryListField = value;
            }
        }

        public BasicAmountType ItemPrice {
            get {
                return this.itemPriceField;
            }
            set {
                this.itemPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ItemQuantity {
            get {
                return this.itemQuantityField;
            }
            set {
                this.itemQuantityField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class IncentiveBucketType {
        private IncentiveItemType[] itemsField;
        
        private string bucketIdField;
        
        private string sellerIdField;
        
        private string externalSellerIdField;
        
        private BasicAmountType bucketSubtotalAmtField;
        
        private BasicAmountType bucketShippingAmtField;
        
        private BasicAmountType bucketInsuranceAmtField;
        
        private BasicAmountType bucketSalesTaxAmtField;
        
        private BasicAmountType bucketTotalAmtField;

        [System.Xml.Serialization.XmlElementAttribute("Items")]
        public IncentiveItemType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        public string BucketId {
            get {
                return this.bucketIdField;
            }
            set {
                this.bucketIdField = value;
            }
        }

        public string SellerId {
            get {
                return this.sellerIdField;
            }
            set {
                this.sellerIdField = value;
            }
        }

        public string ExternalSellerId {
            get {
                return this.externalSellerIdField;
            }
            set {
                this.externalSellerIdField = value;
            }
        }

        public BasicAmountType BucketSubtotalAmt {
            get {
                return this.bucketSubtotalAmtField;
            }
            set {
                this.bucketSubtotalAmtField = value;
            }
        }

        public BasicAmountType BucketShippingAmt {
            get {
                return this.bucketShippingAmtField;
            }
            set {
                this.bucketShippingAmtField = value;
            }
        }

        public BasicAmountType BucketInsuranceAmt {
            get {
                return this.bucketInsuranceAmtField;
            }
            set {
                this.bucketInsuranceAmtField = value;
            }
        }

        public BasicAmountType BucketSalesTaxAmt {
            get {
                return this.bucketSalesTaxAmtField;
            }
            set {
                this.bucketSalesTaxAmtField = value;
            }
        }

        public BasicAmountType BucketTotalAmt {
            get {
                return this.bucketTotalAmtField;
            }
            set {
                this.bucketTotalAmtField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetIncentiveEvaluationRequestDetailsType {
        private string externalBuyerIdField;
        
        private string[] incentiveCodesField;
        
        private IncentiveApplyIndicationType[] applyIndicationField;
        
        private IncentiveBucketType[] bucketsField;
        
        private BasicAmountType cartTotalAmtField;
        
        private IncentiveRequestDetailsType requestDetailsField;

        public string ExternalBuyerId {
            get {
                return this.externalBuyerIdField;
            }
            set {
                this.externalBuyerIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("IncentiveCodes")]
        public string[] IncentiveCodes {
            get {
                return this.incentiveCodesField;
            }
            set {
                this.incentiveCodesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ApplyIndication")]
        public IncentiveApplyIndicationType[] ApplyIndication {
            get {
                return this.applyIndicationField;
            }
            set {
                this.applyIndicationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Buckets")]
        public IncentiveBucketType[] Buckets {
            get {
                return this.bucketsField;
            }
            set {
                this.bucketsField = value;
            }
        }

        public BasicAmountType CartTotalAmt {
            get {
                return this.cartTotalAmtField;
            }
            set {
                this.cartTotalAmtField = value;
            }
        }

        public IncentiveRequestDetailsType RequestDetails {
            get {
                return this.requestDetailsField;
            }
            set {
                this.requestDetailsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetAccessPermissionsRequestDetailsType {
        private string returnURLField;
        
        private string cancelURLField;
        
        private string logoutURLField;
        
        private string initFlowTypeField;
        
        private string skipLoginPageField;
        
        private string[] requiredAccessPermissionsField;
        
        private string[] optionalAccessPermissionsField;
        
        private string localeCodeField;
        
        private string pageStyleField;
        
        private string cppheaderimageField;
        
        private string cppheaderbordercolorField;
        
        private string cppheaderbackcolorField;
        
        private string cpppayflowcolorField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private AddressType addressField;

        public string ReturnURL {
            get {
                return this.returnURLField;
            }
            set {
                this.returnURLField = value;
            }
        }

        public string CancelURL {
            get {
                return this.cancelURLField;
            }
            set {
                this.cancelURLField = value;
            }
        }

        public string LogoutURL {
            get {
                return this.logoutURLField;
            }
            set {
                this.logoutURLField = value;
            }
        }

        public string InitFlowType {
            get {
                return this.initFlowTypeField;
            }
            set {
                this.initFlowTypeField = value;
            }
        }

        public string SkipLoginPage {
            get {
                return this.skipLoginPageField;
            }
            set {
                this.skipLoginPageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("RequiredAccessPermissions")]
        public string[] RequiredAccessPermissions {
            get {
                return this.requiredAccessPermissionsField;
            }
            set {
                this.requiredAccessPermissionsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("OptionalAccessPermissions")]
        public string[] OptionalAccessPermissions {
            get {
                return this.optionalAccessPermissionsField;
            }
            set {
                this.optionalAccessPermissionsField = value;
            }
        }

        public string LocaleCode {
            get {
                return this.localeCodeField;
            }
            set {
                this.localeCodeField = value;
            }
        }

        public string PageStyle {
            get {
                return this.pageStyleField;
            }
            set {
                this.pageStyleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-header-image")]
        public string cppheaderimage {
            get {
                return this.cppheaderimageField;
            }
            set {
                this.cppheaderimageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-header-border-color")]
        public string cppheaderbordercolor {
            get {
                return this.cppheaderbordercolorField;
            }
            set {
                this.cppheaderbordercolorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-header-back-color")]
        public string cppheaderbackcolor {
            get {
                return this.cppheaderbackcolorField;
            }
            set {
                this.cppheaderbackcolorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-payflow-color")]
        public string cpppayflowcolor {
            get {
                return this.cpppayflowcolorField;
            }
            set {
                this.cpppayflowcolorField = value;
            }
        }

        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }

        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }

        public AddressType Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetAuthFlowParamRequestDetailsType {
        private string returnURLField;
        
        private string cancelURLField;
        
        private string logoutURLField;
        
        private string initFlowTypeField;
        
        private string skipLoginPageField;
        
        private string serviceName1Field;
        
        private string serviceDefReq1Field;
        
        private string serviceName2Field;
        
        private string serviceDefReq2Field;
        
        private string localeCodeField;
        
        private string pageStyleField;
        
        private string cppheaderimageField;
        
        private string cppheaderbordercolorField;
        
        private string cppheaderbackcolorField;
        
        private string cpppayflowcolorField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private AddressType addressField;

        public string ReturnURL {
            get {
                return this.returnURLField;
            }
            set {
                this.returnURLField = value;
            }
        }

        public string CancelURL {
            get {
                return this.cancelURLField;
            }
            set {
                this.cancelURLField = value;
            }
        }

        public string LogoutURL {
            get {
                return this.logoutURLField;
            }
            set {
                this.logoutURLField = value;
            }
        }

        public string InitFlowType {
            get {
                return this.initFlowTypeField;
            }
            set {
                this.initFlowTypeField = value;
            }
        }

        public string SkipLoginPage {
            get {
                return this.skipLoginPageField;
            }
            set {
                this.skipLoginPageField = value;
            }
        }

        public string ServiceName1 {
            get {
                return this.serviceName1Field;
            }
            set {
                this.serviceName1Field = value;
            }
        }

        public string ServiceDefReq1 {
            get {
                return this.serviceDefReq1Field;
            }
            set {
                this.serviceDefReq1Field = value;
            }
        }

        public string ServiceName2 {
            get {
                return this.serviceName2Field;
            }
            set {
                this.serviceName2Field = value;
            }
        }

        public string ServiceDefReq2 {
            get {
                return this.serviceDefReq2Field;
            }
            set {
                this.serviceDefReq2Field = value;
            }
        }

        public string LocaleCode {
            get {
                return this.localeCodeField;
            }
            set {
                this.localeCodeField = value;
            }
        }

        public string PageStyle {
            get {
                return this.pageStyleField;
            }
            set {
                this.pageStyleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-header-image")]
        public string cppheaderimage {
            get {
                return this.cppheaderimageField;
            }
            set {
                this.cppheaderimageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-header-border-color")]
        public string cppheaderbordercolor {
            get {
                return this.cppheaderbordercolorField;
            }
            set {
                this.cppheaderbordercolorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-header-back-color")]
        public string cppheaderbackcolor {
            get {
                return this.cppheaderbackcolorField;
            }
            set {
                this.cppheaderbackcolorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpp-payflow-color")]
        public string cpppayflowcolor {
            get {
                return this.cpppayflowcolorField;
            }
            set {
                this.cpppayflowcolorField = value;
            }
        }

        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }

        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }

        public AddressType Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class BankAccountDetailsType {
        private string nameField;
        
        private BankAccountTypeType typeField;
        
        private string routingNumberField;
        
        private string accountNumberField;

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public BankAccountTypeType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        public string RoutingNumber {
            get {
                return this.routingNumberField;
            }
            set {
                this.routingNumberField = value;
            }
        }

        public string AccountNumber {
            get {
                return this.accountNumberField;
            }
            set {
                this.accountNumberField = value;
            }
        }
    }
}
