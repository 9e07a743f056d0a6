#pragma warning disable 1591

namespace Valvilio.Modules.Gateway.CyberSource {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.123")]
    public partial class ReplyMessage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string merchantReferenceCodeField;
        
        private string requestIDField;
        
        private string decisionField;
        
        private string reasonCodeField;
        
        private string[] missingFieldField;
        
        private string[] invalidFieldField;
        
        private string requestTokenField;
        
        private PurchaseTotals purchaseTotalsField;
        
        private DeniedPartiesMatch[] deniedPartiesMatchField;
        
        private CCAuthReply ccAuthReplyField;
        
        private OCTReply octReplyField;
        
        private CCSaleReply ccSaleReplyField;
        
        private CCSaleCreditReply ccSaleCreditReplyField;
        
        private CCSaleReversalReply ccSaleReversalReplyField;
        
        private CCIncrementalAuthReply ccIncrementalAuthReplyField;
        
        private ServiceFeeCalculateReply serviceFeeCalculateReplyField;
        
        private CCCaptureReply ccCaptureReplyField;
        
        private CCCreditReply ccCreditReplyField;
        
        private CCAuthReversalReply ccAuthReversalReplyField;
        
        private CCAutoAuthReversalReply ccAutoAuthReversalReplyField;
        
        private CCDCCReply ccDCCReplyField;
        
        private CCDCCUpdateReply ccDCCUpdateReplyField;
        
        private ECDebitReply ecDebitReplyField;
        
        private ECCreditReply ecCreditReplyField;
        
        private ECAuthenticateReply ecAuthenticateReplyField;
        
        private PayerAuthEnrollReply payerAuthEnrollReplyField;
        
        private PayerAuthValidateReply payerAuthValidateReplyField;
        
        private TaxReply taxReplyField;
        
        private EncryptedPayment encryptedPaymentField;
        
        private EncryptPaymentDataReply encryptPaymentDataReplyField;
        
        private DMEReply dmeReplyField;
        
        private AFSReply afsReplyField;
        
        private DAVReply davReplyField;
        
        private ExportReply exportReplyField;
        
        private FXRatesReply fxRatesReplyField;
        
        private BankTransferReply bankTransferReplyField;
        
        private BankTransferRefundReply bankTransferRefundReplyField;
        
        private BankTransferRealTimeReply bankTransferRealTimeReplyField;
        
        private DirectDebitMandateReply directDebitMandateReplyField;
        
        private DirectDebitReply directDebitReplyField;
        
        private DirectDebitValidateReply directDebitValidateReplyField;
        
        private DirectDebitRefundReply directDebitRefundReplyField;
        
        private PaySubscriptionCreateReply paySubscriptionCreateReplyField;
        
        private PaySubscriptionUpdateReply paySubscriptionUpdateReplyField;
        
        private PaySubscriptionEventUpdateReply paySubscriptionEventUpdateReplyField;
        
        private PaySubscriptionRetrieveReply paySubscriptionRetrieveReplyField;
        
        private PaySubscriptionDeleteReply paySubscriptionDeleteReplyField;
        
        private PayPalPaymentReply payPalPaymentReplyField;
        
        private PayPalCreditReply payPalCreditReplyField;
        
        private VoidReply voidReplyField;
        
        private PinlessDebitReply pinlessDebitReplyField;
        
        private PinlessDebitValidateReply pinlessDebitValidateReplyField;
        
        private PinlessDebitReversalReply pinlessDebitReversalReplyField;
        
        private PayPalButtonCreateReply payPalButtonCreateReplyField;
        
        private PayPalPreapprovedPaymentReply payPalPreapprovedPaymentReplyField;
        
        private PayPalPreapprovedUpdateReply payPalPreapprovedUpdateReplyField;
        
        private RiskUpdateReply riskUpdateReplyField;
        
        private FraudUpdateReply fraudUpdateReplyField;
        
        private CaseManagementActionReply caseManagementActionReplyField;
        
        private DecisionReply decisionReplyField;
        
        private PayPalRefundReply payPalRefundReplyField;
        
