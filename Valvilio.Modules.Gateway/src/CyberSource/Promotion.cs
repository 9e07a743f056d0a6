namespace Valvilio.Modules.Gateway.CyberSource {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.123")]
    public class Promotion : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string discountedAmountField;
        
        private string typeField;
        
        private string codeField;
        
        private string receiptDataField;
        
        private string discountAppliedField;
        
        private string descriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string discountedAmount {
            get {
                return this.discountedAmountField;
            }
            set {
                this.discountedAmountField = value;
                this.RaisePropertyChanged("discountedAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                this.RaisePropertyChanged("type");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("code");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string receiptData {
            get {
                return this.receiptDataField;
            }
            set {
                this.receiptDataField = value;
                this.RaisePropertyChanged("receiptData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string discountApplied {
            get {
                return this.discountAppliedField;
            }
            set {
                this.discountAppliedField = value;
                this.RaisePropertyChanged("discountApplied");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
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
