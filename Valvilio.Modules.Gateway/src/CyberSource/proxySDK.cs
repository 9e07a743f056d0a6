namespace Valvilio.Modules.Gateway.CyberSource {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.123")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PurchaseTotals : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string currencyField;

        private string discountAmountField;

        private string discountAmountSignField;

        private string discountManagementIndicatorField;

        private string taxAmountField;

        private string dutyAmountField;

        private string dutyAmountSignField;

        private string grandTotalAmountField;

        private string freightAmountField;

        private string freightAmountSignField;

        private string foreignAmountField;

        private string foreignCurrencyField;

        private string originalAmountField;

        private string originalCurrencyField;

        private string exchangeRateField;

        private string exchangeRateTimeStampField;

        private string additionalAmountType0Field;

        private string additionalAmount0Field;

        private string additionalAmountType1Field;

        private string additionalAmount1Field;

        private string additionalAmountType2Field;

        private string additionalAmount2Field;

        private string additionalAmountType3Field;

        private string additionalAmount3Field;

        private string additionalAmountType4Field;

        private string additionalAmount4Field;

        private string serviceFeeAmountField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string discountAmount {
            get {
                return this.discountAmountField;
            }
            set {
                this.discountAmountField = value;
                this.RaisePropertyChanged("discountAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string discountAmountSign {
            get {
                return this.discountAmountSignField;
            }
            set {
                this.discountAmountSignField = value;
                this.RaisePropertyChanged("discountAmountSign");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string discountManagementIndicator {
            get {
                return this.discountManagementIndicatorField;
            }
            set {
                this.discountManagementIndicatorField = value;
                this.RaisePropertyChanged("discountManagementIndicator");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string taxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
                this.RaisePropertyChanged("taxAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string dutyAmount {
            get {
                return this.dutyAmountField;
            }
            set {
                this.dutyAmountField = value;
                this.RaisePropertyChanged("dutyAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string dutyAmountSign {
            get {
                return this.dutyAmountSignField;
            }
            set {
                this.dutyAmountSignField = value;
                this.RaisePropertyChanged("dutyAmountSign");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string grandTotalAmount {
            get {
                return this.grandTotalAmountField;
            }
            set {
                this.grandTotalAmountField = value;
                this.RaisePropertyChanged("grandTotalAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string freightAmount {
            get {
                return this.freightAmountField;
            }
            set {
                this.freightAmountField = value;
                this.RaisePropertyChanged("freightAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string freightAmountSign {
            get {
                return this.freightAmountSignField;
            }
            set {
                this.freightAmountSignField = value;
                this.RaisePropertyChanged("freightAmountSign");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string foreignAmount {
            get {
                return this.foreignAmountField;
            }
            set {
                this.foreignAmountField = value;
                this.RaisePropertyChanged("foreignAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string foreignCurrency {
            get {
                return this.foreignCurrencyField;
            }
            set {
                this.foreignCurrencyField = value;
                this.RaisePropertyChanged("foreignCurrency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string originalAmount {
            get {
                return this.originalAmountField;
            }
            set {
                this.originalAmountField = value;
                this.RaisePropertyChanged("originalAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string originalCurrency {
            get {
                return this.originalCurrencyField;
            }
            set {
                this.originalCurrencyField = value;
                this.RaisePropertyChanged("originalCurrency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string exchangeRate {
            get {
                return this.exchangeRateField;
            }
            set {
                this.exchangeRateField = value;
                this.RaisePropertyChanged("exchangeRate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string exchangeRateTimeStamp {
            get {
                return this.exchangeRateTimeStampField;
            }
            set {
                this.exchangeRateTimeStampField = value;
                this.RaisePropertyChanged("exchangeRateTimeStamp");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string additionalAmountType0 {
            get {
                return this.additionalAmountType0Field;
            }
            set {
                this.additionalAmountType0Field = value;
                this.RaisePropertyChanged("additionalAmountType0");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string additionalAmount0 {
            get {
                return this.additionalAmount0Field;
            }
            set {
                this.additionalAmount0Field = value;
                this.RaisePropertyChanged("additionalAmount0");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string additionalAmountType1 {
            get {
                return this.additionalAmountType1Field;
            }
            set {
                this.additionalAmountType1Field = value;
                this.RaisePropertyChanged("additionalAmountType1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string additionalAmount1 {
            get {
                return this.additionalAmount1Field;
            }
            set {
                this.additionalAmount1Field = value;
                this.RaisePropertyChanged("additionalAmount1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string additionalAmountType2 {
            get {
                return this.additionalAmountType2Field;
            }
            set {
                this.additionalAmountType2Field = value;
                this.RaisePropertyChanged("additionalAmountType2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string additionalAmount2 {
            get {
                return this.additionalAmount2Field;
            }
            set {
                this.additionalAmount2Field = value;
                this.RaisePropertyChanged("additionalAmount2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string additionalAmountType3 {
            get {
                return this.additionalAmountType3Field;
            }
            set {
                this.additionalAmountType3Field = value;
                this.RaisePropertyChanged("additionalAmountType3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string additionalAmount3 {
            get {
                return this.additionalAmount3Field;
            }
            set {
                this.additionalAmount3Field = value;
                this.RaisePropertyChanged("additionalAmount3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string additionalAmountType4 {
            get {
                return this.additionalAmountType4Field;
            }
            set {
                this.additionalAmountType4Field = value;
                this.RaisePropertyChanged("additionalAmountType4");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string additionalAmount4 {
            get {
                return this.additionalAmount4Field;
            }
            set {
                this.additionalAmount4Field = value;
                this.RaisePropertyChanged("additionalAmount4");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string serviceFeeAmount {
            get {
                return this.serviceFeeAmountField;
            }
            set {
                this.serviceFeeAmountField = value;
                this.RaisePropertyChanged("serviceFeeAmount");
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

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.123")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EncryptedPayment : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string descriptorField;

        private string dataField;

        private string encodingField;
        
        private string wrappedKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string descriptor {
            get {
                return this.descriptorField;
            }
            set {
                this.descriptorField = value;
                this.RaisePropertyChanged("descriptor");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
                this.RaisePropertyChanged("data");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string encoding {
            get {
                return this.encodingField;
            }
            set {
                this.encodingField = value;
                this.RaisePropertyChanged("encoding");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string wrappedKey {
            get {
                return this.wrappedKeyField;
            }
            set {
                this.wrappedKeyField = value;
                this.RaisePropertyChanged("wrappedKey");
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

    [System.Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-cybersource-com:transaction-data-1.123")]
    public partial class JPO : object, System.ComponentModel.INotifyPropertyChanged
    {

        private string paymentMethodField;

        private string bonusAmountField;

        private string bonusesField;

        private string installmentsField;

        private string firstBillingMonthField;

        private string jccaTerminalIDField;

        private string issuerMessageField;

        [XmlElement(DataType = "integer", Order = 0)]
        public string paymentMethod
        {
            get
            {
                return this.paymentMethodField;
            }
            set
            {
                this.paymentMethodField = value;
                this.RaisePropertyChanged("paymentMethod");
            }
        }

        [XmlElement(Order = 1)]
        public string bonusAmount
        {
            get
            {
                return this.bonusAmountField;
            }
            set
            {
                this.bonusAmountField = value;
                this.RaisePropertyChanged("bonusAmount");
            }
        }

        [XmlElement(DataType = "integer", Order = 2)]
        public string bonuses
        {
            get
            {
                return this.bonusesField;
            }
            set
            {
                this.bonusesField = value;
                this.RaisePropertyChanged("bonuses");
            }
        }

        [XmlElement(DataType = "integer", Order = 3)]
        public string installments
        {
            get
            {
                return this.installmentsField;
            }
            set
            {
                this.installmentsField = value;
                this.RaisePropertyChanged("installments");
            }
        }

        [XmlElement(DataType = "integer", Order = 4)]
        public string firstBillingMonth
        {
            get
            {
                return this.firstBillingMonthField;
            }
            set
            {
                this.firstBillingMonthField = value;
                this.RaisePropertyChanged("firstBillingMonth");
            }
        }

        [XmlElement(DataType = "integer", Order = 5)]
        public string jccaTerminalID
        {
            get
            {
                return this.jccaTerminalIDField;
            }
            set
            {
                this.jccaTerminalIDField = value;
                this.RaisePropertyChanged("jccaTerminalID");
            }
        }

        [XmlElement(DataType = "integer", Order = 6)]
        public string issuerMessage
        {
            get
            {
                return this.issuerMessageField;
            }
            set
            {
                this.issuerMessageField = value;
                this.RaisePropertyChanged("issuerMessage");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
