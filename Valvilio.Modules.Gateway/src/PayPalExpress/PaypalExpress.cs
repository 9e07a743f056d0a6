namespace Valvilio.Modules.Gateway.PayPalExpress
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class MassPayRequestType : AbstractRequestType {
        
        private string emailSubjectField;
        
        private ReceiverInfoCodeType receiverTypeField;
        
        private bool receiverTypeFieldSpecified;
        
        private string buttonSourceField;
        
        private MassPayRequestItemType[] massPayItemField;
        
        public string EmailSubject {
            get {
                return this.emailSubjectField;
            }
            set {
                this.emailSubjectField = value;
            }
        }
        
        public ReceiverInfoCodeType ReceiverType {
            get {
                return this.receiverTypeField;
            }
            set {
                this.receiverTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiverTypeSpecified {
            get {
                return this.receiverTypeFieldSpecified;
            }
            set {
                this.receiverTypeFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("MassPayItem")]
        public MassPayRequestItemType[] MassPayItem {
            get {
                return this.massPayItemField;
            }
            set {
                this.massPayItemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class TransactionSearchRequestType : AbstractRequestType {
        
        private System.DateTime startDateField;
        
        private System.DateTime endDateField;
        
        private bool endDateFieldSpecified;
        
        private string payerField;
        
        private string receiverField;
        
        private string receiptIDField;
        
        private string transactionIDField;
        
        private string profileIDField;
        
        private PersonNameType payerNameField;
        
        private string auctionItemNumberField;
        
        private string invoiceIDField;
        
        private string cardNumberField;
        
        private PaymentTransactionClassCodeType transactionClassField;
        
        private bool transactionClassFieldSpecified;
        
        private BasicAmountType amountField;
        
        private CurrencyCodeType currencyCodeField;
        
        private bool currencyCodeFieldSpecified;
        
        private PaymentTransactionStatusCodeType statusField;
        
        private bool statusFieldSpecified;
        
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        public System.DateTime EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndDateSpecified {
            get {
                return this.endDateFieldSpecified;
            }
            set {
                this.endDateFieldSpecified = value;
            }
        }
        
        public string Payer {
            get {
                return this.payerField;
            }
            set {
                this.payerField = value;
            }
        }
        
        public string Receiver {
            get {
                return this.receiverField;
            }
            set {
                this.receiverField = value;
            }
        }
        
        public string ReceiptID {
            get {
                return this.receiptIDField;
            }
            set {
                this.receiptIDField = value;
            }
        }
        
        public string TransactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        public string ProfileID {
            get {
                return this.profileIDField;
            }
            set {
                this.profileIDField = value;
            }
        }
        
        public PersonNameType PayerName {
            get {
                return this.payerNameField;
            }
            set {
                this.payerNameField = value;
            }
        }
        
        public string AuctionItemNumber {
            get {
                return this.auctionItemNumberField;
            }
            set {
                this.auctionItemNumberField = value;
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
        
        public string CardNumber {
            get {
                return this.cardNumberField;
            }
            set {
                this.cardNumberField = value;
            }
        }
        
        public PaymentTransactionClassCodeType TransactionClass {
            get {
                return this.transactionClassField;
            }
            set {
                this.transactionClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransactionClassSpecified {
            get {
                return this.transactionClassFieldSpecified;
            }
            set {
                this.transactionClassFieldSpecified = value;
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
        
        public CurrencyCodeType CurrencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrencyCodeSpecified {
            get {
                return this.currencyCodeFieldSpecified;
            }
            set {
                this.currencyCodeFieldSpecified = value;
            }
        }
        
        public PaymentTransactionStatusCodeType Status {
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class BillUserRequestType : AbstractRequestType {
        
        private MerchantPullPaymentType merchantPullPaymentDetailsField;
        
        private int returnFMFDetailsField;
        
        private bool returnFMFDetailsFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
        public MerchantPullPaymentType MerchantPullPaymentDetails {
            get {
                return this.merchantPullPaymentDetailsField;
            }
            set {
                this.merchantPullPaymentDetailsField = value;
            }
        }
        
        public int ReturnFMFDetails {
            get {
                return this.returnFMFDetailsField;
            }
            set {
                this.returnFMFDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnFMFDetailsSpecified {
            get {
                return this.returnFMFDetailsFieldSpecified;
            }
            set {
                this.returnFMFDetailsFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class GetTransactionDetailsRequestType : AbstractRequestType {
        
        private string transactionIDField;
        
        public string TransactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class CancelRecoupRequestType : AbstractRequestType {
        
        private EnhancedCancelRecoupRequestDetailsType enhancedCancelRecoupRequestDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:EnhancedDataTypes")]
        public EnhancedCancelRecoupRequestDetailsType EnhancedCancelRecoupRequestDetails {
            get {
                return this.enhancedCancelRecoupRequestDetailsField;
            }
            set {
                this.enhancedCancelRecoupRequestDetailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class CompleteRecoupRequestType : AbstractRequestType {
        
        private EnhancedCompleteRecoupRequestDetailsType enhancedCompleteRecoupRequestDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:EnhancedDataTypes")]
        public EnhancedCompleteRecoupRequestDetailsType EnhancedCompleteRecoupRequestDetails {
            get {
                return this.enhancedCompleteRecoupRequestDetailsField;
            }
            set {
                this.enhancedCompleteRecoupRequestDetailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class InitiateRecoupRequestType : AbstractRequestType {
        
        private EnhancedInitiateRecoupRequestDetailsType enhancedInitiateRecoupRequestDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:EnhancedDataTypes")]
        public EnhancedInitiateRecoupRequestDetailsType EnhancedInitiateRecoupRequestDetails {
            get {
                return this.enhancedInitiateRecoupRequestDetailsField;
            }
            set {
                this.enhancedInitiateRecoupRequestDetailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class RefundTransactionRequestType : AbstractRequestType {
        
        private string transactionIDField;
        
        private string payerIDField;
        
        private string invoiceIDField;
        
        private RefundType refundTypeField;
        
        private bool refundTypeFieldSpecified;
        
        private BasicAmountType amountField;
        
        private BasicAmountType shippingAmountField;
        
        private BasicAmountType taxAmountField;
        
        private string memoField;
        
        private System.DateTime retryUntilField;
        
        private bool retryUntilFieldSpecified;
        
        private RefundSourceCodeType refundSourceField;
        
        private bool refundSourceFieldSpecified;
        
        private bool refundAdviceField;
        
        private bool refundAdviceFieldSpecified;
        
        private MerchantStoreDetailsType merchantStoreDetailsField;
        
        private InvoiceItemType[] refundItemDetailsField;
        
        private string msgSubIDField;
        
        private TupleType[] merchantDataField;
        
        public string TransactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        public string PayerID {
            get {
                return this.payerIDField;
            }
            set {
                this.payerIDField = value;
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
        
        public RefundType RefundType {
            get {
                return this.refundTypeField;
            }
            set {
                this.refundTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefundTypeSpecified {
            get {
                return this.refundTypeFieldSpecified;
            }
            set {
                this.refundTypeFieldSpecified = value;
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
        
        public BasicAmountType ShippingAmount {
            get {
                return this.shippingAmountField;
            }
            set {
                this.shippingAmountField = value;
            }
        }
        
        public BasicAmountType TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
            }
        }
        
        public string Memo {
            get {
                return this.memoField;
            }
            set {
                this.memoField = value;
            }
        }
        
        public System.DateTime RetryUntil {
            get {
                return this.retryUntilField;
            }
            set {
                this.retryUntilField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetryUntilSpecified {
            get {
                return this.retryUntilFieldSpecified;
            }
            set {
                this.retryUntilFieldSpecified = value;
            }
        }
        
        public RefundSourceCodeType RefundSource {
            get {
                return this.refundSourceField;
            }
            set {
                this.refundSourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefundSourceSpecified {
            get {
                return this.refundSourceFieldSpecified;
            }
            set {
                this.refundSourceFieldSpecified = value;
            }
        }
        
        public bool RefundAdvice {
            get {
                return this.refundAdviceField;
            }
            set {
                this.refundAdviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefundAdviceSpecified {
            get {
                return this.refundAdviceFieldSpecified;
            }
            set {
                this.refundAdviceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
        public MerchantStoreDetailsType MerchantStoreDetails {
            get {
                return this.merchantStoreDetailsField;
            }
            set {
                this.merchantStoreDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RefundItemDetails", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public InvoiceItemType[] RefundItemDetails {
            get {
                return this.refundItemDetailsField;
            }
            set {
                this.refundItemDetailsField = value;
            }
        }
        
        public string MsgSubID {
            get {
                return this.msgSubIDField;
            }
            set {
                this.msgSubIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
        [System.Xml.Serialization.XmlArrayItemAttribute("MerchantDataTuple", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class BMButtonSearchRequestType : AbstractRequestType {
        
        private System.DateTime startDateField;
        
        private bool startDateFieldSpecified;
        
        private System.DateTime endDateField;
        
        private bool endDateFieldSpecified;
        
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartDateSpecified {
            get {
                return this.startDateFieldSpecified;
            }
            set {
                this.startDateFieldSpecified = value;
            }
        }
        
        public System.DateTime EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndDateSpecified {
            get {
                return this.endDateFieldSpecified;
            }
            set {
                this.endDateFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class BMGetInventoryRequestType : AbstractRequestType {
        
        private string hostedButtonIDField;
        
        public string HostedButtonID {
            get {
                return this.hostedButtonIDField;
            }
            set {
                this.hostedButtonIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class BMSetInventoryRequestType : AbstractRequestType {
        
        private string hostedButtonIDField;
        
        private string trackInvField;
        
        private string trackPnlField;
        
        private ItemTrackingDetailsType itemTrackingDetailsField;
        
        private string optionIndexField;
        
        private OptionTrackingDetailsType[] optionTrackingDetailsField;
        
        private string soldoutURLField;
        
        private string reuseDigitalDownloadKeysField;
        
        private string appendDigitalDownloadKeysField;
        
        private string[] digitalDownloadKeysField;
        
        public string HostedButtonID {
            get {
                return this.hostedButtonIDField;
            }
            set {
                this.hostedButtonIDField = value;
            }
        }
        
        public string TrackInv {
            get {
                return this.trackInvField;
            }
            set {
                this.trackInvField = value;
            }
        }
        
        public string TrackPnl {
            get {
                return this.trackPnlField;
            }
            set {
                this.trackPnlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
        public ItemTrackingDetailsType ItemTrackingDetails {
            get {
                return this.itemTrackingDetailsField;
            }
            set {
                this.itemTrackingDetailsField = value;
            }
        }
        
        public string OptionIndex {
            get {
                return this.optionIndexField;
            }
            set {
                this.optionIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OptionTrackingDetails", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public OptionTrackingDetailsType[] OptionTrackingDetails {
            get {
                return this.optionTrackingDetailsField;
            }
            set {
                this.optionTrackingDetailsField = value;
            }
        }
        
        public string SoldoutURL {
            get {
                return this.soldoutURLField;
            }
            set {
                this.soldoutURLField = value;
            }
        }
        
        public string ReuseDigitalDownloadKeys {
            get {
                return this.reuseDigitalDownloadKeysField;
            }
            set {
                this.reuseDigitalDownloadKeysField = value;
            }
        }
        
        public string AppendDigitalDownloadKeys {
            get {
                return this.appendDigitalDownloadKeysField;
            }
            set {
                this.appendDigitalDownloadKeysField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DigitalDownloadKeys")]
        public string[] DigitalDownloadKeys {
            get {
                return this.digitalDownloadKeysField;
            }
            set {
                this.digitalDownloadKeysField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class BMGetButtonDetailsRequestType : AbstractRequestType {
        
        private string hostedButtonIDField;
        
        public string HostedButtonID {
            get {
                return this.hostedButtonIDField;
            }
            set {
                this.hostedButtonIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class BMManageButtonStatusRequestType : AbstractRequestType {
        
        private string hostedButtonIDField;
        
        private ButtonStatusType buttonStatusField;
        
        private bool buttonStatusFieldSpecified;
        
        public string HostedButtonID {
            get {
                return this.hostedButtonIDField;
            }
            set {
                this.hostedButtonIDField = value;
            }
        }
        
        public ButtonStatusType ButtonStatus {
            get {
                return this.buttonStatusField;
            }
            set {
                this.buttonStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ButtonStatusSpecified {
            get {
                return this.buttonStatusFieldSpecified;
            }
            set {
                this.buttonStatusFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class BMUpdateButtonRequestType : AbstractRequestType {
        
        private string hostedButtonIDField;
        
        private ButtonTypeType buttonTypeField;
        
        private bool buttonTypeFieldSpecified;
        
        private ButtonCodeType buttonCodeField;
        
        private bool buttonCodeFieldSpecified;
        
        private ButtonSubTypeType buttonSubTypeField;
        
        private bool buttonSubTypeFieldSpecified;
        
        private string[] buttonVarField;
        
        private OptionDetailsType[] optionDetailsField;
        
        private string[] textBoxField;
        
        private ButtonImageType buttonImageField;
        
        private bool buttonImageFieldSpecified;
        
        private string buttonImageURLField;
        
        private BuyNowTextType buyNowTextField;
        
        private bool buyNowTextFieldSpecified;
        
        private SubscribeTextType subscribeTextField;
        
        private bool subscribeTextFieldSpecified;
        
        private CountryCodeType buttonCountryField;
        
        private bool buttonCountryFieldSpecified;
        
        private string buttonLanguageField;
        
        public string HostedButtonID {
            get {
                return this.hostedButtonIDField;
            }
            set {
                this.hostedButtonIDField = value;
            }
        }
        
        public ButtonTypeType ButtonType {
            get {
                return this.buttonTypeField;
            }
            set {
                this.buttonTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ButtonTypeSpecified {
            get {
                return this.buttonTypeFieldSpecified;
            }
            set {
                this.buttonTypeFieldSpecified = value;
            }
        }
        
        public ButtonCodeType ButtonCode {
            get {
                return this.buttonCodeField;
            }
            set {
                this.buttonCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ButtonCodeSpecified {
            get {
                return this.buttonCodeFieldSpecified;
            }
            set {
                this.buttonCodeFieldSpecified = value;
            }
        }
        
        public ButtonSubTypeType ButtonSubType {
            get {
                return this.buttonSubTypeField;
            }
            set {
                this.buttonSubTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ButtonSubTypeSpecified {
            get {
                return this.buttonSubTypeFieldSpecified;
            }
            set {
                this.buttonSubTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ButtonVar")]
        public string[] ButtonVar {
            get {
                return this.buttonVarField;
            }
            set {
                this.buttonVarField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OptionDetails")]
        public OptionDetailsType[] OptionDetails {
            get {
                return this.optionDetailsField;
            }
            set {
                this.optionDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TextBox")]
        public string[] TextBox {
            get {
                return this.textBoxField;
            }
            set {
                this.textBoxField = value;
            }
        }
        
        public ButtonImageType ButtonImage {
            get {
                return this.buttonImageField;
            }
            set {
                this.buttonImageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ButtonImageSpecified {
            get {
                return this.buttonImageFieldSpecified;
            }
            set {
                this.buttonImageFieldSpecified = value;
            }
        }
        
        public string ButtonImageURL {
            get {
                return this.buttonImageURLField;
            }
            set {
                this.buttonImageURLField = value;
            }
        }
        
        public BuyNowTextType BuyNowText {
            get {
                return this.buyNowTextField;
            }
            set {
                this.buyNowTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BuyNowTextSpecified {
            get {
                return this.buyNowTextFieldSpecified;
            }
            set {
                this.buyNowTextFieldSpecified = value;
            }
        }
        
        public SubscribeTextType SubscribeText {
            get {
                return this.subscribeTextField;
            }
            set {
                this.subscribeTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubscribeTextSpecified {
            get {
                return this.subscribeTextFieldSpecified;
            }
            set {
                this.subscribeTextFieldSpecified = value;
            }
        }
        
        public CountryCodeType ButtonCountry {
            get {
                return this.buttonCountryField;
            }
            set {
                this.buttonCountryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ButtonCountrySpecified {
            get {
                return this.buttonCountryFieldSpecified;
            }
            set {
                this.buttonCountryFieldSpecified = value;
            }
        }
        
        public string ButtonLanguage {
            get {
                return this.buttonLanguageField;
            }
            set {
                this.buttonLanguageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:api:PayPalAPI")]
    public class BMCreateButtonRequestType : AbstractRequestType {
        
        private ButtonTypeType buttonTypeField;
        
        private bool buttonTypeFieldSpecified;
        
        private ButtonCodeType buttonCodeField;
        
        private bool buttonCodeFieldSpecified;
        
        private ButtonSubTypeType buttonSubTypeField;
        
        private bool buttonSubTypeFieldSpecified;
        
        private string[] buttonVarField;
        
        private OptionDetailsType[] optionDetailsField;
        
        private string[] textBoxField;
        
        private ButtonImageType buttonImageField;
        
        private bool buttonImageFieldSpecified;
        
        private string buttonImageURLField;
        
        private BuyNowTextType buyNowTextField;
        
        private bool buyNowTextFieldSpecified;
        
        private SubscribeTextType subscribeTextField;
        
        private bool subscribeTextFieldSpecified;
        
        private CountryCodeType buttonCountryField;
        
        private bool buttonCountryFieldSpecified;
        
        private string buttonLanguageField;
        
        public ButtonTypeType ButtonType {
            get {
                return this.buttonTypeField;
            }
            set {
                this.buttonTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ButtonTypeSpecified {
            get {
                return this.buttonTypeFieldSpecified;
            }
            set {
                this.buttonTypeFieldSpecified = value;
            }
        }
        
        public ButtonCodeType ButtonCode {
            get {
                return this.buttonCodeField;
            }
            set {
                this.buttonCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ButtonCodeSpecified {
            get {
                return this.buttonCodeFieldSpecified;
            }
            set {
                this.buttonCodeFieldSpecified = value;
            }
        }
        
        public ButtonSubTypeType ButtonSubType {
            get {
                return this.buttonSubTypeField;
            }
            set {
                this.buttonSubTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ButtonSubTypeSpecified {
            get {
                return this.buttonSubTypeFieldSpecified;
            }
            set {
                this.buttonSubTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ButtonVar")]
        public string[] ButtonVar {
            get {
                return this.buttonVarField;
            }
            set {
                this.buttonVarField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OptionDetails")]
        public OptionDetailsType[] OptionDetails {
            get {
                return this.optionDetailsField;
            }
            set {
                this.optionDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TextBox")]
        public string[] TextBox {
            get {
                return this.textBoxField;
            }
            set {
                this.textBoxField = value;
            }
        }
        
        public ButtonImageType ButtonImage {
            get {
                return this.buttonImageField;
            }
            set {
                this.buttonImageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ButtonImageSpecified {
            get {
                return this.buttonImageFieldSpecified;
            }
            set {
                this.buttonImageFieldSpecified = value;
            }
        }
        
        public string ButtonImageURL {
            get {
                return this.buttonImageURLField;
            }
            set {
                this.buttonImageURLField = value;
            }
        }
        
        public BuyNowTextType BuyNowText {
            get {
                return this.buyNowTextField;
            }
            set {
                this.buyNowTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BuyNowTextSpecified {
            get {
                return this.buyNowTextFieldSpecified;
            }
            set {
                this.buyNowTextFieldSpecified = value;
            }
        }
        
        public SubscribeTextType SubscribeText {
            get {
                return this.subscribeTextField;
            }
            set {
                this.subscribeTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubscribeTextSpecified {
            get {
                return this.subscribeTextFieldSpecified;
            }
            set {
                this.subscribeTextFieldSpecified = value;
            }
        }
        
        public CountryCodeType ButtonCountry {
            get {
                return this.buttonCountryField;
            }
            set {
                this.buttonCountryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ButtonCountrySpecified {
            get {
                return this.buttonCountryFieldSpecified;
            }
            set {
                this.buttonCountryFieldSpecified = value;
            }
        }
        
        public string ButtonLanguage {
            get {
                return this.buttonLanguageField;
            }
            set {
                this.buttonLanguageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ebay:api:PayPalAPI")]
    public class RefundTransactionReq {
        
        private RefundTransactionRequestType refundTransactionRequestField;
        
        public RefundTransactionRequestType RefundTransactionRequest {
            get {
                return this.refundTransactionRequestField;
            }
            set {
                this.refundTransactionRequestField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ebay:api:PayPalAPI")]
    public class InitiateRecoupReq {
        
        private InitiateRecoupRequestType initiateRecoupRequestField;
        
        public InitiateRecoupRequestType InitiateRecoupRequest {
            get {
                return this.initiateRecoupRequestField;
            }
            set {
                this.initiateRecoupRequestField = value;
            }
        }
    }
}