        private PayPalAuthReversalReply payPalAuthReversalReplyField;
        
        private PayPalDoCaptureReply payPalDoCaptureReplyField;
        
        private PayPalEcDoPaymentReply payPalEcDoPaymentReplyField;
        
        private PayPalEcGetDetailsReply payPalEcGetDetailsReplyField;
        
        private PayPalEcSetReply payPalEcSetReplyField;
        
        private PayPalAuthorizationReply payPalAuthorizationReplyField;
        
        private PayPalEcOrderSetupReply payPalEcOrderSetupReplyField;
        
        private PayPalUpdateAgreementReply payPalUpdateAgreementReplyField;
        
        private PayPalCreateAgreementReply payPalCreateAgreementReplyField;
        
        private PayPalDoRefTransactionReply payPalDoRefTransactionReplyField;
        
        private ChinaPaymentReply chinaPaymentReplyField;
        
        private ChinaRefundReply chinaRefundReplyField;
        
        private BoletoPaymentReply boletoPaymentReplyField;
        
        private PinDebitPurchaseReply pinDebitPurchaseReplyField;
        
        private PinDebitCreditReply pinDebitCreditReplyField;
        
        private PinDebitReversalReply pinDebitReversalReplyField;
        
        private APInitiateReply apInitiateReplyField;
        
        private APCheckStatusReply apCheckStatusReplyField;
        
        private string receiptNumberField;
        
        private string additionalDataField;
        
        private string solutionProviderTransactionIDField;
        
        private APReply apReplyField;
        
        private ShipTo shipToField;
        
        private BillTo billToField;
        
        private APAuthReply apAuthReplyField;
        
        private APAuthReversalReply apAuthReversalReplyField;
        
        private APCaptureReply apCaptureReplyField;
        
        private APRefundReply apRefundReplyField;
        
        private APCheckOutDetailsReply apCheckoutDetailsReplyField;
        
        private APTransactionDetailsReply apTransactionDetailsReplyField;
        
        private APConfirmPurchaseReply apConfirmPurchaseReplyField;
        
        private Promotion promotionField;
        
        private PromotionGroupReply[] promotionGroupField;
        
        private PayPalGetTxnDetailsReply payPalGetTxnDetailsReplyField;
        
        private PayPalTransactionSearchReply payPalTransactionSearchReplyField;
        
        private EmvReply emvReplyField;
        
        private OriginalTransaction originalTransactionField;
        
        private HostedDataCreateReply hostedDataCreateReplyField;
        
        private HostedDataRetrieveReply hostedDataRetrieveReplyField;
        
        private string salesSlipNumberField;
        
        private string additionalProcessorResponseField;
        
        private JPO jpoField;
        
        private Card cardField;
        
        private PaymentNetworkToken paymentNetworkTokenField;
        
        private VCReply vcReplyField;
        
        private DecryptVisaCheckoutDataReply decryptVisaCheckoutDataReplyField;
        
        private BinLookupReply binLookupReplyField;
        
        private string issuerMessageField;
        
