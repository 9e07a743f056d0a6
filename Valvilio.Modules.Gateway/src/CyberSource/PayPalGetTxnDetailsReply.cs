namespace Valvilio.Modules.Gateway.CyberSource
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "urn:schemas-cybersource-com:transaction-data-1.123")]
    public class PayPalGetTxnDetailsReply : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string reasonCodeField;
        
        private string payerField;
        
        private string payerIdField;
        
        private string payerStatusField;
        
        private string payerCountryField;
        
        private string payerBusinessField;
        
        private string payerSalutationField;
        
        private string payerFirstnameField;
        
        private string payerMiddlenameField;
        
        private string payerLastnameField;
        
        private string payerSuffixField;
        
        private string addressIDField;
        
        private string addressStatusField;
        
        private string shipToNameField;
        
        private string shipToAddress1Field;
        
        private string shipToAddress2Field;
        
        private string shipToCityField;
        
        private string shipToStateField;
        
        private string shipToCountryField;
        
        private string shipToZipField;
        
        private string payerPhoneField;
        
        private string transactionIdField;
        
        private string parentTransactionIdField;
        
        private string paypalReceiptIdField;
        
        private string paypalTransactiontypeField;
        
        private string paypalPaymentTypeField;
        
        private string paypalOrderTimeField;
        
        private string paypalPaymentGrossAmountField;
        
        private string paypalFeeAmountField;
        
        private string currencyField;
        
        private string paypalSettleAmountField;
        
        private string paypalTaxAmountField;
        
        private string paypalExchangeRateField;
        
        private string paypalPaymentStatusField;
        
        private string paypalPendingReasonField;
        
        private string paypalReasonCodeField;
        
        private string protectionEligibilityField;
        
        private string protectionEligibilityTypeField;
        
        private string paypalNoteField;

        private string invoiceNumberField;

        private Item[] itemField;

        private string errorCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=0)]
        public string reasonCode {
            get {
                return this.reasonCodeField;
            }
            set {
                this.reasonCodeField = value;
                this.RaisePropertyChanged("reasonCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string payer {
            get {
                return this.payerField;
            }
            set {
                this.payerField = value;
                this.RaisePropertyChanged("payer");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string payerId {
            get {
                return this.payerIdField;
            }
            set {
                this.payerIdField = value;
                this.RaisePropertyChanged("payerId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string payerStatus {
            get {
                return this.payerStatusField;
            }
            set {
                this.payerStatusField = value;
                this.RaisePropertyChanged("payerStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string payerCountry {
            get {
                return this.payerCountryField;
            }
            set {
                this.payerCountryField = value;
                this.RaisePropertyChanged("payerCountry");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string payerBusiness {
            get {
                return this.payerBusinessField;
            }
            set {
                this.payerBusinessField = value;
                this.RaisePropertyChanged("payerBusiness");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string payerSalutation {
            get {
                return this.payerSalutationField;
            }
            set {
                this.payerSalutationField = value;
                this.RaisePropertyChanged("payerSalutation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string payerFirstname {
            get {
                return this.payerFirstnameField;
            }
            set {
                this.payerFirstnameField = value;
                this.RaisePropertyChanged("payerFirstname");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string payerMiddlename {
            get {
                return this.payerMiddlenameField;
            }
            set {
                this.payerMiddlenameField = value;
                this.RaisePropertyChanged("payerMiddlename");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string payerLastname {
            get {
                return this.payerLastnameField;
            }
            set {
                this.payerLastnameField = value;
                this.RaisePropertyChanged("payerLastname");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string payerSuffix {
            get {
                return this.payerSuffixField;
            }
            set {
                this.payerSuffixField = value;
                this.RaisePropertyChanged("payerSuffix");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string addressID {
            get {
                return this.addressIDField;
            }
            set {
                this.addressIDField = value;
                this.RaisePropertyChanged("addressID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string addressStatus {
            get {
                return this.addressStatusField;
            }
            set {
                this.addressStatusField = value;
                this.RaisePropertyChanged("addressStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string shipToName {
            get {
                return this.shipToNameField;
            }
            set {
                this.shipToNameField = value;
                this.RaisePropertyChanged("shipToName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string shipToAddress1 {
            get {
                return this.shipToAddress1Field;
            }
            set {
                this.shipToAddress1Field = value;
                this.RaisePropertyChanged("shipToAddress1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string shipToAddress2 {
            get {
                return this.shipToAddress2Field;
            }
            set {
                this.shipToAddress2Field = value;
                this.RaisePropertyChanged("shipToAddress2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string shipToCity {
            get {
                return this.shipToCityField;
            }
            set {
                this.shipToCityField = value;
                this.RaisePropertyChanged("shipToCity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string shipToState {
            get {
                return this.shipToStateField;
            }
            set {
                this.shipToStateField = value;
                this.RaisePropertyChanged("shipToState");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string shipToCountry {
            get {
                return this.shipToCountryField;
            }
            set {
                this.shipToCountryField = value;
                this.RaisePropertyChanged("shipToCountry");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string shipToZip {
            get {
                return this.shipToZipField;
            }
            set {
                this.shipToZipField = value;
                this.RaisePropertyChanged("shipToZip");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string payerPhone {
            get {
                return this.payerPhoneField;
            }
            set {
                this.payerPhoneField = value;
                this.RaisePropertyChanged("payerPhone");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string transactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
                this.RaisePropertyChanged("transactionId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string parentTransactionId {
            get {
                return this.parentTransactionIdField;
            }
            set {
                this.parentTransactionIdField = value;
                this.RaisePropertyChanged("parentTransactionId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string paypalReceiptId {
            get {
                return this.paypalReceiptIdField;
            }
            set {
                this.paypalReceiptIdField = value;
                this.RaisePropertyChanged("paypalReceiptId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string paypalTransactiontype {
            get {
                return this.paypalTransactiontypeField;
            }
            set {
                this.paypalTransactiontypeField = value;
                this.RaisePropertyChanged("paypalTransactiontype");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string paypalPaymentType {
            get {
                return this.paypalPaymentTypeField;
            }
            set {
                this.paypalPaymentTypeField = value;
                this.RaisePropertyChanged("paypalPaymentType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string paypalOrderTime {
            get {
                return this.paypalOrderTimeField;
            }
            set {
                this.paypalOrderTimeField = value;
                this.RaisePropertyChanged("paypalOrderTime");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string paypalPaymentGrossAmount {
            get {
                return this.paypalPaymentGrossAmountField;
            }
            set {
                this.paypalPaymentGrossAmountField = value;
                this.RaisePropertyChanged("paypalPaymentGrossAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public string paypalFeeAmount {
            get {
                return this.paypalFeeAmountField;
            }
            set {
                this.paypalFeeAmountField = value;
                this.RaisePropertyChanged("paypalFeeAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public string paypalSettleAmount {
            get {
                return this.paypalSettleAmountField;
            }
            set {
                this.paypalSettleAmountField = value;
                this.RaisePropertyChanged("paypalSettleAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public string paypalTaxAmount {
            get {
                return this.paypalTaxAmountField;
            }
            set {
                this.paypalTaxAmountField = value;
                this.RaisePropertyChanged("paypalTaxAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public string paypalExchangeRate {
            get {
                return this.paypalExchangeRateField;
            }
            set {
                this.paypalExchangeRateField = value;
                this.RaisePropertyChanged("paypalExchangeRate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public string paypalPaymentStatus {
            get {
                return this.paypalPaymentStatusField;
            }
            set {
                this.paypalPaymentStatusField = value;
                this.RaisePropertyChanged("paypalPaymentStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public string paypalPendingReason {
            get {
                return this.paypalPendingReasonField;
            }
            set {
                this.paypalPendingReasonField = value;
                this.RaisePropertyChanged("paypalPendingReason");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public string paypalReasonCode {
            get {
                return this.paypalReasonCodeField;
            }
            set {
                this.paypalReasonCodeField = value;
                this.RaisePropertyChanged("paypalReasonCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public string protectionEligibility {
            get {
                return this.protectionEligibilityField;
            }
            set {
                this.protectionEligibilityField = value;
                this.RaisePropertyChanged("protectionEligibility");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public string protectionEligibilityType {
            get {
                return this.protectionEligibilityTypeField;
            }
            set {
                this.protectionEligibilityTypeField = value;
                this.RaisePropertyChanged("protectionEligibilityType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public string paypalNote {
            get {
                return this.paypalNoteField;
            }
            set {
                this.paypalNoteField = value;
                this.RaisePropertyChanged("paypalNote");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 39)]
        public string invoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
                this.RaisePropertyChanged("invoiceNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("item", Order=40)]
        public Item[] item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
                this.RaisePropertyChanged("item");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public string errorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
                this.RaisePropertyChanged("errorCode");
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
