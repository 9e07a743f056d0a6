using System.Xml.Serialization;

namespace Valvilio.Modules.Gateway.PayPalExpress {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class CreditCardNumberTypeType {
        
        private CreditCardTypeType creditCardTypeField;
        
        private bool creditCardTypeFieldSpecified;
        
        private string creditCardNumberField;
        
        /// <remarks/>
        public CreditCardTypeType CreditCardType {
            get {
                return this.creditCardTypeField;
            }
            set {
                this.creditCardTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreditCardTypeSpecified {
            get {
                return this.creditCardTypeFieldSpecified;
            }
            set {
                this.creditCardTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string CreditCardNumber {
            get {
                return this.creditCardNumberField;
            }
            set {
                this.creditCardNumberField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class ReferenceCreditCardDetailsType {
        
        private CreditCardNumberTypeType creditCardNumberTypeField;
        
        private int expMonthField;
        
        private bool expMonthFieldSpecified;
        
        private int expYearField;
        
        private bool expYearFieldSpecified;
        
        private PersonNameType cardOwnerNameField;
        
        private AddressType billingAddressField;
        
        private string cVV2Field;
        
        private int startMonthField;
        
        private bool startMonthFieldSpecified;
        
        private int startYearField;
        
        private bool startYearFieldSpecified;
        
        private string issueNumberField;
        
        /// <remarks/>
        public CreditCardNumberTypeType CreditCardNumberType {
            get {
                return this.creditCardNumberTypeField;
            }
            set {
                this.creditCardNumberTypeField = value;
            }
        }
        
        /// <remarks/>
        public int ExpMonth {
            get {
                return this.expMonthField;
            }
            set {
                this.expMonthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpMonthSpecified {
            get {
                return this.expMonthFieldSpecified;
            }
            set {
                this.expMonthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int ExpYear {
            get {
                return this.expYearField;
            }
            set {
                this.expYearField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpYearSpecified {
            get {
                return this.expYearFieldSpecified;
            }
            set {
                this.expYearFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PersonNameType CardOwnerName {
            get {
                return this.cardOwnerNameField;
            }
            set {
                this.cardOwnerNameField = value;
            }
        }
        
        /// <remarks/>
        public AddressType BillingAddress {
            get {
                return this.billingAddressField;
            }
            set {
                this.billingAddressField = value;
            }
        }
        
        /// <remarks/>
        public string CVV2 {
            get {
                return this.cVV2Field;
            }
            set {
                this.cVV2Field = value;
            }
        }
        
        /// <remarks/>
        public int StartMonth {
            get {
                return this.startMonthField;
            }
            set {
                this.startMonthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartMonthSpecified {
            get {
                return this.startMonthFieldSpecified;
            }
            set {
                this.startMonthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int StartYear {
            get {
                return this.startYearField;
            }
            set {
                this.startYearField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartYearSpecified {
            get {
                return this.startYearFieldSpecified;
            }
            set {
                this.startYearFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string IssueNumber {
            get {
                return this.issueNumberField;
            }
            set {
                this.issueNumberField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class DoReferenceTransactionRequestDetailsType {
        
        private string referenceIDField;
        
        private PaymentActionCodeType paymentActionField;
        
        private MerchantPullPaymentCodeType paymentTypeField;
        
        private bool paymentTypeFieldSpecified;
        
        private PaymentDetailsType paymentDetailsField;
        
        private ReferenceCreditCardDetailsType creditCardField;
        
        private string iPAddressField;
        
        private string riskSessionCorrelationIDField;
        
        private string merchantSessionIdField;
        
        private string reqConfirmShippingField;
        
        private string softDescriptorField;
        
        private string softDescriptorCityField;
        
        private SenderDetailsType senderDetailsField;
        
        private string msgSubIDField;
        
        /// <remarks/>
        public string ReferenceID {
            get {
                return this.referenceIDField;
            }
            set {
                this.referenceIDField = value;
            }
        }
        
        /// <remarks/>
        public PaymentActionCodeType PaymentAction {
            get {
                return this.paymentActionField;
            }
            set {
                this.paymentActionField = value;
            }
        }
        
        /// <remarks/>
        public MerchantPullPaymentCodeType PaymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentTypeSpecified {
            get {
                return this.paymentTypeFieldSpecified;
            }
            set {
                this.paymentTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PaymentDetailsType PaymentDetails {
            get {
                return this.paymentDetailsField;
            }
            set {
                this.paymentDetailsField = value;
            }
        }
        
        /// <remarks/>
        public ReferenceCreditCardDetailsType CreditCard {
            get {
                return this.creditCardField;
            }
            set {
                this.creditCardField = value;
            }
        }
        
        /// <remarks/>
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
            }
        }
        
        /// <remarks/>
        public string RiskSessionCorrelationID {
            get {
                return this.riskSessionCorrelationIDField;
            }
            set {
                this.riskSessionCorrelationIDField = value;
            }
        }
        
        /// <remarks/>
        public string MerchantSessionId {
            get {
                return this.merchantSessionIdField;
            }
            set {
                this.merchantSessionIdField = value;
            }
        }
        
        /// <remarks/>
        public string ReqConfirmShipping {
            get {
                return this.reqConfirmShippingField;
            }
            set {
                this.reqConfirmShippingField = value;
            }
        }
        
        /// <remarks/>
        public string SoftDescriptor {
            get {
                return this.softDescriptorField;
            }
            set {
                this.softDescriptorField = value;
            }
        }
        
        /// <remarks/>
        public string SoftDescriptorCity {
            get {
                return this.softDescriptorCityField;
            }
            set {
                this.softDescriptorCityField = value;
            }
        }
        
        /// <remarks/>
        public SenderDetailsType SenderDetails {
            get {
                return this.senderDetailsField;
            }
            set {
                this.senderDetailsField = value;
            }
        }
        
        /// <remarks/>
        public string MsgSubID {
            get {
                return this.msgSubIDField;
            }
            set {
                this.msgSubIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class SetCustomerBillingAgreementRequestDetailsType {
        
        private BillingAgreementDetailsType billingAgreementDetailsField;
        
        private string returnURLField;
        
        private string cancelURLField;
        
        private string localeCodeField;
        
        private string pageStyleField;
        
        private string cppheaderimageField;
        
        private string cppheaderbordercolorField;
        
        private string cppheaderbackcolorField;
        
        private string cpppayflowcolorField;
        
        private string buyerEmailField;
        
        private string reqBillingAddressField;
        
        /// <remarks/>
        public BillingAgreementDetailsType BillingAgreementDetails {
            get {
                return this.billingAgreementDetailsField;
            }
            set {
                this.billingAgreementDetailsField = value;
            }
        }
        
        /// <remarks/>
        public string ReturnURL {
            get {
                return this.returnURLField;
            }
            set {
                this.returnURLField = value;
            }
        }
        
        /// <remarks/>
        public string CancelURL {
            get {
                return this.cancelURLField;
            }
            set {
                this.cancelURLField = value;
            }
        }
        
        /// <remarks/>
        public string LocaleCode {
            get {
                return this.localeCodeField;
            }
            set {
                this.localeCodeField = value;
            }
        }
        
        /// <remarks/>
        public string PageStyle {
            get {
                return this.pageStyleField;
            }
            set {
                this.pageStyleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cpp-header-image")]
        public string cppheaderimage {
            get {
                return this.cppheaderimageField;
            }
            set {
                this.cppheaderimageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cpp-header-border-color")]
        public string cppheaderbordercolor {
            get {
                return this.cppheaderbordercolorField;
            }
            set {
                this.cppheaderbordercolorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cpp-header-back-color")]
        public string cppheaderbackcolor {
            get {
                return this.cppheaderbackcolorField;
            }
            set {
                this.cppheaderbackcolorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cpp-payflow-color")]
        public string cpppayflowcolor {
            get {
                return this.cpppayflowcolorField;
            }
            set {
                this.cpppayflowcolorField = value;
            }
        }
        
        /// <remarks/>
        public string BuyerEmail {
            get {
                return this.buyerEmailField;
            }
            set {
                this.buyerEmailField = value;
            }
        }
        
        /// <remarks/>
        public string ReqBillingAddress {
            get {
                return this.reqBillingAddressField;
            }
            set {
                this.reqBillingAddressField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class BillingAgreementDetailsType {
        
        private BillingCodeType billingTypeField;
        
        private string billingAgreementDescriptionField;
        
        private MerchantPullPaymentCodeType paymentTypeField;
        
        private bool paymentTypeFieldSpecified;
        
        private string billingAgreementCustomField;
        
        /// <remarks/>
        public BillingCodeType BillingType {
            get {
                return this.billingTypeField;
            }
            set {
                this.billingTypeField = value;
            }
        }
        
        /// <remarks/>
        public string BillingAgreementDescription {
            get {
                return this.billingAgreementDescriptionField;
            }
            set {
                this.billingAgreementDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public MerchantPullPaymentCodeType PaymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentTypeSpecified {
            get {
                return this.paymentTypeFieldSpecified;
            }
            set {
                this.paymentTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string BillingAgreementCustom {
            get {
                return this.billingAgreementCustomField;
            }
            set {
                this.billingAgreementCustomField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class SetMobileCheckoutRequestDetailsType {
        
        private PhoneNumberType buyerPhoneField;
        
        private BasicAmountType itemAmountField;
        
        private BasicAmountType taxField;
        
        private BasicAmountType shippingField;
        
        private string itemNameField;
        
        private string itemNumberField;
        
        private string customField;
        
        private string invoiceIDField;
        
        private string returnURLField;
        
        private string cancelURLField;
        
        private int addressDisplayOptionsField;

        private bool addressDisplayOptionsFieldSpecified;
        
        private int sharePhoneField;
        
        private bool sharePhoneFieldSpecified;
        
        private AddressType shipToAddressField;
        
        private string buyerEmailField;
        
        /// <remarks/>
        public PhoneNumberType BuyerPhone {
            get {
                return this.buyerPhoneField;
            }
            set {
                this.buyerPhoneField = value;
            }
        }
        
        /// <remarks/>
        public BasicAmountType ItemAmount {
            get {
                return this.itemAmountField;
            }
            set {
                this.itemAmountField = value;
            }
        }
        
        /// <remarks/>
        public BasicAmountType Tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
            }
        }
        
        /// <remarks/>
        public BasicAmountType Shipping {
            get {
                return this.shippingField;
            }
            set {
                this.shippingField = value;
            }
        }
        
        /// <remarks/>
        public string ItemName {
            get {
                return this.itemNameField;
            }
            set {
                this.itemNameField = value;
            }
        }
        
        /// <remarks/>
        public string ItemNumber {
            get {
                return this.itemNumberField;
            }
            set {
                this.itemNumberField = value;
            }
        }
        
        /// <remarks/>
        public string Custom {
            get {
                return this.customField;
            }
            set {
                this.customField = value;
            }
        }
        
        /// <remarks/>
        public string InvoiceID {
            get {
                return this.invoiceIDField;
            }
            set {
                this.invoiceIDField = value;
            }
        }
        
        /// <remarks/>
        public string ReturnURL {
            get {
                return this.returnURLField;
            }
            set {
                this.returnURLField = value;
            }
        }
        
        /// <remarks/>
        public string CancelURL {
            get {
                return this.cancelURLField;
            }
            set {
                this.cancelURLField = value;
            }
        }
        
        /// <remarks/>
        public int AddressDisplayOptions {
            get {
                return this.addressDisplayOptionsField;
            }
            set {
                this.addressDisplayOptionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AddressDisplayOptionsSpecified {
            get {
                return this.addressDisplayOptionsFieldSpecified;
            }
            set {
                this.addressDisplayOptionsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int SharePhone {
            get {
                return this.sharePhoneField;
            }
            set {
                this.sharePhoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SharePhoneSpecified {
            get {
                return this.sharePhoneFieldSpecified;
            }
            set {
                this.sharePhoneFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public AddressType ShipToAddress {
            get {
                return this.shipToAddressField;
            }
            set {
                this.shipToAddressField = value;
            }
        }
        
        /// <remarks/>
        public string BuyerEmail {
            get {
                return this.buyerEmailField;
            }
            set {
                this.buyerEmailField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class PhoneNumberType {
        
        private string countryCodeField;
        
        private string phoneNumberField;
        
        private string extensionField;
        
        /// <remarks/>
        public string CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
        
        /// <remarks/>
        public string PhoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
            }
        }
        
        /// <remarks/>
        public string Extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class GetMobileStatusRequestDetailsType {
        
        private PhoneNumberType phoneField;
        
        /// <remarks/>
        public PhoneNumberType Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class CreateMobilePaymentRequestDetailsType {
        
        private MobilePaymentCodeType paymentTypeField;
        
        private PaymentActionCodeType paymentActionField;
        
        private PhoneNumberType senderPhoneField;
        
        private MobileRecipientCodeType recipientTypeField;
        
        private string recipientEmailField;
        
        private PhoneNumberType recipientPhoneField;
        
        private BasicAmountType itemAmountField;
        
        private BasicAmountType taxField;
        
        private BasicAmountType shippingField;
        
        private string itemNameField;
        
        private string itemNumberField;
        
        private string noteField;
        
        private string customIDField;
        
        private string sharePhoneNumberField;
        
        private string shareHomeAddressField;
        
        /// <remarks/>
        public MobilePaymentCodeType PaymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
            }
        }
        
        /// <remarks/>
        public PaymentActionCodeType PaymentAction {
            get {
                return this.paymentActionField;
            }
            set {
                this.paymentActionField = value;
            }
        }
        
        /// <remarks/>
        public PhoneNumberType SenderPhone {
            get {
                return this.senderPhoneField;
            }
            set {
                this.senderPhoneField = value;
            }
        }
        
        /// <remarks/>
        public MobileRecipientCodeType RecipientType {
            get {
                return this.recipientTypeField;
            }
            set {
                this.recipientTypeField = value;
            }
        }
        
        /// <remarks/>
        public string RecipientEmail {
            get {
                return this.recipientEmailField;
            }
            set {
                this.recipientEmailField = value;
            }
        }
        
        /// <remarks/>
        public PhoneNumberType RecipientPhone {
            get {
                return this.recipientPhoneField;
            }
            set {
                this.recipientPhoneField = value;
            }
        }
        
        /// <remarks/>
        public BasicAmountType ItemAmount {
            get {
                return this.itemAmountField;
            }
            set {
                this.itemAmountField = value;
            }
        }
        
        /// <remarks/>
        public BasicAmountType Tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
            }
        }
        
        /// <remarks/>
        public BasicAmountType Shipping {
            get {
                return this.shippingField;
            }
            set {
                this.shippingField = value;
            }
        }
        
        /// <remarks/>
        public string ItemName {
            get {
                return this.itemNameField;
            }
            set {
                this.itemNameField = value;
            }
        }
        
        /// <remarks/>
        public string ItemNumber {
            get {
                return this.itemNumberField;
            }
            set {
                this.itemNumberField = value;
            }
        }
        
        /// <remarks/>
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        /// <remarks/>
        public string CustomID {
            get {
                return this.customIDField;
            }
            set {
                this.customIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string SharePhoneNumber {
            get {
                return this.sharePhoneNumberField;
            }
            set {
                this.sharePhoneNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ShareHomeAddress {
            get {
                return this.shareHomeAddressField;
            }
            set {
                this.shareHomeAddressField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class DoDirectPaymentRequestDetailsType {
        
        private PaymentActionCodeType paymentActionField;
        
        private PaymentDetailsType paymentDetailsField;
        
        private CreditCardDetailsType creditCardField;
        
        private string iPAddressField;
        
        private string merchantSessionIdField;
        
        private bool returnFMFDetailsField;

        private bool returnFMFDetailsFieldSpecified;
        
        private string softDescriptorField;
        
        private string softDescriptorCityField;
        
        /// <remarks/>
        public PaymentActionCodeType PaymentAction {
            get {
                return this.paymentActionField;
            }
            set {
                this.paymentActionField = value;
            }
        }
        
        /// <remarks/>
        public PaymentDetailsType PaymentDetails {
            get {
                return this.paymentDetailsField;
            }
            set {
                this.paymentDetailsField = value;
            }
        }
        
        /// <remarks/>
        public CreditCardDetailsType CreditCard {
            get {
                return this.creditCardField;
            }
            set {
                this.creditCardField = value;
            }
        }
        
        /// <remarks/>
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
            }
        }
        
        /// <remarks/>
        public string MerchantSessionId {
            get {
                return this.merchantSessionIdField;
            }
            set {
                this.merchantSessionIdField = value;
            }
        }
        
        /// <remarks/>
        public bool ReturnFMFDetails {
            get {
                return this.returnFMFDetailsField;
            }
            set {
                this.returnFMFDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnFMFDetailsSpecified {
            get {
                return this.returnFMFDetailsFieldSpecified;
            }
            set {
                this.returnFMFDetailsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string SoftDescriptor {
            get {
                return this.softDescriptorField;
            }
            set {
                this.softDescriptorField = value;
            }
        }
        
        /// <remarks/>
        public string SoftDescriptorCity {
            get {
                return this.softDescriptorCityField;
            }
            set {
                this.softDescriptorCityField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class EnhancedDataType {
        
        private AirlineItineraryType airlineItineraryField;
        
        /// <remarks/>
        public AirlineItineraryType AirlineItinerary {
            get {
                return this.airlineItineraryField;
            }
            set {
                this.airlineItineraryField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class DoExpressCheckoutPaymentRequestDetailsType {
        
        private PaymentActionCodeType paymentActionField;

        private bool paymentActionFieldSpecified;

        private string tokenField;
        
        private string payerIDField;
        
        private string orderURLField;
        
        private string msgSubIDField;
        
        private PaymentDetailsType[] paymentDetailsField;
        
        private string promoOverrideFlagField;
        
        private string promoCodeField;
        
        private EnhancedDataType enhancedDataField;
        
        private string softDescriptorField;
        
        private UserSelectedOptionType userSelectedOptionsField;
        
        private string giftMessageField;
        
        private string giftReceiptEnableField;
        
        private string giftWrapNameField;
        
        private BasicAmountType giftWrapAmountField;
        
        private string buyerMarketingEmailField;
        
        private string surveyQuestionField;
        
        private string[] surveyChoiceSelectedField;
        
        private string buttonSourceField;
        
        private bool skipBACreationField;

        private bool skipBACreationFieldSpecified;

        private string useSessionPaymentDetailsField;

        private CoupledBucketsType[] coupledBucketsField;
        
        private string clientIDField;
        
        private string productLineField;
        
        /// <remarks/>
        public PaymentActionCodeType PaymentAction {
            get {
                return this.paymentActionField;
            }
            set {
                this.paymentActionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentActionSpecified {
            get {
                return this.paymentActionFieldSpecified;
            }
            set {
                this.paymentActionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string Token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        /// <remarks/>
        public string PayerID {
            get {
                return this.payerIDField;
            }
            set {
                this.payerIDField = value;
            }
        }
        
        /// <remarks/>
        public string OrderURL {
            get {
                return this.orderURLField;
            }
            set {
                this.orderURLField = value;
            }
        }
        
        /// <remarks/>
        public string MsgSubID {
            get {
                return this.msgSubIDField;
            }
            set {
                this.msgSubIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PaymentDetails")]
        public PaymentDetailsType[] PaymentDetails {
            get {
                return this.paymentDetailsField;
            }
            set {
                this.paymentDetailsField = value;
            }
        }
        
        /// <remarks/>
        public string PromoOverrideFlag {
            get {
                return this.promoOverrideFlagField;
            }
            set {
                this.promoOverrideFlagField = value;
            }
        }
        
        /// <remarks/>
        public string PromoCode {
            get {
                return this.promoCodeField;
            }
            set {
                this.promoCodeField = value;
            }
        }
        
        /// <remarks/>
        public EnhancedDataType EnhancedData {
            get {
                return this.enhancedDataField;
            }
            set {
                this.enhancedDataField = value;
            }
        }
        
        /// <remarks/>
        public string SoftDescriptor {
            get {
                return this.softDescriptorField;
            }
            set {
                this.softDescriptorField = value;
            }
        }
        
        /// <remarks/>
        public UserSelectedOptionType UserSelectedOptions {
            get {
                return this.userSelectedOptionsField;
            }
            set {
                this.userSelectedOptionsField = value;
            }
        }
        
        /// <remarks/>
        public string GiftMessage {
            get {
                return this.giftMessageField;
            }
            set {
                this.giftMessageField = value;
            }
        }
        
        /// <remarks/>
        public string GiftReceiptEnable {
            get {
                return this.giftReceiptEnableField;
            }
            set {
                this.giftReceiptEnableField = value;
            }
        }
        
        /// <remarks/>
        public string GiftWrapName {
            get {
                return this.giftWrapNameField;
            }
            set {
                this.giftWrapNameField = value;
            }
        }
        
        /// <remarks/>
        public BasicAmountType GiftWrapAmount {
            get {
                return this.giftWrapAmountField;
            }
            set {
                this.giftWrapAmountField = value;
            }
        }
        
        /// <remarks/>
        public string BuyerMarketingEmail {
            get {
                return this.buyerMarketingEmailField;
            }
            set {
                this.buyerMarketingEmailField = value;
            }
        }
        
        /// <remarks/>
        public string SurveyQuestion {
            get {
                return this.surveyQuestionField;
            }
            set {
                this.surveyQuestionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SurveyChoiceSelected")]
        public string[] SurveyChoiceSelected {
            get {
                return this.surveyChoiceSelectedField;
            }
            set {
                this.surveyChoiceSelectedField = value;
            }
        }
        
        /// <remarks/>
        public string ButtonSource {
            get {
                return this.buttonSourceField;
            }
            set {
                this.buttonSourceField = value;
            }
        }
        
        /// <remarks/>
        public bool SkipBACreation {
            get {
                return this.skipBACreationField;
            }
            set {
                this.skipBACreationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SkipBACreationSpecified {
            get {
                return this.skipBACreationFieldSpecified;
            }
            set {
                this.skipBACreationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string UseSessionPaymentDetails {
            get {
                return this.useSessionPaymentDetailsField;
            }
            set {
                this.useSessionPaymentDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CoupledBuckets")]
        public CoupledBucketsType[] CoupledBuckets {
            get {
                return this.coupledBucketsField;
            }
            set {
                this.coupledBucketsField = value;
            }
        }
        
        /// <remarks/>
        public string ClientID {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
            }
        }
        
        /// <remarks/>
        public string ProductLine {
            get {
                return this.productLineField;
            }
            set {
                this.productLineField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class CoupledBucketsType {
        
        private CoupleType coupleTypeField;

        private bool coupleTypeFieldSpecified;

        private string coupledPaymentRequestIDField;
        
        private string[] paymentRequestIDField;
        
        /// <remarks/>
        public CoupleType CoupleType {
            get {
                return this.coupleTypeField;
            }
            set {
                this.coupleTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CoupleTypeSpecified {
            get {
                return this.coupleTypeFieldSpecified;
            }
            set {
                this.coupleTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string CoupledPaymentRequestID {
            get {
                return this.coupledPaymentRequestIDField;
            }
            set {
                this.coupledPaymentRequestIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PaymentRequestID")]
        public string[] PaymentRequestID {
            get {
                return this.paymentRequestIDField;
            }
            set {
                this.paymentRequestIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class AuthorizationRequestType {
        
        private bool isRequestedField;
        
        /// <remarks/>
        public bool IsRequested {
            get {
                return this.isRequestedField;
            }
            set {
                this.isRequestedField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class InfoSharingDirectivesType {
        
        private string reqBillingAddressField;
        
        /// <remarks/>
        public string ReqBillingAddress {
            get {
                return this.reqBillingAddressField;
            }
            set {
                this.reqBillingAddressField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class BuyerDetailType {
        
        private IdentificationInfoType identificationInfoField;
        
        private string riskSessionCorrelationIDField;
        
        private string buyerIPAddressField;
        
        /// <remarks/>
        public IdentificationInfoType IdentificationInfo {
            get {
                return this.identificationInfoField;
            }
            set {
                this.identificationInfoField = value;
            }
        }
        
        /// <remarks/>
        public string RiskSessionCorrelationID {
            get {
                return this.riskSessionCorrelationIDField;
            }
            set {
                this.riskSessionCorrelationIDField = value;
            }
        }
        
        /// <remarks/>
        public string BuyerIPAddress {
            get {
                return this.buyerIPAddressField;
            }
            set {
                this.buyerIPAddressField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class IdentificationInfoType {
        
        private MobileIDInfoType mobileIDInfoField;
        
        private RememberMeIDInfoType rememberMeIDInfoField;
        
        private IdentityTokenInfoType identityTokenInfoField;
        
        /// <remarks/>
        public MobileIDInfoType MobileIDInfo {
            get {
                return this.mobileIDInfoField;
            }
            set {
                this.mobileIDInfoField = value;
            }
        }
        
        /// <remarks/>
        public RememberMeIDInfoType RememberMeIDInfo {
            get {
                return this.rememberMeIDInfoField;
            }
            set {
                this.rememberMeIDInfoField = value;
            }
        }
        
        /// <remarks/>
        public IdentityTokenInfoType IdentityTokenInfo {
            get {
                return this.identityTokenInfoField;
            }
            set {
                this.identityTokenInfoField = value;
            }
        }
    }
}