        private ReplyReserved reservedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string merchantReferenceCode {
            get {
                return this.merchantReferenceCodeField;
            }
            set {
                this.merchantReferenceCodeField = value;
                this.RaisePropertyChanged("merchantReferenceCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string requestID {
            get {
                return this.requestIDField;
            }
            set {
                this.requestIDField = value;
                this.RaisePropertyChanged("requestID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string decision {
            get {
                return this.decisionField;
            }
            set {
                this.decisionField = value;
                this.RaisePropertyChanged("decision");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=3)]
        public string reasonCode {
            get {
                return this.reasonCodeField;
            }
            set {
                this.reasonCodeField = value;
                this.RaisePropertyChanged("reasonCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("missingField", Order=4)]
        public string[] missingField {
            get {
                return this.missingFieldField;
            }
            set {
                this.missingFieldField = value;
                this.RaisePropertyChanged("missingField");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("invalidField", Order=5)]
        public string[] invalidField {
            get {
                return this.invalidFieldField;
            }
            set {
                this.invalidFieldField = value;
                this.RaisePropertyChanged("invalidField");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string requestToken {
            get {
                return this.requestTokenField;
            }
            set {
                this.requestTokenField = value;
                this.RaisePropertyChanged("requestToken");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public PurchaseTotals purchaseTotals {
            get {
                return this.purchaseTotalsField;
            }
            set {
                this.purchaseTotalsField = value;
                this.RaisePropertyChanged("purchaseTotals");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deniedPartiesMatch", Order=8)]
        public DeniedPartiesMatch[] deniedPartiesMatch {
            get {
                return this.deniedPartiesMatchField;
            }
            set {
                this.deniedPartiesMatchField = value;
                this.RaisePropertyChanged("deniedPartiesMatch");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public CCAuthReply ccAuthReply {
            get {
                return this.ccAuthReplyField;
            }
            set {
                this.ccAuthReplyField = value;
                this.RaisePropertyChanged("ccAuthReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public OCTReply octReply {
            get {
                return this.octReplyField;
            }
            set {
                this.octReplyField = value;
                this.RaisePropertyChanged("octReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public CCSaleReply ccSaleReply {
            get {
                return this.ccSaleReplyField;
            }
            set {
                this.ccSaleReplyField = value;
                this.RaisePropertyChanged("ccSaleReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public CCSaleCreditReply ccSaleCreditReply {
            get {
                return this.ccSaleCreditReplyField;
            }
            set {
                this.ccSaleCreditReplyField = value;
                this.RaisePropertyChanged("ccSaleCreditReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public CCSaleReversalReply ccSaleReversalReply {
            get {
                return this.ccSaleReversalReplyField;
            }
            set {
                this.ccSaleReversalReplyField = value;
                this.RaisePropertyChanged("ccSaleReversalReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public CCIncrementalAuthReply ccIncrementalAuthReply {
            get {
                return this.ccIncrementalAuthReplyField;
            }
            set {
                this.ccIncrementalAuthReplyField = value;
                this.RaisePropertyChanged("ccIncrementalAuthReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public ServiceFeeCalculateReply serviceFeeCalculateReply {
            get {
                return this.serviceFeeCalculateReplyField;
            }
            set {
                this.serviceFeeCalculateReplyField = value;
                this.RaisePropertyChanged("serviceFeeCalculateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public CCCaptureReply ccCaptureReply {
            get {
                return this.ccCaptureReplyField;
            }
            set {
                this.ccCaptureReplyField = value;
                this.RaisePropertyChanged("ccCaptureReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public CCCreditReply ccCreditReply {
            get {
                return this.ccCreditReplyField;
            }
            set {
                this.ccCreditReplyField = value;
                this.RaisePropertyChanged("ccCreditReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public CCAuthReversalReply ccAuthReversalReply {
            get {
                return this.ccAuthReversalReplyField;
            }
            set {
                this.ccAuthReversalReplyField = value;
                this.RaisePropertyChanged("ccAuthReversalReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public CCAutoAuthReversalReply ccAutoAuthReversalReply {
            get {
                return this.ccAutoAuthReversalReplyField;
            }
            set {
                this.ccAutoAuthReversalReplyField = value;
                this.RaisePropertyChanged("ccAutoAuthReversalReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public CCDCCReply ccDCCReply {
            get {
                return this.ccDCCReplyField;
            }
            set {
                this.ccDCCReplyField = value;
                this.RaisePropertyChanged("ccDCCReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public CCDCCUpdateReply ccDCCUpdateReply {
            get {
                return this.ccDCCUpdateReplyField;
            }
            set {
                this.ccDCCUpdateReplyField = value;
                this.RaisePropertyChanged("ccDCCUpdateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public ECDebitReply ecDebitReply {
            get {
                return this.ecDebitReplyField;
            }
            set {
                this.ecDebitReplyField = value;
                this.RaisePropertyChanged("ecDebitReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public ECCreditReply ecCreditReply {
            get {
                return this.ecCreditReplyField;
            }
            set {
                this.ecCreditReplyField = value;
                this.RaisePropertyChanged("ecCreditReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public ECAuthenticateReply ecAuthenticateReply {
            get {
                return this.ecAuthenticateReplyField;
            }
            set {
                this.ecAuthenticateReplyField = value;
                this.RaisePropertyChanged("ecAuthenticateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public PayerAuthEnrollReply payerAuthEnrollReply {
            get {
                return this.payerAuthEnrollReplyField;
            }
            set {
                this.payerAuthEnrollReplyField = value;
                this.RaisePropertyChanged("payerAuthEnrollReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public PayerAuthValidateReply payerAuthValidateReply {
            get {
                return this.payerAuthValidateReplyField;
            }
            set {
                this.payerAuthValidateReplyField = value;
                this.RaisePropertyChanged("payerAuthValidateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public TaxReply taxReply {
            get {
                return this.taxReplyField;
            }
            set {
                this.taxReplyField = value;
                this.RaisePropertyChanged("taxReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public EncryptedPayment encryptedPayment {
            get {
                return this.encryptedPaymentField;
            }
            set {
                this.encryptedPaymentField = value;
                this.RaisePropertyChanged("encryptedPayment");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public EncryptPaymentDataReply encryptPaymentDataReply {
            get {
                return this.encryptPaymentDataReplyField;
            }
            set {
                this.encryptPaymentDataReplyField = value;
                this.RaisePropertyChanged("encryptPaymentDataReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public DMEReply dmeReply {
            get {
                return this.dmeReplyField;
            }
            set {
                this.dmeReplyField = value;
                this.RaisePropertyChanged("dmeReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public AFSReply afsReply {
            get {
                return this.afsReplyField;
            }
            set {
                this.afsReplyField = value;
                this.RaisePropertyChanged("afsReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public DAVReply davReply {
            get {
                return this.davReplyField;
            }
            set {
                this.davReplyField = value;
                this.RaisePropertyChanged("davReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public ExportReply exportReply {
            get {
                return this.exportReplyField;
            }
            set {
                this.exportReplyField = value;
                this.RaisePropertyChanged("exportReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public FXRatesReply fxRatesReply {
            get {
                return this.fxRatesReplyField;
            }
            set {
                this.fxRatesReplyField = value;
                this.RaisePropertyChanged("fxRatesReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public BankTransferReply bankTransferReply {
            get {
                return this.bankTransferReplyField;
            }
            set {
                this.bankTransferReplyField = value;
                this.RaisePropertyChanged("bankTransferReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public BankTransferRefundReply bankTransferRefundReply {
            get {
                return this.bankTransferRefundReplyField;
            }
            set {
                this.bankTransferRefundReplyField = value;
                this.RaisePropertyChanged("bankTransferRefundReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public BankTransferRealTimeReply bankTransferRealTimeReply {
            get {
                return this.bankTransferRealTimeReplyField;
            }
            set {
                this.bankTransferRealTimeReplyField = value;
                this.RaisePropertyChanged("bankTransferRealTimeReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public DirectDebitMandateReply directDebitMandateReply {
            get {
                return this.directDebitMandateReplyField;
            }
            set {
                this.directDebitMandateReplyField = value;
                this.RaisePropertyChanged("directDebitMandateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public DirectDebitReply directDebitReply {
            get {
                return this.directDebitReplyField;
            }
            set {
                this.directDebitReplyField = value;
                this.RaisePropertyChanged("directDebitReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public DirectDebitValidateReply directDebitValidateReply {
            get {
                return this.directDebitValidateReplyField;
            }
            set {
                this.directDebitValidateReplyField = value;
                this.RaisePropertyChanged("directDebitValidateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public DirectDebitRefundReply directDebitRefundReply {
            get {
                return this.directDebitRefundReplyField;
            }
            set {
                this.directDebitRefundReplyField = value;
                this.RaisePropertyChanged("directDebitRefundReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public PaySubscriptionCreateReply paySubscriptionCreateReply {
            get {
                return this.paySubscriptionCreateReplyField;
            }
            set {
                this.paySubscriptionCreateReplyField = value;
                this.RaisePropertyChanged("paySubscriptionCreateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public PaySubscriptionUpdateReply paySubscriptionUpdateReply {
            get {
                return this.paySubscriptionUpdateReplyField;
            }
            set {
                this.paySubscriptionUpdateReplyField = value;
                this.RaisePropertyChanged("paySubscriptionUpdateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public PaySubscriptionEventUpdateReply paySubscriptionEventUpdateReply {
            get {
                return this.paySubscriptionEventUpdateReplyField;
            }
            set {
                this.paySubscriptionEventUpdateReplyField = value;
                this.RaisePropertyChanged("paySubscriptionEventUpdateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=45)]
        public PaySubscriptionRetrieveReply paySubscriptionRetrieveReply {
            get {
                return this.paySubscriptionRetrieveReplyField;
            }
            set {
                this.paySubscriptionRetrieveReplyField = value;
                this.RaisePropertyChanged("paySubscriptionRetrieveReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=46)]
        public PaySubscriptionDeleteReply paySubscriptionDeleteReply {
            get {
                return this.paySubscriptionDeleteReplyField;
            }
            set {
                this.paySubscriptionDeleteReplyField = value;
                this.RaisePropertyChanged("paySubscriptionDeleteReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=47)]
        public PayPalPaymentReply payPalPaymentReply {
            get {
                return this.payPalPaymentReplyField;
            }
            set {
                this.payPalPaymentReplyField = value;
                this.RaisePropertyChanged("payPalPaymentReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=48)]
        public PayPalCreditReply payPalCreditReply {
            get {
                return this.payPalCreditReplyField;
            }
            set {
                this.payPalCreditReplyField = value;
                this.RaisePropertyChanged("payPalCreditReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=49)]
        public VoidReply voidReply {
            get {
                return this.voidReplyField;
            }
            set {
                this.voidReplyField = value;
                this.RaisePropertyChanged("voidReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=50)]
        public PinlessDebitReply pinlessDebitReply {
            get {
                return this.pinlessDebitReplyField;
            }
            set {
                this.pinlessDebitReplyField = value;
                this.RaisePropertyChanged("pinlessDebitReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=51)]
        public PinlessDebitValidateReply pinlessDebitValidateReply {
            get {
                return this.pinlessDebitValidateReplyField;
            }
            set {
                this.pinlessDebitValidateReplyField = value;
                this.RaisePropertyChanged("pinlessDebitValidateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=52)]
        public PinlessDebitReversalReply pinlessDebitReversalReply {
            get {
                return this.pinlessDebitReversalReplyField;
            }
            set {
                this.pinlessDebitReversalReplyField = value;
                this.RaisePropertyChanged("pinlessDebitReversalReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=53)]
        public PayPalButtonCreateReply payPalButtonCreateReply {
            get {
                return this.payPalButtonCreateReplyField;
            }
            set {
                this.payPalButtonCreateReplyField = value;
                this.RaisePropertyChanged("payPalButtonCreateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=54)]
        public PayPalPreapprovedPaymentReply payPalPreapprovedPaymentReply {
            get {
                return this.payPalPreapprovedPaymentReplyField;
            }
            set {
                this.payPalPreapprovedPaymentReplyField = value;
                this.RaisePropertyChanged("payPalPreapprovedPaymentReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=55)]
        public PayPalPreapprovedUpdateReply payPalPreapprovedUpdateReply {
            get {
                return this.payPalPreapprovedUpdateReplyField;
            }
            set {
                this.payPalPreapprovedUpdateReplyField = value;
                this.RaisePropertyChanged("payPalPreapprovedUpdateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=56)]
        public RiskUpdateReply riskUpdateReply {
            get {
                return this.riskUpdateReplyField;
            }
            set {
                this.riskUpdateReplyField = value;
                this.RaisePropertyChanged("riskUpdateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=57)]
        public FraudUpdateReply fraudUpdateReply {
            get {
                return this.fraudUpdateReplyField;
            }
            set {
                this.fraudUpdateReplyField = value;
                this.RaisePropertyChanged("fraudUpdateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=58)]
        public CaseManagementActionReply caseManagementActionReply {
            get {
                return this.caseManagementActionReplyField;
            }
            set {
                this.caseManagementActionReplyField = value;
                this.RaisePropertyChanged("caseManagementActionReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=59)]
        public DecisionReply decisionReply {
            get {
                return this.decisionReplyField;
            }
            set {
                this.decisionReplyField = value;
                this.RaisePropertyChanged("decisionReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=60)]
        public PayPalRefundReply payPalRefundReply {
            get {
                return this.payPalRefundReplyField;
            }
            set {
                this.payPalRefundReplyField = value;
                this.RaisePropertyChanged("payPalRefundReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=61)]
        public PayPalAuthReversalReply payPalAuthReversalReply {
            get {
                return this.payPalAuthReversalReplyField;
            }
            set {
                this.payPalAuthReversalReplyField = value;
                this.RaisePropertyChanged("payPalAuthReversalReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=62)]
        public PayPalDoCaptureReply payPalDoCaptureReply {
            get {
                return this.payPalDoCaptureReplyField;
            }
            set {
                this.payPalDoCaptureReplyField = value;
                this.RaisePropertyChanged("payPalDoCaptureReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=63)]
        public PayPalEcDoPaymentReply payPalEcDoPaymentReply {
            get {
                return this.payPalEcDoPaymentReplyField;
            }
            set {
                this.payPalEcDoPaymentReplyField = value;
                this.RaisePropertyChanged("payPalEcDoPaymentReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=64)]
        public PayPalEcGetDetailsReply payPalEcGetDetailsReply {
            get {
                return this.payPalEcGetDetailsReplyField;
            }
            set {
                this.payPalEcGetDetailsReplyField = value;
                this.RaisePropertyChanged("payPalEcGetDetailsReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=65)]
        public PayPalEcSetReply payPalEcSetReply {
            get {
                return this.payPalEcSetReplyField;
            }
            set {
                this.payPalEcSetReplyField = value;
                this.RaisePropertyChanged("payPalEcSetReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=66)]
        public PayPalAuthorizationReply payPalAuthorizationReply {
            get {
                return this.payPalAuthorizationReplyField;
            }
            set {
                this.payPalAuthorizationReplyField = value;
                this.RaisePropertyChanged("payPalAuthorizationReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=67)]
        public PayPalEcOrderSetupReply payPalEcOrderSetupReply {
            get {
                return this.payPalEcOrderSetupReplyField;
            }
            set {
                this.payPalEcOrderSetupReplyField = value;
                this.RaisePropertyChanged("payPalEcOrderSetupReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=68)]
        public PayPalUpdateAgreementReply payPalUpdateAgreementReply {
            get {
                return this.payPalUpdateAgreementReplyField;
            }
            set {
                this.payPalUpdateAgreementReplyField = value;
                this.RaisePropertyChanged("payPalUpdateAgreementReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=69)]
        public PayPalCreateAgreementReply payPalCreateAgreementReply {
            get {
                return this.payPalCreateAgreementReplyField;
            }
            set {
                this.payPalCreateAgreementReplyField = value;
                this.RaisePropertyChanged("payPalCreateAgreementReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=70)]
        public PayPalDoRefTransactionReply payPalDoRefTransactionReply {
            get {
                return this.payPalDoRefTransactionReplyField;
            }
            set {
                this.payPalDoRefTransactionReplyField = value;
                this.RaisePropertyChanged("payPalDoRefTransactionReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=71)]
        public ChinaPaymentReply chinaPaymentReply {
            get {
                return this.chinaPaymentReplyField;
            }
            set {
                this.chinaPaymentReplyField = value;
                this.RaisePropertyChanged("chinaPaymentReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=72)]
        public ChinaRefundReply chinaRefundReply {
            get {
                return this.chinaRefundReplyField;
            }
            set {
                this.chinaRefundReplyField = value;
                this.RaisePropertyChanged("chinaRefundReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=73)]
        public BoletoPaymentReply boletoPaymentReply {
            get {
                return this.boletoPaymentReplyField;
            }
            set {
                this.boletoPaymentReplyField = value;
                this.RaisePropertyChanged("boletoPaymentReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=74)]
        public PinDebitPurchaseReply pinDebitPurchaseReply {
            get {
                return this.pinDebitPurchaseReplyField;
            }
            set {
                this.pinDebitPurchaseReplyField = value;
                this.RaisePropertyChanged("pinDebitPurchaseReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=75)]
        public PinDebitCreditReply pinDebitCreditReply {
            get {
                return this.pinDebitCreditReplyField;
            }
            set {
                this.pinDebitCreditReplyField = value;
                this.RaisePropertyChanged("pinDebitCreditReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=76)]
        public PinDebitReversalReply pinDebitReversalReply {
            get {
                return this.pinDebitReversalReplyField;
            }
            set {
                this.pinDebitReversalReplyField = value;
                this.RaisePropertyChanged("pinDebitReversalReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=77)]
        public APInitiateReply apInitiateReply {
            get {
                return this.apInitiateReplyField;
            }
            set {
                this.apInitiateReplyField = value;
                this.RaisePropertyChanged("apInitiateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=78)]
        public APCheckStatusReply apCheckStatusReply {
            get {
                return this.apCheckStatusReplyField;
            }
            set {
                this.apCheckStatusReplyField = value;
                this.RaisePropertyChanged("apCheckStatusReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=79)]
        public string receiptNumber {
            get {
                return this.receiptNumberField;
            }
            set {
                this.receiptNumberField = value;
                this.RaisePropertyChanged("receiptNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=80)]
        public string additionalData {
            get {
                return this.additionalDataField;
            }
            set {
                this.additionalDataField = value;
                this.RaisePropertyChanged("additionalData");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=81)]
        public string solutionProviderTransactionID {
            get {
                return this.solutionProviderTransactionIDField;
            }
            set {
                this.solutionProviderTransactionIDField = value;
                this.RaisePropertyChanged("solutionProviderTransactionID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=82)]
        public APReply apReply {
            get {
                return this.apReplyField;
            }
            set {
                this.apReplyField = value;
                this.RaisePropertyChanged("apReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=83)]
        public ShipTo shipTo {
            get {
                return this.shipToField;
            }
            set {
                this.shipToField = value;
                this.RaisePropertyChanged("shipTo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=84)]
        public BillTo billTo {
            get {
                return this.billToField;
            }
            set {
                this.billToField = value;
                this.RaisePropertyChanged("billTo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=85)]
        public APAuthReply apAuthReply {
            get {
                return this.apAuthReplyField;
            }
            set {
                this.apAuthReplyField = value;
                this.RaisePropertyChanged("apAuthReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=86)]
        public APAuthReversalReply apAuthReversalReply {
            get {
                return this.apAuthReversalReplyField;
            }
            set {
                this.apAuthReversalReplyField = value;
                this.RaisePropertyChanged("apAuthReversalReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=87)]
        public APCaptureReply apCaptureReply {
            get {
                return this.apCaptureReplyField;
            }
            set {
                this.apCaptureReplyField = value;
                this.RaisePropertyChanged("apCaptureReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=88)]
        public APRefundReply apRefundReply {
            get {
                return this.apRefundReplyField;
            }
            set {
                this.apRefundReplyField = value;
                this.RaisePropertyChanged("apRefundReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=89)]
        public APCheckOutDetailsReply apCheckoutDetailsReply {
            get {
                return this.apCheckoutDetailsReplyField;
            }
            set {
                this.apCheckoutDetailsReplyField = value;
                this.RaisePropertyChanged("apCheckoutDetailsReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=90)]
        public APTransactionDetailsReply apTransactionDetailsReply {
            get {
                return this.apTransactionDetailsReplyField;
            }
            set {
                this.apTransactionDetailsReplyField = value;
                this.RaisePropertyChanged("apTransactionDetailsReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=91)]
        public APConfirmPurchaseReply apConfirmPurchaseReply {
            get {
                return this.apConfirmPurchaseReplyField;
            }
            set {
                this.apConfirmPurchaseReplyField = value;
                this.RaisePropertyChanged("apConfirmPurchaseReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=92)]
        public Promotion promotion {
            get {
                return this.promotionField;
            }
            set {
                this.promotionField = value;
                this.RaisePropertyChanged("promotion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("promotionGroup", Order=93)]
        public PromotionGroupReply[] promotionGroup {
            get {
                return this.promotionGroupField;
            }
            set {
                this.promotionGroupField = value;
                this.RaisePropertyChanged("promotionGroup");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=94)]
        public PayPalGetTxnDetailsReply payPalGetTxnDetailsReply {
            get {
                return this.payPalGetTxnDetailsReplyField;
            }
            set {
                this.payPalGetTxnDetailsReplyField = value;
                this.RaisePropertyChanged("payPalGetTxnDetailsReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=95)]
        public PayPalTransactionSearchReply payPalTransactionSearchReply {
            get {
                return this.payPalTransactionSearchReplyField;
            }
            set {
                this.payPalTransactionSearchReplyField = value;
                this.RaisePropertyChanged("payPalTransactionSearchReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=96)]
        public EmvReply emvReply {
            get {
                return this.emvReplyField;
            }
            set {
                this.emvReplyField = value;
                this.RaisePropertyChanged("emvReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=97)]
        public OriginalTransaction originalTransaction {
            get {
                return this.originalTransactionField;
            }
            set {
                this.originalTransactionField = value;
                this.RaisePropertyChanged("originalTransaction");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=98)]
        public HostedDataCreateReply hostedDataCreateReply {
            get {
                return this.hostedDataCreateReplyField;
            }
            set {
                this.hostedDataCreateReplyField = value;
                this.RaisePropertyChanged("hostedDataCreateReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=99)]
        public HostedDataRetrieveReply hostedDataRetrieveReply {
            get {
                return this.hostedDataRetrieveReplyField;
            }
            set {
                this.hostedDataRetrieveReplyField = value;
                this.RaisePropertyChanged("hostedDataRetrieveReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=100)]
        public string salesSlipNumber {
            get {
                return this.salesSlipNumberField;
            }
            set {
                this.salesSlipNumberField = value;
                this.RaisePropertyChanged("salesSlipNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=101)]
        public string additionalProcessorResponse {
            get {
                return this.additionalProcessorResponseField;
            }
            set {
                this.additionalProcessorResponseField = value;
                this.RaisePropertyChanged("additionalProcessorResponse");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=102)]
        public JPO jpo {
            get {
                return this.jpoField;
            }
            set {
                this.jpoField = value;
                this.RaisePropertyChanged("jpo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=103)]
        public Card card {
            get {
                return this.cardField;
            }
            set {
                this.cardField = value;
                this.RaisePropertyChanged("card");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=104)]
        public PaymentNetworkToken paymentNetworkToken {
            get {
                return this.paymentNetworkTokenField;
            }
            set {
                this.paymentNetworkTokenField = value;
                this.RaisePropertyChanged("paymentNetworkToken");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=105)]
        public VCReply vcReply {
            get {
                return this.vcReplyField;
            }
            set {
                this.vcReplyField = value;
                this.RaisePropertyChanged("vcReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=106)]
        public DecryptVisaCheckoutDataReply decryptVisaCheckoutDataReply {
            get {
                return this.decryptVisaCheckoutDataReplyField;
            }
            set {
                this.decryptVisaCheckoutDataReplyField = value;
                this.RaisePropertyChanged("decryptVisaCheckoutDataReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=107)]
        public BinLookupReply binLookupReply {
            get {
                return this.binLookupReplyField;
            }
            set {
                this.binLookupReplyField = value;
                this.RaisePropertyChanged("binLookupReply");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=108)]
        public string issuerMessage {
            get {
                return this.issuerMessageField;
            }
            set {
                this.issuerMessageField = value;
                this.RaisePropertyChanged("issuerMessage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=109)]
        public ReplyReserved reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
                this.RaisePropertyChanged("reserved");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
