namespace Valvilio.Modules.Gateway.CyberSource {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.123")]
    public class Item : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string unitPriceField;
        
        private string quantityField;
        
        private string productCodeField;
        
        private string productNameField;
        
        private string productSKUField;
        
        private string productRiskField;
        
        private string taxAmountField;
        
        private string cityOverrideAmountField;
        
        private string cityOverrideRateField;
        
        private string countyOverrideAmountField;
        
        private string countyOverrideRateField;
        
        private string districtOverrideAmountField;
        
        private string districtOverrideRateField;
        
        private string stateOverrideAmountField;
        
        private string stateOverrideRateField;
        
        private string countryOverrideAmountField;
        
        private string countryOverrideRateField;
        
        private string orderAcceptanceCityField;
        
        private string orderAcceptanceCountyField;
        
        private string orderAcceptanceCountryField;
        
        private string orderAcceptanceStateField;
        
        private string orderAcceptancePostalCodeField;
        
        private string orderOriginCityField;
        
        private string orderOriginCountyField;
        
        private string orderOriginCountryField;
        
        private string orderOriginStateField;
        
        private string orderOriginPostalCodeField;
        
        private string shipFromCityField;
        
        private string shipFromCountyField;
        
        private string shipFromCountryField;
        
        private string shipFromStateField;
        
        private string shipFromPostalCodeField;
        
        private string exportField;
        
        private string noExportField;
        
        private string nationalTaxField;
        
        private string vatRateField;
        
        private string sellerRegistrationField;
        
        private string sellerRegistration0Field;
        
        private string sellerRegistration1Field;
        
        private string sellerRegistration2Field;
        
        private string sellerRegistration3Field;
        
        private string sellerRegistration4Field;
        
        private string sellerRegistration5Field;
        
        private string sellerRegistration6Field;
        
        private string sellerRegistration7Field;
        
        private string sellerRegistration8Field;
        
        private string sellerRegistration9Field;
        
        private string buyerRegistrationField;
        
        private string middlemanRegistrationField;
        
        private string pointOfTitleTransferField;
        
        private string giftCategoryField;
        
        private string timeCategoryField;
        
        private string hostHedgeField;
        
        private string timeHedgeField;
        
        private string velocityHedgeField;
        
        private string nonsensicalHedgeField;
        
        private string phoneHedgeField;
        
        private string obscenitiesHedgeField;
        
        private string unitOfMeasureField;
        
        private string taxRateField;

        private string totalAmountField;

        private string discountAmountField;
        
        private string discountRateField;
        
        private string commodityCodeField;
        
        private string grossNetIndicatorField;
        
        private string taxTypeAppliedField;
        
        private string discountIndicatorField;
        
        private string alternateTaxIDField;
        
        private string alternateTaxAmountField;
        
        private string alternateTaxTypeAppliedField;
        
        private string alternateTaxRateField;
        
        private string alternateTaxTypeField;
        
        private string localTaxField;
        
        private string zeroCostToCustomerIndicatorField;
        
        private string passengerFirstNameField;
        
        private string passengerLastNameField;
        
        private string passengerIDField;
        
        private string passengerStatusField;
        
        private string passengerTypeField;
        
        private string passengerEmailField;
        
        private string passengerPhoneField;
        
        private string invoiceNumberField;
        
        private string productDescriptionField;
        
        private string taxStatusIndicatorField;
        
        private string discountManagementIndicatorField;
        
        private string typeOfSupplyField;
        
        private string signField;
        
        private string idField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string unitPrice {
            get {
                return this.unitPriceField;
            }
            set {
                this.unitPriceField = value;
                this.RaisePropertyChanged("unitPrice");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string productCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
                this.RaisePropertyChanged("productCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string productName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
                this.RaisePropertyChanged("productName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string productSKU {
            get {
                return this.productSKUField;
            }
            set {
                this.productSKUField = value;
                this.RaisePropertyChanged("productSKU");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string productRisk {
            get {
                return this.productRiskField;
            }
            set {
                this.productRiskField = value;
                this.RaisePropertyChanged("productRisk");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string taxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
                this.RaisePropertyChanged("taxAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string cityOverrideAmount {
            get {
                return this.cityOverrideAmountField;
            }
            set {
                this.cityOverrideAmountField = value;
                this.RaisePropertyChanged("cityOverrideAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string cityOverrideRate {
            get {
                return this.cityOverrideRateField;
            }
            set {
                this.cityOverrideRateField = value;
                this.RaisePropertyChanged("cityOverrideRate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string countyOverrideAmount {
            get {
                return this.countyOverrideAmountField;
            }
            set {
                this.countyOverrideAmountField = value;
                this.RaisePropertyChanged("countyOverrideAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string countyOverrideRate {
            get {
                return this.countyOverrideRateField;
            }
            set {
                this.countyOverrideRateField = value;
                this.RaisePropertyChanged("countyOverrideRate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string districtOverrideAmount {
            get {
                return this.districtOverrideAmountField;
            }
            set {
                this.districtOverrideAmountField = value;
                this.RaisePropertyChanged("districtOverrideAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string districtOverrideRate {
            get {
                return this.districtOverrideRateField;
            }
            set {
                this.districtOverrideRateField = value;
                this.RaisePropertyChanged("districtOverrideRate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string stateOverrideAmount {
            get {
                return this.stateOverrideAmountField;
            }
            set {
                this.stateOverrideAmountField = value;
                this.RaisePropertyChanged("stateOverrideAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string stateOverrideRate {
            get {
                return this.stateOverrideRateField;
            }
            set {
                this.stateOverrideRateField = value;
                this.RaisePropertyChanged("stateOverrideRate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string countryOverrideAmount {
            get {
                return this.countryOverrideAmountField;
            }
            set {
                this.countryOverrideAmountField = value;
                this.RaisePropertyChanged("countryOverrideAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string countryOverrideRate {
            get {
                return this.countryOverrideRateField;
            }
            set {
                this.countryOverrideRateField = value;
                this.RaisePropertyChanged("countryOverrideRate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string orderAcceptanceCity {
            get {
                return this.orderAcceptanceCityField;
            }
            set {
                this.orderAcceptanceCityField = value;
                this.RaisePropertyChanged("orderAcceptanceCity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string orderAcceptanceCounty {
            get {
                return this.orderAcceptanceCountyField;
            }
            set {
                this.orderAcceptanceCountyField = value;
                this.RaisePropertyChanged("orderAcceptanceCounty");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string orderAcceptanceCountry {
            get {
                return this.orderAcceptanceCountryField;
            }
            set {
                this.orderAcceptanceCountryField = value;
                this.RaisePropertyChanged("orderAcceptanceCountry");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string orderAcceptanceState {
            get {
                return this.orderAcceptanceStateField;
            }
            set {
                this.orderAcceptanceStateField = value;
                this.RaisePropertyChanged("orderAcceptanceState");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string orderAcceptancePostalCode {
            get {
                return this.orderAcceptancePostalCodeField;
            }
            set {
                this.orderAcceptancePostalCodeField = value;
                this.RaisePropertyChanged("orderAcceptancePostalCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string orderOriginCity {
            get {
                return this.orderOriginCityField;
            }
            set {
                this.orderOriginCityField = value;
                this.RaisePropertyChanged("orderOriginCity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string orderOriginCounty {
            get {
                return this.orderOriginCountyField;
            }
            set {
                this.orderOriginCountyField = value;
                this.RaisePropertyChanged("orderOriginCounty");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string orderOriginCountry {
            get {
                return this.orderOriginCountryField;
            }
            set {
                this.orderOriginCountryField = value;
                this.RaisePropertyChanged("orderOriginCountry");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string orderOriginState {
            get {
                return this.orderOriginStateField;
            }
            set {
                this.orderOriginStateField = value;
                this.RaisePropertyChanged("orderOriginState");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string orderOriginPostalCode {
            get {
                return this.orderOriginPostalCodeField;
            }
            set {
                this.orderOriginPostalCodeField = value;
                this.RaisePropertyChanged("orderOriginPostalCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string shipFromCity {
            get {
                return this.shipFromCityField;
            }
            set {
                this.shipFromCityField = value;
                this.RaisePropertyChanged("shipFromCity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public string shipFromCounty {
            get {
                return this.shipFromCountyField;
            }
            set {
                this.shipFromCountyField = value;
                this.RaisePropertyChanged("shipFromCounty");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string shipFromCountry {
            get {
                return this.shipFromCountryField;
            }
            set {
                this.shipFromCountryField = value;
                this.RaisePropertyChanged("shipFromCountry");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public string shipFromState {
            get {
                return this.shipFromStateField;
            }
            set {
                this.shipFromStateField = value;
                this.RaisePropertyChanged("shipFromState");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public string shipFromPostalCode {
            get {
                return this.shipFromPostalCodeField;
            }
            set {
                this.shipFromPostalCodeField = value;
                this.RaisePropertyChanged("shipFromPostalCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public string export {
            get {
                return this.exportField;
            }
            set {
                this.exportField = value;
                this.RaisePropertyChanged("export");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public string noExport {
            get {
                return this.noExportField;
            }
            set {
                this.noExportField = value;
                this.RaisePropertyChanged("noExport");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public string nationalTax {
            get {
                return this.nationalTaxField;
            }
            set {
                this.nationalTaxField = value;
                this.RaisePropertyChanged("nationalTax");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public string vatRate {
            get {
                return this.vatRateField;
            }
            set {
                this.vatRateField = value;
                this.RaisePropertyChanged("vatRate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public string sellerRegistration {
            get {
                return this.sellerRegistrationField;
            }
            set {
                this.sellerRegistrationField = value;
                this.RaisePropertyChanged("sellerRegistration");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public string sellerRegistration0 {
            get {
                return this.sellerRegistration0Field;
            }
            set {
                this.sellerRegistration0Field = value;
                this.RaisePropertyChanged("sellerRegistration0");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public string sellerRegistration1 {
            get {
                return this.sellerRegistration1Field;
            }
            set {
                this.sellerRegistration1Field = value;
                this.RaisePropertyChanged("sellerRegistration1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public string sellerRegistration2 {
            get {
                return this.sellerRegistration2Field;
            }
            set {
                this.sellerRegistration2Field = value;
                this.RaisePropertyChanged("sellerRegistration2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public string sellerRegistration3 {
            get {
                return this.sellerRegistration3Field;
            }
            set {
                this.sellerRegistration3Field = value;
                this.RaisePropertyChanged("sellerRegistration3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public string sellerRegistration4 {
            get {
                return this.sellerRegistration4Field;
            }
            set {
                this.sellerRegistration4Field = value;
                this.RaisePropertyChanged("sellerRegistration4");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public string sellerRegistration5 {
            get {
                return this.sellerRegistration5Field;
            }
            set {
                this.sellerRegistration5Field = value;
                this.RaisePropertyChanged("sellerRegistration5");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public string sellerRegistration6 {
            get {
                return this.sellerRegistration6Field;
            }
            set {
                this.sellerRegistration6Field = value;
                this.RaisePropertyChanged("sellerRegistration6");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public string sellerRegistration7 {
            get {
                return this.sellerRegistration7Field;
            }
            set {
                this.sellerRegistration7Field = value;
                this.RaisePropertyChanged("sellerRegistration7");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=45)]
        public string sellerRegistration8 {
            get {
                return this.sellerRegistration8Field;
            }
            set {
                this.sellerRegistration8Field = value;
                this.RaisePropertyChanged("sellerRegistration8");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=46)]
        public string sellerRegistration9 {
            get {
                return this.sellerRegistration9Field;
            }
            set {
                this.sellerRegistration9Field = value;
                this.RaisePropertyChanged("sellerRegistration9");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=47)]
        public string buyerRegistration {
            get {
                return this.buyerRegistrationField;
            }
            set {
                this.buyerRegistrationField = value;
                this.RaisePropertyChanged("buyerRegistration");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=48)]
        public string middlemanRegistration {
            get {
                return this.middlemanRegistrationField;
            }
            set {
                this.middlemanRegistrationField = value;
                this.RaisePropertyChanged("middlemanRegistration");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=49)]
        public string pointOfTitleTransfer {
            get {
                return this.pointOfTitleTransferField;
            }
            set {
                this.pointOfTitleTransferField = value;
                this.RaisePropertyChanged("pointOfTitleTransfer");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=50)]
        public string giftCategory {
            get {
                return this.giftCategoryField;
            }
            set {
                this.giftCategoryField = value;
                this.RaisePropertyChanged("giftCategory");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=51)]
        public string timeCategory {
            get {
                return this.timeCategoryField;
            }
            set {
                this.timeCategoryField = value;
                this.RaisePropertyChanged("timeCategory");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=52)]
        public string hostHedge {
            get {
                return this.hostHedgeField;
            }
            set {
                this.hostHedgeField = value;
                this.RaisePropertyChanged("hostHedge");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=53)]
        public string timeHedge {
            get {
                return this.timeHedgeField;
            }
            set {
                this.timeHedgeField = value;
                this.RaisePropertyChanged("timeHedge");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=54)]
        public string velocityHedge {
            get {
                return this.velocityHedgeField;
            }
            set {
                this.velocityHedgeField = value;
                this.RaisePropertyChanged("velocityHedge");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=55)]
        public string nonsensicalHedge {
            get {
                return this.nonsensicalHedgeField;
            }
            set {
                this.nonsensicalHedgeField = value;
                this.RaisePropertyChanged("nonsensicalHedge");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=56)]
        public string phoneHedge {
            get {
                return this.phoneHedgeField;
            }
            set {
                this.phoneHedgeField = value;
                this.RaisePropertyChanged("phoneHedge");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=57)]
        public string obscenitiesHedge {
            get {
                return this.obscenitiesHedgeField;
            }
            set {
                this.obscenitiesHedgeField = value;
                this.RaisePropertyChanged("obscenitiesHedge");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=58)]
        public string unitOfMeasure {
            get {
                return this.unitOfMeasureField;
            }
            set {
                this.unitOfMeasureField = value;
                this.RaisePropertyChanged("unitOfMeasure");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=59)]
        public string taxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
                this.RaisePropertyChanged("taxRate");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 60)]
        public string totalAmount {
            get {
                return this.totalAmountField;
            }
            set {
                this.totalAmountField = value;
                this.RaisePropertyChanged("totalAmount");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=61)]
        public string discountAmount {
            get {
                return this.discountAmountField;
            }
            set {
                this.discountAmountField = value;
                this.RaisePropertyChanged("discountAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=62)]
        public string discountRate {
            get {
                return this.discountRateField;
            }
            set {
                this.discountRateField = value;
                this.RaisePropertyChanged("discountRate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=63)]
        public string commodityCode {
            get {
                return this.commodityCodeField;
            }
            set {
                this.commodityCodeField = value;
                this.RaisePropertyChanged("commodityCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=64)]
        public string grossNetIndicator {
            get {
                return this.grossNetIndicatorField;
            }
            set {
                this.grossNetIndicatorField = value;
                this.RaisePropertyChanged("grossNetIndicator");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=65)]
        public string taxTypeApplied {
            get {
                return this.taxTypeAppliedField;
            }
            set {
                this.taxTypeAppliedField = value;
                this.RaisePropertyChanged("taxTypeApplied");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=66)]
        public string discountIndicator {
            get {
                return this.discountIndicatorField;
            }
            set {
                this.discountIndicatorField = value;
                this.RaisePropertyChanged("discountIndicator");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=67)]
        public string alternateTaxID {
            get {
                return this.alternateTaxIDField;
            }
            set {
                this.alternateTaxIDField = value;
                this.RaisePropertyChanged("alternateTaxID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=68)]
        public string alternateTaxAmount {
            get {
                return this.alternateTaxAmountField;
            }
            set {
                this.alternateTaxAmountField = value;
                this.RaisePropertyChanged("alternateTaxAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=69)]
        public string alternateTaxTypeApplied {
            get {
                return this.alternateTaxTypeAppliedField;
            }
            set {
                this.alternateTaxTypeAppliedField = value;
                this.RaisePropertyChanged("alternateTaxTypeApplied");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=70)]
        public string alternateTaxRate {
            get {
                return this.alternateTaxRateField;
            }
            set {
                this.alternateTaxRateField = value;
                this.RaisePropertyChanged("alternateTaxRate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=71)]
        public string alternateTaxType {
            get {
                return this.alternateTaxTypeField;
            }
            set {
                this.alternateTaxTypeField = value;
                this.RaisePropertyChanged("alternateTaxType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=72)]
        public string localTax {
            get {
                return this.localTaxField;
            }
            set {
                this.localTaxField = value;
                this.RaisePropertyChanged("localTax");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=73)]
        public string zeroCostToCustomerIndicator {
            get {
                return this.zeroCostToCustomerIndicatorField;
            }
            set {
                this.zeroCostToCustomerIndicatorField = value;
                this.RaisePropertyChanged("zeroCostToCustomerIndicator");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=74)]
        public string passengerFirstName {
            get {
                return this.passengerFirstNameField;
            }
            set {
                this.passengerFirstNameField = value;
                this.RaisePropertyChanged("passengerFirstName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=75)]
        public string passengerLastName {
            get {
                return this.passengerLastNameField;
            }
            set {
                this.passengerLastNameField = value;
                this.RaisePropertyChanged("passengerLastName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=76)]
        public string passengerID {
            get {
                return this.passengerIDField;
            }
            set {
                this.passengerIDField = value;
                this.RaisePropertyChanged("passengerID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=77)]
        public string passengerStatus {
            get {
                return this.passengerStatusField;
            }
            set {
                this.passengerStatusField = value;
                this.RaisePropertyChanged("passengerStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=78)]
        public string passengerType {
            get {
                return this.passengerTypeField;
            }
            set {
                this.passengerTypeField = value;
                this.RaisePropertyChanged("passengerType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=79)]
        public string passengerEmail {
            get {
                return this.passengerEmailField;
            }
            set {
                this.passengerEmailField = value;
                this.RaisePropertyChanged("passengerEmail");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=80)]
        public string passengerPhone {
            get {
                return this.passengerPhoneField;
            }
            set {
                this.passengerPhoneField = value;
                this.RaisePropertyChanged("passengerPhone");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=81)]
        public string invoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
                this.RaisePropertyChanged("invoiceNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=82)]
        public string productDescription {
            get {
                return this.productDescriptionField;
            }
            set {
                this.productDescriptionField = value;
                this.RaisePropertyChanged("productDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=83)]
        public string taxStatusIndicator {
            get {
                return this.taxStatusIndicatorField;
            }
            set {
                this.taxStatusIndicatorField = value;
                this.RaisePropertyChanged("taxStatusIndicator");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=84)]
        public string discountManagementIndicator {
            get {
                return this.discountManagementIndicatorField;
            }
            set {
                this.discountManagementIndicatorField = value;
                this.RaisePropertyChanged("discountManagementIndicator");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=85)]
        public string typeOfSupply {
            get {
                return this.typeOfSupplyField;
            }
            set {
                this.typeOfSupplyField = value;
                this.RaisePropertyChanged("typeOfSupply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=86)]
        public string sign {
            get {
                return this.signField;
            }
            set {
                this.signField = value;
                this.RaisePropertyChanged("sign");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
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
